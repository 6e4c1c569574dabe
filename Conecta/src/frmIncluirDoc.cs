/*
 * Builds a dialog that composes a result document (plain text, text with images, or a PDF), checks
 * its fields and writes it as a file into ConectaApp.DirEnvio. Two combos drive the form. The
 * result-type combo (index 0 text, 1 images, 2 PDF) decides which controls are enabled and which
 * save branch runs. The user-type combo (0 patient, 1 doctor/other, 2 operator) decides which keys
 * and passwords are required. Saving runs ValidaDocumento, then SalvaDocumento, which joins the
 * extra keys, copies any attachments into ConectaApp.DirImagem, builds the content through
 * RetornaConteudoRE/RI/RP and ConvertToHTML, and passes it to GravaLaudo. Previewing runs the
 * lighter ValidaDoc and writes a temporary HTML page that it opens with Iexplore.exe.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Conecta
{
    /// <summary>
    /// Form whose control states are kept in step by the SelectedIndexChanged and CheckedChanged
    /// handlers, so the enabled fields always match the chosen result type and user type.
    /// </summary>
    public class frmIncluirDoc : Form
    {
        /// <summary>
        /// Designer container; Dispose releases it only when it was created, since no component
        /// here is added to it by InitializeComponent.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// Single DAO instance used only for its ValidaChave and ValidaSenha checks on keys, order
        /// numbers and passwords.
        /// </summary>
        private WelteTix.DAO.ClientesDAO clientesDAO = new WelteTix.DAO.ClientesDAO();
        internal ComboBox tpResultado;
        internal Label Label1;
        internal Button BtnRemover;
        internal Button BtnIncluir;
        internal TextBox txtChaveAdd;
        internal Label lblChaveAdic;
        internal ListBox lstAdicionais;
        internal TextBox txtChave;
        internal Label lblChave;
        internal TextBox txtSenha;
        internal Label lblSenha;
        internal TextBox txtOrdemServico;
        internal Label Label5;
        internal TextBox txtTitulo;
        internal Label Label7;
        internal Label Label9;
        internal OpenFileDialog LocalizaImg;
        internal Button btnLocalizar;
        internal Button btnCancelar;
        internal Button btnSalvar;
        internal Button btnVisualizar;
        internal Panel Panel1;
        internal Label Label11;
        internal RichTextBox txtArq;
        internal FontDialog FontDialog1;
        private Button btnFonte;
        private Button btnCentro;
        private Button btnEsquerda;
        private Button btnSublinhado;
        private Button btnNegrito;
        private Button btnDireita;
        private GroupBox grpAssinatura;
        internal CheckBox chkAss;
        internal RadioButton rdoCentro;
        internal RadioButton rdoDireita;
        internal RadioButton rdoEsquerda;
        internal TextBox txtNomeAss;
        internal Label lblNomeAss;
        private GroupBox grpSMS;
        internal TextBox txtMensagemSMS;
        internal TextBox txtCelular;
        internal Label lblMsgSMS;
        internal Label lblCelular;
        internal Label label12;
        internal TextBox txtRegANS;
        internal Label label13;
        internal TextBox txtNumCarteira;
        internal Label label14;
        internal ComboBox cmbTipoUsuario;
        internal Label label2;
        private GroupBox groupBox1;
        internal ListBox lstImagens;
        internal Button btnRemoverImagem;
        /// <summary>
        /// Guide numbers as strings, filled only by the guide/exam editor dialog; its count decides
        /// whether the ANS registry and card fields are required.
        /// </summary>
        private ArrayList _numguia = new ArrayList();
        /// <summary>
        /// Exams as DictionaryEntry items keyed by guide number, filled only by the guide/exam
        /// editor and sent with the guides on every save.
        /// </summary>
        private ArrayList _exameguia = new ArrayList();
        private GroupBox groupBox2;
        private Button btnEditGuiaExame;
        private Label label3;
        private ListBox lstExames;
        private ListBox lstGuias;
        /// <summary>
        /// Full path of the last file written by SalvaDocumento; empty until a save succeeds, and
        /// public so the caller can read it after the form closes.
        /// </summary>
        public string OutputFile = "";
        private Button btnItalico;

        /// <summary>
        /// Only builds the controls; the user-type items are added later in the Load handler, so
        /// both combos start with nothing selected.
        /// </summary>
        public frmIncluirDoc()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not when called from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base Form must still run on both paths to free the window handle and child
            // controls.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Creates and lays out every control and wires its events. The order of the tpResultado
        /// items fixes the indexes 0 (text), 1 (images) and 2 (PDF) that every handler compares
        /// against. MaxLength values (20 for keys and order number, 8 for password, 160 for SMS, 11
        /// for phone, 6 for ANS) cap typing before the validators run.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIncluirDoc));
            this.tpResultado = new System.Windows.Forms.ComboBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.BtnRemover = new System.Windows.Forms.Button();
            this.BtnIncluir = new System.Windows.Forms.Button();
            this.txtChaveAdd = new System.Windows.Forms.TextBox();
            this.lblChaveAdic = new System.Windows.Forms.Label();
            this.lstAdicionais = new System.Windows.Forms.ListBox();
            this.txtChave = new System.Windows.Forms.TextBox();
            this.lblChave = new System.Windows.Forms.Label();
            this.txtSenha = new System.Windows.Forms.TextBox();
            this.lblSenha = new System.Windows.Forms.Label();
            this.txtOrdemServico = new System.Windows.Forms.TextBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.txtTitulo = new System.Windows.Forms.TextBox();
            this.Label7 = new System.Windows.Forms.Label();
            this.Label9 = new System.Windows.Forms.Label();
            this.btnLocalizar = new System.Windows.Forms.Button();
            this.LocalizaImg = new System.Windows.Forms.OpenFileDialog();
            this.btnVisualizar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnSalvar = new System.Windows.Forms.Button();
            this.txtArq = new System.Windows.Forms.RichTextBox();
            this.Panel1 = new System.Windows.Forms.Panel();
            this.btnDireita = new System.Windows.Forms.Button();
            this.btnCentro = new System.Windows.Forms.Button();
            this.btnEsquerda = new System.Windows.Forms.Button();
            this.btnSublinhado = new System.Windows.Forms.Button();
            this.btnItalico = new System.Windows.Forms.Button();
            this.btnNegrito = new System.Windows.Forms.Button();
            this.btnFonte = new System.Windows.Forms.Button();
            this.Label11 = new System.Windows.Forms.Label();
            this.FontDialog1 = new System.Windows.Forms.FontDialog();
            this.grpAssinatura = new System.Windows.Forms.GroupBox();
            this.txtNomeAss = new System.Windows.Forms.TextBox();
            this.lblNomeAss = new System.Windows.Forms.Label();
            this.rdoCentro = new System.Windows.Forms.RadioButton();
            this.rdoDireita = new System.Windows.Forms.RadioButton();
            this.rdoEsquerda = new System.Windows.Forms.RadioButton();
            this.chkAss = new System.Windows.Forms.CheckBox();
            this.grpSMS = new System.Windows.Forms.GroupBox();
            this.txtMensagemSMS = new System.Windows.Forms.TextBox();
            this.txtCelular = new System.Windows.Forms.TextBox();
            this.lblMsgSMS = new System.Windows.Forms.Label();
            this.lblCelular = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtRegANS = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtNumCarteira = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cmbTipoUsuario = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lstImagens = new System.Windows.Forms.ListBox();
            this.btnRemoverImagem = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnEditGuiaExame = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.lstExames = new System.Windows.Forms.ListBox();
            this.lstGuias = new System.Windows.Forms.ListBox();
            this.Panel1.SuspendLayout();
            this.grpAssinatura.SuspendLayout();
            this.grpSMS.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tpResultado
            // 
            this.tpResultado.BackColor = System.Drawing.SystemColors.Window;
            this.tpResultado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tpResultado.Font = new System.Drawing.Font("Trebuchet MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tpResultado.Items.AddRange(new object[] {
            "Somente Texto (RE)",
            "Com Imagens (RI)",
            "Em PDF (RP)"});
            this.tpResultado.Location = new System.Drawing.Point(10, 34);
            this.tpResultado.Name = "tpResultado";
            this.tpResultado.Size = new System.Drawing.Size(124, 24);
            this.tpResultado.TabIndex = 1;
            this.tpResultado.SelectedIndexChanged += new System.EventHandler(this.tpResultado_SelectedIndexChanged);
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.BackColor = System.Drawing.Color.Transparent;
            this.Label1.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label1.Location = new System.Drawing.Point(11, 14);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(109, 16);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "Tipo de Resultado:";
            // 
            // BtnRemover
            // 
            this.BtnRemover.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            this.BtnRemover.Location = new System.Drawing.Point(651, 44);
            this.BtnRemover.Name = "BtnRemover";
            this.BtnRemover.Size = new System.Drawing.Size(65, 26);
            this.BtnRemover.TabIndex = 4;
            this.BtnRemover.Text = "Remover";
            this.BtnRemover.Click += new System.EventHandler(this.BtnRemover_Click);
            // 
            // BtnIncluir
            // 
            this.BtnIncluir.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            this.BtnIncluir.Location = new System.Drawing.Point(578, 44);
            this.BtnIncluir.Name = "BtnIncluir";
            this.BtnIncluir.Size = new System.Drawing.Size(67, 26);
            this.BtnIncluir.TabIndex = 3;
            this.BtnIncluir.Text = "Incluir";
            this.BtnIncluir.Click += new System.EventHandler(this.BtnIncluir_Click);
            // 
            // txtChaveAdd
            // 
            this.txtChaveAdd.BackColor = System.Drawing.SystemColors.Window;
            this.txtChaveAdd.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtChaveAdd.Location = new System.Drawing.Point(578, 21);
            this.txtChaveAdd.MaxLength = 20;
            this.txtChaveAdd.Name = "txtChaveAdd";
            this.txtChaveAdd.Size = new System.Drawing.Size(138, 20);
            this.txtChaveAdd.TabIndex = 2;
            this.txtChaveAdd.Text = "";
            // 
            // lblChaveAdic
            // 
            this.lblChaveAdic.AutoSize = true;
            this.lblChaveAdic.BackColor = System.Drawing.Color.Transparent;
            this.lblChaveAdic.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChaveAdic.Location = new System.Drawing.Point(575, 4);
            this.lblChaveAdic.Name = "lblChaveAdic";
            this.lblChaveAdic.Size = new System.Drawing.Size(108, 16);
            this.lblChaveAdic.TabIndex = 0;
            this.lblChaveAdic.Text = "Chaves Adicionais:";
            // 
            // lstAdicionais
            // 
            this.lstAdicionais.BackColor = System.Drawing.SystemColors.Window;
            this.lstAdicionais.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstAdicionais.ItemHeight = 18;
            this.lstAdicionais.Location = new System.Drawing.Point(578, 73);
            this.lstAdicionais.Name = "lstAdicionais";
            this.lstAdicionais.Size = new System.Drawing.Size(138, 58);
            this.lstAdicionais.TabIndex = 9;
            this.lstAdicionais.TabStop = false;
            // 
            // txtChave
            // 
            this.txtChave.BackColor = System.Drawing.SystemColors.Window;
            this.txtChave.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtChave.Location = new System.Drawing.Point(162, 21);
            this.txtChave.MaxLength = 20;
            this.txtChave.Name = "txtChave";
            this.txtChave.Size = new System.Drawing.Size(144, 21);
            this.txtChave.TabIndex = 1;
            this.txtChave.Text = "";
            // 
            // lblChave
            // 
            this.lblChave.AutoSize = true;
            this.lblChave.BackColor = System.Drawing.Color.Transparent;
            this.lblChave.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChave.Location = new System.Drawing.Point(159, 5);
            this.lblChave.Name = "lblChave";
            this.lblChave.Size = new System.Drawing.Size(45, 16);
            this.lblChave.TabIndex = 68;
            this.lblChave.Text = "Chave:";
            // 
            // txtSenha
            // 
            this.txtSenha.BackColor = System.Drawing.SystemColors.Window;
            this.txtSenha.Enabled = false;
            this.txtSenha.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSenha.Location = new System.Drawing.Point(162, 60);
            this.txtSenha.MaxLength = 8;
            this.txtSenha.Name = "txtSenha";
            this.txtSenha.Size = new System.Drawing.Size(80, 21);
            this.txtSenha.TabIndex = 5;
            this.txtSenha.Text = "";
            // 
            // lblSenha
            // 
            this.lblSenha.AutoSize = true;
            this.lblSenha.BackColor = System.Drawing.Color.Transparent;
            this.lblSenha.Enabled = false;
            this.lblSenha.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSenha.Location = new System.Drawing.Point(159, 44);
            this.lblSenha.Name = "lblSenha";
            this.lblSenha.Size = new System.Drawing.Size(45, 16);
            this.lblSenha.TabIndex = 0;
            this.lblSenha.Text = "Senha:";
            // 
            // txtOrdemServico
            // 
            this.txtOrdemServico.BackColor = System.Drawing.SystemColors.Window;
            this.txtOrdemServico.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOrdemServico.Location = new System.Drawing.Point(162, 103);
            this.txtOrdemServico.MaxLength = 20;
            this.txtOrdemServico.Name = "txtOrdemServico";
            this.txtOrdemServico.Size = new System.Drawing.Size(144, 21);
            this.txtOrdemServico.TabIndex = 6;
            this.txtOrdemServico.Text = "";
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.BackColor = System.Drawing.Color.Transparent;
            this.Label5.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label5.Location = new System.Drawing.Point(159, 84);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(109, 16);
            this.Label5.TabIndex = 76;
            this.Label5.Text = "Ordem de Serviço:";
            // 
            // txtTitulo
            // 
            this.txtTitulo.BackColor = System.Drawing.SystemColors.Window;
            this.txtTitulo.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTitulo.Location = new System.Drawing.Point(61, 297);
            this.txtTitulo.MaxLength = 70;
            this.txtTitulo.Name = "txtTitulo";
            this.txtTitulo.Size = new System.Drawing.Size(652, 20);
            this.txtTitulo.TabIndex = 12;
            this.txtTitulo.Text = "";
            // 
            // Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.BackColor = System.Drawing.Color.Transparent;
            this.Label7.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label7.Location = new System.Drawing.Point(15, 300);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(43, 16);
            this.Label7.TabIndex = 0;
            this.Label7.Text = "Título:";
            // 
            // Label9
            // 
            this.Label9.AutoSize = true;
            this.Label9.BackColor = System.Drawing.Color.Transparent;
            this.Label9.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label9.Location = new System.Drawing.Point(13, 320);
            this.Label9.Name = "Label9";
            this.Label9.Size = new System.Drawing.Size(147, 16);
            this.Label9.TabIndex = 0;
            this.Label9.Text = "Conteúdo do Documento:";
            // 
            // btnLocalizar
            // 
            this.btnLocalizar.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            this.btnLocalizar.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnLocalizar.Location = new System.Drawing.Point(344, 99);
            this.btnLocalizar.Name = "btnLocalizar";
            this.btnLocalizar.Size = new System.Drawing.Size(126, 26);
            this.btnLocalizar.TabIndex = 2;
            this.btnLocalizar.Text = "Incluir Imagem/PDF";
            this.btnLocalizar.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnLocalizar.Click += new System.EventHandler(this.btnLocalizar_Click);
            // 
            // btnVisualizar
            // 
            this.btnVisualizar.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnVisualizar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnVisualizar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVisualizar.Location = new System.Drawing.Point(236, 546);
            this.btnVisualizar.Name = "btnVisualizar";
            this.btnVisualizar.Size = new System.Drawing.Size(81, 25);
            this.btnVisualizar.TabIndex = 14;
            this.btnVisualizar.Text = "Visualizar";
            this.btnVisualizar.UseVisualStyleBackColor = true;
            this.btnVisualizar.Click += new System.EventHandler(this.btnVisualizar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancelar.Location = new System.Drawing.Point(410, 546);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(81, 25);
            this.btnCancelar.TabIndex = 16;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // btnSalvar
            // 
            this.btnSalvar.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnSalvar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSalvar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSalvar.Location = new System.Drawing.Point(323, 546);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(81, 25);
            this.btnSalvar.TabIndex = 15;
            this.btnSalvar.Text = "Salvar";
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // txtArq
            // 
            this.txtArq.BackColor = System.Drawing.SystemColors.Window;
            this.txtArq.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtArq.Location = new System.Drawing.Point(10, 338);
            this.txtArq.Name = "txtArq";
            this.txtArq.Size = new System.Drawing.Size(669, 200);
            this.txtArq.TabIndex = 13;
            this.txtArq.Text = "";
            // 
            // Panel1
            // 
            this.Panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Panel1.Controls.Add(this.btnDireita);
            this.Panel1.Controls.Add(this.btnCentro);
            this.Panel1.Controls.Add(this.btnEsquerda);
            this.Panel1.Controls.Add(this.btnSublinhado);
            this.Panel1.Controls.Add(this.btnItalico);
            this.Panel1.Controls.Add(this.btnNegrito);
            this.Panel1.Controls.Add(this.btnFonte);
            this.Panel1.Location = new System.Drawing.Point(682, 330);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(34, 215);
            this.Panel1.TabIndex = 16;
            // 
            // btnDireita
            // 
            this.btnDireita.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDireita.Image = ((System.Drawing.Image)(resources.GetObject("btnDireita.Image")));
            this.btnDireita.Location = new System.Drawing.Point(2, 182);
            this.btnDireita.Name = "btnDireita";
            this.btnDireita.Size = new System.Drawing.Size(28, 28);
            this.btnDireita.TabIndex = 6;
            this.btnDireita.TabStop = false;
            this.btnDireita.Click += new System.EventHandler(this.btnDireita_Click);
            // 
            // btnCentro
            // 
            this.btnCentro.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCentro.Image = ((System.Drawing.Image)(resources.GetObject("btnCentro.Image")));
            this.btnCentro.Location = new System.Drawing.Point(2, 152);
            this.btnCentro.Name = "btnCentro";
            this.btnCentro.Size = new System.Drawing.Size(28, 28);
            this.btnCentro.TabIndex = 5;
            this.btnCentro.TabStop = false;
            this.btnCentro.Click += new System.EventHandler(this.btnCentro_Click);
            // 
            // btnEsquerda
            // 
            this.btnEsquerda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEsquerda.Image = ((System.Drawing.Image)(resources.GetObject("btnEsquerda.Image")));
            this.btnEsquerda.Location = new System.Drawing.Point(2, 122);
            this.btnEsquerda.Name = "btnEsquerda";
            this.btnEsquerda.Size = new System.Drawing.Size(28, 28);
            this.btnEsquerda.TabIndex = 4;
            this.btnEsquerda.TabStop = false;
            this.btnEsquerda.Click += new System.EventHandler(this.btnEsquerda_Click);
            // 
            // btnSublinhado
            // 
            this.btnSublinhado.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSublinhado.Image = ((System.Drawing.Image)(resources.GetObject("btnSublinhado.Image")));
            this.btnSublinhado.Location = new System.Drawing.Point(2, 92);
            this.btnSublinhado.Name = "btnSublinhado";
            this.btnSublinhado.Size = new System.Drawing.Size(28, 28);
            this.btnSublinhado.TabIndex = 3;
            this.btnSublinhado.TabStop = false;
            this.btnSublinhado.Click += new System.EventHandler(this.btnSublinhado_Click);
            // 
            // btnItalico
            // 
            this.btnItalico.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnItalico.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnItalico.Image = ((System.Drawing.Image)(resources.GetObject("btnItalico.Image")));
            this.btnItalico.Location = new System.Drawing.Point(2, 62);
            this.btnItalico.Name = "btnItalico";
            this.btnItalico.Size = new System.Drawing.Size(28, 28);
            this.btnItalico.TabIndex = 2;
            this.btnItalico.TabStop = false;
            this.btnItalico.Click += new System.EventHandler(this.btnItalico_Click);
            // 
            // btnNegrito
            // 
            this.btnNegrito.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNegrito.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNegrito.Image = ((System.Drawing.Image)(resources.GetObject("btnNegrito.Image")));
            this.btnNegrito.Location = new System.Drawing.Point(2, 32);
            this.btnNegrito.Name = "btnNegrito";
            this.btnNegrito.Size = new System.Drawing.Size(28, 28);
            this.btnNegrito.TabIndex = 1;
            this.btnNegrito.TabStop = false;
            this.btnNegrito.Click += new System.EventHandler(this.btnNegrito_Click);
            // 
            // btnFonte
            // 
            this.btnFonte.BackColor = System.Drawing.SystemColors.Control;
            this.btnFonte.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFonte.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFonte.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnFonte.Image = ((System.Drawing.Image)(resources.GetObject("btnFonte.Image")));
            this.btnFonte.Location = new System.Drawing.Point(2, 2);
            this.btnFonte.Name = "btnFonte";
            this.btnFonte.Size = new System.Drawing.Size(28, 28);
            this.btnFonte.TabIndex = 0;
            this.btnFonte.TabStop = false;
            this.btnFonte.UseVisualStyleBackColor = false;
            this.btnFonte.Click += new System.EventHandler(this.btnFonte_Click);
            // 
            // Label11
            // 
            this.Label11.AutoSize = true;
            this.Label11.BackColor = System.Drawing.Color.Transparent;
            this.Label11.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label11.Location = new System.Drawing.Point(341, 3);
            this.Label11.Name = "Label11";
            this.Label11.Size = new System.Drawing.Size(95, 18);
            this.Label11.TabIndex = 0;
            this.Label11.Text = "Imagens / PDF :";
            // 
            // FontDialog1
            // 
            this.FontDialog1.AllowScriptChange = false;
            this.FontDialog1.AllowVerticalFonts = false;
            this.FontDialog1.ShowEffects = false;
            // 
            // grpAssinatura
            // 
            this.grpAssinatura.BackColor = System.Drawing.Color.Transparent;
            this.grpAssinatura.Controls.Add(this.txtNomeAss);
            this.grpAssinatura.Controls.Add(this.lblNomeAss);
            this.grpAssinatura.Controls.Add(this.rdoCentro);
            this.grpAssinatura.Controls.Add(this.rdoDireita);
            this.grpAssinatura.Controls.Add(this.rdoEsquerda);
            this.grpAssinatura.Controls.Add(this.chkAss);
            this.grpAssinatura.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpAssinatura.Location = new System.Drawing.Point(336, 134);
            this.grpAssinatura.Name = "grpAssinatura";
            this.grpAssinatura.Size = new System.Drawing.Size(380, 64);
            this.grpAssinatura.TabIndex = 8;
            this.grpAssinatura.TabStop = false;
            this.grpAssinatura.Text = "Assinatura";
            // 
            // txtNomeAss
            // 
            this.txtNomeAss.BackColor = System.Drawing.SystemColors.Window;
            this.txtNomeAss.Enabled = false;
            this.txtNomeAss.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNomeAss.Location = new System.Drawing.Point(233, 34);
            this.txtNomeAss.MaxLength = 20;
            this.txtNomeAss.Name = "txtNomeAss";
            this.txtNomeAss.Size = new System.Drawing.Size(133, 21);
            this.txtNomeAss.TabIndex = 4;
            this.txtNomeAss.Text = "";
            // 
            // lblNomeAss
            // 
            this.lblNomeAss.AutoSize = true;
            this.lblNomeAss.BackColor = System.Drawing.Color.Transparent;
            this.lblNomeAss.Enabled = false;
            this.lblNomeAss.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNomeAss.Location = new System.Drawing.Point(230, 13);
            this.lblNomeAss.Name = "lblNomeAss";
            this.lblNomeAss.Size = new System.Drawing.Size(122, 18);
            this.lblNomeAss.TabIndex = 102;
            this.lblNomeAss.Text = "Nome da Assinatura:";
            // 
            // rdoCentro
            // 
            this.rdoCentro.BackColor = System.Drawing.Color.Transparent;
            this.rdoCentro.Enabled = false;
            this.rdoCentro.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoCentro.Location = new System.Drawing.Point(88, 35);
            this.rdoCentro.Name = "rdoCentro";
            this.rdoCentro.Size = new System.Drawing.Size(66, 24);
            this.rdoCentro.TabIndex = 2;
            this.rdoCentro.TabStop = true;
            this.rdoCentro.Text = "Centro";
            this.rdoCentro.UseVisualStyleBackColor = false;
            // 
            // rdoDireita
            // 
            this.rdoDireita.BackColor = System.Drawing.Color.Transparent;
            this.rdoDireita.Enabled = false;
            this.rdoDireita.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoDireita.Location = new System.Drawing.Point(160, 35);
            this.rdoDireita.Name = "rdoDireita";
            this.rdoDireita.Size = new System.Drawing.Size(76, 24);
            this.rdoDireita.TabIndex = 3;
            this.rdoDireita.TabStop = true;
            this.rdoDireita.Text = "Direita";
            this.rdoDireita.UseVisualStyleBackColor = false;
            // 
            // rdoEsquerda
            // 
            this.rdoEsquerda.BackColor = System.Drawing.Color.Transparent;
            this.rdoEsquerda.Enabled = false;
            this.rdoEsquerda.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoEsquerda.Location = new System.Drawing.Point(8, 35);
            this.rdoEsquerda.Name = "rdoEsquerda";
            this.rdoEsquerda.Size = new System.Drawing.Size(82, 24);
            this.rdoEsquerda.TabIndex = 1;
            this.rdoEsquerda.TabStop = true;
            this.rdoEsquerda.Text = "Esquerda";
            this.rdoEsquerda.UseVisualStyleBackColor = false;
            // 
            // chkAss
            // 
            this.chkAss.BackColor = System.Drawing.Color.Transparent;
            this.chkAss.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAss.Location = new System.Drawing.Point(8, 15);
            this.chkAss.Name = "chkAss";
            this.chkAss.Size = new System.Drawing.Size(173, 18);
            this.chkAss.TabIndex = 0;
            this.chkAss.Text = "Incluir Assinatura Digital";
            this.chkAss.UseVisualStyleBackColor = false;
            this.chkAss.CheckedChanged += new System.EventHandler(this.chkAss_CheckedChanged);
            // 
            // grpSMS
            // 
            this.grpSMS.BackColor = System.Drawing.Color.Transparent;
            this.grpSMS.Controls.Add(this.txtMensagemSMS);
            this.grpSMS.Controls.Add(this.txtCelular);
            this.grpSMS.Controls.Add(this.lblMsgSMS);
            this.grpSMS.Controls.Add(this.lblCelular);
            this.grpSMS.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpSMS.Location = new System.Drawing.Point(10, 134);
            this.grpSMS.Name = "grpSMS";
            this.grpSMS.Size = new System.Drawing.Size(320, 64);
            this.grpSMS.TabIndex = 7;
            this.grpSMS.TabStop = false;
            this.grpSMS.Text = "Torpedo SMS";
            // 
            // txtMensagemSMS
            // 
            this.txtMensagemSMS.BackColor = System.Drawing.SystemColors.Window;
            this.txtMensagemSMS.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMensagemSMS.Location = new System.Drawing.Point(82, 34);
            this.txtMensagemSMS.MaxLength = 160;
            this.txtMensagemSMS.Name = "txtMensagemSMS";
            this.txtMensagemSMS.Size = new System.Drawing.Size(233, 21);
            this.txtMensagemSMS.TabIndex = 1;
            this.txtMensagemSMS.Text = "";
            // 
            // txtCelular
            // 
            this.txtCelular.BackColor = System.Drawing.SystemColors.Window;
            this.txtCelular.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCelular.Location = new System.Drawing.Point(5, 34);
            this.txtCelular.MaxLength = 11;
            this.txtCelular.Name = "txtCelular";
            this.txtCelular.Size = new System.Drawing.Size(75, 21);
            this.txtCelular.TabIndex = 0;
            this.txtCelular.Text = "";
            // 
            // lblMsgSMS
            // 
            this.lblMsgSMS.AutoSize = true;
            this.lblMsgSMS.BackColor = System.Drawing.Color.Transparent;
            this.lblMsgSMS.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsgSMS.Location = new System.Drawing.Point(79, 13);
            this.lblMsgSMS.Name = "lblMsgSMS";
            this.lblMsgSMS.Size = new System.Drawing.Size(67, 16);
            this.lblMsgSMS.TabIndex = 0;
            this.lblMsgSMS.Text = "Mensagem:";
            // 
            // lblCelular
            // 
            this.lblCelular.AutoSize = true;
            this.lblCelular.BackColor = System.Drawing.Color.Transparent;
            this.lblCelular.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCelular.Location = new System.Drawing.Point(6, 15);
            this.lblCelular.Name = "lblCelular";
            this.lblCelular.Size = new System.Drawing.Size(50, 16);
            this.lblCelular.TabIndex = 0;
            this.lblCelular.Text = "Celular:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(4, 22);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(79, 16);
            this.label12.TabIndex = 0;
            this.label12.Text = "Registro ANS:";
            // 
            // txtRegANS
            // 
            this.txtRegANS.BackColor = System.Drawing.SystemColors.Window;
            this.txtRegANS.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRegANS.Location = new System.Drawing.Point(86, 19);
            this.txtRegANS.MaxLength = 6;
            this.txtRegANS.Name = "txtRegANS";
            this.txtRegANS.Size = new System.Drawing.Size(88, 21);
            this.txtRegANS.TabIndex = 9;
            this.txtRegANS.Text = "";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(28, 59);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(55, 16);
            this.label13.TabIndex = 0;
            this.label13.Text = "Carteira:";
            // 
            // txtNumCarteira
            // 
            this.txtNumCarteira.BackColor = System.Drawing.SystemColors.Window;
            this.txtNumCarteira.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumCarteira.Location = new System.Drawing.Point(86, 56);
            this.txtNumCarteira.MaxLength = 20;
            this.txtNumCarteira.Name = "txtNumCarteira";
            this.txtNumCarteira.Size = new System.Drawing.Size(134, 21);
            this.txtNumCarteira.TabIndex = 10;
            this.txtNumCarteira.Text = "";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(180, 19);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(40, 16);
            this.label14.TabIndex = 0;
            this.label14.Text = "Guias:";
            // 
            // cmbTipoUsuario
            // 
            this.cmbTipoUsuario.BackColor = System.Drawing.SystemColors.Window;
            this.cmbTipoUsuario.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoUsuario.Font = new System.Drawing.Font("Trebuchet MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbTipoUsuario.Location = new System.Drawing.Point(10, 83);
            this.cmbTipoUsuario.Name = "cmbTipoUsuario";
            this.cmbTipoUsuario.Size = new System.Drawing.Size(124, 24);
            this.cmbTipoUsuario.TabIndex = 2;
            this.cmbTipoUsuario.SelectedIndexChanged += new System.EventHandler(this.cmbTipoUsuario_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(11, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 16);
            this.label2.TabIndex = 99;
            this.label2.Text = "Tipo de Usuário:";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.tpResultado);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cmbTipoUsuario);
            this.groupBox1.Controls.Add(this.Label1);
            this.groupBox1.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(4, -3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(145, 118);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // lstImagens
            // 
            this.lstImagens.BackColor = System.Drawing.SystemColors.Window;
            this.lstImagens.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstImagens.HorizontalScrollbar = true;
            this.lstImagens.ItemHeight = 18;
            this.lstImagens.Location = new System.Drawing.Point(344, 21);
            this.lstImagens.Name = "lstImagens";
            this.lstImagens.Size = new System.Drawing.Size(216, 76);
            this.lstImagens.TabIndex = 77;
            this.lstImagens.TabStop = false;
            // 
            // btnRemoverImagem
            // 
            this.btnRemoverImagem.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            this.btnRemoverImagem.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnRemoverImagem.Location = new System.Drawing.Point(476, 99);
            this.btnRemoverImagem.Name = "btnRemoverImagem";
            this.btnRemoverImagem.Size = new System.Drawing.Size(84, 26);
            this.btnRemoverImagem.TabIndex = 78;
            this.btnRemoverImagem.Text = "Remover";
            this.btnRemoverImagem.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnRemoverImagem.Click += new System.EventHandler(this.btnRemoverImagem_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.btnEditGuiaExame);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.lstExames);
            this.groupBox2.Controls.Add(this.lstGuias);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.txtRegANS);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.txtNumCarteira);
            this.groupBox2.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(10, 201);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(706, 90);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Operadora de Plano de Saúde";
            // 
            // btnEditGuiaExame
            // 
            this.btnEditGuiaExame.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            this.btnEditGuiaExame.Location = new System.Drawing.Point(625, 22);
            this.btnEditGuiaExame.Name = "btnEditGuiaExame";
            this.btnEditGuiaExame.Size = new System.Drawing.Size(67, 26);
            this.btnEditGuiaExame.TabIndex = 82;
            this.btnEditGuiaExame.Text = "Editar";
            this.btnEditGuiaExame.Click += new System.EventHandler(this.btnEditGuiaExame_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(388, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 16);
            this.label3.TabIndex = 81;
            this.label3.Text = "Exames:";
            // 
            // lstExames
            // 
            this.lstExames.BackColor = System.Drawing.SystemColors.Window;
            this.lstExames.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstExames.ItemHeight = 18;
            this.lstExames.Location = new System.Drawing.Point(444, 19);
            this.lstExames.Name = "lstExames";
            this.lstExames.Size = new System.Drawing.Size(156, 58);
            this.lstExames.TabIndex = 80;
            this.lstExames.TabStop = false;
            // 
            // lstGuias
            // 
            this.lstGuias.BackColor = System.Drawing.SystemColors.Window;
            this.lstGuias.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstGuias.ItemHeight = 18;
            this.lstGuias.Location = new System.Drawing.Point(226, 19);
            this.lstGuias.Name = "lstGuias";
            this.lstGuias.Size = new System.Drawing.Size(156, 58);
            this.lstGuias.TabIndex = 79;
            this.lstGuias.TabStop = false;
            // 
            // frmIncluirDoc
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 19);
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(((byte)(190)), ((byte)(224)), ((byte)(222)));
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(727, 574);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnRemoverImagem);
            this.Controls.Add(this.lstImagens);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblSenha);
            this.Controls.Add(this.txtSenha);
            this.Controls.Add(this.grpSMS);
            this.Controls.Add(this.grpAssinatura);
            this.Controls.Add(this.Label11);
            this.Controls.Add(this.txtOrdemServico);
            this.Controls.Add(this.Label5);
            this.Controls.Add(this.txtChave);
            this.Controls.Add(this.lblChave);
            this.Controls.Add(this.txtChaveAdd);
            this.Controls.Add(this.lblChaveAdic);
            this.Controls.Add(this.Label7);
            this.Controls.Add(this.txtTitulo);
            this.Controls.Add(this.Panel1);
            this.Controls.Add(this.txtArq);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnSalvar);
            this.Controls.Add(this.btnVisualizar);
            this.Controls.Add(this.btnLocalizar);
            this.Controls.Add(this.BtnRemover);
            this.Controls.Add(this.BtnIncluir);
            this.Controls.Add(this.lstAdicionais);
            this.Controls.Add(this.Label9);
            this.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(743, 618);
            this.MinimumSize = new System.Drawing.Size(743, 558);
            this.Name = "frmIncluirDoc";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Incluir Documento";
            this.Load += new System.EventHandler(this.frmIncluirDoc_Load);
            this.Panel1.ResumeLayout(false);
            this.grpAssinatura.ResumeLayout(false);
            this.grpAssinatura.PerformLayout();
            this.grpSMS.ResumeLayout(false);
            this.grpSMS.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Adds one attachment path to lstImagens, with the file filter chosen by result type. Only
        /// the path is stored here; the file is read or copied at save or preview time.
        /// </summary>
        private void btnLocalizar_Click(object sender, EventArgs e)
        {
            // valida se escolheu o tipo de resultado antes de incluir arquivo
            if (tpResultado.SelectedIndex == -1)
            {
                // Without a result type no filter could be chosen, so the dialog is not opened at
                // all.
                MessageBox.Show("Escolha o tipo de resultado primeiro.", "Atenção!");
                tpResultado.Focus();
                return;
            }

            LocalizaImg.Title = "Selecione o arquivo...";

            // Images mode accepts jpg, gif or png, one extension per filter entry, so the user
            // switches the filter to see other kinds.
            if (tpResultado.SelectedIndex == 1)
            {
                LocalizaImg.Filter = "Arquivo de Imagem(*.jpg)|*.jpg|Arquivo de Imagem(*.gif)|*.gif|Arquivo de Imagem(*.png)|*.png";
            }
            else if (tpResultado.SelectedIndex == 2)
            {
                // PDF mode keeps at most one file because the save branch copies only item 0. With
                // one file listed, a second click shows this message instead of opening the
                // dialog.
                if(lstImagens.Items.Count == 1)
                {
                    MessageBox.Show("Não é possivel incluir mais de uma imagem para Resultado do tipo PDF.", "Atenção!");
                    tpResultado.Focus();
                    return;
                    
                }
                LocalizaImg.Filter = "Arquivo Pdf(*.pdf)|*.pdf";

            }

            // With ShowReadOnly the dialog shows the read-only check box.
            LocalizaImg.ShowReadOnly = true;

            // A cancelled dialog leaves the list unchanged; the same file may be added more than
            // once.
            if (LocalizaImg.ShowDialog() == DialogResult.OK)
            {
                lstImagens.Items.Add(LocalizaImg.FileName);
            }
        }

        /// <summary>
        /// Adds one extra access key to lstAdicionais after the same length and character checks
        /// used for the main key. On success it clears the box for the next entry.
        /// </summary>
        private void BtnIncluir_Click(object sender, EventArgs e)
        {
            // The checks run in order and stop at the first failure, so an empty key gets the
            // empty-field message, not the length one. For example, "ab" fails the 3-character
            // minimum; "ab#c" passes length but is refused by ValidaChave.
            if (txtChaveAdd.Text == "")
            {
                MessageBox.Show("O campo chave não pode ficar vazio.", "Alterar Documento - Erro");
                txtChaveAdd.Focus();
                return;
            }
            else if (txtChaveAdd.Text.Length > 20)
            {
                MessageBox.Show("A chave de acesso deve ter 20 caracteres no máximo.", "Alterar Documento - Erro");
                txtChaveAdd.Focus();
                return;
            }
            else if (txtChaveAdd.Text.Length < 3)
            {
                MessageBox.Show("A chave de acesso deve ter 3 caracteres no mínimo.", "Alterar Documento - Erro");
                txtChaveAdd.Focus();
                return;
            }
            else if (!clientesDAO.ValidaChave(txtChaveAdd.Text))
            {
                MessageBox.Show("A chave deve possuir apenas letras, números e os caracteres ponto (.), traço (-) e sublinhado (_).", "Alterar Documento - Erro");
                txtChaveAdd.Focus();
                return;
            }

            // Duplicates are not filtered; each accepted key becomes one item and later one
            // segment in the semicolon list built by SalvaDocumento.
            lstAdicionais.Items.Add(txtChaveAdd.Text);
            // Re-enables removal, which the Load handler and the empty-list branch below disable.
            BtnRemover.Enabled = true;
            txtChaveAdd.Text = "";
        }

        /// <summary>
        /// Removes the selected extra key and disables the button once the list is empty.
        /// </summary>
        private void BtnRemover_Click(object sender, EventArgs e)
        {
            // Stops when nothing is selected, so the RemoveAt below never gets SelectedIndex -1.
            if (lstAdicionais.Items.Count > -1 && (lstAdicionais.SelectedItem == null || lstAdicionais.SelectedItem.ToString() == ""))
            {
                MessageBox.Show("Você precisa selecionar uma chave para remover!", "Erro");
                return;
            }

            // Removing by index rather than by value takes out exactly the clicked row even when
            // the same key appears twice.
            lstAdicionais.Items.RemoveAt(lstAdicionais.SelectedIndex);
            lstAdicionais.Refresh();

            // Keeps the button state in line with the list so the next click is not a no-op.
            if (lstAdicionais.Items.Count == 0)
            {
                BtnRemover.Enabled = false;
            }
        }

        /// <summary>
        /// Runs once when the form is first shown. It fills the user-type choices and starts with
        /// removal disabled because the extra-key list is empty.
        /// </summary>
        private void frmIncluirDoc_Load(object sender, EventArgs e)
        {
            // Items are appended, so calling this again would duplicate them; Load runs only once
            // per form instance.
            PreencheDDLTpusu();
            this.BtnRemover.Enabled = false;
        }

        // preenche os itens da dropdownlist do tipo de usuário
        void PreencheDDLTpusu()
        {
            // The add order defines the indexes used everywhere: 0 patient (mapped to "N" in the
            // content builders), 1 doctor/other ("S"), 2 operator ("O").
            cmbTipoUsuario.Items.Add("Paciente");
            cmbTipoUsuario.Items.Add("Médico / Outros");
            cmbTipoUsuario.Items.Add("Operadora");
        }

        /// <summary>
        /// Switches the editor between text, image and PDF modes. Each switch clears the attachment
        /// list, so files picked for one mode never carry into another.
        /// </summary>
        private void tpResultado_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Text mode turns off file picking; the signature check box is reset unchecked, which
            // through chkAss_CheckedChanged also disables and clears the name and alignment
            // controls.
            if (tpResultado.SelectedIndex == 0)
            {
                // texto                
                chkAss.Enabled = true;
                chkAss.Checked = false;
                rdoEsquerda.Enabled = false;
                rdoCentro.Enabled = false;
                rdoDireita.Enabled = false;
                btnLocalizar.Enabled = false;
                txtArq.ReadOnly = false;
                txtArq.BackColor = Color.White;
                btnVisualizar.Enabled = true;
                // Index -1, set after a save, matches no branch, so the controls keep their last
                // states.
                this.lstImagens.Items.Clear();
            }
            else if (tpResultado.SelectedIndex == 1)
            {
                // imagem                
                chkAss.Enabled = true;
                chkAss.Checked = false;
                rdoEsquerda.Enabled = false;
                rdoCentro.Enabled = false;
                rdoDireita.Enabled = false;                
                btnLocalizar.Enabled = true;
                txtArq.ReadOnly = false;
                txtArq.BackColor = Color.White;
                btnVisualizar.Enabled = true;
                this.lstImagens.Items.Clear();
            }
            else if (tpResultado.SelectedIndex == 2)
            {
                // pdf     
                txtArq.ReadOnly = true;
                // PDF mode makes the editor read-only and disables signature and preview, because
                // RetornaConteudoRP sends no text and the preview has no page to build for a PDF.
                txtArq.BackColor = SystemColors.Control;
                chkAss.Enabled = false;
                lblNomeAss.Enabled = false;
                txtNomeAss.Enabled = false;
                rdoEsquerda.Enabled = false;
                rdoCentro.Enabled = false;
                rdoDireita.Enabled = false;
                btnLocalizar.Enabled = true;
                // Preview is disabled here; VisualizaDoc still handles index 2 in case it is
                // reached.
                btnVisualizar.Enabled = false;
                this.lstImagens.Items.Clear();
            }
        }

        /// <summary>
        /// Enables the password field and its label and gives the box a white background.
        /// </summary>
        private void rdoPaciente_CheckedChanged(object sender, EventArgs e)
        {
            txtSenha.Enabled = true;
            txtSenha.BackColor = Color.White;
            lblSenha.Enabled = true;
        }

        private void rdoMedico_CheckedChanged(object sender, EventArgs e)
        {
        }

        // valida o documento antes da visualização
        private Boolean ValidaDoc()
        {
            // Lighter check used before preview: it omits the order-number character check,
            // ANS/card/guide rules and SMS rules that ValidaDocumento applies. The wait cursor set
            // here stays on when it returns true; VisualizaDoc restores it after opening the page
            // or on error.
            this.Cursor = Cursors.WaitCursor;
            #region VALIDAÇÃO

            // Every failure branch resets the cursor before returning, since the caller only
            // resets it on the success path.
            if (tpResultado.SelectedIndex == -1)
            {
                MessageBox.Show("Por favor, escolha o tipo de resultado.", "Atenção!");
                tpResultado.Focus();
                Cursor = Cursors.Default;
                return (false);
            }

            // The user-type combo gets no focus on failure; only the message is shown.
            if (cmbTipoUsuario.SelectedIndex == -1)
            {
                MessageBox.Show("Por favor, escolha do tipo de usuário.", "Atenção!");
                Cursor = Cursors.Default;
                return (false);
            }

            // Operator documents (index 2) need no user key, so the whole key block is skipped for
            // them; HabilitaOperadora has already cleared and disabled the key box.
            if (cmbTipoUsuario.SelectedIndex != 2)
            {
                if (this.txtChave.Text == "")
                {
                    MessageBox.Show("Por favor, digite uma chave de usuário.", "Atenção!");
                    this.txtChave.Focus();
                    Cursor = Cursors.Default;
                    return (false);
                }
                else if (this.txtChave.Text.Length > 20)
                {
                    MessageBox.Show("A chave de acesso deve ter 20 caracteres no máximo.", "Atenção!");
                    this.txtChave.Focus();
                    Cursor = Cursors.Default;
                    return (false);
                }
                else if (this.txtChave.Text.Length < 3)
                {
                    MessageBox.Show("A chave de acesso deve ter 3 caracteres no mínimo.", "Atenção!");
                    this.txtChave.Focus();
                    Cursor = Cursors.Default;
                    return (false);
                }
                else if (!clientesDAO.ValidaChave(this.txtChave.Text))
                {
                    MessageBox.Show("A chave de acesso deve possuir apenas letras, números e os caracteres ponto (.), traço (-) e sublinhado (_).", "Atenção!");
                    this.txtChave.Focus();
                    Cursor = Cursors.Default;
                    return (false);
                }
            }

            // Only emptiness is checked here, while ValidaDocumento also runs ValidaChave on the
            // order number before saving.
            if (txtOrdemServico.Text == "")
            {
                MessageBox.Show("Por favor, digite uma ordem de serviço.", "Atenção!");
                this.txtOrdemServico.Focus();
                Cursor = Cursors.Default;
                return (false);
            }

            if (txtTitulo.Text == "")
            {
                MessageBox.Show("Por favor, digite o título do documento.", "Atenção!");
                this.txtTitulo.Focus();
                Cursor = Cursors.Default;
                return (false);
            }

            // A password is required only for patients; doctors and operators have the box cleared
            // and disabled by the user-type handler.
            if (cmbTipoUsuario.SelectedIndex == 0)
            {
                if (this.txtSenha.Text == "")
                {
                    MessageBox.Show("Por favor, digite a senha do usuário.", "Atenção!");
                    this.txtSenha.Focus();
                    Cursor = Cursors.Default;
                    return (false);
                }
                else if (txtSenha.Text.Length > 8)
                {
                    MessageBox.Show("A senha deve ter 8 caracteres no máximo.", "Atenção");
                    this.txtSenha.Focus();
                    Cursor = Cursors.Default;
                    return (false);
                }
                else if (this.txtSenha.Text.Length < 4)
                {
                    MessageBox.Show("A senha deve ter 4 caracteres no mínimo.", "Atenção");
                    this.txtSenha.Focus();
                    Cursor = Cursors.Default;
                    return (false);
                }
                else if (!clientesDAO.ValidaSenha(this.txtSenha.Text))
                {
                    MessageBox.Show("A senha deve possuir apenas letras e números.", "Atenção!");
                    this.txtSenha.Focus();
                    Cursor = Cursors.Default;
                    return (false);
                }
            }

            // Unlike ValidaDocumento this does not test chkAss.Enabled, but the PDF handler
            // unchecks nothing, so a box left checked still demands a name and alignment here.
            if (chkAss.Checked)
            {
                if (this.txtNomeAss.Text == "")
                {
                    MessageBox.Show("Você deve digitar o nome da assinatura.", "Atenção!");
                    this.txtNomeAss.Focus();
                    Cursor = Cursors.Default;
                    return (false);
                }

                // All three radio buttons unchecked means no alignment; chkAss_CheckedChanged
                // clears them each time the box is unchecked, so a fresh check always needs a new
                // choice.
                if (rdoEsquerda.Checked == false & rdoCentro.Checked == false & rdoDireita.Checked == false)
                {
                    MessageBox.Show("Você deve escolher o alinhamento da assinatura.", "Atenção!");
                    Cursor = Cursors.Default;
                    return (false);
                }
            }
            #endregion
            // Success leaves the wait cursor active for VisualizaDoc.
            return (true);
        }

        #region SALVAR DOCUMENTO
        /// <summary>
        /// Save button: full validation first; on any failure the form stays open with the message
        /// already shown.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // ValidaDocumento shows its own message and focuses the field, so nothing more is
            // needed here.
            if (!ValidaDocumento())
            {
                return;
            }

            // SalvaDocumento catches its own exceptions, so a failed copy or write shows a message
            // instead of leaving the handler.
            SalvaDocumento();
        }

        // salva documento para envio
        private void SalvaDocumento()
        {
            // _sb is filled through ref by the RetornaConteudo method of the chosen mode and then
            // written by GravaLaudo.
            StringBuilder _sb = new StringBuilder();
            // Extra keys joined by ";" with no trailing separator; empty when the list is empty.
            string _chaves = "";

            // Any exception from file copying or writing lands in the catch below, which resets
            // the cursor and shows the message; files copied before the failure stay in place.
            try
            {
                Cursor = Cursors.WaitCursor;

                // captura chaves adicionais
                #region CHAVES ADICIONAIS
                if (lstAdicionais.Items.Count > 0)
                {
                    // The last item gets no separator. For items "abc" and "def": i=0 appends
                    // "abc;", i=1 is last and appends "def", giving "abc;def".
                    for (int i = 0; i <= lstAdicionais.Items.Count - 1; i++)
                    {
                        if (lstAdicionais.Items.Count - 1 == i)
                        {
                            _chaves = _chaves + lstAdicionais.Items[i]?.ToString();
                            continue;
                        }

                        _chaves = _chaves + lstAdicionais.Items[i]?.ToString() + ";";
                    }
                }
                #endregion

                #region SOMENTE TEXTO
                // Only one branch runs; index -1 cannot reach here because ValidaDocumento rejects
                // it.
                if (tpResultado.SelectedIndex == 0)
                {
                    #region VALIDAÇÃO
                    // The empty-content check lives here rather than in ValidaDocumento, because
                    // only the text mode requires text.
                    if (this.txtArq.Text == "")
                    {
                        MessageBox.Show("O conteúdo do documento não pode ficar em branco.", "Atenção!");
                        this.txtArq.Focus();
                        Cursor = Cursors.Default;
                        return;
                    }
                    #endregion

                    #region GERA XML E NOMENCLATURA DO ARQUIVO
                    // Builds the text result; ConvertToHTML cannot return null here since the text
                    // was just checked as non-empty.
                    RetornaConteudoRE(ref _sb, _chaves);
                    // Text results are named key-order with a dash, e.g. key K and order 123 give
                    // "K-123.XML" in the send folder.
                    OutputFile = ConectaApp.DirEnvio + "\\" + ConectaApp.Chave + "-" + this.txtOrdemServico.Text + ".XML";
                    // The client's Formato setting is passed through with the path and content.
                    WelteTix.Configuracoes.GravaLaudo(OutputFile, _sb, ConectaApp.ClienteAtual.Formato);
                    #endregion
                }
                #endregion

                #region COM IMAGENS
                else if (tpResultado.SelectedIndex == 1)
                {
                    #region VALIDAÇÃO 
                    // Images mode needs at least one attachment; the text may be empty.
                    if (this.lstImagens.Items.Count == 0)
                    {
                        MessageBox.Show("Se você escolheu tipo de resultado de IMAGEM, deve incluir uma imagem para enviar.", "Atenção!");
                        this.btnLocalizar.Focus();
                        Cursor = Cursors.Default;
                        return;
                    }
                    #endregion

                    #region COPIA A IMAGEM PARA O DIRETÓRIO DE IMAGENS E RENOMEIA
                    // Each file is copied before the XML is written, so the content never refers
                    // to an image that failed to copy.
                    foreach (Object arquivo in this.lstImagens.Items)
                    {
                        FileInfo imagem = new FileInfo(arquivo.ToString());
                        // The target is order$name, overwriting any previous copy; order 123 and
                        // "foto.jpg" give "123$foto.jpg". RetornaConteudoRI builds the same name
                        // in its src path, so both must change together.
                        imagem.CopyTo(ConectaApp.DirImagem + "\\" + this.txtOrdemServico.Text + "$" + imagem.Name, true);
                    }
                    #endregion

                    #region GERA XML E NOMENCLATURA DO ARQUIVO
                    // The RI content lists every attachment in the same order as the copy loop.
                    RetornaConteudoRI(ref _sb, _chaves);
                    // Image results use "$" between key and order (K$123.XML), unlike the dash
                    // used for text results.
                    OutputFile = ConectaApp.DirEnvio + "\\" + ConectaApp.Chave + "$" + this.txtOrdemServico.Text + ".XML";
                    WelteTix.Configuracoes.GravaLaudo(OutputFile, _sb, ConectaApp.ClienteAtual.Formato);
                    #endregion
                }
                #endregion

                #region EM PDF
                else if (tpResultado.SelectedIndex == 2)
                {
                    #region VALIDAÇÃO
                    // PDF mode needs its single file; btnLocalizar_Click limits the list to one
                    // item.
                    if (this.lstImagens.Items.Count == 0)
                    {
                        MessageBox.Show("Se você escolheu tipo de resultado PDF, deve selecionar um arquivo PDF para enviar.", "Atenção!");
                        this.btnLocalizar.Focus();
                        Cursor = Cursors.Default;
                        return;
                    }
                    #endregion

                    #region COPIA O ARQUIVO PDF PARA O DIRETÓRIO DE IMAGENS E RENOMEIA
                    // Only item 0 is used; btnLocalizar_Click stops a second PDF from being added.
                    FileInfo imagem = new FileInfo(this.lstImagens.Items[0].ToString());
                    // The PDF is renamed to the order number, e.g. order 123 becomes "123.PDF" in
                    // the image folder.
                    imagem.CopyTo(ConectaApp.DirImagem + "\\" + this.txtOrdemServico.Text + ".PDF", true);
                    #endregion

                    #region GERA XML E NOMENCLATURA DO ARQUIVO
                    // RP content carries no text body; the PDF copy is the document.
                    RetornaConteudoRP(ref _sb, _chaves);
                    // PDF results are named by order number alone (123.XML), with no key prefix.
                    OutputFile = ConectaApp.DirEnvio + "\\" + this.txtOrdemServico.Text + ".XML";
                    WelteTix.Configuracoes.GravaLaudo(OutputFile, _sb, ConectaApp.ClienteAtual.Formato);
                    #endregion
                }
                #endregion


                // Reached only when one of the three branches completed without returning early.
                Cursor = Cursors.Default;

                // "No" closes this form and returns to the main window; "Yes" keeps the form open
                // and clears it for the next document.
                if (MessageBox.Show("Arquivo salvo com sucesso! Deseja incluir outro resultado?", "Sucesso!",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No)
                {                    
                    Cursor = Cursors.WaitCursor;
                    // Closing comes first so the main form can take focus and refresh its document
                    // view afterwards.
                    this.Close();
                    frmPrincipal.GetInstance().Focus();
                    frmPrincipal.GetInstance().MostraDocumento(false);
                    Cursor = Cursors.Default;                    
                }
                else
                {
                    // Setting -1 fires tpResultado_SelectedIndexChanged, which matches no branch,
                    // so the enabled states of the mode controls are left as they were.
                    tpResultado.SelectedIndex = -1;
                    txtChave.Text = "";
                    txtOrdemServico.Text = "";
                    txtSenha.Text = "";
                    lstImagens.Items.Clear();
                    txtRegANS.Text = "";
                    // Clearing the items below is what empties this list box; the user type,
                    // signature and SMS fields are not reset and carry into the next document.
                    lstGuias.Text = "";
                    txtNumCarteira.Text = "";
                    lstAdicionais.Items.Clear();
                    lstGuias.Items.Clear();
                    lstExames.Items.Clear();
                    txtArq.Text = "";
                    txtTitulo.Text = "";
                    // Fresh lists rather than Clear, so the next editor dialog starts empty
                    // without touching the lists already passed on for this save.
                    _numguia = new ArrayList();
                    _exameguia = new ArrayList();
                }



            }
            catch (Exception ex)
            {
                // The wait cursor set at the start must be reset here, because the exception may
                // come after the copy or write has started.
                Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Erro - Incluir Documento");
            }
        }

        // valida o preechimento dos campos
        private Boolean ValidaDocumento()
        {
            #region VALIDAÇÃO

            // Full pre-save validation, in display order, stopping at the first failure with a
            // message. It returns true only when every rule below holds; unlike ValidaDoc it
            // leaves the cursor unchanged on success.
            if (tpResultado.SelectedIndex == -1)
            {
                MessageBox.Show("Por favor, escolha o tipo de resultado.", "Atenção!");
                tpResultado.Focus();
                Cursor = Cursors.Default;
                return (false);
            }

            // The user type decides below whether a key and a password are required.
            if (cmbTipoUsuario.SelectedIndex == -1)
            {
                MessageBox.Show("Por favor, escolha do tipo de usuário.", "Atenção!");
                Cursor = Cursors.Default;
                return (false);
            }

            // Same key rules as BtnIncluir_Click: 3 to 20 characters and accepted by ValidaChave;
            // skipped for operators.
            if (cmbTipoUsuario.SelectedIndex != 2)
            {
                if (this.txtChave.Text == "")
                {
                    MessageBox.Show("Por favor, digite uma chave de usuário.", "Atenção!");
                    this.txtChave.Focus();
                    Cursor = Cursors.Default;
                    return (false);
                }
                else if (this.txtChave.Text.Length > 20)
                {
                    MessageBox.Show("A chave de acesso deve ter 20 caracteres no máximo.", "Atenção!");
                    this.txtChave.Focus();
                    Cursor = Cursors.Default;
                    return (false);
                }
                else if (this.txtChave.Text.Length < 3)
                {
                    MessageBox.Show("A chave de acesso deve ter 3 caracteres no mínimo.", "Atenção!");
                    this.txtChave.Focus();
                    Cursor = Cursors.Default;
                    return (false);
                }
                else if (!clientesDAO.ValidaChave(this.txtChave.Text))
                {
                    MessageBox.Show("A chave de acesso deve possuir apenas letras, números e os caracteres ponto (.), traço (-) e sublinhado (_).", "Atenção!");
                    this.txtChave.Focus();
                    Cursor = Cursors.Default;
                    return (false);
                }
            }

            // The order number becomes part of file names, so it gets the same ValidaChave
            // character check as the keys.
            if (txtOrdemServico.Text == "")
            {
                MessageBox.Show("Por favor, digite uma ordem de serviço.", "Atenção!");
                this.txtOrdemServico.Focus();
                Cursor = Cursors.Default;
                return (false);
            }
            else if (!clientesDAO.ValidaChave(this.txtOrdemServico.Text))
            {
                // The message lists letters, digits, dot, dash and underscore as the allowed
                // characters.
                MessageBox.Show("A Codigo do Documento deve possuir apenas letras, números ou ponto (.), traço (-) e sublinhado (_).", "Atenção!");
                this.txtOrdemServico.Focus();
                Cursor = Cursors.Default;
                return (false);
            }

            #region VALIDAR E PREENCHIMENTO CAMPOS DA OPERADORA DE PLANOS DE SAÚDE
            // The ANS registry, card and guides form a set: with a registry filled, both card and
            // at least one guide are required; with it empty, neither may be given.
            if (!string.IsNullOrEmpty(txtRegANS.Text))
            {
                // Registry characters are checked by StringSuporte.ValidaCaracter; its message
                // asks for letters or digits only.
                if (!WelteTix.StringSuporte.ValidaCaracter(txtRegANS.Text))
                {
                    MessageBox.Show("A Registro ANS deve possuir apenas letras ou números.", "Atenção!");
                    txtRegANS.Focus();
                    Cursor = Cursors.Default;
                    return (false);
                }

                // Card is mandatory alongside a registry; its characters are checked further
                // below.
                if (string.IsNullOrEmpty(txtNumCarteira.Text))
                {
                    MessageBox.Show("É obrigatório informar a Carteira para o Registro ANS.", "Atenção!");
                    txtNumCarteira.Focus();
                    Cursor = Cursors.Default;
                    return (false);
                }

                // The count of _numguia decides, not lstGuias, since the list box only mirrors
                // what the editor dialog returned.
                if (this._numguia.Count == 0)
                {
                    MessageBox.Show("É obrigatório informar a Guia para o Registro ANS.", "Atenção!");
                    this.lstGuias.Focus();
                    Cursor = Cursors.Default;
                    return (false);
                }
            }
            else
            {
                // Empty registry branch: a filled card or any guide is refused, pointing the user
                // back to the registry field.
                if (!string.IsNullOrEmpty(txtNumCarteira.Text))
                {
                    MessageBox.Show("É obrigatório informar o Registro ANS quando a Carteira estiver preenchida.", "Atenção!");
                    txtRegANS.Focus();
                    Cursor = Cursors.Default;
                    return (false);
                }

                if (this._numguia.Count > 0)
                {
                    MessageBox.Show("É obrigatório informar o Registro ANS quando a Guia estiver preenchida.", "Atenção!");
                    txtRegANS.Focus();
                    Cursor = Cursors.Default;
                    return (false);
                }
            }

            // Card contents are checked by ValidaCaracterOperadora with the Carteira field type;
            // its message asks for alphanumeric characters.
            if (!string.IsNullOrEmpty(txtNumCarteira.Text))
            {
                if (!WelteTix.Configuracoes.ValidaCaracterOperadora(txtNumCarteira.Text, WelteTix.Configuracoes.TipoCampoOper.Carteira))
                {
                    MessageBox.Show("O campo Carteira deve ser alfanumérico.", "Atenção!");
                    this.txtNumCarteira.Focus();
                    Cursor = Cursors.Default;
                    return (false);
                }
            }

            // The registry block above already returns false when guides exist without registry or
            // card, so these two checks only repeat that rule; the per-guide character check is
            // new.
            if (this._numguia.Count > 0)
            {
                if (string.IsNullOrEmpty(txtRegANS.Text))
                {
                    MessageBox.Show("É obrigatório informar o Registro ANS quando a Guia estiver preenchida.", "Atenção!");
                    txtRegANS.Focus();
                    Cursor = Cursors.Default;
                    return (false);
                }

                if (string.IsNullOrEmpty(txtNumCarteira.Text))
                {
                    MessageBox.Show("É obrigatório informar a Carteira quando a Guia estiver preenchida.", "Atenção!");
                    txtNumCarteira.Focus();
                    Cursor = Cursors.Default;
                    return (false);
                }

                // Each displayed guide is checked with the Guia field type; lstGuias holds the
                // same strings as _numguia after CarregaListBoxGuias.
                foreach (var item in this.lstGuias.Items)
                {
                    if (!WelteTix.Configuracoes.ValidaCaracterOperadora(item.ToString(), WelteTix.Configuracoes.TipoCampoOper.Guia))
                    {
                        MessageBox.Show("O campo Guia deve ser alfanumérico.", "Atenção!");
                        txtNumCarteira.Focus();
                        Cursor = Cursors.Default;
                        return (false);
                    }
                }
            }
            #endregion

            // The title is required for every result type and user type.
            if (this.txtTitulo.Text == "")
            {
                MessageBox.Show("Por favor, digite o título do documento.", "Atenção!");
                this.txtTitulo.Focus();
                Cursor = Cursors.Default;
                return (false);
            }


            #region VALIDAÇÃO TORPEDO SMS
            // A phone number needs a non-blank message; a message made of spaces counts as empty
            // after Trim.
            if (this.txtCelular.Text != string.Empty)
            {
                if (string.IsNullOrEmpty(this.txtMensagemSMS.Text.Trim()))
                {
                    MessageBox.Show("Por favor, informe a mensagem que será enviada para o celular.", "Atenção!");
                    return (false);
                }
            }

            // The limit is 128 trimmed characters, below the 160 that the text box allows, so e.g.
            // 140 letters can be typed but not saved.
            if (this.txtMensagemSMS.Text.Trim().Length > 128)
            {
                MessageBox.Show("A mensagem não pode conter mais de 128 caracteres.", "Atenção");
                this.txtMensagemSMS.Focus();
                return (false);
            }

            // Receives the converted text from IdentificaCaracteresSMS; only the bool result is
            // used here.
            string _strFinal = "";

            // Runs even when the message is empty; a rejection means accents or special
            // characters, per the message shown.
            if (!WelteTix.Configuracoes.IdentificaCaracteresSMS(this.txtMensagemSMS.Text, ref _strFinal))
            {
                MessageBox.Show("A mensagem não pode conter acentos ou caracteres especiais.", "Atenção");
                this.txtMensagemSMS.Focus();
                return (false);
            }

            // The reverse pairing: a message needs a non-blank phone. Together with the check
            // above, both or neither must be filled.
            if (this.txtMensagemSMS.Text != string.Empty)
            {
                if (string.IsNullOrEmpty(this.txtCelular.Text.Trim()))
                {
                    MessageBox.Show("Por favor, informe o celular que receberá a mensagem.", "Atenção!");
                    return (false);
                }
            }
            #endregion

            // Patient password rules: 4 to 8 characters and accepted by ValidaSenha, whose message
            // asks for letters and digits only.
            if (cmbTipoUsuario.SelectedIndex == 0)
            {
                if (this.txtSenha.Text == "")
                {
                    MessageBox.Show("Por favor, digite a senha do usuário.", "Atenção!");
                    this.txtSenha.Focus();
                    Cursor = Cursors.Default;
                    return (false);
                }
                else if (txtSenha.Text.Length > 8)
                {
                    MessageBox.Show("A senha deve ter 8 caracteres no máximo.", "Atenção");
                    this.txtSenha.Focus();
                    Cursor = Cursors.Default;
                    return (false);
                }
                else if (this.txtSenha.Text.Length < 4)
                {
                    MessageBox.Show("A senha deve ter 4 caracteres no mínimo.", "Atenção");
                    this.txtSenha.Focus();
                    Cursor = Cursors.Default;
                    return (false);
                }
                else if (!clientesDAO.ValidaSenha(this.txtSenha.Text))
                {
                    MessageBox.Show("A senha deve possuir apenas letras e números.", "Atenção!");
                    this.txtSenha.Focus();
                    Cursor = Cursors.Default;
                    return (false);
                }
            }

            // The Enabled test skips the signature rules while the check box is disabled (PDF
            // mode), even if it was left checked.
            if (chkAss.Enabled && chkAss.Checked)
            {
                if (this.txtNomeAss.Text == "")
                {
                    MessageBox.Show("Você deve digitar o nome da assinatura.", "Atenção!");
                    this.txtNomeAss.Focus();
                    Cursor = Cursors.Default;
                    return (false);
                }

                // The single & evaluates all three comparisons; with bool operands the result is
                // the same as &&.
                if (rdoEsquerda.Checked == false & rdoCentro.Checked == false & rdoDireita.Checked == false)
                {
                    MessageBox.Show("Você deve escolher o alinhamento da assinatura.", "Atenção!");
                    Cursor = Cursors.Default;
                    return (false);
                }
            }

            #endregion
            // Reaching here means every rule passed; the cursor is left as the caller set it.
            return (true);
        }

        /// <summary>
        /// Returns false on the first character outside ASCII letters and digits; an empty string
        /// returns true because the loop never runs.
        /// </summary>
        private bool ValidaCaracterOperadoraCarteira(string texto)
        {
            try
            {
                foreach (char c in texto)
                {
                    // Accented letters such as "ç" are not in the list, so they are rejected.
                    if ("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz1234567890".IndexOf(c) == -1)
                        return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // The original exception text is kept in the new message.
                throw new Exception("Erro ValidarCaracterOperadora :" + ex.Message);
            }

        }
        #region CRIA OS XMLs
        /// <summary>
        /// Builds the text-result ("RE", type "HTML") payload: the RTF editor converted to HTML
        /// inside a pre block, plus an optional signature image, then all form fields handed to
        /// MontaArquivo, which fills sb through ref.
        /// </summary>
        void RetornaConteudoRE(ref StringBuilder sb, string chaves)
        {
            // Content type label passed with the payload; RI uses "IMG" and RP "PDF".
            string _strTipo = "HTML";
            string _TipoUsu = "";
            string _strConteudo = "";

            // mostra o tipo do usuário
            if (cmbTipoUsuario.SelectedIndex == 0)
            {
                // User-type codes: 0 patient "N", 1 doctor/other "S", 2 operator "O"; index -1
                // would leave it empty, but both validators reject that.
                _TipoUsu = "N";
            }
            else if (cmbTipoUsuario.SelectedIndex == 1)
            {
                _TipoUsu = "S";
            }
            else if (cmbTipoUsuario.SelectedIndex == 2)
            {
                _TipoUsu = "O";
            }

            // The pre block keeps line breaks and spacing from the editor, since ConvertToHTML
            // emits the text's own newlines rather than br tags.
            _strConteudo = "<pre>\n";
            _strConteudo = _strConteudo + ConvertToHTML(this.txtArq);
            _strConteudo = _strConteudo + "</pre>\n";

            if (this.chkAss.Checked == true)
            {
                if (rdoEsquerda.Checked)
                {
                    // The signature image is referenced as ass/key-name, e.g. key K and name "DrA"
                    // give src 'ass/K-DrA'; no file is copied for it here.
                    _strConteudo = _strConteudo + "<div align='left'><img src='ass/" + ConectaApp.Chave + "-" + this.txtNomeAss.Text + "'></div>";
                }
                else if (rdoCentro.Checked)
                {
                    _strConteudo = _strConteudo + "<div align='center'><img src='ass/" + ConectaApp.Chave + "-" + this.txtNomeAss.Text + "'></div>";
                }
                else if (rdoDireita.Checked)
                {
                    _strConteudo = _strConteudo + "<div align='right'><img src='ass/" + ConectaApp.Chave + "-" + this.txtNomeAss.Text + "'></div>";
                }

                // Trailing newline after the signature block, added only when a signature was
                // included.
                _strConteudo = _strConteudo + "\n";
            }

            // Argument order must match MontaArquivo's parameters: code, title, user type, key,
            // password, order, content type, extra keys, content, phone, SMS text, then the fixed
            // "O" and "", ANS registry, card, guide and exam lists, the client's crypto flag,
            // null, and the ref builder.
            WelteTix.Configuracoes.MontaArquivo("RE", this.txtTitulo.Text, _TipoUsu, this.txtChave.Text, this.txtSenha.Text,
                this.txtOrdemServico.Text, _strTipo, chaves, _strConteudo, this.txtCelular.Text, this.txtMensagemSMS.Text,
    "O", "", this.txtRegANS.Text, this.txtNumCarteira.Text, this._numguia, this._exameguia, ConectaApp.ClienteAtual.FlagCripto, null, ref sb);
        }
        /// <summary>
        /// Image-result ("RI") payload: same as RE, with one centred img tag per attachment added
        /// after the text and before the signature.
        /// </summary>
        void RetornaConteudoRI(ref StringBuilder sb, string chaves)
        {
            string _strTipo = "IMG";
            string _TipoUsu = "";
            string _strConteudo = "";

            // mostra o tipo do usuário
            if (cmbTipoUsuario.SelectedIndex == 0)
            {
                // Same user-type mapping as RetornaConteudoRE.
                _TipoUsu = "N";
            }
            else if (cmbTipoUsuario.SelectedIndex == 1)
            {
                _TipoUsu = "S";
            }
            else if (cmbTipoUsuario.SelectedIndex == 2)
            {
                _TipoUsu = "O";
            }

            // Text is optional in this mode; an empty editor makes ConvertToHTML return null,
            // which concatenates as empty between the pre tags.
            _strConteudo = "<pre>\n";
            _strConteudo = _strConteudo + ConvertToHTML(this.txtArq);
            _strConteudo = _strConteudo + "</pre>\n";

            if (this.lstImagens.Items.Count > 0)
            {
                foreach (Object arquivo in this.lstImagens.Items)
                {
                    FileInfo imagem = new FileInfo(arquivo.ToString());
                    // src must match the name SalvaDocumento copied to: key K, order 123 and
                    // "foto.jpg" give 'RI/K/123$foto.jpg'.
                    _strConteudo = _strConteudo + "<center><img name=\"imgRI\" src='RI/" + ConectaApp.Chave + "/" + this.txtOrdemServico.Text + "$" + imagem.Name + "' width ='100%'></center><br/>";
                    imagem = null;
                }
            }

            if (this.chkAss.Checked == true)
            {
                if (rdoEsquerda.Checked)
                {
                    _strConteudo = _strConteudo + "<div align='left'><img src='ass/" + ConectaApp.Chave + "-" + this.txtNomeAss.Text + "'></div>";
                }
                else if (rdoCentro.Checked)
                {
                    _strConteudo = _strConteudo + "<div align='center'><img src='ass/" + ConectaApp.Chave + "-" + this.txtNomeAss.Text + "'></div>";
                }
                else if (rdoDireita.Checked)
                {
                    _strConteudo = _strConteudo + "<div align='right'><img src='ass/" + ConectaApp.Chave + "-" + this.txtNomeAss.Text + "'></div>";
                }

                _strConteudo = _strConteudo + "\n";
            }

            WelteTix.Configuracoes.MontaArquivo("RI", this.txtTitulo.Text, _TipoUsu, this.txtChave.Text, this.txtSenha.Text,
         this.txtOrdemServico.Text, _strTipo, chaves, _strConteudo, this.txtCelular.Text, this.txtMensagemSMS.Text,
        "O", "", this.txtRegANS.Text, this.txtNumCarteira.Text, this._numguia, this._exameguia, ConectaApp.ClienteAtual.FlagCripto, null, ref sb);
        }
        /// <summary>
        /// PDF-result ("RP") payload: only fields and keys; content stays empty because the PDF
        /// file itself is the document.
        /// </summary>
        void RetornaConteudoRP(ref StringBuilder sb, string chaves)
        {
            string _strTipo = "PDF";
            string _TipoUsu = "";
            string _strConteudo = "";

            // mostra o tipo do usuário
            if (cmbTipoUsuario.SelectedIndex == 0)
            {
                // Same user-type mapping as the other builders; the operator code "O" is also how
                // MontaArquivo receives operator results.
                _TipoUsu = "N";
            }
            else if (cmbTipoUsuario.SelectedIndex == 1)
            {
                _TipoUsu = "S";
            }
            else if (cmbTipoUsuario.SelectedIndex == 2)
            {
                _TipoUsu = "O";
            }

            // Same argument layout as the RE and RI calls, with an empty content string.
            WelteTix.Configuracoes.MontaArquivo("RP", this.txtTitulo.Text, _TipoUsu, this.txtChave.Text, this.txtSenha.Text,
            this.txtOrdemServico.Text, _strTipo, chaves, _strConteudo, this.txtCelular.Text, this.txtMensagemSMS.Text,
            "O", "", this.txtRegANS.Text, this.txtNumCarteira.Text,this._numguia, this._exameguia, ConectaApp.ClienteAtual.FlagCripto, null, ref sb);



        }
        #endregion
        #endregion

        /// <summary>
        /// Converter um objeto RichTextBox em HTML.
        /// </summary>
        public string ConvertToHTML(RichTextBox Box)
        {
            // Walks the box one character at a time, opening tags only where a character's font,
            // colour, alignment, bold, italic or underline differs from the previous one. Example:
            // "ab" with only "b" bold gives span, div align, "a", "<b>b", then
            // "</b></div></span>". The font size is rounded to whole points, so 8.25 prints as
            // 8pt.
            String StrRet = "";
            //fontcolors - store current font colour of tag 
            String fntcolstr;
            //Other - store current font style of tag 
            Boolean Bold, Italic, Underline;
            // font
            String strFont;

            String _strAlinha = "";
            String _strAlAText = "";

            // SavStart and SavLength feed the Select call at the end.
            int SavStart = 0, SavLength = Box.TextLength;

            // se RTB vazia, retorna null
            if (Box.Text.Length == 0) { return null; }
            //Prepara para pegar as propriedades do primeiro caracter
            Box.Select(0, 1);
            //captura a cor da fonte do primeiro caracter
            fntcolstr = Box.SelectionColor.ToKnownColor().ToString();

            //Captura estado Bold do primeiro caracter
            Bold = Box.SelectionFont.Bold;

            //Captura estado Italic do primeiro caracter
            Italic = Box.SelectionFont.Italic;

            //Captura estado Underline do primeiro caracter
            Underline = Box.SelectionFont.Underline;

            //Captura a fonte do primeiro caracter
            strFont = Box.SelectionFont.FontFamily.Name; Decimal fontSize = Convert.ToDecimal(Box.SelectionFont.Size);

            // alinhamentos
            _strAlinha = Box.SelectionAlignment.ToString();
            // _strAlAText holds the alignment of the previous character; a change opens a new div
            // in the loop.
            _strAlAText = Box.SelectionAlignment.ToString();


            //converte cor para HTML e a adiciona no tag de abertura
            StrRet = StrRet + "<span style=\"font-family: " + strFont + "; font-size: " + Convert.ToInt32(fontSize).ToString() + "pt; color: " + fntcolstr + "\">";

            // converte alinhamento
            if (_strAlinha.ToUpper() == "CENTER")
            {
                // Exactly one div is opened before the text, matching the single "</div>" added at
                // the end.
                StrRet = StrRet + "<div align='center'>";
                _strAlAText = _strAlinha;
            }
            else if (_strAlinha.ToUpper() == "LEFT")
            {
                StrRet = StrRet + "<div align='left'>";
                _strAlAText = _strAlinha;
            }
            else if (_strAlinha.ToUpper() == "RIGHT")
            {
                StrRet = StrRet + "<div align='right'>";
                _strAlAText = _strAlinha;
            }

            //adiciona tag de negrito se necessário
            if (Bold)
            {
                StrRet = StrRet + "<b>";
            }

            //adiciona tag de itálico se necessário
            if (Italic)
            {
                StrRet = StrRet + "<i>";
            }

            //adiciona tag de sublinhado se necessário
            if (Underline)
            {
                StrRet = StrRet + "<u>";
            }

            //Adiciona o primeiro caracter do texto
            StrRet = StrRet + ConectaApp.EscapaHtml(Box.Text.Substring(0, 1));

            //Corre por cada caracter buscando por atributos alterados
            for (int a = 1; a < Box.Text.Length; a++)
            {

                //extrai a onde apontado
                Box.Select(a, 1);

                // The single | evaluates every comparison. A font family, size or colour change
                // closes the current span and opens a new one with the new values; bold, italic
                // and underline are handled separately below.
                if (Box.SelectionColor.ToKnownColor().ToString() != fntcolstr | (Box.SelectionFont.FontFamily.Name != strFont | Box.SelectionFont.Size != Convert.ToSingle(fontSize)))
                {
                    //converte a cor para HTML
                    StrRet = StrRet + "</span><span style=\"font-family: " + Box.SelectionFont.FontFamily.Name + "; font-size: " + Convert.ToInt32(Box.SelectionFont.Size).ToString() + "pt; color: " + Box.SelectionColor.ToKnownColor().ToString() + "\">";

                }

                // Alignment changes close the open div and open one with the new alignment, so
                // divs never nest.
                if (Box.SelectionAlignment.ToString() != _strAlAText)
                {

                    if (Box.SelectionAlignment == HorizontalAlignment.Center)
                    {
                        StrRet = StrRet + "</div><div align='center'>";
                    }
                    else if (Box.SelectionAlignment == HorizontalAlignment.Left)
                    {
                        StrRet = StrRet + "</div><div align='left'>";
                    }
                    else if (Box.SelectionAlignment == HorizontalAlignment.Right)
                    {
                        StrRet = StrRet + "</div><div align='right'>";
                    }
                    else
                    {
                        StrRet = StrRet + "</div>";
                    }
                }

                //encerra a negrito
                if (Box.SelectionFont.Bold != Bold)
                {
                    // Toggle logic: a turn-off emits the closing tag and a turn-on the opening
                    // one, relying on the previous state saved at the end of each pass.
                    if (!Box.SelectionFont.Bold)
                    {
                        StrRet = StrRet + "</b>";

                    }
                    else
                    {
                        StrRet = StrRet + "<b>";
                    }
                }

                //encerra a italico
                if (Box.SelectionFont.Italic != Italic)
                {
                    if (!Box.SelectionFont.Italic)
                    {
                        StrRet = StrRet + "</i>";

                    }
                    else
                    {
                        StrRet = StrRet + "<i>";
                    }
                }

                //encerra o underline
                if (Box.SelectionFont.Underline != Underline)
                {
                    if (!Box.SelectionFont.Underline)
                    {
                        StrRet = StrRet + "</u>";

                    }
                    else
                    {
                        StrRet = StrRet + "<u>";
                    }
                }

                //Adiciona o caracter em questão
                StrRet = StrRet + ConectaApp.EscapaHtml(Box.Text.Substring(a, 1));

                //reatribui as variáveis de verificação
                fntcolstr = Box.SelectionColor.ToKnownColor().ToString();
                // Current attributes become the baseline for the next character, so tags appear
                // only at transitions.
                Bold = Box.SelectionFont.Bold;
                Italic = Box.SelectionFont.Italic;
                Underline = Box.SelectionFont.Underline;

                strFont = Box.SelectionFont.FontFamily.Name;
                fontSize = Convert.ToDecimal(Box.SelectionFont.Size);

                _strAlinha = Box.SelectionAlignment.ToString();
                _strAlAText = _strAlinha;
            }

            //completa a formatação
            if (Bold)
            { StrRet = StrRet + "</b>"; } if (Italic)
            { StrRet = StrRet + "</i>"; } if (Underline)
            { StrRet = StrRet + "</u>"; }
            // Closes the div opened before the loop and the latest span.
            StrRet = StrRet + "</div></span>";

            //restaura seleção original
            Box.Select(SavStart, SavLength);
            // Returns null only for an empty box; callers concatenate or append the result, which
            // treats null as empty.
            return StrRet;
        }

        /// <summary>
        /// Preview button: runs ValidaDoc, which leaves the wait cursor on for VisualizaDoc to
        /// reset.
        /// </summary>
        private void btnVisualizar_Click(object sender, EventArgs e)
        {
            if (!ValidaDoc())
            {
                return;
            }

            // Preview writes only a temporary file; nothing is copied or saved to the send folder.
            VisualizaDoc();            
        }

        #region VISUALIZADOR PRÉVIO
        // visualizador prévio do documento
        private void VisualizaDoc()
        {
            // Writes an HTML mock-up of the result to a temp file and opens it, with placeholder
            // logo and footer lines in place of the real ones. Images are shown from their local
            // paths rather than the RI/ paths used by the saved content.
            StringBuilder sb = new StringBuilder();
            // A random name in the temp folder, with ".htm" so the browser shows it as a web page.
            // No zero-byte .tmp file is created beside it.
            string _TmpFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName() + ".htm");
            
            // Any failure while writing or starting the browser is shown as a message and the
            // cursor is reset.
            try
            {
                #region SOMENTE TEXTO
                // Text mode: checks for content, then writes header, title, the converted text in
                // a bordered table, optional signature and footer.
                if (tpResultado.SelectedIndex == 0)
                {
                    #region VALIDAÇÃO
                    if (this.txtArq.Text == "")
                    {
                        MessageBox.Show("O conteúdo do documento não pode ficar em branco.", "Atenção!");
                        this.txtArq.Focus();
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    #endregion

                    #region GERA O ARQUIVO HTML
                    // The bracketed logo and footer texts are fixed placeholders in the preview
                    // page.
                    sb.Append("<font face=verdana size=3>");
                    sb.AppendLine("<center><b>[ LOGOMARCA DO LABORATÓRIO ]</b></center>");
                    sb.AppendLine("</font><br>");
                    sb.AppendLine("<font face=verdana size=2><b>" + this.txtTitulo.Text + "</b></font><br><br>");
                    sb.AppendLine("<table width='90%' border='0' align='center' cellspacing='0' cellpadding='3' style='border: 1px double gray'><tr><td>");

                    sb.AppendLine("<pre>");
                    // Same conversion as the saved RE content, so the preview shows the same
                    // formatting.
                    sb.AppendLine(this.ConvertToHTML(this.txtArq));
                    sb.AppendLine("</pre>");

                    // The signature src is relative (ass/...), so from the temp folder it points
                    // to a path that may not exist there.
                    if (chkAss.Checked == true)
                    {
                        if (rdoEsquerda.Checked)
                        {
                            sb.AppendLine("<div align='left'><img src='ass/" + ConectaApp.Chave + "-" + this.txtNomeAss.Text + "'></div>");
                        }
                        else if (rdoCentro.Checked)
                        {
                            sb.AppendLine("<div align='center'><img src='ass/" + ConectaApp.Chave + "-" + this.txtNomeAss.Text + "'></div>");
                        }
                        else if (rdoDireita.Checked)
                        {
                            sb.AppendLine("<div align='right'><img src='ass/" + ConectaApp.Chave + "-" + this.txtNomeAss.Text + "'></div>");
                        }
                    }

                    // These closing font tags follow the table body.
                    sb.AppendLine("</font></font>");
                    sb.AppendLine("</td></tr></table>");
                    sb.Append("<font face=verdana size=3><center><b>[ RODAPÉ ]</b></center>");
                    sb.AppendLine("</font>");
                    sb.AppendLine("<br>");
                    sb.AppendLine();
                    #endregion
                }
                #endregion
                #region SOMENTE COM IMAGENS
                else if (tpResultado.SelectedIndex == 1)
                {
                    #region VALIDAÇÃO
                    // Image mode needs at least one attachment before a preview page is built.
                    if (this.lstImagens.Items.Count == 0)
                    {
                        MessageBox.Show("Se você escolheu tipo de resultado de IMAGEM, deve selecionar uma imagem para enviar.", "Atenção!");
                        this.btnLocalizar.Focus();
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    #endregion

                    #region GERA O ARQUIVO HTML
                    sb.AppendLine("<font face=verdana size=3>");
                    sb.AppendLine("<center><b>[ LOGOMARCA DO LABORATÓRIO ]</b></center>");
                    sb.AppendLine("</font><br>");

                    sb.AppendLine("<font face=verdana size=2><b>" + this.txtTitulo.Text + "</b></font><br><br>");
                    sb.AppendLine("<table width='90%' border='0' align='center' cellspacing='0' cellpadding='3' style='border: 1px double gray'><tr><td>");

                    sb.AppendLine("<pre>");
                    sb.AppendLine(this.ConvertToHTML(this.txtArq));
                    sb.AppendLine("</pre>");

                    if (this.lstImagens.Items.Count > 0)
                    {
                        foreach (Object arquivo in this.lstImagens.Items)
                        {
                            FileInfo imagem = new FileInfo(arquivo.ToString());
                            // FullName is the local disk path of each attachment, so the browser
                            // loads the picked file directly.
                            sb.AppendLine("<center><img name=\"imgRI\" src='" + imagem.FullName + "' width ='100%'></center>");
                        }
                    }


                    // Append without a newline here, unlike the text branch, so the signature sits
                    // on the same line as the table end.
                    if (chkAss.Checked == true)
                    {
                        if (rdoEsquerda.Checked)
                        {
                            sb.Append("<div align='left'><img src='ass/" + ConectaApp.Chave + "-" + this.txtNomeAss.Text + "'></div>");
                        }
                        else if (rdoCentro.Checked)
                        {
                            sb.Append("<div align='center'><img src='ass/" + ConectaApp.Chave + "-" + this.txtNomeAss.Text + "'></div>");
                        }
                        else if (rdoDireita.Checked)
                        {
                            sb.Append("<div align='right'><img src='ass/" + ConectaApp.Chave + "-" + this.txtNomeAss.Text + "'></div>");
                        }
                    }

                    sb.AppendLine("</td></tr></table>");
                    sb.AppendLine("<font face=verdana size=3><center><b>[ RODAPÉ ]</b></center>");
                    sb.AppendLine("</font>");

                    // Every CRLF in the page becomes a br plus CRLF, including inside the pre
                    // block. A two-line text therefore shows an extra blank line per break in
                    // image mode, while text mode does not apply this replace.
                    sb.Replace("\r\n", "<br>\r\n");
                    #endregion
                }
                #endregion
                #region PDF
                else if (tpResultado.SelectedIndex == 2)
                {
                    #region VALIDAÇÃO
                    // For a PDF no page is built, so sb stays empty and the file written below is
                    // empty.
                    if (this.lstImagens.Items.Count == 0)
                    {
                        MessageBox.Show("Se você escolheu tipo de resultado PDF, deve selecionar um arquivo PDF para enviar.", "Atenção!");
                        this.btnLocalizar.Focus();
                        // This return leaves the wait cursor from ValidaDoc on.
                        return;
                    }
                    #endregion
                }
                #endregion


                // Code page 28591 (ISO-8859-1) encodes accented Portuguese characters as single
                // bytes.
                StreamWriter sw_output;
                // false means overwrite; the random name makes a clash unlikely anyway.
                sw_output = new StreamWriter(_TmpFile, false, Encoding.GetEncoding(28591));
                sw_output.Write(sb.ToString());
                sw_output.Close();

                // The preview opens in the browser, as ConectaApp.AbreRelatorio does.
                System.Diagnostics.Process.Start("Iexplore.exe", _TmpFile);
                // Cursor is restored only after the browser process is started.
                Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                // Errors from writing or starting the process end here.
                Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Erro - Visualizar Documento");
            }
        }
        #endregion

        // fonte
        private void btnFonte_Click(object sender, EventArgs e)
        {
            // The chosen font replaces the selection's whole font, style included; a cancel leaves
            // it unchanged.
            if (FontDialog1.ShowDialog() == DialogResult.OK)
            {
                txtArq.SelectionFont = FontDialog1.Font;
            }
        }

        // negrito
        private void btnNegrito_Click(object sender, EventArgs e)
        {
            // Toggles bold for the selection. new Font(font, style) sets the whole style, so
            // toggling bold drops italic and underline: a bold italic selection becomes Regular,
            // and an italic one becomes Bold only.
            FontStyle _estilo;
            // SelectionFont is null when the selection spans several fonts, so mixed selections
            // are left unchanged.
            if (txtArq.SelectionFont == null)
            {
                return;
            }
            if (txtArq.SelectionFont.Bold == true)
            {
                _estilo = FontStyle.Regular;
            }
            else
            {
                _estilo = FontStyle.Bold;
            }
            txtArq.SelectionFont = new Font(txtArq.SelectionFont, _estilo);
        }

        // italico
        private void btnItalico_Click(object sender, EventArgs e)
        {
            // Same toggle as bold for italic; turning it on replaces bold or underline with Italic
            // alone.
            FontStyle _estilo;
            if (txtArq.SelectionFont == null)
            {
                return;
            }
            if (txtArq.SelectionFont.Italic == true)
            {
                _estilo = FontStyle.Regular;
            }
            else
            {
                _estilo = FontStyle.Italic;
            }

            txtArq.SelectionFont = new Font(txtArq.SelectionFont, _estilo);
        }

        // sublinhado
        private void btnSublinhado_Click(object sender, EventArgs e)
        {
            // Same toggle for underline; turning it on replaces bold or italic with Underline
            // alone.
            FontStyle _estilo;
            if (txtArq.SelectionFont == null)
            {
                return;
            }
            if (txtArq.SelectionFont.Underline == true)
            {
                _estilo = FontStyle.Regular;
            }
            else
            {
                _estilo = FontStyle.Underline;
            }
            txtArq.SelectionFont = new Font(txtArq.SelectionFont, _estilo);
        }

        /// <summary>
        /// Alignment applies to whole paragraphs of the selection; ConvertToHTML reads it per
        /// character and opens a new div where it changes.
        /// </summary>
        private void btnEsquerda_Click(object sender, EventArgs e)
        {
            txtArq.SelectionAlignment = HorizontalAlignment.Left;
        }

        private void btnCentro_Click(object sender, EventArgs e)
        {
            txtArq.SelectionAlignment = HorizontalAlignment.Center;
        }

        private void btnDireita_Click(object sender, EventArgs e)
        {
            txtArq.SelectionAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Enables the signature name and alignment controls only while the box is checked.
        /// Unchecking also clears the name and all three radio buttons, so a later check always
        /// needs a fresh choice.
        /// </summary>
        private void chkAss_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAss.Checked == true)
            {
                lblNomeAss.Enabled = true;
                txtNomeAss.Enabled = true;
                rdoEsquerda.Enabled = true;
                rdoCentro.Enabled = true;
                rdoDireita.Enabled = true;
                // The placeholder is selected so typing replaces it; validation only checks that
                // the name is non-empty, so the placeholder itself passes if left.
                txtNomeAss.Focus();
                txtNomeAss.Text = "Digite o nome";
                txtNomeAss.SelectAll();
            }
            else if (chkAss.Checked == false)
            {
                // Reset order matters little here, since disabled radio buttons can still be
                // unchecked in code.
                lblNomeAss.Enabled = false;
                txtNomeAss.Enabled = false;
                rdoEsquerda.Enabled = false;
                rdoCentro.Enabled = false;
                rdoDireita.Enabled = false;
                txtNomeAss.Text = "";
                rdoEsquerda.Checked = false;
                rdoCentro.Checked = false;
                rdoDireita.Checked = false;
            }
        }

        private void rdoOperadora_CheckedChanged(object sender, EventArgs e)
        {            
        }

        // habilita ou desabilita as caixas de texto
        private void HabilitaOperadora(bool habilita)
        {

            // true locks the form for operator results: keys, password, extra keys, SMS and
            // signature are cleared or disabled. false turns them all back on, including the
            // password box, so the caller must disable it again for doctors.
            if (habilita == true)
            {
                //DESABILITA CAMPOS PARA O USUÁRIO DO TIPO OPERADORA

                this.txtChave.Enabled = false;
                // Clearing the key matters because ValidaDocumento skips key checks for operators
                // yet the value is still passed to MontaArquivo.
                this.txtChave.Text = "";
                this.txtChave.BackColor = SystemColors.Control;
                this.lblChave.Enabled = false;

                // The password is also cleared so an operator result never carries a value typed
                // earlier.
                this.txtSenha.Enabled = false;
                this.txtSenha.Text = "";
                this.txtSenha.BackColor = SystemColors.Control;

                //DIGITA CHAVES ADD
                this.txtChaveAdd.Enabled = false;
                this.txtChaveAdd.Text = "";
                this.txtChaveAdd.BackColor = SystemColors.Control;

                //BOTÃO INCLUIR
                this.BtnIncluir.Enabled = false;

                //BOTÃO REMOVER
                this.BtnRemover.Enabled = false;

                //LISTBOX CHAVE ADICIONAIS
                this.lstAdicionais.Enabled = false;

                this.lblSenha.Enabled = false;

                // TORPEDO SMS
                this.grpSMS.Enabled = false;
                // Disabling the group blocks typing, but the SMS text already entered is kept and
                // still sent and validated.
                this.txtCelular.BackColor = SystemColors.Control;
                this.txtMensagemSMS.BackColor = SystemColors.Control;

                //GROUPBOX ASSINATURA
                this.grpAssinatura.Enabled = false;
            }
            else
            {
                //HABILITA CAMPOS PARA OS DEMAIS TIPOS DE USUÁRIO

                this.txtChave.Enabled = true;
                this.txtChave.BackColor = Color.White;
                this.lblChave.Enabled = true;

                this.txtSenha.Enabled = true;
                this.txtSenha.BackColor = Color.White;
                this.lblSenha.Enabled = true;

                //DIGITA CHAVES ADD
                this.txtChaveAdd.Enabled = true;
                this.txtChaveAdd.BackColor = Color.White;

                //BOTÃO INCLUIR
                this.BtnIncluir.Enabled = true;

                //BOTÃO REMOVER
                this.BtnRemover.Enabled = true;

                //LISTBOX CHAVE ADICIONAIS
                this.lstAdicionais.Enabled = true;

                //GROUPBOX TORPEDO SMS
                this.grpSMS.Enabled = true;
                // Colours are set back by hand because only the background was changed when
                // disabling.
                this.txtCelular.BackColor = Color.White;
                this.txtMensagemSMS.BackColor = Color.White;
                //GROUPBOX ASSINATURA
                this.grpAssinatura.Enabled = true;
            }

        }

        /// <summary>
        /// Applies the user-type rules. Index -1, which the Load handler never sets here, matches
        /// no branch.
        /// </summary>
        private void cmbTipoUsuario_SelectedIndexChanged(object sender, EventArgs e)
        {
            // paciente
            if (cmbTipoUsuario.SelectedIndex == 0)
            {
                // Patients need a password; the same enabling is repeated inside
                // HabilitaOperadora(false).
                this.txtSenha.Enabled = true;
                this.txtSenha.BackColor = Color.White;
                this.lblSenha.Enabled = true;

                // habilita todos os campos da operadora no formulario
                HabilitaOperadora(false);

            }
            //médico
            else if (cmbTipoUsuario.SelectedIndex == 1)
            {
                // habilita todos os campos da operadora no formulario
                HabilitaOperadora(false);

                // These lines must run after HabilitaOperadora(false), which re-enables the
                // password box; in the reverse order a doctor result would keep an editable
                // password.
                this.txtSenha.Enabled = false;
                this.txtSenha.Text = "";
                this.txtSenha.BackColor = SystemColors.Control;
                this.lblSenha.Enabled = false;
            }
            // operadora
            else if (cmbTipoUsuario.SelectedIndex == 2)
            {
                // desabilita todos os campos da operadora no formulario
                HabilitaOperadora(true);
            }
        }

        /// <summary>
        /// Removes the selected attachment; with nothing selected the click does nothing.
        /// </summary>
        private void btnRemoverImagem_Click(object sender, EventArgs e)
        {
            if (lstImagens.SelectedIndex > -1)
            {
                lstImagens.Items.RemoveAt(lstImagens.SelectedIndex);
            }
        }

        /// <summary>
        /// Opens the guide/exam editor on this form's lists and, when it returns OK, takes its
        /// lists back and refreshes both list boxes.
        /// </summary>
        private void btnEditGuiaExame_Click(object sender, EventArgs e)
        {
            // A new dialog each time; it receives the current lists through its Guias and Exames
            // properties.
            frmEditarGuiasExames _frmEditar = new frmEditarGuiasExames();
            _frmEditar.Guias = this._numguia;
            _frmEditar.Exames = this._exameguia;

            // Modal, so the lists are read back only after the editor closes.
            _frmEditar.ShowDialog();

            // On any other result the form keeps its previous lists.
            if (_frmEditar.DialogResult == DialogResult.OK)
            {
                this._numguia = _frmEditar.Guias;
                this._exameguia = _frmEditar.Exames;
                // The guides box is rebuilt from the returned list so ValidaDocumento's per-guide
                // loop sees the same values.
                this.CarregaListBoxGuias(this._numguia);
                // Only the exams of the first guide are listed; guide "G1" shows each entry whose
                // key is "G1".
                this.CarregaListBoxExames(this._numguia[0].ToString(), this._exameguia);
            }
        }

        /// <summary>
        /// Rebuilds the exam box with the values of the DictionaryEntry items whose key, as text,
        /// equals the given guide number.
        /// </summary>
        private void CarregaListBoxExames(string guia, ArrayList _exames)
        {
            this.lstExames.Items.Clear();

            // Each element must be a DictionaryEntry; the key is compared as text, so a key "10"
            // matches guide "10".
            foreach (DictionaryEntry item in _exames)
            {
                if (item.Key.ToString() == guia)
                {
                    this.lstExames.Items.Add(item.Value.ToString());
                }
            }
        }

        /// <summary>
        /// Rebuilds the guide box from the given list, whose elements must be strings for the
        /// foreach cast.
        /// </summary>
        private void CarregaListBoxGuias(ArrayList _numguia)
        {
            this.lstGuias.Items.Clear();

            foreach (string item in _numguia)
            {
                this.lstGuias.Items.Add(item.ToString());
            }
        }

    }
}
