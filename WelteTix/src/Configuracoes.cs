/*
 * Reads and writes the Conecta.ini settings file that sits beside the executing assembly, and
 * builds the database connection string. It also holds the helpers that assemble, encrypt and save
 * the XML documents the program produces. Every INI accessor opens and parses the file again on
 * each call, so nothing is cached and a value written by one method is seen by the next read.
 * MontaArquivo composes the XML into a StringBuilder owned by the caller, passing sensitive fields
 * through GeraLinhaCripto and text values through the escaping helpers. GravaLaudo then writes
 * that builder to disk in the encoding the XML declares. A date kept in the executable's .config
 * file limits LimpaBaseDeDados to one cleanup per calendar day.
 */
using System.Configuration;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using Cripto;
using System.Globalization;
using System.IO;
using System.Reflection;
using System;
using System.Data;
using System.Data.SQLite;
using WelteTix.DAO;
using WelteTix.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using IniParser;
using IniParser.Model;
using System.Xml;
using WelteTix.BD;
using System.Text;

namespace WelteTix
{
    public class Configuracoes
    {
        #region Constantes

        private const string CONFIGURATION_NOT_FOUND_MESSAGE = "Chave de configuração [{0}] não encontrada.";
        private const string STRING_CONEXAO = "stringConexao";

        #endregion

        #region Properties

        /// <summary>
        /// Rebuilt on every read, with Tipo_DB, Login_Mode and InstanciaSql each fetched from the
        /// INI. For SQLITE the database file SLConecta.sqlite sits in the install folder, which
        /// PegaCaminhoApp returns with a trailing backslash. For MSSQL the server is the local
        /// machine name followed by the optional "\instance" suffix. Any other Tipo_DB value yields
        /// an empty string.
        /// </summary>
        public static string StringDeConexao
        {
            get
            {
                string ret = "";
                if (Configuracoes.TipoDeBaseDados == "SQLITE")
                {
                    ret = "Data Source=" + Configuracoes.PegaCaminhoApp() + "SLConecta.sqlite;Version=3;";
                }
                else if (Configuracoes.TipoDeBaseDados == "MSSQL")
                {
                    if (Configuracoes.PegaTipoAutenticacao() == "WINDOWS")
                    {
                        // Integrated security is used when Login_Mode is WINDOWS. It is also used
                        // when PegaTipoAutenticacao falls back to WINDOWS because the key is empty
                        // or the file can't be read. Example: machine PC01 with InstanciaSql
                        // SQLEXPRESS gives "Data Source=PC01\SQLEXPRESS".
                        ret = "Data Source=" + Environment.MachineName.ToString() + Configuracoes.PegaInstanciaSql() + ";Database=Conecta;Trusted_Connection=True";
                    }
                    else
                    {
                        // Any other Login_Mode, including the MIXED default written by
                        // CorrigeConectaINI, uses SQL Server login credentials carried in the
                        // string.
                        ret = "Data Source=" + Environment.MachineName.ToString() + Configuracoes.PegaInstanciaSql() + ";Database=Conecta;User ID=sa;Password=<senha>";
                    }
                } 
                return ret;
            }
        }

        public static string TipoDeBaseDados
        {
            get
            {
                return Configuracoes.PegaTipoDB();
            }
        }
        #endregion


        /// <summary>
        /// Returns Tipo_DB from [Settings] exactly as stored; StringDeConexao compares it
        /// case-sensitively against "SQLITE" and "MSSQL". Read failures propagate to the caller.
        /// </summary>
        public static string PegaTipoDB()
        {
            FileIniDataParser parser = new FileIniDataParser();
            string iniPath = GetInifilePath() + "\\Conecta.ini";
            IniData data = parser.ReadFile(iniPath);
            return data["Settings"]["Tipo_DB"];
        }

        /// <summary>
        /// Returns the raw LockReSend value. CorrigeConectaINI defaults it to "S", and
        /// SetaReSendHour overwrites it together with ReSendHour.
        /// </summary>
        public static string BloqueiaReenvio()
        {
            FileIniDataParser parser = new FileIniDataParser();
            string iniPath = GetInifilePath() + "\\Conecta.ini";
            IniData data = parser.ReadFile(iniPath);
            return data["Settings"]["LockReSend"];
        }
        



        private static string ObterConfiguracao(string key, string defaultValue)
        {
            return "";
        }

        /// <summary>
        /// Returns true when the INI still contains the key spelled "Caminho Inst" with a space, or
        /// when the file can't be read at all. A true result signals that CorrigeConectaINI should
        /// rebuild the file, which writes the underscore spelling "Caminho_Inst" that
        /// PegaCaminhoApp reads.
        /// </summary>
        public static bool VerificaInvalidKey()
        {
            try
            {
                FileIniDataParser parser = new FileIniDataParser();
                string iniPath = GetInifilePath() + "\\Conecta.ini";

                IniData data = parser.ReadFile(iniPath);
                return data["Settings"].ContainsKey("Caminho Inst");
            }
            catch
            {
                //Se nao conseguir ler, retorna true para corrigir o arquivo.
                return true;
            }
        }

        /// <summary>
        /// Rebuilds Conecta.ini from the defaults below plus the given version. Unlike the other
        /// members this is an instance method, so it needs a Configuracoes object.
        /// </summary>
        public void CorrigeConectaINI(string version)
        {
            var nomearquivo = Configuracoes.GetInifilePath() + "\\Conecta.ini";

            try
            {
                // The file is deleted and recreated empty so that ReadFile below parses nothing
                // and the defaults form the whole file. Failures here are swallowed; in that case
                // the existing file is read, and its other keys survive alongside the overwritten
                // ones.
                File.Delete(nomearquivo);
                File.Create(nomearquivo).Close();
            }
            catch
            {

            }

            FileIniDataParser parser = new FileIniDataParser();
            IniData data = parser.ReadFile(Configuracoes.GetInifilePath() + "\\Conecta.ini");
            // An empty spacer writes "key=value" with no spaces around the equals sign; every INI
            // writer in this class sets it before WriteFile.
            data.Configuration.AssigmentSpacer = "";
            // The install path is the assembly's own folder with no trailing backslash;
            // PegaCaminhoApp adds one when reading it back.
            data["Settings"]["Caminho_Inst"] = Configuracoes.GetInifilePath();
            data["Settings"]["Verifica_Base"] = "S";
            data["Settings"]["Versao"] = version;
            data["Settings"]["Exibe_Mensagem"] = "S";
            data["Settings"]["BuscarTransacao"] = "N";
                data["Settings"]["Tipo_DB"] = "SQLITE";
                data["Settings"]["LockReSend"] = "S";
                data["Settings"]["ReSendHour"] = "12";
                data["Settings"]["InstanciaSql"] = "";
                data["Settings"]["Login_Mode"] = "MIXED";
            parser.WriteFile(nomearquivo, data);
        }

        /// <summary>
        /// Selects which character set ValidaCaracterOperadora accepts.
        /// </summary>
        public enum TipoCampoOper
        {
            Carteira,
            Guia
        }

        /// <summary>
        /// Accepts only ASCII letters and digits, and a Guia field may also contain ';' so it can
        /// hold several guides. Doubling the string for Guia doesn't change which characters pass.
        /// An empty field returns true. Any exception, such as one from a null field, is rethrown
        /// wrapped with the method name in the message. Example: "AB12;C3" passes as Guia and fails
        /// as Carteira.
        /// </summary>
        public static bool ValidaCaracterOperadora(string campo, TipoCampoOper tipo)
        {
            try
            {
                string vchrCharsValid = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz1234567890";
                if (tipo == TipoCampoOper.Guia)
                {
                    vchrCharsValid = vchrCharsValid + vchrCharsValid + ";";
                }
                foreach (char c in campo)
                {
                    if (vchrCharsValid.IndexOf(c) == -1)
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                throw new Exception("Erro ValidarCaracterOperadora :" + e.Message);
            }
        }
        

        /// <summary>
        /// Shared command dispatcher; SetaBuscaTransacao runs its AtualizaDataConexao command
        /// through it.
        /// </summary>
        public static CommandHandler _handler = new CommandHandler();

        /// <summary>
        /// Encrypts through Cripto.GeraCripto only when usacripto is exactly "S"; any other flag
        /// returns the field unchanged. The CriptoAtual output is not used.
        /// </summary>
        public static string GeraLinhaCripto(string campo, string usacripto)
        {
            string CriptoAtual = "";
            string retorno = campo;
            if (usacripto == "S")
            {
                retorno = Cripto.Cripto.GeraCripto(campo, ref CriptoAtual);
            }
            return retorno;
        }

        /// <summary>
        /// Reverse counterpart of GeraLinhaCripto. Blank or whitespace-only input returns an empty
        /// string, and "N" returns the field unchanged. Any other flag value, not only "S", sends
        /// the field through Cripto.VerificaCripto. When that call sets CriptoAtual to "ERRO", an
        /// exception is thrown instead of returning a value.
        /// </summary>
        public static string VerificaLinhaCripto(string campo, string usacripto)
        {
            string retorno = "";
            string CriptoAtual;
            if (campo.Trim().Length == 0)
            {
                return string.Empty;
            }
            if (usacripto == "N")
            {
                return campo;
            }
            CriptoAtual = "";
            retorno = Cripto.Cripto.VerificaCripto(campo, ref CriptoAtual);
            if (CriptoAtual == "ERRO")
            {
                throw new Exception("O campo deve ser criptografado.");
            }
            return retorno;
        }

        /// <summary>
        /// Never throws: an empty Login_Mode or any read error yields "WINDOWS".
        /// </summary>
        public static string PegaTipoAutenticacao()
        {
            string ret = "";
            try
            {
                FileIniDataParser parser = new FileIniDataParser();
                string iniPath = GetInifilePath() + "\\Conecta.ini";
                IniData data = parser.ReadFile(iniPath);
                ret = data["Settings"]["Login_Mode"];
                if (string.IsNullOrEmpty(ret))
                {
                    ret = "WINDOWS";
                }
            }
            catch
            {
                ret = "WINDOWS";
            }
            return ret;
        }

        /// <summary>
        /// Returns the instance name with a leading backslash so StringDeConexao can append it
        /// straight to the machine name. An empty value stays empty, which selects the default
        /// instance.
        /// </summary>
        public static string PegaInstanciaSql()
        {
            FileIniDataParser parser = new FileIniDataParser();
            string iniPath = GetInifilePath() + "\\Conecta.ini";
            IniData data = parser.ReadFile(iniPath);
            string instanciasql = data["Settings"]["InstanciaSql"];
            if (instanciasql.Length > 0)
            {
                instanciasql = @"\" + instanciasql;
            }
            return instanciasql;
        }

        /// <summary>
        /// Returns Caminho_Inst always ending in a backslash, so callers can append file names
        /// directly. Example: "C:\Arquivos de Programas\Conecta" becomes "C:\Arquivos de
        /// Programas\Conecta\". On an OS whose version string contains "Microsoft Windows NT 6" it
        /// becomes "C:\Program Files\Conecta\".
        /// </summary>
        public static string PegaCaminhoApp()
        {
            try
            {
                string os = Environment.OSVersion.VersionString;
                FileIniDataParser parser = new FileIniDataParser();
                string iniPath = GetInifilePath() + "\\Conecta.ini";
                IniData data = parser.ReadFile(iniPath);
                string retorno = data["Settings"]["Caminho_Inst"];
                if (!(retorno.EndsWith("\\")))
                {
                    retorno = retorno + "\\";
                }
                if (os.IndexOf("Microsoft Windows NT 6") > -1)
                {
                    retorno = retorno.Replace("Arquivos de Programas", "Program Files");
                }
                return retorno;
            }
            catch (Exception ex)
            {
                // On any failure the user first sees a message box, then a new exception carrying
                // only the original message is thrown.
                MessageBox.Show("Não foi possivel achar a configuração 'Caminho_Inst' no Arquivo Conecta.INI", "Erro inicializando Conecta");
                throw (new Exception(ex.Message));
            }
        }

        /// <summary>
        /// Returns Versao as written by CorrigeConectaINI.
        /// </summary>
        public static string PegaVersaoApp()
        {
            FileIniDataParser parser = new FileIniDataParser();
            string iniPath = GetInifilePath() + "\\Conecta.ini";
            IniData data = parser.ReadFile(iniPath);
            return data["Settings"]["Versao"];
        }

        /// <summary>
        /// Returns true only for exactly "S"; any other value, an empty one included, means no
        /// check. AtualizaBase sets the flag to "N" after it runs.
        /// </summary>
        public static bool VerificaBase()
        {
            FileIniDataParser parser = new FileIniDataParser();
            string iniPath = GetInifilePath() + "\\Conecta.ini";
            IniData data = parser.ReadFile(iniPath);
            if (data["Settings"]["Verifica_Base"] == "S")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the last cleanup date stored under UltimaVerificacao in the executable's .config
        /// file, as a culture-dependent short date string. When the key is missing it is created
        /// with today's date, but yesterday's date is returned. That way LimpaBaseDeDados, which
        /// compares against today, still runs its cleanup on that first call.
        /// </summary>
        public static string ReadAppConfig()
        {
            var config = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
            if (config.AppSettings.Settings["UltimaVerificacao"] == null)
            {
                CreateAppConfig();
                var localdata = DateTime.Today;
                localdata = localdata.AddDays(-1);
                return localdata.ToShortDateString();
            }
            return config.AppSettings.Settings["UltimaVerificacao"].Value;
        }

        /// <summary>
        /// Adds the key and expects it to be absent, which ReadAppConfig checks before calling.
        /// </summary>
        public static void CreateAppConfig()
        {
            string today = DateTime.Today.ToShortDateString();
            var config = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
            config.AppSettings.Settings.Add("UltimaVerificacao", today);
            config.Save(ConfigurationSaveMode.Modified);
        }

        public static void UpdateAppConfig()
        {
            string today = DateTime.Today.ToShortDateString();
            var config = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
            // Removing before adding leaves a single UltimaVerificacao entry holding today's date.
            config.AppSettings.Settings.Remove("UltimaVerificacao");
            config.AppSettings.Settings.Add("UltimaVerificacao", today);
            config.Save(ConfigurationSaveMode.Modified);
        }

        

        /// <summary>
        /// Writes the flag as given; VerificaBase treats only "S" as on.
        /// </summary>
        public static void SetaVerificaBase(string verifica)
        {
            FileIniDataParser parser = new FileIniDataParser();
            string iniPath = GetInifilePath() + "\\Conecta.ini";
            IniData data = parser.ReadFile(iniPath);
            data.Configuration.AssigmentSpacer = "";
            data["Settings"]["Verifica_Base"] = verifica;
            parser.WriteFile(iniPath, data);
        }

        /// <summary>
        /// Throws if ReSendHour is missing or not an integer. CorrigeConectaINI writes 12, and
        /// SetaReSendHour writes the hour it receives.
        /// </summary>
        public static int PegaReSendHour()
        {
            FileIniDataParser parser = new FileIniDataParser();
            string iniPath = GetInifilePath() + "\\Conecta.ini";
            IniData data = parser.ReadFile(iniPath);

            //Inteiro com separador de decimal SEMPRE ponto, qualquer que seja a regional - nem Inglês
            return int.Parse(data["Settings"]["ReSendHour"], System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns true only for exactly "S"; CorrigeConectaINI defaults the key to "N".
        /// </summary>
        public static bool BuscaTransacao()
        {
            FileIniDataParser parser = new FileIniDataParser();
            string iniPath = GetInifilePath() + "\\Conecta.ini";
            IniData data = parser.ReadFile(iniPath);

            if (data["Settings"]["BuscarTransacao"] == "S")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Saves the BuscarTransacao flag first. Only when the flag is turned on with "S" does it
        /// then run AtualizaDataConexao for the given key with DateTime.MinValue through the shared
        /// _handler.
        /// </summary>
        public static void SetaBuscaTransacao(string chave, string buscar)
        {
            FileIniDataParser parser = new FileIniDataParser();
            string iniPath = GetInifilePath() + "\\Conecta.ini";
            IniData data = parser.ReadFile(iniPath);
            data.Configuration.AssigmentSpacer = "";
            data["Settings"]["BuscarTransacao"] = buscar;
            parser.WriteFile(iniPath, data);
            if (buscar == "S")
            {
                _handler.Run(new AtualizaDataConexao(chave, DateTime.MinValue));
            }
        }

        /// <summary>
        /// Appends each item followed by the separator to whatever texto already holds, then drops
        /// the last character, so the separator is expected to be one character. Example: empty
        /// texto, items "A" and "B", separator ";" gives "A;B;" and then "A;B". An empty list
        /// resets texto to "" instead of leaving it unchanged.
        /// </summary>
        public static void ParseToString(ArrayList array, ref string texto, string separator)
        {
            if (array.Count > 0)
            {
                foreach (Object o in array)
                {
                    texto = texto + Convert.ToString(o) + separator;
                }
                texto = texto.Substring(0, texto.Length - 1);
            }
            else
            {
                texto = "";
            }
        }

        /// <summary>
        /// Works like ParseToString but skips the first element, and needs at least two elements.
        /// Example: "K1", "K2", "K3" with ";" gives "K2;K3". A list of zero or one element sets
        /// texto to "".
        /// </summary>
        public static void RetornaChavesAdicionais(ArrayList array, ref string texto, string separator)
        {
            int i = 0;
            if (array.Count > 1)
            {
                foreach (Object o in array)
                {
                    if (i > 0)
                    {
                        
                        texto = texto + Convert.ToString(o) + separator;
                    }
                    i++;
                }
                texto = texto.Substring(0, texto.Length - 1);
            }
            else
            {
                texto = "";
            }
        }

        /// <summary>
        /// Always splits on ';', whatever separator is passed. Empty pieces are dropped and
        /// repeated values are kept once, in first-seen order. Example: "G1;G2;;G1" gives G1, G2. A
        /// null texto throws.
        /// </summary>
        public static ArrayList ParseToArray(string texto, string separator)
        {
            ArrayList array = new ArrayList();
            if (texto.Length > 0)
            {
                string[] Itens = texto.Split(';');
                if (Itens.Length > 0)
                {
                    foreach (Object o in Itens)
                    {
                        if (o.ToString() != "")
                        {
                            //Valida pra nao gerar erro por chave duplicada na transacao quando informa mais de uma guia e inicialmente nao tem erro.
                            //Senao gera por ex. erro de "chave duplicada" duas vezes, pois a condicao dessa msg eh para inicializar transacao (erro) ou atualizar o erro pendente.
                            if (array.IndexOf(o) < 0)
                            {
                                array.Add(o.ToString());
                            }
                        }
                    }
                }
            }
            return array;
        }

        /// <summary>
        /// Appends the non-empty ';'-separated pieces to the caller's list. It neither removes
        /// duplicates nor clears what the list already holds.
        /// </summary>
        public static void ParseToArray2(ref ArrayList array, string texto, string separator)
        {
            if (texto.Length > 0)
            {
                string[] Itens = texto.Split(';');
                if (Itens.Length > 0)
                {
                    foreach (Object o in Itens)
                    {
                        if (o.ToString() != "")
                        {
                            array.Add(o.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the first three ';'-separated pieces unconditionally, empty or repeated ones
        /// included. Later pieces are added only when not already in the list. For text shaped like
        /// MontaDadosOper's "regans;carteira;guias" output, the first two positions stay in place
        /// while repeated guides are skipped. Example: "R;C;G1;G2;G1" gives R, C, G1, G2.
        /// </summary>
        public static void ParseToArrayOperadora(ref ArrayList array, string texto, string separator)
        {
            if (texto.Length > 0)
            {
                string[] Itens = texto.Split(';');
                if (Itens.Length > 0)
                {
                    int i = 0;
                    foreach (Object o in Itens)
                    {
                        if (i >= 3)
                        {
                            if (array.IndexOf(o) < 0)
                            {
                                array.Add(o.ToString());
                            }
                        }
                        else
                        {
                            array.Add(o.ToString());
                        }
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// Migrates the SQLite mensagem table to the composite primary key (cd_cliente, tipo_sms).
        /// </summary>
        public static void AtualizaBase()
        {
            var context = BDFactory.GetAdapter();
            string sqlcolumns = "PRAGMA table_info(mensagem)";
            string sql = "DROP TABLE mensagem";
            string sqlcreate = "CREATE TABLE mensagem ('cd_cliente'	TEXT NOT NULL,	'tipo_sms'	TEXT NOT NULL, 'ds_mensagem'	TEXT NOT NULL,	PRIMARY KEY(cd_cliente,tipo_sms))";
            try
            {
                DataTable dtColumns = context.GetDataSet(sqlcolumns).Tables[0];

                foreach (DataRow dr in dtColumns.Rows)
                {
                    // When tipo_sms is not part of the primary key, the table is dropped and
                    // recreated, so every existing row in mensagem is lost. The loop stops after
                    // the first match.
                    if (dr.ItemArray[1].ToString() == "tipo_sms" && dr.ItemArray[5].ToString() == "0")
                    {
                        context.ExecuteCommand(sql);
                        context.ExecuteCommand(sqlcreate);
                        break;
                    }
                }
                // Clears Verifica_Base whether or not a migration was needed. Because this call is
                // inside the try, a failure leaves the flag set. Errors are only shown in a
                // message box and are not rethrown.
                Configuracoes.SetaVerificaBase("N");
            }
            catch (SQLiteException ex)
            {
                MessageBox.Show(ex.TargetSite + " - " + ex.Message, "Erro");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.TargetSite + " - " + ex.Message, "Erro");
            }

        }

        /// <summary>
        /// Returns only the path of Automatico.xml through the ref parameter, without reading or
        /// creating the file.
        /// </summary>
        public static void PegaConfiguracaoFormAutomatico(ref string filename)
        {
            filename = Configuracoes.PegaCaminhoApp() + "\\Automatico.xml";
        }

        /// <summary>
        /// Loads Automatico.xml and creates it on first use. Only a missing file is handled; other
        /// load errors, such as malformed XML or a missing folder, propagate.
        /// </summary>
        public static XmlDocument PegaConfiguracaoFormAutomatico()
        {
            XmlDocument xmlDoc = new XmlDocument();
            string xmlFile = Configuracoes.PegaCaminhoApp() + "\\Automatico.xml";
            try
            {
                xmlDoc.Load(xmlFile);
            }
            catch (System.IO.FileNotFoundException)
            {
                // Writes just the declaration and an open Settings element. Close ends the open
                // element, leaving an empty root that is loaded back and extended.
                XmlTextWriter xmlWriter = new XmlTextWriter(xmlFile, Encoding.UTF8);
                xmlWriter.Formatting = System.Xml.Formatting.Indented;
                xmlWriter.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
                xmlWriter.WriteStartElement("Settings");

                xmlWriter.Close();
                xmlDoc.Load(xmlFile);

                XmlNode root = xmlDoc.DocumentElement;

                XmlElement param = xmlDoc.CreateElement("Config");
                root.AppendChild(param); // Appends to the root node

                // A newly created file therefore holds <Settings><Config HabilitaJanela="S"
                // /></Settings>.
                param.SetAttribute("HabilitaJanela", "S");
                xmlDoc.Save(xmlFile);
            }
            return xmlDoc;
        }
        /// <summary>
        /// Encrypts each guide separately, regardless of any flag, and rejoins them with ';'.
        /// ParseToArray drops empty and duplicate guides first, so "G1;;G1" produces a single
        /// encrypted entry. Empty input gives "".
        /// </summary>
        public static string CriptografaGuias(string guias)
        {
            string CriptoAtual = "";
            string guiasCriptografadas = "";
            ArrayList arrNumGuiaCripto = new ArrayList();

            //Separa varias guias
            foreach (string s in ParseToArray(guias, ";"))
            {
                arrNumGuiaCripto.Add(Cripto.Cripto.GeraCripto(s, ref CriptoAtual));
            }

            ParseToString(arrNumGuiaCripto, ref guiasCriptografadas, ";");

            return guiasCriptografadas;
        }
        /// <summary>
        /// Returns "" when regans is empty. Otherwise it returns "regans;carteira;" followed by the
        /// guides joined with ';'. Example: regans R, carteira C and guides G1, G2 give
        /// "R;C;G1;G2"; with no guides the result is "R;C;".
        /// </summary>
        public static string MontaDadosOper(string regans, string carteira, ArrayList numguia)
        {
            string guias = "";
            if (string.IsNullOrEmpty(regans))
            {
                return "";
            }
            else
            {
                ParseToString(numguia, ref guias, ";");
                return (regans + ";" + carteira + ";" + guias);
            }
        }

        /// <summary>
        /// The length check uses the trimmed text, but every character of the untrimmed text must
        /// be a digit. So only 10 or 11 plain digits pass; padding spaces, parentheses or dashes
        /// fail.
        /// </summary>
        public static bool validaTelefone(string numeroTelefone)
        {
            if (numeroTelefone.Trim().Length < 10 || numeroTelefone.Trim().Length > 11) { return false; }

            for (int i = 0; i < numeroTelefone.Length; i++)
            {
                if (Char.IsDigit(numeroTelefone, i) == false) { return false; }
            }

            return true;
        }

        /// <summary>
        /// Accepts only the ASCII set below, so accented letters fail. At the first other
        /// character, msgerro names it and the result is false. Empty text returns true.
        /// RemoveDiacritics turns accented letters into base letters that pass here.
        /// </summary>
        public static bool IdentificaCaracteresSMS(string texto, ref string msgerro)
        {
            string validchar = @" 0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ-_.:,;!?@#$%+=*/<>()";
            for (int i = 0; i < texto.Length; i++)
            {
                if (validchar.IndexOf(texto[i].ToString()) == -1)
                {
                    msgerro = "Caracter '" + texto[i].ToString() + "' invalido!";
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Decomposes each character (FormD), drops the combining marks, then recomposes (FormC).
        /// Example: in "ação" the cedilla and tilde separate from their letters and are removed,
        /// giving "acao". Characters without a decomposition, such as "ø", are left as they are.
        /// </summary>
        public static string RemoveDiacritics(string input)
        {
            var normalizedString = input.Normalize(NormalizationForm.FormD);
            var n = normalizedString.Length;
            var sb = new StringBuilder();

            for (var i = 0; i < n; i++)
            {
                var c = normalizedString[i];
                var unicodeCategory = CharUnicodeInfo.GetUnicodeCategory(c);
                if (unicodeCategory != UnicodeCategory.NonSpacingMark)
                {
                    sb.Append(c);
                }
            }
            return sb.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>
        /// Returns the 20-byte SHA-1 digest as 40 uppercase hexadecimal characters. The input is
        /// encoded as ASCII, so any character outside ASCII becomes '?' before hashing.
        /// </summary>
        public static string SHA1Hash(string input)
        {
            System.Security.Cryptography.SHA1CryptoServiceProvider sha = new
            System.Security.Cryptography.SHA1CryptoServiceProvider();
            // Convert the input string to a byte array and compute the hash.
            byte[] data = sha.ComputeHash(System.Text.Encoding.ASCII.GetBytes(input));
            // Create a new Stringbuilder to collect the bytes and create a string.
            System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();
            // Loop through each byte of the hashed data and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                sBuilder.Append(data[i].ToString("X2"));
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }

        /// <summary>
        /// Appends one S_LINE document to the caller's StringBuilder without clearing it first, so
        /// any earlier content stays ahead of the declaration. Through GeraLinhaCripto, FlagCripto
        /// decides whether chave, senha, docum, regans, carteira, each guide and each exam are
        /// encrypted. The optional blocks appear only for non-empty chaveadic, datareal, celular,
        /// regans and examesJson. GravaLaudo writes the result in the encoding declared here.
        /// </summary>
        public static void MontaArquivo(string servico, string titulo, string tpusu, string chave, string senha,
            string docum, string formato, string chaveadic, string texto, string celular, string msgsms, string tiposms,
            string datareal, string regans, string carteira, ArrayList numGuias, ArrayList examesGuias, string FlagCripto, string examesJson, ref System.Text.StringBuilder sb)
        {
            sb.AppendLine(@"<?xml version=""1.0"" encoding=""ISO-8859-1"" ?>");
            sb.AppendLine(@"<S_LINE>");
            sb.AppendLine(@"<SL_TIPO>" + EscapaXml(servico) + @"</SL_TIPO>");
            sb.AppendLine(@"<SL_TITULO>" + EscapaXml(titulo) + @"</SL_TITULO>");
            sb.AppendLine(@"<SL_SN>" + EscapaXml(tpusu) + @"</SL_SN>");
            sb.AppendLine(@"<SL_CHAVE>" + EscapaXml(GeraLinhaCripto(chave, FlagCripto)) + @"</SL_CHAVE>");
            sb.AppendLine(@"<SL_SENHA>" + EscapaXml(GeraLinhaCripto(senha, FlagCripto)) + @"</SL_SENHA>");
            sb.AppendLine(@"<SL_COD_DOC>" + EscapaXml(GeraLinhaCripto(docum, FlagCripto)) + @"</SL_COD_DOC>");
            sb.AppendLine(@"<SL_FORMATO>" + EscapaXml(formato) + @"</SL_FORMATO>");
            if (!string.IsNullOrEmpty(chaveadic))
            {
                sb.AppendLine(@"<SL_CHAVE_ADICIONAL>" + EscapaXml(chaveadic) + @"</SL_CHAVE_ADICIONAL>");
            }
            if (!string.IsNullOrEmpty(datareal))
            {
                sb.AppendLine(@"<SL_DATA_REALIZACAO>" + EscapaXml(datareal) + @"</SL_DATA_REALIZACAO>");
            }
            if (!string.IsNullOrEmpty(celular))
            {
                // The message text goes into CDATA, so it is not entity-escaped; it is only split
                // where it contains "]]>".
                sb.AppendLine(@"<SL_SMS><SMS_NUM>" + EscapaXml(celular) + @"</SMS_NUM><SMS_MSG><![CDATA[" + EscapaCData(msgsms) + @"]]></SMS_MSG><SMS_TIPO>" + EscapaXml(tiposms) + @"</SMS_TIPO></SL_SMS>");
            }
            if (!string.IsNullOrEmpty(regans))
            {
                sb.AppendLine(@"<SL_OPER>");
                sb.AppendLine(@"<OPER_REGANS>" + EscapaXml(GeraLinhaCripto(regans, FlagCripto)) + @"</OPER_REGANS>");
                sb.AppendLine(@"<OPER_NUMCARTEIRA>" + EscapaXml(GeraLinhaCripto(carteira, FlagCripto)) + @"</OPER_NUMCARTEIRA>");
                // Each guide element holds the guide text followed by nested OPER_EXAME elements.
                // examesGuias must hold DictionaryEntry items, and each item whose Key matches the
                // guide text contributes its Value as one exam. The closing tag is appended
                // without a line break.
                foreach (string guia in numGuias)
                {
                    sb.AppendLine(@"<OPER_NUMGUIA>" + EscapaXml(GeraLinhaCripto(guia, FlagCripto)));
                    if (examesGuias != null)
                    {
                        foreach (DictionaryEntry examesGuia in examesGuias)
                        {
                            if (examesGuia.Key.ToString() == guia)
                            {
                                sb.AppendLine(@"<OPER_EXAME>" + EscapaXml(GeraLinhaCripto(examesGuia.Value.ToString(), FlagCripto)) + @"</OPER_EXAME>");
                            }
                        }
                    }
                    sb.Append(@"</OPER_NUMGUIA>");
                }
                sb.AppendLine(@"</SL_OPER>");
            }

            //inclusao SL_EXAME (grupos de linhas de pagina)
            if (!string.IsNullOrEmpty(examesJson))
            {
                // The JSON is converted by GeraTagSLExames and appended without a trailing line
                // break.
                sb.Append(GeraTagSLExames(examesJson));
            }

            if (string.IsNullOrEmpty(texto))
            {
                sb.AppendLine(@"<SL_TEXTO/>");
            }
            else
            {
                // For XSIGN the text is written raw, so it must already be well-formed XML; every
                // other format wraps it in CDATA.
                if (formato == "XSIGN")
                {
                    sb.AppendLine(texto);
                }
                else
                {
                    sb.AppendLine(@"<SL_TEXTO><![CDATA[" + EscapaCData(texto) + @"]]></SL_TEXTO>");
                }
            }

            

            sb.AppendLine(@"</S_LINE>");
        }

        /// <summary>
        /// Replaces &amp;, &lt;, &gt;, " and ' with entities. Null stays null, which the string
        /// concatenations in MontaArquivo turn into an empty element.
        /// </summary>
        private static string EscapaXml(string valor)
        {
            if (valor == null)
            {
                return null;
            }
            return System.Security.SecurityElement.Escape(valor);
        }

        /// <summary>
        /// CDATA cannot contain "]]&gt;", so each occurrence closes the section after "]]" and
        /// reopens it before "&gt;". Example: "a]]&gt;b" becomes "a]]]]&gt;&lt;![CDATA[&gt;b",
        /// which an XML reader yields as "a]]&gt;b".
        /// </summary>
        private static string EscapaCData(string valor)
        {
            if (valor == null)
            {
                return null;
            }
            return valor.Replace("]]>", "]]]]><![CDATA[>");
        }

        /// <summary>
        /// Prefixing NOME and PENDENTE with '@' makes Json.NET's DeserializeXmlNode emit them as
        /// attributes instead of child elements. Example: {"EXAME":{"NOME":"X"}} becomes &lt;EXAME
        /// NOME="X" /&gt;. The JSON needs a single root property for the conversion, and any error
        /// is rethrown with only its message.
        /// </summary>
        private static string GeraTagSLExames(string examesJson)
        {
            try
            {
                examesJson = examesJson.Replace("\"NOME\":", "\"@NOME\":");
                examesJson = examesJson.Replace("\"PENDENTE\":", "\"@PENDENTE\":");
                return JsonConvert.DeserializeXmlNode(examesJson).InnerXml;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Overwrites the file using code page 28591, which is ISO-8859-1 and matches the
        /// declaration MontaArquivo writes; characters outside that set can't be represented.
        /// </summary>
        public static void GravaLaudo(string Outputfile, System.Text.StringBuilder sb, string oldName)
        {
            //Caso exista algum arquivo no diretorio com extensao diferente exclui para gravar o arquivo novo não dar erro de import (uma mesma chave com mais de um xml)
            var ext = Path.GetExtension(Outputfile);
            // The stale file is located by replacing the upper-case ".XML" text in Outputfile, and
            // File.Delete doesn't fail when that file is absent. Example: Outputfile "K1.XML" with
            // oldName "K1.PDF" deletes "K1.PDF" before the new file is written.
            var oldext = Path.GetExtension(oldName);
            if (ext != oldext)
            {
                File.Delete(Outputfile.Replace(".XML", oldext));
            }
            //Fim

            using (StreamWriter sw = new StreamWriter(Outputfile, false, Encoding.GetEncoding(28591)))
            {
                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Builds an eight-character value from the client key and today's date in ddMMyyyy form,
        /// so it changes daily. The key must be at least three characters long. With key characters
        /// k0 k1 k2, day digits D1 D2 and month digits M1 M2, the result is k2 M2 M1 D1 k1 D2 M1
        /// M2, with the letters lowercased. The year is never used.
        /// </summary>
        public static string CalculaSenhaMestra(string chaveCliente)
        {
            string data = DateTime.Today.ToString("ddMMyyyy");
            string senha = chaveCliente.Substring(2, 1).ToLower() + data.Substring(3, 1) + data.Substring(2, 1) + data.Substring(0, 1) + chaveCliente.Substring(1, 1).ToLower() + data.Substring(1, 1) + data.Substring(2, 1) + data.Substring(3, 1);
            return senha;
        }

        /// <summary>
        /// Writes LockReSend and ReSendHour together in one save; PegaReSendHour parses the hour
        /// back as an integer.
        /// </summary>
        public static void SetaReSendHour(string lockresend, int hour)
        {
            FileIniDataParser parser = new FileIniDataParser();
            string iniPath = GetInifilePath() + "\\Conecta.ini";
            IniData data = parser.ReadFile(iniPath);
            data.Configuration.AssigmentSpacer = "";
            data["Settings"]["LockReSend"] = lockresend;
            data["Settings"]["ReSendHour"] = hour.ToString();
            parser.WriteFile(iniPath, data);
        }

        /// <summary>
        /// Stores today's culture-dependent short date under LastClean.
        /// </summary>
        private static void AtualizaLastClean()
        {
            FileIniDataParser parser = new FileIniDataParser();
            string iniPath = GetInifilePath() + "\\Conecta.ini";
            IniData data = parser.ReadFile(iniPath);
            data.Configuration.AssigmentSpacer = "";
            data["Settings"]["LastClean"] = DateTime.Today.ToShortDateString();
            parser.WriteFile(iniPath, data);
        }

        /// <summary>
        /// Maps a list index to its one-letter SMS type code, and getIndexTipoSms is the inverse:
        /// "R" gives 3 and 3 gives "R". Indices outside 0 to 4 yield "".
        /// </summary>
        public static string getTipoSms(int indice)
        {
            var tipo = "";
            switch (indice)
            {
                case 0:
                    tipo = "A"; //API
                    break;
                case 1:
                    tipo = "L"; // Laudo
                    break;
                case 2:
                    tipo = "P"; // Propria
                    break;
                case 3:
                    tipo = "R"; // Resposta
                    break;
                case 4:
                    tipo = "O"; //OUTRO
                    break;
                default:
                    tipo = "";
                    break;
            }
            return tipo;
        }

        /// <summary>
        /// Unknown codes, including the empty string and null, map to 5, one past the last known
        /// index.
        /// </summary>
        public static int getIndexTipoSms(string tipo)
        {
            var index = -1;
            switch (tipo)
            {
                case "A": //API
                    index = 0;
                    break;
                case "L": // Laudo
                    index = 1;
                    break;
                case "P": // Propria
                    index = 2;
                    break;
                case "R": // Resposta
                    index = 3;
                    break;
                case "O": //OUTRO
                    index = 4;
                    break;
                default:
                    index = 5;
                    break;
            }
            return index;
        }

        /// <summary>
        /// Runs the cleanup at most once per calendar day, judged by string equality of short
        /// dates. The stored date is updated before the deletions, so if one of them throws, the
        /// cleanup is not retried until the next day.
        /// </summary>
        public static void LimpaBaseDeDados()
        {
            if (Configuracoes.ReadAppConfig() != DateTime.Today.ToShortDateString())
            {
                Configuracoes.UpdateAppConfig();
                var transacoesDAO = new TransacoesDAO();
                transacoesDAO.ExcluirMaior15dias();
                var errosDAO = new ErrosDAO();
                errosDAO.ExcluirMaior60dias();
            }

        }


        /// <summary>
        /// CodeBase is a file URI, and Uri.LocalPath turns it into a local path before the folder
        /// is taken. The result has no trailing backslash, which is why every caller appends
        /// "\\Conecta.ini".
        /// </summary>
        public static string GetInifilePath()
        {
            return Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
        }

        /// <summary>
        /// Treats an error text as network-related when it contains any of three fixed markers; the
        /// checks are case-sensitive substring matches.
        /// </summary>
        public static bool VerificaWebException(string erro)
        {
            if (erro.IndexOf("WEBEXCEPTION") >= 0)
            {
                return true;
            }
            if (erro.IndexOf("The operation has timed out") >= 0)
            {
                return true;
            }
            if (erro.IndexOf("The underlying connection was closed") >= 0)
            {
                return true;
            }
            return false;
        }



    }
}
