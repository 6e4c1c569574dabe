/*
 * Dialog that edits the e-mail sender settings held as attributes of the first child under
 * EmailSettings, in the document from ConectaApp.PegaConfiguracaoEmail. The constructor fills the
 * fields from those attributes. Both Testar and OK first pass PortaValida. Testar then sends with
 * the unsaved values, while OK writes them back and saves Conecta.email.xml under AppPath. Cancel
 * closes without writing anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using WelteTix;

namespace Conecta
{
    /// <summary>
    /// Configuração do servidor de e-mail (WelteTix.EmailSL) guardada em Conecta.email.xml
    /// (ConectaApp.PegaConfiguracaoEmail). Testar envia uma mensagem ao próprio endereço.
    /// </summary>
    public class frmConfigurarEmail : Form
    {
        #region Atributos
        private IContainer components = null;
        private Label lblEmail;
        private TextBox txtEmail;
        private Label lblSmtp;
        private TextBox txtSmtp;
        private Label lblPorta;
        private TextBox txtPorta;
        private Label lblLogin;
        private TextBox txtLogin;
        private Label lblSenha;
        private TextBox txtSenha;
        private Button btnTestar;
        private Button btnOK;
        private Button btnCancelar;

        /// <summary>
        /// Held from the constructor so that OK updates the same element it read and saves the
        /// whole document.
        /// </summary>
        private XmlDocument xmlEmail;
        private XmlElement configuracao;
        #endregion

        #region Construtor
        public frmConfigurarEmail()
        {
            InitializeComponent();
            xmlEmail = ConectaApp.PegaConfiguracaoEmail();
            // Needs an EmailSettings element whose first child is an element; otherwise the lookup
            // or the cast throws when the form is built.
            configuracao = (XmlElement)xmlEmail.GetElementsByTagName("EmailSettings")[0].FirstChild;
            txtEmail.Text = configuracao.GetAttribute("Email");
            txtSmtp.Text = configuracao.GetAttribute("Smtp");
            txtPorta.Text = configuracao.GetAttribute("Porta");
            txtLogin.Text = configuracao.GetAttribute("Login");
            txtSenha.Text = configuracao.GetAttribute("Senha");
        }
        #endregion

        #region Métodos
        /// <summary>
        /// EmailSL converte a porta em número ao enviar.
        /// </summary>
        private bool PortaValida()
        {
            // Unlike the proxy form, an empty port is refused here, because TryParse of "" fails.
            // Only digits pass: "25" is accepted, while "-25" or "2 5" are not.
            int porta;
            if (!int.TryParse(txtPorta.Text.Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out porta))
            {
                MessageBox.Show("A porta deve ser numérica.", "Atenção!");
                return false;
            }
            return true;
        }
        #endregion

        #region Eventos
        private void btnTestar_Click(object sender, EventArgs e)
        {
            if (!PortaValida())
                return;

            // The test uses a separate EmailSL built from the fields, so settings can be tried
            // before OK saves them.
            EmailSL email = new EmailSL();
            email.Email = txtEmail.Text.Trim();
            email.Smtp = txtSmtp.Text.Trim();
            email.Porta = txtPorta.Text.Trim();
            email.Login = txtLogin.Text.Trim();
            email.Senha = txtSenha.Text;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The typed address is passed in all three address arguments.
                email.EnviaEmailSeldetia(email.Email, email.Email, email.Email, "Conecta - Teste de e-mail",
                                         "Mensagem de teste enviada pelo Conecta.");
                this.Cursor = Cursors.Default;
                MessageBox.Show("E-mail de teste enviado para " + email.Email + ".", "Envio de Email");
            }
            catch (Exception ex)
            {
                // The cursor is reset on both paths. Any exception from sending is shown by its
                // message, and the form stays open for corrections.
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Erro");
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!PortaValida())
                return;

            // Attributes change only after the port check passes, and nothing reaches disk until
            // Save below.
            configuracao.SetAttribute("Email", txtEmail.Text.Trim());
            configuracao.SetAttribute("Smtp", txtSmtp.Text.Trim());
            configuracao.SetAttribute("Porta", txtPorta.Text.Trim());
            configuracao.SetAttribute("Login", txtLogin.Text.Trim());
            // The password is kept as typed, without trimming, unlike the other fields.
            configuracao.SetAttribute("Senha", txtSenha.Text);
            xmlEmail.Save(ConectaApp.AppPath + "Conecta.email.xml");
            this.Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // The attributes were never changed, so closing here discards the edits.
            this.Close();
        }
        #endregion

        /// <summary>
        /// Frees the designer container, if any, before the base form disposes its controls.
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
        /// Designer layout. Testar sits left of OK and Cancelar; Enter maps to OK and Esc to
        /// Cancelar, and the password box masks its text with '*'.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblEmail = new Label();
            this.txtEmail = new TextBox();
            this.lblSmtp = new Label();
            this.txtSmtp = new TextBox();
            this.lblPorta = new Label();
            this.txtPorta = new TextBox();
            this.lblLogin = new Label();
            this.txtLogin = new TextBox();
            this.lblSenha = new Label();
            this.txtSenha = new TextBox();
            this.btnTestar = new Button();
            this.btnOK = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblEmail
            // 
            this.lblEmail.Location = new Point(12, 14);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new Size(80, 18);
            this.lblEmail.Text = "E-mail:";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new Point(96, 12);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new Size(282, 20);
            this.txtEmail.TabIndex = 0;
            // 
            // lblSmtp
            // 
            this.lblSmtp.Location = new Point(12, 42);
            this.lblSmtp.Name = "lblSmtp";
            this.lblSmtp.Size = new Size(80, 18);
            this.lblSmtp.Text = "Servidor SMTP:";
            // 
            // txtSmtp
            // 
            this.txtSmtp.Location = new Point(96, 40);
            this.txtSmtp.Name = "txtSmtp";
            this.txtSmtp.Size = new Size(180, 20);
            this.txtSmtp.TabIndex = 1;
            // 
            // lblPorta
            // 
            this.lblPorta.Location = new Point(284, 42);
            this.lblPorta.Name = "lblPorta";
            this.lblPorta.Size = new Size(40, 18);
            this.lblPorta.Text = "Porta:";
            // 
            // txtPorta
            // 
            this.txtPorta.Location = new Point(326, 40);
            this.txtPorta.Name = "txtPorta";
            this.txtPorta.Size = new Size(52, 20);
            this.txtPorta.TabIndex = 2;
            // 
            // lblLogin
            // 
            this.lblLogin.Location = new Point(12, 70);
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.Size = new Size(80, 18);
            this.lblLogin.Text = "Usuário:";
            // 
            // txtLogin
            // 
            this.txtLogin.Location = new Point(96, 68);
            this.txtLogin.Name = "txtLogin";
            this.txtLogin.Size = new Size(180, 20);
            this.txtLogin.TabIndex = 3;
            // 
            // lblSenha
            // 
            this.lblSenha.Location = new Point(12, 98);
            this.lblSenha.Name = "lblSenha";
            this.lblSenha.Size = new Size(80, 18);
            this.lblSenha.Text = "Senha:";
            // 
            // txtSenha
            // 
            this.txtSenha.Location = new Point(96, 96);
            this.txtSenha.Name = "txtSenha";
            this.txtSenha.PasswordChar = '*';
            this.txtSenha.Size = new Size(180, 20);
            this.txtSenha.TabIndex = 4;
            // 
            // btnTestar
            // 
            this.btnTestar.Location = new Point(25, 130);
            this.btnTestar.Name = "btnTestar";
            this.btnTestar.Size = new Size(81, 25);
            this.btnTestar.TabIndex = 5;
            this.btnTestar.Text = "Testar";
            this.btnTestar.Click += new EventHandler(this.btnTestar_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(112, 130);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(81, 25);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(199, 130);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(81, 25);
            this.btnCancelar.TabIndex = 7;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // frmConfigurarEmail
            // 
            this.AcceptButton = this.btnOK;
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(390, 166);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.lblSmtp);
            this.Controls.Add(this.txtSmtp);
            this.Controls.Add(this.lblPorta);
            this.Controls.Add(this.txtPorta);
            this.Controls.Add(this.lblLogin);
            this.Controls.Add(this.txtLogin);
            this.Controls.Add(this.lblSenha);
            this.Controls.Add(this.txtSenha);
            this.Controls.Add(this.btnTestar);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfigurarEmail";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Envio de Email";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
