using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using WelteTix.Dominio;

namespace Conecta
{
    public class frmSenhaProtecao : Form
    {
        #region Atributos
        private IContainer components = null;

        public string TipoJanela = "";

        #endregion

        #region Construtor
        public frmSenhaProtecao()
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
            this.Name = "frmSenhaProtecao";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Senha de Segurança";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
