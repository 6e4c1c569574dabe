/*
 * Loads the file with the latest write time in the log directory into a read-only text box when
 * the form is built, or shows a fixed message if the directory is missing or holds no files.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Conecta
{
    /// <summary>
    /// Mostra o log do último envio do cliente atual: o arquivo mais recente de ConectaApp.LogPath.
    /// </summary>
    public class frmLogExecucao : Form
    {
        #region Atributos
        private IContainer components = null;
        private TextBox txtLog;
        private Button btnFechar;

        #endregion

        #region Construtor
        public frmLogExecucao()
        {
            InitializeComponent();
            // Stays null when the directory is missing or empty, and the line that fills the text
            // box then shows the fallback text.
            FileInfo ultimo = null;
            if (Directory.Exists(ConectaApp.LogPath))
            {
                foreach (FileInfo arq in new DirectoryInfo(ConectaApp.LogPath).GetFiles())
                {
                    // Strict greater-than keeps the first file found when write times tie, and
                    // GetFiles does not promise any order.
                    if (ultimo == null || arq.LastWriteTime > ultimo.LastWriteTime)
                    {
                        ultimo = arq;
                    }
                }
            }
            // The whole file is read at once, and an exception from the read propagates out of the
            // constructor.
            txtLog.Text = ultimo == null ? "Nenhum envio foi registrado para este cliente." : File.ReadAllText(ultimo.FullName);
            // Puts the caret at the start with nothing selected.
            txtLog.Select(0, 0);
        }
        #endregion

        #region Eventos
        private void btnFechar_Click(object sender, EventArgs e)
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
            this.txtLog = new TextBox();
            this.btnFechar = new Button();
            this.SuspendLayout();
            // 
            // txtLog
            // 
            this.txtLog.Location = new Point(12, 12);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = ScrollBars.Both;
            this.txtLog.Size = new Size(476, 234);
            this.txtLog.TabIndex = 0;
            this.txtLog.WordWrap = false;
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new Point(407, 254);
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.Size = new Size(81, 25);
            this.btnFechar.TabIndex = 1;
            this.btnFechar.Text = "Fechar";
            this.btnFechar.Click += new EventHandler(this.btnFechar_Click);
            // 
            // frmLogExecucao
            // 
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.CancelButton = this.btnFechar;
            this.ClientSize = new Size(500, 290);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.btnFechar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogExecucao";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Último Envio";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
