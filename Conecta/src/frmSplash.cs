/*
 * Runs a borderless splash form on its own STA background thread with its own message loop, which
 * leaves the caller's thread free to prepare the program. ShowSplashScreen blocks until the form
 * is shown, SetStatus updates its status text and CloseForm ends it. Both of those marshal onto
 * the splash thread with Invoke and do nothing when no splash is open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Conecta
{
    /// <summary>
    /// Tela de abertura, exibida numa thread própria (de fundo) enquanto Main prepara o programa.
    /// </summary>
    public class frmSplash : Form
    {
        #region Atributos
        private IContainer components = null;
        private Label lblTitulo;
        private Label lblStatus;

        private static frmSplash _splash;
        private static Thread _thread;
        /// <summary>
        /// Signalled by the Shown event, so ShowSplashScreen returns only once the form's handle
        /// exists and Invoke calls can reach it.
        /// </summary>
        private static readonly ManualResetEvent _exibido = new ManualResetEvent(false);
        #endregion

        #region Construtor
        public frmSplash()
        {
            InitializeComponent();
        }
        #endregion

        #region Metodos estaticos
        public static void ShowSplashScreen()
        {
            if (_thread != null)
                return;
            // O contexto de sincronização do Windows Forms é criado nesta thread (a da interface),
            // e não na da tela de abertura, que termina: no Mono ele fica preso à primeira thread
            // que o cria, e os BackgroundWorker da janela principal não concluiriam.
            new WindowsFormsSynchronizationContext();
            _thread = new Thread(new ThreadStart(ExibeForm));
            // A background thread does not keep the process alive if the splash is never closed.
            _thread.IsBackground = true;
            _thread.SetApartmentState(ApartmentState.STA);
            _thread.Start();
            _exibido.WaitOne();
        }

        private static void ExibeForm()
        {
            _splash = new frmSplash();
            _splash.Shown += delegate { _exibido.Set(); };
            // Application.Run returns when the form closes, which ends the thread.
            Application.Run(_splash);
        }

        public static void SetStatus(string status)
        {
            if (_splash == null)
                return;
            // Invoke waits until the splash thread has set the text.
            _splash.Invoke(new MethodInvoker(delegate { _splash.lblStatus.Text = status; }));
        }

        public static void CloseForm()
        {
            if (_splash == null)
                return;
            _splash.Invoke(new MethodInvoker(_splash.Close));
            // Clearing both statics makes later SetStatus and CloseForm calls return at once and
            // lets the guard in ShowSplashScreen pass again.
            _splash = null;
            _thread = null;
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
            this.lblTitulo = new Label();
            this.lblStatus = new Label();
            this.SuspendLayout();
            // 
            // lblTitulo
            // 
            this.lblTitulo.Font = new Font("Trebuchet MS", 20F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.Location = new Point(12, 30);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new Size(396, 50);
            this.lblTitulo.Text = "Conecta";
            this.lblTitulo.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new Font("Trebuchet MS", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new Point(12, 110);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(396, 24);
            this.lblStatus.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // frmSplash
            // 
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.ClientSize = new Size(420, 150);
            this.Controls.Add(this.lblTitulo);
            this.Controls.Add(this.lblStatus);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmSplash";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Conecta";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
