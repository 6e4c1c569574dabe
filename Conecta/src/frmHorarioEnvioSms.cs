/*
 * Edits the current client's SMS sending window as two "HH:mm" strings. The constructor fills both
 * boxes from ConectaApp.ClienteAtual. OK parses both values, rewrites them with two-digit hours,
 * stores them through ClientesDAO, and only then copies them back into ClienteAtual. Cancel, or
 * Escape through CancelButton, closes without saving.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using WelteTix.DAO;

namespace Conecta
{
    /// <summary>
    /// Horário de início e de fim do envio de SMS do cliente atual ("HH:mm").
    /// </summary>
    public class frmHorarioEnvioSms : Form
    {
        #region Atributos
        private IContainer components = null;
        private Label lblInicio;
        private TextBox txtHoraInicio;
        private Label lblFim;
        private TextBox txtHoraFim;
        private Button btnOK;
        private Button btnCancelar;
        #endregion

        #region Construtor
        public frmHorarioEnvioSms()
        {
            InitializeComponent();
            txtHoraInicio.Text = ConectaApp.ClienteAtual.HoraInicioSms;
            txtHoraFim.Text = ConectaApp.ClienteAtual.HoraFimSms;
        }
        #endregion

        #region Eventos
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Both formats are tried for each box, so "7:05" is accepted as well as "07:05".
            string[] formatos = new string[] { "HH:mm", "H:mm" };
            DateTime inicio, fim;
            // If either value fails to parse, nothing is stored and the dialog stays open for
            // correction.
            if (!DateTime.TryParseExact(txtHoraInicio.Text.Trim(), formatos, CultureInfo.InvariantCulture, DateTimeStyles.None, out inicio)
                || !DateTime.TryParseExact(txtHoraFim.Text.Trim(), formatos, CultureInfo.InvariantCulture, DateTimeStyles.None, out fim))
            {
                MessageBox.Show("Informe horários válidos (HH:mm).", "Atenção!");
                return;
            }

            // Formatting with "HH" pads the hour, so an input of "7:05" is saved as "07:05".
            string horaini = inicio.ToString("HH:mm", CultureInfo.InvariantCulture);
            string horafim = fim.ToString("HH:mm", CultureInfo.InvariantCulture);
            // The database is written before ClienteAtual; if this call throws, the two lines
            // below are skipped and the in-memory client keeps its old hours.
            new ClientesDAO().AtualizaHoraEnvioSms(ConectaApp.ClienteAtual.Chave, horaini, horafim);
            ConectaApp.ClienteAtual.HoraInicioSms = horaini;
            ConectaApp.ClienteAtual.HoraFimSms = horafim;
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
            this.lblInicio = new Label();
            this.txtHoraInicio = new TextBox();
            this.lblFim = new Label();
            this.txtHoraFim = new TextBox();
            this.btnOK = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblInicio
            // 
            this.lblInicio.Location = new Point(12, 14);
            this.lblInicio.Name = "lblInicio";
            this.lblInicio.Size = new Size(140, 18);
            this.lblInicio.Text = "Enviar SMS a partir das:";
            // 
            // txtHoraInicio
            // 
            this.txtHoraInicio.Location = new Point(156, 12);
            this.txtHoraInicio.MaxLength = 5;
            this.txtHoraInicio.Name = "txtHoraInicio";
            this.txtHoraInicio.Size = new Size(50, 20);
            this.txtHoraInicio.TabIndex = 0;
            // 
            // lblFim
            // 
            this.lblFim.Location = new Point(12, 42);
            this.lblFim.Name = "lblFim";
            this.lblFim.Size = new Size(140, 18);
            this.lblFim.Text = "até as:";
            // 
            // txtHoraFim
            // 
            this.txtHoraFim.Location = new Point(156, 40);
            this.txtHoraFim.MaxLength = 5;
            this.txtHoraFim.Name = "txtHoraFim";
            this.txtHoraFim.Size = new Size(50, 20);
            this.txtHoraFim.TabIndex = 1;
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
            // frmHorarioEnvioSms
            // 
            this.AcceptButton = this.btnOK;
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(218, 112);
            this.Controls.Add(this.lblInicio);
            this.Controls.Add(this.txtHoraInicio);
            this.Controls.Add(this.lblFim);
            this.Controls.Add(this.txtHoraFim);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmHorarioEnvioSms";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Horário de Envio SMS";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
