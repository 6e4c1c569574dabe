/*
 * Shows one failed-send record from the error log, lets the user correct its fields, and writes
 * the corrected document back to the client's send folder. BuscaDocumento loads the record for the
 * current sequencia through the command handler and fills the fields. It also parses the saved
 * file from the errors folder, which supplies the operator number, card, guides and exams. The
 * previous and next buttons walk the main form's list, so each step resets sequencia and reloads.
 * Corrigir must be pressed before Salvar is enabled; Salvar validates, rebuilds the file, moves it
 * and its PDF or images, and deletes the log record, after which closing refreshes the main form.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Text;

using WelteTix;
using WelteTix.Dominio;
using WelteTix.DAO;
using WelteTix.Services;

namespace Conecta
{
	public class frmLogErro : System.Windows.Forms.Form
	{
      /// <summary>
      /// Static, so the caller sets it before showing any instance; Load copies it into the window
      /// caption.
      /// </summary>
      public static string Titulo { get; set; }
      /// <summary>
      /// Document code as last loaded. SalvarDocumento compares it with the edited code to decide
      /// whether AlteraImagem must rename files from this old code to the new one.
      /// </summary>
      private string DocAnterior = "";
      /// <summary>
      /// Position in the main list of the record on screen. It starts at the main list's focused
      /// row and is moved by the navigation buttons, wrapping at either end.
      /// </summary>
      int itemIndex = 0;
      private CommandHandler _handler = new CommandHandler();
      /// <summary>
      /// Key of the error record to load. The caller sets it before the form loads, and navigation
      /// replaces it from each list item's Tag.
      /// </summary>
      public long sequencia = 0;

      /// <summary>
      /// Set only after a successful save; the Closing handler reads it to decide whether to
      /// refresh the main form.
      /// </summary>
      bool DocSalvo;
      /// <summary>
      /// Read when the form is built, so the main form instance and its list must already exist
      /// before this form is created.
      /// </summary>
      ListView lvw = Conecta.frmPrincipal.GetInstance().listView1;
      /// <summary>
      /// Holds guides and exams under entry 1; every read and write in this form goes through
      /// Get(1).
      /// </summary>
      private GuiaExameCollection ExamesGuia = new GuiaExameCollection();
      /// <summary>
      /// Filled from entry 1 by CarregaGuiasExames just before the document is rebuilt, and passed
      /// to MontaArquivo together with _exameguia.
      /// </summary>
      private ArrayList _numguia = new ArrayList();
      private ArrayList _exameguia = new ArrayList();
      /// <summary>
      /// Taken from the parsed XML document and passed back unchanged to MontaArquivo on save.
      /// </summary>
      string examesJson = "";

      private readonly System.ComponentModel.Container components = null;
      internal System.Windows.Forms.Label label3;
      internal System.Windows.Forms.TextBox txtDtReal;
      internal System.Windows.Forms.TextBox txtMsgSms;
      internal System.Windows.Forms.Label label5;
      private System.Windows.Forms.Button btnproximo;
      private System.Windows.Forms.Button btnanterior;
      private System.Windows.Forms.GroupBox groupBox1;
      internal System.Windows.Forms.Button btnAlterarOP;
      private System.Windows.Forms.ListBox listBoxExames;
      private System.Windows.Forms.ListBox listBoxGuias;
      internal System.Windows.Forms.Label label8;
      internal System.Windows.Forms.Label label16;
      internal System.Windows.Forms.TextBox txtNumCarteira;
      internal System.Windows.Forms.Label label9;
      internal System.Windows.Forms.Label label17;
      internal System.Windows.Forms.TextBox txtRegAns;
      internal System.Windows.Forms.Label Label1;
      internal System.Windows.Forms.Label Label2;
      internal System.Windows.Forms.Label lblcoddoc;
      internal System.Windows.Forms.Label Label4;
      internal System.Windows.Forms.Label lblservico;
      internal System.Windows.Forms.Label lblformatacao;
      internal System.Windows.Forms.Label Label7;
      internal System.Windows.Forms.Label lblchaveadic;
      internal System.Windows.Forms.TextBox txtErro;
      internal System.Windows.Forms.TextBox txtSenha;
      internal System.Windows.Forms.TextBox txtDocumento;
      internal System.Windows.Forms.TextBox txtTitulo;
      internal System.Windows.Forms.TextBox txtServico;
      internal System.Windows.Forms.TextBox txtChave;
      internal System.Windows.Forms.TextBox txtArq;
      internal System.Windows.Forms.Label lbltexto;
      internal System.Windows.Forms.TextBox txtFormatacao;
      internal System.Windows.Forms.Label Label10;
      internal System.Windows.Forms.Button btnCancelar;
      internal System.Windows.Forms.TextBox txtDataHora;
      internal System.Windows.Forms.Label lblchaveperm;
      internal System.Windows.Forms.TextBox txtTpUsu;
      internal System.Windows.Forms.TextBox txtNomeArq;
      internal System.Windows.Forms.Label Label12;
      internal System.Windows.Forms.TextBox txtChavesAdicionais;
      internal System.Windows.Forms.Button BtnSalvar;
      internal System.Windows.Forms.Button BtnCorrigir;

		public frmLogErro()
		{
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogErro));
         this.Label1 = new System.Windows.Forms.Label();
         this.txtErro = new System.Windows.Forms.TextBox();
         this.Label2 = new System.Windows.Forms.Label();
         this.lblcoddoc = new System.Windows.Forms.Label();
         this.Label4 = new System.Windows.Forms.Label();
         this.lblservico = new System.Windows.Forms.Label();
         this.lblformatacao = new System.Windows.Forms.Label();
         this.Label7 = new System.Windows.Forms.Label();
         this.lblchaveadic = new System.Windows.Forms.Label();
         this.txtSenha = new System.Windows.Forms.TextBox();
         this.txtDocumento = new System.Windows.Forms.TextBox();
         this.txtTitulo = new System.Windows.Forms.TextBox();
         this.txtFormatacao = new System.Windows.Forms.TextBox();
         this.txtServico = new System.Windows.Forms.TextBox();
         this.txtChave = new System.Windows.Forms.TextBox();
         this.txtArq = new System.Windows.Forms.TextBox();
         this.lbltexto = new System.Windows.Forms.Label();
         this.txtDataHora = new System.Windows.Forms.TextBox();
         this.Label10 = new System.Windows.Forms.Label();
         this.btnCancelar = new System.Windows.Forms.Button();
         this.txtTpUsu = new System.Windows.Forms.TextBox();
         this.lblchaveperm = new System.Windows.Forms.Label();
         this.txtNomeArq = new System.Windows.Forms.TextBox();
         this.Label12 = new System.Windows.Forms.Label();
         this.BtnSalvar = new System.Windows.Forms.Button();
         this.txtChavesAdicionais = new System.Windows.Forms.TextBox();
         this.BtnCorrigir = new System.Windows.Forms.Button();
         this.label3 = new System.Windows.Forms.Label();
         this.txtDtReal = new System.Windows.Forms.TextBox();
         this.txtMsgSms = new System.Windows.Forms.TextBox();
         this.label5 = new System.Windows.Forms.Label();
         this.btnproximo = new System.Windows.Forms.Button();
         this.btnanterior = new System.Windows.Forms.Button();
         this.groupBox1 = new System.Windows.Forms.GroupBox();
         this.btnAlterarOP = new System.Windows.Forms.Button();
         this.listBoxExames = new System.Windows.Forms.ListBox();
         this.listBoxGuias = new System.Windows.Forms.ListBox();
         this.label8 = new System.Windows.Forms.Label();
         this.label16 = new System.Windows.Forms.Label();
         this.txtNumCarteira = new System.Windows.Forms.TextBox();
         this.label9 = new System.Windows.Forms.Label();
         this.label17 = new System.Windows.Forms.Label();
         this.txtRegAns = new System.Windows.Forms.TextBox();
         this.groupBox1.SuspendLayout();
         this.SuspendLayout();
         // 
         // Label1
         // 
         this.Label1.AutoSize = true;
         this.Label1.BackColor = System.Drawing.Color.Transparent;
         this.Label1.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.Label1.Location = new System.Drawing.Point(8, 3);
         this.Label1.Name = "Label1";
         this.Label1.Size = new System.Drawing.Size(110, 16);
         this.Label1.TabIndex = 0;
         this.Label1.Text = "Mensagem de Erro:";
         // 
         // txtErro
         // 
         this.txtErro.BackColor = System.Drawing.SystemColors.Control;
         this.txtErro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.txtErro.ForeColor = System.Drawing.Color.Red;
         this.txtErro.Location = new System.Drawing.Point(8, 19);
         this.txtErro.Multiline = true;
         this.txtErro.Name = "txtErro";
         this.txtErro.ReadOnly = true;
         this.txtErro.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
         this.txtErro.Size = new System.Drawing.Size(488, 71);
         this.txtErro.TabIndex = 1;
         this.txtErro.TabStop = false;
         // 
         // Label2
         // 
         this.Label2.AutoSize = true;
         this.Label2.BackColor = System.Drawing.Color.Transparent;
         this.Label2.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.Label2.Location = new System.Drawing.Point(8, 95);
         this.Label2.Name = "Label2";
         this.Label2.Size = new System.Drawing.Size(45, 16);
         this.Label2.TabIndex = 2;
         this.Label2.Text = "Chave:";
         // 
         // lblcoddoc
         // 
         this.lblcoddoc.AutoSize = true;
         this.lblcoddoc.BackColor = System.Drawing.Color.Transparent;
         this.lblcoddoc.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblcoddoc.Location = new System.Drawing.Point(209, 95);
         this.lblcoddoc.Name = "lblcoddoc";
         this.lblcoddoc.Size = new System.Drawing.Size(131, 16);
         this.lblcoddoc.TabIndex = 3;
         this.lblcoddoc.Text = "Código do Documento:";
         // 
         // Label4
         // 
         this.Label4.AutoSize = true;
         this.Label4.BackColor = System.Drawing.Color.Transparent;
         this.Label4.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.Label4.Location = new System.Drawing.Point(145, 95);
         this.Label4.Name = "Label4";
         this.Label4.Size = new System.Drawing.Size(45, 16);
         this.Label4.TabIndex = 4;
         this.Label4.Text = "Senha:";
         // 
         // lblservico
         // 
         this.lblservico.AutoSize = true;
         this.lblservico.BackColor = System.Drawing.Color.Transparent;
         this.lblservico.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblservico.Location = new System.Drawing.Point(344, 95);
         this.lblservico.Name = "lblservico";
         this.lblservico.Size = new System.Drawing.Size(53, 16);
         this.lblservico.TabIndex = 5;
         this.lblservico.Text = "Serviço:";
         // 
         // lblformatacao
         // 
         this.lblformatacao.AutoSize = true;
         this.lblformatacao.BackColor = System.Drawing.Color.Transparent;
         this.lblformatacao.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblformatacao.Location = new System.Drawing.Point(515, 95);
         this.lblformatacao.Name = "lblformatacao";
         this.lblformatacao.Size = new System.Drawing.Size(74, 16);
         this.lblformatacao.TabIndex = 6;
         this.lblformatacao.Text = "Formatação:";
         // 
         // Label7
         // 
         this.Label7.AutoSize = true;
         this.Label7.BackColor = System.Drawing.Color.Transparent;
         this.Label7.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.Label7.Location = new System.Drawing.Point(8, 301);
         this.Label7.Name = "Label7";
         this.Label7.Size = new System.Drawing.Size(43, 16);
         this.Label7.TabIndex = 7;
         this.Label7.Text = "Título:";
         // 
         // lblchaveadic
         // 
         this.lblchaveadic.AutoSize = true;
         this.lblchaveadic.BackColor = System.Drawing.Color.Transparent;
         this.lblchaveadic.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblchaveadic.Location = new System.Drawing.Point(466, 133);
         this.lblchaveadic.Name = "lblchaveadic";
         this.lblchaveadic.Size = new System.Drawing.Size(108, 16);
         this.lblchaveadic.TabIndex = 8;
         this.lblchaveadic.Text = "Chaves Adicionais:";
         // 
         // txtSenha
         // 
         this.txtSenha.BackColor = System.Drawing.SystemColors.Control;
         this.txtSenha.Location = new System.Drawing.Point(145, 111);
         this.txtSenha.MaxLength = 8;
         this.txtSenha.Name = "txtSenha";
         this.txtSenha.ReadOnly = true;
         this.txtSenha.Size = new System.Drawing.Size(56, 20);
         this.txtSenha.TabIndex = 2;
         this.txtSenha.TextChanged += new System.EventHandler(this.txtSenha_TextChanged);
         // 
         // txtDocumento
         // 
         this.txtDocumento.BackColor = System.Drawing.SystemColors.Control;
         this.txtDocumento.Location = new System.Drawing.Point(209, 111);
         this.txtDocumento.MaxLength = 20;
         this.txtDocumento.Name = "txtDocumento";
         this.txtDocumento.ReadOnly = true;
         this.txtDocumento.Size = new System.Drawing.Size(128, 20);
         this.txtDocumento.TabIndex = 3;
         // 
         // txtTitulo
         // 
         this.txtTitulo.BackColor = System.Drawing.SystemColors.Control;
         this.txtTitulo.Location = new System.Drawing.Point(8, 320);
         this.txtTitulo.MaxLength = 70;
         this.txtTitulo.Name = "txtTitulo";
         this.txtTitulo.ReadOnly = true;
         this.txtTitulo.Size = new System.Drawing.Size(688, 20);
         this.txtTitulo.TabIndex = 7;
         // 
         // txtFormatacao
         // 
         this.txtFormatacao.BackColor = System.Drawing.SystemColors.Control;
         this.txtFormatacao.Location = new System.Drawing.Point(515, 111);
         this.txtFormatacao.MaxLength = 20;
         this.txtFormatacao.Name = "txtFormatacao";
         this.txtFormatacao.ReadOnly = true;
         this.txtFormatacao.Size = new System.Drawing.Size(48, 20);
         this.txtFormatacao.TabIndex = 6;
         // 
         // txtServico
         // 
         this.txtServico.BackColor = System.Drawing.SystemColors.Control;
         this.txtServico.Location = new System.Drawing.Point(345, 111);
         this.txtServico.MaxLength = 3;
         this.txtServico.Name = "txtServico";
         this.txtServico.ReadOnly = true;
         this.txtServico.Size = new System.Drawing.Size(24, 20);
         this.txtServico.TabIndex = 4;
         // 
         // txtChave
         // 
         this.txtChave.BackColor = System.Drawing.SystemColors.Control;
         this.txtChave.Location = new System.Drawing.Point(8, 111);
         this.txtChave.MaxLength = 20;
         this.txtChave.Name = "txtChave";
         this.txtChave.ReadOnly = true;
         this.txtChave.Size = new System.Drawing.Size(128, 20);
         this.txtChave.TabIndex = 1;
         // 
         // txtArq
         // 
         this.txtArq.BackColor = System.Drawing.SystemColors.Control;
         this.txtArq.Location = new System.Drawing.Point(8, 361);
         this.txtArq.Multiline = true;
         this.txtArq.Name = "txtArq";
         this.txtArq.ReadOnly = true;
         this.txtArq.ScrollBars = System.Windows.Forms.ScrollBars.Both;
         this.txtArq.Size = new System.Drawing.Size(688, 194);
         this.txtArq.TabIndex = 10;
         // 
         // lbltexto
         // 
         this.lbltexto.AutoSize = true;
         this.lbltexto.BackColor = System.Drawing.Color.Transparent;
         this.lbltexto.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lbltexto.Location = new System.Drawing.Point(8, 342);
         this.lbltexto.Name = "lbltexto";
         this.lbltexto.Size = new System.Drawing.Size(147, 16);
         this.lbltexto.TabIndex = 23;
         this.lbltexto.Text = "Conteúdo do Documento:";
         // 
         // txtDataHora
         // 
         this.txtDataHora.BackColor = System.Drawing.SystemColors.Control;
         this.txtDataHora.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.txtDataHora.ForeColor = System.Drawing.Color.Black;
         this.txtDataHora.Location = new System.Drawing.Point(515, 70);
         this.txtDataHora.Name = "txtDataHora";
         this.txtDataHora.ReadOnly = true;
         this.txtDataHora.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
         this.txtDataHora.Size = new System.Drawing.Size(111, 20);
         this.txtDataHora.TabIndex = 25;
         this.txtDataHora.TabStop = false;
         // 
         // Label10
         // 
         this.Label10.AutoSize = true;
         this.Label10.BackColor = System.Drawing.Color.Transparent;
         this.Label10.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.Label10.Location = new System.Drawing.Point(515, 51);
         this.Label10.Name = "Label10";
         this.Label10.Size = new System.Drawing.Size(117, 16);
         this.Label10.TabIndex = 24;
         this.Label10.Text = "Data e Hora do Erro:";
         // 
         // btnCancelar
         // 
         this.btnCancelar.BackColor = System.Drawing.SystemColors.ButtonFace;
         this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.btnCancelar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.btnCancelar.Location = new System.Drawing.Point(614, 570);
         this.btnCancelar.Name = "btnCancelar";
         this.btnCancelar.Size = new System.Drawing.Size(81, 25);
         this.btnCancelar.TabIndex = 12;
         this.btnCancelar.Text = "Fechar";
         this.btnCancelar.UseVisualStyleBackColor = true;
         this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
         // 
         // txtTpUsu
         // 
         this.txtTpUsu.BackColor = System.Drawing.SystemColors.Control;
         this.txtTpUsu.Location = new System.Drawing.Point(397, 111);
         this.txtTpUsu.MaxLength = 1;
         this.txtTpUsu.Name = "txtTpUsu";
         this.txtTpUsu.ReadOnly = true;
         this.txtTpUsu.Size = new System.Drawing.Size(24, 20);
         this.txtTpUsu.TabIndex = 5;
         // 
         // lblchaveperm
         // 
         this.lblchaveperm.AutoSize = true;
         this.lblchaveperm.BackColor = System.Drawing.Color.Transparent;
         this.lblchaveperm.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblchaveperm.Location = new System.Drawing.Point(397, 95);
         this.lblchaveperm.Name = "lblchaveperm";
         this.lblchaveperm.Size = new System.Drawing.Size(113, 16);
         this.lblchaveperm.TabIndex = 28;
         this.lblchaveperm.Text = "Chave Permanente?";
         // 
         // txtNomeArq
         // 
         this.txtNomeArq.BackColor = System.Drawing.SystemColors.Control;
         this.txtNomeArq.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.txtNomeArq.ForeColor = System.Drawing.Color.Black;
         this.txtNomeArq.Location = new System.Drawing.Point(515, 19);
         this.txtNomeArq.Name = "txtNomeArq";
         this.txtNomeArq.ReadOnly = true;
         this.txtNomeArq.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
         this.txtNomeArq.Size = new System.Drawing.Size(180, 20);
         this.txtNomeArq.TabIndex = 31;
         this.txtNomeArq.TabStop = false;
         // 
         // Label12
         // 
         this.Label12.AutoSize = true;
         this.Label12.BackColor = System.Drawing.Color.Transparent;
         this.Label12.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.Label12.Location = new System.Drawing.Point(515, 3);
         this.Label12.Name = "Label12";
         this.Label12.Size = new System.Drawing.Size(104, 16);
         this.Label12.TabIndex = 30;
         this.Label12.Text = "Nome do Arquivo:";
         // 
         // BtnSalvar
         // 
         this.BtnSalvar.BackColor = System.Drawing.SystemColors.ButtonFace;
         this.BtnSalvar.Enabled = false;
         this.BtnSalvar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.BtnSalvar.Location = new System.Drawing.Point(527, 570);
         this.BtnSalvar.Name = "BtnSalvar";
         this.BtnSalvar.Size = new System.Drawing.Size(81, 25);
         this.BtnSalvar.TabIndex = 11;
         this.BtnSalvar.Text = "Salvar";
         this.BtnSalvar.UseVisualStyleBackColor = true;
         this.BtnSalvar.Click += new System.EventHandler(this.BtnSalvar_Click);
         // 
         // txtChavesAdicionais
         // 
         this.txtChavesAdicionais.Location = new System.Drawing.Point(466, 150);
         this.txtChavesAdicionais.Name = "txtChavesAdicionais";
         this.txtChavesAdicionais.ReadOnly = true;
         this.txtChavesAdicionais.Size = new System.Drawing.Size(229, 20);
         this.txtChavesAdicionais.TabIndex = 8;
         // 
         // BtnCorrigir
         // 
         this.BtnCorrigir.BackColor = System.Drawing.SystemColors.ButtonFace;
         this.BtnCorrigir.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.BtnCorrigir.ForeColor = System.Drawing.Color.Black;
         this.BtnCorrigir.Location = new System.Drawing.Point(8, 570);
         this.BtnCorrigir.Name = "BtnCorrigir";
         this.BtnCorrigir.Size = new System.Drawing.Size(147, 25);
         this.BtnCorrigir.TabIndex = 36;
         this.BtnCorrigir.Text = "Corrigir arquivo";
         this.BtnCorrigir.UseVisualStyleBackColor = true;
         this.BtnCorrigir.Click += new System.EventHandler(this.BtnCorrigir_Click);
         // 
         // label3
         // 
         this.label3.AutoSize = true;
         this.label3.BackColor = System.Drawing.Color.Transparent;
         this.label3.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.label3.Location = new System.Drawing.Point(10, 134);
         this.label3.Name = "label3";
         this.label3.Size = new System.Drawing.Size(96, 16);
         this.label3.TabIndex = 37;
         this.label3.Text = "Data Realização:";
         // 
         // txtDtReal
         // 
         this.txtDtReal.BackColor = System.Drawing.SystemColors.Control;
         this.txtDtReal.Location = new System.Drawing.Point(8, 150);
         this.txtDtReal.MaxLength = 20;
         this.txtDtReal.Name = "txtDtReal";
         this.txtDtReal.ReadOnly = true;
         this.txtDtReal.Size = new System.Drawing.Size(128, 20);
         this.txtDtReal.TabIndex = 38;
         // 
         // txtMsgSms
         // 
         this.txtMsgSms.BackColor = System.Drawing.SystemColors.Control;
         this.txtMsgSms.Location = new System.Drawing.Point(145, 150);
         this.txtMsgSms.MaxLength = 20;
         this.txtMsgSms.Name = "txtMsgSms";
         this.txtMsgSms.ReadOnly = true;
         this.txtMsgSms.Size = new System.Drawing.Size(315, 20);
         this.txtMsgSms.TabIndex = 39;
         // 
         // label5
         // 
         this.label5.AutoSize = true;
         this.label5.BackColor = System.Drawing.Color.Transparent;
         this.label5.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.label5.Location = new System.Drawing.Point(147, 134);
         this.label5.Name = "label5";
         this.label5.Size = new System.Drawing.Size(81, 16);
         this.label5.TabIndex = 40;
         this.label5.Text = "Torpedo SMS:";
         // 
         // btnproximo
         // 
         this.btnproximo.Image = ((System.Drawing.Image)(resources.GetObject("btnproximo.Image")));
         this.btnproximo.Location = new System.Drawing.Point(669, 99);
         this.btnproximo.Name = "btnproximo";
         this.btnproximo.Size = new System.Drawing.Size(26, 23);
         this.btnproximo.TabIndex = 66;
         this.btnproximo.UseVisualStyleBackColor = true;
         this.btnproximo.Click += new System.EventHandler(this.btnproximo_Click);
         // 
         // btnanterior
         // 
         this.btnanterior.Image = ((System.Drawing.Image)(resources.GetObject("btnanterior.Image")));
         this.btnanterior.Location = new System.Drawing.Point(669, 70);
         this.btnanterior.Name = "btnanterior";
         this.btnanterior.Size = new System.Drawing.Size(26, 23);
         this.btnanterior.TabIndex = 65;
         this.btnanterior.UseVisualStyleBackColor = true;
         this.btnanterior.Click += new System.EventHandler(this.btnanterior_Click);
         // 
         // groupBox1
         // 
         this.groupBox1.BackColor = System.Drawing.Color.Transparent;
         this.groupBox1.Controls.Add(this.btnAlterarOP);
         this.groupBox1.Controls.Add(this.listBoxExames);
         this.groupBox1.Controls.Add(this.listBoxGuias);
         this.groupBox1.Controls.Add(this.label8);
         this.groupBox1.Controls.Add(this.label16);
         this.groupBox1.Controls.Add(this.txtNumCarteira);
         this.groupBox1.Controls.Add(this.label9);
         this.groupBox1.Controls.Add(this.label17);
         this.groupBox1.Controls.Add(this.txtRegAns);
         this.groupBox1.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.groupBox1.Location = new System.Drawing.Point(8, 178);
         this.groupBox1.Name = "groupBox1";
         this.groupBox1.Size = new System.Drawing.Size(687, 117);
         this.groupBox1.TabIndex = 67;
         this.groupBox1.TabStop = false;
         this.groupBox1.Text = "Operadora de Plano de Saúde";
         // 
         // btnAlterarOP
         // 
         this.btnAlterarOP.BackColor = System.Drawing.SystemColors.ButtonFace;
         this.btnAlterarOP.Enabled = false;
         this.btnAlterarOP.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.btnAlterarOP.Location = new System.Drawing.Point(602, 78);
         this.btnAlterarOP.Name = "btnAlterarOP";
         this.btnAlterarOP.Size = new System.Drawing.Size(70, 25);
         this.btnAlterarOP.TabIndex = 109;
         this.btnAlterarOP.Text = "&Editar";
         this.btnAlterarOP.UseVisualStyleBackColor = true;
         this.btnAlterarOP.Click += new System.EventHandler(this.btnAlterarOP_Click);
         // 
         // listBoxExames
         // 
         this.listBoxExames.BackColor = System.Drawing.SystemColors.Control;
         this.listBoxExames.FormattingEnabled = true;
         this.listBoxExames.ItemHeight = 16;
         this.listBoxExames.Location = new System.Drawing.Point(366, 36);
         this.listBoxExames.Name = "listBoxExames";
         this.listBoxExames.Size = new System.Drawing.Size(230, 68);
         this.listBoxExames.TabIndex = 113;
         // 
         // listBoxGuias
         // 
         this.listBoxGuias.BackColor = System.Drawing.SystemColors.Control;
         this.listBoxGuias.FormattingEnabled = true;
         this.listBoxGuias.ItemHeight = 16;
         this.listBoxGuias.Location = new System.Drawing.Point(164, 36);
         this.listBoxGuias.Name = "listBoxGuias";
         this.listBoxGuias.Size = new System.Drawing.Size(192, 68);
         this.listBoxGuias.TabIndex = 112;
         this.listBoxGuias.SelectedIndexChanged += new System.EventHandler(this.listBoxGuias_SelectedIndexChanged);
         // 
         // label8
         // 
         this.label8.AutoSize = true;
         this.label8.BackColor = System.Drawing.Color.Transparent;
         this.label8.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.label8.Location = new System.Drawing.Point(362, 20);
         this.label8.Name = "label8";
         this.label8.Size = new System.Drawing.Size(52, 16);
         this.label8.TabIndex = 111;
         this.label8.Text = "Exames:";
         // 
         // label16
         // 
         this.label16.AutoSize = true;
         this.label16.BackColor = System.Drawing.Color.Transparent;
         this.label16.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.label16.Location = new System.Drawing.Point(161, 20);
         this.label16.Name = "label16";
         this.label16.Size = new System.Drawing.Size(40, 16);
         this.label16.TabIndex = 109;
         this.label16.Text = "Guias:";
         // 
         // txtNumCarteira
         // 
         this.txtNumCarteira.BackColor = System.Drawing.SystemColors.Control;
         this.txtNumCarteira.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.txtNumCarteira.Location = new System.Drawing.Point(7, 79);
         this.txtNumCarteira.MaxLength = 20;
         this.txtNumCarteira.Name = "txtNumCarteira";
         this.txtNumCarteira.Size = new System.Drawing.Size(148, 21);
         this.txtNumCarteira.TabIndex = 1;
         // 
         // label9
         // 
         this.label9.AutoSize = true;
         this.label9.BackColor = System.Drawing.Color.Transparent;
         this.label9.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.label9.Location = new System.Drawing.Point(4, 20);
         this.label9.Name = "label9";
         this.label9.Size = new System.Drawing.Size(59, 16);
         this.label9.TabIndex = 107;
         this.label9.Text = "Reg. ANS:";
         // 
         // label17
         // 
         this.label17.AutoSize = true;
         this.label17.BackColor = System.Drawing.Color.Transparent;
         this.label17.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.label17.Location = new System.Drawing.Point(4, 62);
         this.label17.Name = "label17";
         this.label17.Size = new System.Drawing.Size(55, 16);
         this.label17.TabIndex = 110;
         this.label17.Text = "Carteira:";
         // 
         // txtRegAns
         // 
         this.txtRegAns.BackColor = System.Drawing.SystemColors.Control;
         this.txtRegAns.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.txtRegAns.Location = new System.Drawing.Point(7, 36);
         this.txtRegAns.MaxLength = 6;
         this.txtRegAns.Name = "txtRegAns";
         this.txtRegAns.Size = new System.Drawing.Size(103, 21);
         this.txtRegAns.TabIndex = 0;
         // 
         // frmLogErro
         // 
         this.AcceptButton = this.BtnSalvar;
         this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
         this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(224)))), ((int)(((byte)(222)))));
         this.CancelButton = this.btnCancelar;
         this.ClientSize = new System.Drawing.Size(712, 604);
         this.Controls.Add(this.groupBox1);
         this.Controls.Add(this.btnproximo);
         this.Controls.Add(this.btnanterior);
         this.Controls.Add(this.txtMsgSms);
         this.Controls.Add(this.txtDtReal);
         this.Controls.Add(this.label3);
         this.Controls.Add(this.BtnCorrigir);
         this.Controls.Add(this.txtChavesAdicionais);
         this.Controls.Add(this.txtNomeArq);
         this.Controls.Add(this.Label12);
         this.Controls.Add(this.txtTpUsu);
         this.Controls.Add(this.lblchaveperm);
         this.Controls.Add(this.txtDataHora);
         this.Controls.Add(this.Label10);
         this.Controls.Add(this.lbltexto);
         this.Controls.Add(this.txtArq);
         this.Controls.Add(this.txtChave);
         this.Controls.Add(this.txtServico);
         this.Controls.Add(this.txtFormatacao);
         this.Controls.Add(this.txtTitulo);
         this.Controls.Add(this.txtDocumento);
         this.Controls.Add(this.txtSenha);
         this.Controls.Add(this.lblchaveadic);
         this.Controls.Add(this.Label7);
         this.Controls.Add(this.lblformatacao);
         this.Controls.Add(this.lblservico);
         this.Controls.Add(this.Label4);
         this.Controls.Add(this.lblcoddoc);
         this.Controls.Add(this.Label2);
         this.Controls.Add(this.txtErro);
         this.Controls.Add(this.Label1);
         this.Controls.Add(this.BtnSalvar);
         this.Controls.Add(this.btnCancelar);
         this.Controls.Add(this.label5);
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.MinimumSize = new System.Drawing.Size(723, 622);
         this.Name = "frmLogErro";
         this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "Erros de Envio";
         this.Closing += new System.ComponentModel.CancelEventHandler(this.frmLogErro_Closing);
         this.Load += new System.EventHandler(this.frmLogErro_Load);
         this.groupBox1.ResumeLayout(false);
         this.groupBox1.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();

		}
		#endregion

      private void frmLogErro_Load(object sender, System.EventArgs e)
      {
         this.Text = Titulo;
      

        if (lvw.Items.Count > 0)
        {
            // With items present, navigation starts from the row focused in the main list. With
            // none, both buttons are hidden because there is nothing to step through.
            itemIndex = lvw.FocusedItem.Index;
        }
        else
        {
            btnanterior.Visible = false;
            btnproximo.Visible = false;
        }

        // Load ignores BuscaDocumento's result, so the form stays open even when the record is
        // missing.
        BuscaDocumento();
      }

      private bool BuscaDocumento()
      {
         try
         {
            Documento doc = new Documento();
            Comunicador com= new Comunicador(ConectaApp.AppPath, ConectaApp.ClienteAtual);
            // Variáveis para utilização na classe documento
            Erros erros = new Erros();
            
            // Runs the query through the shared handler; the result arrives in OE.erros, which is
            // null when no record matches the sequencia.
            ObterErros OE=new ObterErros(this.sequencia);
            _handler.Run(OE);

            bool retorno = false;
            string texto = "";

            erros = OE.erros;

            if (erros == null)
            {
               // Returns before any field is filled, so the fields keep the previous record's
               // values.
               MessageBox.Show("Sequencia não encontrada !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
               return false;
            }

            txtChave.Text = erros.Chave;
            txtDataHora.Text = erros.Dtenvio.ToString();
            txtDocumento.Text = erros.Numdoc;
            // Maps the stored format letter to a word: "H" shows HTML, "T" shows TEXTO, and
            // anything else is shown as stored. The shown word, not the letter, is what
            // SalvarDocumento later passes to MontaArquivo.
            if (erros.Formato == "H")
            {
               txtFormatacao.Text = "HTML";
            }
            else if (erros.Formato == "T")
            {
               txtFormatacao.Text = "TEXTO";
            }
            else
               txtFormatacao.Text = erros.Formato;

            // Placeholder that remains only when the file below cannot be read; a successful read
            // replaces it.
            txtArq.Text = "Arquivo não existe no diretório Arquivos_Errados";
            // Setting the password fires txtSenha_TextChanged, which writes N or S into txtTpUsu.
            // The assignment of the stored type a few lines below then overwrites that, so the
            // record's type wins on load.
            txtSenha.Text = erros.Senha;
            txtServico.Text = erros.Servico;
            txtTitulo.Text = erros.Titulo;
            txtTpUsu.Text = erros.Tpusua;
            txtChavesAdicionais.Text = erros.Chaveadic;
            txtErro.Text = erros.Msgerro;
            txtNomeArq.Text = erros.Arquivo;
            txtDtReal.Text = erros.DtReal;
            txtMsgSms.Text = erros.MsgSms;
            // Operator data, guides and exams come only from the file, and only an unread CP or
            // SMS record greys fields out; so each record starts empty under entry 1 and enabled,
            // and one whose file cannot be read keeps nothing of the record shown before.
            txtNumCarteira.Text = "";
            txtRegAns.Text = "";
            examesJson = "";
            ExamesGuia.Items.Add(new GuiaExame(1, new ArrayList(), new ArrayList()));
            listBoxGuias.Items.Clear();
            listBoxExames.Items.Clear();
            foreach (Control campo in new Control[] { lblcoddoc, txtDocumento, lblformatacao, txtFormatacao, lblservico,
               txtServico, lblchaveperm, txtTpUsu, lblchaveadic, txtChavesAdicionais, lbltexto, txtArq, txtMsgSms,
               txtDtReal, txtRegAns, txtNumCarteira, listBoxGuias, listBoxExames })
               campo.Enabled = true;

            // Records the code as loaded so that a later edit to it can be detected on save.
            if (txtDocumento != null)
            {
               //para corrigir a imagem relacionada ao laudo
               DocAnterior = txtDocumento.Text;
            }


            // The file is looked up under the errors folder, in a subfolder named by the record's
            // client, using the stored file name.
            string local = ConectaApp.ErradosPath + "\\" + erros.Cliente + "\\" + erros.Arquivo;

            // XML files are parsed into doc, which also carries the operator data. Other files go
            // through LeDocumento, which fills only texto, so doc keeps the values the new
            // Documento started with.
            if (ConectaApp.ehXML(local))
            {
               retorno = com.LeDocumentoXML(Comunicador.TipoLedoc.tlXML, local, ref doc);
               texto = doc.texto;
            }
            else
            {
               retorno = com.LeDocumento(local, ConectaApp.ClienteAtual.Formato, ref texto);
            }
            if (retorno)
            {
               // Dados da Operadora

               txtNumCarteira.Text = doc.carteira;
               txtRegAns.Text = doc.regans;
               examesJson = doc.examesJson;

               // Entry 1 is given the file's guide and exam lists, which btnAlterarOP and
               // SalvarDocumento later read.
               ExamesGuia.Items.Add(new GuiaExame(1, doc.numguia, doc.exameguia));
               CarregaListBoxGuias(doc.numguia);
               listBoxExames.Items.Clear();
               // Exams are shown for the first guide only; selecting another guide reloads them
               // through listBoxGuias_SelectedIndexChanged.
               if (doc.numguia.Count > 0)
                  CarregaListBoxExames(doc.numguia[0].ToString(), doc.exameguia);



               txtArq.Text = texto;
            }
            else
            {

               // The three buttons are shown even when the file cannot be read, so the record can
               // still be corrected by hand or closed.
               btnCancelar.Visible = true;
               BtnCorrigir.Visible = true;
               BtnSalvar.Visible = true;
               // For CP or SMS records with no readable file, the document, operator and content
               // fields are greyed out. Key, password, title and error text stay usable.
               if (erros.Servico == "CP" || erros.Servico == "SMS")
               {
                  lblcoddoc.Enabled = false;
                  txtDocumento.Enabled = false;
                  lblformatacao.Enabled = false;
                  txtFormatacao.Enabled = false;
                  lblservico.Enabled = false;
                  txtServico.Enabled = false;
                  lblchaveperm.Enabled = false;
                  txtTpUsu.Enabled = false;
                  lblchaveadic.Enabled = false;
                  txtChavesAdicionais.Enabled = false;
                  lbltexto.Enabled = false;
                  txtArq.Enabled = false;
                  txtMsgSms.Enabled = false;
                  txtDtReal.Enabled = false;
                  txtRegAns.Enabled = false;
                  txtNumCarteira.Enabled = false;
                  listBoxGuias.Enabled = false;
                  listBoxExames.Enabled = false;
               }
            }

            // True means the record was found, whether or not its file could be read; none of the
            // shown callers check the result.
            return true;
         }
         catch (Exception ex)
         {
            // Any exception while loading, including one from reading the file, is only shown;
            // fields already filled stay on screen.
            MessageBox.Show(ex.Message, "Erro");
            return false;
         }
      }

      private void BtnCorrigir_Click(object sender, System.EventArgs e)
      {
         HabilitaAlteracao();
      }

      /// <summary>
      /// Unlocks the editable fields and turns them white; the error text, file name and timestamp
      /// stay read-only. Save starts disabled in the designer, so this is the only path that
      /// enables it.
      /// </summary>
      private void HabilitaAlteracao()
      {
          txtChave.ReadOnly = false;
          txtChave.BackColor = Color.White;

          txtSenha.ReadOnly = false;
          txtSenha.BackColor = Color.White;

          txtDocumento.ReadOnly = false;
          txtDocumento.BackColor = Color.White;

          txtServico.ReadOnly = false;
          txtServico.BackColor = Color.White;

          txtFormatacao.ReadOnly = false;
          txtFormatacao.BackColor = Color.White;

          txtTitulo.ReadOnly = false;
          txtTitulo.BackColor = Color.White;

          txtChavesAdicionais.ReadOnly = false;
          txtChavesAdicionais.BackColor = Color.White;

          txtArq.ReadOnly = false;
          txtArq.BackColor = Color.White;

          txtTpUsu.ReadOnly = false;
          txtTpUsu.BackColor = Color.White;

          txtDtReal.ReadOnly = false;
          txtDtReal.BackColor = Color.White;

          txtMsgSms.ReadOnly = false;
          txtMsgSms.BackColor = Color.White;

          txtRegAns.ReadOnly = false;
          txtRegAns.BackColor = Color.White;

          txtNumCarteira.ReadOnly = false;
          txtNumCarteira.BackColor = Color.White;

          btnAlterarOP.Enabled = true;

          BtnSalvar.Enabled = true;
          BtnCorrigir.Enabled = true;

      }

      private void BtnSalvar_Click(object sender, System.EventArgs e)
      {
         // Nothing is written unless every check in ValidaDoc passes.
         if (ValidaDoc())
         {
            // A failed save keeps the form open; SalvarDocumento has shown the error.
            if (!SalvarDocumento())
               return;
            // Closed here, after DocSalvo is set, so Closing calls back into the main form (a
            // DialogResult on the button closes the form before this handler runs on Mono).
            DocSalvo = true;
            this.Close();
         }
      }

      /// <summary>
      /// Checks fields in a fixed order and stops at the first failure, showing its message and
      /// focusing that field. The key type must be S, N or O. S and N need a key of 3 to 20
      /// characters, and N also needs a password of 4 to 8. The code needs 3 to 20 characters, and
      /// content may be empty only for RP. A Reg. ANS needs a card and at least one guide, and a
      /// card or guide needs a Reg. ANS.
      /// </summary>
      private bool ValidaDoc()
      {
         ClientesDAO cliDao = new ClientesDAO();
         #region alterado em 03-03-2011
         // This check uppercases the type, while the next check compares it as typed, so a
         // lowercase "n" that has a password is rejected there instead.
         if (txtTpUsu.Text.ToUpper() == "N" && txtSenha.Text == "")
         {
             MessageBox.Show("Campo 'Chave Permanente' se marcado com 'N', deve conter senha.", "Alterar Documento - Erro");
             txtSenha.Focus();
             return false;
         }
         if (txtTitulo.Text == "")
         {
             MessageBox.Show("O campo Título não pode ser vazio.", "Alterar Documento - Erro");
             txtTitulo.Focus();
             return false;
         }
         if (txtTpUsu.Text != "S" && txtTpUsu.Text != "N" && txtTpUsu.Text != "O")
         {
             MessageBox.Show("O campo tipo Chave deve ser (S)im (N)ão ou (O)peradora.", "Alterar Documento - Erro");
             txtTpUsu.Focus();
             return false;
         }
         #endregion

         // Type O skips the key checks entirely.
         if (txtTpUsu.Text != "O")
         {
             if (txtChave.Text.Trim() == "")
             {
                 MessageBox.Show("O campo chave não pode ficar vazio.", "Alterar Documento - Erro");
                 txtChave.Focus();
                 return false;
             }

             if (txtChave.Text.Length > 20)
             {
                 MessageBox.Show("A chave deve ter 20 caracteres no máximo.", "Alterar Documento - Erro");
                 txtChave.Focus();
                 return false;
             }
             if (txtChave.Text.Length < 3)
             {
                 MessageBox.Show("A chave deve ter 3 caracteres no mínimo.", "Alterar Documento - Erro");
                 txtChave.Focus();
                 return false;
             }

             // Allowed characters are decided by ClientesDAO.ValidaChave; the message lists
             // letters, digits, dot, dash and underscore.
             if (!cliDao.ValidaChave(txtChave.Text))
             {
                 MessageBox.Show("A chave deve possuir apenas letras, números e os caracteres ponto (.), traço (-) e sublinhado (_).", "Alterar Documento - Erro");
                 txtChave.Focus();
                 return false;
             }
         }
         if (txtTpUsu.Text == "N")
         {
             if (txtSenha.Text.Length > 8)
             {
                 MessageBox.Show("A senha deve ter 8 caracteres no máximo.", "Alterar Documento - Erro");
                 txtSenha.Focus();
                 return false;
             }
             if (txtSenha.Text.Length < 4)
             {
                 MessageBox.Show("A senha deve ter 4 caracteres no mínimo.", "Alterar Documento - Erro");
                 txtSenha.Focus();
                 return false;
             }

             if (!cliDao.ValidaSenha(txtSenha.Text))
             {
                 MessageBox.Show("A senha deve possuir apenas letras e números.", "Alterar Documento - Erro");
                 txtSenha.Focus();
                 return false;
             }
         }

         if (txtDocumento.Text == "")
         {
            MessageBox.Show("O código do documento não pode ficar vazio.", "Alterar Documento - Erro");
            txtDocumento.Focus();
            return false;
         }

         if (txtDocumento.Text.Length > 20)
         {
            MessageBox.Show("A código do documento deve ter 20 caracteres no máximo.", "Alterar Documento - Erro");
            txtDocumento.Focus();
            return false;
         }
         if (txtDocumento.Text.Length < 3)
         {
            MessageBox.Show("A código do documento deve ter 3 caracteres no mínimo.", "Alterar Documento - Erro");
            txtDocumento.Focus();
            return false;
         }
         // RP content may be blank; every other service needs text in the content box.
         if (txtServico.Text != "RP")
         {
            if (txtArq.Text.Length == 0)
            {
               MessageBox.Show("O conteúdo do arquivo está em branco", "Alterar Documento - Erro");
               txtArq.Focus();
               return false;
            }
         }
         // The non-short-circuit & evaluates all three tests, and the block fires only when Reg.
         // ANS, card and guide list are all empty. Example: type O with only a card filled passes
         // here but fails at the Reg. ANS check below.
         if (txtTpUsu.Text == "O" && (string.IsNullOrEmpty(txtRegAns.Text) & string.IsNullOrEmpty(txtNumCarteira.Text) & listBoxGuias.Items.Count == 0))
         {
             MessageBox.Show("É obrigatório informar os Dados da Operadora para Tipo 'O'.", "Atenção!");
             txtRegAns.Focus();
             this.Cursor = Cursors.Default;
             return false;
         }

         // Example: Reg. ANS "123456" with card "C1" and no guide fails on the guide message; once
         // guide "G1" is added, it passes.
         if (!string.IsNullOrEmpty(txtRegAns.Text))
         {
             if (string.IsNullOrEmpty(txtNumCarteira.Text))
             {
                 MessageBox.Show("É obrigatório informar a Carteira para o Registro ANS.", "Atenção!");
                 txtNumCarteira.Focus();
                 this.Cursor = Cursors.Default;
                 return false;
             }
             if (listBoxGuias.Items.Count == 0)
             {
                 MessageBox.Show("É obrigatório informar a Guia quando o Registro ANS estiver preenchido.", "Atenção!");
                 txtRegAns.Focus();
                 this.Cursor = Cursors.Default;
                 return false;
             }
         }
         else
         {
             if (!string.IsNullOrEmpty(txtNumCarteira.Text))
             {
                 MessageBox.Show("É obrigatório informar o Registro ANS quando a Carteira estiver preenchida.", "Atenção!");
                 txtRegAns.Focus();
                 this.Cursor = Cursors.Default;
                 return false;
             }
             if (listBoxGuias.Items.Count > 0)
             {
                 MessageBox.Show("É obrigatório informar o Registro ANS quando a Guia estiver preenchida.", "Atenção!");
                 txtRegAns.Focus();
                 this.Cursor = Cursors.Default;
                 return false;
             }
         }

         if (!string.IsNullOrEmpty(txtNumCarteira.Text))
         {
             if (!Configuracoes.ValidaCaracterOperadora(txtNumCarteira.Text, Configuracoes.TipoCampoOper.Carteira))
             {
                 MessageBox.Show("O campo Carteira deve ser alfanumérico.", "Atenção!");
                 txtNumCarteira.Focus();
                 this.Cursor = Cursors.Default;
                 return false;
             }

         }

         if (listBoxGuias.Items.Count > 0)
         {
             for (int i = 0; i < listBoxGuias.Items.Count; i++)
             {
                 // Each guide is checked separately, and the first bad one stops validation.
                 if (!Configuracoes.ValidaCaracterOperadora(listBoxGuias.Items[i].ToString(), Configuracoes.TipoCampoOper.Guia))
                 {
                     MessageBox.Show("O campo Guia deve ser alfanumérico.", "Atenção!");
                     txtNumCarteira.Focus();
                     this.Cursor = Cursors.Default;
                     return false;
                 }
             }

         }


         return true;
      }

      /// <summary>
      /// Returns false, after showing a message, if the send folder is unset or any step throws.
      /// Steps completed before an exception, such as the written file or moved images, are not
      /// undone.
      /// </summary>
      private bool SalvarDocumento()
      {

         // Read before AlteraImagem can rename txtNomeArq, so NomeArq keeps the original file name
         // for GravaLaudo.
         string regans = txtRegAns.Text;
         string carteira = txtNumCarteira.Text;
         string DocID = string.Empty;
         string NomeArq = txtNomeArq.Text;

         StringBuilder sbDoc = new StringBuilder();
         try
         {
            // Must run before MontaArquivo so that _numguia and _exameguia hold entry 1's current
            // lists, including edits from the guides dialog.
            CarregaGuiasExames();
            Configuracoes.MontaArquivo(txtServico.Text, txtTitulo.Text, txtTpUsu.Text, txtChave.Text,
             txtSenha.Text, txtDocumento.Text, txtFormatacao.Text, txtChavesAdicionais.Text, txtArq.Text,
             "", "", "", txtDtReal.Text, regans, carteira, this._numguia, this._exameguia, ConectaApp.ClienteAtual.FlagCripto, examesJson, ref(sbDoc));

            // Checked after the content is built but before anything on disk changes.
            if (ConectaApp.ClienteAtual.DirEnvio == "")
            {
               MessageBox.Show("Para corrigir um arquivo você deve configurar um diretório de envio.", "Atenção!");
               return false;
            }

            //--- atualização da imagem
            if ((txtServico.Text == "RP" | txtServico.Text == "RI") & !(DocAnterior == txtDocumento.Text))
            {
               AlteraImagem(ref(sbDoc));
            }

            /* caso o cliente esteja trabalhando com IDInstall, o código do
             * documento vem com o IDInstall concatenado, logo, para fazer o
             * 'move' dos arquivos na hora da correção deve-se remover o
             * IDInstall do documento
             */
            DocID = txtDocumento.Text;
            if (!string.IsNullOrEmpty(ConectaApp.ClienteAtual.IdInstall))
            {
               DocID = Comunicador.RemoveIdInstall(txtDocumento.Text);
            }

            string NewFileName;
            // Uses txtNomeArq after any rename by AlteraImagem, so the new name reflects the
            // edited code.
            NewFileName = ConectaApp.GetNewFileName(txtNomeArq.Text);
            Configuracoes.GravaLaudo(ConectaApp.ClienteAtual.DirEnvio + "\\" + NewFileName, sbDoc, NomeArq);
            
            //** atualização lista arquivos errados **/
            FileInfo ArqErro = new FileInfo(ConectaApp.ErradosPath + "\\" + ConectaApp.ClienteAtual.Chave + "\\" + txtNomeArq.Text);
            ArqErro.Delete();

            // RP moves its PDF, named DocID plus ".PDF", to the image send folder, replacing any
            // file already there with that name.
            if (txtServico.Text.ToUpper() == "RP")
            {
               //** move arquivo laudo
               FileInfo ArqLaudo = new FileInfo(ConectaApp.ErradosPath + "\\" + ConectaApp.ClienteAtual.Chave + "\\" +
                   DocID + ".PDF");
               ArqLaudo.CopyTo(ConectaApp.ClienteAtual.DirEnvioImagem + "\\" + ArqLaudo.Name, true);
               ArqLaudo.Delete();
            }

            if (txtServico.Text.ToUpper() == "RI")
            {
               //** move arquivos das imagens
               string[] files = Directory.GetFiles(ConectaApp.ErradosPath +
                   "\\" + ConectaApp.ClienteAtual.Chave + "\\");
               foreach (string s in files)
               {

                  // Matches the document's images, named DocID + "$" + original name, whose
                  // uppercased path contains .GIF, .PNG or .JPG.
                  if (Path.GetFileName(s).IndexOf(DocID + "$") == 0)
                  {
                     // The extension test searches anywhere in the uppercased full path, not only
                     // at its end.
                     if (s.ToUpper().IndexOf(".GIF") != -1 | s.ToUpper().IndexOf(".PNG") != -1 |
                         s.ToUpper().IndexOf(".JPG") != -1)
                     {
                        FileInfo ArqLaudo = new FileInfo(s);
                        ArqLaudo.CopyTo(ConectaApp.ClienteAtual.DirEnvioImagem +
                            "\\" + ArqLaudo.Name, true);
                        ArqLaudo.Delete();
                     }
                  }
               }
            }

            // Deletes the log record last, only after the file and its attachments have been
            // moved.
            _handler.Run(new ExcluirErros(this.sequencia, ""));

         }
         catch (Exception ex)
         {
            MessageBox.Show(ex.Message, "Erro");
            return false;
         }
         return true;
      }

      /// <summary>
      /// Takes entry 1's current guide and exam lists for the next MontaArquivo call.
      /// </summary>
      private void CarregaGuiasExames()
      {
          _numguia = ExamesGuia.Items.Get(1).Guias;
          _exameguia = ExamesGuia.Items.Get(1).Exames;
      }


      /// <summary>
      /// _exames holds DictionaryEntry items keyed by guide number, and only values whose key text
      /// equals guide are listed. Example: entries (G1, E1), (G2, E2) and (G1, E3) with guide "G1"
      /// list E1 and E3.
      /// </summary>
      private void CarregaListBoxExames(string guia, ArrayList _exames)
      {

          listBoxExames.Items.Clear();

          foreach (DictionaryEntry valor in _exames)
          {
              if (valor.Key.ToString() == guia)
                  listBoxExames.Items.Add(valor.Value.ToString());
          }
      }

      /// <summary>
      /// Rebuilds the guide list from scratch; each element is cast to string.
      /// </summary>
      private void CarregaListBoxGuias(ArrayList _numguia)
      {
          listBoxGuias.Items.Clear();
          foreach (string guia in _numguia)
          {
              listBoxGuias.Items.Add(guia.ToString());
          }
      }
      /// <summary>
      /// Splits dadosOper on ";": the first item is RegANS, the second the carteira, and the rest are
      /// guides. Example: "123456;C1;G1;G2" gives RegANS 123456, carteira C1 and guides G1, G2.
      /// </summary>
      private void SeparaDadosOper(string dadosOper, ref string regans,
              ref string carteira, ref ArrayList guias)
      {
         ArrayList arrayRetorno = new ArrayList();
         arrayRetorno = Configuracoes.ParseToArray(dadosOper, ";");
         for (int i = 0; i < arrayRetorno.Count; i++)
         {
             if (i == 0) //regans
                 regans = arrayRetorno[i].ToString();
             else if (i == 1) //carteira
                 carteira = arrayRetorno[i].ToString();
             else
                 //Guias
                 guias.Add(arrayRetorno[i].ToString());
         }
      }
      /// <summary>
      /// Renames this document's files from DocAnterior to the edited code and rewrites RI image
      /// links. It then replaces every DocAnterior in txtNomeArq and moves the error file to that
      /// name, which SalvarDocumento uses afterwards. Example: changing the code from "ABC123" to
      /// "ABC124" turns "ABC123$foto.jpg" into "ABC124$foto.jpg", "ABC123.PDF" into "ABC124.PDF",
      /// and "ABC123_x.txt" into "ABC124_x.txt".
      /// </summary>
      private void AlteraImagem(ref StringBuilder sb)
      {

          string entityClientePath = ConectaApp.ErradosPath + "\\" + ConectaApp.ClienteAtual.Chave + "\\";
          string[] files = Directory.GetFiles(entityClientePath);
          foreach (string s in files)
          {
              // Matches the document's own files in the client folder: its PDF,
              // DocAnterior + ".PDF", and its images, DocAnterior + "$" + original name.
              string nome = Path.GetFileName(s);
              if (nome.IndexOf(DocAnterior + "$") == 0 || nome == DocAnterior + ".PDF")
              {
                  // Only the code at the start of the file name changes.
                  string newname = entityClientePath + txtDocumento.Text + nome.Substring(DocAnterior.Length);
                  FileInfo ArqLaudo = new FileInfo(s);
                  // Copying with overwrite and then deleting works as a move that replaces any
                  // file already bearing the new name.
                  ArqLaudo.CopyTo(newname, true);
                  ArqLaudo.Delete();
              }
          }
          // Only for RI does the built content carry the old code, in its image links
          // "RI/<key>/<code>$<name>", so only those are rewritten.
          if (txtServico.Text == "RI")
              sb.Replace("/" + DocAnterior + "$", "/" + txtDocumento.Text + "$");

          //arquivo corrigido
          FileInfo ArqErro = new FileInfo(ConectaApp.ErradosPath + "\\" + ConectaApp.ClienteAtual.Chave + "\\" + txtNomeArq.Text);

          //salva o novo nome na variável do nome do arquivo
          txtNomeArq.Text = txtNomeArq.Text.Replace(DocAnterior, txtDocumento.Text);

          //move o arquivo para seu diretório errado
          ArqErro.MoveTo(ConectaApp.ErradosPath + "\\" + ConectaApp.ClienteAtual.Chave + "\\" + txtNomeArq.Text);



      }

      /// <summary>
      /// Typing a password makes the type N, and clearing it makes it S, so a type O record that
      /// gets a password becomes N.
      /// </summary>
      private void txtSenha_TextChanged(object sender, System.EventArgs e)
      {
         if (txtSenha.Text != "")
         {
            txtTpUsu.Text = "N";
         }
         else
            txtTpUsu.Text = "S";
      }

      private void btnCancelar_Click(object sender, System.EventArgs e)
      {
         this.Close();
      }

      private void frmLogErro_Closing(object sender, System.ComponentModel.CancelEventArgs e)
      {
         // A close without a successful save leaves the main form alone.
         if (DocSalvo)
            Conecta.frmPrincipal.GetInstance().MostraDocumento(false);

      }

        private void btnanterior_Click(object sender, EventArgs e)
        {
            // At the first row, asks whether to wrap: Yes jumps to the last row, and No leaves the
            // current record on screen. Example: with 5 rows, stepping back from 0 goes to 4.
            if ((itemIndex - 1) < 0)
            {
                if (MessageBox.Show("Você chegou ao inicio dos registros. Deseja continuar a partir do final ?", "Atenção",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    itemIndex = lvw.Items.Count - 1;
                else
                    return;
            }
            else
                itemIndex--;
            // Moves the main list's focus to the new row as well, keeping both forms on the same
            // record.
            lvw.Items[itemIndex].Focused = true;
            // The Tag must convert to an int; it becomes the sequencia that BuscaDocumento
            // queries.
            sequencia = Convert.ToInt32(lvw.Items[itemIndex].Tag); 
            BuscaDocumento();


        }

        private void btnproximo_Click(object sender, EventArgs e)
        {
            // Example: with 5 rows, stepping forward from 4 asks first, and Yes goes to 0.
            if ((itemIndex + 1) > (lvw.Items.Count - 1))
            {
                if (MessageBox.Show("Você chegou ao final dos registros. Deseja continuar a partir do inicio ?", "Atenção",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    itemIndex = 0;
                else
                    return;
            }
            else
                itemIndex++;
            lvw.Items[itemIndex].Focused = true;
            sequencia = Convert.ToInt32(lvw.Items[itemIndex].Tag); 
            BuscaDocumento();
        }
        private void btnAlterarOP_Click(object sender, EventArgs e)
        {


            // The dialog receives entry 1's lists. Only an OK result writes the dialog's lists
            // back to entry 1 and reloads the guides and the first guide's exams.
            frmEditarGuiasExames EditarGuiaExame = new frmEditarGuiasExames();
            EditarGuiaExame.Guias = ExamesGuia.Items.Get(1).Guias;
            EditarGuiaExame.Exames = ExamesGuia.Items.Get(1).Exames;
            EditarGuiaExame.ShowDialog();
            if (EditarGuiaExame.DialogResult == DialogResult.OK)
            {
                ExamesGuia.Items.Get(1).Guias = EditarGuiaExame.Guias;
                ExamesGuia.Items.Get(1).Exames = EditarGuiaExame.Exames;


                CarregaListBoxGuias(ExamesGuia.Items.Get(1).Guias);
                if (ExamesGuia.Items.Get(1).Guias.Count > 0)
                    CarregaListBoxExames(ExamesGuia.Items.Get(1).Guias[0].ToString(), ExamesGuia.Items.Get(1).Exames);
            }
        }

        private void listBoxGuias_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null while nothing is selected, such as right after the list is
            // cleared.
            if (listBoxGuias.SelectedItem != null)
                CarregaListBoxExames(listBoxGuias.SelectedItem.ToString(), ExamesGuia.Items.Get(1).Exames);
        }
        
	}
}
