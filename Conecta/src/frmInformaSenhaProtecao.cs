/*
 * Asks for the security password and closes with DialogResult.OK when either of two checks passes.
 * The typed text, hashed by frmPrincipal.getMD5Hash, may match the current client's SenhaProtecao.
 * Otherwise the plain text may match Configuracoes.CalculaSenhaMestra for the client's key.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelteTix;
using WelteTix.Dominio;

namespace Conecta
{
    /// <summary>
    /// Pede a senha de segurança antes de uma exclusão. Devolve OK com a senha do cliente atual ou
    /// com a senha mestra do dia; com outra senha avisa e deixa tentar de novo ou cancelar.
    /// </summary>
    public class frmInformaSenhaProtecao : Form
    {
        #region Atributos
        private IContainer components = null;
        private Label lblSenha;
        private TextBox txtSenha;
        private Button btnOK;
        private Button btnCancelar;

        #endregion

        #region Construtor
        public frmInformaSenhaProtecao()
        {
            InitializeComponent();
        }
        #endregion

        #region Eventos
        private void btnOK_Click(object sender, EventArgs e)
        {
            Clientes cliente = ConectaApp.ClienteAtual;
            if (frmPrincipal.GetInstance().getMD5Hash(txtSenha.Text) == cliente.SenhaProtecao
                || txtSenha.Text == Configuracoes.CalculaSenhaMestra(cliente.Chave))
            {
                // Setting DialogResult closes the modal dialog. A wrong password only clears the
                // field so the user can retry, while Cancelar or Esc return Cancel through the
                // designer settings.
                this.DialogResult = DialogResult.OK;
                return;
            }
            MessageBox.Show("Senha de segurança inválida.", "Atenção!");
            txtSenha.Text = "";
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
            this.lblSenha = new Label();
            this.txtSenha = new TextBox();
            this.btnOK = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblSenha
            // 
            this.lblSenha.Location = new Point(12, 18);
            this.lblSenha.Name = "lblSenha";
            this.lblSenha.Size = new Size(80, 18);
            this.lblSenha.Text = "Senha:";
            // 
            // txtSenha
            // 
            this.txtSenha.Location = new Point(96, 15);
            this.txtSenha.Name = "txtSenha";
            this.txtSenha.PasswordChar = '*';
            this.txtSenha.Size = new Size(180, 20);
            this.txtSenha.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(60, 52);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(81, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(147, 52);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(81, 25);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmInformaSenhaProtecao
            // 
            this.AcceptButton = this.btnOK;
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(290, 90);
            this.Controls.Add(this.lblSenha);
            this.Controls.Add(this.txtSenha);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInformaSenhaProtecao";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Senha de Segurança";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
