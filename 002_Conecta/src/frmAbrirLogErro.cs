using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using WelteTix.Dominio;

namespace Conecta
{
    public class frmAbrirLogErro : Form
    {
        #region Atributos
        private IContainer components = null;

        public string TipoErro;

        #endregion

        #region Construtor
        public frmAbrirLogErro()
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
            this.Name = "frmAbrirLogErro";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Erros de Envio";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
