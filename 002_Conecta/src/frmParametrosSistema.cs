using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using WelteTix.Dominio;

namespace Conecta
{
    public class frmParametrosSistema : Form
    {
        #region Atributos
        private IContainer components = null;

        #endregion

        #region Construtor
        public frmParametrosSistema()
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
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(400, 200);
            this.Name = "frmParametrosSistema";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Parâmetros do Sistema";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
