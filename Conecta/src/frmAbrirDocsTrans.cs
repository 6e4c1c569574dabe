/*
 * Dialog that lists the documents sent in a period, optionally filtered by a key. On OK it reads
 * the period from the period control, queries the current client's transactions, turns each one
 * into a row with Linha, and hands the rows to MostraNaPrincipal, which replaces the main window's
 * list and its count label. Linha and MostraNaPrincipal are internal static, so the error-log
 * dialog builds and shows its rows the same way. The dialog closes only after the list is shown;
 * an exception shows its message and leaves the dialog open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using WelteTix.DAO;
using WelteTix.Dominio;

namespace Conecta
{
    /// <summary>
    /// Escolhe o período (e, se quiser, a chave) e mostra os documentos enviados na lista da
    /// janela principal (Tag "SLENVIO", Tag da linha = sequencia da transação).
    /// </summary>
    public class frmAbrirDocsTrans : Form
    {
        #region Atributos
        private IContainer components = null;
        private ucPeriodo ucPeriodo;
        private Label lblChave;
        private TextBox txtChave;
        private Button btnOK;
        private Button btnCancelar;

        #endregion

        #region Construtor
        public frmAbrirDocsTrans()
        {
            InitializeComponent();
        }
        #endregion

        #region Eventos
        private void btnOK_Click(object sender, EventArgs e)
        {
            DateTime inicio, fim;
            // A false result ends the click here without any message from this method.
            if (!ucPeriodo.Periodo(out inicio, out fim))
            {
                return;
            }
            try
            {
                // The key is trimmed, so spaces typed around it never reach the query.
                IList lista = new TransacoesDAO().ObterListaTransacoesPeriodo(ConectaApp.ClienteAtual.Chave, inicio, fim, txtChave.Text.Trim());
                List<ListViewItem> itens = new List<ListViewItem>();
                // Each element is cast to Transacoes; any other type throws inside the try and is
                // shown as an error.
                foreach (Transacoes t in lista)
                {
                    itens.Add(Linha(t.Sequencia, t.Arquivo, t.Tpusua, t.Servico, t.Titulo, t.Chave, t.Senha, t.Numdoc, t.Chaveadic,
                        t.Dtenvio, t.MsgSms, t.DtReal, t.Formato, t.DadosOper));
                }
                // Exactly one row gives the singular label; any other count, zero included, gives
                // "N documentos enviados".
                MostraNaPrincipal("SLENVIO", itens, itens.Count == 1 ? "1 documento enviado" : itens.Count + " documentos enviados");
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
        /// Linha com as colunas de frmPrincipal.Colunas_Listview, como a da fila
        /// (Comunicador.CarregaDocumentoXML), com a data do envio na coluna Data.
        /// </summary>
        internal static ListViewItem Linha(long sequencia, string arquivo, string tpusua, string servico, string titulo, string chave,
            string senha, string numdoc, string chaveadic, DateTime dtenvio, string msgsms, string dtreal, string formato, string dadosoper)
        {
            // The first column joins arquivo and tpusua with ";", so "a" and "b" give "a;b"; the
            // Tag holds the sequence as a boxed long.
            ListViewItem item = new ListViewItem(arquivo + ";" + tpusua);
            item.Tag = sequencia;
            // Ten subitems follow in a fixed column order. The send date is formatted with pt-BR,
            // the same culture ListViewColumnSorter uses to parse dates. The last column shows
            // "XSIGN" when formato is exactly "XSIGN" and dadosoper otherwise.
            item.SubItems.AddRange(new string[] { servico, titulo, chave, senha, numdoc, chaveadic,
                dtenvio.ToString(new CultureInfo("pt-BR")), msgsms, dtreal, formato == "XSIGN" ? "XSIGN" : dadosoper });
            return item;
        }

        /// <summary>
        /// Troca o conteúdo da lista principal (sem marcação) e o rótulo do total; os botões
        /// seguem o total, como depois da fila.
        /// </summary>
        internal static void MostraNaPrincipal(string tipoLista, List<ListViewItem> itens, string rotulo)
        {
            frmPrincipal principal = frmPrincipal.GetInstance();
            // BeginUpdate and EndUpdate bracket the clear and refill, so the list repaints once
            // instead of once per change.
            principal.listView1.BeginUpdate();
            principal.listView1.Items.Clear();
            // Checkboxes are turned off whatever the list showed before.
            principal.listView1.CheckBoxes = false;
            principal.listView1.Items.AddRange(itens.ToArray());
            // The Tag names the kind of list on display; the callers shown pass "SLENVIO" or
            // "SLERRO".
            principal.listView1.Tag = tipoLista;
            principal.listView1.EndUpdate();
            principal.lblNumDocs.Text = rotulo;
            // The buttons are enabled only when at least one row was added.
            principal.HabilitaDesabilitaBotoes(itens.Count > 0);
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
            this.lblChave = new Label();
            this.txtChave = new TextBox();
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
            // lblChave
            // 
            this.lblChave.Location = new Point(12, 77);
            this.lblChave.Name = "lblChave";
            this.lblChave.Size = new Size(60, 18);
            this.lblChave.Text = "Chave:";
            // 
            // txtChave
            // 
            this.txtChave.Location = new Point(74, 74);
            this.txtChave.MaxLength = 20;
            this.txtChave.Name = "txtChave";
            this.txtChave.Size = new Size(194, 20);
            this.txtChave.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(56, 108);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(81, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "Abrir";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(143, 108);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(81, 25);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // frmAbrirDocsTrans
            // 
            this.AcceptButton = this.btnOK;
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(284, 144);
            this.Controls.Add(this.ucPeriodo);
            this.Controls.Add(this.lblChave);
            this.Controls.Add(this.txtChave);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbrirDocsTrans";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Documentos Enviados";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
