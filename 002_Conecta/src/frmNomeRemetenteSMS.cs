using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using WelteTix.Dominio;

namespace Conecta
{
    public class frmNomeRemetenteSMS : Form
    {
        #region Atributos
        private IContainer components = null;

        public string NomeSMS = "";

        #endregion

        #region Construtor
        public frmNomeRemetenteSMS()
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
            this.Name = "frmNomeRemetenteSMS";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Nome do Remetente SMS";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
