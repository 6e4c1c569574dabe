/*
 * Prefills the current client's SMS sender name and, on OK, exposes the trimmed text in NomeSMS
 * for the caller without saving it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Conecta
{
    /// <summary>
    /// Nome do remetente dos SMS do cliente atual. Só coleta o nome; quem chama
    /// (menuItemNomeRemSMS_Click) o guarda.
    /// </summary>
    public class frmNomeRemetenteSMS : Form
    {
        #region Atributos
        private IContainer components = null;
        private Label lblNome;
        private TextBox txtNomeSMS;
        private Button btnOK;
        private Button btnCancelar;

        /// <summary>
        /// Stays empty unless OK is pressed, so read it only when ShowDialog returns OK.
        /// </summary>
        public string NomeSMS = "";

        #endregion

        #region Construtor
        public frmNomeRemetenteSMS()
        {
            InitializeComponent();
            txtNomeSMS.Text = ConectaApp.ClienteAtual.NomeSMS;
        }
        #endregion

        #region Eventos
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Trim removes surrounding spaces, so input made only of spaces yields an empty name.
            NomeSMS = txtNomeSMS.Text.Trim();
            // Setting DialogResult closes the modal form and makes ShowDialog return OK. Cancel
            // gets the same effect through its own DialogResult.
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
            this.lblNome = new Label();
            this.txtNomeSMS = new TextBox();
            this.btnOK = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblNome
            // 
            this.lblNome.Location = new Point(12, 12);
            this.lblNome.Name = "lblNome";
            this.lblNome.Size = new Size(260, 18);
            this.lblNome.Text = "Nome do remetente:";
            // 
            // txtNomeSMS
            // 
            this.txtNomeSMS.Location = new Point(12, 34);
            this.txtNomeSMS.Name = "txtNomeSMS";
            this.txtNomeSMS.Size = new Size(260, 20);
            this.txtNomeSMS.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(54, 68);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(81, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(141, 68);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(81, 25);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            // 
            // frmNomeRemetenteSMS
            // 
            this.AcceptButton = this.btnOK;
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(284, 104);
            this.Controls.Add(this.lblNome);
            this.Controls.Add(this.txtNomeSMS);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNomeRemetenteSMS";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Nome do Remetente SMS";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
