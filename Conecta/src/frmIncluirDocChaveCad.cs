/*
 * Builds a batch of PDF documents for one registered key and turns each into files for sending. On
 * construction, a configuration dialog supplies the doctor key, the record id and four flags: copy
 * PDF, send to patient, send to doctor and send to operator. The constructor then loads the
 * matching key record, sets up the grid columns and asks the user to pick PDF files, adding one
 * grid row per file. Without operator sending, files are generated at once. With it, the user
 * edits the guias of each row through the Exames button and then clicks Salvar. Generation
 * validates every row, then writes a PDF copy and an XML file per row, plus a single SMS file when
 * the record has a mobile number.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Xml;

using WelteTix;
using WelteTix.Dominio;
using WelteTix.DAO;
using WelteTix.Services;
using System.Security.Cryptography;



namespace Conecta
{
	/// <summary>
	/// Form that loads selected PDFs into a grid and generates their send files; all of its work
	/// starts from the constructor.
	/// </summary>
	public class frmIncluirDocChaveCad : System.Windows.Forms.Form
	{


		#region " Código gerado pelo Windows Form Designer "

		public frmIncluirDocChaveCad()
		{

			//Essa chamada é requerida pelo Windows Form Designer.
			InitializeComponent();

			// If this dialog is cancelled, nothing is loaded and the form's DialogResult is left
			// as Abort.
			frmConfiguraChaveCad frmCCC = new frmConfiguraChaveCad();

			if (frmCCC.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
                // These values come from the configuration dialog and do not change afterwards.
                // The column setup, the row filling, validation and file generation all branch on
                // these same flags.
                _chavemedico = frmCCC.ChaveMedico;
                _idUsua = frmCCC.IdChaveCad;
                copiaPdf = frmCCC.CopiarPdf;
                enviaPaciente = frmCCC.EnviaPaciente;
                enviaMedico = frmCCC.EnviaMedico;
                enviaOperadora = frmCCC.EnviaOperadora;

                ChavecadDAO chavecadDAO = new ChavecadDAO();
                // The record must be loaded before ConfiguraGridView and PreencheGridView run,
                // because both read its fields (the regans value, the patient key, the name and
                // the carteira).
                chaveCad = chavecadDAO.ObterChavecadPelaChave(ConectaApp.ClienteAtual.Chave, _idUsua);

                ConfiguraGridView();
				// PreencheGridView returns false when the file picker is cancelled, when a file
				// name fails validation, or when an exception occurs; each of these ends as Abort.
				if (PreencheGridView())
				{
                    // Without operator sending, no guias are needed, so the rows are validated and
                    // written immediately. With operator sending, the form waits for the user to
                    // fill in the guias and click Salvar.
                    if (!enviaOperadora)
                    {
                        GeraArquivos();
                        // The return value of GeraArquivos is not checked here; DialogResult
                        // becomes None whether or not the files were written.
                        this.DialogResult = System.Windows.Forms.DialogResult.None;
                    }
                    else
                    {
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
				}
				else
				{
					this.DialogResult = System.Windows.Forms.DialogResult.Abort; 
				}

                
			}
			else
			{
				this.DialogResult = System.Windows.Forms.DialogResult.Abort;
			}

		}

		//Descarte substituições do formulário para limpar a lista de componentes.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// The code looks up cells by these columns' Name strings ("chave", "chaveadic", "senha"
        /// and so on), so renaming a column in the designer breaks those lookups at run time.
        /// </summary>
        System.Windows.Forms.DataGridViewTextBoxColumn chave;
        System.Windows.Forms.DataGridViewTextBoxColumn chaveadic;
        System.Windows.Forms.DataGridViewTextBoxColumn senha;
        System.Windows.Forms.DataGridViewTextBoxColumn documento;
        System.Windows.Forms.DataGridViewTextBoxColumn titulo;
        System.Windows.Forms.DataGridViewTextBoxColumn carteira;
        System.Windows.Forms.DataGridViewTextBoxColumn guia;
        System.Windows.Forms.DataGridViewButtonColumn Exames;
        System.Windows.Forms.DataGridViewTextBoxColumn arquivo;
        internal System.Windows.Forms.OpenFileDialog LocalizaImg;
		internal System.Windows.Forms.Button btnCancelar;
		internal System.Windows.Forms.Button btnSalvar;
        private System.Windows.Forms.DataGridView dataGridView1;
		//Exigido pelo Windows form Designer
		private System.ComponentModel.Container components = null;

		//OBS: o procedimento a seguir é exigido pelo Windows Form Designer.
		//Ele pode ser modificado usando o Windows Form Designer.  
		//Não o modifique usando o editor de código.
		internal System.Windows.Forms.FontDialog FontDialog1;

		/// <summary>
		/// Tells the debugger to step over the designer-generated setup below.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]

		private void InitializeComponent()
		{
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIncluirDocChaveCad));
            this.LocalizaImg = new System.Windows.Forms.OpenFileDialog();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnSalvar = new System.Windows.Forms.Button();
            this.FontDialog1 = new System.Windows.Forms.FontDialog();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.chave = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chaveadic = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.senha = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.documento = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.titulo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.carteira = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.guia = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Exames = new System.Windows.Forms.DataGridViewButtonColumn();
            this.arquivo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.Color.Transparent;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancelar.Location = new System.Drawing.Point(707, 7);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(72, 28);
            this.btnCancelar.TabIndex = 16;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            // 
            // btnSalvar
            // 
            this.btnSalvar.BackColor = System.Drawing.Color.Transparent;
            this.btnSalvar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSalvar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSalvar.Location = new System.Drawing.Point(633, 7);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(72, 28);
            this.btnSalvar.TabIndex = 15;
            this.btnSalvar.Text = "&Salvar";
            this.btnSalvar.UseVisualStyleBackColor = false;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // FontDialog1
            // 
            this.FontDialog1.AllowScriptChange = false;
            this.FontDialog1.AllowVerticalFonts = false;
            this.FontDialog1.ShowEffects = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.chave,
            this.chaveadic,
            this.senha,
            this.documento,
            this.titulo,
            this.carteira,
            this.guia,
            this.Exames,
            this.arquivo});
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.dataGridView1.Location = new System.Drawing.Point(1, 41);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.dataGridView1.RowHeadersWidth = 21;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.Size = new System.Drawing.Size(779, 478);
            this.dataGridView1.TabIndex = 17;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            // 
            // chave
            // 
            this.chave.HeaderText = "Chave Paciente";
            this.chave.MaxInputLength = 20;
            this.chave.Name = "chave";
            this.chave.Width = 90;
            // 
            // chaveadic
            // 
            this.chaveadic.HeaderText = "Chave Médico/Empresa";
            this.chaveadic.Name = "chaveadic";
            this.chaveadic.Width = 94;
            // 
            // senha
            // 
            this.senha.HeaderText = "Senha";
            this.senha.MaxInputLength = 8;
            this.senha.Name = "senha";
            this.senha.Width = 80;
            // 
            // documento
            // 
            this.documento.HeaderText = "Ordem Serviço";
            this.documento.MaxInputLength = 20;
            this.documento.Name = "documento";
            this.documento.Width = 90;
            // 
            // titulo
            // 
            this.titulo.HeaderText = "Título";
            this.titulo.MaxInputLength = 70;
            this.titulo.Name = "titulo";
            this.titulo.Width = 260;
            // 
            // carteira
            // 
            this.carteira.HeaderText = "Carteira";
            this.carteira.MaxInputLength = 20;
            this.carteira.Name = "carteira";
            // 
            // guia
            // 
            this.guia.HeaderText = "Guias";
            this.guia.Name = "guia";
            this.guia.Visible = false;
            // 
            // Exames
            // 
            this.Exames.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.Exames.HeaderText = "Guias/Exames";
            this.Exames.Name = "Exames";
            this.Exames.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Exames.Text = "Editar";
            this.Exames.UseColumnTextForButtonValue = true;
            this.Exames.Width = 84;
            // 
            // arquivo
            // 
            this.arquivo.HeaderText = "Arquivo";
            this.arquivo.Name = "arquivo";
            this.arquivo.ReadOnly = true;
            this.arquivo.Width = 200;
            // 
            // frmIncluirDocChaveCad
            // 
            this.AcceptButton = this.btnSalvar;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(224)))), ((int)(((byte)(222)))));
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(782, 519);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnSalvar);
            this.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(798, 558);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(798, 558);
            this.Name = "frmIncluirDocChaveCad";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Incluir Documento para Chave Cadastrada";
            this.Load += new System.EventHandler(this.frmIncluirDocChaveCad_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

        #region "Declarações Curinga"

        private CommandHandler _handler = new CommandHandler();

        /// <summary>
        /// Supplies the character checks behind ValidaChave, ValidaOrdemServico and ValidaSenha.
        /// </summary>
        ClientesDAO clientesDAO = new ClientesDAO();

        /// <summary>
        /// Replaced in the constructor by the record found through ChavecadDAO.
        /// </summary>
        Chavecad chaveCad = new Chavecad();
        /// <summary>
        /// Holds the guias and exames of each grid row, keyed by row index. dataGridView1_CellClick
        /// fills it; ValidaGridView and SalvaDocumento read it. Because entries are keyed by index,
        /// the grid does not allow rows to be added or deleted by the user.
        /// </summary>
        GuiaExameCollection ExamesGuia = new GuiaExameCollection();
        
        private string tempPath = Path.GetTempPath();

        ArrayList aFile = new ArrayList();
        /// <summary>
        /// Stays empty unless operator sending is on; it is passed unchanged into every generated
        /// RP file.
        /// </summary>
        private string _regans = "";
        /// <summary>
        /// Depending on the flags, this goes into the "chave" column (doctor only) or the
        /// "chaveadic" column (patient and doctor).
        /// </summary>
        private string _chavemedico = "";
        private bool enviaPaciente;
        private bool enviaMedico;
        private bool enviaOperadora;
        private bool copiaPdf;

        private int _idUsua;
        #endregion

        private void frmIncluirDocChaveCad_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets which columns are visible and which are read-only, based on the send flags. It must
        /// run after chaveCad is loaded, because it reads the regans value from that record.
        /// </summary>
        private void ConfiguraGridView()
        {
            dataGridView1.EditMode = DataGridViewEditMode.EditOnKeystroke;
            XmlNode Settings = ConectaApp.PegaConfiguracaoLote().GetElementsByTagName("Settings")[0].FirstChild;

            // Without operator sending, the carteira column and the guias button column are
            // hidden. With it, the carteira is shown but locked to the value taken from the
            // record.
            if (enviaOperadora == false)
            {
                this.dataGridView1.Columns["carteira"].Visible = false;
                this.dataGridView1.Columns["Exames"].Visible = false;
            }
            else
            {
                this.dataGridView1.Columns["carteira"].ReadOnly = true;
                _regans = chaveCad.NoDadusuRegans;
            }

            // The doctor-key column appears only when both doctor and patient sending are on.
            // Example: doctor on and patient off hides it, because the doctor key then goes into
            // the "chave" column.
            if (enviaMedico == false)
            {
                this.dataGridView1.Columns["chaveadic"].Visible = false;
            }
            else
            {
                if (enviaPaciente == false)
                {
                    this.dataGridView1.Columns["chaveadic"].Visible = false;
                }
                else
                {
                    this.dataGridView1.Columns["chaveadic"].Visible = true;
                }
            }
            // After this, the only user-editable text cell is chaveadic, when it is visible. The
            // other values come from the file name or the loaded record.
            dataGridView1.Columns["chave"].ReadOnly = true;
            dataGridView1.Columns["titulo"].ReadOnly = true;
            dataGridView1.Columns["senha"].Visible = false;
            dataGridView1.Columns["documento"].ReadOnly = true;
            dataGridView1.Columns["arquivo"].ReadOnly = true;
        }

		/// <summary>
		/// Opens a multi-select PDF picker and adds one row per chosen file, filling it from the
		/// file name, the loaded record and the flags. Returns true only if the user picked files
		/// and every file name passed ValidaNomeArquivo.
		/// </summary>
		private bool PreencheGridView()
		{
            try
            {
                LocalizaImg.Title = "Selecione os arquivos...";
                LocalizaImg.Filter = "Arquivo Pdf(*.pdf)|*.pdf";
                LocalizaImg.ShowReadOnly = true;
                LocalizaImg.Multiselect = true;
                if (LocalizaImg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    foreach(String file in LocalizaImg.FileNames)
                    {
                        System.IO.FileInfo objFileInfo = new System.IO.FileInfo(file);
                        // A single bad file name stops the whole selection. Rows already added
                        // stay in the grid, but the constructor then sets Abort.
                        if (ValidaNomeArquivo(objFileInfo.Name) == false)
                        {
                            return false;
                        }
                        int n = dataGridView1.Rows.Add();
                        // Strips the extension from the name. Example: "OS123.pdf" becomes
                        // "OS123". The name check only allows letters, digits, "-" and "_" before
                        // the extension, so ".pdf" cannot appear earlier in the name.
                        string numeroDoc = objFileInfo.Name.Replace(objFileInfo.Extension, "");
                        string nomeBase = objFileInfo.Name.Replace(objFileInfo.Extension, "");
                        // Padding to 20 spaces before Substring(0,20) keeps short names from
                        // throwing. Longer names are cut to 20 characters. Example: a 25-character
                        // name keeps its first 20, and "OS123" becomes "OS123" again after Trim.
                        numeroDoc += replicate(" ", 20);
                        numeroDoc = numeroDoc.Substring(0,20).Trim();
                        dataGridView1.Rows[n].Cells["documento"].Value = numeroDoc;
                        dataGridView1.Rows[n].Cells["arquivo"].Value = objFileInfo.FullName;
                        // Patient sending uses the record's patient key and a title of "name -
                        // file base". Otherwise the doctor key fills "chave" and the title is just
                        // the file base.
                        if (enviaPaciente == true)
                        {
                            dataGridView1.Rows[n].Cells["chave"].Value = chaveCad.CdUsucli;
                            dataGridView1.Rows[n].Cells["titulo"].Value = chaveCad.NmDadusu + " - " + nomeBase;
                            if (enviaMedico == true)
                            {
                                dataGridView1.Rows[n].Cells["chaveadic"].Value = _chavemedico;
                            }
                        }
                        else
                        {
                            dataGridView1.Rows[n].Cells["chave"].Value = _chavemedico;
                            dataGridView1.Rows[n].Cells["titulo"].Value = nomeBase;
                        }
                        if (enviaOperadora == true)
                        {
                            dataGridView1.Rows[n].Cells["carteira"].Value = chaveCad.CdDadusuCarteira;
                        }
                        // Runs once per file and each time moves the current cell back to the
                        // first cell of the first row.
                        EditarCampos();
                    }

                    return true;
                }

                else
                {
                    MessageBox.Show("Nenhum arquivo foi selecionado.", "Atenção");
                    return false;
                }
            }
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message);
                return false;
			}
            
		}

        /// <summary>
        /// This returns texto repeated vezes times. A count of zero or less gives an empty string.
        /// </summary>
        private string replicate(string texto, int vezes)
        {
            string s = "";
            for (int i = 0; i < vezes;i++)
            {
                // Used here only to build the 20-space pad, so the cost of repeated concatenation
                // stays small.
                s += texto;
            }
            return s;
            
        }

        //Função para editar os campos do grid
        private void EditarCampos()
        {
            // Assumes at least one row exists; it is only called right after a row has been added.
            dataGridView1.CurrentCell = dataGridView1[0, 0];
            dataGridView1.BeginEdit(false);
            dataGridView1.Focus();
        }

        //Função para gerar os arquivos depois de preenchido o grid
        private bool GeraArquivos()
        {
            bool gerou = false;
            if (ValidaGridView() == true)
            {
                gerou = SalvaDocumento();
                frmPrincipal.GetInstance().Focus();
                frmPrincipal.GetInstance().MostraDocumento(false);
                // SalvaDocumento leaves the wait cursor on, both after its success message and
                // when it fails with an exception, so the cursor is reset here.
                this.Cursor = System.Windows.Forms.Cursors.Default;

            }
            return gerou;
        }       

		/// <summary>
		/// The form closes only when GeraArquivos wrote every row; otherwise it stays open with the
		/// user's entries, and errors are reported only through message boxes.
		/// </summary>
		private void btnSalvar_Click(object sender, System.EventArgs e)
		{
			if (GeraArquivos())
                this.Close();
		}

		/// <summary>
		/// Checks the rows in order and stops at the first problem: it selects the offending cell,
		/// shows a message (directly or through a Valida* helper) and returns false. Fields are
		/// checked in this order: patient key, doctor key, order number, title, then carteira and
		/// guias when operator sending is on.
		/// </summary>
		private bool ValidaGridView()
		{
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                // The grid does not allow user-added rows, so this break is only a guard.
                if (row.IsNewRow) break;
                if (enviaPaciente == true)
                {
                    if (row.Cells["chave"].Value == null)
                    {
                        row.Cells["chave"].Selected = true;
                        MessageBox.Show("A Chave deve ser preenchida.", "Erro");
                        return false;
                    }
                    // A key cell may hold several keys separated by ";"; ValidaChave checks each
                    // one.
                    if (ValidaChave(row.Cells["chave"].Value.ToString()) == false)
                    {
                        row.Cells["chave"].Selected = true;
                        return false;
                    }
                }
                if (enviaMedico == true)
                {
                    if (enviaPaciente == true)
                    {
                        if (row.Cells["chaveadic"].Value == null)
                        {
                            row.Cells["chaveadic"].Selected = true;
                            MessageBox.Show("A Chave do Medico deve ser preenchida.", "Erro");
                            return false;
                        }
                        if (ValidaChave(row.Cells["chaveadic"].Value.ToString()) == false)
                        {
                            row.Cells["chaveadic"].Selected = true;
                            return false;
                        }
                    }
                    else
                    {
                        // When only the doctor is sent to, PreencheGridView put the doctor key in
                        // the "chave" column, so that is the column checked here.
                        if (row.Cells["chave"].Value == null)
                        {
                            row.Cells["chave"].Selected = true;
                            MessageBox.Show("A Chave do Medico deve ser preenchida.", "Erro");
                            return false;
                        }
                        if (ValidaChave(row.Cells["chave"].Value.ToString()) == false)
                        {
                            row.Cells["chave"].Selected = true;
                            return false;
                        }
                    }
                }
                if (row.Cells["documento"].Value == null)
				{
                    row.Cells["documento"].Selected = true;
					MessageBox.Show("A Ordem de Servico deve ser preenchida.", "Erro");
					return false;
				}
                if (ValidaOrdemServico(row.Cells["documento"].Value.ToString()) == false)
				{
                    row.Cells["documento"].Selected = true;
					return false;
				}
                if (row.Cells["titulo"].Value == null)
				{
                    row.Cells["titulo"].Selected = true;
					MessageBox.Show("O Título deve ser preenchido.", "Erro");
					return false;
				}
                if (ValidaTitulo(row.Cells["titulo"].Value.ToString()) == false)
				{
                    row.Cells["titulo"].Selected = true;
					return false;
				}

                

                if (enviaOperadora == true)
                {
                    if (row.Cells["carteira"].Value == null)
                    {
                        row.Cells["carteira"].Selected = true;
                        MessageBox.Show("A Carteira deve ser preenchida.", "Erro");
                        return false;
                    }
                    if (ValidaCarteira(row.Cells["carteira"].Value.ToString()) == false)
                    {
                        row.Cells["carteira"].Selected = true;
                        return false;
                    }
                    // Returns no entry for a row whose guias editor was never confirmed with OK.
                    // Having an entry is not enough: it must also contain at least one guia.
                    GuiaExame ge = ExamesGuia.Items.Get(row.Index);

                    if (ge == null)
                    {
                        row.Cells["Exames"].Selected = true;
                        MessageBox.Show("Nenhuma Guia foi informada.", "Erro");
                        return false;
                    }
                    else
                    {
                        if (ge.Guias.Count == 0)
                        {
                            row.Cells["Exames"].Selected = true;
                            MessageBox.Show("Nenhuma Guia foi informada.", "Erro");
                            return false;    
                        }
                    }

                    // Each stored guia string may itself contain several numbers separated by ";";
                    // ValidaGuia splits it.
                    foreach (string g in ge.Guias)
                    {
                        if (ValidaGuia(g) == false)
                        {
                            row.Cells["Exames"].Selected = true;
                            return false;
                        }
                    }
                    
                }
			}
			return true;
		}

		/// <summary>
		/// For each row, it copies the PDF into the image folder as "&lt;documento&gt;.PDF" and
		/// writes "&lt;ConectaApp.Chave&gt;-&lt;documento&gt;.XML" to the send folder. It can also
		/// make an extra copy of the PDF. Both files are overwritten if they exist, so two rows
		/// with the same order number leave only the last row's files. Any exception shows a
		/// message and returns false; files written for earlier rows remain.
		/// </summary>
		private bool SalvaDocumento()
		{
            ArrayList guias = new ArrayList();
            ArrayList exameguias = new ArrayList();
            string chaveadic = "";
            try
			{
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    if (row.IsNewRow) break;

                    // The doctor-key cell is empty when that column is hidden, and the empty
                    // string is then passed on.
                    if (row.Cells["chaveadic"].Value != null)
                    {
                        chaveadic = WelteTix.Conversor.ConverterParaString(row.Cells["chaveadic"].Value);
                    }
                    else
                    {
                        chaveadic = "";
                    }

                    // When operator sending is on, ValidaGridView has already required an entry
                    // with guias for this row.
                    GuiaExame objguiaExame = ExamesGuia.Items.Get(row.Index);
                    if (objguiaExame != null)
                    {
                        guias = objguiaExame.Guias;
                        exameguias = objguiaExame.Exames;
                    }
                    System.Text.StringBuilder sb = new StringBuilder();
                    
                    //Coloca o Arquivo na pasta de imagem.
                    FileInfo objFileInfo = new System.IO.FileInfo(row.Cells["arquivo"].Value.ToString());
                    // The target name comes from the order-number cell, not from the source file
                    // name. The file's own name is only used to locate the source.
                    objFileInfo.CopyTo(ConectaApp.DirImagem + @"\" + row.Cells["documento"].Value.ToString() + ".PDF", true);

                    //Salva o XML na pasta de envio.
                    RetornaConteudoRP(ref sb, 
                        WelteTix.Conversor.ConverterParaString(row.Cells["chave"].Value), 
                        WelteTix.Conversor.ConverterParaString(row.Cells["senha"].Value), 
                        chaveadic, 
                        WelteTix.Conversor.ConverterParaString(row.Cells["documento"].Value), 
                        WelteTix.Conversor.ConverterParaString(row.Cells["titulo"].Value), 
                        WelteTix.Conversor.ConverterParaString(row.Cells["carteira"].Value), 
                        guias, 
                        exameguias
                        );

                    // Code page 28591 is ISO-8859-1 (Latin-1), so the XML is written as
                    // single-byte text. The file is overwritten, not appended to.
                    System.IO.StreamWriter so = new System.IO.StreamWriter(ConectaApp.DirEnvio + @"\" + ConectaApp.Chave + "-" + row.Cells["documento"].Value.ToString() + ".XML", false, System.Text.Encoding.GetEncoding(28591));

                    so.Write(sb.ToString());
                    so.Close();

                    // The copy is made from the original selected file, not from the copy in the
                    // image folder.
                    if (copiaPdf == true)
                    {
                        ConectaApp.GerarCopiaArquivo(objFileInfo.FullName);
                    }
                }


                // Only one SMS file is written per save, however many rows there are, and it is
                // named by the record's patient key.
                if (chaveCad != null && !string.IsNullOrEmpty(chaveCad.CdDadusuTelMovel))
                {
                    IncluirSms();
                }
						
				this.Cursor = System.Windows.Forms.Cursors.Default;
				MessageBox.Show("Arquivos gerados com sucesso!", "Sucesso!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                // The wait cursor is set again after the success message; GeraArquivos restores
                // the default cursor once it finishes.
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

			}
			catch (System.Exception ex)
			{
				 MessageBox.Show(ex.Message, "Erro - Incluindo Documentos");
				 return false;
			}
			return true;
		}

        /// <summary>
        /// Builds the content of one row's "RP" file through Configuracoes.MontaArquivo, and the
        /// result comes back in sb. The release flag is always "S", the encryption flag comes from
        /// the current client, and the regans value is included only when operator sending filled
        /// it in.
        /// </summary>
        private void RetornaConteudoRP(ref System.Text.StringBuilder sb, 
                                            string chave, 
                                            string senha, 
                                            string chaveadic, 
                                            string documento, 
                                            string titulo, 
                                            string carteira, 
                                            ArrayList guias, 
                                            ArrayList exameguias)
        {
            string FlagCripto = ConectaApp.ClienteAtual.FlagCripto;
            string liberaCliente = "";
            string chaveMedTmp = "";
            
            liberaCliente = "S";

            // Without doctor sending, no doctor key is passed, even if chaveadic holds a value.
            if (enviaMedico == true)
            {
                chaveMedTmp = chaveadic;
            }
            
            //Consultas feitas do Metodo montaArquivo da classe configurações
            WelteTix.Configuracoes.MontaArquivo("RP", titulo, liberaCliente, chave, senha, documento, "PDF", chaveMedTmp, "", "", "", "", "", _regans, carteira, guias, exameguias, FlagCripto, null, ref sb);

        }

		/// <summary>
		/// Rejects files larger than 1,000,000 bytes and shows a warning. A file of exactly
		/// 1,000,000 bytes passes, but 1,000,001 fails.
		/// </summary>
		private bool valida_tamanho(string arquivo)
		{
			FileInfo objFile = new FileInfo(arquivo);

			if (objFile.Length > 1000000)
			{
                System.Windows.Forms.MessageBox.Show("Este PDF não poderá ser enviado pois está acima de 1MB de tamanho.", "Atenção!");
				return false;
			}
			return true;
		}

        /// <summary>
        /// Opens the guias/exames editor for one row when its button is clicked. Clicks on header
        /// rows (RowIndex -1) and on other columns are ignored.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            ArrayList guias = new ArrayList();
            ArrayList exameguias = new ArrayList();
            if (e.RowIndex >= 0 && e.ColumnIndex == this.dataGridView1.Columns["Exames"].Index)
            {
                GuiaExame ge = new GuiaExame();
                ge = this.ExamesGuia.Items.Get(e.RowIndex);
                // When the row already has an entry, the editor opens with the existing lists;
                // otherwise it starts with empty ones.
                if (ge != null)
                {
                    guias = ge.Guias;
                    exameguias = ge.Exames;
                }
                frmEditarGuiasExames frmEditar = new frmEditarGuiasExames();
                frmEditar.Guias = guias;
                frmEditar.Exames = exameguias;
                frmEditar.ShowDialog();
                // Only OK stores the edited lists, under this row's index. Cancel leaves any
                // earlier entry as it was.
                if (frmEditar.DialogResult == DialogResult.OK)
                {
                    guias = frmEditar.Guias;
                    exameguias = frmEditar.Exames;
                    ExamesGuia.Items.Add(new GuiaExame(e.RowIndex, guias, exameguias));


                    // Changes this cell's button text from the column-wide "Editar" to "...",
                    // marking rows whose guias have been entered.
                    DataGridViewButtonCell buttonCell = (DataGridViewButtonCell)dataGridView1[e.ColumnIndex, e.RowIndex];
                    buttonCell.UseColumnTextForButtonValue = false;
                    buttonCell.Value = ("...");

                }

            }
        }

        /// <summary>
        /// Writes one "SMS" file for the record's mobile number, with a ready-result message that
        /// names the client's site, or a fixed site when none is set. The file goes to the current
        /// client's send folder as "SMS_&lt;patient key in upper case&gt;.XML" and is overwritten
        /// if it exists. Unlike the RP files, it uses StreamWriter's default encoding and passes
        /// "N" as the encryption flag.
        /// </summary>
        private void IncluirSms()
        {
            //Cria o SMS
            string titulo = "Seu resultado esta pronto e pode ser acessado com sua chave no site " + (string.IsNullOrEmpty(ConectaApp.ClienteAtual.Site) ? "www.portal-laudos.example" : ConectaApp.ClienteAtual.Site);
            string filePath = ConectaApp.ClienteAtual.DirEnvio + @"\SMS_" + chaveCad.CdUsucli.ToUpper() + ".XML";
            StringBuilder sb = new StringBuilder();
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            Configuracoes.MontaArquivo("SMS", "", "", "", "", "", "", "", "", chaveCad.CdDadusuTelMovel.Trim(), titulo,"O","",null,null,null,null, "N", null, ref sb);
            System.IO.StreamWriter sw = new StreamWriter(filePath);
            sw.Write(sb.ToString());
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// Splits the value on ";" and requires each key to be 3 to 20 characters long and to pass
        /// the DAO's character check. It stops at the first failure. Example: "abc;de" fails on
        /// "de" with the minimum-length message.
        /// </summary>
        private bool ValidaChave(string Chave)
        {

            ArrayList chaves = Configuracoes.ParseToArray(Chave, ";");
            foreach(string chave in chaves)
            {
                if (chave.Length > 20)
                {
                    MessageBox.Show("A chave de acesso deve ter 20 caracteres no máximo.", "Atenção!");
                    return false;
                }
                else if (chave.Length < 3)
                {
                    MessageBox.Show("A chave de acesso deve ter 3 caracteres no mínimo.", "Atenção!");
                    return false;
                }
                else if (clientesDAO.ValidaChave(chave) == false)
                {
                    MessageBox.Show("A chave de acesso deve possuir apenas letras, números e os caracteres ponto (.), traço (-) e sublinhado (_).", "Atenção!");
                    return false;
                }
            } 
            return true;
        }

        /// <summary>
        /// The order number must not be empty, must be at most 20 characters and must pass the same
        /// character check as the keys. PreencheGridView already cuts it to 20, so the length check
        /// only matters for other input.
        /// </summary>
        private bool ValidaOrdemServico(string OrdemServico)
        {
            if (OrdemServico == null || OrdemServico == "")
            {
                MessageBox.Show("Por favor, digite uma ordem de serviço.", "Atenção!");
                return false;
            }
            else if (OrdemServico.Length > 20)
            {
                MessageBox.Show("A Ordem de Serviço deve ter 20 caracteres no máximo.", "Atenção!");
                return false;
            }
            else if (clientesDAO.ValidaChave(OrdemServico) == false)
            {
                MessageBox.Show("A Ordem de Serviço deve possuir apenas letras, números e os caracteres ponto (.), traço (-) e sublinhado (_).", "Atenção!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only the part before the extension is checked, so "OS_12.pdf" is accepted and "OS
        /// 12.pdf" is rejected because of the space.
        /// </summary>
        private bool ValidaNomeArquivo(string nomearquivo)
        {
            if (CheckNomeArquivo(Path.GetFileNameWithoutExtension(nomearquivo)) == false)
            {
                MessageBox.Show("O Nome do arquivo deve possuir apenas letras, números e os caracteres traço (-) e sublinhado (_).", "Atenção!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Accepts only ASCII digits, ASCII letters, "_" and "-". Accented letters, spaces and dots
        /// fail. An empty string passes because the loop never runs.
        /// </summary>
        public bool CheckNomeArquivo(String chave)
        {
            char[] chars = chave.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                if ((chars[i] >= '0' && chars[i] <= '9') ||
                    (chars[i] >= 'A' && chars[i] <= 'Z') ||
                    (chars[i] >= 'a' && chars[i] <= 'z') ||
                    chars[i] == '_' ||
                    chars[i] == '-')
                    continue;
                else
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The carteira must be non-empty, at most 20 characters, and accepted by the operator
        /// character rule for carteiras.
        /// </summary>
        private bool ValidaCarteira(string carteira)
        {
            if (carteira == null || carteira == "")
            {
                MessageBox.Show("Por favor, informe a Carteira.", "Atenção!");
                return false;
            }
            else if (carteira.Length > 20)
            {
                MessageBox.Show("A Carteira deve possuir 20 caracteres no máximo.", "Atenção!");
                return false;
            }
            else if (Configuracoes.ValidaCaracterOperadora(carteira, Configuracoes.TipoCampoOper.Carteira) == false)
            {
                MessageBox.Show("A Carteira deve possuir apenas letras ou números.", "Atenção!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Each ";"-separated guia number must be non-empty and accepted by the operator character
        /// rule for guias.
        /// </summary>
        private bool ValidaGuia(string autorizacao)
        {
            ArrayList guias = Configuracoes.ParseToArray(autorizacao, ";");
            foreach (string numGuia in guias)
            {
                if (numGuia == null || numGuia == "")
                {
                    MessageBox.Show("Por favor, informe a Guia.", "Atenção!");
                    return false;
                }
                else if (Configuracoes.ValidaCaracterOperadora(numGuia, Configuracoes.TipoCampoOper.Guia) == false)
                {
                    MessageBox.Show("A Guia deve possuir apenas letras ou números.", "Atenção!");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Only checks that the title is present; no length limit is applied here.
        /// </summary>
        private bool ValidaTitulo(string Titulo)
        {
            if (Titulo == null || Titulo == "")
            {
                MessageBox.Show("Por favor, digite o título do documento.", "Atenção!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Requires a password of 4 to 8 characters that passes the DAO's password check. Example:
        /// "abc" fails the minimum and "abcdefghi" fails the maximum.
        /// </summary>
        private bool ValidaSenha(string Senha)
        {
            if (Senha == null || Senha == "")
            {
                MessageBox.Show("Por favor, digite a senha do usuário.", "Atenção!");
                return false;
            }
            else if (Senha.Length > 8)
            {
                MessageBox.Show("A senha deve ter 8 caracteres no máximo.", "Atenção");
                return false;
            }
            else if (Senha.Length < 4)
            {
                MessageBox.Show("A senha deve ter 4 caracteres no mínimo.", "Atenção");
                return false;
            }
            else if (clientesDAO.ValidaSenha(Senha) == false)
            {
                MessageBox.Show("A senha deve possuir apenas letras e números.", "Atenção!");
                return false;
            }
            return true;
        }




    }
}
