/*
 * Edits two resend settings kept by Configuracoes: the lock flag and the resend hour. The
 * constructor loads the current values into the check box and the text box. OK parses the hour and
 * writes both values through SetaReSendHour; Cancel closes without writing anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using WelteTix;

namespace Conecta
{
    /// <summary>
    /// Regra de reenvio do Conecta.ini (LockReSend S/N e ReSendHour), aberta pela tecla F7.
    /// </summary>
    public class frmAlterarReenvio : Form
    {
        #region Atributos
        private IContainer components = null;
        private CheckBox chkBloqueia;
        private Label lblHora;
        private TextBox txtHora;
        private Button btnOK;
        private Button btnCancelar;
        #endregion

        #region Construtor
        public frmAlterarReenvio()
        {
            InitializeComponent();
            // The box is checked only when BloqueiaReenvio returns exactly "S".
            chkBloqueia.Checked = Configuracoes.BloqueiaReenvio() == "S";
            // The hour is formatted with the invariant culture, matching how OK parses it back.
            txtHora.Text = Configuracoes.PegaReSendHour().ToString(CultureInfo.InvariantCulture);
        }
        #endregion

        #region Eventos
        private void btnOK_Click(object sender, EventArgs e)
        {
            // NumberStyles.None accepts digits only, so "12" gives 12 while "-1", "1.5" and an
            // empty box fail; MaxLength 4 limits the value to at most 9999.
            int hora;
            // PegaReSendHour lê a hora como inteiro na cultura invariante.
            if (!int.TryParse(txtHora.Text.Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out hora))
            {
                // Nothing is saved in this case, and the dialog stays open for correction.
                MessageBox.Show("A hora deve ser numérica.", "Atenção!");
                return;
            }
            // The flag is written as "S" or "N", the same letter the constructor compares against.
            Configuracoes.SetaReSendHour(chkBloqueia.Checked ? "S" : "N", hora);
            this.Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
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
            this.chkBloqueia = new CheckBox();
            this.lblHora = new Label();
            this.txtHora = new TextBox();
            this.btnOK = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // chkBloqueia
            // 
            this.chkBloqueia.Location = new Point(12, 12);
            this.chkBloqueia.Name = "chkBloqueia";
            this.chkBloqueia.Size = new Size(200, 20);
            this.chkBloqueia.TabIndex = 0;
            this.chkBloqueia.Text = "Bloquear reenvio";
            // 
            // lblHora
            // 
            this.lblHora.Location = new Point(12, 42);
            this.lblHora.Name = "lblHora";
            this.lblHora.Size = new Size(110, 18);
            this.lblHora.Text = "Hora de reenvio:";
            // 
            // txtHora
            // 
            this.txtHora.Location = new Point(126, 40);
            this.txtHora.MaxLength = 4;
            this.txtHora.Name = "txtHora";
            this.txtHora.Size = new Size(50, 20);
            this.txtHora.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(25, 76);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(81, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(112, 76);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(81, 25);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // frmAlterarReenvio
            // 
            this.AcceptButton = this.btnOK;
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(218, 112);
            this.Controls.Add(this.chkBloqueia);
            this.Controls.Add(this.lblHora);
            this.Controls.Add(this.txtHora);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAlterarReenvio";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Reenvio";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
