using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using WelteTix.Dominio;

namespace Conecta
{
    public class frmTipoArquivo : Form
    {
        #region Atributos
        private IContainer components = null;

        public string FlagCripto = "";

        public string Formato = "";

        public bool EnvioTexto;

        public bool EnvioImagem;

        public bool EnvioPdf;

        #endregion

        #region Construtor
        public frmTipoArquivo()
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
            this.Name = "frmTipoArquivo";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Tipo de Arquivo";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
