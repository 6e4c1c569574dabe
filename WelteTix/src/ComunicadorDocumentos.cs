using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Newtonsoft.Json;
using WelteTix.DAO;
using WelteTix.Dominio;

namespace WelteTix
{
    /// <summary>
    /// A fila de documentos do cliente: listar, ler e rejeitar os arquivos da pasta de envio.
    /// Os documentos são o XML S_LINE que Configuracoes.MontaArquivo escreve; um arquivo de outra
    /// extensão traz o mesmo conteúdo, lido na página de código do formato do cliente.
    /// </summary>
    public partial class Comunicador
    {
        /// <summary>
        /// DocumentoCompleto lança o erro de leitura (frmAlterarDoc o mostra); tlXML devolve false.
        /// </summary>
        public enum TipoLedoc
        {
            DocumentoCompleto,
            tlXML
        }

        #region Atributos
        /// <summary>
        /// Códigos dos PDFs que ComporArqPdf levou para a pasta de imagens e que ComporPDFXML ainda
        /// não transformou em documento.
        /// </summary>
        private List<string> _pdfsCompostos = new List<string>();
        #endregion

        #region Arquivos errados

        /// <summary>
        /// Garante a pasta AppPath\Arquivos_Errados\&lt;Chave&gt;, para onde vão os arquivos rejeitados.
        /// </summary>
        public void GeraErroArquivos()
        {
            Directory.CreateDirectory(_appPath + "Arquivos_Errados\\" + _cliente.Chave);
        }

        /// <summary>
        /// Grava uma linha ERROS do documento; exibeErro também mostra a mensagem.
        /// </summary>
        public void GeraLogErro(Documento doc, int codErro, string msg, bool exibeErro, string tipo)
        {
            Erros erro = new Erros();
            erro.Cliente = _cliente.Chave;
            // frmLogErro procura o arquivo por este nome em Arquivos_Errados\<cliente>.
            erro.Arquivo = Path.GetFileName(doc.nomearq);
            erro.Servico = doc.servico;
            erro.Titulo = doc.titulo;
            erro.Tpusua = doc.tpusu;
            erro.Chave = doc.chaves.Count > 0 ? doc.chaves[0].ToString() : "";
            erro.Senha = doc.senha;
            erro.Numdoc = doc.documento;
            erro.Formato = doc.formatacao;
            erro.Chaveadic = doc.chavesadicionais;
            erro.DtReal = doc.dt_real;
            erro.MsgSms = doc.msg_sms;
            erro.Coderro = codErro.ToString();
            erro.Msgerro = msg;
            erro.DadosOper = doc.dadosoper;
            erro.Tipo = tipo;
            new ErrosDAO().Persistir(erro);
            if (exibeErro)
            {
                MessageBox.Show(msg, "Erro");
            }
        }

        /// <summary>
        /// Move o arquivo para AppPath\Arquivos_Errados\&lt;Chave&gt;, substituindo um de mesmo nome.
        /// </summary>
        public void MoveArquivoErrado(string arquivo)
        {
            GeraErroArquivos();
            string destino = _appPath + "Arquivos_Errados\\" + _cliente.Chave + "\\" + Path.GetFileName(arquivo);
            File.Delete(destino);
            File.Move(arquivo, destino);
        }

        /// <summary>
        /// O IdInstall vem depois do último "_" do código do documento: "123_LAB2" dá "123".
        /// </summary>
        public static string RemoveIdInstall(string codDocumento)
        {
            int pos = codDocumento.LastIndexOf('_');
            return pos < 0 ? codDocumento : codDocumento.Substring(0, pos);
        }

        #endregion

        #region Preparo da pasta de envio

        /// <summary>
        /// Cifra os XML TX_* da pasta de origem da operadora para a pasta de envio (a origem legível
        /// é apagada); um que falhe é registrado e vai para Arquivos_Errados.
        /// </summary>
        public void CriptografarArquivos(string caminhoOrigem)
        {
            foreach (FileInfo arq in new DirectoryInfo(caminhoOrigem).GetFiles("TX_*"))
            {
                if (arq.Extension.ToUpper() != ".XML")
                {
                    continue;
                }
                try
                {
                    SuporteXML.CriptografaXML(arq, _cliente.DirEnvio);
                }
                catch (Exception ex)
                {
                    GeraLogErro(new Documento() { nomearq = arq.FullName }, 1, ex.Message, false, "R");
                    MoveArquivoErrado(arq.FullName);
                }
            }
        }

        /// <summary>
        /// Imagens soltas (.jpg/.gif/.png sem "$" no nome) da pasta de imagens viram documentos RI
        /// como os de frmIncluirDoc: o código é o nome até o primeiro "_" (123_1.jpg e 123_2.jpg dão
        /// um documento 123), e também a chave (S) e o título; cada imagem passa a
        /// &lt;código&gt;$&lt;nome&gt; e o XML é DirEnvio\&lt;Cliente&gt;$&lt;código&gt;.XML.
        /// </summary>
        public void ComporIMGXML(Clientes cliente, ref int totalErro, ref string xsign, bool gravaErro)
        {
            SortedDictionary<string, List<FileInfo>> documentos = new SortedDictionary<string, List<FileInfo>>();
            FileInfo[] imagens = new DirectoryInfo(cliente.DirEnvioImagem).GetFiles();
            Array.Sort<FileInfo>(imagens, delegate(FileInfo a, FileInfo b) { return string.CompareOrdinal(a.Name, b.Name); });
            foreach (FileInfo img in imagens)
            {
                string ext = img.Extension.ToUpper();
                if (img.Name.Contains("$") || (ext != ".JPG" && ext != ".GIF" && ext != ".PNG"))
                {
                    continue;
                }
                string codigo = Path.GetFileNameWithoutExtension(img.Name).Split('_')[0];
                if (!documentos.ContainsKey(codigo))
                {
                    documentos.Add(codigo, new List<FileInfo>());
                }
                documentos[codigo].Add(img);
            }

            foreach (KeyValuePair<string, List<FileInfo>> par in documentos)
            {
                string conteudo = "<pre>\n</pre>\n";
                try
                {
                    foreach (FileInfo img in par.Value)
                    {
                        string nome = par.Key + "$" + img.Name;
                        img.MoveTo(cliente.DirEnvioImagem + "\\" + nome);
                        conteudo += "<center><img name=\"imgRI\" src='RI/" + cliente.Chave + "/" + nome + "' width ='100%'></center><br/>";
                    }
                    GravaDocumento(cliente, "RI", par.Key, par.Key, par.Key, "IMG", "", conteudo,
                        cliente.DirEnvio + "\\" + cliente.Chave + "$" + par.Key + ".XML");
                }
                catch (Exception ex)
                {
                    totalErro += 1;
                    if (gravaErro)
                    {
                        GeraLogErro(new Documento() { servico = "RI", documento = par.Key, nomearq = par.Value[0].FullName }, 1, ex.Message, false, "R");
                    }
                }
            }
        }

        /// <summary>
        /// Leva cada PDF da pasta de PDF para a pasta de imagens como &lt;código&gt;.PDF (código = nome
        /// do arquivo). Um PDF assinado (com /ByteRange) tem o código acrescentado a xsign
        /// (";"-separado), e ComporPDFXML o grava com o formato XSIGN.
        /// </summary>
        public void ComporArqPdf(Clientes cliente, ref int totalErro, ref string xsign, bool gravaErro)
        {
            foreach (FileInfo pdf in new DirectoryInfo(cliente.DirEnvioPDF).GetFiles())
            {
                if (pdf.Extension.ToUpper() != ".PDF")
                {
                    continue;
                }
                string codigo = Path.GetFileNameWithoutExtension(pdf.Name);
                try
                {
                    bool assinado = Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(pdf.FullName)).Contains("/ByteRange");
                    pdf.CopyTo(cliente.DirEnvioImagem + "\\" + codigo + ".PDF", true);
                    pdf.Delete();
                    if (assinado)
                    {
                        xsign += codigo + ";";
                    }
                    _pdfsCompostos.Add(codigo);
                }
                catch (Exception ex)
                {
                    totalErro += 1;
                    if (gravaErro)
                    {
                        GeraLogErro(new Documento() { servico = "RP", documento = codigo, nomearq = pdf.FullName }, 1, ex.Message, false, "R");
                    }
                }
            }
        }

        /// <summary>
        /// Grava o documento RP DirEnvio\&lt;código&gt;.XML (como frmIncluirDoc) de cada PDF que
        /// ComporArqPdf trouxe; código, chave (S) e título são o nome do PDF.
        /// </summary>
        public void ComporPDFXML(Clientes cliente, ref int totalErro, ref string xsign, bool gravaErro)
        {
            ArrayList assinados = Configuracoes.ParseToArray(xsign, ";");
            foreach (string codigo in _pdfsCompostos)
            {
                try
                {
                    GravaDocumento(cliente, "RP", codigo, codigo, codigo, assinados.Contains(codigo) ? "XSIGN" : "PDF", "", "",
                        cliente.DirEnvio + "\\" + codigo + ".XML");
                }
                catch (Exception ex)
                {
                    totalErro += 1;
                    if (gravaErro)
                    {
                        GeraLogErro(new Documento() { servico = "RP", documento = codigo, nomearq = codigo + ".PDF" }, 1, ex.Message, false, "R");
                    }
                }
            }
            _pdfsCompostos.Clear();
        }

        /// <summary>
        /// PDFs da pasta EnvioAutoPath com o nome &lt;documento&gt;_&lt;nome do paciente&gt;[_&lt;chave do
        /// médico&gt;].pdf viram documentos RP do usuário cadastrado (CHAVECAD), como os de
        /// frmIncluirDocChaveCad: DirImagem\&lt;documento&gt;.PDF e DirEnvio\&lt;Cliente&gt;-&lt;documento&gt;.XML,
        /// com a chave do médico como chave adicional e, se EnvioAutoChaveCadSms = S e o paciente
        /// tem celular, DirEnvio\SMS_&lt;CDUSUCLI&gt;.XML com EnvioAutoMsgSms. Um PDF sem usuário
        /// cadastrado é registrado e vai para Arquivos_Errados.
        /// </summary>
        public void CriaDocEnvioAutoChaveCad(Clientes cliente, bool gravaErro)
        {
            ChavecadDAO dao = new ChavecadDAO();
            foreach (FileInfo pdf in new DirectoryInfo(cliente.EnvioAutoPath).GetFiles())
            {
                if (pdf.Extension.ToUpper() != ".PDF")
                {
                    continue;
                }
                string[] partes = Path.GetFileNameWithoutExtension(pdf.Name).Split('_');
                string codigo = partes[0];
                try
                {
                    Chavecad paciente = partes.Length > 1 ? dao.ObterChavecadPaciente(cliente.Chave, partes[1]) : null;
                    if (paciente == null)
                    {
                        throw new Exception("Paciente não cadastrado para o arquivo " + pdf.Name + ".");
                    }
                    string chaveMedico = "";
                    if (partes.Length > 2)
                    {
                        Chavecad medico = dao.ObterChavecadMedico(cliente.Chave, partes[2]);
                        if (medico == null)
                        {
                            throw new Exception("Médico não cadastrado para o arquivo " + pdf.Name + ".");
                        }
                        chaveMedico = medico.CdUsucli;
                    }

                    pdf.CopyTo(cliente.DirEnvioImagem + "\\" + codigo + ".PDF", true);
                    GravaDocumento(cliente, "RP", paciente.NmDadusu + " - " + codigo, paciente.CdUsucli, codigo, "PDF", chaveMedico, "",
                        cliente.DirEnvio + "\\" + cliente.Chave + "-" + codigo + ".XML");

                    if (cliente.EnvioAutoChaveCadSms == "S" && paciente.CdDadusuTelMovel.Trim() != "")
                    {
                        StringBuilder sb = new StringBuilder();
                        string arqSms = cliente.DirEnvio + "\\SMS_" + paciente.CdUsucli.ToUpper() + ".XML";
                        Configuracoes.MontaArquivo("SMS", "", "", "", "", "", "", "", "", paciente.CdDadusuTelMovel.Trim(), cliente.EnvioAutoMsgSms,
                            "O", "", null, null, null, null, "N", null, ref sb);
                        Configuracoes.GravaLaudo(arqSms, sb, arqSms);
                    }
                    pdf.Delete();
                }
                catch (Exception ex)
                {
                    if (gravaErro)
                    {
                        GeraLogErro(new Documento() { servico = "RP", documento = codigo, nomearq = pdf.FullName }, 1, ex.Message, false, "R");
                    }
                    MoveArquivoErrado(pdf.FullName);
                }
            }
        }

        /// <summary>
        /// Monta (sem operadora nem SMS, chave permanente S) e grava um documento da fila.
        /// </summary>
        private static void GravaDocumento(Clientes cliente, string servico, string titulo, string chave, string codigo,
            string formato, string chaveadic, string texto, string arquivo)
        {
            StringBuilder sb = new StringBuilder();
            Configuracoes.MontaArquivo(servico, titulo, "S", chave, "", codigo, formato, chaveadic, texto, "", "", "", "",
                "", "", null, null, cliente.FlagCripto, null, ref sb);
            Configuracoes.GravaLaudo(arquivo, sb, arquivo);
        }

        #endregion

        #region Listagem

        /// <summary>
        /// Lê o XML e preenche a linha da lista; gravaErro registra a falha (ERROS tipo R).
        /// </summary>
        public bool CarregaDocumentoXML(string arquivo, ref ListViewItem item, bool gravaErro, ref Documento doc)
        {
            return CarregaItem(arquivo, null, item, gravaErro, doc);
        }

        /// <summary>
        /// Como CarregaDocumentoXML, para um arquivo de outra extensão, lido no formato do cliente.
        /// dirImagem não é usado: o conteúdo é o mesmo S_LINE do XML.
        /// </summary>
        public bool CarregaDocumento(string arquivo, string formato, ref ListViewItem item, bool gravaErro, string dirImagem, ref Documento doc)
        {
            return CarregaItem(arquivo, formato, item, gravaErro, doc);
        }

        /// <summary>
        /// true: o documento vai para "a enviar"; false: para "a reenviar". Com LockReSend = S, um
        /// documento enviado (TRANSACOES) há menos de ReSendHour horas só pode ser reenviado.
        /// Um SMS não tem chave, senha nem código que o identifiquem e nunca é retido.
        /// </summary>
        public bool VerificaReenvio(string arquivo, bool gravaErro, Documento doc)
        {
            if (Configuracoes.BloqueiaReenvio() != "S" || doc.servico == "SMS")
            {
                return true;
            }
            IList envios = new TransacoesDAO().ObterListaTransacoesDocumento(doc);
            if (envios.Count == 0)
            {
                return true;
            }
            // A lista vem do envio mais recente para o mais antigo.
            return ((Transacoes)envios[0]).Dtenvio.AddHours(Configuracoes.PegaReSendHour()) <= DateTime.Now;
        }

        /// <summary>
        /// Colunas de frmPrincipal.Colunas_Listview; Text = "&lt;arquivo&gt;;&lt;tpusu&gt;", Tag = arquivo.
        /// </summary>
        private bool CarregaItem(string arquivo, string formato, ListViewItem item, bool gravaErro, Documento doc)
        {
            try
            {
                Le(TipoLedoc.DocumentoCompleto, arquivo, formato, doc);
            }
            catch (Exception ex)
            {
                if (gravaErro)
                {
                    GeraLogErro(doc, 1, ex.Message, false, "R");
                }
                return false;
            }

            item.Text = arquivo + ";" + doc.tpusu;
            item.Tag = arquivo;
            item.SubItems.Add(doc.servico);
            item.SubItems.Add(doc.titulo);
            item.SubItems.Add(doc.chavePrincipal);
            item.SubItems.Add(doc.senha);
            item.SubItems.Add(doc.documento);
            item.SubItems.Add(doc.chavesadicionais);
            item.SubItems.Add(doc.datafile);
            item.SubItems.Add(doc.celular == "" ? "" : doc.celular + " - " + doc.msg_sms);
            item.SubItems.Add(doc.dt_real);
            item.SubItems.Add(doc.formatacao == "XSIGN" ? "XSIGN" : Configuracoes.MontaDadosOper(doc.regans, doc.carteira, doc.numguia));
            return true;
        }

        #endregion

        #region Leitura

        public bool LeDocumentoXML(TipoLedoc tipo, string arquivo, ref Documento doc)
        {
            return Le(tipo, arquivo, null, doc);
        }

        public bool LeDocumento(TipoLedoc tipo, string arquivo, string formato, ref Documento doc)
        {
            return Le(tipo, arquivo, formato, doc);
        }

        /// <summary>
        /// Só o conteúdo do arquivo, na página de código do formato; false se não pôde ser lido.
        /// </summary>
        public bool LeDocumento(string arquivo, string formato, ref string texto)
        {
            try
            {
                texto = File.ReadAllText(arquivo, Codificacao(formato));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// "T" (DOS) é a página de código 850; os outros formatos, ISO-8859-1 como GravaLaudo grava.
        /// </summary>
        private static Encoding Codificacao(string formato)
        {
            return Encoding.GetEncoding(formato == "T" ? 850 : 28591);
        }

        /// <summary>
        /// formato null: arquivo XML (codificação da declaração); senão, texto no formato do cliente.
        /// </summary>
        private bool Le(TipoLedoc tipo, string arquivo, string formato, Documento doc)
        {
            doc.cliente = _cliente.Chave;
            doc.nomearq = arquivo;
            try
            {
                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;
                if (formato == null)
                {
                    xml.Load(arquivo);
                }
                else
                {
                    xml.LoadXml(File.ReadAllText(arquivo, Codificacao(formato)));
                }
                LeConteudo(xml.DocumentElement, doc);
                doc.datafile = File.GetLastWriteTime(arquivo).ToString(new CultureInfo("pt-BR"));
                return true;
            }
            catch (Exception) when (tipo == TipoLedoc.tlXML)
            {
                return false;
            }
        }

        /// <summary>
        /// Cada elemento que MontaArquivo escreve; os campos cifrados (chave, senha, código,
        /// OPER_*) são decifrados quando o cliente usa FlagCripto = S.
        /// </summary>
        private void LeConteudo(XmlElement raiz, Documento doc)
        {
            if (raiz == null || raiz.Name != "S_LINE")
            {
                throw new Exception("O arquivo não é um documento S_LINE.");
            }
            string chave = "";
            foreach (XmlNode no in raiz.ChildNodes)
            {
                switch (no.Name)
                {
                    case "SL_TIPO": doc.servico = no.InnerText; break;
                    case "SL_TITULO": doc.titulo = no.InnerText; break;
                    case "SL_SN": doc.tpusu = no.InnerText; break;
                    case "SL_CHAVE": chave = Decifra(no.InnerText); break;
                    case "SL_SENHA": doc.senha = Decifra(no.InnerText); break;
                    case "SL_COD_DOC": doc.documento = Decifra(no.InnerText); break;
                    case "SL_FORMATO": doc.formatacao = no.InnerText; break;
                    case "SL_CHAVE_ADICIONAL": doc.chavesadicionais = no.InnerText; break;
                    case "SL_DATA_REALIZACAO": doc.dt_real = no.InnerText; break;
                    case "SL_SMS":
                        doc.celular = no["SMS_NUM"].InnerText;
                        doc.msg_sms = no["SMS_MSG"].InnerText;
                        doc.smstipo = no["SMS_TIPO"].InnerText;
                        break;
                    case "SL_OPER": LeOperadora(no, doc); break;
                    case "SL_TEXTO":
                        // XSIGN: o texto foi gravado como XML, e assim volta.
                        doc.texto += doc.formatacao == "XSIGN" && no.HasChildNodes ? no.OuterXml : no.InnerText;
                        break;
                    default:
                        if (no.Name.StartsWith("SL_EXAME"))
                        {
                            // Inverso de Configuracoes.GeraTagSLExames.
                            doc.examesJson = JsonConvert.SerializeXmlNode(no).Replace("@NOME", "NOME").Replace("@PENDENTE", "PENDENTE");
                        }
                        else if (doc.formatacao == "XSIGN")
                        {
                            doc.texto += no.OuterXml;
                        }
                        break;
                }
            }
            doc.chaves = new ArrayList();
            doc.chaves.Add(chave);
            doc.chaves.AddRange(Configuracoes.ParseToArray(doc.chavesadicionais, ";"));
        }

        /// <summary>
        /// OPER_NUMGUIA tem o número da guia como texto e os OPER_EXAME dela como filhos.
        /// </summary>
        private void LeOperadora(XmlNode oper, Documento doc)
        {
            foreach (XmlNode no in oper.ChildNodes)
            {
                if (no.Name == "OPER_REGANS")
                {
                    doc.regans = Decifra(no.InnerText);
                }
                else if (no.Name == "OPER_NUMCARTEIRA")
                {
                    doc.carteira = Decifra(no.InnerText);
                }
                else if (no.Name == "OPER_NUMGUIA")
                {
                    string guia = "";
                    foreach (XmlNode parte in no.ChildNodes)
                    {
                        if (parte.NodeType == XmlNodeType.Text)
                        {
                            guia += parte.Value;
                        }
                    }
                    guia = Decifra(guia.Trim());
                    doc.numguia.Add(guia);
                    foreach (XmlNode exame in no.SelectNodes("OPER_EXAME"))
                    {
                        doc.exameguia.Add(new DictionaryEntry(guia, Decifra(exame.InnerText)));
                    }
                }
            }
        }

        private string Decifra(string campo)
        {
            return _cliente.FlagCripto == "S" ? Configuracoes.VerificaLinhaCripto(campo, "S") : campo;
        }

        #endregion
    }
}
