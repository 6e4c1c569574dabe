/*
 * Dialog that edits the proxy settings held as attributes of the first child under ProxySettings,
 * in the document from ConectaApp.PegaConfiguracaoProxy. The constructor copies those attributes
 * into the fields. OK validates the port and server, writes the attributes back and saves the
 * whole document to Conecta.proxy.xml under AppPath. Cancel closes without saving.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;

namespace Conecta
{
    /// <summary>
    /// Configuração do proxy em Conecta.proxy.xml (ConectaApp.PegaConfiguracaoProxy), que o
    /// WelteTix.ServicoWS aplica a cada chamada.
    /// </summary>
    public class frmConfigurarConexao : Form
    {
        #region Atributos
        private IContainer components = null;
        private CheckBox chkUsaProxy;
        private Label lblHttp;
        private TextBox txtHttp;
        private Label lblPorta;
        private TextBox txtPorta;
        private Label lblUsuario;
        private TextBox txtUsuario;
        private Label lblSenha;
        private TextBox txtSenha;
        private Button btnOK;
        private Button btnCancelar;

        /// <summary>
        /// Kept from the constructor so that OK writes into the same nodes it read.
        /// </summary>
        private XmlDocument xmlProxy;
        private XmlElement configuracao;
        #endregion

        #region Construtor
        public frmConfigurarConexao()
        {
            InitializeComponent();
            xmlProxy = ConectaApp.PegaConfiguracaoProxy();
            // Needs a ProxySettings element whose first child is an element; otherwise the lookup
            // or the cast throws before the form is shown.
            configuracao = (XmlElement)xmlProxy.GetElementsByTagName("ProxySettings")[0].FirstChild;
            chkUsaProxy.Checked = configuracao.GetAttribute("UsaProxy") == "S";
            txtHttp.Text = configuracao.GetAttribute("HTTP");
            txtPorta.Text = configuracao.GetAttribute("Porta");
            txtUsuario.Text = configuracao.GetAttribute("Usuario");
            txtSenha.Text = configuracao.GetAttribute("Senha");
        }
        #endregion

        #region Eventos
        private void btnOK_Click(object sender, EventArgs e)
        {
            int porta;
            string textoPorta = txtPorta.Text.Trim();
            // ServicoWS converte a porta em número quando o proxy está em uso.
            if ((chkUsaProxy.Checked || textoPorta != "")
                && !int.TryParse(textoPorta, NumberStyles.None, CultureInfo.InvariantCulture, out porta))
            {
                MessageBox.Show("A porta deve ser numérica.", "Atenção!");
                return;
            }
            // The server is required only when the proxy is in use; with the box off, an empty
            // server is saved as is.
            if (chkUsaProxy.Checked && txtHttp.Text.Trim() == "")
            {
                MessageBox.Show("Informe o servidor proxy.", "Atenção!");
                return;
            }

            configuracao.SetAttribute("UsaProxy", chkUsaProxy.Checked ? "S" : "N");
            configuracao.SetAttribute("HTTP", txtHttp.Text.Trim());
            configuracao.SetAttribute("Porta", textoPorta);
            configuracao.SetAttribute("Usuario", txtUsuario.Text.Trim());
            // The password is stored as typed, without trimming, so leading or trailing spaces are
            // kept.
            configuracao.SetAttribute("Senha", txtSenha.Text);
            xmlProxy.Save(ConectaApp.AppPath + "Conecta.proxy.xml");
            this.Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Closes without touching the attributes, so nothing typed here reaches the file.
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
        /// <summary>
        /// Designer layout. The password box masks its text with '*', and Enter and Esc map to OK
        /// and Cancelar.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkUsaProxy = new CheckBox();
            this.lblHttp = new Label();
            this.txtHttp = new TextBox();
            this.lblPorta = new Label();
            this.txtPorta = new TextBox();
            this.lblUsuario = new Label();
            this.txtUsuario = new TextBox();
            this.lblSenha = new Label();
            this.txtSenha = new TextBox();
            this.btnOK = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // chkUsaProxy
            // 
            this.chkUsaProxy.Location = new Point(12, 12);
            this.chkUsaProxy.Name = "chkUsaProxy";
            this.chkUsaProxy.Size = new Size(300, 20);
            this.chkUsaProxy.TabIndex = 0;
            this.chkUsaProxy.Text = "Usar servidor proxy";
            // 
            // lblHttp
            // 
            this.lblHttp.Location = new Point(12, 42);
            this.lblHttp.Name = "lblHttp";
            this.lblHttp.Size = new Size(80, 18);
            this.lblHttp.Text = "Servidor:";
            // 
            // txtHttp
            // 
            this.txtHttp.Location = new Point(96, 40);
            this.txtHttp.Name = "txtHttp";
            this.txtHttp.Size = new Size(180, 20);
            this.txtHttp.TabIndex = 1;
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
            // lblUsuario
            // 
            this.lblUsuario.Location = new Point(12, 70);
            this.lblUsuario.Name = "lblUsuario";
            this.lblUsuario.Size = new Size(80, 18);
            this.lblUsuario.Text = "Usuário:";
            // 
            // txtUsuario
            // 
            this.txtUsuario.Location = new Point(96, 68);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.Size = new Size(180, 20);
            this.txtUsuario.TabIndex = 3;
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
            // btnOK
            // 
            this.btnOK.Location = new Point(112, 130);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(81, 25);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(199, 130);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(81, 25);
            this.btnCancelar.TabIndex = 6;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // frmConfigurarConexao
            // 
            this.AcceptButton = this.btnOK;
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(390, 166);
            this.Controls.Add(this.chkUsaProxy);
            this.Controls.Add(this.lblHttp);
            this.Controls.Add(this.txtHttp);
            this.Controls.Add(this.lblPorta);
            this.Controls.Add(this.txtPorta);
            this.Controls.Add(this.lblUsuario);
            this.Controls.Add(this.txtUsuario);
            this.Controls.Add(this.lblSenha);
            this.Controls.Add(this.txtSenha);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfigurarConexao";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Conexão Internet";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
