/*
 * Changes the current client's password in three stages: local checks, the remote change, then the
 * local save. The old password must equal the stored one, the new one must pass
 * ClientesDAO.CriticaSenha, and the confirmation must match it; each failure shows a message and
 * stops. Only a reply of "ok" from Comunicador.Autenticacao lets the client be saved with
 * SalvarClientes and set again as the current client.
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
    /// Troca a senha do cliente atual: confere a senha atual, troca-a no portal e grava a nova.
    /// </summary>
    public class frmAlterarSenha : Form
    {
        #region Atributos
        private IContainer components = null;
        /// <summary>
        /// Static, so one handler serves every instance of this form.
        /// </summary>
        private static CommandHandler _handler = new CommandHandler();
        private Label lblSenhaAtual;
        private Label lblNovaSenha;
        private Label lblConfirma;
        private TextBox txtSenhaAtual;
        private TextBox txtNovaSenha;
        private TextBox txtConfirma;
        private Button btnOK;
        private Button btnCancelar;
        #endregion

        #region Construtor
        public frmAlterarSenha()
        {
            InitializeComponent();
        }
        #endregion

        #region Eventos
        private void btnOK_Click(object sender, EventArgs e)
        {
            Clientes cliente = ConectaApp.ClienteAtual;
            // The inputs are trimmed, so surrounding spaces never become part of a password; the
            // check against the stored password is exact and case-sensitive.
            string senhaAntiga = txtSenhaAtual.Text.Trim();
            string novaSenha = txtNovaSenha.Text.Trim();
            string erro = "";

            if (senhaAntiga != cliente.Senha)
            {
                MessageBox.Show("Senha atual inválida.", "Atenção!");
                return;
            }
            // When CriticaSenha rejects the password it fills erro, and that text is shown as it
            // is.
            if (!new ClientesDAO().CriticaSenha(novaSenha, ref erro))
            {
                MessageBox.Show(erro, "Atenção!");
                return;
            }
            // The confirmation is checked after the rule check, so a rule message appears before a
            // mismatch message.
            if (novaSenha != txtConfirma.Text.Trim())
            {
                MessageBox.Show("A nova senha e a confirmação são diferentes.", "Atenção!");
                return;
            }

            // Com a senha antiga informada, a autenticação troca a senha no portal.
            string cripto = "";
            // The call runs on the UI thread, so the window waits under the wait cursor until the
            // call returns.
            this.Cursor = Cursors.WaitCursor;
            string retorno = new Comunicador(ConectaApp.AppPath, cliente).Autenticacao(cliente.Chave, novaSenha, ref cripto, ref senhaAntiga);
            this.Cursor = Cursors.Default;
            // Any reply other than "ok" is appended to the message, and the stored password stays
            // unchanged.
            if (retorno != "ok")
            {
                MessageBox.Show("Ocorreu um erro durante a alteração da senha: " + retorno, "Erro");
                return;
            }

            // The local password changes only after the remote change succeeded; it is saved, and
            // then the updated object is set as the current client.
            cliente.Senha = novaSenha;
            _handler.Run(new SalvarClientes(cliente));
            ConectaApp.SetaClienteAtual(cliente);
            MessageBox.Show("Senha alterada.", "Alterar Senha");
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
            this.lblSenhaAtual = new Label();
            this.lblNovaSenha = new Label();
            this.lblConfirma = new Label();
            this.txtSenhaAtual = new TextBox();
            this.txtNovaSenha = new TextBox();
            this.txtConfirma = new TextBox();
            this.btnOK = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblSenhaAtual
            // 
            this.lblSenhaAtual.Location = new Point(12, 18);
            this.lblSenhaAtual.Name = "lblSenhaAtual";
            this.lblSenhaAtual.Size = new Size(110, 18);
            this.lblSenhaAtual.Text = "Senha atual:";
            // 
            // txtSenhaAtual
            // 
            this.txtSenhaAtual.Location = new Point(126, 15);
            this.txtSenhaAtual.MaxLength = 8;
            this.txtSenhaAtual.Name = "txtSenhaAtual";
            this.txtSenhaAtual.PasswordChar = '*';
            this.txtSenhaAtual.Size = new Size(150, 20);
            this.txtSenhaAtual.TabIndex = 0;
            // 
            // lblNovaSenha
            // 
            this.lblNovaSenha.Location = new Point(12, 48);
            this.lblNovaSenha.Name = "lblNovaSenha";
            this.lblNovaSenha.Size = new Size(110, 18);
            this.lblNovaSenha.Text = "Nova senha:";
            // 
            // txtNovaSenha
            // 
            this.txtNovaSenha.Location = new Point(126, 45);
            this.txtNovaSenha.MaxLength = 8;
            this.txtNovaSenha.Name = "txtNovaSenha";
            this.txtNovaSenha.PasswordChar = '*';
            this.txtNovaSenha.Size = new Size(150, 20);
            this.txtNovaSenha.TabIndex = 1;
            // 
            // lblConfirma
            // 
            this.lblConfirma.Location = new Point(12, 78);
            this.lblConfirma.Name = "lblConfirma";
            this.lblConfirma.Size = new Size(110, 18);
            this.lblConfirma.Text = "Repita a senha:";
            // 
            // txtConfirma
            // 
            this.txtConfirma.Location = new Point(126, 75);
            this.txtConfirma.MaxLength = 8;
            this.txtConfirma.Name = "txtConfirma";
            this.txtConfirma.PasswordChar = '*';
            this.txtConfirma.Size = new Size(150, 20);
            this.txtConfirma.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(60, 112);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(81, 25);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(147, 112);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(81, 25);
            this.btnCancelar.TabIndex = 4;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // frmAlterarSenha
            // 
            this.AcceptButton = this.btnOK;
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(290, 150);
            this.Controls.Add(this.lblSenhaAtual);
            this.Controls.Add(this.txtSenhaAtual);
            this.Controls.Add(this.lblNovaSenha);
            this.Controls.Add(this.txtNovaSenha);
            this.Controls.Add(this.lblConfirma);
            this.Controls.Add(this.txtConfirma);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAlterarSenha";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Alterar Senha";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
