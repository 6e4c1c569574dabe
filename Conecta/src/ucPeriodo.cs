/*
 * Lets the user pick a month, a year and an optional range of days, and Periodo turns the choice
 * into a start and an end instant. The constructor fills the month and day lists and hands the
 * year and month boxes to ConectaApp.PreencheComboBox. Periodo checks the day boxes with
 * ConectaApp.ValidaPeriodoComboBox and then clamps the days to the month's length.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Conecta
{
    /// <summary>
    /// Mês e ano e, se quiser, um intervalo de dias do mês: o período de frmAbrirDocsTrans,
    /// frmAbrirLogErro e frmGeraLogEnvio.
    /// </summary>
    public class ucPeriodo : UserControl
    {
        #region Atributos
        private IContainer components = null;
        private Label lblMes;
        private ComboBox cbxMes;
        private Label lblAno;
        private ComboBox cbxAno;
        private Label lblDiaIni;
        private ComboBox cbxDiaIni;
        private Label lblDiaFim;
        private ComboBox cbxDiaFim;
        #endregion

        #region Construtor
        public ucPeriodo()
        {
            InitializeComponent();
            for (int i = 1; i <= 12; i++)
            {
                // Two-digit text, "01" to "12"; Periodo converts it back with Convert.ToInt32.
                cbxMes.Items.Add(i.ToString("00"));
            }
            // The empty first item means no day was chosen; Periodo reads it as the first or the
            // last day of the month.
            cbxDiaIni.Items.Add("");
            cbxDiaFim.Items.Add("");
            for (int i = 1; i <= 31; i++)
            {
                cbxDiaIni.Items.Add(i.ToString());
                cbxDiaFim.Items.Add(i.ToString());
            }
            cbxDiaIni.SelectedIndex = 0;
            cbxDiaFim.SelectedIndex = 0;
            ConectaApp.PreencheComboBox(ref cbxAno, ref cbxMes);
        }
        #endregion

        #region Metodos
        /// <summary>
        /// Sem dias, o mês inteiro; um dia além do fim do mês vale o último dia. O fim vai até o
        /// último instante do dia final. false quando só um dos dias foi escolhido.
        /// </summary>
        public bool Periodo(out DateTime inicio, out DateTime fim)
        {
            // Out parameters must be assigned before the early return, so a false result leaves
            // both at DateTime.MinValue.
            inicio = DateTime.MinValue;
            fim = DateTime.MinValue;
            if (!ConectaApp.ValidaPeriodoComboBox(ref cbxDiaIni, ref cbxDiaFim))
            {
                return false;
            }
            int ano = Convert.ToInt32(cbxAno.SelectedItem);
            int mes = Convert.ToInt32(cbxMes.SelectedItem);
            int ultimo = DateTime.DaysInMonth(ano, mes);
            // Example: in February of a non-leap year, with the start blank and the end set to 31,
            // ultimo is 28, diaIni is 1 and diaFim is 28.
            int diaIni = cbxDiaIni.SelectedItem.ToString() == "" ? 1 : Math.Min(Convert.ToInt32(cbxDiaIni.SelectedItem), ultimo);
            int diaFim = cbxDiaFim.SelectedItem.ToString() == "" ? ultimo : Math.Min(Convert.ToInt32(cbxDiaFim.SelectedItem), ultimo);
            inicio = new DateTime(ano, mes, diaIni);
            // One day later minus one tick is the last instant of diaFim, 23:59:59.9999999, so a
            // comparison with <= fim includes the whole day.
            fim = new DateTime(ano, mes, diaFim).AddDays(1).AddTicks(-1);
            return true;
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
            this.lblMes = new Label();
            this.cbxMes = new ComboBox();
            this.lblAno = new Label();
            this.cbxAno = new ComboBox();
            this.lblDiaIni = new Label();
            this.cbxDiaIni = new ComboBox();
            this.lblDiaFim = new Label();
            this.cbxDiaFim = new ComboBox();
            this.SuspendLayout();
            // 
            // lblMes
            // 
            this.lblMes.Location = new Point(0, 3);
            this.lblMes.Name = "lblMes";
            this.lblMes.Size = new Size(60, 18);
            this.lblMes.Text = "Mês:";
            // 
            // cbxMes
            // 
            this.cbxMes.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxMes.Location = new Point(62, 0);
            this.cbxMes.Name = "cbxMes";
            this.cbxMes.Size = new Size(50, 21);
            this.cbxMes.TabIndex = 0;
            // 
            // lblAno
            // 
            this.lblAno.Location = new Point(130, 3);
            this.lblAno.Name = "lblAno";
            this.lblAno.Size = new Size(60, 18);
            this.lblAno.Text = "Ano:";
            // 
            // cbxAno
            // 
            this.cbxAno.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxAno.Location = new Point(192, 0);
            this.cbxAno.Name = "cbxAno";
            this.cbxAno.Size = new Size(64, 21);
            this.cbxAno.TabIndex = 1;
            // 
            // lblDiaIni
            // 
            this.lblDiaIni.Location = new Point(0, 33);
            this.lblDiaIni.Name = "lblDiaIni";
            this.lblDiaIni.Size = new Size(60, 18);
            this.lblDiaIni.Text = "Do dia:";
            // 
            // cbxDiaIni
            // 
            this.cbxDiaIni.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxDiaIni.Location = new Point(62, 30);
            this.cbxDiaIni.Name = "cbxDiaIni";
            this.cbxDiaIni.Size = new Size(50, 21);
            this.cbxDiaIni.TabIndex = 2;
            // 
            // lblDiaFim
            // 
            this.lblDiaFim.Location = new Point(130, 33);
            this.lblDiaFim.Name = "lblDiaFim";
            this.lblDiaFim.Size = new Size(60, 18);
            this.lblDiaFim.Text = "Até o dia:";
            // 
            // cbxDiaFim
            // 
            this.cbxDiaFim.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxDiaFim.Location = new Point(192, 30);
            this.cbxDiaFim.Name = "cbxDiaFim";
            this.cbxDiaFim.Size = new Size(64, 21);
            this.cbxDiaFim.TabIndex = 3;
            // 
            // ucPeriodo
            // 
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.lblMes);
            this.Controls.Add(this.cbxMes);
            this.Controls.Add(this.lblAno);
            this.Controls.Add(this.cbxAno);
            this.Controls.Add(this.lblDiaIni);
            this.Controls.Add(this.cbxDiaIni);
            this.Controls.Add(this.lblDiaFim);
            this.Controls.Add(this.cbxDiaFim);
            this.Name = "ucPeriodo";
            this.Size = new Size(260, 52);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
