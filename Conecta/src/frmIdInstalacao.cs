/*
 * Shows the current client's installation ID. On Gravar it stores the trimmed text in
 * ConectaApp.ClienteAtual and saves that client by running a SalvarClientes command through a
 * CommandHandler shared by every instance of the form. Cancelar closes without touching the
 * client.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelteTix.Services;

namespace Conecta
{
    /// <summary>
    /// Mostra e altera o ID da instalação do cliente atual, usado na autenticação WEB.
    /// </summary>
    public class frmIdInstalacao : Form
    {
        #region Atributos
        private IContainer components = null;
        /// <summary>
        /// Because the field is static, a single handler serves every opening of this dialog for
        /// the life of the process.
        /// </summary>
        private static CommandHandler _handler = new CommandHandler();
        private Label lblIdInstall;
        private TextBox txtIdInstall;
        private Button btnOK;
        private Button btnCancelar;

        #endregion

        #region Construtor
        public frmIdInstalacao()
        {
            InitializeComponent();
            txtIdInstall.Text = ConectaApp.ClienteAtual.IdInstall;
        }
        #endregion

        #region Eventos
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The in-memory client is changed before the save runs, so if Run throws, ClienteAtual
            // already holds the new ID. Nothing checks the ID, so an empty box stores an empty
            // string.
            ConectaApp.ClienteAtual.IdInstall = txtIdInstall.Text.Trim();
            _handler.Run(new SalvarClientes(ConectaApp.ClienteAtual));
            this.Close();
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
            this.lblIdInstall = new Label();
            this.txtIdInstall = new TextBox();
            this.btnOK = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblIdInstall
            // 
            this.lblIdInstall.Location = new Point(12, 12);
            this.lblIdInstall.Name = "lblIdInstall";
            this.lblIdInstall.Size = new Size(264, 18);
            this.lblIdInstall.Text = "ID da instalação para autenticação WEB:";
            // 
            // txtIdInstall
            // 
            this.txtIdInstall.Location = new Point(12, 34);
            this.txtIdInstall.Name = "txtIdInstall";
            this.txtIdInstall.Size = new Size(264, 20);
            this.txtIdInstall.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(60, 68);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(81, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "Gravar";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(147, 68);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(81, 25);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // frmIdInstalacao
            // 
            this.AcceptButton = this.btnOK;
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(290, 105);
            this.Controls.Add(this.lblIdInstall);
            this.Controls.Add(this.txtIdInstall);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmIdInstalacao";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ID da Instalação";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
