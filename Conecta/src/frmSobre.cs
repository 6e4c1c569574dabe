/*
 * Shows an about box with the program name and the version read through
 * Configuracoes.PegaVersaoApp.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelteTix;

namespace Conecta
{
    /// <summary>
    /// Nome e versão do programa (a versão do Conecta.ini).
    /// </summary>
    public class frmSobre : Form
    {
        #region Atributos
        private IContainer components = null;
        private Label lblNome;
        private Label lblVersao;
        /// <summary>
        /// Its DialogResult.OK closes the dialog, and as both accept and cancel button it lets
        /// Enter and Esc close it too.
        /// </summary>
        private Button btnOK;

        #endregion

        #region Construtor
        public frmSobre()
        {
            InitializeComponent();
            // Set after InitializeComponent, which creates the label; the designer leaves its text
            // empty.
            lblVersao.Text = "Versão " + Configuracoes.PegaVersaoApp();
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
            this.lblVersao = new Label();
            this.btnOK = new Button();
            this.SuspendLayout();
            // 
            // lblNome
            // 
            this.lblNome.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold);
            this.lblNome.Location = new Point(12, 15);
            this.lblNome.Name = "lblNome";
            this.lblNome.Size = new Size(236, 26);
            this.lblNome.Text = "Conecta";
            this.lblNome.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblVersao
            // 
            this.lblVersao.Location = new Point(12, 46);
            this.lblVersao.Name = "lblVersao";
            this.lblVersao.Size = new Size(236, 18);
            this.lblVersao.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(90, 76);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(81, 25);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            // 
            // frmSobre
            // 
            this.AcceptButton = this.btnOK;
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.CancelButton = this.btnOK;
            this.ClientSize = new Size(260, 112);
            this.Controls.Add(this.lblNome);
            this.Controls.Add(this.lblVersao);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSobre";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Sobre";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
