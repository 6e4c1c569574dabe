using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using WelteTix.Dominio;

namespace Conecta
{
    public class frmIncluirSMS : Form
    {
        #region Atributos
        private IContainer components = null;

        public enum tipo
        {
            Inclui,
            Altera
        }

        #endregion

        #region Construtor
        public frmIncluirSMS(tipo tipoJanela, string arquivo)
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
            this.Name = "frmIncluirSMS";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Incluir SMS";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
