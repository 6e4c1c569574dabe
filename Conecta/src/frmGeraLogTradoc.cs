/*
 * Asks the portal for the current client's document transactions since the picker's date and
 * writes them with frmGeraLogEnvio's helpers. It then stores the moment of this search through
 * AtualizaDataConexao and in ConectaApp.ClienteAtual.DataUltimoLog. The constructor loads that
 * stored moment into the picker, so each search starts where the last successful one began.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using WelteTix;
using WelteTix.Services;

namespace Conecta
{
    /// <summary>
    /// Busca no portal as transações de documentos do cliente desde uma data (a da última busca,
    /// DataUltimoLog) e as grava num arquivo, como o log de envio; a data da busca passa a ser a
    /// última.
    /// </summary>
    public class frmGeraLogTradoc : Form
    {
        #region Atributos
        private IContainer components = null;
        private Label lblData;
        private DateTimePicker dtpData;
        private Label lblArquivo;
        private TextBox txtArquivo;
        private Button btnProcurar;
        private Button btnOK;
        private Button btnCancelar;
        private CommandHandler _handler = new CommandHandler();

        #endregion

        #region Construtor
        public frmGeraLogTradoc()
        {
            InitializeComponent();
            // DataUltimoLog = MinValue (nunca buscou, ou SetaBuscaTransacao "S"): desde a menor data.
            dtpData.Value = ConectaApp.ClienteAtual.DataUltimoLog < dtpData.MinDate ? dtpData.MinDate : ConectaApp.ClienteAtual.DataUltimoLog;
        }
        #endregion

        #region Eventos
        private void btnProcurar_Click(object sender, EventArgs e)
        {
            frmGeraLogEnvio.EscolheArquivo(txtArquivo, "LogTransacoes_" + ConectaApp.ClienteAtual.Chave + ".txt", true);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The dialog opens only if the box is empty; with no file chosen, nothing is fetched.
            if (!frmGeraLogEnvio.EscolheArquivo(txtArquivo, "LogTransacoes_" + ConectaApp.ClienteAtual.Chave + ".txt", false))
            {
                return;
            }
            try
            {
                this.Cursor = Cursors.WaitCursor;
                DataSet lista = new DataSet();
                string msgErro = "";
                Comunicador com = new Comunicador(ConectaApp.AppPath, ConectaApp.ClienteAtual);
                // Em segundos inteiros, como o portal guarda a data de envio.
                DateTime agora = DateTime.Now;
                // Subtracts the sub-second remainder of Ticks, where TicksPerSecond is 10,000,000,
                // so 10:15:30.750 becomes 10:15:30.000. The value is taken before the query, so
                // the next search starts no later than this one ran.
                agora = agora.AddTicks(-(agora.Ticks % TimeSpan.TicksPerSecond));
                if (!com.BuscaTransacoesDocumento(dtpData.Value, ref lista, ref msgErro))
                {
                    // The cursor is reset on every exit path, including the catch, before any
                    // message box appears.
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(msgErro, "Erro");
                    return;
                }
                List<string> linhas = new List<string>();
                // A null or table-less result yields an empty file and still moves the stored date
                // forward.
                if (lista != null && lista.Tables.Count > 0)
                {
                    foreach (DataRow registro in lista.Tables[0].Rows)
                    {
                        // Columns are read by name from the first table; a missing column or a
                        // DBNull dtenvio throws and ends up in the catch.
                        linhas.Add(frmGeraLogEnvio.LinhaLog(Convert.ToDateTime(registro["dtenvio"]), registro["numdoc"].ToString(), registro["servico"].ToString(),
                            registro["titulo"].ToString(), registro["chave"].ToString(), registro["tpusua"].ToString()));
                    }
                }
                this.Cursor = Cursors.Default;
                frmGeraLogEnvio.GravaLog(txtArquivo.Text, linhas);
                // Runs only after the file is written, so a failed write keeps the old date; the
                // stored copy is updated before the in-memory one.
                _handler.Run(new AtualizaDataConexao(ConectaApp.ClienteAtual.Chave, agora));
                ConectaApp.ClienteAtual.DataUltimoLog = agora;
                this.Close();
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Erro");
            }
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
            this.lblData = new Label();
            this.dtpData = new DateTimePicker();
            this.lblArquivo = new Label();
            this.txtArquivo = new TextBox();
            this.btnProcurar = new Button();
            this.btnOK = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblData
            // 
            this.lblData.Location = new Point(12, 15);
            this.lblData.Name = "lblData";
            this.lblData.Size = new Size(120, 18);
            this.lblData.Text = "Transações desde:";
            // 
            // dtpData
            // 
            this.dtpData.CustomFormat = "dd/MM/yyyy HH:mm:ss";
            this.dtpData.Format = DateTimePickerFormat.Custom;
            this.dtpData.Location = new Point(134, 12);
            this.dtpData.Name = "dtpData";
            this.dtpData.Size = new Size(160, 20);
            this.dtpData.TabIndex = 0;
            // 
            // lblArquivo
            // 
            this.lblArquivo.Location = new Point(12, 44);
            this.lblArquivo.Name = "lblArquivo";
            this.lblArquivo.Size = new Size(260, 18);
            this.lblArquivo.Text = "Arquivo:";
            // 
            // txtArquivo
            // 
            this.txtArquivo.Location = new Point(12, 64);
            this.txtArquivo.Name = "txtArquivo";
            this.txtArquivo.Size = new Size(336, 20);
            this.txtArquivo.TabIndex = 1;
            // 
            // btnProcurar
            // 
            this.btnProcurar.Location = new Point(354, 62);
            this.btnProcurar.Name = "btnProcurar";
            this.btnProcurar.Size = new Size(30, 23);
            this.btnProcurar.TabIndex = 2;
            this.btnProcurar.Text = "...";
            this.btnProcurar.Click += new EventHandler(this.btnProcurar_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(112, 98);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(81, 25);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "Buscar";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(199, 98);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(81, 25);
            this.btnCancelar.TabIndex = 4;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // frmGeraLogTradoc
            // 
            this.AcceptButton = this.btnOK;
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(396, 134);
            this.Controls.Add(this.lblData);
            this.Controls.Add(this.dtpData);
            this.Controls.Add(this.lblArquivo);
            this.Controls.Add(this.txtArquivo);
            this.Controls.Add(this.btnProcurar);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGeraLogTradoc";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Buscar Log Transações";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
