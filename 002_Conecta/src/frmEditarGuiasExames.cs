using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using WelteTix.Dominio;

namespace Conecta
{
    public class frmEditarGuiasExames : Form
    {
        #region Atributos
        private IContainer components = null;

        public ArrayList Guias = new ArrayList();

        public ArrayList Exames = new ArrayList();

        #endregion

        #region Construtor
        public frmEditarGuiasExames()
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
            this.Name = "frmEditarGuiasExames";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Guias e Exames";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
