/*
 * Registers a new client. OK runs its steps in order and stops at the first failure with a
 * message: key and password rules, a duplicate-key check, and portal authentication through
 * Comunicador without a client object and with an empty old password. It then builds the Clientes
 * object with default flags, asks for the send directory and saves the client. closeQuery starts
 * true and only a completed save sets it false, so the caller can tell a registration from a close
 * without one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelteTix;
using WelteTix.DAO;
using WelteTix.Dominio;
using WelteTix.Services;

namespace Conecta
{
    /// <summary>
    /// Cadastro de um cliente: chave e senha conferidas e autenticadas no portal, depois o
    /// diretório de envio. closeQuery fica verdadeiro quando o usuário desiste.
    /// </summary>
    public class frmCadastro : Form
    {
        #region Atributos
        private IContainer components = null;
        private static CommandHandler _handler = new CommandHandler();
        private Label lblChave;
        private Label lblSenha;
        private TextBox txtChave;
        private TextBox txtSenha;
        private Button btnOK;
        private Button btnCancelar;

        /// <summary>
        /// True at start, on Cancel and on any other way of closing; false only after
        /// SalvarClientes has run.
        /// </summary>
        public bool closeQuery = true;
        #endregion

        #region Construtor
        public frmCadastro()
        {
            InitializeComponent();
        }
        #endregion

        #region Eventos
        private void btnOK_Click(object sender, EventArgs e)
        {
            string chave = txtChave.Text.Trim();
            string senha = txtSenha.Text.Trim();
            string erro = "";
            ClientesDAO clientesDAO = new ClientesDAO();

            // The || stops at the first failing check, so erro holds the message from the key
            // check or, if the key passed, from the password check.
            if (!clientesDAO.CriticaChave(chave, ref erro) || !clientesDAO.CriticaSenha(senha, ref erro))
            {
                MessageBox.Show(erro, "Atenção!");
                return;
            }

            ObterListaDeClientes lista = new ObterListaDeClientes(chave);
            _handler.Run(lista);
            // Any client found with this key counts as already registered.
            if (lista.ListaObtida.Count > 0)
            {
                MessageBox.Show("Cliente já cadastrado.", "Atenção!");
                return;
            }

            string cripto = "";
            string senhaAntiga = "";
            this.Cursor = Cursors.WaitCursor;
            // Unlike the password change, no client object and an empty old password are passed
            // here.
            string retorno = new Comunicador(ConectaApp.AppPath, null).Autenticacao(chave, senha, ref cripto, ref senhaAntiga);
            this.Cursor = Cursors.Default;
            if (retorno != "ok")
            {
                MessageBox.Show("Ocorreu um erro durante a autenticação dos dados: " + retorno, "Erro");
                return;
            }

            // The new client starts with text sending set to "S", format "H", and every other flag
            // "N".
            Clientes cliente = new Clientes();
            cliente.Chave = chave;
            cliente.Senha = senha;
            cliente.Formato = "H";
            cliente.FlagCripto = "N";
            cliente.EnvioTexto = "S";
            cliente.EnvioImagem = "N";
            cliente.EnvioPdf = "N";
            cliente.EnvioAutoChaveCad = "N";
            cliente.CopiaPdf = "N";

            // O diretório de envio é escolhido com este formulário escondido.
            bool configurado = ConectaApp.ConfiguraDiretorio(frmDiretorioEnvio.TipoDiretorio.Envio, ref cliente, this);
            // The form is shown again whether or not a directory was chosen; when none was,
            // nothing is saved and the dialog stays open.
            this.Visible = true;
            if (!configurado)
                return;

            _handler.Run(new SalvarClientes(cliente));
            // Cleared just before Close, so the caller sees false after a successful registration.
            closeQuery = false;
            this.Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            closeQuery = true;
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
            this.lblChave = new Label();
            this.lblSenha = new Label();
            this.txtChave = new TextBox();
            this.txtSenha = new TextBox();
            this.btnOK = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblChave
            // 
            this.lblChave.Location = new Point(12, 18);
            this.lblChave.Name = "lblChave";
            this.lblChave.Size = new Size(80, 18);
            this.lblChave.Text = "Chave:";
            // 
            // txtChave
            // 
            this.txtChave.Location = new Point(96, 15);
            this.txtChave.MaxLength = 20;
            this.txtChave.Name = "txtChave";
            this.txtChave.Size = new Size(180, 20);
            this.txtChave.TabIndex = 0;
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
            this.btnOK.Text = "Cadastrar";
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
            // frmCadastro
            // 
            this.AcceptButton = this.btnOK;
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(290, 120);
            this.Controls.Add(this.lblChave);
            this.Controls.Add(this.txtChave);
            this.Controls.Add(this.lblSenha);
            this.Controls.Add(this.txtSenha);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCadastro";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Cadastro de Cliente";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
