/*
 * Login dialog. The constructor loads the clients through ObterListaDeClientes with an empty key
 * and fills the combo box with their keys. It keeps the list in the combo's Tag, so the selected
 * index maps back to the Clientes object. OK compares the typed password with the stored one; on a
 * match it sets the current client and Autenticado, then refreshes the main window's menus and
 * closes. The caller can read Autenticado after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelteTix.Dominio;
using WelteTix.Services;

namespace Conecta
{
    /// <summary>
    /// Escolha do cliente e conferência da sua senha. Ao autenticar, torna-o o cliente atual e
    /// atualiza os menus da janela principal.
    /// </summary>
    public class frmAutenticacao : Form
    {
        #region Atributos
        private IContainer components = null;
        private static CommandHandler _handler = new CommandHandler();
        private Label lblCliente;
        private Label lblSenha;
        private ComboBox cbxCliente;
        private TextBox txtSenha;
        private Button btnOK;
        private Button btnCancelar;

        /// <summary>
        /// Stays false unless OK finds a matching password; it is set before Close.
        /// </summary>
        public bool Autenticado;
        #endregion

        #region Construtor
        public frmAutenticacao()
        {
            InitializeComponent();
            ObterListaDeClientes lista = new ObterListaDeClientes("");
            _handler.Run(lista);
            // Items are added in list order, so combo index i is list element i, which btnOK_Click
            // relies on.
            foreach (Clientes cliente in lista.ListaObtida)
            {
                cbxCliente.Items.Add(cliente.Chave);
            }
            cbxCliente.Tag = lista.ListaObtida;
            // With no clients the combo stays empty, and OK answers "Selecione o cliente.".
            if (cbxCliente.Items.Count > 0)
            {
                cbxCliente.SelectedIndex = 0;
                // If the current client's key is not listed, the first client stays selected.
                if (ConectaApp.ClienteAtual != null && cbxCliente.Items.Contains(ConectaApp.ClienteAtual.Chave))
                    cbxCliente.SelectedItem = ConectaApp.ClienteAtual.Chave;
            }
        }
        #endregion

        #region Eventos
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cbxCliente.SelectedIndex < 0)
            {
                MessageBox.Show("Selecione o cliente.", "Atenção!");
                return;
            }
            Clientes cliente = (Clientes)((System.Collections.IList)cbxCliente.Tag)[cbxCliente.SelectedIndex];
            // The typed password is compared untrimmed and exactly; a mismatch clears the box and
            // leaves the dialog open.
            if (txtSenha.Text != cliente.Senha)
            {
                MessageBox.Show("Senha inválida.", "Autenticação - Erro");
                txtSenha.Text = "";
                return;
            }

            ConectaApp.SetaClienteAtual(cliente);
            Autenticado = true;
            // The menus are refreshed only after SetaClienteAtual has run.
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
            this.lblSenha = new Label();
            this.cbxCliente = new ComboBox();
            this.txtSenha = new TextBox();
            this.btnOK = new Button();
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
            // lblSenha
            // 
            this.lblSenha.Location = new Point(12, 48);
            this.lblSenha.Name = "lblSenha";
            this.lblSenha.Size = new Size(80, 18);
            this.lblSenha.Text = "Senha:";
            // 
            // txtSenha
            // 
            this.txtSenha.Location = new Point(96, 45);
            this.txtSenha.MaxLength = 8;
            this.txtSenha.Name = "txtSenha";
            this.txtSenha.PasswordChar = '*';
            this.txtSenha.Size = new Size(180, 20);
            this.txtSenha.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(60, 82);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(81, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(147, 82);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(81, 25);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // frmAutenticacao
            // 
            this.AcceptButton = this.btnOK;
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(290, 120);
            this.Controls.Add(this.lblCliente);
            this.Controls.Add(this.cbxCliente);
            this.Controls.Add(this.lblSenha);
            this.Controls.Add(this.txtSenha);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAutenticacao";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Autenticação";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
