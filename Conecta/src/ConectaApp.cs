/*
 * Starts the desktop program and holds the static state and helpers that its forms share. Main
 * sets up Windows Forms, checks the INI file, shows a splash, sets AppPath and the folders derived
 * from it, checks and cleans the database, and hands over to InicializaAplicacao.
 * InicializaAplicacao loads the clients, checks for an update, asks for login and runs the main
 * form. ClienteAtual is set through SetaClienteAtual, and the Chave and Dir properties read
 * through it, so they need a client chosen first. The other helpers read or create XML settings
 * files under AppPath, build an HTML report from the main list, and manage the "Auto Conecta"
 * scheduled task.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using WelteTix;
using WelteTix.Dominio;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Diagnostics;
using System.Text;
using System.Net;
using WelteTix.Services;
using SLineAutoupdater;


namespace Conecta
{
    public class ConectaApp
    {
        /// <summary>
        /// Empty until Main sets it from Configuracoes.PegaCaminhoApp. File and folder names are
        /// appended to it with no separator in between (for example AppPath + "Conecta.proxy.xml"),
        /// so every helper below that builds a path needs Main to have run first.
        /// </summary>
        public static string AppPath = "";
        /// <summary>
        /// Derived from AppPath in Main; it has no trailing separator.
        /// </summary>
        public static string ErradosPath = "";
        /// <summary>
        /// Derived from AppPath in Main with no trailing separator. GerarCopiaArquivo adds the
        /// backslash and a per-client subfolder itself.
        /// </summary>
        public static string CopiaPath = "";

        /// <summary>
        /// Empty until SetaClienteAtual runs, which rebuilds it for each client chosen.
        /// </summary>
        public static string LogPath = "";
        public static string CriptoAutenticacao = "";

        /// <summary>
        /// Sent as the last-but-one argument of VerificaVersao in VerVersao.
        /// </summary>
        public static int IdSiscom = 2;

        /// <summary>
        /// Null until SetaClienteAtual runs. The four read-only properties below dereference it, so
        /// reading any of them earlier throws NullReferenceException.
        /// </summary>
        public static Clientes ClienteAtual { get; set; }
        public static string Chave { get { return ClienteAtual.Chave; } }
        public static string DirEnvio { get { return ClienteAtual.DirEnvio; } }
        public static string DirImagem { get { return ClienteAtual.DirEnvioImagem; } }
        public static string DirEnvioPDF { get { return ClienteAtual.DirEnvioPDF; } }
        /// <summary>
        /// One shared instance runs the command objects; InicializaAplicacao uses it to fill
        /// ObterListaDeClientes.ListaObtida.
        /// </summary>
        private static CommandHandler _handler = new CommandHandler();
        public const string CRLF = "\r\n";
        public static Captura.FormsCollectionClass Forms = new Captura.FormsCollectionClass();

        /// <summary>
        /// Sets the client and LogPath together, so LogPath always matches the client in use.
        /// Setting ClienteAtual directly leaves LogPath pointing at the previous client. For
        /// example, AppPath "C:\App\" and Chave "ABC" give LogPath "C:\App\Log\ABC".
        /// </summary>
        public static void SetaClienteAtual(Clientes clientes)
        {
            ClienteAtual = clientes;
            LogPath = AppPath + @"Log\" + clientes.Chave;
        }

        
        /// <summary>
        /// Windows Forms dialogs need a single-threaded apartment. The steps run in a fixed order:
        /// the INI check, then AppPath, then the database, then the application. The Sleep calls
        /// only pace the splash messages.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Control.CheckForIllegalCrossThreadCalls = false;

            // Runs before AppPath is set, so this step may not rely on any path field of this
            // class.
            VerificaArquivoINI();

            frmSplash.ShowSplashScreen();
            frmSplash.SetStatus("Configuração Inicial...");
            System.Threading.Thread.Sleep(500);
            // Every path built from here on depends on this value, including the ones derived on
            // the next two lines.
            AppPath = Configuracoes.PegaCaminhoApp();
            ErradosPath = AppPath + "Arquivos_Errados";
            CopiaPath = AppPath + "Arquivos_Copia";
            System.Threading.Thread.Sleep(500);

            frmSplash.SetStatus("Carregando arquivos...");
            System.Threading.Thread.Sleep(500);

            frmSplash.SetStatus("Verificando Base de Dados...");
            // InicializaDB has already shown the error, so a false result simply ends Main and the
            // program closes.
            if (!InicializaDB())
                return;

            frmSplash.SetStatus("Limpando Base de Dados...");
            Configuracoes.LimpaBaseDeDados();

            frmSplash.SetStatus("Carregando componentes...");
            System.Threading.Thread.Sleep(500);
            // Runs before InicializaAplicacao, where the update check makes the first network call
            // in this class.
            Ssl.EnableTrustedHosts();

            InicializaAplicacao();
        }

        /// <summary>
        /// Does nothing when Conecta.ini exists and VerificaInvalidKey returns false. When the file
        /// is missing, or VerificaInvalidKey returns true, it calls CorrigeConectaINI with the
        /// string "5.42".
        /// </summary>
        private static void VerificaArquivoINI()
        {
            if (File.Exists(Configuracoes.GetInifilePath() + @"\Conecta.ini"))
            {
                if (!Configuracoes.VerificaInvalidKey())
                    return;
            }
            Configuracoes cfg = new Configuracoes();
            cfg.CorrigeConectaINI("5.42");
        }

        /// <summary>
        /// Returns false after showing a message box on any failure, and Main then stops. For the
        /// "SQLITE" type the comparison is exact and case-sensitive, and SLConecta.sqlite must
        /// exist in the application folder. For any other type that file check is skipped.
        /// AtualizaBase runs only when VerificaBase returns true.
        /// </summary>
        private static bool InicializaDB()
        {
            try
            {
                if (Configuracoes.TipoDeBaseDados == "SQLITE")
                {
                    try
                    {
                        // Calls PegaCaminhoApp directly, which is the same call Main used to set
                        // AppPath just before this.
                        string arquivoBanco = Configuracoes.PegaCaminhoApp()+ "SLConecta.sqlite";
                        if (!File.Exists(arquivoBanco))
                            throw new System.Exception("Arquivo " + arquivoBanco + " não encontrado!");
                    }
                    catch (System.Exception erro)
                    {
                        MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                }
                if (Configuracoes.VerificaBase())
                {
                    Configuracoes.AtualizaBase();
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any failure from VerificaBase or AtualizaBase lands here, and the stack trace is
                // appended to the message shown.
                MessageBox.Show(ex.Message + "-" + ex.StackTrace, "Erro iniciando Aplicação.");
                return false;
            }
        }

        /// <summary>
        /// Flow: load the clients, ask for a registration if there are none, close the splash,
        /// check for updates, then log in. A proxy-authentication error in the update check is only
        /// shown, and startup goes on. Any other error reaches the outer catch, which shows it and
        /// exits.
        /// </summary>
        public static void InicializaAplicacao()
        {
            try
            {
                ObterListaDeClientes oCliente = new ObterListaDeClientes("");
                _handler.Run(oCliente);
                // An empty list opens the registration form. When that form closes with closeQuery
                // true, the method returns without logging in or running the main form.
                if (oCliente.ListaObtida.Count == 0)
                {
                    frmCadastro fCad = new frmCadastro();
                    fCad.ShowDialog();
                    if (fCad.closeQuery == true)
                        return;
                }
                System.Threading.Thread.Sleep(1000);
                frmSplash.CloseForm();

                try
                {
                    VerificarAutoUpdate();
                }
                catch (Exception ex1)
                {
                    // ToLower makes the match case-insensitive. The text arrives inside the
                    // message that VerificarAutoUpdate builds around the original one.
                    if (ex1.Message.ToLower().Contains("proxy authentication required"))
                    {
                        MessageBox.Show(ex1.Message, "Erro Inicializando Aplicação - Autenticação do Proxy requerida.");
                    }
                    else
                    {
                        // Carries only the message on to the outer catch, which shows it and
                        // exits.
                        throw new System.Exception(ex1.Message);
                    }
                }

                // Autentica usuario na inicialização do programa
                try
                {
                    
                    frmAutenticacao frmAutentica = new frmAutenticacao();

                        frmAutentica.ShowDialog();
                        if (frmAutentica.Autenticado == false)
                        {
                            // No message loop has started yet, so the method just ends and the
                            // program closes.
                            System.Windows.Forms.Application.Exit();
                        }
                        else
                        {
                            // Blocks until the main form closes. GetInstance returns the same form
                            // instance that AbreRelatorio reads its list from.
                            Application.Run(frmPrincipal.GetInstance());
                        }
                }
                catch (Exception ex)
                {
                    // Any exception from the login or the main form is rethrown with the prefix
                    // "frmAutenticacao: " before its message. The outer catch shows that message.
                    throw new Exception("frmAutenticacao: " + ex.Message, ex);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " Stack " + ex.StackTrace, "Erro Inicializando Aplicação");
                // Every startup failure caught here ends the program after the message box.
                Application.Exit();
            }
        }

       

        /// <summary>
        /// Hides formOrigem and does not show it again here. The path chosen in the dialog goes
        /// only into the field that matches tipodir: Envio, EnvioImagem, EnvioPDF or RecebSms. Any
        /// other tipodir changes no field. The ref object's members are changed but the object
        /// itself is never replaced. The result is the dialog's closeQuery either way.
        /// </summary>
        public static bool ConfiguraDiretorio(frmDiretorioEnvio.TipoDiretorio tipodir, ref Clientes clientes, Form formOrigem)
        {
            try
            {
                if (formOrigem != null)
                {
                    formOrigem.Visible = false;
                    formOrigem.Hide();
                }

                frmDiretorioEnvio frmDir = new frmDiretorioEnvio(tipodir, clientes);
                frmDir.ShowDialog();

                if (frmDir.closeQuery == true)
                {
                    if (tipodir == frmDiretorioEnvio.TipoDiretorio.Envio)
                        clientes.DirEnvio = frmDir.Caminho;

                    if (tipodir == frmDiretorioEnvio.TipoDiretorio.EnvioImagem)
                        clientes.DirEnvioImagem = frmDir.Caminho;

                    if (tipodir == frmDiretorioEnvio.TipoDiretorio.EnvioPDF)
                        clientes.DirEnvioPDF = frmDir.Caminho;

                    if (tipodir == frmDiretorioEnvio.TipoDiretorio.RecebSms)
                        clientes.PathRecebeRespostaSms = frmDir.Caminho;
                        
                }

                return frmDir.closeQuery;

            }
            catch (Exception ex)
            {
                // Any failure, including one from the dialog, comes back as a new Exception that
                // carries only the original message.
                throw new System.Exception(ex.Message);
            }
        }

        /// <summary>
        /// Authenticates with the client's Chave and Senha. Autenticacao returns "ok" on success
        /// and fills the local chave and senha, and only chave is passed to VerificaVersao. If the
        /// version check fails, Erro gets its message and the method returns false. If
        /// authentication fails, the text is shown in a box, Erro is left unchanged and the method
        /// returns false. versao is filled by VerificaVersao.
        /// </summary>
        public static bool VerVersao(Clientes clientes, ref string versao, ref string Erro)
        {
            Comunicador com = new Comunicador(AppPath, clientes);
            string msgErro = "";
            string chave = "";
            string senha = "";
            string tudoOk = com.Autenticacao(clientes.Chave, clientes.Senha, ref chave, ref senha);
            if (tudoOk == "ok")
            {
                bool Sucess = com.VerificaVersao(ref versao, chave, IdSiscom, ref msgErro);
                if (!Sucess)
                {
                    Erro = msgErro;
                    return false;
                }
                return Sucess;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Ocorreu um erro durante a autenticação dos dados: " + tudoOk, "Erro");
                return false;
            }

        }

        /// <summary>
        /// cbxmes must already hold numeric month items. Both sides are compared as integers, so
        /// the padding has no effect: an item "03" or 3 both match month 3. A non-numeric item
        /// throws FormatException. The year combo gets three years appended, Y-2, Y-1 and Y for the
        /// current year Y, after any items it already has.
        /// </summary>
        public static void PreencheComboBox(ref System.Windows.Forms.ComboBox cbxano, ref System.Windows.Forms.ComboBox cbxmes)
        {
            int i;

            // Mes
            string mesNow = System.DateTime.Today.Month.ToString().PadLeft(2, Convert.ToChar("0"));
            for (i = 0; i <= (cbxmes.Items.Count - 1); i++)
            {
                if (Convert.ToInt32(cbxmes.Items[i]) == Convert.ToInt32(mesNow))
                {
                    cbxmes.SelectedIndex = i;
                    break;
                }
            }

            //Ano

            for (i = (System.DateTime.Today.Year - 2); i <= System.DateTime.Today.Year; i++)
            {
                cbxano.Items.Add(i);
            }

            // Breaks at the first match. If the method runs twice on one combo, the years are
            // added again and the earlier copy is the one selected.
            for (i = 0; i <= (cbxano.Items.Count - 1); i++)
            {
                if (Convert.ToInt32(cbxano.Items[i]) == System.DateTime.Today.Year)
                {
                    cbxano.SelectedIndex = i;
                    break;
                }
            }

        }

        /// <summary>
        /// Valid when both combos are blank or both are chosen. Exactly one blank shows a warning
        /// and returns false. Both combos must have a SelectedItem, because a null one throws on
        /// ToString.
        /// </summary>
        public static bool ValidaPeriodoComboBox(ref System.Windows.Forms.ComboBox cbxini, ref System.Windows.Forms.ComboBox cbxfim)
        {
            if (cbxini.SelectedItem.ToString() == "" && cbxfim.SelectedItem.ToString() != "")
            {
                MessageBox.Show("Para escolher o período de dia, por favor selecione o dia inicial.", "Atenção");
                return false;
            }
            if (cbxini.SelectedItem.ToString() != "" && cbxfim.SelectedItem.ToString() == "")
            {
                MessageBox.Show("Para escolher o período de dia, por favor selecione o dia final.", "Atenção");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Picks the form to open from the list's Tag. An empty Tag is the pending list. "SLENVIO"
        /// and "SLERRO", matched without regard to case, open the sent and error views by sequence
        /// number. Any other Tag does nothing. Errors, including a null Tag, are shown in a message
        /// box.
        /// </summary>
        public static void AbreDocumentoLista(System.Windows.Forms.ListView listview)
        {
            try
            {
                if (listview.SelectedItems.Count == 0)
                    return;
                if (listview.Tag.ToString() == String.Empty)
                {
                    // In the pending list, column 1 holds the document type. "CP" rows open
                    // nothing, "SMS" rows open the SMS editor, and any other type opens the
                    // document editor with the row Tag as the file.
                    if (listview.SelectedItems[0].SubItems[1].Text == "CP")
                        return;
                    if (listview.SelectedItems[0].SubItems[1].Text == "SMS")
                    {
                        frmIncluirSMS f = new frmIncluirSMS(frmIncluirSMS.tipo.Altera
                            , listview.SelectedItems[0].Tag.ToString());
                        f.ShowDialog();
                    }
                    else
                    {
                        frmAlterarDoc frDoc = new frmAlterarDoc();
                        frDoc.arquivo = listview.SelectedItems[0].Tag.ToString();
                        frDoc.ShowDialog();
                    }
                    
                }
                else
                    if (listview.Tag.ToString().ToUpper() == "SLENVIO")
                    {
                        if (listview.SelectedItems[0].Tag != null)
                        {
                            frmDocsTrans frTransf = new frmDocsTrans();
                            // The row Tag must convert to an int. A non-numeric Tag throws
                            // FormatException, which the catch below shows.
                            frTransf.sequencia = Convert.ToInt32(listview.SelectedItems[0].Tag);
                            frTransf.ShowDialog();
                        }
                    }
                    else
                        if (listview.Tag.ToString().ToUpper() == "SLERRO")
                        {
                            if (listview.SelectedItems[0].Tag != null)
                            {
                                frmLogErro frLogErro = new frmLogErro();
                                frLogErro.sequencia = Convert.ToInt32(listview.SelectedItems[0].Tag);
                                frLogErro.ShowDialog();
                            }
                        }
                
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Conecta S_Line - Erro");
            }
        }

        /// <summary>
        /// Writes relatdocsmarcados.xml in AppPath with a relatorio root and one arq element per
        /// row. For "SLENVIO" and "SLERRO" every row is included; for any other Tag only checked
        /// rows are. It then transforms the file with a freshly generated stylesheet into a new
        /// .htm file and opens that file. Any error is shown in a message box.
        /// </summary>
        public static void AbreRelatorio()
        {
            string ArqTemporarioXML = string.Format("{0}relatdocsmarcados.xml", AppPath);
            string ArqTemporarioXSLT = AppPath + @"relatdocs.xsl";

            XmlDocument objXMLDocument = new XmlDocument();

            try
            {
                // The Tag is trimmed and then compared case-sensitively against "SLENVIO" and
                // "SLERRO" below.
                string tipoRelatorio = frmPrincipal.GetInstance().listView1.Tag.ToString().Trim();
                string Xml = "<relatorio>";
                Xml += "</relatorio>";
                // The fixed file name is overwritten on each run, so a report never carries rows
                // from an earlier one.
                objXMLDocument.LoadXml(Xml);
                objXMLDocument.Save(ArqTemporarioXML);
                objXMLDocument.Load(ArqTemporarioXML);
                foreach (ListViewItem li in frmPrincipal.GetInstance().listView1.Items)
                {
                    if (tipoRelatorio == "SLENVIO" | tipoRelatorio == "SLERRO")
                    {
                        XmlNode xNode = objXMLDocument.FirstChild;
                        XmlNode childNode = objXMLDocument.CreateElement("arq");
                        xNode.AppendChild(childNode);

                        childNode.AppendChild(objXMLDocument.CreateElement("tipoDocumento"));
                        // Column mapping: subitem 1 goes to tipoDocumento, 7 to data, 3 to
                        // identificacao, 4 to senha, 5 to documento, 9 to realizacao, 2 to titulo
                        // and 10 to operadora. A row with fewer than 11 subitems throws
                        // ArgumentOutOfRangeException, which the catch shows.
                        childNode["tipoDocumento"].InnerText = li.SubItems[1].Text;
                        childNode.AppendChild(objXMLDocument.CreateElement("data"));
                        childNode["data"].InnerText = li.SubItems[7].Text;    // datas
                        childNode.AppendChild(objXMLDocument.CreateElement("identificacao"));
                        childNode["identificacao"].InnerText = li.SubItems[3].Text;
                        childNode.AppendChild(objXMLDocument.CreateElement("senha"));
                        childNode["senha"].InnerText = li.SubItems[4].Text;
                        childNode.AppendChild(objXMLDocument.CreateElement("documento"));
                        childNode["documento"].InnerText = li.SubItems[5].Text;
                        childNode.AppendChild(objXMLDocument.CreateElement("realizacao"));
                        childNode["realizacao"].InnerText = li.SubItems[9].Text;
                        childNode.AppendChild(objXMLDocument.CreateElement("titulo"));
                        childNode["titulo"].InnerText = li.SubItems[2].Text;
                        childNode.AppendChild(objXMLDocument.CreateElement("operadora"));
                        childNode["operadora"].InnerText = li.SubItems[10].Text;

                    }
                    else
                        if (li.Checked)
                        {
                            XmlNode xNode = objXMLDocument.FirstChild;
                            XmlNode childNode = objXMLDocument.CreateElement("arq");
                            xNode.AppendChild(childNode);

                            childNode.AppendChild(objXMLDocument.CreateElement("tipoDocumento"));
                            childNode["tipoDocumento"].InnerText = li.SubItems[1].Text;
                            childNode.AppendChild(objXMLDocument.CreateElement("data"));
                            childNode["data"].InnerText = li.SubItems[7].Text;    // datas
                            childNode.AppendChild(objXMLDocument.CreateElement("identificacao"));
                            childNode["identificacao"].InnerText = li.SubItems[3].Text;
                            childNode.AppendChild(objXMLDocument.CreateElement("senha"));
                            childNode["senha"].InnerText = li.SubItems[4].Text;
                            childNode.AppendChild(objXMLDocument.CreateElement("documento"));
                            childNode["documento"].InnerText = li.SubItems[5].Text;
                            childNode.AppendChild(objXMLDocument.CreateElement("realizacao"));
                            childNode["realizacao"].InnerText = li.SubItems[9].Text;
                            childNode.AppendChild(objXMLDocument.CreateElement("titulo"));
                            childNode["titulo"].InnerText = li.SubItems[2].Text;
                            childNode.AppendChild(objXMLDocument.CreateElement("operadora"));
                            childNode["operadora"].InnerText = li.SubItems[10].Text;
                        }
                }

                objXMLDocument.Save(ArqTemporarioXML);
                // The stylesheet is regenerated for each report, so its heading always matches
                // tipoRelatorio.
                CriaXslt(ArqTemporarioXSLT, tipoRelatorio);

                XmlReaderSettings settings = new XmlReaderSettings();
                XPathDocument XmlOrigem;
                using (XmlReader reader = XmlReader.Create(ArqTemporarioXML, settings))
                    XmlOrigem = new XPathDocument(reader);
                // The .htm name makes the file open as a web page. The new name points to a file
                // other than the one GetTempFileName created.
                string ArqTemporarioHTML = System.IO.Path.GetTempFileName();
                ArqTemporarioHTML = ArqTemporarioHTML.Replace(".tmp", ".htm");
                // Code page 28591 is ISO-8859-1, the same encoding the stylesheet declares in
                // xsl:output.
                using (StreamWriter outputWriter = new StreamWriter(ArqTemporarioHTML, false, Encoding.GetEncoding(28591)))
                {
                    XslCompiledTransform XSLtf = new XslCompiledTransform();
                    XSLtf.Load(ArqTemporarioXSLT);
                    XSLtf.Transform(XmlOrigem, null, outputWriter);
                }
                // The path is quoted so that spaces in the temp folder path reach the program as a
                // single argument.
                System.Diagnostics.Process.Start("Iexplore.exe", "\"" + ArqTemporarioHTML + "\"");

           
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Conecta S_Line Erro");
            }
        }

        /// <summary>
        /// Checks access by really creating and deleting a file in dirEnvio. The backslash is added
        /// here, so dirEnvio is expected without a trailing one.
        /// </summary>
        public static bool HasWritePermission(string dirEnvio)
        {
            try
            {
                // A new file with a unique name is created and then deleted, so no file already in
                // the folder is touched. Every failure, not only access denied, returns false.
                string arquivoTeste = dirEnvio + @"\temp" + Guid.NewGuid().ToString("N") + ".txt";
                System.IO.File.Create(arquivoTeste).Close();
                System.IO.File.Delete(arquivoTeste);
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Builds an XSLT 1.0 stylesheet for the report and writes it to arquivoXSLT, replacing any
        /// file already there. The heading row has a title only for the empty tipo, "SLENVIO" or
        /// "SLERRO"; any other tipo leaves that row with no cell. The eight columns follow the same
        /// order as the child elements AbreRelatorio writes.
        /// </summary>
        private static void CriaXslt(string arquivoXSLT, string tipo)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(@"<?xml version=""1.0"" encoding=""iso-8859-1""?>");
            sb.AppendLine(@"<xsl:stylesheet version=""1.0"" xmlns:xsl=""http://www.w3.org/1999/XSL/Transform"">");
            sb.AppendLine(@"<xsl:output method=""xml"" version=""4.0"" encoding=""iso-8859-1"" indent=""yes""/>");
            sb.AppendLine(@"<xsl:template match=""/"">");
            sb.AppendLine(@"<html>");
            sb.AppendLine(@"<body bgcolor=""Azure"">");
            sb.AppendLine(@"<table border=""0"" align=""center"" width=""100%"">");
            sb.AppendLine(@"<tr>");
            if (tipo == String.Empty)
                sb.AppendLine(@"<th><font face=""verdana"" size=""3"" color=""Black""><b><center>Relatorio de Documentos a Enviar - Conecta S_Line</center></b></font></th>");
            else if (tipo == "SLENVIO")
                sb.AppendLine(@"<th><font face=""verdana"" size=""3"" color=""Black""><b><center>Relatorio de Documentos Enviados - Conecta S_Line</center></b></font></th>");
            else if (tipo == "SLERRO")
                sb.AppendLine(@"<th><font face=""verdana"" size=""3"" color=""Black""><b><center>Relatorio de Documentos Errados - Conecta S_Line</center></b></font></th>");

            sb.AppendLine(@"</tr>");
            sb.AppendLine(@"</table>");

            sb.AppendLine(@"<table id=""headerTable"" border=""0"" align=""center"">");
            sb.AppendLine(@"<tr>");
            sb.AppendLine(@"<th bgcolor=""#81C3BB""><font face=""verdana"" size=""2""><b>Tipo do Doc.</b></font></th>");
            sb.AppendLine(@"<th bgcolor=""#81C3BB""><font face=""verdana"" size=""2""><b>Data</b></font></th>");
            sb.AppendLine(@"<th bgcolor=""#81C3BB""><font face=""verdana"" size=""2""><b>Identificacao</b></font></th>");
            sb.AppendLine(@"<th bgcolor=""#81C3BB""><font face=""verdana"" size=""2""><b>Senha</b></font></th>");
            sb.AppendLine(@"<th bgcolor=""#81C3BB""><font face=""verdana"" size=""2""><b>Documento</b></font></th>");
            sb.AppendLine(@"<th bgcolor=""#81C3BB""><font face=""verdana"" size=""2""><b>Realizacao</b></font></th>");
            sb.AppendLine(@"<th bgcolor=""#81C3BB""><font face=""verdana"" size=""2""><b>Titulo</b></font></th>");
            sb.AppendLine(@"<th bgcolor=""#81C3BB""><font face=""verdana"" size=""2""><b>Dados Operadora</b></font></th>");
            sb.AppendLine(@"</tr>");
            // The path must match the relatorio root and arq element names that AbreRelatorio
            // writes. If either side is renamed, the table comes out with no rows.
            sb.AppendLine(@"<xsl:for-each select=""relatorio/arq"">");

            sb.AppendLine(@"<tr bgcolor=""#BDE1DC"">");
            // Each select names one child of arq. A renamed child gives an empty cell, not an
            // error.
            sb.AppendLine(@"<td><font face=""verdana"" size=""2""><xsl:value-of select=""tipoDocumento""/></font></td>");
            sb.AppendLine(@"<td><font face=""verdana"" size=""2""><xsl:value-of select=""data""/></font></td>");
            sb.AppendLine(@"<td><font face=""verdana"" size=""2""><xsl:value-of select=""identificacao""/></font></td>");
            sb.AppendLine(@"<td><font face=""verdana"" size=""2""><xsl:value-of select=""senha""/></font></td>");
            sb.AppendLine(@"<td><font face=""verdana"" size=""2""><xsl:value-of select=""documento""/></font></td>");
            sb.AppendLine(@"<td><font face=""verdana"" size=""2""><xsl:value-of select=""realizacao""/></font></td>");
            sb.AppendLine(@"<td><font face=""verdana"" size=""2""><xsl:value-of select=""titulo""/></font></td>");
            sb.AppendLine(@"<td><font face=""verdana"" size=""2""><xsl:value-of select=""operadora""/></font></td>");
            sb.AppendLine(@"</tr>");
            sb.AppendLine(@"</xsl:for-each>");
            sb.AppendLine(@"</table>");
            sb.AppendLine(@"</body>");
            sb.AppendLine(@"</html>");
            sb.AppendLine(@"</xsl:template>");
            sb.AppendLine(@"</xsl:stylesheet>");

            FileInfo arquivo = new FileInfo(arquivoXSLT);
            StreamWriter xsltWriter = arquivo.CreateText();
            // WriteLine writes the builder's text, and Close then releases the file before
            // AbreRelatorio loads it.
            xsltWriter.WriteLine(sb);
            xsltWriter.Flush();
            xsltWriter.Close();
        }

        /// <summary>
        /// Always returns false on a system whose version string contains "Microsoft Windows NT
        /// 4.0". Otherwise it lists the tasks on the local machine, reached by its UNC name, and
        /// returns true if any trimmed name equals "Auto Conecta.job". A failure while listing
        /// gives false, and the list object is always disposed.
        /// </summary>
        public static bool ExisteTarefa()
        {
            string verWindows = Environment.OSVersion.ToString();
            bool Existe;
            Existe = false;
            if (verWindows.IndexOf("Microsoft Windows NT 4.0") >= 0)
            {
                return Existe;
            }
            else
            {
                TaskScheduler.ScheduledTasks st = new TaskScheduler.ScheduledTasks(@"\\" + System.Environment.MachineName);
                try
                {
                    foreach (string name in st.GetTaskNames())
                    {
                        // The listed name is compared with ".job" included, while CriaTarefa and
                        // TarefaAgendada create and open the task without it.
                        if (name.Trim() == "Auto Conecta.job")
                        {
                            Existe = true;
                        }
                    }
                    return Existe;
                }
                catch (Exception)
                {
                    return Existe;
                }
                finally
                {
                    st.Dispose();
                }
            }
        }

        /// <summary>
        /// Creates the "Auto Conecta" task on the local machine. The program, folder, priority and
        /// comment are set only outside NT 4.0. No trigger is added here, so TarefaAgendada reports
        /// this task as not scheduled until a trigger exists. The ScheduledTasks object is disposed
        /// before the task is returned.
        /// </summary>
        public static TaskScheduler.Task CriaTarefa()
        {
            string verWindows = Environment.OSVersion.ToString();
            TaskScheduler.ScheduledTasks st = new TaskScheduler.ScheduledTasks(@"\\" + System.Environment.MachineName);
            TaskScheduler.Task t = st.CreateTask("Auto Conecta");
            if (verWindows.IndexOf("Microsoft Windows NT 4.0") < 0)
            {
                t.Priority = System.Diagnostics.ProcessPriorityClass.High;
                // Reads AppPath, so Main must already have set it.
                t.ApplicationName = AppPath + "SLAutomatico.exe";
                t.WorkingDirectory = AppPath;
                t.Comment = "Envio automatico de Resultado de Exames";
                t.Creator = "CONECTA SLINE";
            }
            st.Dispose();
            return t;

        }

        /// <summary>
        /// Loads Conecta.proxy.xml. Only FileNotFoundException is handled: the file is then created
        /// with a ProxySettings root and one Configuracao element whose proxy is switched off and
        /// whose other values are empty. A file that exists but cannot be parsed throws to the
        /// caller.
        /// </summary>
        public static XmlDocument PegaConfiguracaoProxy()
        {
            XmlDocument xmlDoc = new XmlDocument();
            string arqProxy = AppPath + @"Conecta.proxy.xml";
            try
            {
                xmlDoc.Load(arqProxy);
            }
            catch (System.IO.FileNotFoundException)
            {
                XmlTextWriter writer = new XmlTextWriter(arqProxy, System.Text.Encoding.UTF8);
                writer.Formatting = Formatting.Indented; //set the formatting of the file being written
                writer.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
                writer.WriteStartElement("ProxySettings");
                // Close ends the open root element, so the file is well-formed XML and Load on the
                // next line can read it.
                writer.Close();
                xmlDoc.Load(arqProxy);

                XmlNode xmlnode = xmlDoc.DocumentElement;
                XmlElement subnode = xmlDoc.CreateElement("Configuracao");
                xmlnode.AppendChild(subnode);
                subnode.SetAttribute("UsaProxy", "N");
                subnode.SetAttribute("IntegradaWindows", "N");
                subnode.SetAttribute("HTTP", "");
                subnode.SetAttribute("Porta", "");
                subnode.SetAttribute("Usuario", "");
                subnode.SetAttribute("Senha", "");

                // Saved before returning, so later calls read the defaults from disk and do not
                // rebuild them.
                xmlDoc.Save(arqProxy);
            }

            return xmlDoc;
        }

        /// <summary>
        /// Configuração de envio de e-mail (Conecta.email.xml): o primeiro filho de EmailSettings é
        /// Configuracao, com os atributos Email, Smtp, Login, Senha e Porta de WelteTix.EmailSL.
        /// </summary>
        public static XmlDocument PegaConfiguracaoEmail()
        {
            // As with the proxy file, only a missing file is created. An unreadable file throws to
            // the caller.
            XmlDocument xmlDoc = new XmlDocument();
            string arqEmail = AppPath + @"Conecta.email.xml";
            try
            {
                xmlDoc.Load(arqEmail);
            }
            catch (System.IO.FileNotFoundException)
            {
                XmlTextWriter writer = new XmlTextWriter(arqEmail, System.Text.Encoding.UTF8);
                writer.Formatting = Formatting.Indented;
                writer.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
                writer.WriteStartElement("EmailSettings");
                writer.Close();
                xmlDoc.Load(arqEmail);

                XmlNode xmlnode = xmlDoc.DocumentElement;
                XmlElement subnode = xmlDoc.CreateElement("Configuracao");
                xmlnode.AppendChild(subnode);
                // Os padrões são os de EmailSL: tudo vazio e a porta 25.
                subnode.SetAttribute("Email", "");
                subnode.SetAttribute("Smtp", "");
                subnode.SetAttribute("Login", "");
                subnode.SetAttribute("Senha", "");
                subnode.SetAttribute("Porta", "25");

                xmlDoc.Save(arqEmail);
            }

            return xmlDoc;
        }

        /// <summary>
        /// Returns true only when a Converte child of the first Settings element has text exactly
        /// "SIM", so "sim" counts as off. A CaminhoOrigem child sets pathorigem; if there are
        /// several, the last one wins, and if there is none, pathorigem is left as passed in. A
        /// missing file is created with Converte "NAO" and an empty CaminhoOrigem, and the result
        /// is false with pathorigem "".
        /// </summary>
        public static bool PegaSlineOpCripto(ref string pathorigem)
        {
            bool retorno = false;
            XmlDocument xmlDoc = new XmlDocument();
            string arqOpCripto = AppPath + @"SLineOpCripto.xml";
            try
            {
                xmlDoc.Load(arqOpCripto);

                // A file with no Settings element makes the index return null, and ChildNodes then
                // throws to the caller.
                foreach (XmlNode Node in xmlDoc.GetElementsByTagName("Settings")[0].ChildNodes)
                {
                    if (Node.Name == "Converte")
                    {
                        if (Node.InnerText.ToString() == "SIM")
                        {
                            retorno = true;
                        }
                    }
                    if (Node.Name == "CaminhoOrigem")
                    {
                        pathorigem = Node.InnerText.ToString();
                    }
                    
                }
            }
            catch (System.IO.FileNotFoundException)
            {
                XmlTextWriter writer = new XmlTextWriter(arqOpCripto, System.Text.Encoding.UTF8);
                writer.Formatting = Formatting.Indented; //set the formatting of the file being written
                writer.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
                writer.WriteStartElement("Settings");
                writer.Close();
                xmlDoc.Load(arqOpCripto);

                XmlNode xmlnode = xmlDoc.DocumentElement;
                XmlElement subnode = xmlDoc.CreateElement("Converte");
                subnode.InnerText = "NAO";
                XmlElement subnode2 = xmlDoc.CreateElement("CaminhoOrigem");
                subnode2.InnerText = "";
                xmlnode.AppendChild(subnode);
                xmlnode.AppendChild(subnode2);

                xmlDoc.Save(arqOpCripto);
                pathorigem = "";
                retorno = false;
            }

            return retorno;
        }

        /// <summary>
        /// Keeps one Config element per client, keyed by the upper-cased client name. If the name
        /// is not found, it appends an entry with the default order and saves. Each child of
        /// Settings needs a Name attribute, or the lookup throws. The whole document is returned,
        /// not only this client's entry.
        /// </summary>
        public static XmlDocument PegaDisplayIndexListView(string cliente)
        {
            bool found = false;
            XmlDocument xmlDoc = new XmlDocument();
            string arqOrdemColunas = AppPath + @"OrdemColunas.xml";
            try
            {
                xmlDoc.Load(arqOrdemColunas);

                foreach (XmlNode Node in xmlDoc.GetElementsByTagName("Settings")[0].ChildNodes)
                {
                    if (Node.Attributes["Name"].Value == cliente.ToUpper())
                    {
                        found = true;
                    }
                }

                if (!found)
                {
                    XmlNode xmlnode = xmlDoc.DocumentElement;
                    XmlElement subnode = xmlDoc.CreateElement("Config");
                    subnode.SetAttribute("Name", cliente.ToUpper());
                    // Eleven indexes, 0 to 10, each at its own position, so by default every
                    // column keeps its original order.
                    subnode.SetAttribute("DisplayIndex", "0;1;2;3;4;5;6;7;8;9;10");
                    xmlnode.AppendChild(subnode);
                    
                    xmlDoc.Save(arqOrdemColunas);
                }
            }
            catch (System.IO.FileNotFoundException)
            {
                XmlTextWriter writer = new XmlTextWriter(arqOrdemColunas, System.Text.Encoding.UTF8);
                writer.Formatting = Formatting.Indented; //set the formatting of the file being written
                writer.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
                writer.WriteStartElement("Settings");
                writer.Close();
                xmlDoc.Load(arqOrdemColunas);

                XmlNode xmlnode = xmlDoc.DocumentElement;
                XmlElement subnode = xmlDoc.CreateElement("Config");
                subnode.SetAttribute("Name", cliente.ToUpper());
                subnode.SetAttribute("DisplayIndex", "0;1;2;3;4;5;6;7;8;9;10");
                xmlnode.AppendChild(subnode);
                
                
                xmlDoc.Save(arqOrdemColunas);
            }

            return xmlDoc;
        }

        /// <summary>
        /// Deleting the file resets the batch settings, because the next PegaConfiguracaoLote call
        /// recreates it with all defaults.
        /// </summary>
        public static void ExcluiConfiguracaoLote()
        {
            File.Delete(AppPath + @"Conecta.lote.xml");
        }

        /// <summary>
        /// A missing Conecta.lote.xml is created with every flag set to "N" and RegAns empty. Any
        /// other load error throws to the caller.
        /// </summary>
        public static XmlDocument PegaConfiguracaoLote()
        {
            XmlDocument xmlDoc = new XmlDocument();
            string arqLote = AppPath + @"Conecta.lote.xml";
            try
            {
                xmlDoc.Load(arqLote);
            }
            catch (System.IO.FileNotFoundException)
            {
                XmlTextWriter writer = new XmlTextWriter(arqLote, System.Text.Encoding.UTF8);
                writer.Formatting = Formatting.Indented; //set the formatting of the file being written
                writer.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
                writer.WriteStartElement("Settings");
                writer.Close();
                xmlDoc.Load(arqLote);

                XmlNode xmlnode = xmlDoc.DocumentElement;
                XmlElement subnode = xmlDoc.CreateElement("Configuracao");
                xmlnode.AppendChild(subnode);
                subnode.SetAttribute("Paciente", "N");
                subnode.SetAttribute("Medico", "N");
                subnode.SetAttribute("Operadora", "N");
                subnode.SetAttribute("ChaveIgualOS", "N");
                subnode.SetAttribute("ExcluiPDFOrigem", "N");
                subnode.SetAttribute("CopiaPDFOrigem", "N");
                subnode.SetAttribute("TituloIgualOS", "N");
                subnode.SetAttribute("RegAns", "");

                xmlDoc.Save(arqLote);
            }

            return xmlDoc;
        }

        

        /// <summary>
        /// Returns true only when "Auto Conecta.job" is listed, the task opens, it has at least one
        /// trigger and its status is not Disabled. On NT 4.0 it is always false. Unlike
        /// ExisteTarefa, there is no catch here, so errors from the scheduler reach the caller.
        /// </summary>
        public static bool TarefaAgendada()
        {
            bool Existe = false;
            string verWindows = Environment.OSVersion.ToString();
            if (verWindows.IndexOf("Microsoft Windows NT 4.0") >= 0)
            {
                return Existe;
            }
            else
            {
                TaskScheduler.ScheduledTasks st = new TaskScheduler.ScheduledTasks();
                foreach (string name in st.GetTaskNames())
                {
                    if (name.Trim() == "Auto Conecta.job")
                    {
                        TaskScheduler.Task t = st.OpenTask("Auto Conecta");
                        if (t != null)
                        {
                            if (t.Triggers.Count == 0)
                            {
                                Existe = false;
                            }
                            else
                            {
                                if (t.Status == TaskScheduler.TaskStatus.Disabled)  // Não esta em Execução
                                {
                                    Existe = false;
                                }
                                else
                                {
                                    Existe = true;
                                }
                            }
                            // The opened task is closed whatever the result, before the loop moves
                            // on.
                            t.Close();
                        }
                    }
                }
                st.Dispose();
                return Existe;
            }
            
        }

        /// <summary>
        /// Copies the file into CopiaPath\Chave and creates that folder if needed, so ClienteAtual
        /// must be set. An existing copy with the same name is overwritten. A missing source copies
        /// nothing, though the folder is still created. For example, "D:\in\a.xml" with Chave "ABC"
        /// goes to CopiaPath + "\ABC\a.xml".
        /// </summary>
        public static void GerarCopiaArquivo(string arquivo)
        {
            string dir = CopiaPath + @"\" + ClienteAtual.Chave;
            DirectoryInfo directory = new DirectoryInfo(dir);

            if (!directory.Exists)
                directory.Create();

            if (System.IO.File.Exists(arquivo))
            {
                FileInfo fileInfo = new FileInfo(arquivo);
                fileInfo.CopyTo(dir + "\\" + fileInfo.Name, true);
                fileInfo = null;
            }
        }

        /// <summary>
        /// A file that is already gone is skipped, so calling this twice is harmless.
        /// </summary>
        public static void ExcluirArquivoLote(string fullName)
        {
            if (System.IO.File.Exists(fullName))
                System.IO.File.Delete(fullName);
        }

        /// <summary>
        /// Fetches the latest version number and installer link. If that call returns false,
        /// nothing else happens. When the installed version is lower, AutoUpdater.Update runs. Each
        /// kind of update failure shows its own message and then calls RollBack, whose own errors
        /// are ignored. Update errors are handled inside, so only errors from the version lookup or
        /// from parsing reach the outer catch.
        /// </summary>
        public static void VerificarAutoUpdate()
        {
            try
            {
                string versao = "";
                string linkeInstalador = "";
                string versaoAtual = Configuracoes.PegaVersaoApp();
                Comunicador com = new Comunicador();
                if (!com.UltimaVersaoConecta(ref versao, ref linkeInstalador))
                    return;

                // Version strings are compared part by part, so "5.42" is below "5.43" and "6.1".
                // Both strings must be two to four numbers with dots, or Version throws and the
                // outer catch rethrows.
                var versaoInstalada = new Version(versaoAtual);
                var versaoDisponivel = new Version(versao);

                if (versaoInstalada < versaoDisponivel)
                {
                    bool Erro;
                    Erro = false;
                    IAutoUpdater iAutoUpdater = new SLineAutoupdater.AutoUpdater();
                    try
                    {
                        iAutoUpdater.Update();
                    }
                    catch (System.Net.WebException)
                    {
                        MessageBox.Show("Can not find the specified resource");
                        Erro = true;
                    }
                    catch (System.Xml.XmlException)
                    {
                        Erro = true;
                        MessageBox.Show("Download the upgrade file error");
                    }
                    catch (System.NotSupportedException)
                    {
                        Erro = true;
                        MessageBox.Show("Upgrade address configuration error");
                    }
                    catch (System.ArgumentException)
                    {
                        Erro = true;
                        MessageBox.Show("Download the upgrade file error");
                    }
                    catch (Exception)
                    {
                        Erro = true;
                        MessageBox.Show("An error occurred during the upgrade process");
                    }
                    finally
                    {
                        // Erro is set only by the catch blocks, so a successful Update never rolls
                        // back.
                        if (Erro)
                        {
                            try
                            {
                                iAutoUpdater.RollBack();
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message of the rethrown exception carries the message of the caught one, so
                // InicializaAplicacao can tell a proxy authentication error.
                throw new System.Exception("Erro VerificarAutoUpdate :" + ex.Message);
            }
        }

        /// <summary>
        /// Forces the extension to ".XML". The check is case-sensitive, so "a.xml" becomes "a.XML",
        /// "a.txt" becomes "a.XML" and "a" becomes "a.XML". Only "a.XML" is returned as it is.
        /// </summary>
        internal static string GetNewFileName(string text)
        {

            string extensao = System.IO.Path.GetExtension(text);
            if (extensao != ".XML")
                return System.IO.Path.ChangeExtension(text, ".XML");

            return text;
        }

        /// <summary>
        /// The text of a document as HTML text: only &amp;, &lt; and &gt; become entities.
        /// </summary>
        internal static string EscapaHtml(string texto)
        {
            // The ampersand is replaced first, so the entities added by the later replacements are
            // not escaped again. For example, "<" becomes "&lt;" and not "&amp;lt;". A null text
            // throws.
            return texto.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        /// <summary>
        /// A missing file throws instead of returning false. An existing file returns true when it
        /// loads as XML and false on any load error. With XmlResolver null, no external DTD or
        /// entity is fetched while it loads.
        /// </summary>
        internal static bool ehXML(string filename)
        {
            if (!File.Exists(filename))
                throw (new Exception("Arquivo " + filename + " não existe"));
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(filename);
                return true;
            }
            catch
            {
                return false;
            }
        }

    }
}
