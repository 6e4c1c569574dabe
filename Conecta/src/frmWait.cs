/*
 * Shows a fixed-size waiting dialog with no buttons and no control box, so closing it is left to
 * the code that opened it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Conecta
{
    /// <summary>
    /// Janela de espera sem botões. Quem a abre inicia o trabalho antes do ShowDialog e a fecha
    /// ao terminar (RunWorkerCompleted).
    /// </summary>
    public class frmWait : Form
    {
        #region Atributos
        private IContainer components = null;
        /// <summary>
        /// Starts as "Aguarde..."; it is public so the opener can change the text while the work
        /// runs.
        /// </summary>
        public Label lblStatus;
        /// <summary>
        /// Verdadeiro quando a lista a carregar é a de documentos a reenviar.
        /// </summary>
        public bool listaReenvio;
        #endregion

        #region Construtor
        public frmWait()
        {
            InitializeComponent();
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
            this.lblStatus = new Label();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new Font("Trebuchet MS", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new Point(12, 20);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(336, 40);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = "Aguarde...";
            this.lblStatus.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // frmWait
            // 
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.ClientSize = new Size(360, 80);
            this.ControlBox = false;
            this.Controls.Add(this.lblStatus);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "frmWait";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Conecta";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
