/*
 * Builds or edits a single SMS queue file from a dialog. The constructor fills the type list and,
 * in Altera mode, loads the number, text and type of the existing file into the controls.
 * btnSalvar_Click validates the input, picks the target path and hands everything to GravaSms. The
 * static helpers are shared with frmIncluirSMSLote, so both forms use the same type list, message
 * rules and file writing.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WelteTix;
using WelteTix.DAO;
using WelteTix.Dominio;

namespace Conecta
{
    /// <summary>
    /// Inclui um SMS na pasta de envio (SMS_&lt;número&gt;.XML) ou altera o SMS de um arquivo da fila.
    /// </summary>
    public class frmIncluirSMS : Form
    {
        #region Atributos
        private IContainer components = null;
        private Label lblCelular;
        private TextBox txtCelular;
        private Label lblTipo;
        private ComboBox cmbTipo;
        private Button btnModelo;
        private Label lblMensagem;
        private TextBox txtMensagem;
        private Button btnSalvar;
        private Button btnCancelar;

        /// <summary>
        /// Read by btnSalvar_Click to choose between rewriting the file in _arquivo (Altera) and
        /// building a new path from the number (Inclui).
        /// </summary>
        private tipo _tipoJanela;
        private string _arquivo;

        public enum tipo
        {
            Inclui,
            Altera
        }

        #endregion

        #region Construtor
        public frmIncluirSMS(tipo tipoJanela, string arquivo)
        {
            InitializeComponent();
            _tipoJanela = tipoJanela;
            _arquivo = arquivo;
            // The list must be filled before SelectedIndex is set, because assigning an index that
            // has no matching item throws.
            PreencheTipos(cmbTipo);
            cmbTipo.SelectedIndex = Configuracoes.getIndexTipoSms("O");

            if (tipoJanela == tipo.Altera)
            {
                this.Text = "Alterar SMS";
                Documento doc = new Documento();
                Comunicador com = new Comunicador(ConectaApp.AppPath, ConectaApp.ClienteAtual);
                com.LeDocumentoXML(Comunicador.TipoLedoc.DocumentoCompleto, arquivo, ref doc);
                txtCelular.Text = doc.celular;
                txtMensagem.Text = doc.msg_sms;
                // An index at or past the end of the list is ignored, so the form keeps the "O"
                // selection set above.
                int indice = Configuracoes.getIndexTipoSms(doc.smstipo);
                if (indice < cmbTipo.Items.Count)
                    cmbTipo.SelectedIndex = indice;
            }
        }
        #endregion

        #region Eventos
        private void btnModelo_Click(object sender, EventArgs e)
        {
            // Looks the template up by the current client's key and the selected type letter; the
            // message box is replaced only when a template is found.
            Mensagem modelo = new MensagemDAO().ObterMensagemPelaChave(ConectaApp.ClienteAtual.Chave, Configuracoes.getTipoSms(cmbTipo.SelectedIndex));
            if (modelo == null)
            {
                MessageBox.Show("Não há mensagem padrão cadastrada para este tipo de SMS.", "Atenção!");
                return;
            }
            txtMensagem.Text = modelo.Ds_mensagem;
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            string celular = txtCelular.Text.Trim();
            string mensagem = txtMensagem.Text.Trim();
            if (!ValidaCelular(celular) || !ValidaMensagem(mensagem))
                return;

            // In Inclui mode the name comes from the trimmed number, e.g. 11987654321 gives
            // DirEnvio + "\SMS_11987654321.XML", so two inclusions for the same number target the
            // same file. In Altera mode the original path is kept even if the number was edited.
            string arquivo = _tipoJanela == tipo.Altera ? _arquivo : ConectaApp.DirEnvio + @"\SMS_" + celular + ".XML";
            try
            {
                GravaSms(arquivo, celular, mensagem, Configuracoes.getTipoSms(cmbTipo.SelectedIndex));
            }
            catch (Exception ex)
            {
                // The dialog stays open with its contents so the user can retry.
                MessageBox.Show(ex.Message, "Erro - Incluir SMS");
                return;
            }
            this.Close();
            frmPrincipal.GetInstance().MostraDocumento(false);
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Os itens seguem os índices de Configuracoes.getTipoSms (A, L, P, R, O).
        /// </summary>
        internal static void PreencheTipos(ComboBox cmb)
        {
            // The item order must match the indices used by getTipoSms; reordering these lines
            // changes the letter saved by both SMS forms.
            cmb.Items.Add("A - API");
            cmb.Items.Add("L - Laudo");
            cmb.Items.Add("P - Própria");
            cmb.Items.Add("R - Resposta");
            cmb.Items.Add("O - Outro");
        }

        internal static bool ValidaCelular(string celular)
        {
            if (!Configuracoes.validaTelefone(celular))
            {
                MessageBox.Show("Informe o celular com DDD, apenas números (10 ou 11 dígitos): " + celular, "Atenção!");
                return false;
            }
            return true;
        }

        internal static bool ValidaMensagem(string mensagem)
        {
            string erro = "";
            // Checks run in the order empty, length, characters, and only the first failure is
            // reported; callers pass trimmed text, so a message of only spaces counts as empty.
            if (mensagem == "")
            {
                MessageBox.Show("Por favor, informe a mensagem que será enviada para o celular.", "Atenção!");
                return false;
            }
            // txtMensagem accepts up to 160 characters, so texts of 129 to 160 characters can be
            // typed but are refused here.
            if (mensagem.Length > 128)
            {
                MessageBox.Show("A mensagem não pode conter mais de 128 caracteres.", "Atenção");
                return false;
            }
            // IdentificaCaracteresSMS fills erro through ref, and that text is appended to the
            // warning.
            if (!Configuracoes.IdentificaCaracteresSMS(mensagem, ref erro))
            {
                MessageBox.Show("A mensagem não pode conter acentos ou caracteres especiais. " + erro, "Atenção");
                return false;
            }
            return true;
        }

        internal static void GravaSms(string arquivo, string celular, string mensagem, string tipoSms)
        {
            StringBuilder sb = new StringBuilder();
            // Exceptions are not caught here; each caller shows them in its own dialog.
            Configuracoes.MontaArquivo("SMS", "", "", "", "", "", "", "", "", celular, mensagem, tipoSms, "", null, null, null, null, "N", null, ref sb);
            Configuracoes.GravaLaudo(arquivo, sb, arquivo);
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
        /// <summary>
        /// Esc runs btnCancelar_Click through CancelButton; no AcceptButton is set, so saving
        /// happens only through btnSalvar.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCelular = new Label();
            this.txtCelular = new TextBox();
            this.lblTipo = new Label();
            this.cmbTipo = new ComboBox();
            this.btnModelo = new Button();
            this.lblMensagem = new Label();
            this.txtMensagem = new TextBox();
            this.btnSalvar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblCelular
            // 
            this.lblCelular.Location = new Point(12, 15);
            this.lblCelular.Name = "lblCelular";
            this.lblCelular.Size = new Size(80, 18);
            this.lblCelular.Text = "Celular:";
            // 
            // txtCelular
            // 
            this.txtCelular.Location = new Point(96, 12);
            this.txtCelular.MaxLength = 11;
            this.txtCelular.Name = "txtCelular";
            this.txtCelular.Size = new Size(120, 20);
            this.txtCelular.TabIndex = 0;
            // 
            // lblTipo
            // 
            this.lblTipo.Location = new Point(12, 45);
            this.lblTipo.Name = "lblTipo";
            this.lblTipo.Size = new Size(80, 18);
            this.lblTipo.Text = "Tipo:";
            // 
            // cmbTipo
            // 
            this.cmbTipo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTipo.Location = new Point(96, 42);
            this.cmbTipo.Name = "cmbTipo";
            this.cmbTipo.Size = new Size(120, 21);
            this.cmbTipo.TabIndex = 1;
            // 
            // btnModelo
            // 
            this.btnModelo.Location = new Point(222, 40);
            this.btnModelo.Name = "btnModelo";
            this.btnModelo.Size = new Size(126, 25);
            this.btnModelo.TabIndex = 2;
            this.btnModelo.Text = "Mensagem Padrão";
            this.btnModelo.Click += new EventHandler(this.btnModelo_Click);
            // 
            // lblMensagem
            // 
            this.lblMensagem.Location = new Point(12, 75);
            this.lblMensagem.Name = "lblMensagem";
            this.lblMensagem.Size = new Size(80, 18);
            this.lblMensagem.Text = "Mensagem:";
            // 
            // txtMensagem
            // 
            this.txtMensagem.Location = new Point(96, 72);
            this.txtMensagem.MaxLength = 160;
            this.txtMensagem.Multiline = true;
            this.txtMensagem.Name = "txtMensagem";
            this.txtMensagem.Size = new Size(252, 60);
            this.txtMensagem.TabIndex = 3;
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new Point(96, 144);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new Size(81, 25);
            this.btnSalvar.TabIndex = 4;
            this.btnSalvar.Text = "Salvar";
            this.btnSalvar.Click += new EventHandler(this.btnSalvar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(183, 144);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(81, 25);
            this.btnCancelar.TabIndex = 5;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // frmIncluirSMS
            // 
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(360, 180);
            this.Controls.Add(this.lblCelular);
            this.Controls.Add(this.txtCelular);
            this.Controls.Add(this.lblTipo);
            this.Controls.Add(this.cmbTipo);
            this.Controls.Add(this.btnModelo);
            this.Controls.Add(this.lblMensagem);
            this.Controls.Add(this.txtMensagem);
            this.Controls.Add(this.btnSalvar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmIncluirSMS";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Incluir SMS";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
