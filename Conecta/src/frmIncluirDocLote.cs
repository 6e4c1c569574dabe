/*
 * Turns a list of chosen PDF files into one RP document each. The options (user type, key and
 * title taken from the OS, copy and delete of the source, ANS record) are loaded from the batch
 * settings XML when the form opens, can be reset with Opções Padrão, and are saved on Gerar before
 * any file is produced. Gerar first runs ValidaLote over every field and every file name. Then,
 * for each file, it copies the PDF into DirImagem under its OS name, builds the XML with
 * Configuracoes.MontaArquivo and writes it to DirEnvio. An exception partway through shows a
 * message and stops, and files already written for earlier PDFs stay in place.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using WelteTix;
using WelteTix.DAO;

namespace Conecta
{
    /// <summary>
    /// Gera um documento RP por PDF escolhido, com as opções de Conecta.lote.xml (gravadas de volta
    /// ao gerar). A ordem de serviço de cada documento é o nome do PDF (até 20 caracteres); a chave
    /// e o título são a ordem de serviço ou os digitados. Qualquer erro recusa o lote inteiro.
    /// </summary>
    public class frmIncluirDocLote : Form
    {
        #region Atributos
        private IContainer components = null;
        /// <summary>
        /// A single DAO per form, used here only for the character checks on the key and the
        /// password.
        /// </summary>
        private ClientesDAO clientesDAO = new ClientesDAO();
        private GroupBox grpUsuario;
        private RadioButton rdoPaciente;
        private RadioButton rdoMedico;
        private RadioButton rdoOperadora;
        private CheckBox chkChaveIgualOS;
        private Label lblChave;
        private TextBox txtChave;
        private Label lblSenha;
        private TextBox txtSenha;
        private CheckBox chkTituloIgualOS;
        private Label lblTitulo;
        private TextBox txtTitulo;
        private Label lblRegAns;
        private TextBox txtRegAns;
        private Label lblCarteira;
        private TextBox txtCarteira;
        private Label lblGuia;
        private TextBox txtGuia;
        private CheckBox chkCopiaPDFOrigem;
        private CheckBox chkExcluiPDFOrigem;
        private ListBox lstArquivos;
        private Button btnIncluir;
        private Button btnRemover;
        private Button btnPadrao;
        private Button btnGerar;
        private Button btnCancelar;
        private OpenFileDialog LocalizaPdf;

        #endregion

        #region Construtor
        public frmIncluirDocLote()
        {
            InitializeComponent();
            CarregaOpcoes();
        }
        #endregion

        #region Eventos
        private void btnIncluir_Click(object sender, EventArgs e)
        {
            // Multiselect lets one dialog add several files. Duplicates are not filtered, so the
            // same PDF can be listed twice; it then yields the same OS name twice, and the second
            // pass overwrites the first one's PDF copy.
            if (LocalizaPdf.ShowDialog() == DialogResult.OK)
            {
                foreach (string arquivo in LocalizaPdf.FileNames)
                {
                    lstArquivos.Items.Add(arquivo);
                }
            }
        }

        private void btnRemover_Click(object sender, EventArgs e)
        {
            if (lstArquivos.SelectedIndex > -1)
            {
                // With no selection SelectedIndex is -1 and nothing is removed; otherwise only the
                // selected entry is removed.
                lstArquivos.Items.RemoveAt(lstArquivos.SelectedIndex);
            }
        }

        private void btnPadrao_Click(object sender, EventArgs e)
        {
            // After the stored batch settings are deleted, CarregaOpcoes rereads them through
            // PegaConfiguracaoLote. Key, password, title, Carteira and Guia are not loaded by
            // CarregaOpcoes, so they keep what was typed.
            ConectaApp.ExcluiConfiguracaoLote();
            CarregaOpcoes();
        }

        private void btnGerar_Click(object sender, EventArgs e)
        {
            if (!ValidaLote())
                return;

            // The options are saved after validation and before generation, so they are kept even
            // if generation then fails.
            GravaOpcoes();
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Paciente maps to "N", Médico to "S", and any other choice to "O"; ValidaLote has
                // already ensured that one button is checked.
                string tpusu = rdoPaciente.Checked ? "N" : (rdoMedico.Checked ? "S" : "O");
                // Only Paciente documents carry a password, sent untrimmed; the other types get an
                // empty string.
                string senha = rdoPaciente.Checked ? txtSenha.Text : "";
                // The Guia text is split on ";" once, and every document in the batch gets the
                // same list.
                ArrayList guias = Configuracoes.ParseToArray(txtGuia.Text.Trim(), ";");
                foreach (string arquivo in lstArquivos.Items)
                {
                    FileInfo pdf = new FileInfo(arquivo);
                    string os = OrdemServico(arquivo);
                    // Operadora documents get an empty key. For example, with chkChaveIgualOS
                    // checked, "C:\lab\ABC-123.pdf" gets os and key "ABC-123".
                    string chave = rdoOperadora.Checked ? "" : (chkChaveIgualOS.Checked ? os : txtChave.Text.Trim());
                    string titulo = chkTituloIgualOS.Checked ? os : txtTitulo.Text.Trim();

                    // Overwrite is true, so an image already in DirImagem under the same OS name
                    // is replaced.
                    pdf.CopyTo(ConectaApp.DirImagem + @"\" + os + ".PDF", true);

                    StringBuilder sb = new StringBuilder();
                    Configuracoes.MontaArquivo("RP", titulo, tpusu, chave, senha, os, "PDF", "", "", "", "", "", "",
                        txtRegAns.Text.Trim(), txtCarteira.Text.Trim(), guias, null, ConectaApp.ClienteAtual.FlagCripto, null, ref sb);
                    // For example, Chave "LAB1" and os "ABC-123" give "LAB1-ABC-123.XML" in
                    // DirEnvio.
                    string saida = ConectaApp.DirEnvio + @"\" + ConectaApp.Chave + "-" + os + ".XML";
                    Configuracoes.GravaLaudo(saida, sb, saida);

                    // The source copy and delete happen per file, only after that file's XML has
                    // been written.
                    if (chkCopiaPDFOrigem.Checked)
                        ConectaApp.GerarCopiaArquivo(arquivo);
                    if (chkExcluiPDFOrigem.Checked)
                        ConectaApp.ExcluirArquivoLote(arquivo);
                }
                this.Cursor = Cursors.Default;
                MessageBox.Show("Arquivos gerados com sucesso!", "Sucesso!");
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Erro - Incluindo Documentos");
                // Returning keeps the form open for another attempt. Documents made before the
                // error are not undone, so generating again repeats them under the same names.
                return;
            }
            this.Close();
            // Runs only on success: the form closes and then the main window's MostraDocumento is
            // called.
            frmPrincipal.GetInstance().MostraDocumento(false);
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Métodos
        private XmlElement Opcoes(XmlDocument xml)
        {
            // Assumes the first child of the first Settings element is an element; a missing
            // Settings element, or a different first node, fails here.
            return (XmlElement)xml.GetElementsByTagName("Settings")[0].FirstChild;
        }

        private void CarregaOpcoes()
        {
            XmlElement op = Opcoes(ConectaApp.PegaConfiguracaoLote());
            // All three radio buttons share grpUsuario, so if the file holds more than one "S",
            // the last one set stays checked. If none holds "S", none is checked and ValidaLote
            // asks for a choice.
            rdoPaciente.Checked = op.GetAttribute("Paciente") == "S";
            rdoMedico.Checked = op.GetAttribute("Medico") == "S";
            rdoOperadora.Checked = op.GetAttribute("Operadora") == "S";
            chkChaveIgualOS.Checked = op.GetAttribute("ChaveIgualOS") == "S";
            chkExcluiPDFOrigem.Checked = op.GetAttribute("ExcluiPDFOrigem") == "S";
            chkCopiaPDFOrigem.Checked = op.GetAttribute("CopiaPDFOrigem") == "S";
            chkTituloIgualOS.Checked = op.GetAttribute("TituloIgualOS") == "S";
            // Of the text fields, only RegAns is restored; Carteira and Guia are not stored.
            txtRegAns.Text = op.GetAttribute("RegAns");
        }

        private void GravaOpcoes()
        {
            XmlDocument xml = ConectaApp.PegaConfiguracaoLote();
            XmlElement op = Opcoes(xml);
            op.SetAttribute("Paciente", rdoPaciente.Checked ? "S" : "N");
            op.SetAttribute("Medico", rdoMedico.Checked ? "S" : "N");
            op.SetAttribute("Operadora", rdoOperadora.Checked ? "S" : "N");
            op.SetAttribute("ChaveIgualOS", chkChaveIgualOS.Checked ? "S" : "N");
            op.SetAttribute("ExcluiPDFOrigem", chkExcluiPDFOrigem.Checked ? "S" : "N");
            op.SetAttribute("CopiaPDFOrigem", chkCopiaPDFOrigem.Checked ? "S" : "N");
            op.SetAttribute("TituloIgualOS", chkTituloIgualOS.Checked ? "S" : "N");
            op.SetAttribute("RegAns", txtRegAns.Text.Trim());
            // AppPath is joined to the file name with no separator, so it must already end with
            // one.
            xml.Save(ConectaApp.AppPath + @"Conecta.lote.xml");
        }

        /// <summary>
        /// O nome do PDF sem a extensão, cortado em 20 caracteres (como em frmIncluirDocChaveCad).
        /// </summary>
        private string OrdemServico(string arquivo)
        {
            string nome = Path.GetFileNameWithoutExtension(arquivo);
            // A 25-character name keeps only its first 20 characters; shorter names are returned
            // whole.
            return nome.Length > 20 ? nome.Substring(0, 20) : nome;
        }

        private bool ValidaLote()
        {
            if (lstArquivos.Items.Count == 0)
            {
                MessageBox.Show("Nenhum arquivo foi selecionado.", "Atenção!");
                return false;
            }
            if (!rdoPaciente.Checked && !rdoMedico.Checked && !rdoOperadora.Checked)
            {
                MessageBox.Show("Por favor, escolha do tipo de usuário.", "Atenção!");
                return false;
            }
            // The typed key is checked once here; when the key is the OS, each file's OS is
            // checked in the loop below instead.
            if (!rdoOperadora.Checked && !chkChaveIgualOS.Checked && !ValidaChave(txtChave.Text.Trim()))
                return false;
            if (rdoPaciente.Checked && !ValidaSenha(txtSenha.Text))
                return false;
            if (!chkTituloIgualOS.Checked && txtTitulo.Text.Trim() == "")
            {
                MessageBox.Show("Por favor, digite o título do documento.", "Atenção!");
                return false;
            }
            if (!ValidaOperadora())
                return false;

            // Every file is checked before any is processed, so one bad name stops the whole batch
            // with nothing generated.
            foreach (string arquivo in lstArquivos.Items)
            {
                string os = OrdemServico(arquivo);
                // The check runs on the name after it is cut to 20 characters, so characters past
                // the 20th are never examined.
                if (!NomeValido(os))
                {
                    MessageBox.Show("O Nome do arquivo deve possuir apenas letras, números e os caracteres traço (-) e sublinhado (_): " + Path.GetFileName(arquivo), "Atenção!");
                    return false;
                }
                // ValidaChave also requires at least 3 characters, so a PDF named "AB" is rejected
                // when the key equals the OS.
                if (!rdoOperadora.Checked && chkChaveIgualOS.Checked && !ValidaChave(os))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Só letras e números ASCII, traço e sublinhado, como o nome aceito por frmIncluirDocChaveCad.
        /// </summary>
        private bool NomeValido(string nome)
        {
            // A file named just ".pdf" yields an empty OS and is rejected here.
            if (nome == "")
                return false;
            foreach (char c in nome)
            {
                // Only ASCII ranges pass, so an accented letter such as 'ç', a space or a dot
                // fails.
                if (!((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || c == '_' || c == '-'))
                    return false;
            }
            return true;
        }

        private bool ValidaChave(string chave)
        {
            // The length is checked before the DAO character check; each failure shows its own
            // message and returns false.
            if (chave.Length < 3 || chave.Length > 20)
            {
                MessageBox.Show("A chave de acesso deve ter de 3 a 20 caracteres: " + chave, "Atenção!");
                return false;
            }
            if (!clientesDAO.ValidaChave(chave))
            {
                MessageBox.Show("A chave de acesso deve possuir apenas letras, números e os caracteres ponto (.), traço (-) e sublinhado (_).", "Atenção!");
                return false;
            }
            return true;
        }

        private bool ValidaSenha(string senha)
        {
            // Allowed lengths run from 4 to 8 inclusive. The character rule is left to
            // ClientesDAO.ValidaSenha.
            if (senha.Length < 4 || senha.Length > 8)
            {
                MessageBox.Show("A senha deve ter de 4 a 8 caracteres.", "Atenção!");
                return false;
            }
            if (!clientesDAO.ValidaSenha(senha))
            {
                MessageBox.Show("A senha deve possuir apenas letras e números.", "Atenção!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Registro ANS, Carteira e Guia vão juntos: os três ou nenhum (a regra de frmIncluirDoc).
        /// </summary>
        private bool ValidaOperadora()
        {
            string regans = txtRegAns.Text.Trim();
            string carteira = txtCarteira.Text.Trim();
            string guia = txtGuia.Text.Trim();
            // An empty Registro ANS is accepted only when Carteira and Guia are both empty too.
            if (regans == "")
            {
                if (carteira != "" || guia != "")
                {
                    MessageBox.Show("É obrigatório informar o Registro ANS quando a Carteira ou a Guia estiver preenchida.", "Atenção!");
                    return false;
                }
                return true;
            }
            if (!StringSuporte.ValidaCaracter(regans))
            {
                MessageBox.Show("A Registro ANS deve possuir apenas letras ou números.", "Atenção!");
                return false;
            }
            // An empty Carteira fails before the validator runs, because of short-circuit
            // evaluation.
            if (carteira == "" || !Configuracoes.ValidaCaracterOperadora(carteira, Configuracoes.TipoCampoOper.Carteira))
            {
                MessageBox.Show("Informe a Carteira, apenas letras ou números.", "Atenção!");
                return false;
            }
            // The whole Guia text, semicolons included, is passed in one call with the Guia field
            // type.
            if (guia == "" || !Configuracoes.ValidaCaracterOperadora(guia, Configuracoes.TipoCampoOper.Guia))
            {
                MessageBox.Show("Informe a Guia, apenas letras ou números (várias separadas por ;).", "Atenção!");
                return false;
            }
            return true;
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
            this.grpUsuario = new GroupBox();
            this.rdoPaciente = new RadioButton();
            this.rdoMedico = new RadioButton();
            this.rdoOperadora = new RadioButton();
            this.chkChaveIgualOS = new CheckBox();
            this.lblChave = new Label();
            this.txtChave = new TextBox();
            this.lblSenha = new Label();
            this.txtSenha = new TextBox();
            this.chkTituloIgualOS = new CheckBox();
            this.lblTitulo = new Label();
            this.txtTitulo = new TextBox();
            this.lblRegAns = new Label();
            this.txtRegAns = new TextBox();
            this.lblCarteira = new Label();
            this.txtCarteira = new TextBox();
            this.lblGuia = new Label();
            this.txtGuia = new TextBox();
            this.chkCopiaPDFOrigem = new CheckBox();
            this.chkExcluiPDFOrigem = new CheckBox();
            this.lstArquivos = new ListBox();
            this.btnIncluir = new Button();
            this.btnRemover = new Button();
            this.btnPadrao = new Button();
            this.btnGerar = new Button();
            this.btnCancelar = new Button();
            this.LocalizaPdf = new OpenFileDialog();
            this.grpUsuario.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpUsuario
            // 
            this.grpUsuario.Controls.Add(this.rdoPaciente);
            this.grpUsuario.Controls.Add(this.rdoMedico);
            this.grpUsuario.Controls.Add(this.rdoOperadora);
            this.grpUsuario.Location = new Point(12, 8);
            this.grpUsuario.Name = "grpUsuario";
            this.grpUsuario.Size = new Size(366, 48);
            this.grpUsuario.TabIndex = 0;
            this.grpUsuario.TabStop = false;
            this.grpUsuario.Text = "Tipo de usuário";
            // 
            // rdoPaciente
            // 
            this.rdoPaciente.Location = new Point(12, 20);
            this.rdoPaciente.Name = "rdoPaciente";
            this.rdoPaciente.Size = new Size(100, 20);
            this.rdoPaciente.TabIndex = 1;
            this.rdoPaciente.Text = "Paciente";
            // 
            // rdoMedico
            // 
            this.rdoMedico.Location = new Point(120, 20);
            this.rdoMedico.Name = "rdoMedico";
            this.rdoMedico.Size = new Size(120, 20);
            this.rdoMedico.TabIndex = 2;
            this.rdoMedico.Text = "Médico / Outros";
            // 
            // rdoOperadora
            // 
            this.rdoOperadora.Location = new Point(250, 20);
            this.rdoOperadora.Name = "rdoOperadora";
            this.rdoOperadora.Size = new Size(100, 20);
            this.rdoOperadora.TabIndex = 3;
            this.rdoOperadora.Text = "Operadora";
            // 
            // chkChaveIgualOS
            // 
            this.chkChaveIgualOS.Location = new Point(12, 64);
            this.chkChaveIgualOS.Name = "chkChaveIgualOS";
            this.chkChaveIgualOS.Size = new Size(300, 20);
            this.chkChaveIgualOS.TabIndex = 4;
            this.chkChaveIgualOS.Text = "Chave igual à Ordem de Serviço (nome do PDF)";
            // 
            // lblChave
            // 
            this.lblChave.Location = new Point(12, 93);
            this.lblChave.Name = "lblChave";
            this.lblChave.Size = new Size(95, 18);
            this.lblChave.Text = "Chave:";
            // 
            // txtChave
            // 
            this.txtChave.Location = new Point(110, 90);
            this.txtChave.MaxLength = 20;
            this.txtChave.Name = "txtChave";
            this.txtChave.Size = new Size(150, 20);
            this.txtChave.TabIndex = 5;
            // 
            // lblSenha
            // 
            this.lblSenha.Location = new Point(12, 119);
            this.lblSenha.Name = "lblSenha";
            this.lblSenha.Size = new Size(95, 18);
            this.lblSenha.Text = "Senha:";
            // 
            // txtSenha
            // 
            this.txtSenha.Location = new Point(110, 116);
            this.txtSenha.MaxLength = 8;
            this.txtSenha.Name = "txtSenha";
            this.txtSenha.Size = new Size(150, 20);
            this.txtSenha.TabIndex = 6;
            // 
            // chkTituloIgualOS
            // 
            this.chkTituloIgualOS.Location = new Point(12, 142);
            this.chkTituloIgualOS.Name = "chkTituloIgualOS";
            this.chkTituloIgualOS.Size = new Size(300, 20);
            this.chkTituloIgualOS.TabIndex = 7;
            this.chkTituloIgualOS.Text = "Título igual à Ordem de Serviço";
            // 
            // lblTitulo
            // 
            this.lblTitulo.Location = new Point(12, 171);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new Size(95, 18);
            this.lblTitulo.Text = "Título:";
            // 
            // txtTitulo
            // 
            this.txtTitulo.Location = new Point(110, 168);
            this.txtTitulo.MaxLength = 70;
            this.txtTitulo.Name = "txtTitulo";
            this.txtTitulo.Size = new Size(268, 20);
            this.txtTitulo.TabIndex = 8;
            // 
            // lblRegAns
            // 
            this.lblRegAns.Location = new Point(12, 197);
            this.lblRegAns.Name = "lblRegAns";
            this.lblRegAns.Size = new Size(95, 18);
            this.lblRegAns.Text = "Registro ANS:";
            // 
            // txtRegAns
            // 
            this.txtRegAns.Location = new Point(110, 194);
            this.txtRegAns.MaxLength = 6;
            this.txtRegAns.Name = "txtRegAns";
            this.txtRegAns.Size = new Size(80, 20);
            this.txtRegAns.TabIndex = 9;
            // 
            // lblCarteira
            // 
            this.lblCarteira.Location = new Point(12, 223);
            this.lblCarteira.Name = "lblCarteira";
            this.lblCarteira.Size = new Size(95, 18);
            this.lblCarteira.Text = "Carteira:";
            // 
            // txtCarteira
            // 
            this.txtCarteira.Location = new Point(110, 220);
            this.txtCarteira.MaxLength = 20;
            this.txtCarteira.Name = "txtCarteira";
            this.txtCarteira.Size = new Size(150, 20);
            this.txtCarteira.TabIndex = 10;
            // 
            // lblGuia
            // 
            this.lblGuia.Location = new Point(12, 249);
            this.lblGuia.Name = "lblGuia";
            this.lblGuia.Size = new Size(95, 18);
            this.lblGuia.Text = "Guias (;):";
            // 
            // txtGuia
            // 
            this.txtGuia.Location = new Point(110, 246);
            this.txtGuia.MaxLength = 100;
            this.txtGuia.Name = "txtGuia";
            this.txtGuia.Size = new Size(268, 20);
            this.txtGuia.TabIndex = 11;
            // 
            // chkCopiaPDFOrigem
            // 
            this.chkCopiaPDFOrigem.Location = new Point(12, 272);
            this.chkCopiaPDFOrigem.Name = "chkCopiaPDFOrigem";
            this.chkCopiaPDFOrigem.Size = new Size(180, 20);
            this.chkCopiaPDFOrigem.TabIndex = 12;
            this.chkCopiaPDFOrigem.Text = "Gerar cópia dos PDFs";
            // 
            // chkExcluiPDFOrigem
            // 
            this.chkExcluiPDFOrigem.Location = new Point(200, 272);
            this.chkExcluiPDFOrigem.Name = "chkExcluiPDFOrigem";
            this.chkExcluiPDFOrigem.Size = new Size(180, 20);
            this.chkExcluiPDFOrigem.TabIndex = 13;
            this.chkExcluiPDFOrigem.Text = "Excluir PDFs de origem";
            // 
            // lstArquivos
            // 
            this.lstArquivos.HorizontalScrollbar = true;
            this.lstArquivos.Location = new Point(12, 298);
            this.lstArquivos.Name = "lstArquivos";
            this.lstArquivos.Size = new Size(366, 95);
            this.lstArquivos.TabIndex = 14;
            // 
            // btnIncluir
            // 
            this.btnIncluir.Location = new Point(12, 399);
            this.btnIncluir.Name = "btnIncluir";
            this.btnIncluir.Size = new Size(100, 25);
            this.btnIncluir.TabIndex = 15;
            this.btnIncluir.Text = "Incluir PDF...";
            this.btnIncluir.Click += new EventHandler(this.btnIncluir_Click);
            // 
            // btnRemover
            // 
            this.btnRemover.Location = new Point(118, 399);
            this.btnRemover.Name = "btnRemover";
            this.btnRemover.Size = new Size(100, 25);
            this.btnRemover.TabIndex = 16;
            this.btnRemover.Text = "Remover";
            this.btnRemover.Click += new EventHandler(this.btnRemover_Click);
            // 
            // btnPadrao
            // 
            this.btnPadrao.Location = new Point(278, 399);
            this.btnPadrao.Name = "btnPadrao";
            this.btnPadrao.Size = new Size(100, 25);
            this.btnPadrao.TabIndex = 17;
            this.btnPadrao.Text = "Opções Padrão";
            this.btnPadrao.Click += new EventHandler(this.btnPadrao_Click);
            // 
            // btnGerar
            // 
            this.btnGerar.Location = new Point(110, 436);
            this.btnGerar.Name = "btnGerar";
            this.btnGerar.Size = new Size(81, 25);
            this.btnGerar.TabIndex = 18;
            this.btnGerar.Text = "Gerar";
            this.btnGerar.Click += new EventHandler(this.btnGerar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(197, 436);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(81, 25);
            this.btnCancelar.TabIndex = 19;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // LocalizaPdf
            // 
            this.LocalizaPdf.Filter = "Arquivo Pdf(*.pdf)|*.pdf";
            this.LocalizaPdf.Multiselect = true;
            this.LocalizaPdf.Title = "Selecione os arquivos...";
            // 
            // frmIncluirDocLote
            // 
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(390, 472);
            this.Controls.Add(this.grpUsuario);
            this.Controls.Add(this.chkChaveIgualOS);
            this.Controls.Add(this.lblChave);
            this.Controls.Add(this.txtChave);
            this.Controls.Add(this.lblSenha);
            this.Controls.Add(this.txtSenha);
            this.Controls.Add(this.chkTituloIgualOS);
            this.Controls.Add(this.lblTitulo);
            this.Controls.Add(this.txtTitulo);
            this.Controls.Add(this.lblRegAns);
            this.Controls.Add(this.txtRegAns);
            this.Controls.Add(this.lblCarteira);
            this.Controls.Add(this.txtCarteira);
            this.Controls.Add(this.lblGuia);
            this.Controls.Add(this.txtGuia);
            this.Controls.Add(this.chkCopiaPDFOrigem);
            this.Controls.Add(this.chkExcluiPDFOrigem);
            this.Controls.Add(this.lstArquivos);
            this.Controls.Add(this.btnIncluir);
            this.Controls.Add(this.btnRemover);
            this.Controls.Add(this.btnPadrao);
            this.Controls.Add(this.btnGerar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmIncluirDocLote";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Incluir Doc. PDF em Lote";
            this.grpUsuario.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
