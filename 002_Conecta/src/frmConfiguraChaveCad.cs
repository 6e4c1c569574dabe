using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using WelteTix.Dominio;

namespace Conecta
{
    public class frmConfiguraChaveCad : Form
    {
        #region Atributos
        private IContainer components = null;

        public string ChaveMedico = "";

        public int IdChaveCad;

        public bool CopiarPdf;

        public bool EnviaPaciente;

        public bool EnviaMedico;

        public bool EnviaOperadora;

        #endregion

        #region Construtor
        public frmConfiguraChaveCad()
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
            this.Name = "frmConfiguraChaveCad";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Chave Cadastrada";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
