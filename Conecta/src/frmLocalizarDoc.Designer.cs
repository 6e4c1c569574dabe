namespace Conecta
{
	partial class frmLocalizarDoc
	{
        private readonly System.ComponentModel.Container components = null;

        internal System.Windows.Forms.ColumnHeader col0;
        internal System.Windows.Forms.Button BtnMarcaEnvio;
        internal System.Windows.Forms.Button btnIncluirDocApartir;
        private System.Windows.Forms.OpenFileDialog LocalizaImg;
        internal System.Windows.Forms.TextBox txtLocalizar;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Button BtnLocalizar;
        internal System.Windows.Forms.Button BtnCancelar;
        internal System.Windows.Forms.ColumnHeader ColumnHeader1;
        internal System.Windows.Forms.ColumnHeader col1;
        internal System.Windows.Forms.ColumnHeader col2;
        internal System.Windows.Forms.ColumnHeader col3;
        internal System.Windows.Forms.ListView lvwLocaliza;
        internal System.Windows.Forms.RadioButton rdoTitulo;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.RadioButton rdoChave;
        internal System.Windows.Forms.RadioButton rdoCodDoc;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLocalizarDoc));
            this.txtLocalizar = new System.Windows.Forms.TextBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.BtnLocalizar = new System.Windows.Forms.Button();
            this.BtnCancelar = new System.Windows.Forms.Button();
            this.lvwLocaliza = new System.Windows.Forms.ListView();
            this.ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.col1 = new System.Windows.Forms.ColumnHeader();
            this.col2 = new System.Windows.Forms.ColumnHeader();
            this.col3 = new System.Windows.Forms.ColumnHeader();
            this.rdoTitulo = new System.Windows.Forms.RadioButton();
            this.Label2 = new System.Windows.Forms.Label();
            this.rdoChave = new System.Windows.Forms.RadioButton();
            this.rdoCodDoc = new System.Windows.Forms.RadioButton();
            this.col0 = new System.Windows.Forms.ColumnHeader();
            this.BtnMarcaEnvio = new System.Windows.Forms.Button();
            this.btnIncluirDocApartir = new System.Windows.Forms.Button();
            this.LocalizaImg = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // txtLocalizar
            // 
            this.txtLocalizar.Location = new System.Drawing.Point(64, 8);
            this.txtLocalizar.MaxLength = 100;
            this.txtLocalizar.Name = "txtLocalizar";
            this.txtLocalizar.Size = new System.Drawing.Size(227, 20);
            this.txtLocalizar.TabIndex = 0;
            this.txtLocalizar.TextChanged += new System.EventHandler(this.txtLocalizar_TextChanged);
            this.txtLocalizar.Enter += new System.EventHandler(this.txtLocalizar_TextChanged);
            // 
            // Label1
            // 
            this.Label1.BackColor = System.Drawing.Color.Transparent;
            this.Label1.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label1.Location = new System.Drawing.Point(8, 10);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(56, 20);
            this.Label1.TabIndex = 1;
            this.Label1.Text = "Localizar:";
            // 
            // BtnLocalizar
            // 
            this.BtnLocalizar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnLocalizar.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.BtnLocalizar.Enabled = false;
            this.BtnLocalizar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnLocalizar.Location = new System.Drawing.Point(304, 8);
            this.BtnLocalizar.Name = "BtnLocalizar";
            this.BtnLocalizar.Size = new System.Drawing.Size(78, 27);
            this.BtnLocalizar.TabIndex = 2;
            this.BtnLocalizar.Text = "Ok";
            this.BtnLocalizar.UseVisualStyleBackColor = false;
            this.BtnLocalizar.Click += new System.EventHandler(this.BtnLocalizar_Click);
            // 
            // BtnCancelar
            // 
            this.BtnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnCancelar.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.BtnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancelar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnCancelar.Location = new System.Drawing.Point(388, 8);
            this.BtnCancelar.Name = "BtnCancelar";
            this.BtnCancelar.Size = new System.Drawing.Size(78, 27);
            this.BtnCancelar.TabIndex = 3;
            this.BtnCancelar.Text = "&Sair";
            this.BtnCancelar.UseVisualStyleBackColor = false;
            this.BtnCancelar.Click += new System.EventHandler(this.BtnCancelar_Click);
            // 
            // lvwLocaliza
            // 
            this.lvwLocaliza.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwLocaliza.BackColor = System.Drawing.Color.Azure;
            this.lvwLocaliza.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvwLocaliza.CheckBoxes = true;
            this.lvwLocaliza.FullRowSelect = true;
            this.lvwLocaliza.GridLines = true;
            this.lvwLocaliza.HideSelection = false;
            this.lvwLocaliza.Location = new System.Drawing.Point(6, 69);
            this.lvwLocaliza.Name = "lvwLocaliza";
            this.lvwLocaliza.Size = new System.Drawing.Size(460, 198);
            this.lvwLocaliza.TabIndex = 2;
            this.lvwLocaliza.UseCompatibleStateImageBehavior = false;
            this.lvwLocaliza.View = System.Windows.Forms.View.Details;
            // 
            // rdoTitulo
            // 
            this.rdoTitulo.BackColor = System.Drawing.Color.Transparent;
            this.rdoTitulo.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoTitulo.Location = new System.Drawing.Point(136, 40);
            this.rdoTitulo.Name = "rdoTitulo";
            this.rdoTitulo.Size = new System.Drawing.Size(61, 16);
            this.rdoTitulo.TabIndex = 4;
            this.rdoTitulo.Text = "Título";
            this.rdoTitulo.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.rdoTitulo.UseVisualStyleBackColor = false;
            this.rdoTitulo.CheckedChanged += new System.EventHandler(this.rdoTitulo_CheckedChanged);
            // 
            // Label2
            // 
            this.Label2.BackColor = System.Drawing.Color.Transparent;
            this.Label2.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label2.Location = new System.Drawing.Point(43, 39);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(80, 18);
            this.Label2.TabIndex = 5;
            this.Label2.Text = "Pesquisar em:";
            // 
            // rdoChave
            // 
            this.rdoChave.BackColor = System.Drawing.Color.Transparent;
            this.rdoChave.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoChave.Location = new System.Drawing.Point(203, 40);
            this.rdoChave.Name = "rdoChave";
            this.rdoChave.Size = new System.Drawing.Size(136, 16);
            this.rdoChave.TabIndex = 6;
            this.rdoChave.Text = "Chave/Chave Adic.";
            this.rdoChave.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.rdoChave.UseVisualStyleBackColor = false;
            this.rdoChave.CheckedChanged += new System.EventHandler(this.rdoChave_CheckedChanged);
            // 
            // rdoCodDoc
            // 
            this.rdoCodDoc.BackColor = System.Drawing.Color.Transparent;
            this.rdoCodDoc.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoCodDoc.Location = new System.Drawing.Point(345, 40);
            this.rdoCodDoc.Name = "rdoCodDoc";
            this.rdoCodDoc.Size = new System.Drawing.Size(108, 16);
            this.rdoCodDoc.TabIndex = 7;
            this.rdoCodDoc.Text = "Cód. Documento";
            this.rdoCodDoc.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.rdoCodDoc.UseVisualStyleBackColor = false;
            this.rdoCodDoc.CheckedChanged += new System.EventHandler(this.rdoCodDoc_CheckedChanged);
            // 
            // BtnMarcaEnvio
            // 
            this.BtnMarcaEnvio.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BtnMarcaEnvio.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.BtnMarcaEnvio.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnMarcaEnvio.Location = new System.Drawing.Point(335, 273);
            this.BtnMarcaEnvio.Name = "BtnMarcaEnvio";
            this.BtnMarcaEnvio.Size = new System.Drawing.Size(131, 27);
            this.BtnMarcaEnvio.TabIndex = 8;
            this.BtnMarcaEnvio.Text = "Marcar para Envio";
            this.BtnMarcaEnvio.UseVisualStyleBackColor = false;
            this.BtnMarcaEnvio.Click += new System.EventHandler(this.BtnMarcaEnvio_Click);
            // 
            // btnIncluirDocApartir
            // 
            this.btnIncluirDocApartir.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnIncluirDocApartir.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnIncluirDocApartir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnIncluirDocApartir.Location = new System.Drawing.Point(6, 273);
            this.btnIncluirDocApartir.Name = "btnIncluirDocApartir";
            this.btnIncluirDocApartir.Size = new System.Drawing.Size(131, 27);
            this.btnIncluirDocApartir.TabIndex = 9;
            this.btnIncluirDocApartir.Text = "Incluir Doc. a partir de";
            this.btnIncluirDocApartir.UseVisualStyleBackColor = false;
            this.btnIncluirDocApartir.Click += new System.EventHandler(this.btnIncluirDocApartir_Click);
            // 
            // frmLocalizarDoc
            // 
            this.AcceptButton = this.BtnLocalizar;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(224)))), ((int)(((byte)(222)))));
            this.CancelButton = this.BtnCancelar;
            this.ClientSize = new System.Drawing.Size(475, 306);
            this.Controls.Add(this.btnIncluirDocApartir);
            this.Controls.Add(this.BtnMarcaEnvio);
            this.Controls.Add(this.rdoCodDoc);
            this.Controls.Add(this.rdoChave);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.rdoTitulo);
            this.Controls.Add(this.BtnCancelar);
            this.Controls.Add(this.BtnLocalizar);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.txtLocalizar);
            this.Controls.Add(this.lvwLocaliza);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(190, 180);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(491, 345);
            this.MinimizeBox = false;
            this.Name = "frmLocalizarDoc";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Localizar Documentos";
            this.Load += new System.EventHandler(this.frmLocalizarDoc_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
