/*
 * Lets a user type a formatted medical report in a rich text box, check the access fields, then
 * either preview it as an HTML page or save it as an XML file in the application's send folder.
 * Both paths validate first and then turn the rich text into HTML through ConvertToHTML, which
 * walks every character and emits span, div and b/i/u tags where the style changes. Saving hands
 * that HTML, wrapped in pre tags, to WelteTix.Configuracoes.MontaArquivo together with the title,
 * user type code, key, password and service order, and writes the StringBuilder it fills. The
 * buttons in the side panel change the font, style and alignment of the current selection.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Text;
using System.IO;
using WelteTix.DAO;

namespace Conecta
{
    /// <summary>
    /// Form that enters one report at a time; after a save the user can clear the fields and enter
    /// another without reopening it.
    /// </summary>
    public class frmIncluirDocLaudoMedico : System.Windows.Forms.Form
    {
        #region " Windows Form Designer generated code "
        private readonly System.ComponentModel.Container components;
        private System.Windows.Forms.RichTextBox richTextBox1;
        /// <summary>
        /// Result type list; it is disabled, and PreencheDDLTpusu sets it to index 0, the text-only
        /// choice handled in SalvaDocumento.
        /// </summary>
        internal System.Windows.Forms.ComboBox tpResultado;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.TextBox txtChave;
        internal System.Windows.Forms.Label lblChave;
        /// <summary>
        /// Password box, limited to 8 characters by MaxLength and disabled by Load; the validators
        /// only demand a password when the user type index is 0.
        /// </summary>
        internal System.Windows.Forms.TextBox txtSenha;
        internal System.Windows.Forms.Label lblSenha;
        internal System.Windows.Forms.TextBox txtOrdemServico;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.TextBox txtTitulo;
        internal System.Windows.Forms.Label Label7;
        internal System.Windows.Forms.Label Label9;
        internal System.Windows.Forms.OpenFileDialog LocalizaImg;
        internal System.Windows.Forms.Button btnCancelar;
        internal System.Windows.Forms.Button btnSalvar;
        internal System.Windows.Forms.Button btnVisualizar;
        internal System.Windows.Forms.Panel Panel1;
        /// <summary>
        /// Font picker used by btnFonte; effects, script change and vertical fonts are turned off,
        /// so it offers face, style and size.
        /// </summary>
        internal System.Windows.Forms.FontDialog FontDialog1;
        private System.Windows.Forms.Button btnFonte;
        private System.Windows.Forms.Button btnCentro;
        private System.Windows.Forms.Button btnEsquerda;
        private System.Windows.Forms.Button btnSublinhado;
        private System.Windows.Forms.Button btnNegrito;
        private System.Windows.Forms.Button btnDireita;
        /// <summary>
        /// User type list whose index picks the validation rules and the code sent to MontaArquivo:
        /// 0 Paciente, 1 Médico / Outros, 2 Operadora, which exists only when the client's
        /// encryption flag is S.
        /// </summary>
        internal System.Windows.Forms.ComboBox cmbTipoUsuario;
        internal System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private Button btnItalico;
        /// <summary>
        /// Builds the controls only; the lists are filled and the defaults applied later, in the
        /// Load handler.
        /// </summary>
        public frmIncluirDocLaudoMedico()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #region " Dispose"
        // Overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit dispose, not when called from the
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base call runs in both cases so the form's window handle and child controls are
            // released.
            base.Dispose(disposing);
        }
        #endregion

        //Required by the Windows Form Designer
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Conecta.frmIncluirDocLaudoMedico));
            this.tpResultado = new System.Windows.Forms.ComboBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.txtChave = new System.Windows.Forms.TextBox();
            this.lblChave = new System.Windows.Forms.Label();
            this.txtSenha = new System.Windows.Forms.TextBox();
            this.lblSenha = new System.Windows.Forms.Label();
            this.txtOrdemServico = new System.Windows.Forms.TextBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.txtTitulo = new System.Windows.Forms.TextBox();
            this.Label7 = new System.Windows.Forms.Label();
            this.Label9 = new System.Windows.Forms.Label();
            this.LocalizaImg = new System.Windows.Forms.OpenFileDialog();
            this.btnVisualizar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnSalvar = new System.Windows.Forms.Button();
            this.Panel1 = new System.Windows.Forms.Panel();
            this.btnDireita = new System.Windows.Forms.Button();
            this.btnCentro = new System.Windows.Forms.Button();
            this.btnEsquerda = new System.Windows.Forms.Button();
            this.btnSublinhado = new System.Windows.Forms.Button();
            this.btnItalico = new System.Windows.Forms.Button();
            this.btnNegrito = new System.Windows.Forms.Button();
            this.btnFonte = new System.Windows.Forms.Button();
            this.FontDialog1 = new System.Windows.Forms.FontDialog();
            this.cmbTipoUsuario = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.Panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tpResultado
            // 
            this.tpResultado.BackColor = System.Drawing.SystemColors.Window;
            this.tpResultado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tpResultado.Enabled = false;
            this.tpResultado.Font = new System.Drawing.Font("Trebuchet MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tpResultado.Items.AddRange(new object[] {
                                                             "Somente Texto (RE)",
                                                             "Com Imagens (RI)",
                                                             "Em PDF (RP)"});
            this.tpResultado.Location = new System.Drawing.Point(9, 39);
            this.tpResultado.Name = "tpResultado";
            this.tpResultado.Size = new System.Drawing.Size(124, 24);
            this.tpResultado.TabIndex = 1;
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.BackColor = System.Drawing.Color.Transparent;
            this.Label1.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label1.Location = new System.Drawing.Point(10, 19);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(109, 16);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "Tipo de Resultado:";
            // 
            // txtChave
            // 
            this.txtChave.BackColor = System.Drawing.SystemColors.Window;
            this.txtChave.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtChave.Location = new System.Drawing.Point(159, 28);
            this.txtChave.MaxLength = 20;
            this.txtChave.Name = "txtChave";
            this.txtChave.Size = new System.Drawing.Size(144, 21);
            this.txtChave.TabIndex = 1;
            // 
            // lblChave
            // 
            this.lblChave.AutoSize = true;
            this.lblChave.BackColor = System.Drawing.Color.Transparent;
            this.lblChave.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChave.Location = new System.Drawing.Point(159, 12);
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
            this.txtSenha.Location = new System.Drawing.Point(159, 69);
            this.txtSenha.MaxLength = 8;
            this.txtSenha.Name = "txtSenha";
            this.txtSenha.Size = new System.Drawing.Size(80, 21);
            this.txtSenha.TabIndex = 5;
            // 
            // lblSenha
            // 
            this.lblSenha.AutoSize = true;
            this.lblSenha.BackColor = System.Drawing.Color.Transparent;
            this.lblSenha.Enabled = false;
            this.lblSenha.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSenha.Location = new System.Drawing.Point(161, 53);
            this.lblSenha.Name = "lblSenha";
            this.lblSenha.Size = new System.Drawing.Size(45, 16);
            this.lblSenha.TabIndex = 0;
            this.lblSenha.Text = "Senha:";
            // 
            // txtOrdemServico
            // 
            this.txtOrdemServico.BackColor = System.Drawing.SystemColors.Window;
            this.txtOrdemServico.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOrdemServico.Location = new System.Drawing.Point(159, 111);
            this.txtOrdemServico.MaxLength = 20;
            this.txtOrdemServico.Name = "txtOrdemServico";
            this.txtOrdemServico.Size = new System.Drawing.Size(144, 21);
            this.txtOrdemServico.TabIndex = 6;
            this.txtOrdemServico.Leave += new System.EventHandler(this.txtOrdemServico_Leave);
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.BackColor = System.Drawing.Color.Transparent;
            this.Label5.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label5.Location = new System.Drawing.Point(159, 93);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(109, 16);
            this.Label5.TabIndex = 76;
            this.Label5.Text = "Ordem de Serviço:";
            // 
            // txtTitulo
            // 
            this.txtTitulo.BackColor = System.Drawing.SystemColors.Window;
            this.txtTitulo.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTitulo.Location = new System.Drawing.Point(17, 157);
            this.txtTitulo.MaxLength = 70;
            this.txtTitulo.Name = "txtTitulo";
            this.txtTitulo.Size = new System.Drawing.Size(659, 20);
            this.txtTitulo.TabIndex = 12;
            // 
            // Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.BackColor = System.Drawing.Color.Transparent;
            this.Label7.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label7.Location = new System.Drawing.Point(15, 140);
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
            this.Label9.Location = new System.Drawing.Point(14, 180);
            this.Label9.Name = "Label9";
            this.Label9.Size = new System.Drawing.Size(147, 16);
            this.Label9.TabIndex = 0;
            this.Label9.Text = "Conteúdo do Documento:";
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
            this.Panel1.Location = new System.Drawing.Point(681, 326);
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
            this.btnItalico.Font = new System.Drawing.Font("Times New Roman", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            // FontDialog1
            // 
            this.FontDialog1.AllowScriptChange = false;
            this.FontDialog1.AllowVerticalFonts = false;
            this.FontDialog1.ShowEffects = false;
            // 
            // cmbTipoUsuario
            // 
            this.cmbTipoUsuario.BackColor = System.Drawing.SystemColors.Window;
            this.cmbTipoUsuario.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoUsuario.Enabled = false;
            this.cmbTipoUsuario.Font = new System.Drawing.Font("Trebuchet MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbTipoUsuario.Location = new System.Drawing.Point(10, 90);
            this.cmbTipoUsuario.Name = "cmbTipoUsuario";
            this.cmbTipoUsuario.Size = new System.Drawing.Size(124, 24);
            this.cmbTipoUsuario.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(11, 70);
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
            this.groupBox1.Location = new System.Drawing.Point(8, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(145, 131);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(8, 199);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(668, 341);
            this.richTextBox1.TabIndex = 77;
            this.richTextBox1.Text = "";
            // 
            // frmIncluirDocLaudoMedico
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 19);
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(190)), ((System.Byte)(224)), ((System.Byte)(222)));
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(727, 579);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblSenha);
            this.Controls.Add(this.txtSenha);
            this.Controls.Add(this.txtOrdemServico);
            this.Controls.Add(this.Label5);
            this.Controls.Add(this.txtChave);
            this.Controls.Add(this.lblChave);
            this.Controls.Add(this.Label7);
            this.Controls.Add(this.txtTitulo);
            this.Controls.Add(this.Panel1);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnSalvar);
            this.Controls.Add(this.btnVisualizar);
            this.Controls.Add(this.Label9);
            this.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(743, 618);
            this.MinimumSize = new System.Drawing.Size(743, 618);
            this.Name = "frmIncluirDocLaudoMedico";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Laudo Médico";
            this.Load += new System.EventHandler(this.frmIncluirDocLaudoMedico_Load);
            this.Panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Used by both validators for the ValidaChave and ValidaSenha character checks on the key,
        /// the service order and the password.
        /// </summary>
        ClientesDAO clientesDAO = new ClientesDAO();

        /// <summary>
        /// The user type list is filled before index 1 is chosen, because setting SelectedIndex on
        /// an empty ComboBox throws; index 1 means a key is required and no password.
        /// </summary>
        private void frmIncluirDocLaudoMedico_Load(object sender, System.EventArgs e)
        {
            PreencheDDLTpusu();
            cmbTipoUsuario.SelectedIndex = 1;

            // Key box enabled and password box disabled, matching user type 1, which needs a key
            // but no password.
            txtChave.Enabled = true;

            txtChave.BackColor = Color.White;
            lblChave.Enabled = true;

            txtSenha.Enabled = false;
            lblSenha.Enabled = false;
           
        }
        /// <summary>
        /// Adds the user types in a fixed order so indexes 0, 1 and 2 line up with the checks in
        /// the validators and the N, S and O codes in RetornaConteudoRE; the third entry is added
        /// only when the current client's FlagCripto is "S".
        /// </summary>
        private void PreencheDDLTpusu()
        {
            cmbTipoUsuario.Items.Add("Paciente");
            cmbTipoUsuario.Items.Add("Médico / Outros");
            if (ConectaApp.ClienteAtual.FlagCripto == "S")
            {
                cmbTipoUsuario.Items.Add("Operadora");
            }

            // Selects the text-only result type, so the disabled result list starts at index 0.
            tpResultado.SelectedIndex = 0;
        }
        /// <summary>
        /// Checks run by Visualizar. It uses the same rules as ValidaDocumento, less the service
        /// order characters, and also requires a title. It sets the wait cursor first and resets
        /// it on each failure. On success the cursor stays busy until VisualizaDoc resets it.
        /// </summary>
        private bool ValidaDoc()
        {
            this.Cursor = Cursors.WaitCursor;
            // Checks run in a fixed order and stop at the first failure, so the user sees one
            // message at a time and focus lands on the field to correct.
            if (tpResultado.SelectedIndex == -1)
            {
                MessageBox.Show
                    ("Por favor, escolha o tipo de resultado.", "Atenção!");
                tpResultado.Focus();
                this.Cursor = Cursors.Default;
                return false;
            }
            // This failure moves no focus; the user type list is disabled.
            if (cmbTipoUsuario.SelectedIndex == -1)
            {
                MessageBox.Show("Por favor, escolha do tipo de usuário.", "Atenção!");
                this.Cursor = Cursors.Default;
                return false;
            }
            // User type 2 needs no key; for 0 and 1 the key must be 3 to 20 characters and pass
            // ValidaChave, so "ab" fails the length check before ValidaChave is called.
            if (cmbTipoUsuario.SelectedIndex != 2)
            {
                if (txtChave.Text == "")
                {
                    MessageBox.Show
                        ("Por favor, digite uma chave de usuário.", "Atenção!");
                    txtChave.Focus();
                    this.Cursor = Cursors.Default;
                    return false;
                }

                if (txtChave.Text.Length > 20)
                {
                    MessageBox.Show("A chave de acesso deve ter 20 caracteres no máximo.", "Atenção!");
                    txtChave.Focus();
                    this.Cursor = Cursors.Default;
                    return false;
                }

                if (txtChave.Text.Length < 3)
                {
                    MessageBox.Show("A chave de acesso deve ter 3 caracteres no mínimo.", "Atenção!");
                    txtChave.Focus();
                    this.Cursor = Cursors.Default;
                    return false;
                }

                if (clientesDAO.ValidaChave(txtChave.Text) == false)
                {
                    MessageBox.Show("A chave de acesso deve possuir apenas letras, números e os caracteres ponto (.), traço (-) e sublinhado (_).", "Atenção!");
                    txtChave.Focus();
                    this.Cursor = Cursors.Default;
                    return false;
                }
            }
            
            if (txtOrdemServico.Text == "")
            {
                MessageBox.Show
                    ("Por favor, digite uma ordem de serviço.", "Atenção!");
                txtOrdemServico.Focus();
                this.Cursor = Cursors.Default;
                return false;
            }
            if (txtTitulo.Text == "")
            {
                MessageBox.Show
                    ("Por favor, digite o título do documento.", "Atenção!");
                txtTitulo.Focus();
                this.Cursor = Cursors.Default;
                return false;
            }

            // Only user type 0 needs a password, 4 to 8 characters passing ValidaSenha; "abc"
            // fails on length, while "abcd" goes on to the character check.
            if (cmbTipoUsuario.SelectedIndex == 0)
            {
                if (txtSenha.Text == "")
                {
                    MessageBox.Show("Por favor, digite a senha do usuário.", "Atenção!");
                    txtSenha.Focus();
                    this.Cursor = Cursors.Default;
                    return false;
                }
                if (txtSenha.Text.Length > 8)
                {
                    MessageBox.Show("A senha deve ter 8 caracteres no máximo.", "Atenção");
                    txtSenha.Focus();
                    this.Cursor = Cursors.Default;
                    return false;
                }

                if (txtSenha.Text.Length < 4)
                {
                    MessageBox.Show("A senha deve ter 4 caracteres no mínimo.", "Atenção");
                    txtSenha.Focus();
                    this.Cursor = Cursors.Default;
                    return false;
                }
                if (clientesDAO.ValidaSenha(txtSenha.Text) == false)
                {

                    MessageBox.Show("A senha deve possuir apenas letras e números.", "Atenção!");
                    txtSenha.Focus();
                    this.Cursor = Cursors.Default;
                    return false;
                }
            }
            return true; 
        }
        /// <summary>
        /// Save path: ValidaDocumento does not touch the cursor on success, and SalvaDocumento sets
        /// the wait cursor itself.
        /// </summary>
        private void btnSalvar_Click(object sender, System.EventArgs e)
        {
            if (!ValidaDocumento())
            {
                return;
            }
            SalvaDocumento();
        }
        /// <summary>
        /// Builds and writes the report file, then asks whether to enter another report or return
        /// to the main form.
        /// </summary>
        private void SalvaDocumento()
        {
            StringBuilder sb = new StringBuilder();
            // Passed on to MontaArquivo as an empty string.
            string chaves = "";
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // tpResultado is disabled and set to 0, so this text-only branch is the one the
                // form takes.
                if (tpResultado.SelectedIndex == 0) //RE - SOMENTE TEXTO
                {
                    // An empty body is rejected here rather than in ValidaDocumento, after the
                    // wait cursor is set, so the cursor is reset before returning.
                    if (richTextBox1.Text == "")
                    {
                        MessageBox.Show
                            ("O conteúdo do documento não pode ficar em branco.", "Atenção!");
                        richTextBox1.Focus();
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    RetornaConteudoRE(ref sb, chaves);
                    // The name joins ConectaApp.Chave, not the key typed in txtChave, with the
                    // service order: Chave LAB and order 123 give LAB-123.XML in DirEnvio. Append
                    // is false, so a file of that name is overwritten, and the text is encoded as
                    // ISO-8859-1 (code page 28591).
                    StreamWriter oSWConteudo = new System.IO.StreamWriter(ConectaApp.DirEnvio + "\\" + ConectaApp.Chave + "-" + txtOrdemServico.Text + ".XML", false, System.Text.Encoding.GetEncoding(28591));
                    oSWConteudo.Write(sb.ToString());
                    oSWConteudo.Close();
                }
                this.Cursor = Cursors.Default;
                // No closes the form, focuses the main form and calls its MostraDocumento(false);
                // Yes keeps this form open and clears the fields for the next report.
                if (MessageBox.Show("Arquivo salvo com sucesso! Deseja incluir outro resultado?", "Sucesso!",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    this.Cursor = Cursors.WaitCursor;
                    this.Close();
                    frmPrincipal.GetInstance().Focus();
                    frmPrincipal.GetInstance().MostraDocumento(false);
                    this.Cursor = Cursors.Default;
                }
                else
                {
                    // The user type is not reset, so the next report keeps the same key and
                    // password rules.
                    tpResultado.SelectedIndex = 0;
                    txtChave.Text = "";
                    txtOrdemServico.Text = "";
                    txtSenha.Text = "";
                    richTextBox1.Text = "";
                    txtTitulo.Text = "";
                }

            }
            catch (Exception ex)
            {
                // Any exception while building or writing, including file errors, is shown as a
                // message and the form stays open with its fields intact.
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Erro - Incluir Documento");
            }
        }
        /// <summary>
        /// Runs before SalvaDocumento and returns false at the first failing field, after showing a
        /// message and moving focus there; it never sets the wait cursor, so on success the cursor
        /// is unchanged.
        /// </summary>
        private bool ValidaDocumento()
        {
            if (tpResultado.SelectedIndex == -1)
            {
                MessageBox.Show
                    ("Por favor, escolha o tipo de resultado.", "Atenção!");
                tpResultado.Focus();
                this.Cursor = Cursors.Default;
                return false;
            }
            if (cmbTipoUsuario.SelectedIndex == -1)
            {
                MessageBox.Show("Por favor, escolha do tipo de usuário.", "Atenção!");
                this.Cursor = Cursors.Default;
                return false;
            }

            // User type 2 skips every key check, so txtChave may be empty for it; MontaArquivo
            // then receives whatever the box holds.
            if (cmbTipoUsuario.SelectedIndex != 2)
            {
                if (txtChave.Text == "")
                {
                    MessageBox.Show
                        ("Por favor, digite uma chave de usuário.", "Atenção!");
                    txtChave.Focus();
                    this.Cursor = Cursors.Default;
                    return false;
                }

                if (txtChave.Text.Length > 20)
                {
                    MessageBox.Show("A chave de acesso deve ter 20 caracteres no máximo.", "Atenção!");
                    txtChave.Focus();
                    this.Cursor = Cursors.Default;
                    return false;
                }

                if (txtChave.Text.Length < 3)
                {
                    MessageBox.Show("A chave de acesso deve ter 3 caracteres no mínimo.", "Atenção!");
                    txtChave.Focus();
                    this.Cursor = Cursors.Default;
                    return false;
                }

                if (clientesDAO.ValidaChave(txtChave.Text) == false)
                {
                    MessageBox.Show("A chave de acesso deve possuir apenas letras, números e os caracteres ponto (.), traço (-) e sublinhado (_).", "Atenção!");
                    txtChave.Focus();
                    this.Cursor = Cursors.Default;
                    return false;
                }
            }
            
            if (txtOrdemServico.Text == "")
            {
                MessageBox.Show
                    ("Por favor, digite uma ordem de serviço.", "Atenção!");
                txtOrdemServico.Focus();
                this.Cursor = Cursors.Default;
                return false;
            }
            // The service order goes through the same ValidaChave check as the key; it also
            // becomes part of the file name built in SalvaDocumento.
            if (clientesDAO.ValidaChave(txtOrdemServico.Text) == false)
            {
                MessageBox.Show("A Codigo do Documento deve possuir apenas letras, números ou ponto (.), traço (-) e sublinhado (_).", "Atenção!");
                txtOrdemServico.Focus();
                this.Cursor = Cursors.Default;
                return false;
            }
            
            // Password rules apply only to user type 0; with the default type 1 the disabled
            // password box is not checked.
            if (cmbTipoUsuario.SelectedIndex == 0)
            {
                if (txtSenha.Text == "")
                {
                    MessageBox.Show("Por favor, digite a senha do usuário.", "Atenção!");
                    txtSenha.Focus();
                    this.Cursor = Cursors.Default;
                    return false;
                }
                if (txtSenha.Text.Length > 8)
                {
                    MessageBox.Show("A senha deve ter 8 caracteres no máximo.", "Atenção");
                    txtSenha.Focus();
                    this.Cursor = Cursors.Default;
                    return false;
                }

                if (txtSenha.Text.Length < 4)
                {
                    MessageBox.Show("A senha deve ter 4 caracteres no mínimo.", "Atenção");
                    txtSenha.Focus();
                    this.Cursor = Cursors.Default;
                    return false;
                }
                if (clientesDAO.ValidaSenha(txtSenha.Text) == false)
                {

                    MessageBox.Show("A senha deve possuir apenas letras e números.", "Atenção!");
                    txtSenha.Focus();
                    this.Cursor = Cursors.Default;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true only if every character is an ASCII letter or digit, found with IndexOf in
        /// the allowed list; an empty string returns true because the loop never runs, and "AB-1"
        /// returns false at the dash.
        /// </summary>
        private bool ValidaCaracterOperadoraCarteira(string texto)
        {
            try
            {
                string strPermitidos = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz1234567890";
                foreach (char chrPerm in texto)
                {
                    if (strPermitidos.IndexOf(chrPerm) == -1)
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is rethrown as a new Exception whose message carries this method's
                // name as a prefix.
                throw new Exception("Erro ValidarCaracterOperadora :" + ex.Message);
            }
        }

        /// <summary>
        /// Fills the caller's StringBuilder through MontaArquivo with result code "RE" and format
        /// "HTML"; the remaining arguments are passed as empty strings or null.
        /// </summary>
        private void RetornaConteudoRE(ref StringBuilder sb, string chaves)
        {
            // The client's encryption flag is passed to MontaArquivo; the same flag decides
            // whether user type 2 is offered.
            string criptografado     = ConectaApp.ClienteAtual.FlagCripto;
            string strHTML           = "";
            string strTipoUsu        = "";
            
            // Maps the user type index to the code MontaArquivo receives: 0 gives N, 1 gives S, 2
            // gives O; any other index leaves it empty, but both validators reject -1.
            if (cmbTipoUsuario.SelectedIndex == 0)
            {
                strTipoUsu = "N";
            }
            else if (cmbTipoUsuario.SelectedIndex == 1)
            {
                strTipoUsu = "S";
            }
            else if (cmbTipoUsuario.SelectedIndex == 2)
            {
                strTipoUsu = "O";
            }


            // The body is wrapped in pre so that line breaks and runs of spaces copied by
            // ConvertToHTML show as typed.
            strHTML = "<pre>" + ConvertToHTML(richTextBox1) + "</pre>";

            WelteTix.Configuracoes.MontaArquivo("RE", txtTitulo.Text,
                strTipoUsu,
                txtChave.Text, txtSenha.Text,
                txtOrdemServico.Text,
                "HTML",
                chaves, strHTML,
                "", "",
                "", "", "",
                "",
                null, null,
                criptografado, null,
                ref sb);
        }

        /// <summary>
        /// Preview path: ValidaDoc leaves the wait cursor on when it succeeds, and VisualizaDoc
        /// resets it on each exit.
        /// </summary>
        private void btnVisualizar_Click(object sender, System.EventArgs e)
        {
            if (!ValidaDoc())
            {
                return;
            }
            VisualizaDoc();
        }
        /// <summary>
        /// Builds a self-contained HTML page around the converted body, with fixed bracketed header
        /// and footer lines, writes it to a temporary file and opens it in a browser process;
        /// nothing is written to the send folder.
        /// </summary>
        private void VisualizaDoc()
        {

            StringBuilder sb = new StringBuilder();
            // A random name in the temp folder, with .htm so the browser shows it as a web page.
            // No empty .tmp file is created beside it.
            string strTempFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName() + ".htm");
            try
            {
                // The empty check lives here, not in ValidaDoc, and resets the cursor that
                // ValidaDoc left busy.
                if (richTextBox1.Text == "")
                {
                    MessageBox.Show
                        ("O conteúdo do documento não pode ficar em branco.", "Atenção!");
                    richTextBox1.Focus();
                    this.Cursor = Cursors.Default;
                    return;
                }

                sb.Append("<font face=verdana size=3>");

                sb.AppendLine("<center><b>[ LOGOMARCA DO LABORATÓRIO ]</b></center>");
                sb.AppendLine("</font><br>");
                // The title is inserted as typed, without passing through EscapaHtml as the body
                // characters do.
                sb.AppendLine("<font face=verdana size=2><b>" + txtTitulo.Text + "</b></font><br><br>");
                sb.AppendLine("<table width='90%' border='0' align='center' cellspacing='0' cellpadding='3' style='border: 1px double gray'><tr><td>");

                sb.AppendLine("<pre>");
                sb.AppendLine(ConvertToHTML(richTextBox1));
                sb.AppendLine("</pre>");

                sb.AppendLine("</font></font>");

                sb.AppendLine("</td></tr></table>");

                sb.Append("<font face=verdana size=3><center><b>[ RODAPÉ ]</b></center>");
                sb.AppendLine("</font>");

                sb.AppendLine("<br>");
                sb.AppendLine();

                // Written as ISO-8859-1 (code page 28591), like the saved file, so accented
                // letters in the title and body take one byte each.
                StreamWriter oSW = new System.IO.StreamWriter(strTempFile, false, System.Text.Encoding.GetEncoding(28591));
                oSW.Write(sb.ToString());
                oSW.Close();

                // The browser is started by executable name with the temp path as its argument;
                // the call returns without waiting, and the temp file is left on disk for the
                // browser to read.
                System.Diagnostics.Process.Start("Iexplore.exe", strTempFile);

                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Erro - Visualizar Documento");
            }
        }

        /// <summary>
        /// Applies the chosen font to the selection, or to the text typed next when nothing is
        /// selected; Cancel changes nothing.
        /// </summary>
        private void btnFonte_Click(object sender, System.EventArgs e)
        {
            if (FontDialog1.ShowDialog() == DialogResult.OK)
            {
                this.richTextBox1.SelectionFont = FontDialog1.Font;
            }
        }
        /// <summary>
        /// Toggles bold on the selection; SelectionFont is null when the selection mixes fonts, and
        /// then the click does nothing.
        /// </summary>
        private void btnNegrito_Click(object sender, System.EventArgs e)
        {
            System.Drawing.FontStyle _estilo;
            if (this.richTextBox1.SelectionFont == null)
            {
                return;
            }
            if (this.richTextBox1.SelectionFont.Bold)
            {
                _estilo = FontStyle.Regular;
            }
            else
            {
                _estilo = FontStyle.Bold;
            }

            // The new style replaces the whole style set, so bold italic text becomes Regular, and
            // italic text made bold ends up bold only.
            this.richTextBox1.SelectionFont = new System.Drawing.Font
                (this.richTextBox1.SelectionFont, _estilo);
        }

        private void btnItalico_Click(object sender, System.EventArgs e)
        {
            System.Drawing.FontStyle _estilo;
            if (this.richTextBox1.SelectionFont == null)
            {
                return;
            }
            if (this.richTextBox1.SelectionFont.Italic)
            {
                _estilo = FontStyle.Regular;
            }
            else
            {
                _estilo = FontStyle.Italic;
            }

            // As with bold, other styles are replaced: bold text made italic ends up italic only.
            this.richTextBox1.SelectionFont = new System.Drawing.Font
                (this.richTextBox1.SelectionFont, _estilo);
        }

        private void btnSublinhado_Click(object sender, System.EventArgs e)
        {
            System.Drawing.FontStyle _estilo;
            if (this.richTextBox1.SelectionFont == null)
            {
                return;
            }
            if (this.richTextBox1.SelectionFont.Underline)
            {
                _estilo = FontStyle.Regular;
            }
            else
            {
                _estilo = FontStyle.Underline;
            }

            // The underline toggle likewise replaces the whole style, so bold text made underlined
            // loses its bold.
            this.richTextBox1.SelectionFont = new System.Drawing.Font
                (this.richTextBox1.SelectionFont, _estilo);
        }

        /// <summary>
        /// Alignment applies to each paragraph the selection touches; ConvertToHTML turns changes
        /// in it into new div tags.
        /// </summary>
        private void btnEsquerda_Click(object sender, System.EventArgs e)
        {
            this.richTextBox1.SelectionAlignment = HorizontalAlignment.Left;
        }

        private void btnCentro_Click(object sender, System.EventArgs e)
        {
            this.richTextBox1.SelectionAlignment = HorizontalAlignment.Center;
        }

        private void btnDireita_Click(object sender, System.EventArgs e)
        {
            this.richTextBox1.SelectionAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// When the service order box is left with a value and the title is empty, the order is
        /// copied into the title, so order 123 gives title 123; an existing title is kept.
        /// </summary>
        private void txtOrdemServico_Leave(object sender, EventArgs e)
        {
            if (txtOrdemServico.Text.Length > 0 && txtTitulo.Text == string.Empty)
                txtTitulo.Text = txtOrdemServico.Text;
        }

        /// <summary>
        /// Produces HTML by selecting one character at a time and reading its color, font name,
        /// size, alignment and bold, italic and underline flags. A tag is written only where a
        /// value differs from the previous character, so a run of same-styled text stays inside one
        /// span. It moves the box's selection as it works and leaves all the text selected on
        /// return.
        /// </summary>
        public string ConvertToHTML(RichTextBox Box)
        {
            string strReturn = "";
            string Color;
            bool Bold, Italic, Underlined;
            string FontName;
            string Justification = "";
            double Size;
            // Length taken before the loop, used at the end to select the whole text again.
            int rtbtextlenght = Box.TextLength;


            // Empty text returns null rather than an empty string; both callers reject empty
            // content before calling it.
            if (Box.Text.Length == 0)
            {
                return null;
            }
            else
            {
                // select the first char for collecting style information
                Box.Select(0, 1);
                // Colors are written as their known-color enum name from ToKnownColor, such as
                // Black, rather than as hex values.
                Color = Box.SelectionColor.ToKnownColor().ToString();
                Bold = Box.SelectionFont.Bold;
                Italic = Box.SelectionFont.Italic;
                Underlined = Box.SelectionFont.Underline;
                FontName = Box.SelectionFont.FontFamily.Name;
                // The size is rounded by Convert.ToInt32, which rounds halves to even, so 8.5
                // becomes 8pt and 9.5 becomes 10pt.
                Size = Box.SelectionFont.Size;
                // Justification holds the enum name Left, Center or Right, which the checks below
                // compare in upper case to choose the opening div.
                Justification = Box.SelectionAlignment.ToString();
                // start HTML-String build with specific font tags
                strReturn = strReturn + "<span style=\"font-family: " + FontName + "; font-size: " + Convert.ToInt32(Size).ToString() + "pt; color: " + Color + "\">";
                // build the aligning tags
                if (Justification.ToUpper() == "CENTER")
                {
                    strReturn = strReturn + "<div align='center'>";
                }
                else if (Justification.ToUpper() == "LEFT")
                {
                    strReturn = strReturn + "<div align='left'>";
                }
                else if (Justification.ToUpper() == "RIGHT")
                {
                    strReturn = strReturn + "<div align='right'>";
                }

                // set the style tags
                if (Bold)
                {
                    strReturn = strReturn + "<b>";
                }

                if (Italic)
                {
                    strReturn = strReturn + "<i>";
                }

                if (Underlined)
                {
                    strReturn = strReturn + "<u>";
                }
                // add the first char
                strReturn = strReturn + ConectaApp.EscapaHtml(Box.Text.Substring(0, 1));

                // loop all chars in the RichTextBox
                for (int i = 1; i <= Box.Text.Length - 1; i++)
                {
                    // select char
                    Box.Select(i, 1);

                    // check if style info changed
                    if (Box.SelectionColor.ToKnownColor().ToString() != Color | Box.SelectionFont.FontFamily.Name != FontName | Box.SelectionFont.Size != Size)
                    {
                        // write a new font start-tag
                        strReturn = strReturn + "</span><span style=\"font-family: " + Box.SelectionFont.FontFamily.Name + "; font-size: " + Convert.ToInt32(Box.SelectionFont.Size).ToString() + "pt; color: " + Box.SelectionColor.ToKnownColor().ToString() + "\">";
                    }

                    // check if aligning info changed
                    if (Box.SelectionAlignment.ToString() != Justification)
                    {
                        // A change of alignment closes the current div and opens one with the new
                        // alignment; the final else is reached only by a value outside the three
                        // named ones.
                        if (Box.SelectionAlignment == HorizontalAlignment.Center)
                        {
                            strReturn = strReturn + "</div><div align='center'>";
                        }
                        else if (Box.SelectionAlignment == HorizontalAlignment.Left)
                        {
                            strReturn = strReturn + "</div><div align='left'>";
                        }
                        else if (Box.SelectionAlignment == HorizontalAlignment.Right)
                        {
                            strReturn = strReturn + "</div><div align='right'>";
                        }
                        else
                        {
                            strReturn = strReturn + "</div>";
                        }
                    }

                    // check if style changed
                    if (Box.SelectionFont.Bold != Bold)
                    {
                        // Each flag is compared with the previous character, so its tag opens when
                        // the flag turns on and closes when it turns off; "aBc" with only B bold
                        // gives a<b>B</b>c.
                        if (!Box.SelectionFont.Bold)
                        {
                            strReturn = strReturn + "</b>";
                        }
                        else
                        {
                            strReturn = strReturn + "<b>";
                        }
                    }
                    // check if style changed
                    if (Box.SelectionFont.Italic != Italic)
                    {
                        if (!Box.SelectionFont.Italic)
                        {
                            strReturn = strReturn + "</i>";
                        }
                        else
                        {
                            strReturn = strReturn + "<i>";
                        }
                    }
                    // check if style changed
                    if (Box.SelectionFont.Underline != Underlined)
                    {
                        if (!Box.SelectionFont.Underline)
                        {
                            strReturn = strReturn + "</u>";
                        }
                        else
                        {
                            strReturn = strReturn + "<u>";
                        }
                    }


                    // add the char to the output-string
                    strReturn = strReturn + ConectaApp.EscapaHtml(Box.Text.Substring(i, 1));

                    // write current style info to compare it with next char
                    Color = Box.SelectionColor.ToKnownColor().ToString();
                    // These become the previous-character state compared on the next pass of the
                    // loop.
                    Bold = Box.SelectionFont.Bold;
                    Italic = Box.SelectionFont.Italic;
                    Underlined = Box.SelectionFont.Underline;
                    FontName = Box.SelectionFont.FontFamily.Name;
                    Size = Box.SelectionFont.Size;
                    Justification = Box.SelectionAlignment.ToString();
                }

                // write the last tags
                if (Bold)
                {
                    // Any flag still on after the last character gets its closing tag here.
                    strReturn = strReturn + "</b>";
                }

                if (Italic)
                {
                    strReturn = strReturn + "</i>";
                }

                if (Underlined)
                {
                    strReturn = strReturn + "</u>";
                }


                // Closes the div opened after the first span and then that span.
                strReturn = strReturn + "</div></span>";

                // Leaves every character selected, not the selection the user had before the call.
                Box.Select(0, rtbtextlenght);

                return strReturn;

            }
        }
    }
}
