/*
 * Lists the clients returned by ObterListaDeClientes, minus the current one, in a combo box. After
 * confirmation it deletes the chosen client's transactions, then its errors, then the client
 * record itself, using the shared command handler and ClientesDAO.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelteTix.DAO;
using WelteTix.Dominio;
using WelteTix.Services;

namespace Conecta
{
    /// <summary>
    /// Exclui um cliente cadastrado, que não o atual, com suas transações e erros, e atualiza os
    /// menus da janela principal.
    /// </summary>
    public class frmExcluirCliente : Form
    {
        #region Atributos
        private IContainer components = null;
        /// <summary>
        /// Static, so every instance of this form runs its commands through the same handler.
        /// </summary>
        private static CommandHandler _handler = new CommandHandler();
        private Label lblCliente;
        private ComboBox cbxCliente;
        private Button btnExcluir;
        private Button btnCancelar;

        /// <summary>
        /// Kept parallel to cbxCliente.Items: both receive the same clients in the same order, so a
        /// combo index maps directly to a Clientes object here.
        /// </summary>
        private IList _clientes = new ArrayList();
        #endregion

        #region Construtor
        public frmExcluirCliente()
        {
            InitializeComponent();
            ObterListaDeClientes lista = new ObterListaDeClientes("");
            _handler.Run(lista);
            foreach (Clientes cliente in lista.ListaObtida)
            {
                // The current client is left out of both lists, so it can never be picked for
                // deletion.
                if (cliente.Chave == ConectaApp.ClienteAtual.Chave)
                    continue;
                _clientes.Add(cliente);
                cbxCliente.Items.Add(cliente.Chave);
            }
            // With no other clients the combo stays at index -1, and btnExcluir then only shows a
            // warning.
            if (cbxCliente.Items.Count > 0)
                cbxCliente.SelectedIndex = 0;
        }
        #endregion

        #region Eventos
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (cbxCliente.SelectedIndex < 0)
            {
                MessageBox.Show("Selecione o cliente.", "Atenção!");
                return;
            }
            // Relies on the parallel order built in the constructor; the index is valid because
            // the check above rules out -1.
            Clientes cliente = (Clientes)_clientes[cbxCliente.SelectedIndex];
            if (MessageBox.Show("Confirma a exclusão do cliente " + cliente.Chave + " e de seus registros de envio e de erros?",
                "Excluir Cliente", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // Sequência 0: todas as transações e todos os erros do cliente.
            _handler.Run(new ExcluirTransacoes(0, cliente.Chave));
            // Dependent rows are removed before the client record itself.
            _handler.Run(new ExcluirErros(0, cliente.Chave));
            new ClientesDAO().Excluir(cliente);

            frmPrincipal.GetInstance().HabilitaMenus();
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
            this.lblCliente = new Label();
            this.cbxCliente = new ComboBox();
            this.btnExcluir = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblCliente
            // 
            this.lblCliente.Location = new Point(12, 18);
            this.lblCliente.Name = "lblCliente";
            this.lblCliente.Size = new Size(80, 18);
            this.lblCliente.Text = "Cliente:";
            // 
            // cbxCliente
            // 
            this.cbxCliente.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxCliente.Location = new Point(96, 15);
            this.cbxCliente.Name = "cbxCliente";
            this.cbxCliente.Size = new Size(180, 21);
            this.cbxCliente.TabIndex = 0;
            // 
            // btnExcluir
            // 
            this.btnExcluir.Location = new Point(60, 52);
            this.btnExcluir.Name = "btnExcluir";
            this.btnExcluir.Size = new Size(81, 25);
            this.btnExcluir.TabIndex = 1;
            this.btnExcluir.Text = "Excluir";
            this.btnExcluir.Click += new EventHandler(this.btnExcluir_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(147, 52);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(81, 25);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // frmExcluirCliente
            // 
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(290, 90);
            this.Controls.Add(this.lblCliente);
            this.Controls.Add(this.cbxCliente);
            this.Controls.Add(this.btnExcluir);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExcluirCliente";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Excluir Cliente";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
