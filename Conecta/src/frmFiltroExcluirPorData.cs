/*
 * Scans the rows of the ListView passed in by the caller and keeps those whose date column parses
 * as a pt-BR date inside the chosen inclusive day range. After confirmation it deletes each kept
 * row's queue file together with its companion PDF or images. Only the Date part is compared, so
 * the times on both pickers and on the rows are ignored. The main form's list is refreshed once
 * the loop ends, even if a deletion threw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Conecta
{
    /// <summary>
    /// Exclui da fila os documentos cuja Data (coluna 7) cai entre os dois dias escolhidos, com o
    /// PDF (RP, DirImagem\&lt;código&gt;.PDF, o nome com que a fila os grava) ou as imagens (RI), como
    /// frmExcluirDoc.
    /// </summary>
    public class frmFiltroExcluirPorData : Form
    {
        #region Atributos
        private IContainer components = null;
        private Label lblInicio;
        private DateTimePicker dtpInicio;
        private Label lblFim;
        private DateTimePicker dtpFim;
        private Button btnExcluir;
        private Button btnCancelar;

        /// <summary>
        /// Borrowed from the caller and only read here; rows are deleted from disk, not removed
        /// from this list.
        /// </summary>
        private ListView _lista;

        #endregion

        #region Construtor
        public frmFiltroExcluirPorData(ListView lista)
        {
            InitializeComponent();
            _lista = lista;
        }
        #endregion

        #region Eventos
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Só a fila (Tag vazia) tem arquivos na Tag das linhas.
            if (_lista.Tag.ToString() != "")
            {
                MessageBox.Show("Exiba os documentos a enviar para excluí-los por data.", "Atenção!");
                return;
            }
            CultureInfo ptBR = new CultureInfo("pt-BR");
            List<ListViewItem> escolhidos = new List<ListViewItem>();
            foreach (ListViewItem item in _lista.Items)
            {
                DateTime data;
                // Rows whose date text fails to parse are left out without notice. If both pickers
                // show the same day, every row on that day matches, whatever its time.
                if (DateTime.TryParse(item.SubItems[7].Text, ptBR, DateTimeStyles.None, out data)
                    && data.Date >= dtpInicio.Value.Date && data.Date <= dtpFim.Value.Date)
                {
                    escolhidos.Add(item);
                }
            }
            // The question is asked even when no row matched; Button2 makes No the default answer.
            if (MessageBox.Show("Confirma a exclusão de " + escolhidos.Count + (escolhidos.Count == 1 ? " documento?" : " documentos?"),
                "Excluir Documento por Data", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                foreach (ListViewItem item in escolhidos)
                {
                    // An exception here ends the loop: files already deleted stay deleted, and the
                    // remaining rows keep their files.
                    File.Delete(item.Tag.ToString());
                    string codigo = item.SubItems[5].Text;
                    if (item.SubItems[1].Text == "RP")
                    {
                        File.Delete(ConectaApp.DirImagem + "\\" + codigo + ".PDF");
                    }
                    if (item.SubItems[1].Text == "RI")
                    {
                        frmExcluirDoc.ExcluiImagem(codigo);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro");
            }
            // Reached on success and after the catch alike, so the list always reflects what was
            // actually deleted.
            frmPrincipal.GetInstance().MostraDocumento(false);
            this.Close();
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
            this.lblInicio = new Label();
            this.dtpInicio = new DateTimePicker();
            this.lblFim = new Label();
            this.dtpFim = new DateTimePicker();
            this.btnExcluir = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblInicio
            // 
            this.lblInicio.Location = new Point(12, 15);
            this.lblInicio.Name = "lblInicio";
            this.lblInicio.Size = new Size(80, 18);
            this.lblInicio.Text = "De:";
            // 
            // dtpInicio
            // 
            this.dtpInicio.Format = DateTimePickerFormat.Short;
            this.dtpInicio.Location = new Point(94, 12);
            this.dtpInicio.Name = "dtpInicio";
            this.dtpInicio.Size = new Size(110, 20);
            this.dtpInicio.TabIndex = 0;
            // 
            // lblFim
            // 
            this.lblFim.Location = new Point(12, 45);
            this.lblFim.Name = "lblFim";
            this.lblFim.Size = new Size(80, 18);
            this.lblFim.Text = "Até:";
            // 
            // dtpFim
            // 
            this.dtpFim.Format = DateTimePickerFormat.Short;
            this.dtpFim.Location = new Point(94, 42);
            this.dtpFim.Name = "dtpFim";
            this.dtpFim.Size = new Size(110, 20);
            this.dtpFim.TabIndex = 1;
            // 
            // btnExcluir
            // 
            this.btnExcluir.Location = new Point(26, 78);
            this.btnExcluir.Name = "btnExcluir";
            this.btnExcluir.Size = new Size(81, 25);
            this.btnExcluir.TabIndex = 2;
            this.btnExcluir.Text = "Excluir";
            this.btnExcluir.Click += new EventHandler(this.btnExcluir_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(113, 78);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(81, 25);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // frmFiltroExcluirPorData
            // 
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(220, 114);
            this.Controls.Add(this.lblInicio);
            this.Controls.Add(this.dtpInicio);
            this.Controls.Add(this.lblFim);
            this.Controls.Add(this.dtpFim);
            this.Controls.Add(this.btnExcluir);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFiltroExcluirPorData";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Excluir Documento por Data";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
