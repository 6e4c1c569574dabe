/*
 * Dialog that lists send errors for a period, optionally limited to one error type. The caller
 * sets TipoErro before showing the dialog, and Load uses it to pick the title. On OK the current
 * client's errors are queried and built into rows with frmAbrirDocsTrans.Linha. The title is
 * copied to frmLogErro.Titulo, and the rows replace the main list under the Tag "SLERRO". An
 * exception shows its message and keeps the dialog open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelteTix.DAO;
using WelteTix.Dominio;

namespace Conecta
{
    /// <summary>
    /// Escolhe o período e mostra os erros de envio na lista da janela principal (Tag "SLERRO",
    /// Tag da linha = sequencia do erro), que o duplo clique abre em frmLogErro.
    /// </summary>
    public class frmAbrirLogErro : Form
    {
        #region Atributos
        private IContainer components = null;
        private ucPeriodo ucPeriodo;
        private Button btnOK;
        private Button btnCancelar;

        /// <summary>
        /// Tipo dos erros listados: null ou "" todos, "O" os de operadora.
        /// </summary>
        public string TipoErro;

        #endregion

        #region Construtor
        public frmAbrirLogErro()
        {
            InitializeComponent();
        }
        #endregion

        #region Eventos
        private void frmAbrirLogErro_Load(object sender, EventArgs e)
        {
            // Only the exact value "O" gives the operator title; null, an empty string or any
            // other value keeps the general one. TipoErro is read here, so it must be set before
            // the form loads.
            this.Text = TipoErro == "O" ? "Erros de Envio para Operadora" : "Erros de Envio";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DateTime inicio, fim;
            if (!ucPeriodo.Periodo(out inicio, out fim))
            {
                return;
            }
            try
            {
                // TipoErro is passed to the query unchanged, including null.
                IList lista = new ErrosDAO().ObterListaErrosPeriodo(ConectaApp.ClienteAtual.Chave, inicio, fim, TipoErro);
                List<ListViewItem> itens = new List<ListViewItem>();
                foreach (Erros er in lista)
                {
                    itens.Add(frmAbrirDocsTrans.Linha(er.Sequencia, er.Arquivo, er.Tpusua, er.Servico, er.Titulo, er.Chave, er.Senha, er.Numdoc,
                        er.Chaveadic, er.Dtenvio, er.MsgSms, er.DtReal, er.Formato, er.DadosOper));
                }
                // The static frmLogErro.Titulo receives the title set in Load, before the main
                // list is replaced.
                frmLogErro.Titulo = this.Text;
                // As with documents, only a count of one uses the singular label.
                frmAbrirDocsTrans.MostraNaPrincipal("SLERRO", itens, itens.Count == 1 ? "1 erro de envio" : itens.Count + " erros de envio");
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
            // btnOK
            // 
            this.btnOK.Location = new Point(56, 78);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(81, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "Abrir";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(143, 78);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(81, 25);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // frmAbrirLogErro
            // 
            this.AcceptButton = this.btnOK;
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(284, 114);
            this.Controls.Add(this.ucPeriodo);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbrirLogErro";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Erros de Envio";
            this.Load += new EventHandler(this.frmAbrirLogErro_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
