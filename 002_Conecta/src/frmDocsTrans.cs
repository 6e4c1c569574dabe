using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using WelteTix.Dominio;

namespace Conecta
{
    public class frmDocsTrans : Form
    {
        #region Atributos
        private IContainer components = null;

        public long sequencia;

        #endregion

        #region Construtor
        public frmDocsTrans()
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
            this.Name = "frmDocsTrans";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Documento Enviado";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
