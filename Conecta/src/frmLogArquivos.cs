/*
 * Shows the current client's listing errors in a read-only list with three columns. The list is
 * filled once, when the form is built. The public constructor starts the period at today's
 * midnight, and the protected one lets a subclass pass an earlier start. Both query the error DAO
 * from that start up to the current moment with type "R" and add one row per returned record. The
 * close button and Escape, through CancelButton, only close the form.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelteTix.DAO;
using WelteTix.Dominio;

namespace Conecta
{
    /// <summary>
    /// Erros de hoje ao listar os documentos do cliente atual (ERROS tipo "R"). Aberto pela
    /// listagem, na thread dela, depois de ter rejeitado arquivos.
    /// </summary>
    public class frmLogArquivos : Form
    {
        #region Atributos
        private IContainer components = null;
        private ListView lvwErros;
        private ColumnHeader colData;
        private ColumnHeader colArquivo;
        private ColumnHeader colMensagem;
        private Button btnFechar;

        #endregion

        #region Construtor
        /// <summary>
        /// DateTime.Today is midnight of the current day, so an error logged at 08:00 today is
        /// listed but one logged at 23:59 yesterday is not.
        /// </summary>
        public frmLogArquivos() : this(DateTime.Today)
        {
        }

        /// <summary>
        /// Lista os erros de listagem desde inicio (frmAbrirLogErroListarDocs: todos).
        /// </summary>
        protected frmLogArquivos(DateTime inicio)
        {
            // The controls must exist before CarregaErros adds items to lvwErros, so this call
            // must come first.
            InitializeComponent();
            CarregaErros(lvwErros, inicio);
        }
        #endregion

        #region Metodos
        /// <summary>
        /// Uma linha (data, arquivo, mensagem) por erro tipo "R" do cliente atual desde inicio.
        /// </summary>
        private static void CarregaErros(ListView lista, DateTime inicio)
        {
            // The period ends at DateTime.Now as read while the form is built, so errors logged
            // later appear only when the form is opened again.
            IList erros = new ErrosDAO().ObterListaErrosPeriodo(ConectaApp.ClienteAtual.Chave, inicio, DateTime.Now, "R");
            foreach (Erros erro in erros)
            {
                // The row text is the send date's plain ToString, followed by file and message,
                // matching the column order Data, Arquivo, Mensagem.
                ListViewItem item = new ListViewItem(erro.Dtenvio.ToString());
                item.SubItems.Add(erro.Arquivo);
                item.SubItems.Add(erro.Msgerro);
                lista.Items.Add(item);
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
            this.lvwErros = new ListView();
            this.colData = new ColumnHeader();
            this.colArquivo = new ColumnHeader();
            this.colMensagem = new ColumnHeader();
            this.btnFechar = new Button();
            this.SuspendLayout();
            // 
            // lvwErros
            // 
            this.lvwErros.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvwErros.Columns.AddRange(new ColumnHeader[] { this.colData, this.colArquivo, this.colMensagem });
            this.lvwErros.FullRowSelect = true;
            this.lvwErros.Location = new Point(12, 12);
            this.lvwErros.Name = "lvwErros";
            this.lvwErros.Size = new Size(576, 240);
            this.lvwErros.TabIndex = 0;
            this.lvwErros.View = View.Details;
            // 
            // colData
            // 
            this.colData.Text = "Data";
            this.colData.Width = 130;
            // 
            // colArquivo
            // 
            this.colArquivo.Text = "Arquivo";
            this.colArquivo.Width = 160;
            // 
            // colMensagem
            // 
            this.colMensagem.Text = "Mensagem";
            this.colMensagem.Width = 280;
            // 
            // btnFechar
            // 
            this.btnFechar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnFechar.Location = new Point(507, 262);
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.Size = new Size(81, 25);
            this.btnFechar.TabIndex = 1;
            this.btnFechar.Text = "Fechar";
            this.btnFechar.Click += new EventHandler(this.btnFechar_Click);
            // 
            // frmLogArquivos
            // 
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.CancelButton = this.btnFechar;
            this.ClientSize = new Size(600, 298);
            this.Controls.Add(this.lvwErros);
            this.Controls.Add(this.btnFechar);
            this.MinimizeBox = false;
            this.Name = "frmLogArquivos";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Arquivos Errados";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
