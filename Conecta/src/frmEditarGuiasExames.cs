/*
 * Edits the guias and the exames tied to each one. Load copies the caller's lists into _guias and
 * _exames and fills lstGuias. Each change of selection in lstGuias reruns CarregaExames, which
 * rebuilds lstExames from the pairs whose key text equals the selected guia. Every add or remove
 * updates the working copy and the matching ListBox together, which keeps _guias and
 * lstGuias.Items in the same order. OK replaces the public fields with the copies and sets
 * DialogResult; Cancel only sets DialogResult.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelteTix;

namespace Conecta
{
    /// <summary>
    /// Edita as guias da operadora e, por guia, os seus exames. Quem chama preenche Guias (string)
    /// e Exames (DictionaryEntry guia → exame) e os lê de volta quando o resultado é OK; a edição
    /// é feita em cópias, de modo que Cancelar não altera nada.
    /// </summary>
    public class frmEditarGuiasExames : Form
    {
        #region Atributos
        private IContainer components = null;
        private Label lblGuia;
        private TextBox txtGuia;
        private Button btnIncluirGuia;
        private Button btnRemoverGuia;
        private ListBox lstGuias;
        private Label lblExame;
        private TextBox txtExame;
        private Button btnIncluirExame;
        private Button btnRemoverExame;
        private ListBox lstExames;
        private Button btnOK;
        private Button btnCancelar;

        /// <summary>
        /// After OK this field refers to the working copy built in Load, not to the ArrayList the
        /// caller assigned.
        /// </summary>
        public ArrayList Guias = new ArrayList();

        /// <summary>
        /// Every element must be a DictionaryEntry with the guia text as Key and the exame as
        /// Value; any other element makes the casts in the removal loops and in CarregaExames
        /// throw.
        /// </summary>
        public ArrayList Exames = new ArrayList();

        /// <summary>
        /// Working copies, and the only lists edited before OK.
        /// </summary>
        private ArrayList _guias = new ArrayList();
        private ArrayList _exames = new ArrayList();
        #endregion

        #region Construtor
        public frmEditarGuiasExames()
        {
            InitializeComponent();
        }
        #endregion

        #region Eventos
        private void frmEditarGuiasExames_Load(object sender, EventArgs e)
        {
            // new ArrayList(collection) copies the list, not the elements, so adding or removing
            // entries here never changes the caller's lists. The elements are strings and
            // DictionaryEntry structs, so sharing them has no effect either.
            _guias = new ArrayList(Guias);
            _exames = new ArrayList(Exames);
            foreach (string guia in _guias)
            {
                lstGuias.Items.Add(guia);
            }
            if (lstGuias.Items.Count > 0)
            {
                // Selecting the first guia raises SelectedIndexChanged, and that handler loads the
                // guia's exames.
                lstGuias.SelectedIndex = 0;
            }
        }

        private void lstGuias_SelectedIndexChanged(object sender, EventArgs e)
        {
            CarregaExames();
        }

        private void btnIncluirGuia_Click(object sender, EventArgs e)
        {
            string guia = txtGuia.Text.Trim();
            if (guia == "")
            {
                MessageBox.Show("Por favor, informe a Guia.", "Atenção!");
                return;
            }
            // The guia is not checked for duplicates, so the same text can be added twice; both
            // entries then show the same exames, because exames are matched by text.
            if (!Configuracoes.ValidaCaracterOperadora(guia, Configuracoes.TipoCampoOper.Guia))
            {
                MessageBox.Show("A Guia deve possuir apenas letras ou números.", "Atenção!");
                return;
            }
            _guias.Add(guia);
            // Items.Add returns the new index. Selecting it reloads lstExames, which is empty for
            // a guia text that has no pairs yet.
            lstGuias.SelectedIndex = lstGuias.Items.Add(guia);
            txtGuia.Text = "";
        }

        private void btnRemoverGuia_Click(object sender, EventArgs e)
        {
            if (lstGuias.SelectedIndex == -1)
                return;
            // The text is captured before the item is removed, because the removal loop below
            // matches exames against it.
            string guia = lstGuias.SelectedItem.ToString();
            // _guias and lstGuias.Items share the same order, so the ListBox index addresses the
            // same entry in the copy.
            _guias.RemoveAt(lstGuias.SelectedIndex);
            // Os exames da guia removida saem com ela.
            for (int i = _exames.Count - 1; i >= 0; i--)
            {
                // The loop runs backwards so that RemoveAt does not shift entries that are still
                // to be visited. If the guia was added twice, the exames shown under the remaining
                // copy are removed as well.
                if (((DictionaryEntry)_exames[i]).Key.ToString() == guia)
                    _exames.RemoveAt(i);
            }
            lstGuias.Items.RemoveAt(lstGuias.SelectedIndex);
            lstExames.Items.Clear();
            // Reselecting the first guia reloads its exames through SelectedIndexChanged; with no
            // guias left, both lists stay empty.
            if (lstGuias.Items.Count > 0)
                lstGuias.SelectedIndex = 0;
        }

        private void btnIncluirExame_Click(object sender, EventArgs e)
        {
            string exame = txtExame.Text.Trim();
            if (lstGuias.SelectedIndex == -1)
            {
                MessageBox.Show("Selecione a Guia do exame.", "Atenção!");
                return;
            }
            if (exame == "")
            {
                MessageBox.Show("Por favor, informe o Exame.", "Atenção!");
                return;
            }
            if (!Configuracoes.ValidaCaracterOperadora(exame, Configuracoes.TipoCampoOper.Carteira))
            {
                MessageBox.Show("O Exame deve possuir apenas letras ou números.", "Atenção!");
                return;
            }
            // The pair is appended at the end, so CarregaExames lists a guia's exames in the order
            // they were added.
            _exames.Add(new DictionaryEntry(lstGuias.SelectedItem.ToString(), exame));
            lstExames.Items.Add(exame);
            txtExame.Text = "";
        }

        private void btnRemoverExame_Click(object sender, EventArgs e)
        {
            if (lstGuias.SelectedIndex == -1 || lstExames.SelectedIndex == -1)
                return;
            string guia = lstGuias.SelectedItem.ToString();
            string exame = lstExames.SelectedItem.ToString();
            // Only the first pair that matches both the guia and the exame text is removed. If an
            // exame was added twice, one copy remains, matching the single ListBox row removed
            // below.
            for (int i = 0; i < _exames.Count; i++)
            {
                DictionaryEntry item = (DictionaryEntry)_exames[i];
                if (item.Key.ToString() == guia && item.Value.ToString() == exame)
                {
                    _exames.RemoveAt(i);
                    break;
                }
            }
            lstExames.Items.RemoveAt(lstExames.SelectedIndex);
        }

        /// <summary>
        /// Quem chama lê a primeira guia depois do OK (frmIncluirDoc), por isso OK sem guia é recusado.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (_guias.Count == 0)
            {
                MessageBox.Show("Informe ao menos uma Guia.", "Atenção!");
                return;
            }
            Guias = _guias;
            Exames = _exames;
            // On a modal form, setting DialogResult closes it and makes ShowDialog return that
            // value, so no Close call is needed.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Guias and Exames still refer to the lists the caller assigned, so the caller sees no
            // edits.
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        /// <summary>
        /// Rebuilds lstExames from _exames for the selected guia, and leaves it empty when nothing
        /// is selected.
        /// </summary>
        private void CarregaExames()
        {
            lstExames.Items.Clear();
            if (lstGuias.SelectedIndex == -1)
                return;
            string guia = lstGuias.SelectedItem.ToString();
            foreach (DictionaryEntry item in _exames)
            {
                if (item.Key.ToString() == guia)
                    lstExames.Items.Add(item.Value.ToString());
            }
        }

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
            this.lblGuia = new Label();
            this.txtGuia = new TextBox();
            this.btnIncluirGuia = new Button();
            this.btnRemoverGuia = new Button();
            this.lstGuias = new ListBox();
            this.lblExame = new Label();
            this.txtExame = new TextBox();
            this.btnIncluirExame = new Button();
            this.btnRemoverExame = new Button();
            this.lstExames = new ListBox();
            this.btnOK = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblGuia
            // 
            this.lblGuia.Location = new Point(12, 12);
            this.lblGuia.Name = "lblGuia";
            this.lblGuia.Size = new Size(180, 18);
            this.lblGuia.Text = "Guias:";
            // 
            // txtGuia
            // 
            this.txtGuia.Location = new Point(12, 32);
            this.txtGuia.MaxLength = 20;
            this.txtGuia.Name = "txtGuia";
            this.txtGuia.Size = new Size(180, 20);
            this.txtGuia.TabIndex = 0;
            // 
            // btnIncluirGuia
            // 
            this.btnIncluirGuia.Location = new Point(12, 58);
            this.btnIncluirGuia.Name = "btnIncluirGuia";
            this.btnIncluirGuia.Size = new Size(87, 25);
            this.btnIncluirGuia.TabIndex = 1;
            this.btnIncluirGuia.Text = "Incluir";
            this.btnIncluirGuia.Click += new EventHandler(this.btnIncluirGuia_Click);
            // 
            // btnRemoverGuia
            // 
            this.btnRemoverGuia.Location = new Point(105, 58);
            this.btnRemoverGuia.Name = "btnRemoverGuia";
            this.btnRemoverGuia.Size = new Size(87, 25);
            this.btnRemoverGuia.TabIndex = 2;
            this.btnRemoverGuia.Text = "Remover";
            this.btnRemoverGuia.Click += new EventHandler(this.btnRemoverGuia_Click);
            // 
            // lstGuias
            // 
            this.lstGuias.Location = new Point(12, 89);
            this.lstGuias.Name = "lstGuias";
            this.lstGuias.Size = new Size(180, 134);
            this.lstGuias.TabIndex = 3;
            this.lstGuias.SelectedIndexChanged += new EventHandler(this.lstGuias_SelectedIndexChanged);
            // 
            // lblExame
            // 
            this.lblExame.Location = new Point(208, 12);
            this.lblExame.Name = "lblExame";
            this.lblExame.Size = new Size(180, 18);
            this.lblExame.Text = "Exames da guia selecionada:";
            // 
            // txtExame
            // 
            this.txtExame.Location = new Point(208, 32);
            this.txtExame.MaxLength = 20;
            this.txtExame.Name = "txtExame";
            this.txtExame.Size = new Size(180, 20);
            this.txtExame.TabIndex = 4;
            // 
            // btnIncluirExame
            // 
            this.btnIncluirExame.Location = new Point(208, 58);
            this.btnIncluirExame.Name = "btnIncluirExame";
            this.btnIncluirExame.Size = new Size(87, 25);
            this.btnIncluirExame.TabIndex = 5;
            this.btnIncluirExame.Text = "Incluir";
            this.btnIncluirExame.Click += new EventHandler(this.btnIncluirExame_Click);
            // 
            // btnRemoverExame
            // 
            this.btnRemoverExame.Location = new Point(301, 58);
            this.btnRemoverExame.Name = "btnRemoverExame";
            this.btnRemoverExame.Size = new Size(87, 25);
            this.btnRemoverExame.TabIndex = 6;
            this.btnRemoverExame.Text = "Remover";
            this.btnRemoverExame.Click += new EventHandler(this.btnRemoverExame_Click);
            // 
            // lstExames
            // 
            this.lstExames.Location = new Point(208, 89);
            this.lstExames.Name = "lstExames";
            this.lstExames.Size = new Size(180, 134);
            this.lstExames.TabIndex = 7;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(120, 236);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(81, 25);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(207, 236);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(81, 25);
            this.btnCancelar.TabIndex = 9;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // frmEditarGuiasExames
            // 
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(400, 272);
            this.Controls.Add(this.lblGuia);
            this.Controls.Add(this.txtGuia);
            this.Controls.Add(this.btnIncluirGuia);
            this.Controls.Add(this.btnRemoverGuia);
            this.Controls.Add(this.lstGuias);
            this.Controls.Add(this.lblExame);
            this.Controls.Add(this.txtExame);
            this.Controls.Add(this.btnIncluirExame);
            this.Controls.Add(this.btnRemoverExame);
            this.Controls.Add(this.lstExames);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditarGuiasExames";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Guias e Exames";
            this.Load += new EventHandler(this.frmEditarGuiasExames_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
