/*
 * Adds one SMS file per number typed in the list, all with the same message and type.
 * btnSalvar_Click first sorts every non-blank line into valid and invalid numbers and refuses the
 * whole batch if any is invalid or none was given. It then validates the message and writes each
 * file through frmIncluirSMS.GravaSms, using the same naming rule as the single-SMS form.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelteTix;

namespace Conecta
{
    /// <summary>
    /// Inclui um SMS por número (um por linha) com a mesma mensagem e tipo. Um número inválido
    /// recusa o lote inteiro: nada é gravado e os números inválidos são listados.
    /// </summary>
    public class frmIncluirSMSLote : Form
    {
        #region Atributos
        private IContainer components = null;
        private Label lblNumeros;
        private TextBox txtNumeros;
        private Label lblTipo;
        private ComboBox cmbTipo;
        private Label lblMensagem;
        private TextBox txtMensagem;
        private Button btnSalvar;
        private Button btnCancelar;

        #endregion

        #region Construtor
        public frmIncluirSMSLote()
        {
            InitializeComponent();
            frmIncluirSMS.PreencheTipos(cmbTipo);
            cmbTipo.SelectedIndex = Configuracoes.getIndexTipoSms("O");
        }
        #endregion

        #region Eventos
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            ArrayList numeros = new ArrayList();
            string invalidos = "";
            // Each line is trimmed and blank lines are skipped; e.g. "11987654321", "", " 123 "
            // yields one valid number and lists "123" as invalid, so nothing is written.
            foreach (string linha in txtNumeros.Lines)
            {
                string numero = linha.Trim();
                if (numero == "")
                    continue;
                if (Configuracoes.validaTelefone(numero))
                    numeros.Add(numero);
                else
                    invalidos += numero + "\n";
            }
            // Numbers are checked before the message, so a bad number is reported even when the
            // message is also invalid.
            if (invalidos != "")
            {
                MessageBox.Show("Números de celular inválidos (informe DDD + número, 10 ou 11 dígitos):\n" + invalidos, "Atenção!");
                return;
            }
            if (numeros.Count == 0)
            {
                MessageBox.Show("Por favor, informe ao menos um número de celular.", "Atenção!");
                return;
            }
            string mensagem = txtMensagem.Text.Trim();
            if (!frmIncluirSMS.ValidaMensagem(mensagem))
                return;

            try
            {
                // Duplicate numbers are not removed: they map to the same file name and each one
                // is counted in the success message. If a write throws, files written earlier in
                // the loop stay, and the dialog remains open.
                foreach (string numero in numeros)
                {
                    frmIncluirSMS.GravaSms(ConectaApp.DirEnvio + @"\SMS_" + numero + ".XML", numero, mensagem, Configuracoes.getTipoSms(cmbTipo.SelectedIndex));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro - Incluir SMS Lote");
                return;
            }
            MessageBox.Show(numeros.Count + " SMS incluídos.", "Sucesso!");
            this.Close();
            frmPrincipal.GetInstance().MostraDocumento(false);
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        private void InitializeComponent()
        {
            this.lblNumeros = new Label();
            this.txtNumeros = new TextBox();
            this.lblTipo = new Label();
            this.cmbTipo = new ComboBox();
            this.lblMensagem = new Label();
            this.txtMensagem = new TextBox();
            this.btnSalvar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblNumeros
            // 
            this.lblNumeros.Location = new Point(12, 12);
            this.lblNumeros.Name = "lblNumeros";
            this.lblNumeros.Size = new Size(150, 18);
            this.lblNumeros.Text = "Celulares (um por linha):";
            // 
            // txtNumeros
            // 
            this.txtNumeros.Location = new Point(12, 32);
            this.txtNumeros.Multiline = true;
            this.txtNumeros.Name = "txtNumeros";
            this.txtNumeros.ScrollBars = ScrollBars.Vertical;
            this.txtNumeros.Size = new Size(140, 160);
            this.txtNumeros.TabIndex = 0;
            // 
            // lblTipo
            // 
            this.lblTipo.Location = new Point(168, 12);
            this.lblTipo.Name = "lblTipo";
            this.lblTipo.Size = new Size(80, 18);
            this.lblTipo.Text = "Tipo:";
            // 
            // cmbTipo
            // 
            this.cmbTipo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTipo.Location = new Point(168, 32);
            this.cmbTipo.Name = "cmbTipo";
            this.cmbTipo.Size = new Size(120, 21);
            this.cmbTipo.TabIndex = 1;
            // 
            // lblMensagem
            // 
            this.lblMensagem.Location = new Point(168, 62);
            this.lblMensagem.Name = "lblMensagem";
            this.lblMensagem.Size = new Size(80, 18);
            this.lblMensagem.Text = "Mensagem:";
            // 
            // txtMensagem
            // 
            this.txtMensagem.Location = new Point(168, 82);
            this.txtMensagem.MaxLength = 160;
            this.txtMensagem.Multiline = true;
            this.txtMensagem.Name = "txtMensagem";
            this.txtMensagem.Size = new Size(210, 110);
            this.txtMensagem.TabIndex = 2;
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new Point(112, 204);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new Size(81, 25);
            this.btnSalvar.TabIndex = 3;
            this.btnSalvar.Text = "Salvar";
            this.btnSalvar.Click += new EventHandler(this.btnSalvar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(199, 204);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(81, 25);
            this.btnCancelar.TabIndex = 4;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // frmIncluirSMSLote
            // 
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(390, 240);
            this.Controls.Add(this.lblNumeros);
            this.Controls.Add(this.txtNumeros);
            this.Controls.Add(this.lblTipo);
            this.Controls.Add(this.cmbTipo);
            this.Controls.Add(this.lblMensagem);
            this.Controls.Add(this.txtMensagem);
            this.Controls.Add(this.btnSalvar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmIncluirSMSLote";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Incluir SMS Lote";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
