/*
 * Turns the daily "Auto Conecta" scheduled task on or off, sets its time, and records whether the
 * automatic run shows its window. The constructor takes the checkbox state from
 * ConectaApp.TarefaAgendada, the time from the task's daily trigger, and the window flag from the
 * Config element of the automatic-form XML. OK either rebuilds the task with a daily trigger at
 * the typed time or disables the existing task. In both cases it then writes HabilitaJanela back
 * as "S" or "N". The task name is repeated as a literal at each place the task is opened or
 * deleted.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using WelteTix;

namespace Conecta
{
    /// <summary>
    /// Agenda a tarefa "Auto Conecta" (envio automático) para um horário diário, ou a desativa, e
    /// guarda em Automatico.xml (HabilitaJanela S/N) se o envio automático exibe sua janela.
    /// </summary>
    public class frmHorarioExecucao : Form
    {
        #region Atributos
        private IContainer components = null;
        private CheckBox chkAtivar;
        private Label lblHora;
        private TextBox txtHora;
        private CheckBox chkHabilitaJanela;
        private Button btnOK;
        private Button btnCancelar;
        #endregion

        #region Construtor
        public frmHorarioExecucao()
        {
            InitializeComponent();
            // The checkbox follows TarefaAgendada and the time follows ExisteTarefa, so a task
            // that exists but is disabled shows unchecked with its old time still filled in.
            chkAtivar.Checked = ConectaApp.TarefaAgendada();
            if (ConectaApp.ExisteTarefa())
            {
                TaskScheduler.Task tarefa = new TaskScheduler.ScheduledTasks().OpenTask("Auto Conecta");
                if (tarefa != null)
                {
                    // Non-daily triggers are skipped; if there are several daily ones, the last
                    // one's time stays in the box. For example, StartHour 7 and StartMinute 5 give
                    // "07:05".
                    foreach (TaskScheduler.Trigger trigger in tarefa.Triggers)
                    {
                        TaskScheduler.DailyTrigger diario = trigger as TaskScheduler.DailyTrigger;
                        if (diario != null)
                            txtHora.Text = string.Format("{0:00}:{1:00}", diario.StartHour, diario.StartMinute);
                    }
                    // Releases the task handle returned by OpenTask once the trigger has been
                    // read.
                    tarefa.Close();
                }
            }
            XmlDocument xmlAutomatico = Configuracoes.PegaConfiguracaoFormAutomatico();
            // Only the first Config element is read, and any value other than "S", including a
            // missing attribute, leaves the box unchecked.
            chkHabilitaJanela.Checked = ((XmlElement)xmlAutomatico.GetElementsByTagName("Config")[0]).GetAttribute("HabilitaJanela") == "S";
        }
        #endregion

        #region Eventos
        private void btnOK_Click(object sender, EventArgs e)
        {
            DateTime hora;
            // The time is parsed only when the task is being enabled; when disabling, whatever is
            // in txtHora is ignored.
            if (chkAtivar.Checked)
            {
                if (!DateTime.TryParseExact(txtHora.Text.Trim(), new string[] { "HH:mm", "H:mm" }, CultureInfo.InvariantCulture,
                                            DateTimeStyles.None, out hora))
                {
                    MessageBox.Show("Informe um horário válido (HH:mm).", "Atenção!");
                    return;
                }

                // A tarefa é recriada com o novo horário; CriaTarefa não substitui uma existente.
                TaskScheduler.ScheduledTasks tarefas = new TaskScheduler.ScheduledTasks();
                if (ConectaApp.ExisteTarefa())
                    tarefas.DeleteTask("Auto Conecta");
                TaskScheduler.Task tarefa = ConectaApp.CriaTarefa();
                // Hour and Minute are at most 23 and 59, so the casts to short cannot overflow.
                tarefa.Triggers.Add(new TaskScheduler.DailyTrigger((short)hora.Hour, (short)hora.Minute));
                // The task runs under the current Windows user name, with null passed as the
                // password.
                tarefa.SetAccountInformation(Environment.UserName, null);
                // Save stores the trigger and the account on the task, and Close then releases the
                // handle.
                tarefa.Save();
                tarefa.Close();
            }
            else if (ConectaApp.ExisteTarefa())
            {
                // Desativada, a tarefa fica com o status que TarefaAgendada lê como não agendada.
                TaskScheduler.Task tarefa = new TaskScheduler.ScheduledTasks().OpenTask("Auto Conecta");
                tarefa.Enabled = false;
                tarefa.Save();
                tarefa.Close();
            }

            // The window flag is saved whether the task was enabled, disabled or left untouched.
            XmlDocument xmlAutomatico = Configuracoes.PegaConfiguracaoFormAutomatico();
            ((XmlElement)xmlAutomatico.GetElementsByTagName("Config")[0]).SetAttribute("HabilitaJanela", chkHabilitaJanela.Checked ? "S" : "N");
            // The ref overload is used here only to fill arquivo with the file path, and its
            // result is not used; the document edited above is the one that gets saved.
            string arquivo = "";
            Configuracoes.PegaConfiguracaoFormAutomatico(ref arquivo);
            // Overwrites the file with the document that holds the new HabilitaJanela value.
            xmlAutomatico.Save(arquivo);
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
            this.chkAtivar = new CheckBox();
            this.lblHora = new Label();
            this.txtHora = new TextBox();
            this.chkHabilitaJanela = new CheckBox();
            this.btnOK = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // chkAtivar
            // 
            this.chkAtivar.Location = new Point(12, 12);
            this.chkAtivar.Name = "chkAtivar";
            this.chkAtivar.Size = new Size(300, 20);
            this.chkAtivar.TabIndex = 0;
            this.chkAtivar.Text = "Ativar o envio automático";
            // 
            // lblHora
            // 
            this.lblHora.Location = new Point(12, 42);
            this.lblHora.Name = "lblHora";
            this.lblHora.Size = new Size(150, 18);
            this.lblHora.Text = "Executar diariamente às:";
            // 
            // txtHora
            // 
            this.txtHora.Location = new Point(166, 40);
            this.txtHora.MaxLength = 5;
            this.txtHora.Name = "txtHora";
            this.txtHora.Size = new Size(50, 20);
            this.txtHora.TabIndex = 1;
            // 
            // chkHabilitaJanela
            // 
            this.chkHabilitaJanela.Location = new Point(12, 70);
            this.chkHabilitaJanela.Name = "chkHabilitaJanela";
            this.chkHabilitaJanela.Size = new Size(360, 20);
            this.chkHabilitaJanela.TabIndex = 2;
            this.chkHabilitaJanela.Text = "Exibir a janela durante o envio automático";
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(112, 104);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(81, 25);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(199, 104);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(81, 25);
            this.btnCancelar.TabIndex = 4;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // frmHorarioExecucao
            // 
            this.AcceptButton = this.btnOK;
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(390, 140);
            this.Controls.Add(this.chkAtivar);
            this.Controls.Add(this.lblHora);
            this.Controls.Add(this.txtHora);
            this.Controls.Add(this.chkHabilitaJanela);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmHorarioExecucao";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Horário de Execução";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
