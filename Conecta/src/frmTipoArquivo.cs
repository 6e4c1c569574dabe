/*
 * Edits the current client's file-type settings. The constructor loads them from
 * ConectaApp.ClienteAtual into the controls, and OK copies the controls into the public fields and
 * closes the dialog with DialogResult.OK. Nothing is saved here, so the caller should read the
 * fields only after an OK result; on Cancel they keep their defaults, empty strings and false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelteTix.Dominio;

namespace Conecta
{
    /// <summary>
    /// Tipo de arquivo do cliente atual: formato (HTML ou texto DOS), criptografia e os envios de
    /// texto, imagem e PDF. Só coleta os valores; quem chama (menuTipoArquivo_Click) os guarda.
    /// </summary>
    public class frmTipoArquivo : Form
    {
        #region Atributos
        private IContainer components = null;
        private GroupBox grpFormato;
        private RadioButton rdbHtml;
        private RadioButton rdbTexto;
        private CheckBox chkCripto;
        private CheckBox chkEnvioTexto;
        private CheckBox chkEnvioImagem;
        private CheckBox chkEnvioPdf;
        private Button btnOK;
        private Button btnCancelar;

        /// <summary>
        /// "S" when encryption is checked, otherwise "N"; empty until OK is pressed.
        /// </summary>
        public string FlagCripto = "";

        /// <summary>
        /// "T" for DOS text, "H" for HTML.
        /// </summary>
        public string Formato = "";

        public bool EnvioTexto;

        public bool EnvioImagem;

        public bool EnvioPdf;

        #endregion

        #region Construtor
        public frmTipoArquivo()
        {
            InitializeComponent();
            Clientes cliente = ConectaApp.ClienteAtual;
            // Only "T" selects text; any other stored value, including an empty or null one, falls
            // back to HTML.
            rdbTexto.Checked = cliente.Formato == "T";
            rdbHtml.Checked = !rdbTexto.Checked;
            chkCripto.Checked = cliente.FlagCripto == "S";
            chkEnvioTexto.Checked = cliente.EnvioTexto == "S";
            chkEnvioImagem.Checked = cliente.EnvioImagem == "S";
            chkEnvioPdf.Checked = cliente.EnvioPdf == "S";
        }
        #endregion

        #region Eventos
        private void btnOK_Click(object sender, EventArgs e)
        {
            Formato = rdbTexto.Checked ? "T" : "H";
            FlagCripto = chkCripto.Checked ? "S" : "N";
            EnvioTexto = chkEnvioTexto.Checked;
            EnvioImagem = chkEnvioImagem.Checked;
            EnvioPdf = chkEnvioPdf.Checked;
            // Setting DialogResult closes a modal dialog, so no explicit Close is needed.
            this.DialogResult = DialogResult.OK;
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
            this.grpFormato = new GroupBox();
            this.rdbHtml = new RadioButton();
            this.rdbTexto = new RadioButton();
            this.chkCripto = new CheckBox();
            this.chkEnvioTexto = new CheckBox();
            this.chkEnvioImagem = new CheckBox();
            this.chkEnvioPdf = new CheckBox();
            this.btnOK = new Button();
            this.btnCancelar = new Button();
            this.grpFormato.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpFormato
            // 
            this.grpFormato.Controls.Add(this.rdbHtml);
            this.grpFormato.Controls.Add(this.rdbTexto);
            this.grpFormato.Location = new Point(12, 8);
            this.grpFormato.Name = "grpFormato";
            this.grpFormato.Size = new Size(230, 66);
            this.grpFormato.TabStop = false;
            this.grpFormato.Text = "Formato dos documentos de texto";
            // 
            // rdbHtml
            // 
            this.rdbHtml.Location = new Point(10, 18);
            this.rdbHtml.Name = "rdbHtml";
            this.rdbHtml.Size = new Size(200, 20);
            this.rdbHtml.TabIndex = 0;
            this.rdbHtml.Text = "HTML";
            // 
            // rdbTexto
            // 
            this.rdbTexto.Location = new Point(10, 40);
            this.rdbTexto.Name = "rdbTexto";
            this.rdbTexto.Size = new Size(200, 20);
            this.rdbTexto.TabIndex = 1;
            this.rdbTexto.Text = "Texto (DOS)";
            // 
            // chkCripto
            // 
            this.chkCripto.Location = new Point(12, 80);
            this.chkCripto.Name = "chkCripto";
            this.chkCripto.Size = new Size(230, 20);
            this.chkCripto.TabIndex = 2;
            this.chkCripto.Text = "Arquivos criptografados";
            // 
            // chkEnvioTexto
            // 
            this.chkEnvioTexto.Location = new Point(12, 104);
            this.chkEnvioTexto.Name = "chkEnvioTexto";
            this.chkEnvioTexto.Size = new Size(230, 20);
            this.chkEnvioTexto.TabIndex = 3;
            this.chkEnvioTexto.Text = "Envio de texto";
            // 
            // chkEnvioImagem
            // 
            this.chkEnvioImagem.Location = new Point(12, 128);
            this.chkEnvioImagem.Name = "chkEnvioImagem";
            this.chkEnvioImagem.Size = new Size(230, 20);
            this.chkEnvioImagem.TabIndex = 4;
            this.chkEnvioImagem.Text = "Envio de imagem";
            // 
            // chkEnvioPdf
            // 
            this.chkEnvioPdf.Location = new Point(12, 152);
            this.chkEnvioPdf.Name = "chkEnvioPdf";
            this.chkEnvioPdf.Size = new Size(230, 20);
            this.chkEnvioPdf.TabIndex = 5;
            this.chkEnvioPdf.Text = "Envio de PDF";
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(40, 184);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(81, 25);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(127, 184);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(81, 25);
            this.btnCancelar.TabIndex = 7;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            // 
            // frmTipoArquivo
            // 
            this.AcceptButton = this.btnOK;
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(254, 220);
            this.Controls.Add(this.grpFormato);
            this.Controls.Add(this.chkCripto);
            this.Controls.Add(this.chkEnvioTexto);
            this.Controls.Add(this.chkEnvioImagem);
            this.Controls.Add(this.chkEnvioPdf);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTipoArquivo";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Tipo de Arquivo";
            this.grpFormato.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
