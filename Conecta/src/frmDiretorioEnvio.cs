/*
 * Lets the user pick one of the client's folders and hands the result back through two public
 * fields. The constructor maps the TipoDiretorio to a window title and to the matching Clientes
 * property that seeds the text box. The browse button can replace that text. OK checks the path
 * and, only if it passes, stores it in Caminho and sets closeQuery before closing; the caller
 * reads both fields after the form has closed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WelteTix.Dominio;

namespace Conecta
{
    /// <summary>
    /// Escolhe uma pasta do cliente (envio de texto, imagem, PDF ou recebimento de SMS). Só
    /// coleta o caminho: quem chama (ConectaApp.ConfiguraDiretorio) o guarda no cliente.
    /// </summary>
    public class frmDiretorioEnvio : Form
    {
        /// <summary>
        /// Envio and EnvioDoc share the value 0, so both reach the default branch of the
        /// constructor's switch; EnvioImagem is 1, EnvioPDF 2 and RecebSms 3.
        /// </summary>
        public enum TipoDiretorio
        {
            Envio,
            EnvioDoc = Envio,
            EnvioImagem,
            EnvioPDF,
            RecebSms
        }

        #region Atributos
        private IContainer components = null;
        private Label lblDiretorio;
        private TextBox txtCaminho;
        private Button btnProcurar;
        private Button btnOK;
        private Button btnCancelar;

        /// <summary>
        /// Verdadeiro quando o usuário confirmou uma pasta válida.
        /// </summary>
        public bool closeQuery;
        /// <summary>
        /// Stays empty unless OK accepts a path, and Cancel never touches it, so it is only
        /// meaningful when closeQuery is true.
        /// </summary>
        public string Caminho = "";
        #endregion

        #region Construtor
        public frmDiretorioEnvio(TipoDiretorio tipodir, Clientes clientes)
        {
            InitializeComponent();
            // Any value outside the three named cases, Envio and EnvioDoc included, falls to
            // default and loads DirEnvio.
            switch (tipodir)
            {
                case TipoDiretorio.EnvioImagem:
                    this.Text = "Diretório de Envio de Imagem";
                    txtCaminho.Text = clientes.DirEnvioImagem;
                    break;
                case TipoDiretorio.EnvioPDF:
                    this.Text = "Diretório de Envio de PDF";
                    txtCaminho.Text = clientes.DirEnvioPDF;
                    break;
                case TipoDiretorio.RecebSms:
                    this.Text = "Diretório de Recebimento SMS";
                    txtCaminho.Text = clientes.PathRecebeRespostaSms;
                    break;
                default:
                    this.Text = "Diretório de Envio de Texto";
                    txtCaminho.Text = clientes.DirEnvio;
                    break;
            }
        }
        #endregion

        #region Eventos
        private void btnProcurar_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialogo = new FolderBrowserDialog();
            // Seeding the dialog with the current text opens it on the folder already set; if the
            // dialog is cancelled the text box keeps its old value.
            dialogo.SelectedPath = txtCaminho.Text;
            if (dialogo.ShowDialog() == DialogResult.OK)
            {
                txtCaminho.Text = dialogo.SelectedPath;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The trimmed string is the one that gets stored, so " C:\Envio " typed by the user
            // ends up in Caminho as "C:\Envio".
            string caminho = txtCaminho.Text.Trim();
            if (caminho == "" || !Directory.Exists(caminho))
            {
                MessageBox.Show("Informe um diretório existente.", "Atenção!");
                return;
            }
            // Existence is checked first, so the write check only receives a non-empty path to a
            // directory that exists.
            if (!ConectaApp.HasWritePermission(caminho))
            {
                MessageBox.Show("Sem permissão de gravação no diretório " + caminho + ".", "Atenção!");
                return;
            }
            // Both fields are set before Close, so the caller finds them filled in once the dialog
            // returns.
            Caminho = caminho;
            closeQuery = true;
            this.Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Escape also lands here, because the form's CancelButton is btnCancelar.
            closeQuery = false;
            this.Close();
        }
        #endregion

        /// <summary>
        /// InitializeComponent never assigns components, so it stays null and the controls are
        /// released by base.Dispose.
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
        /// AcceptButton routes Enter to btnOK_Click, so Enter goes through the same path checks as
        /// clicking OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblDiretorio = new Label();
            this.txtCaminho = new TextBox();
            this.btnProcurar = new Button();
            this.btnOK = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblDiretorio
            // 
            this.lblDiretorio.Location = new Point(12, 12);
            this.lblDiretorio.Name = "lblDiretorio";
            this.lblDiretorio.Size = new Size(360, 18);
            this.lblDiretorio.Text = "Diretório:";
            // 
            // txtCaminho
            // 
            this.txtCaminho.Location = new Point(12, 34);
            this.txtCaminho.Name = "txtCaminho";
            this.txtCaminho.Size = new Size(330, 20);
            this.txtCaminho.TabIndex = 0;
            // 
            // btnProcurar
            // 
            this.btnProcurar.Location = new Point(348, 32);
            this.btnProcurar.Name = "btnProcurar";
            this.btnProcurar.Size = new Size(30, 23);
            this.btnProcurar.TabIndex = 1;
            this.btnProcurar.Text = "...";
            this.btnProcurar.Click += new EventHandler(this.btnProcurar_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(112, 70);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(81, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(199, 70);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(81, 25);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // frmDiretorioEnvio
            // 
            this.AcceptButton = this.btnOK;
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(390, 106);
            this.Controls.Add(this.lblDiretorio);
            this.Controls.Add(this.txtCaminho);
            this.Controls.Add(this.btnProcurar);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDiretorioEnvio";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
