/*
 * Edits the current client's settings in one dialog. The constructor copies the client's fields,
 * the stored SMS text of each of five types and the transaction-search flag into the controls. OK
 * validates, writes the values back and saves them. All SMS texts share one text box: mensagens
 * holds every type's text and tipoAtual marks the slot the box shows, so the box must be flushed
 * into the array before switching or saving. Saving runs in this order: client record, messages,
 * search flag, in-memory current client. Cancel closes without writing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WelteTix;
using WelteTix.DAO;
using WelteTix.Dominio;
using WelteTix.Services;

namespace Conecta
{
    /// <summary>
    /// Parâmetros do cliente atual que nenhum outro diálogo altera: documentos automáticos das
    /// chaves cadastradas (e seu SMS), cópia dos PDFs, mensagens de SMS por tipo (MENSAGEM) e a
    /// busca de transações (Conecta.ini).
    /// </summary>
    public class frmParametrosSistema : Form
    {
        #region Atributos
        private IContainer components = null;
        /// <summary>
        /// Static, so every instance of the form shares one command handler; it runs SalvarClientes
        /// on OK.
        /// </summary>
        private static CommandHandler _handler = new CommandHandler();
        private CheckBox chkEnvioAutoChaveCad;
        private Label lblEnvioAutoPath;
        private TextBox txtEnvioAutoPath;
        private Button btnEnvioAutoPath;
        private CheckBox chkEnvioAutoChaveCadSms;
        private Label lblEnvioAutoMsgSms;
        private TextBox txtEnvioAutoMsgSms;
        private CheckBox chkCopiaPdf;
        private TextBox txtCopiaPdfPath;
        private Button btnCopiaPdfPath;
        private GroupBox grpMensagens;
        private ComboBox cboTipoSms;
        private TextBox txtMensagem;
        private CheckBox chkBuscaTransacao;
        private Button btnOK;
        private Button btnCancelar;

        // Nomes dos tipos de SMS de Configuracoes.getTipoSms(0..4).
        private static readonly string[] NomesTipoSms = { "API", "Laudo", "Própria", "Resposta", "Outro" };
        /// <summary>
        /// Holds one text per type index 0..4, aligned with NomesTipoSms and getTipoSms(i).
        /// </summary>
        private string[] mensagens = new string[NomesTipoSms.Length];
        /// <summary>
        /// Index of the type whose text is in txtMensagem; the combo handler uses it to store the
        /// old slot before loading the new one.
        /// </summary>
        private int tipoAtual = 0;
        #endregion

        #region Construtor
        public frmParametrosSistema()
        {
            InitializeComponent();
            Clientes cliente = ConectaApp.ClienteAtual;
            // Flags are stored as the strings "S" and "N". Any value other than "S", including
            // null, shows as unchecked.
            chkEnvioAutoChaveCad.Checked = cliente.EnvioAutoChaveCad == "S";
            txtEnvioAutoPath.Text = cliente.EnvioAutoPath;
            chkEnvioAutoChaveCadSms.Checked = cliente.EnvioAutoChaveCadSms == "S";
            txtEnvioAutoMsgSms.Text = cliente.EnvioAutoMsgSms;
            chkCopiaPdf.Checked = cliente.CopiaPdf == "S";
            txtCopiaPdfPath.Text = cliente.CopiaPdfPath;
            chkBuscaTransacao.Checked = Configuracoes.BuscaTransacao();

            MensagemDAO mensagemDAO = new MensagemDAO();
            for (int i = 0; i < NomesTipoSms.Length; i++)
            {
                Mensagem mensagem = mensagemDAO.ObterMensagemPelaChave(cliente.Chave, Configuracoes.getTipoSms(i));
                // A missing message loads as empty text, which OK later turns into a delete.
                mensagens[i] = mensagem == null ? "" : mensagem.Ds_mensagem;
                cboTipoSms.Items.Add(Configuracoes.getTipoSms(i) + " - " + NomesTipoSms[i]);
            }
            // The text is loaded before SelectedIndex is set. Setting index 0 fires
            // SelectedIndexChanged with tipoAtual already 0, which stores this same text in slot 0
            // and reloads it.
            txtMensagem.Text = mensagens[0];
            cboTipoSms.SelectedIndex = 0;
        }
        #endregion

        #region Métodos
        private static bool DiretorioValido(string caminho)
        {
            // Callers pass trimmed text, so a path made only of spaces fails here as empty.
            if (caminho == "" || !Directory.Exists(caminho))
            {
                MessageBox.Show("Informe um diretório existente.", "Atenção!");
                return false;
            }
            // Each failure shows its own message and returns false, so btnOK_Click returns and the
            // dialog stays open.
            if (!ConectaApp.HasWritePermission(caminho))
            {
                MessageBox.Show("Sem permissão de gravação no diretório " + caminho + ".", "Atenção!");
                return false;
            }
            return true;
        }
        #endregion

        #region Eventos
        private void cboTipoSms_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the edited text in the previous type's slot before tipoAtual moves; without
            // this, edits are lost when the type changes. Example: after editing type 0 and
            // choosing type 2, the text is in mensagens[0] and the box shows mensagens[2].
            mensagens[tipoAtual] = txtMensagem.Text.Trim();
            tipoAtual = cboTipoSms.SelectedIndex;
            txtMensagem.Text = mensagens[tipoAtual];
        }

        private void btnProcurar_Click(object sender, EventArgs e)
        {
            // One handler serves both browse buttons: any sender other than btnEnvioAutoPath fills
            // the PDF copy path.
            TextBox txtCaminho = sender == btnEnvioAutoPath ? txtEnvioAutoPath : txtCopiaPdfPath;
            FolderBrowserDialog dialogo = new FolderBrowserDialog();
            dialogo.SelectedPath = txtCaminho.Text;
            if (dialogo.ShowDialog() == DialogResult.OK)
            {
                txtCaminho.Text = dialogo.SelectedPath;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A path is checked only when its option is on, so a disabled option saves its path
            // text without validation.
            if (chkEnvioAutoChaveCad.Checked && !DiretorioValido(txtEnvioAutoPath.Text.Trim()))
                return;
            if (chkCopiaPdf.Checked && !DiretorioValido(txtCopiaPdfPath.Text.Trim()))
                return;

            Clientes cliente = ConectaApp.ClienteAtual;
            cliente.EnvioAutoChaveCad = chkEnvioAutoChaveCad.Checked ? "S" : "N";
            cliente.EnvioAutoPath = txtEnvioAutoPath.Text.Trim();
            cliente.EnvioAutoChaveCadSms = chkEnvioAutoChaveCadSms.Checked ? "S" : "N";
            cliente.EnvioAutoMsgSms = txtEnvioAutoMsgSms.Text.Trim();
            cliente.CopiaPdf = chkCopiaPdf.Checked ? "S" : "N";
            cliente.CopiaPdfPath = txtCopiaPdfPath.Text.Trim();
            // A failed path check returns before this point, so nothing is written when validation
            // fails.
            _handler.Run(new SalvarClientes(cliente));

            // Uma mensagem apagada é excluída da tabela.
            mensagens[tipoAtual] = txtMensagem.Text.Trim();
            MensagemDAO mensagemDAO = new MensagemDAO();
            // Each of the five types is written on every OK, whether it changed or not.
            for (int i = 0; i < NomesTipoSms.Length; i++)
            {
                Mensagem mensagem = new Mensagem(cliente.Chave, Configuracoes.getTipoSms(i), mensagens[i]);
                if (mensagem.Ds_mensagem == "")
                    mensagemDAO.Excluir(mensagem);
                else
                    mensagemDAO.PersistirMensagem(mensagem);
            }

            // Ligar a busca zera a data da última busca no banco; só é gravada quando muda, e o
            // cliente em memória acompanha, para não regravar a data antiga.
            if (chkBuscaTransacao.Checked != Configuracoes.BuscaTransacao())
            {
                Configuracoes.SetaBuscaTransacao(cliente.Chave, chkBuscaTransacao.Checked ? "S" : "N");
                if (chkBuscaTransacao.Checked)
                    cliente.DataUltimoLog = DateTime.MinValue;
            }
            // Replaces the application's current client with the updated object, which includes
            // DataUltimoLog set to MinValue when the search was just turned on.
            ConectaApp.SetaClienteAtual(cliente);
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
            this.chkEnvioAutoChaveCad = new CheckBox();
            this.lblEnvioAutoPath = new Label();
            this.txtEnvioAutoPath = new TextBox();
            this.btnEnvioAutoPath = new Button();
            this.chkEnvioAutoChaveCadSms = new CheckBox();
            this.lblEnvioAutoMsgSms = new Label();
            this.txtEnvioAutoMsgSms = new TextBox();
            this.chkCopiaPdf = new CheckBox();
            this.txtCopiaPdfPath = new TextBox();
            this.btnCopiaPdfPath = new Button();
            this.grpMensagens = new GroupBox();
            this.cboTipoSms = new ComboBox();
            this.txtMensagem = new TextBox();
            this.chkBuscaTransacao = new CheckBox();
            this.btnOK = new Button();
            this.btnCancelar = new Button();
            this.grpMensagens.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkEnvioAutoChaveCad
            // 
            this.chkEnvioAutoChaveCad.Location = new Point(12, 12);
            this.chkEnvioAutoChaveCad.Name = "chkEnvioAutoChaveCad";
            this.chkEnvioAutoChaveCad.Size = new Size(366, 20);
            this.chkEnvioAutoChaveCad.TabIndex = 0;
            this.chkEnvioAutoChaveCad.Text = "Incluir documentos automáticos para as chaves cadastradas";
            // 
            // lblEnvioAutoPath
            // 
            this.lblEnvioAutoPath.Location = new Point(28, 38);
            this.lblEnvioAutoPath.Name = "lblEnvioAutoPath";
            this.lblEnvioAutoPath.Size = new Size(64, 18);
            this.lblEnvioAutoPath.Text = "Diretório:";
            // 
            // txtEnvioAutoPath
            // 
            this.txtEnvioAutoPath.Location = new Point(96, 36);
            this.txtEnvioAutoPath.Name = "txtEnvioAutoPath";
            this.txtEnvioAutoPath.Size = new Size(246, 20);
            this.txtEnvioAutoPath.TabIndex = 1;
            // 
            // btnEnvioAutoPath
            // 
            this.btnEnvioAutoPath.Location = new Point(348, 34);
            this.btnEnvioAutoPath.Name = "btnEnvioAutoPath";
            this.btnEnvioAutoPath.Size = new Size(30, 23);
            this.btnEnvioAutoPath.TabIndex = 2;
            this.btnEnvioAutoPath.Text = "...";
            this.btnEnvioAutoPath.Click += new EventHandler(this.btnProcurar_Click);
            // 
            // chkEnvioAutoChaveCadSms
            // 
            this.chkEnvioAutoChaveCadSms.Location = new Point(28, 62);
            this.chkEnvioAutoChaveCadSms.Name = "chkEnvioAutoChaveCadSms";
            this.chkEnvioAutoChaveCadSms.Size = new Size(350, 20);
            this.chkEnvioAutoChaveCadSms.TabIndex = 3;
            this.chkEnvioAutoChaveCadSms.Text = "Enviar também SMS";
            // 
            // lblEnvioAutoMsgSms
            // 
            this.lblEnvioAutoMsgSms.Location = new Point(28, 88);
            this.lblEnvioAutoMsgSms.Name = "lblEnvioAutoMsgSms";
            this.lblEnvioAutoMsgSms.Size = new Size(64, 18);
            this.lblEnvioAutoMsgSms.Text = "Mensagem:";
            // 
            // txtEnvioAutoMsgSms
            // 
            this.txtEnvioAutoMsgSms.Location = new Point(96, 86);
            this.txtEnvioAutoMsgSms.MaxLength = 128;
            this.txtEnvioAutoMsgSms.Name = "txtEnvioAutoMsgSms";
            this.txtEnvioAutoMsgSms.Size = new Size(282, 20);
            this.txtEnvioAutoMsgSms.TabIndex = 4;
            // 
            // chkCopiaPdf
            // 
            this.chkCopiaPdf.Location = new Point(12, 118);
            this.chkCopiaPdf.Name = "chkCopiaPdf";
            this.chkCopiaPdf.Size = new Size(366, 20);
            this.chkCopiaPdf.TabIndex = 5;
            this.chkCopiaPdf.Text = "Copiar os PDFs para o diretório:";
            // 
            // txtCopiaPdfPath
            // 
            this.txtCopiaPdfPath.Location = new Point(96, 142);
            this.txtCopiaPdfPath.Name = "txtCopiaPdfPath";
            this.txtCopiaPdfPath.Size = new Size(246, 20);
            this.txtCopiaPdfPath.TabIndex = 6;
            // 
            // btnCopiaPdfPath
            // 
            this.btnCopiaPdfPath.Location = new Point(348, 140);
            this.btnCopiaPdfPath.Name = "btnCopiaPdfPath";
            this.btnCopiaPdfPath.Size = new Size(30, 23);
            this.btnCopiaPdfPath.TabIndex = 7;
            this.btnCopiaPdfPath.Text = "...";
            this.btnCopiaPdfPath.Click += new EventHandler(this.btnProcurar_Click);
            // 
            // grpMensagens
            // 
            this.grpMensagens.Controls.Add(this.cboTipoSms);
            this.grpMensagens.Controls.Add(this.txtMensagem);
            this.grpMensagens.Location = new Point(12, 172);
            this.grpMensagens.Name = "grpMensagens";
            this.grpMensagens.Size = new Size(366, 110);
            this.grpMensagens.TabStop = false;
            this.grpMensagens.Text = "Mensagens de SMS por tipo";
            // 
            // cboTipoSms
            // 
            this.cboTipoSms.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboTipoSms.Location = new Point(10, 20);
            this.cboTipoSms.Name = "cboTipoSms";
            this.cboTipoSms.Size = new Size(150, 21);
            this.cboTipoSms.TabIndex = 8;
            this.cboTipoSms.SelectedIndexChanged += new EventHandler(this.cboTipoSms_SelectedIndexChanged);
            // 
            // txtMensagem
            // 
            this.txtMensagem.Location = new Point(10, 48);
            this.txtMensagem.MaxLength = 128;
            this.txtMensagem.Multiline = true;
            this.txtMensagem.Name = "txtMensagem";
            this.txtMensagem.Size = new Size(346, 52);
            this.txtMensagem.TabIndex = 9;
            // 
            // chkBuscaTransacao
            // 
            this.chkBuscaTransacao.Location = new Point(12, 290);
            this.chkBuscaTransacao.Name = "chkBuscaTransacao";
            this.chkBuscaTransacao.Size = new Size(366, 20);
            this.chkBuscaTransacao.TabIndex = 10;
            this.chkBuscaTransacao.Text = "Buscar as transações no portal";
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(112, 322);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(81, 25);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(199, 322);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(81, 25);
            this.btnCancelar.TabIndex = 12;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // frmParametrosSistema
            // 
            this.AcceptButton = this.btnOK;
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(390, 358);
            this.Controls.Add(this.chkEnvioAutoChaveCad);
            this.Controls.Add(this.lblEnvioAutoPath);
            this.Controls.Add(this.txtEnvioAutoPath);
            this.Controls.Add(this.btnEnvioAutoPath);
            this.Controls.Add(this.chkEnvioAutoChaveCadSms);
            this.Controls.Add(this.lblEnvioAutoMsgSms);
            this.Controls.Add(this.txtEnvioAutoMsgSms);
            this.Controls.Add(this.chkCopiaPdf);
            this.Controls.Add(this.txtCopiaPdfPath);
            this.Controls.Add(this.btnCopiaPdfPath);
            this.Controls.Add(this.grpMensagens);
            this.Controls.Add(this.chkBuscaTransacao);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmParametrosSistema";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Parâmetros do Sistema";
            this.grpMensagens.ResumeLayout(false);
            this.grpMensagens.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
