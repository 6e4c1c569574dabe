// Stand-in for TaskScheduler.dll, the wrapper over the Windows Task Scheduler 1.0, which these
// machines do not have. Only the members the program calls. Each task is kept as a small text
// file "<name>.job" in a folder: the environment variable TASKSCHEDULER_DIR, or
// ~/.local/share/TaskScheduler when it is not set.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace TaskScheduler
{
    /// <summary>HRESULT values SCHED_S_* of the Windows Task Scheduler.</summary>
    public enum TaskStatus
    {
        Ready = 0x41300,
        Running = 0x41301,
        Disabled = 0x41302,
        NeverRun = 0x41303,
        NoMoreRuns = 0x41304,
        NotScheduled = 0x41305,
        Terminated = 0x41306,
        NoTriggers = 0x41307
    }

    public class ScheduledTasks : IDisposable
    {
        internal static string Pasta
        {
            get
            {
                string pasta = Environment.GetEnvironmentVariable("TASKSCHEDULER_DIR");
                if (string.IsNullOrEmpty(pasta))
                    pasta = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TaskScheduler");
                Directory.CreateDirectory(pasta);
                return pasta;
            }
        }

        public ScheduledTasks()
        {
        }

        /// <summary>The machine name is ignored: tasks are always local.</summary>
        public ScheduledTasks(string computer)
        {
        }

        public string[] GetTaskNames()
        {
            List<string> nomes = new List<string>();
            foreach (string arquivo in Directory.GetFiles(Pasta, "*.job"))
                nomes.Add(Path.GetFileName(arquivo));
            return nomes.ToArray();
        }

        public Task OpenTask(string name)
        {
            string arquivo = Path.Combine(Pasta, name + ".job");
            return File.Exists(arquivo) ? Task.Ler(arquivo) : null;
        }

        public Task CreateTask(string name)
        {
            return new Task(Path.Combine(Pasta, name + ".job"));
        }

        public bool DeleteTask(string name)
        {
            string arquivo = Path.Combine(Pasta, name + ".job");
            if (!File.Exists(arquivo))
                return false;
            File.Delete(arquivo);
            return true;
        }

        public void Dispose()
        {
        }
    }

    public abstract class Trigger
    {
        internal abstract string Gravar();
    }

    /// <summary>Runs every day at the given time.</summary>
    public class DailyTrigger : Trigger
    {
        public DailyTrigger(short hour, short minutes)
        {
            StartHour = hour;
            StartMinute = minutes;
        }

        public short StartHour { get; set; }
        public short StartMinute { get; set; }

        internal override string Gravar()
        {
            return "Daily=" + StartHour + ":" + StartMinute;
        }
    }

    public class TriggerList : List<Trigger>
    {
    }

    public class Task : IDisposable
    {
        private readonly string _arquivo;

        internal Task(string arquivo)
        {
            _arquivo = arquivo;
            Priority = ProcessPriorityClass.Normal;
            ApplicationName = "";
            WorkingDirectory = "";
            Comment = "";
            Creator = "";
            Triggers = new TriggerList();
            Enabled = true;
        }

        public ProcessPriorityClass Priority { get; set; }
        public string ApplicationName { get; set; }
        public string WorkingDirectory { get; set; }
        public string Comment { get; set; }
        public string Creator { get; set; }
        public TriggerList Triggers { get; private set; }
        public bool Enabled { get; set; }

        /// <summary>
        /// Derived only from Enabled and the trigger count, so Running, NeverRun and the other
        /// states never appear in this stub, unlike the Windows library, which returns the state
        /// the Task Scheduler service reports.
        /// </summary>
        public TaskStatus Status
        {
            get
            {
                if (!Enabled) return TaskStatus.Disabled;
                return Triggers.Count == 0 ? TaskStatus.NoTriggers : TaskStatus.Ready;
            }
        }

        /// <summary>
        /// Both arguments are ignored and nothing is stored in this stub, unlike the Windows
        /// library, which sets the account the task runs under.
        /// </summary>
        public void SetAccountInformation(string accountName, string password)
        {
        }

        public void Save()
        {
            List<string> linhas = new List<string>();
            linhas.Add("ApplicationName=" + ApplicationName);
            linhas.Add("WorkingDirectory=" + WorkingDirectory);
            linhas.Add("Comment=" + Comment);
            linhas.Add("Creator=" + Creator);
            linhas.Add("Priority=" + Priority);
            linhas.Add("Enabled=" + Enabled);
            foreach (Trigger gatilho in Triggers)
                linhas.Add(gatilho.Gravar());
            File.WriteAllLines(_arquivo, linhas.ToArray());
        }

        internal static Task Ler(string arquivo)
        {
            Task tarefa = new Task(arquivo);
            foreach (string linha in File.ReadAllLines(arquivo))
            {
                int igual = linha.IndexOf('=');
                if (igual < 0) continue;
                string nome = linha.Substring(0, igual), valor = linha.Substring(igual + 1);
                switch (nome)
                {
                    case "ApplicationName": tarefa.ApplicationName = valor; break;
                    case "WorkingDirectory": tarefa.WorkingDirectory = valor; break;
                    case "Comment": tarefa.Comment = valor; break;
                    case "Creator": tarefa.Creator = valor; break;
                    case "Priority": tarefa.Priority = (ProcessPriorityClass)Enum.Parse(typeof(ProcessPriorityClass), valor); break;
                    case "Enabled": tarefa.Enabled = bool.Parse(valor); break;
                    case "Daily":
                        string[] horaMinuto = valor.Split(':');
                        tarefa.Triggers.Add(new DailyTrigger(short.Parse(horaMinuto[0]), short.Parse(horaMinuto[1])));
                        break;
                }
            }
            return tarefa;
        }

        public void Close()
        {
        }

        public void Dispose()
        {
        }
    }
}
