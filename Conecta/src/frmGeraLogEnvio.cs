/*
 * Reads the current client's transactions for the period chosen in ucPeriodo through TransacoesDAO
 * and writes one semicolon-separated line per transaction to a text file. The three static
 * helpers, EscolheArquivo, LinhaLog and GravaLog, are also called by frmGeraLogTradoc, so both
 * logs share the file prompt, the line layout and the encoding. A change to any of them affects
 * both forms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using WelteTix.DAO;
using WelteTix.Dominio;

namespace Conecta
{
    /// <summary>
    /// Grava num arquivo os documentos que o cliente enviou no período, um por linha.
    /// </summary>
    public class frmGeraLogEnvio : Form
    {
        #region Atributos
        private IContainer components = null;
        private ucPeriodo ucPeriodo;
        private Label lblArquivo;
        private TextBox txtArquivo;
        private Button btnProcurar;
        private Button btnOK;
        private Button btnCancelar;

        #endregion

        #region Construtor
        public frmGeraLogEnvio()
        {
            InitializeComponent();
        }
        #endregion

        #region Eventos
        private void btnProcurar_Click(object sender, EventArgs e)
        {
            EscolheArquivo(txtArquivo, "LogEnvio_" + ConectaApp.ClienteAtual.Chave + ".txt", true);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DateTime inicio, fim;
            // The period is checked first, so an invalid period never opens the save dialog.
            if (!ucPeriodo.Periodo(out inicio, out fim) || !EscolheArquivo(txtArquivo, "LogEnvio_" + ConectaApp.ClienteAtual.Chave + ".txt", false))
            {
                return;
            }
            // Any exception from the query or the write lands in the catch below and leaves the
            // form open, so the user can try again.
            try
            {
                List<string> linhas = new List<string>();
                foreach (Transacoes transacao in new TransacoesDAO().ObterListaTransacoesPeriodo(ConectaApp.ClienteAtual.Chave, inicio, fim, ""))
                {
                    linhas.Add(LinhaLog(transacao.Dtenvio, transacao.Numdoc, transacao.Servico, transacao.Titulo, transacao.Chave, transacao.Tpusua));
                }
                GravaLog(txtArquivo.Text, linhas);
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro");
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Metodos
        /// <summary>
        /// Pergunta onde gravar (pergunta = true, ou a caixa vazia); false se nenhum arquivo foi
        /// informado.
        /// </summary>
        internal static bool EscolheArquivo(TextBox txtArquivo, string nomeSugerido, bool pergunta)
        {
            // Without pergunta, the dialog appears only when the box is blank. A cancelled dialog
            // leaves the box unchanged, so the result is false only if the box was already blank.
            if (pergunta || txtArquivo.Text.Trim() == "")
            {
                SaveFileDialog dialogo = new SaveFileDialog();
                dialogo.Filter = "Arquivo texto (*.txt)|*.txt";
                dialogo.FileName = nomeSugerido;
                if (dialogo.ShowDialog() == DialogResult.OK)
                {
                    txtArquivo.Text = dialogo.FileName;
                }
            }
            return txtArquivo.Text.Trim() != "";
        }

        /// <summary>
        /// data;código do documento;serviço;título;chave;tipo de usuário, como o registro de
        /// transações do portal.
        /// </summary>
        internal static string LinhaLog(DateTime data, string numdoc, string servico, string titulo, string chave, string tpusua)
        {
            // The invariant culture keeps the separators fixed under any Windows locale; for
            // example, 9:05:07 PM becomes 21:05:07 in the time part. Fields are joined as given,
            // without quoting.
            return data.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + ";" + numdoc + ";" + servico + ";" + titulo + ";" + chave + ";" + tpusua;
        }

        /// <summary>
        /// Grava as linhas (ISO-8859-1, como os documentos) e avisa quantas foram.
        /// </summary>
        internal static void GravaLog(string arquivo, List<string> linhas)
        {
            // WriteAllLines replaces any existing file at that path; an empty list still creates
            // an empty file and reports 0 documentos.
            File.WriteAllLines(arquivo, linhas, Encoding.GetEncoding(28591));
            MessageBox.Show(linhas.Count + (linhas.Count == 1 ? " documento gravado em " : " documentos gravados em ") + arquivo + ".", "Conecta");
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
            this.ucPeriodo = new ucPeriodo();
            this.lblArquivo = new Label();
            this.txtArquivo = new TextBox();
            this.btnProcurar = new Button();
            this.btnOK = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // ucPeriodo
            // 
            this.ucPeriodo.Location = new Point(12, 12);
            this.ucPeriodo.Name = "ucPeriodo";
            this.ucPeriodo.TabIndex = 0;
            // 
            // lblArquivo
            // 
            this.lblArquivo.Location = new Point(12, 74);
            this.lblArquivo.Name = "lblArquivo";
            this.lblArquivo.Size = new Size(260, 18);
            this.lblArquivo.Text = "Arquivo:";
            // 
            // txtArquivo
            // 
            this.txtArquivo.Location = new Point(12, 94);
            this.txtArquivo.Name = "txtArquivo";
            this.txtArquivo.Size = new Size(336, 20);
            this.txtArquivo.TabIndex = 1;
            // 
            // btnProcurar
            // 
            this.btnProcurar.Location = new Point(354, 92);
            this.btnProcurar.Name = "btnProcurar";
            this.btnProcurar.Size = new Size(30, 23);
            this.btnProcurar.TabIndex = 2;
            this.btnProcurar.Text = "...";
            this.btnProcurar.Click += new EventHandler(this.btnProcurar_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(112, 128);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(81, 25);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "Gerar";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(199, 128);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(81, 25);
            this.btnCancelar.TabIndex = 4;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // frmGeraLogEnvio
            // 
            this.AcceptButton = this.btnOK;
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(396, 164);
            this.Controls.Add(this.ucPeriodo);
            this.Controls.Add(this.lblArquivo);
            this.Controls.Add(this.txtArquivo);
            this.Controls.Add(this.btnProcurar);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGeraLogEnvio";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Gerar Log de Envio";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
