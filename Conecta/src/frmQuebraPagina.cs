/*
 * Shows the current client's lines-per-page value in a numeric box and, on OK, puts the chosen
 * number in LinhasPorPagina without saving it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Conecta
{
    /// <summary>
    /// Linhas por página do cliente atual. Só coleta o valor; quem chama (menuQuebraPagina_Click) o guarda.
    /// </summary>
    public class frmQuebraPagina : Form
    {
        #region Atributos
        private IContainer components = null;
        private Label lblLinhas;
        private NumericUpDown nudLinhas;
        private Button btnOK;
        private Button btnCancelar;

        /// <summary>
        /// Defaults to 0 and is set only on OK, so read it only when ShowDialog returns OK.
        /// </summary>
        public int LinhasPorPagina;

        #endregion

        #region Construtor
        public frmQuebraPagina()
        {
            InitializeComponent();
            int linhas;
            // The stored value is text. If it is non-numeric, negative or above the 9999 maximum,
            // the box keeps its default 0, because assigning an out-of-range Value would throw.
            // Example: "40" shows 40, and "abc" shows 0.
            if (int.TryParse(ConectaApp.ClienteAtual.LinhasPorPagina, out linhas) && linhas >= 0 && linhas <= nudLinhas.Maximum)
                nudLinhas.Value = linhas;
        }
        #endregion

        #region Eventos
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The cast to int cannot overflow because the box limits values to 0..9999.
            LinhasPorPagina = (int)nudLinhas.Value;
            this.DialogResult = DialogResult.OK;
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
            this.lblLinhas = new Label();
            this.nudLinhas = new NumericUpDown();
            this.btnOK = new Button();
            this.btnCancelar = new Button();
            ((ISupportInitialize)(this.nudLinhas)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLinhas
            // 
            this.lblLinhas.Location = new Point(12, 14);
            this.lblLinhas.Name = "lblLinhas";
            this.lblLinhas.Size = new Size(120, 18);
            this.lblLinhas.Text = "Linhas por página:";
            // 
            // nudLinhas
            // 
            this.nudLinhas.Location = new Point(136, 12);
            this.nudLinhas.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.nudLinhas.Name = "nudLinhas";
            this.nudLinhas.Size = new Size(60, 20);
            this.nudLinhas.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(25, 48);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(81, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(112, 48);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(81, 25);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            // 
            // frmQuebraPagina
            // 
            this.AcceptButton = this.btnOK;
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(218, 84);
            this.Controls.Add(this.lblLinhas);
            this.Controls.Add(this.nudLinhas);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmQuebraPagina";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Quebra de Página";
            ((ISupportInitialize)(this.nudLinhas)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
