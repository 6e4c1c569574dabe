/*
 * Sends the checked queue files to the portal one at a time on the UI thread, pumping messages
 * with Application.DoEvents so the labels, bar and result list repaint. The Shown handler starts
 * the run and enables the close button only afterwards, and FormClosing refuses to close while
 * that button is disabled. Every step goes through Registra, which feeds both the on-screen list
 * and the buffer saved to a log file at the end. A failed authentication or an exception from the
 * portal stops the loop, while a document the portal rejects only counts as an error.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using WelteTix;

namespace Conecta
{
    /// <summary>
    /// Envia ao portal os documentos marcados na lista principal, na ordem da lista, e mostra o
    /// andamento; grava o log da execução em ConectaApp.LogPath. Ao fechar, a lista é recarregada.
    /// </summary>
    public class frmEnvio : Form
    {
        #region Atributos
        private IContainer components = null;
        private Label lblStatus;
        private ProgressBar pbEnvio;
        private Label lblEnviados;
        private Label lblErros;
        private ListBox lstResultado;
        private Button btnFechar;

        /// <summary>
        /// Holds every Registra line of this run; Envia writes it to disk once, after the loop and
        /// the SMS step.
        /// </summary>
        private StringBuilder _log = new StringBuilder();
        #endregion

        #region Construtor
        public frmEnvio()
        {
            InitializeComponent();
        }
        #endregion

        #region Eventos
        private void frmEnvio_Shown(object sender, EventArgs e)
        {
            // Lets the form finish painting before the synchronous send blocks the message loop.
            Application.DoEvents();
            try
            {
                Envia();
            }
            finally
            {
                // Kept in finally so the form can still be closed when Envia throws, for example
                // while writing the log file.
                btnFechar.Enabled = true;
            }
        }

        private void frmEnvio_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Não fecha no meio do envio.
            e.Cancel = !btnFechar.Enabled;
        }

        private void frmEnvio_FormClosed(object sender, FormClosedEventArgs e)
        {
            frmPrincipal.GetInstance().MostraDocumento(false);
        }

        private void btnFechar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Envio
        private void Envia()
        {
            ArrayList arquivos = new ArrayList();
            // The paths are read from the Tag values before anything is sent, so the send order
            // follows the list order.
            foreach (ListViewItem item in frmPrincipal.GetInstance().listView1.Items)
            {
                if (item.Checked)
                {
                    arquivos.Add(item.Tag.ToString());
                }
            }

            DateTime inicio = DateTime.Now;
            int enviados = 0, erros = 0;
            bool interrompido = false;
            Comunicador comunicador = new Comunicador(ConectaApp.AppPath, ConectaApp.ClienteAtual);
            pbEnvio.Maximum = arquivos.Count;
            Registra("Envio de documentos - cliente " + ConectaApp.Chave + " - " + inicio.ToString("dd/MM/yyyy HH:mm:ss"));

            Mostra("Autenticando no portal...");
            string retorno = comunicador.AutenticacaoEnvio();
            // Any reply other than exactly "ok" counts as failure; the loop is then skipped, but
            // the totals and the log file are still written.
            if (retorno != "ok")
            {
                Registra("Falha na autenticação: " + retorno);
                interrompido = true;
            }

            // Example: with three files where the second throws, i=0 is sent, i=1 sets
            // interrompido and still moves the bar to 2, and the loop ends. The total line then
            // reads 3 with Enviados 1 and Erros 0, and the third file stays in the queue.
            for (int i = 0; i < arquivos.Count && !interrompido; i++)
            {
                string arquivo = (string)arquivos[i];
                Mostra("Enviando " + (i + 1) + " de " + arquivos.Count + ": " + Path.GetFileName(arquivo));
                string msg = "";
                try
                {
                    if (comunicador.EnviaDocumento(arquivo, ref msg))
                    {
                        enviados++;
                        Registra(Path.GetFileName(arquivo) + " - Enviado");
                    }
                    else
                    {
                        erros++;
                        Registra(Path.GetFileName(arquivo) + " - Erro: " + msg);
                    }
                }
                catch (Exception ex)
                {
                    // Falha de rede: o envio para e os documentos restantes ficam na fila.
                    Registra(Path.GetFileName(arquivo) + " - Envio interrompido: " + ex.Message);
                    interrompido = true;
                }
                pbEnvio.Value = i + 1;
                lblEnviados.Text = "Enviados: " + enviados;
                lblErros.Text = "Erros: " + erros;
            }

            // SMS replies are fetched only after an uninterrupted run, and only when the client
            // has a path set for them.
            if (!interrompido && ConectaApp.ClienteAtual.PathRecebeRespostaSms != "")
            {
                Mostra("Buscando respostas de SMS...");
                string msgErro = "";
                int respostas = comunicador.RecebeRespostaSms(ref msgErro);
                Registra(msgErro == "" ? "Respostas de SMS recebidas: " + respostas : "Respostas de SMS: " + msgErro);
            }

            Registra("Total: " + arquivos.Count + " - Enviados: " + enviados + " - Erros: " + erros);
            Directory.CreateDirectory(ConectaApp.LogPath);
            // The name uses the start time in yyyyMMdd_HHmmss form, not the end time.
            File.WriteAllText(ConectaApp.LogPath + "\\Envio_" + inicio.ToString("yyyyMMdd_HHmmss") + ".log", _log.ToString());

            Mostra(interrompido ? "Envio interrompido." : "Envio concluído.");
            if (interrompido)
            {
                // retorno still holds the authentication reply, so a value other than "ok" means
                // the login failed; otherwise the stop came from an exception inside the loop.
                MessageBox.Show("O envio foi interrompido (" + (retorno != "ok" ? retorno : "falha de comunicação com o portal") +
                    "). Os documentos não enviados continuam na fila.", "Atenção!");
            }
        }

        /// <summary>
        /// Pumps messages so the new status shows during the blocking send; this pumping is also
        /// why FormClosing has to block closing mid-run.
        /// </summary>
        private void Mostra(string status)
        {
            lblStatus.Text = status;
            Application.DoEvents();
        }

        /// <summary>
        /// Uma linha do log da execução, também mostrada na lista do formulário.
        /// </summary>
        private void Registra(string linha)
        {
            _log.AppendLine(linha);
            // Both sinks get the same lines in the same order, so the screen list matches the
            // saved file.
            lstResultado.Items.Add(linha);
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
            this.lblStatus = new Label();
            this.pbEnvio = new ProgressBar();
            this.lblEnviados = new Label();
            this.lblErros = new Label();
            this.lstResultado = new ListBox();
            this.btnFechar = new Button();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new Point(12, 12);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(476, 18);
            // 
            // pbEnvio
            // 
            this.pbEnvio.Location = new Point(12, 34);
            this.pbEnvio.Name = "pbEnvio";
            this.pbEnvio.Size = new Size(476, 20);
            // 
            // lblEnviados
            // 
            this.lblEnviados.Location = new Point(12, 62);
            this.lblEnviados.Name = "lblEnviados";
            this.lblEnviados.Size = new Size(150, 18);
            this.lblEnviados.Text = "Enviados: 0";
            // 
            // lblErros
            // 
            this.lblErros.Location = new Point(170, 62);
            this.lblErros.Name = "lblErros";
            this.lblErros.Size = new Size(150, 18);
            this.lblErros.Text = "Erros: 0";
            // 
            // lstResultado
            // 
            this.lstResultado.HorizontalScrollbar = true;
            this.lstResultado.Location = new Point(12, 86);
            this.lstResultado.Name = "lstResultado";
            this.lstResultado.Size = new Size(476, 160);
            this.lstResultado.TabIndex = 0;
            // 
            // btnFechar
            // 
            this.btnFechar.Enabled = false;
            this.btnFechar.Location = new Point(407, 254);
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.Size = new Size(81, 25);
            this.btnFechar.TabIndex = 1;
            this.btnFechar.Text = "Fechar";
            this.btnFechar.Click += new EventHandler(this.btnFechar_Click);
            // 
            // frmEnvio
            // 
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.ClientSize = new Size(500, 290);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.pbEnvio);
            this.Controls.Add(this.lblEnviados);
            this.Controls.Add(this.lblErros);
            this.Controls.Add(this.lstResultado);
            this.Controls.Add(this.btnFechar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEnvio";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Enviar Documentos";
            this.Shown += new EventHandler(this.frmEnvio_Shown);
            this.FormClosing += new FormClosingEventHandler(this.frmEnvio_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.frmEnvio_FormClosed);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
