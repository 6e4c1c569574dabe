/*
 * Windows Forms dialog that opens one queued document file, lets the user edit its header fields,
 * access keys, SMS data and health-plan operator data, and writes it back to the client's send
 * folder. The caller sets arquivo, and then Load reads the file into a Documento (as XML or plain
 * text, chosen by extension), copies it into the controls, and enables controls by key type; Shown
 * closes the form at once for XSIGN formatting. Saving runs ValidaDoc and then SalvarDocumento,
 * which assembles the content, renames PDF or image files when an RP or RI document code changed,
 * writes the file and drops the old one when its name changed. DocAnterior and NomeArqAnterior
 * hold the loaded values for that comparison, and DocSalvo tells Closing to refresh the main
 * window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using WelteTix;

namespace Conecta
{
	/// <summary>
	/// Summary description for frmAlterarDoc.
	/// </summary>
	public class frmAlterarDoc : System.Windows.Forms.Form
	{
		/// <summary>
		/// Full path of the document to edit; it must be set before the form loads, because
		/// BuscaDocumento reads it and SalvarDocumento may delete it.
		/// </summary>
		public string arquivo;
		/// <summary>
		/// Document code as read at load. At save it is compared with txtDocumento to decide
		/// whether PDF or image files are renamed, and it is replaced inside the file name.
		/// </summary>
		private string DocAnterior = "";
		/// <summary>
		/// File name as read at load; if it differs at save, ignoring case, the opened file is
		/// deleted after the new one is written.
		/// </summary>
		private string NomeArqAnterior = "";
		/// <summary>
		/// Guide numbers read from the document; the operator edit dialog may replace this list,
		/// and it is passed back to MontaArquivo on save.
		/// </summary>
		private ArrayList _numguia = new ArrayList();
		/// <summary>
		/// Exams per guide, as DictionaryEntry items whose Key is a guide number and whose Value is
		/// an exam; CarregaListBoxExames filters them by Key.
		/// </summary>
		private ArrayList _exameguia = new ArrayList();
		/// <summary>
		/// Set only after a successful save, so Closing refreshes the main window only then.
		/// </summary>
		private bool DocSalvo;
		internal System.Windows.Forms.TextBox txtNomeArq;
		internal System.Windows.Forms.Label Label12;
		internal System.Windows.Forms.TextBox txtTpUsu;
		internal System.Windows.Forms.Label Label11;
		internal System.Windows.Forms.Button btnCancelar;
		internal System.Windows.Forms.Label Label9;
		internal System.Windows.Forms.TextBox txtArq;
		internal System.Windows.Forms.ListBox lstAdicionais;
		internal System.Windows.Forms.TextBox txtChave;
		internal System.Windows.Forms.TextBox txtServico;
		internal System.Windows.Forms.TextBox txtFormatacao;
		internal System.Windows.Forms.TextBox txtTitulo;
		internal System.Windows.Forms.TextBox txtDocumento;
		internal System.Windows.Forms.TextBox txtSenha;
		internal System.Windows.Forms.Label Label8;
		internal System.Windows.Forms.Label Label7;
		internal System.Windows.Forms.Label Label6;
		internal System.Windows.Forms.Label Label5;
		internal System.Windows.Forms.Label lblSenha;
		internal System.Windows.Forms.Label Label3;
		internal System.Windows.Forms.Label lblChave;
		internal System.Windows.Forms.Button BtnIncluir;
		internal System.Windows.Forms.Button BtnRemover;
		internal System.Windows.Forms.Button btnSalvar;
		internal System.Windows.Forms.TextBox txtChaveAdd;
		private System.Windows.Forms.GroupBox grpSMS;
		internal System.Windows.Forms.TextBox txtMensagemSMS;
		internal System.Windows.Forms.TextBox txtCelular;
		internal System.Windows.Forms.Label lblMsgSMS;
		internal System.Windows.Forms.Label lblCelular;
		internal System.Windows.Forms.TextBox txtDataRealizacao;
		internal System.Windows.Forms.Label label14;
		internal System.Windows.Forms.Label label15;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private WelteTix.Services.CommandHandler _handler = new WelteTix.Services.CommandHandler();
		internal System.Windows.Forms.Label label1;
		internal System.Windows.Forms.TextBox txtRegAns;
		internal System.Windows.Forms.Label label16;
		internal System.Windows.Forms.Label label17;
		internal System.Windows.Forms.TextBox txtNumCarteira;
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// The SMS type read from the document is kept here and written back unchanged.
		/// </summary>
		private string _tipoSms = "";
		private System.Windows.Forms.ListBox listBoxExames;
		private System.Windows.Forms.ListBox listBoxGuias;
		internal System.Windows.Forms.Label label2;
		internal System.Windows.Forms.Button btnAlterarOP;
		/// <summary>
		/// Exam data read from the document as a string and handed back unchanged to MontaArquivo.
		/// </summary>
		private string _examesJson = "";

		public frmAlterarDoc()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAlterarDoc));
			this.txtNomeArq = new System.Windows.Forms.TextBox();
			this.Label12 = new System.Windows.Forms.Label();
			this.txtTpUsu = new System.Windows.Forms.TextBox();
			this.Label11 = new System.Windows.Forms.Label();
			this.btnCancelar = new System.Windows.Forms.Button();
			this.btnSalvar = new System.Windows.Forms.Button();
			this.Label9 = new System.Windows.Forms.Label();
			this.txtArq = new System.Windows.Forms.TextBox();
			this.lstAdicionais = new System.Windows.Forms.ListBox();
			this.txtChave = new System.Windows.Forms.TextBox();
			this.txtServico = new System.Windows.Forms.TextBox();
			this.txtFormatacao = new System.Windows.Forms.TextBox();
			this.txtTitulo = new System.Windows.Forms.TextBox();
			this.txtDocumento = new System.Windows.Forms.TextBox();
			this.txtSenha = new System.Windows.Forms.TextBox();
			this.Label8 = new System.Windows.Forms.Label();
			this.Label7 = new System.Windows.Forms.Label();
			this.Label6 = new System.Windows.Forms.Label();
			this.Label5 = new System.Windows.Forms.Label();
			this.lblSenha = new System.Windows.Forms.Label();
			this.Label3 = new System.Windows.Forms.Label();
			this.lblChave = new System.Windows.Forms.Label();
			this.txtChaveAdd = new System.Windows.Forms.TextBox();
			this.BtnIncluir = new System.Windows.Forms.Button();
			this.BtnRemover = new System.Windows.Forms.Button();
			this.grpSMS = new System.Windows.Forms.GroupBox();
			this.txtMensagemSMS = new System.Windows.Forms.TextBox();
			this.txtCelular = new System.Windows.Forms.TextBox();
			this.lblMsgSMS = new System.Windows.Forms.Label();
			this.lblCelular = new System.Windows.Forms.Label();
			this.txtDataRealizacao = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtRegAns = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.txtNumCarteira = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnAlterarOP = new System.Windows.Forms.Button();
			this.listBoxExames = new System.Windows.Forms.ListBox();
			this.listBoxGuias = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.grpSMS.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtNomeArq
			// 
			this.txtNomeArq.BackColor = System.Drawing.Color.Gainsboro;
			this.txtNomeArq.Enabled = false;
			this.txtNomeArq.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtNomeArq.ForeColor = System.Drawing.Color.Black;
			this.txtNomeArq.Location = new System.Drawing.Point(16, 16);
			this.txtNomeArq.Name = "txtNomeArq";
			this.txtNomeArq.ReadOnly = true;
			this.txtNomeArq.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtNomeArq.Size = new System.Drawing.Size(157, 20);
			this.txtNomeArq.TabIndex = 0;
			this.txtNomeArq.Text = "";
			// 
			// Label12
			// 
			this.Label12.AutoSize = true;
			this.Label12.BackColor = System.Drawing.Color.Transparent;
			this.Label12.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Label12.Location = new System.Drawing.Point(16, 0);
			this.Label12.Name = "Label12";
			this.Label12.Size = new System.Drawing.Size(104, 16);
			this.Label12.TabIndex = 56;
			this.Label12.Text = "Nome do Arquivo:";
			// 
			// txtTpUsu
			// 
			this.txtTpUsu.BackColor = System.Drawing.SystemColors.Window;
			this.txtTpUsu.Location = new System.Drawing.Point(336, 16);
			this.txtTpUsu.MaxLength = 1;
			this.txtTpUsu.Name = "txtTpUsu";
			this.txtTpUsu.Size = new System.Drawing.Size(24, 20);
			this.txtTpUsu.TabIndex = 3;
			this.txtTpUsu.Text = "";
			this.txtTpUsu.TextChanged += new System.EventHandler(this.txtTpUsu_TextChanged);
			// 
			// Label11
			// 
			this.Label11.AutoSize = true;
			this.Label11.BackColor = System.Drawing.Color.Transparent;
			this.Label11.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Label11.Location = new System.Drawing.Point(336, 0);
			this.Label11.Name = "Label11";
			this.Label11.Size = new System.Drawing.Size(113, 16);
			this.Label11.TabIndex = 54;
			this.Label11.Text = "Chave Permanente?";
			// 
			// btnCancelar
			// 
			this.btnCancelar.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancelar.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
			this.btnCancelar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnCancelar.Location = new System.Drawing.Point(395, 509);
			this.btnCancelar.Name = "btnCancelar";
			this.btnCancelar.Size = new System.Drawing.Size(81, 25);
			this.btnCancelar.TabIndex = 14;
			this.btnCancelar.Text = "Cancelar";
			this.btnCancelar.UseVisualStyleBackColor = true;
			this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
			// 
			// btnSalvar
			// 
			this.btnSalvar.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.btnSalvar.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
			this.btnSalvar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSalvar.Location = new System.Drawing.Point(308, 509);
			this.btnSalvar.Name = "btnSalvar";
			this.btnSalvar.Size = new System.Drawing.Size(81, 25);
			this.btnSalvar.TabIndex = 13;
			this.btnSalvar.Text = "Salvar";
			this.btnSalvar.UseVisualStyleBackColor = true;
			this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
			// 
			// Label9
			// 
			this.Label9.AutoSize = true;
			this.Label9.BackColor = System.Drawing.Color.Transparent;
			this.Label9.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Label9.Location = new System.Drawing.Point(16, 188);
			this.Label9.Name = "Label9";
			this.Label9.Size = new System.Drawing.Size(147, 16);
			this.Label9.TabIndex = 49;
			this.Label9.Text = "Conteúdo do Documento:";
			// 
			// txtArq
			// 
			this.txtArq.BackColor = System.Drawing.SystemColors.Window;
			this.txtArq.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtArq.Location = new System.Drawing.Point(16, 207);
			this.txtArq.Multiline = true;
			this.txtArq.Name = "txtArq";
			this.txtArq.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtArq.Size = new System.Drawing.Size(761, 294);
			this.txtArq.TabIndex = 12;
			this.txtArq.Text = "";
			// 
			// lstAdicionais
			// 
			this.lstAdicionais.BackColor = System.Drawing.SystemColors.Window;
			this.lstAdicionais.Location = new System.Drawing.Point(657, 21);
			this.lstAdicionais.Name = "lstAdicionais";
			this.lstAdicionais.Size = new System.Drawing.Size(120, 56);
			this.lstAdicionais.TabIndex = 17;
			this.lstAdicionais.TabStop = false;
			// 
			// txtChave
			// 
			this.txtChave.BackColor = System.Drawing.SystemColors.Window;
			this.txtChave.Location = new System.Drawing.Point(16, 55);
			this.txtChave.Name = "txtChave";
			this.txtChave.Size = new System.Drawing.Size(128, 20);
			this.txtChave.TabIndex = 4;
			this.txtChave.Text = "";
			// 
			// txtServico
			// 
			this.txtServico.BackColor = System.Drawing.Color.Gainsboro;
			this.txtServico.Enabled = false;
			this.txtServico.Location = new System.Drawing.Point(192, 16);
			this.txtServico.Name = "txtServico";
			this.txtServico.ReadOnly = true;
			this.txtServico.Size = new System.Drawing.Size(24, 20);
			this.txtServico.TabIndex = 1;
			this.txtServico.Text = "";
			// 
			// txtFormatacao
			// 
			this.txtFormatacao.BackColor = System.Drawing.Color.Gainsboro;
			this.txtFormatacao.Enabled = false;
			this.txtFormatacao.Location = new System.Drawing.Point(256, 16);
			this.txtFormatacao.Name = "txtFormatacao";
			this.txtFormatacao.ReadOnly = true;
			this.txtFormatacao.Size = new System.Drawing.Size(48, 20);
			this.txtFormatacao.TabIndex = 2;
			this.txtFormatacao.Text = "";
			// 
			// txtTitulo
			// 
			this.txtTitulo.BackColor = System.Drawing.SystemColors.Window;
			this.txtTitulo.Location = new System.Drawing.Point(16, 166);
			this.txtTitulo.MaxLength = 70;
			this.txtTitulo.Name = "txtTitulo";
			this.txtTitulo.Size = new System.Drawing.Size(310, 20);
			this.txtTitulo.TabIndex = 11;
			this.txtTitulo.Text = "";
			// 
			// txtDocumento
			// 
			this.txtDocumento.BackColor = System.Drawing.SystemColors.Window;
			this.txtDocumento.Location = new System.Drawing.Point(213, 55);
			this.txtDocumento.Name = "txtDocumento";
			this.txtDocumento.Size = new System.Drawing.Size(128, 20);
			this.txtDocumento.TabIndex = 6;
			this.txtDocumento.Text = "";
			// 
			// txtSenha
			// 
			this.txtSenha.BackColor = System.Drawing.SystemColors.Window;
			this.txtSenha.Location = new System.Drawing.Point(150, 55);
			this.txtSenha.Name = "txtSenha";
			this.txtSenha.Size = new System.Drawing.Size(56, 20);
			this.txtSenha.TabIndex = 5;
			this.txtSenha.Text = "";
			// 
			// Label8
			// 
			this.Label8.AutoSize = true;
			this.Label8.BackColor = System.Drawing.Color.Transparent;
			this.Label8.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Label8.Location = new System.Drawing.Point(654, 0);
			this.Label8.Name = "Label8";
			this.Label8.Size = new System.Drawing.Size(108, 16);
			this.Label8.TabIndex = 40;
			this.Label8.Text = "Chaves Adicionais:";
			// 
			// Label7
			// 
			this.Label7.AutoSize = true;
			this.Label7.BackColor = System.Drawing.Color.Transparent;
			this.Label7.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Label7.Location = new System.Drawing.Point(18, 150);
			this.Label7.Name = "Label7";
			this.Label7.Size = new System.Drawing.Size(43, 16);
			this.Label7.TabIndex = 39;
			this.Label7.Text = "Título:";
			// 
			// Label6
			// 
			this.Label6.AutoSize = true;
			this.Label6.BackColor = System.Drawing.Color.Transparent;
			this.Label6.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Label6.Location = new System.Drawing.Point(256, 0);
			this.Label6.Name = "Label6";
			this.Label6.Size = new System.Drawing.Size(74, 16);
			this.Label6.TabIndex = 38;
			this.Label6.Text = "Formatação:";
			// 
			// Label5
			// 
			this.Label5.AutoSize = true;
			this.Label5.BackColor = System.Drawing.Color.Transparent;
			this.Label5.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Label5.Location = new System.Drawing.Point(192, 0);
			this.Label5.Name = "Label5";
			this.Label5.Size = new System.Drawing.Size(53, 16);
			this.Label5.TabIndex = 37;
			this.Label5.Text = "Serviço:";
			// 
			// lblSenha
			// 
			this.lblSenha.AutoSize = true;
			this.lblSenha.BackColor = System.Drawing.Color.Transparent;
			this.lblSenha.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSenha.Location = new System.Drawing.Point(147, 38);
			this.lblSenha.Name = "lblSenha";
			this.lblSenha.Size = new System.Drawing.Size(45, 16);
			this.lblSenha.TabIndex = 36;
			this.lblSenha.Text = "Senha:";
			// 
			// Label3
			// 
			this.Label3.AutoSize = true;
			this.Label3.BackColor = System.Drawing.Color.Transparent;
			this.Label3.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Label3.Location = new System.Drawing.Point(210, 39);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(131, 16);
			this.Label3.TabIndex = 35;
			this.Label3.Text = "Código do Documento:";
			// 
			// lblChave
			// 
			this.lblChave.AutoSize = true;
			this.lblChave.BackColor = System.Drawing.Color.Transparent;
			this.lblChave.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblChave.Location = new System.Drawing.Point(16, 38);
			this.lblChave.Name = "lblChave";
			this.lblChave.Size = new System.Drawing.Size(45, 16);
			this.lblChave.TabIndex = 34;
			this.lblChave.Text = "Chave:";
			// 
			// txtChaveAdd
			// 
			this.txtChaveAdd.BackColor = System.Drawing.SystemColors.Window;
			this.txtChaveAdd.Location = new System.Drawing.Point(549, 21);
			this.txtChaveAdd.MaxLength = 20;
			this.txtChaveAdd.Name = "txtChaveAdd";
			this.txtChaveAdd.Size = new System.Drawing.Size(103, 20);
			this.txtChaveAdd.TabIndex = 8;
			this.txtChaveAdd.Text = "";
			// 
			// BtnIncluir
			// 
			this.BtnIncluir.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.BtnIncluir.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.BtnIncluir.Location = new System.Drawing.Point(448, 20);
			this.BtnIncluir.Name = "BtnIncluir";
			this.BtnIncluir.Size = new System.Drawing.Size(93, 25);
			this.BtnIncluir.TabIndex = 15;
			this.BtnIncluir.Text = "Incluir Chave Adic.";
			this.BtnIncluir.UseVisualStyleBackColor = true;
			this.BtnIncluir.Click += new System.EventHandler(this.BtnIncluir_Click);
			// 
			// BtnRemover
			// 
			this.BtnRemover.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.BtnRemover.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.BtnRemover.Location = new System.Drawing.Point(571, 52);
			this.BtnRemover.Name = "BtnRemover";
			this.BtnRemover.Size = new System.Drawing.Size(81, 25);
			this.BtnRemover.TabIndex = 16;
			this.BtnRemover.Text = "Remover";
			this.BtnRemover.UseVisualStyleBackColor = true;
			this.BtnRemover.Click += new System.EventHandler(this.BtnRemover_Click);
			// 
			// grpSMS
			// 
			this.grpSMS.BackColor = System.Drawing.Color.Transparent;
			this.grpSMS.Controls.Add(this.txtMensagemSMS);
			this.grpSMS.Controls.Add(this.txtCelular);
			this.grpSMS.Controls.Add(this.lblMsgSMS);
			this.grpSMS.Controls.Add(this.lblCelular);
			this.grpSMS.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpSMS.Location = new System.Drawing.Point(12, 79);
			this.grpSMS.Name = "grpSMS";
			this.grpSMS.Size = new System.Drawing.Size(320, 68);
			this.grpSMS.TabIndex = 9;
			this.grpSMS.TabStop = false;
			this.grpSMS.Text = "Torpedo SMS";
			// 
			// txtMensagemSMS
			// 
			this.txtMensagemSMS.BackColor = System.Drawing.SystemColors.Window;
			this.txtMensagemSMS.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtMensagemSMS.Location = new System.Drawing.Point(81, 40);
			this.txtMensagemSMS.MaxLength = 160;
			this.txtMensagemSMS.Name = "txtMensagemSMS";
			this.txtMensagemSMS.Size = new System.Drawing.Size(233, 21);
			this.txtMensagemSMS.TabIndex = 1;
			this.txtMensagemSMS.Text = "";
			// 
			// txtCelular
			// 
			this.txtCelular.BackColor = System.Drawing.SystemColors.Window;
			this.txtCelular.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtCelular.Location = new System.Drawing.Point(6, 40);
			this.txtCelular.MaxLength = 11;
			this.txtCelular.Name = "txtCelular";
			this.txtCelular.Size = new System.Drawing.Size(72, 21);
			this.txtCelular.TabIndex = 0;
			this.txtCelular.Text = "";
			// 
			// lblMsgSMS
			// 
			this.lblMsgSMS.AutoSize = true;
			this.lblMsgSMS.BackColor = System.Drawing.Color.Transparent;
			this.lblMsgSMS.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMsgSMS.Location = new System.Drawing.Point(78, 20);
			this.lblMsgSMS.Name = "lblMsgSMS";
			this.lblMsgSMS.Size = new System.Drawing.Size(67, 16);
			this.lblMsgSMS.TabIndex = 106;
			this.lblMsgSMS.Text = "Mensagem:";
			// 
			// lblCelular
			// 
			this.lblCelular.AutoSize = true;
			this.lblCelular.BackColor = System.Drawing.Color.Transparent;
			this.lblCelular.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCelular.Location = new System.Drawing.Point(6, 20);
			this.lblCelular.Name = "lblCelular";
			this.lblCelular.Size = new System.Drawing.Size(50, 16);
			this.lblCelular.TabIndex = 105;
			this.lblCelular.Text = "Celular:";
			// 
			// txtDataRealizacao
			// 
			this.txtDataRealizacao.BackColor = System.Drawing.SystemColors.Window;
			this.txtDataRealizacao.Location = new System.Drawing.Point(349, 55);
			this.txtDataRealizacao.Name = "txtDataRealizacao";
			this.txtDataRealizacao.Size = new System.Drawing.Size(101, 20);
			this.txtDataRealizacao.TabIndex = 7;
			this.txtDataRealizacao.Text = "";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.BackColor = System.Drawing.Color.Transparent;
			this.label14.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label14.Location = new System.Drawing.Point(347, 39);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(96, 16);
			this.label14.TabIndex = 107;
			this.label14.Text = "Data Realização:";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.BackColor = System.Drawing.Color.Transparent;
			this.label15.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label15.Location = new System.Drawing.Point(458, 57);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(106, 16);
			this.label15.TabIndex = 108;
			this.label15.Text = "yyyy-MM-ddThh:mm";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(4, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(59, 16);
			this.label1.TabIndex = 107;
			this.label1.Text = "Reg. ANS:";
			// 
			// txtRegAns
			// 
			this.txtRegAns.BackColor = System.Drawing.SystemColors.Window;
			this.txtRegAns.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtRegAns.Location = new System.Drawing.Point(7, 36);
			this.txtRegAns.MaxLength = 6;
			this.txtRegAns.Name = "txtRegAns";
			this.txtRegAns.Size = new System.Drawing.Size(100, 21);
			this.txtRegAns.TabIndex = 0;
			this.txtRegAns.Text = "";
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.BackColor = System.Drawing.Color.Transparent;
			this.label16.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label16.Location = new System.Drawing.Point(109, 19);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(40, 16);
			this.label16.TabIndex = 109;
			this.label16.Text = "Guias:";
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.BackColor = System.Drawing.Color.Transparent;
			this.label17.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label17.Location = new System.Drawing.Point(4, 62);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(55, 16);
			this.label17.TabIndex = 110;
			this.label17.Text = "Carteira:";
			// 
			// txtNumCarteira
			// 
			this.txtNumCarteira.BackColor = System.Drawing.SystemColors.Window;
			this.txtNumCarteira.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtNumCarteira.Location = new System.Drawing.Point(7, 79);
			this.txtNumCarteira.MaxLength = 20;
			this.txtNumCarteira.Name = "txtNumCarteira";
			this.txtNumCarteira.Size = new System.Drawing.Size(100, 21);
			this.txtNumCarteira.TabIndex = 1;
			this.txtNumCarteira.Text = "";
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.Add(this.btnAlterarOP);
			this.groupBox1.Controls.Add(this.listBoxExames);
			this.groupBox1.Controls.Add(this.listBoxGuias);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label16);
			this.groupBox1.Controls.Add(this.txtNumCarteira);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label17);
			this.groupBox1.Controls.Add(this.txtRegAns);
			this.groupBox1.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(336, 79);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(441, 117);
			this.groupBox1.TabIndex = 10;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Operadora de Plano de Saúde";
			// 
			// btnAlterarOP
			// 
			this.btnAlterarOP.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.btnAlterarOP.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnAlterarOP.Location = new System.Drawing.Point(382, 35);
			this.btnAlterarOP.Name = "btnAlterarOP";
			this.btnAlterarOP.Size = new System.Drawing.Size(53, 25);
			this.btnAlterarOP.TabIndex = 109;
			this.btnAlterarOP.Text = "&Editar";
			this.btnAlterarOP.UseVisualStyleBackColor = true;
			this.btnAlterarOP.Click += new System.EventHandler(this.btnAlterarOP_Click);
			// 
			// listBoxExames
			// 
			this.listBoxExames.FormattingEnabled = true;
			this.listBoxExames.ItemHeight = 16;
			this.listBoxExames.Location = new System.Drawing.Point(255, 35);
			this.listBoxExames.Name = "listBoxExames";
			this.listBoxExames.Size = new System.Drawing.Size(121, 68);
			this.listBoxExames.TabIndex = 113;
			// 
			// listBoxGuias
			// 
			this.listBoxGuias.FormattingEnabled = true;
			this.listBoxGuias.ItemHeight = 16;
			this.listBoxGuias.Location = new System.Drawing.Point(112, 35);
			this.listBoxGuias.Name = "listBoxGuias";
			this.listBoxGuias.Size = new System.Drawing.Size(137, 68);
			this.listBoxGuias.TabIndex = 112;
			this.listBoxGuias.SelectedIndexChanged += new System.EventHandler(this.listBoxGuias_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(251, 19);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(52, 16);
			this.label2.TabIndex = 111;
			this.label2.Text = "Exames:";
			// 
			// frmAlterarDoc
			// 
			this.AcceptButton = this.btnSalvar;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(190)), ((System.Byte)(224)), ((System.Byte)(222)));
			this.CancelButton = this.btnCancelar;
			this.ClientSize = new System.Drawing.Size(785, 544);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.txtDataRealizacao);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.grpSMS);
			this.Controls.Add(this.txtChaveAdd);
			this.Controls.Add(this.txtNomeArq);
			this.Controls.Add(this.Label12);
			this.Controls.Add(this.txtTpUsu);
			this.Controls.Add(this.Label11);
			this.Controls.Add(this.Label9);
			this.Controls.Add(this.txtArq);
			this.Controls.Add(this.txtChave);
			this.Controls.Add(this.txtServico);
			this.Controls.Add(this.txtFormatacao);
			this.Controls.Add(this.txtTitulo);
			this.Controls.Add(this.txtDocumento);
			this.Controls.Add(this.txtSenha);
			this.Controls.Add(this.Label8);
			this.Controls.Add(this.Label7);
			this.Controls.Add(this.Label6);
			this.Controls.Add(this.Label5);
			this.Controls.Add(this.lblSenha);
			this.Controls.Add(this.Label3);
			this.Controls.Add(this.lblChave);
			this.Controls.Add(this.BtnRemover);
			this.Controls.Add(this.BtnIncluir);
			this.Controls.Add(this.btnCancelar);
			this.Controls.Add(this.btnSalvar);
			this.Controls.Add(this.lstAdicionais);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimumSize = new System.Drawing.Size(712, 528);
			this.Name = "frmAlterarDoc";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Alterar Documento";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmAlterarDoc_Closing);
			this.Load += new System.EventHandler(this.frmAlterarDoc_Load);
			this.Shown += new System.EventHandler(this.frmAlterarDoc_Shown);
			this.grpSMS.ResumeLayout(false);
			this.grpSMS.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Reads the document and prepares the controls; any exception shows its message and closes
		/// the form, so a file that cannot be read never stays open for editing.
		/// </summary>
		private void frmAlterarDoc_Load(object sender, System.EventArgs e)
		{
			try
			{	
				// Formato "T" is the client's DOS file type; the message is only a warning, and
				// loading goes on after it.
				if(ConectaApp.ClienteAtual.Formato == "T")
				{
					MessageBox.Show("ATENÇÃO! Seu \"tipo de arquivo\" configurado é \"DOS\". " + 
						"Por isso, qualquer alteração neste documento resultará na perda dos caracteres especiais e de acentuação." +
						" Caso realmente queira alterar este arquivo, recomendamos reescrever estes caracteres ou utilizar a função \"Edit\" no prompt do DOS." 
						,"Alterar Documento - Atenção!");
				}
				
				// The order matters: HabilitaOperadora reads txtTpUsu, txtRegAns and
				// txtFormatacao, which BuscaDocumento fills. Setting txtTpUsu inside
				// BuscaDocumento already runs HabilitaOperadora once through TextChanged, before
				// the operator fields are loaded, so this second call uses the complete data.
				BuscaDocumento();
				HabilitaOperadora();
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(ex.Message,"Atenção!",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				this.Close();
				return;
			}
		}


		/// <summary>
		/// Switches the form between key access and operator mode according to txtTpUsu. For "O"
		/// the key, password, additional keys and SMS controls are disabled and greyed, and the
		/// operator controls are enabled. For any other value the key and SMS controls are enabled.
		/// </summary>
		private void HabilitaOperadora()
		{
			if (txtTpUsu.Text == "O")
            {
                lblChave.Enabled = false;
                lblSenha.Enabled = false;
                lblCelular.Enabled = false;
                lblMsgSMS.Enabled = false;

                txtChave.Enabled = false;
                // Switching to "O" clears the key and password, and switching back to "S" or "N"
                // does not restore them, so they must be typed again.
                txtChave.Text = "";
                txtSenha.Enabled = false;
                txtSenha.Text = "";
                txtChaveAdd.Enabled = false;

                txtChave.BackColor = Color.FromKnownColor(KnownColor.Control);
                txtSenha.BackColor = Color.FromKnownColor(KnownColor.Control);
                txtChaveAdd.BackColor = Color.FromKnownColor(KnownColor.Control);

                BtnIncluir.Enabled = false;
                BtnRemover.Enabled = false;
                lstAdicionais.Enabled = false;
                grpSMS.Enabled = false;
                txtCelular.Enabled = false;
                txtMensagemSMS.Enabled = false;

                txtCelular.BackColor = Color.FromKnownColor(KnownColor.Control);
                txtMensagemSMS.BackColor = Color.FromKnownColor(KnownColor.Control);

                btnAlterarOP.Enabled = true;

                txtRegAns.Enabled = true;
                txtRegAns.BackColor = Color.White;

                txtNumCarteira.Enabled = true;
                txtNumCarteira.BackColor = Color.White;
            }
            else
            {
                lblChave.Enabled = true;
                lblSenha.Enabled = true;
                lblCelular.Enabled = true;
                lblMsgSMS.Enabled = true;
                txtChave.Enabled = true;
                txtSenha.Enabled = true;
                txtChaveAdd.Enabled = true;
                txtChave.BackColor = Color.White;
                txtSenha.BackColor = Color.White;
                txtChaveAdd.BackColor = Color.White;
                BtnIncluir.Enabled = true;
                BtnRemover.Enabled = true;
                lstAdicionais.Enabled = true;
                grpSMS.Enabled = true;
                txtCelular.Enabled = true;
                txtMensagemSMS.Enabled = true;
                txtCelular.BackColor = Color.White;
                txtMensagemSMS.BackColor = Color.White;

                // This branch only ever enables the operator controls; with an empty Reg ANS they
                // keep whatever state they already had.
                if (!String.IsNullOrEmpty(txtRegAns.Text))
                {
                    btnAlterarOP.Enabled = true;

                    txtRegAns.Enabled = true;
                    txtRegAns.BackColor = Color.White;

                    txtNumCarteira.Enabled = true;
                    txtNumCarteira.BackColor = Color.White;
                }
            }          
     
            // For signed documents the content box is disabled; Shown then closes the form for the
            // same format.
            if (txtFormatacao.Text == "XSIGN")
            {
                this.txtArq.Enabled = false;
            }

		}

		/// <summary>
		/// Reads the whole document with the reader that fits the extension (".xml" in any case
		/// goes to LeDocumentoXML; everything else uses the client's Formato) and copies each
		/// Documento field into its control or field.
		/// </summary>
		private void BuscaDocumento()
		{			
			string operadora = null;
			Comunicador.TipoLedoc ledoc = Comunicador.TipoLedoc.DocumentoCompleto;
			Documento doc = new Documento();
			
			Comunicador com = new Comunicador(ConectaApp.AppPath, ConectaApp.ClienteAtual);

			if (Path.GetExtension(arquivo).ToUpper() == ".XML")
		    {
				com.LeDocumentoXML(ledoc, arquivo, ref doc);
			}
			else
			{
			    com.LeDocumento(ledoc,arquivo,ConectaApp.ClienteAtual.Formato,ref doc);
			}

			// From here on, assigning control texts fires their events; txtTpUsu's TextChanged
			// runs during this method.
			txtChave.Text = doc.chavePrincipal.ToString();
			txtDocumento.Text = doc.documento;
			// Kept for the code comparison made at save time.
			DocAnterior = doc.documento;
			txtFormatacao.Text = doc.formatacao;
			txtNomeArq.Text = System.IO.Path.GetFileName(arquivo);
			NomeArqAnterior = txtNomeArq.Text;
			txtSenha.Text = doc.senha;
			txtServico.Text = doc.servico;
			txtTitulo.Text = doc.titulo;
			txtTpUsu.Text = doc.tpusu;
			txtArq.Text = doc.texto;
			txtCelular.Text = doc.celular;
			txtMensagemSMS.Text = doc.msg_sms;
			txtDataRealizacao.Text= doc.dt_real;
			_tipoSms = doc.smstipo;
			txtRegAns.Text = doc.regans;
			txtNumCarteira.Text = doc.carteira;
			
			_examesJson = doc.examesJson;

			_numguia = doc.numguia;
			_exameguia = doc.exameguia;
			operadora = doc.dadosoper;

			Configuracoes.ParseToString(_numguia, ref operadora,";");
			CarregaListBoxGuias(_numguia);
			// The exams box starts with the first guide's exams, while no item is selected in the
			// guides box.
			if(_numguia.Count > 0)
			{
				CarregaListBoxExames(_numguia[0].ToString(),_exameguia);
			}

			// Additional keys are stored as one string separated by ";"; each part becomes one
			// list item.
			foreach (string chave in Configuracoes.ParseToArray(doc.chavesadicionais, (";")))
			{
				lstAdicionais.Items.Add(String.Copy(chave));
			}
			
			// With no additional keys there is nothing to remove.
			if (lstAdicionais.Items.Count ==0) 
			{BtnRemover.Enabled=false;}

			// RP documents get a read-only, grey content box; ValidaDoc likewise accepts empty
			// content for RP.
			if (txtServico.Text =="RP")
			{
				txtArq.ReadOnly =true;
				txtArq.BackColor = Color.FromKnownColor(KnownColor.Control); 
			}


		}

		/// <summary>
		/// Rebuilds the exams box from every entry whose Key text equals guia exactly. For example,
		/// entries (G1,E1), (G2,E2) and (G1,E3) with guia "G1" list E1 and then E3.
		/// </summary>
		private void CarregaListBoxExames(string guia, ArrayList _exames)
		{
			listBoxExames.Items.Clear();
			foreach (DictionaryEntry d in _exames) 
			{
				if(d.Key.ToString() == guia)
				{
					listBoxExames.Items.Add(d.Value.ToString());
				}
			}
		}

		/// <summary>
		/// Rebuilds the guides box in list order; each element must be a string, or the foreach
		/// cast throws.
		/// </summary>
		private void CarregaListBoxGuias(ArrayList _numguia)
		{
			listBoxGuias.Items.Clear();
			foreach (string s in _numguia) 
			{
				listBoxGuias.Items.Add(s.ToString());
			}
		}

		/// <summary>
		/// Validates the typed additional key with the same rules ValidaDoc applies to the main
		/// key: not empty, 3 to 20 characters, and accepted by ClientesDAO.ValidaChave. The first
		/// failure shows a message and returns focus to the box.
		/// </summary>
		private void BtnIncluir_Click(object sender, System.EventArgs e)
		{	
			WelteTix.DAO.ClientesDAO _consultaClientes = new WelteTix.DAO.ClientesDAO();

			if (txtChaveAdd.Text == "")
			{
				MessageBox.Show("O campo chave não pode ficar vazio.","Alterar Documento - Erro");
				txtChaveAdd.Focus();
				return;
			}

			if (txtChaveAdd.Text.Length > 20)
			{
				MessageBox.Show("A chave de acesso deve ter 20 caracteres no máximo.","Alterar Documento - Erro");
				txtChaveAdd.Focus();
				return;
			}

			if (txtChaveAdd.Text.Length <3)
			{
				MessageBox.Show("A chave de acesso deve ter 3 caracteres no mínimo.","Alterar Documento - Erro");
				txtChaveAdd.Focus();
				return;
			}

			if (_consultaClientes.ValidaChave(txtChaveAdd.Text.ToString()) == false)
			{
				MessageBox.Show("A chave deve possuir apenas letras, números e os caracteres ponto (.), traço (-) e sublinhado (_).","Alterar Documento - Erro");
				txtChaveAdd.Focus();
				return;
			}

			// Only a key that passed every check is added; Remove becomes available and the input
			// box is cleared for the next key.
			lstAdicionais.Items.Add(txtChaveAdd.Text);
			BtnRemover.Enabled = true;
			txtChaveAdd.Text = "";
		}

		/// <summary>
		/// Treats an empty item like no selection, so only a real key is removed.
		/// </summary>
		private void BtnRemover_Click(object sender, System.EventArgs e)
		{
			if (lstAdicionais.SelectedIndex < 0 || lstAdicionais.SelectedItem.ToString() == "")
			{
				MessageBox.Show("Você precisa selecionar uma chave para remover!","Erro");
				return;
			}

			lstAdicionais.Items.RemoveAt(lstAdicionais.SelectedIndex);
			lstAdicionais.Refresh();

			// Keeps Remove disabled while the list is empty, as BuscaDocumento does at load.
			if (lstAdicionais.Items.Count ==0) 
			{
				BtnRemover.Enabled=false;
			}
		}

		private void btnCancelar_Click(object sender, System.EventArgs e)
		{
			//cancela as alterações. 
			this.Close();
		}

		/// <summary>
		/// A failed validation has already shown its message, so the form simply stays open.
		/// </summary>
		private void btnSalvar_Click(object sender, System.EventArgs e)
		{
			if (ValidaDoc())
			{
				// SalvarDocumento catches and shows its own errors and does not throw. A failed save
				// keeps the form open with the user's edits.
				if (!SalvarDocumento())
					return;
				// Set before Close, so the Closing handler sees a successful save.
				DocSalvo = true;
				this.Close();
			}

		}

		/// <summary>
		/// Assembles the edited document into sb, renames linked files if the code changed, and
		/// writes the file to the send folder. It returns true only when every step finished.
		/// </summary>
		private bool SalvarDocumento()
		{
			StringBuilder sb = new StringBuilder();
			string _chavesAdicionais = "";
			
			try
			{
				System.IO.FileInfo _arquivo = new System.IO.FileInfo(arquivo);
				
				// Joins the additional keys with ";" and no trailing separator; for example AB1,
				// CD2, EF3 give "AB1;CD2;EF3", and an empty list gives "".
				for(int i=0;i<= lstAdicionais.Items.Count-1; i++)
				{
					if ((lstAdicionais.Items.Count -1) == i)
					{
						_chavesAdicionais = _chavesAdicionais + lstAdicionais.Items[i].ToString();
					}
					else
					{
						_chavesAdicionais = _chavesAdicionais + lstAdicionais.Items[i].ToString() + ";";
					}
				}

				// MontaArquivo writes the assembled content into sb, using the client's
				// FlagCripto; AlteraRI may still rewrite sb afterwards.
				Configuracoes.MontaArquivo(this.txtServico.Text, this.txtTitulo.Text,this.txtTpUsu.Text,
					this.txtChave.Text,this.txtSenha.Text,this.txtDocumento.Text, this.txtFormatacao.Text,
					_chavesAdicionais, this.txtArq.Text,this.txtCelular.Text,this.txtMensagemSMS.Text, _tipoSms, this.txtDataRealizacao.Text,
					this.txtRegAns.Text, this.txtNumCarteira.Text, _numguia, _exameguia, ConectaApp.ClienteAtual.FlagCripto, _examesJson, ref sb);

				// The check comes before any rename or write, so a missing send folder leaves
				// every file untouched.
				if (ConectaApp.ClienteAtual.DirEnvio == "")
				{
					MessageBox.Show("Para corrigir um arquivo você deve configurar um diretório de envio.","Atenção!");
					return false;
				}

				// The non-short-circuit & gives the same result as && here. Both branches also
				// change txtNomeArq, which is why the write and the delete below come after them.
				if (txtServico.Text=="RP" & DocAnterior!= txtDocumento.Text)
				{
					AlteraPDF();
				} 
				else if (txtServico.Text=="RI" & DocAnterior!= txtDocumento.Text)
				{
					AlteraRI(ref sb);
				}
				// The path is DirEnvio joined with the current name, which may already carry the
				// new code.
				Configuracoes.GravaLaudo(ConectaApp.ClienteAtual.DirEnvio +"\\" + txtNomeArq.Text,sb, txtNomeArq.Text);
				// With a new code the file has a new name, and the opened file leaves the queue.
				if (String.Compare(txtNomeArq.Text, NomeArqAnterior, true) != 0)
					_arquivo.Delete();
			}

			catch(System.Exception e)
			{
				// Any exception, including one from a rename, ends the save here; steps that
				// finished before it are not undone.
				MessageBox.Show(e.Message,"Erro");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Checks the fields in a fixed order and stops at the first failure with a message. Type
		/// "N" needs a password of 4 to 8 letters and digits. Types other than "O" need a key of 3
		/// to 20 valid characters. The document code must have 3 to 20 characters, and content may
		/// be empty only for RP. A phone number and an SMS message must come together. Reg ANS,
		/// Carteira and guides must be filled together or all left empty.
		/// </summary>
		private bool ValidaDoc()
		{
			WelteTix.DAO.ClientesDAO _consultaClientes = new WelteTix.DAO.ClientesDAO();

			// ToUpper makes this check case-insensitive; the type check after it compares exact
			// uppercase letters.
			if ((txtTpUsu.Text.ToUpper() == "N") && (txtSenha.Text == string.Empty)) //PRECISA DE SENHA
			{
				MessageBox.Show("Campo 'Chave Permanente' se marcado com 'N', deve conter senha.","Alterar Documento - Erro");
				txtSenha.Focus();
				return false;
			}

			if (txtTitulo.Text == "")
			{
				MessageBox.Show("O campo Título não pode ser vazio.","Alterar Documento - Erro");
				txtTitulo.Focus();
				return false;
			}

			if (txtTpUsu.Text != "S" && txtTpUsu.Text != "N" && txtTpUsu.Text != "O")
			{
				MessageBox.Show("O campo tipo Chave deve ser (S)im (N)ão ou (O)peradora.","Alterar Documento - Erro");
				txtTitulo.Focus();
				return false;
			}

			if (txtTpUsu.Text != "O")
			{
				if (txtChave.Text.Trim() == "")
				{
					MessageBox.Show("O campo chave não pode ficar vazio.","Alterar Documento - Erro");
					txtChave.Focus();
					return false;
				}

				if (txtChave.Text.Length > 20)
				{
					MessageBox.Show("A chave deve ter 20 caracteres no máximo.","Alterar Documento - Erro");
					txtChave.Focus();
					return false;
				}

				if (txtChave.Text.Length <3)
				{
					MessageBox.Show("A chave deve ter 3 caracteres no mínimo.","Alterar Documento - Erro");
					txtChave.Focus();
					return false;
				}

				if (_consultaClientes.ValidaChave(txtChave.Text.ToString()) == false)
				{
					MessageBox.Show("A chave deve possuir apenas letras, números e os caracteres ponto (.), traço (-) e sublinhado (_).","Alterar Documento - Erro");
					txtChave.Focus();
					return false;
				}
			}

			if (txtTpUsu.Text == "N")
			{
				if (txtSenha.Text.Length > 8)
				{
					MessageBox.Show("A senha deve ter 8 caracteres no máximo.","Alterar Documento - Erro");
					txtSenha.Focus();
					return false;
				}

				if (txtSenha.Text.Length <4)
				{
					MessageBox.Show("A senha deve ter 4 caracteres no mínimo.","Alterar Documento - Erro");
					txtSenha.Focus();
					return false;
				}

				if (_consultaClientes.ValidaSenha(txtSenha.Text) == false)
				{
					MessageBox.Show("A senha deve possuir apenas letras e números.","Alterar Documento - Erro");
					txtSenha.Focus();
					return false;
				}
			}

			if (txtDocumento.Text == "")
			{
				MessageBox.Show("O código do documento não pode ficar vazio.","Alterar Documento - Erro");
				txtDocumento.Focus();
				return false;
			}

			if (txtDocumento.Text.Length > 20)
			{
				MessageBox.Show("A código do documento deve ter 20 caracteres no máximo.","Alterar Documento - Erro");
				txtDocumento.Focus();
				return false;
			}

			if (txtDocumento.Text.Length <3)
			{
				MessageBox.Show("A código do documento deve ter 3 caracteres no mínimo.","Alterar Documento - Erro");
				txtDocumento.Focus();
				return false;
			}

			if ((txtServico.Text != "RP") && (txtArq.Text.Length == 0))
			{
				MessageBox.Show("O conteúdo do arquivo está em branco","Alterar Documento - Erro");
				txtArq.Focus();
				return false;
			}

            if (txtCelular.Text != String.Empty && String.IsNullOrEmpty(txtMensagemSMS.Text.Trim()))
			{
				MessageBox.Show("Por favor, informe a mensagem que será enviada para o celular.", "Atenção!");
				return false;
			}

			// This limit is lower than the box's MaxLength of 160, so a message may be typed in
			// full and still fail here.
			if (txtMensagemSMS.Text.Length > 128)
			{
				MessageBox.Show("A mensagem não pode conter mais de 128 caracteres.", "Atenção");
				txtMensagemSMS.Focus();
				return false;
			}

			string caracter = "";

			
			if (!Configuracoes.IdentificaCaracteresSMS(txtMensagemSMS.Text, ref caracter))
			{
				MessageBox.Show("A mensagem não pode conter acentos ou caracteres especiais.", "Atenção");
				txtMensagemSMS.Focus();
				return false;
			}

            if (txtMensagemSMS.Text != String.Empty && String.IsNullOrEmpty(txtCelular.Text.Trim()))
			{
				MessageBox.Show("Por favor, informe o celular que receberá a mensagem.", "Atenção!");
				return false;
			}
			// For type "O" at least one operator field must be present; the checks below then
			// require all of them. For example, Reg ANS "123456" with an empty Carteira stops at
			// the Carteira check, and an empty Reg ANS with a Carteira filled stops at the check
			// that asks for Reg ANS.
			if (txtTpUsu.Text == "O" && String.IsNullOrEmpty(txtRegAns.Text) & String.IsNullOrEmpty(txtNumCarteira.Text) & listBoxGuias.Items.Count==0)
			{
				MessageBox.Show("É obrigatório informar os Dados da Operadora para Tipo 'O'.", "Atenção!");
				txtRegAns.Focus();
                Cursor = Cursors.Default;
				return false;
			}
			
			if (!String.IsNullOrEmpty(txtRegAns.Text))
			{
				if (String.IsNullOrEmpty(txtNumCarteira.Text))
				{
					MessageBox.Show("É obrigatório informar a Carteira para o Registro ANS.", "Atenção!");
					txtNumCarteira.Focus();
                    Cursor = Cursors.Default;
					return false;
				}
			
				if (listBoxGuias.Items.Count==0)
				{
					MessageBox.Show("É obrigatório informar a Guia quando o Registro ANS estiver preenchido.", "Atenção!");
					txtRegAns.Focus();
                    Cursor = Cursors.Default;
					return false;
				}
			}
			else
			{
				if (!String.IsNullOrEmpty(txtNumCarteira.Text))
				{				
					MessageBox.Show("É obrigatório informar o Registro ANS quando a Carteira estiver preenchida.", "Atenção!");
					txtRegAns.Focus();
                    Cursor = Cursors.Default;
					return false;
				}
			
				if (listBoxGuias.Items.Count > 0)
				{
					MessageBox.Show("É obrigatório informar o Registro ANS quando a Guia estiver preenchida.", "Atenção!");
					txtRegAns.Focus();
                    Cursor = Cursors.Default;
					return false;
				}
			}

			// Character rules for Carteira apply only when it has text.
			if (!String.IsNullOrEmpty(txtNumCarteira.Text))
			{
				if (!Configuracoes.ValidaCaracterOperadora(txtNumCarteira.Text, Configuracoes.TipoCampoOper.Carteira))
				{
					MessageBox.Show("O campo Carteira deve ser alfanumérico.", "Atenção!");
					txtNumCarteira.Focus();
                    Cursor = Cursors.Default;
					return false;
				}
			}

			if (listBoxGuias.Items.Count!=0)
			{
				// Each guide is checked in list order, and the first invalid one ends validation.
				for (int i = 0; i < listBoxGuias.Items.Count; i++)
				{
					if (!Configuracoes.ValidaCaracterOperadora(listBoxGuias.Items[i].ToString(), Configuracoes.TipoCampoOper.Guia))
					{
						MessageBox.Show("O campo Guia deve ser alfanumérico.", "Atenção!");
						txtNumCarteira.Focus();
                        Cursor = Cursors.Default;
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Uppercases the entry. When the case changes, assigning Text fires this handler again
		/// with the uppercase value, so a valid letter reaches HabilitaOperadora. An emptied box,
		/// for example after backspace, shows the message.
		/// </summary>
		private void txtTpUsu_TextChanged(object sender, System.EventArgs e)
		{
			
			txtTpUsu.Text = txtTpUsu.Text.ToUpper();
			if(txtTpUsu.Text != "S" && txtTpUsu.Text != "N" && txtTpUsu.Text != "O")
			{
				MessageBox.Show("O campo deve ser preenchido com 'S','N' ou 'O'." ,"Atenção!");
				txtTpUsu.Focus();
                Cursor = Cursors.Default;
				return;
			}
            
            HabilitaOperadora();
		}

		/// <summary>
		/// Cancel or the window's close button leaves DocSalvo false, so the main window is
		/// refreshed only after a save.
		/// </summary>
		private void frmAlterarDoc_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(DocSalvo)
			{
				frmPrincipal.GetInstance().MostraDocumento(false);
			}
		}

		//Altera o nome do arquivo pdf no diretorio de imagens
		private void AlteraPDF()
		{
			// Renames "<old code>.PDF" in the image folder to "<new code>.PDF" by copying with
			// overwrite and then deleting the old file; an existing file with the new name is
			// replaced.
			if (DocAnterior!= null)
			{
				FileInfo fi = new FileInfo(ConectaApp.DirImagem +"\\" + DocAnterior + ".PDF");
				fi.CopyTo(ConectaApp.DirImagem +"\\" + txtDocumento.Text + ".PDF",true);
				fi.Delete();
			}
			// Every occurrence of the old code in the file name is replaced, which gives the name
			// that SalvarDocumento writes and compares.
			txtNomeArq.Text = txtNomeArq.Text.Replace(DocAnterior, txtDocumento.Text);
		}

		private void AlteraRI(ref StringBuilder sb)
		{
			// Lists only the top level of the image folder; subfolders are not searched.
			string[] arquivosRI = Directory.GetFiles(ConectaApp.DirImagem);
			foreach (string s in arquivosRI)
			{
				// Strips the folder and its separator, then matches the document's images, named
				// old code + "$" + original name. For example, with folder "C:\img" (6 characters)
				// and "C:\img\ABC123$1.jpg", the name "ABC123$1.jpg" matches code "ABC123".
				if (s.Substring(ConectaApp.DirImagem.Length+1, s.Length - ConectaApp.DirImagem.Length -1).IndexOf(DocAnterior + "$")	== 0)
				{
					// Keeps everything after the old code, so "ABC123$1.jpg" becomes
					// "XYZ789$1.jpg" when the code changes from ABC123 to XYZ789.
					string novoarquivo = ConectaApp.DirImagem + "\\" + txtDocumento.Text + s.Substring(ConectaApp.DirImagem.Length + 1 + DocAnterior.Length);
					System.IO.FileInfo fi = new FileInfo(s);
					// Copies with overwrite and then deletes, so an image that already has the new
					// name is replaced.
					fi.CopyTo(novoarquivo,true);	
					fi.Delete();
				}
			}

			// The image links in the assembled content name the images by the old code, as
			// "RI/<key>/<code>$<name>"; only those follow the renamed images.
			sb.Replace("/" + DocAnterior + "$", "/" + txtDocumento.Text + "$");  		

			// Renames the document file the same way AlteraPDF does, so the save writes under the
			// new code.
			txtNomeArq.Text = txtNomeArq.Text.Replace(DocAnterior, txtDocumento.Text);
		}

		private void listBoxGuias_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Items.Clear in CarregaListBoxGuias raises this event with no selection.
			if (listBoxGuias.SelectedItem != null)
				CarregaListBoxExames(listBoxGuias.SelectedItem.ToString(),_exameguia);
		}


		/// <summary>
		/// Gives the operator dialog the current guide and exam lists. Only on OK are the lists
		/// taken back from it and both boxes rebuilt; on any other result the fields keep their
		/// previous references.
		/// </summary>
		private void btnAlterarOP_Click(object sender, EventArgs e)
		{
			frmEditarGuiasExames editarOP = new frmEditarGuiasExames();
			editarOP.Guias = _numguia;
			editarOP.Exames = _exameguia;
			editarOP.ShowDialog();

			if(editarOP.DialogResult == DialogResult.OK)
			{
				_numguia = editarOP.Guias;
				_exameguia = editarOP.Exames;

				CarregaListBoxGuias(_numguia);
				// The exams box is reloaded only when at least one guide remains.
				if(_numguia.Count > 0)
				{
					CarregaListBoxExames(_numguia[0].ToString(),_exameguia);
				}
			}
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here
			// after its results have been read.
			editarOP.Dispose();
		}

		/// <summary>
		/// Runs after Load has filled txtFormatacao. A digitally signed document is closed before
		/// any edit, and because DocSalvo is still false, the main window is not refreshed.
		/// </summary>
		private void frmAlterarDoc_Shown(object sender, EventArgs e)
		{
			if (txtFormatacao.Text == "XSIGN")
			{
				MessageBox.Show("Documento assinado digitalmente não permite alteração.", "Atenção!",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				Close();
			}
		}
	}
}
