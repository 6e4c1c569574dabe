/*
 * Dialog that picks a patient and a doctor, both limited to the current client, and the recipients
 * of the PDFs. The constructor fills the two lists from the DAO and presets the copy box from the
 * client record. OK checks the choices and, only when every check passes, copies them into the
 * public fields and sets DialogResult to OK. A cancel leaves the fields at their defaults, so
 * callers read them only after an OK result.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelteTix.DAO;
using WelteTix.Dominio;

namespace Conecta
{
    /// <summary>
    /// Escolhe o usuário cadastrado (CHAVECAD), o médico e os destinatários dos PDFs que
    /// frmIncluirDocChaveCad vai gerar; este lê os campos públicos quando o resultado é OK.
    /// </summary>
    public class frmConfiguraChaveCad : Form
    {
        #region Atributos
        private IContainer components = null;
        private Label lblPaciente;
        private ComboBox cmbPaciente;
        private Label lblMedico;
        private ComboBox cmbMedico;
        private GroupBox grpEnviar;
        private CheckBox chkPaciente;
        private CheckBox chkMedico;
        private CheckBox chkOperadora;
        private CheckBox chkCopiarPdf;
        private Button btnOK;
        private Button btnCancelar;

        /// <summary>
        /// Holds the chosen doctor's CdUsucli, or stays empty when no doctor is selected.
        /// </summary>
        public string ChaveMedico = "";

        /// <summary>
        /// IdUsua of the chosen patient; stays 0 when only Médico is checked and no patient was
        /// picked.
        /// </summary>
        public int IdChaveCad;

        public bool CopiarPdf;

        public bool EnviaPaciente;

        public bool EnviaMedico;

        public bool EnviaOperadora;

        #endregion

        #region Construtor
        public frmConfiguraChaveCad()
        {
            InitializeComponent();

            // As listas trazem os usuários de todos os clientes; ficam só os do cliente atual.
            ChavecadDAO dao = new ChavecadDAO();
            foreach (Chavecad c in dao.ObterListaDeChavecad(0))
            {
                // Items are matched one by one against the current client's Chave; a user of
                // another client never reaches the list.
                if (c.CdCliente == ConectaApp.ClienteAtual.Chave)
                    cmbPaciente.Items.Add(c);
            }
            foreach (Chavecad c in dao.ObterDadosDaChavecadMedico())
            {
                if (c.CdCliente == ConectaApp.ClienteAtual.Chave)
                    cmbMedico.Items.Add(c);
            }
            // The box starts from the client's setting, where only "S" means checked; the user can
            // still change it for this run.
            chkCopiarPdf.Checked = ConectaApp.ClienteAtual.CopiaPdf == "S";
        }
        #endregion

        #region Eventos
        private void btnOK_Click(object sender, EventArgs e)
        {
            Chavecad paciente = (Chavecad)cmbPaciente.SelectedItem;
            Chavecad medico = (Chavecad)cmbMedico.SelectedItem;

            // The checks run in this order and stop at the first failure. The form stays open
            // because btnOK has no DialogResult of its own.
            if (!chkPaciente.Checked && !chkMedico.Checked && !chkOperadora.Checked)
            {
                MessageBox.Show("Escolha ao menos um destinatário.", "Atenção!");
                return;
            }
            // frmIncluirDocChaveCad lê nome, carteira e Registro ANS do paciente.
            if ((chkPaciente.Checked || chkOperadora.Checked) && paciente == null)
            {
                MessageBox.Show("Por favor, escolha o paciente.", "Atenção!");
                return;
            }
            if (chkMedico.Checked && medico == null)
            {
                MessageBox.Show("Por favor, escolha o médico.", "Atenção!");
                return;
            }
            // Reached only with a patient selected, since Operadora without a patient already
            // returned above. For example, a patient with a card number but an empty Registro ANS
            // is refused.
            if (chkOperadora.Checked && (paciente.NoDadusuRegans == "" || paciente.CdDadusuCarteira == ""))
            {
                MessageBox.Show("O paciente não possui Registro ANS e Carteira cadastrados.", "Atenção!");
                return;
            }

            // A doctor chosen in the list is kept even when Médico is unchecked, so ChaveMedico
            // can be filled while EnviaMedico is false.
            IdChaveCad = paciente == null ? 0 : paciente.IdUsua;
            ChaveMedico = medico == null ? "" : medico.CdUsucli;
            EnviaPaciente = chkPaciente.Checked;
            EnviaMedico = chkMedico.Checked;
            EnviaOperadora = chkOperadora.Checked;
            CopiarPdf = chkCopiarPdf.Checked;
            // Setting DialogResult on a modal form closes it, and this value is what the caller
            // tests before reading the fields.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        /// <summary>
        /// Frees the designer container, if one was created, before the base form releases its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary>
        /// Designer layout. Through AcceptButton and CancelButton, Enter clicks OK and Esc clicks
        /// Cancelar. Paciente starts checked, so the default choice needs a patient.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPaciente = new Label();
            this.cmbPaciente = new ComboBox();
            this.lblMedico = new Label();
            this.cmbMedico = new ComboBox();
            this.grpEnviar = new GroupBox();
            this.chkPaciente = new CheckBox();
            this.chkMedico = new CheckBox();
            this.chkOperadora = new CheckBox();
            this.chkCopiarPdf = new CheckBox();
            this.btnOK = new Button();
            this.btnCancelar = new Button();
            this.grpEnviar.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPaciente
            // 
            this.lblPaciente.Location = new Point(12, 12);
            this.lblPaciente.Name = "lblPaciente";
            this.lblPaciente.Size = new Size(360, 18);
            this.lblPaciente.Text = "Paciente:";
            // 
            // cmbPaciente
            // 
            this.cmbPaciente.DisplayMember = "NmPesquisa";
            this.cmbPaciente.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPaciente.Font = new Font("Courier New", 8.25F);
            this.cmbPaciente.Location = new Point(12, 32);
            this.cmbPaciente.Name = "cmbPaciente";
            this.cmbPaciente.Size = new Size(366, 21);
            this.cmbPaciente.TabIndex = 0;
            // 
            // lblMedico
            // 
            this.lblMedico.Location = new Point(12, 62);
            this.lblMedico.Name = "lblMedico";
            this.lblMedico.Size = new Size(360, 18);
            this.lblMedico.Text = "Médico / Outros:";
            // 
            // cmbMedico
            // 
            this.cmbMedico.DisplayMember = "NmPesquisa";
            this.cmbMedico.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbMedico.Font = new Font("Courier New", 8.25F);
            this.cmbMedico.Location = new Point(12, 82);
            this.cmbMedico.Name = "cmbMedico";
            this.cmbMedico.Size = new Size(366, 21);
            this.cmbMedico.TabIndex = 1;
            // 
            // grpEnviar
            // 
            this.grpEnviar.Controls.Add(this.chkPaciente);
            this.grpEnviar.Controls.Add(this.chkMedico);
            this.grpEnviar.Controls.Add(this.chkOperadora);
            this.grpEnviar.Location = new Point(12, 114);
            this.grpEnviar.Name = "grpEnviar";
            this.grpEnviar.Size = new Size(366, 48);
            this.grpEnviar.TabIndex = 2;
            this.grpEnviar.TabStop = false;
            this.grpEnviar.Text = "Enviar para";
            // 
            // chkPaciente
            // 
            this.chkPaciente.Checked = true;
            this.chkPaciente.Location = new Point(12, 20);
            this.chkPaciente.Name = "chkPaciente";
            this.chkPaciente.Size = new Size(100, 20);
            this.chkPaciente.TabIndex = 0;
            this.chkPaciente.Text = "Paciente";
            // 
            // chkMedico
            // 
            this.chkMedico.Location = new Point(130, 20);
            this.chkMedico.Name = "chkMedico";
            this.chkMedico.Size = new Size(100, 20);
            this.chkMedico.TabIndex = 1;
            this.chkMedico.Text = "Médico";
            // 
            // chkOperadora
            // 
            this.chkOperadora.Location = new Point(248, 20);
            this.chkOperadora.Name = "chkOperadora";
            this.chkOperadora.Size = new Size(100, 20);
            this.chkOperadora.TabIndex = 2;
            this.chkOperadora.Text = "Operadora";
            // 
            // chkCopiarPdf
            // 
            this.chkCopiarPdf.Location = new Point(12, 170);
            this.chkCopiarPdf.Name = "chkCopiarPdf";
            this.chkCopiarPdf.Size = new Size(200, 20);
            this.chkCopiarPdf.TabIndex = 3;
            this.chkCopiarPdf.Text = "Gerar cópia dos PDFs";
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(114, 202);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(81, 25);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(201, 202);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(81, 25);
            this.btnCancelar.TabIndex = 5;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // frmConfiguraChaveCad
            // 
            this.AcceptButton = this.btnOK;
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(390, 238);
            this.Controls.Add(this.lblPaciente);
            this.Controls.Add(this.cmbPaciente);
            this.Controls.Add(this.lblMedico);
            this.Controls.Add(this.cmbMedico);
            this.Controls.Add(this.grpEnviar);
            this.Controls.Add(this.chkCopiarPdf);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfiguraChaveCad";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Chave Cadastrada";
            this.grpEnviar.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
