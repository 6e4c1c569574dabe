/*
 * Shows the stored fields of one sent transaction as label and value rows in a read-only list. On
 * Load it builds an ObterTransacoes command from sequencia, runs it through CommandHandler and
 * reads the result back from the command's transacoes field. It then copies thirteen labelled
 * fields of that Transacoes into the ListView. The caller must set sequencia before the form
 * loads, since Load is the only place that reads it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using WelteTix.Dominio;
using WelteTix.Services;

namespace Conecta
{
    /// <summary>
    /// Os dados de um documento enviado (a transação da sequencia), só para leitura.
    /// </summary>
    public class frmDocsTrans : Form
    {
        #region Atributos
        private IContainer components = null;
        private ListView lvwDados;
        private ColumnHeader colCampo;
        private ColumnHeader colValor;
        private Button btnFechar;

        /// <summary>
        /// Read once, in frmDocsTrans_Load, so changing it after the form has loaded leaves the
        /// list unchanged.
        /// </summary>
        public long sequencia;

        #endregion

        #region Construtor
        public frmDocsTrans()
        {
            InitializeComponent();
        }
        #endregion

        #region Eventos
        private void frmDocsTrans_Load(object sender, EventArgs e)
        {
            ObterTransacoes cmd = new ObterTransacoes(sequencia);
            new CommandHandler().Run(cmd);
            // The result is taken from the command object after Run, and a null value here is
            // treated as "sequence not found".
            Transacoes transacao = cmd.transacoes;
            if (transacao == null)
            {
                MessageBox.Show("Sequencia não encontrada !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Returning here leaves the form open with an empty list.
                return;
            }
            // Each row pairs a label with a value. Only Dtenvio is formatted, using the pt-BR
            // culture; the other values are shown as stored.
            string[,] dados = {
                { "Data do Envio", transacao.Dtenvio.ToString(new CultureInfo("pt-BR")) },
                { "Tipo", transacao.Servico },
                { "Título", transacao.Titulo },
                { "Chave", transacao.Chave },
                { "Senha", transacao.Senha },
                { "Cód. do Documento", transacao.Numdoc },
                { "Chaves Adicionais", transacao.Chaveadic },
                { "Chave Permanente", transacao.Tpusua },
                { "Formatação", transacao.Formato },
                { "Realização", transacao.DtReal },
                { "Torpedo SMS", transacao.MsgSms },
                { "Dados Operadora de Saude", transacao.DadosOper },
                { "Nome do Arquivo", transacao.Arquivo } };
            // GetLength(0) is the number of rows, 13 here. Items.Add returns the new row, and its
            // added subitem fills the Valor column.
            for (int i = 0; i < dados.GetLength(0); i++)
            {
                lvwDados.Items.Add(dados[i, 0]).SubItems.Add(dados[i, 1]);
            }
        }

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
            this.lvwDados = new ListView();
            this.colCampo = new ColumnHeader();
            this.colValor = new ColumnHeader();
            this.btnFechar = new Button();
            this.SuspendLayout();
            // 
            // lvwDados
            // 
            this.lvwDados.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvwDados.Columns.AddRange(new ColumnHeader[] { this.colCampo, this.colValor });
            this.lvwDados.FullRowSelect = true;
            this.lvwDados.GridLines = true;
            this.lvwDados.Location = new Point(12, 12);
            this.lvwDados.Name = "lvwDados";
            this.lvwDados.Size = new Size(476, 280);
            this.lvwDados.TabIndex = 0;
            this.lvwDados.View = View.Details;
            // 
            // colCampo
            // 
            this.colCampo.Text = "Campo";
            this.colCampo.Width = 170;
            // 
            // colValor
            // 
            this.colValor.Text = "Valor";
            this.colValor.Width = 280;
            // 
            // btnFechar
            // 
            this.btnFechar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnFechar.Location = new Point(407, 302);
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.Size = new Size(81, 25);
            this.btnFechar.TabIndex = 1;
            this.btnFechar.Text = "Fechar";
            this.btnFechar.Click += new EventHandler(this.btnFechar_Click);
            // 
            // frmDocsTrans
            // 
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.CancelButton = this.btnFechar;
            this.ClientSize = new Size(500, 338);
            this.Controls.Add(this.lvwDados);
            this.Controls.Add(this.btnFechar);
            this.MinimizeBox = false;
            this.Name = "frmDocsTrans";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Documento Enviado";
            this.Load += new EventHandler(this.frmDocsTrans_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
