using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using WelteTix.Dominio;

namespace Conecta
{
    public class frmLogArquivos : Form
    {
        #region Atributos
        private IContainer components = null;

        #endregion

        #region Construtor
        public frmLogArquivos()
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
            this.Name = "frmLogArquivos";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Arquivos Errados";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
