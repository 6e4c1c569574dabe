// Stand-in for the results portal's SOAP services (envioservidor and EnvioSmsSline), which these
// machines cannot reach. An HttpListener answers SOAP 1.1 (document/literal, wrapped) at
// /envioservidor.asmx and /EnvioSmsSline.asmx and serves <data>/update/<name> at GET /update/<name>.
// All data is kept in plain UTF-8 text files under the data folder (one record per line, fields
// separated by ';'; see Operacoes.cs); only the session tokens live in memory.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace Portal
{
    public class Servidor
    {
        public const string NsEnvio = "http://localhost/bancoresultados/EnvioServidor/Envio";
        public const string NsSms = "http://www.resultados.com.br/";
        private const string NsSoap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly Encoding Utf8 = new UTF8Encoding(false);

        private readonly int porta;
        private readonly Operacoes operacoes;
        private HttpListener ouvinte;
        private Thread laco;

        public Servidor(string pastaDados, int porta)
        {
            Pasta = Path.GetFullPath(pastaDados);
            Directory.CreateDirectory(Pasta);
            this.porta = porta;
            operacoes = new Operacoes(Pasta);
        }

        /// <summary>Pasta de dados (caminho completo).</summary>
        public string Pasta { get; private set; }

        public void Iniciar()
        {
            ouvinte = new HttpListener();
            ouvinte.Prefixes.Add("http://127.0.0.1:" + porta + "/");
            ouvinte.Start();
            laco = new Thread(Escutar);
            laco.IsBackground = true;
            laco.Start();
        }

        public void Parar()
        {
            if (ouvinte == null)
                return;
            try
            {
                ouvinte.Stop();
                ouvinte.Close();
            }
            catch (ObjectDisposedException)
            {
            }
            ouvinte = null;
        }

        private void Escutar()
        {
            HttpListener ouvinteAtual = ouvinte;
            while (ouvinteAtual != null && ouvinteAtual.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = ouvinteAtual.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Atender(ctx));
            }
        }

        private void Atender(HttpListenerContext ctx)
        {
            try
            {
                string caminho = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath);
                string metodo = ctx.Request.HttpMethod;
                if (metodo == "GET" && caminho.StartsWith("/update/", StringComparison.OrdinalIgnoreCase))
                    ServirArquivo(ctx, caminho.Substring("/update/".Length));
                else if (metodo == "POST" && caminho.Equals("/envioservidor.asmx", StringComparison.OrdinalIgnoreCase))
                    Soap(ctx, NsEnvio, operacoes.Envio);
                else if (metodo == "POST" && caminho.Equals("/EnvioSmsSline.asmx", StringComparison.OrdinalIgnoreCase))
                    Soap(ctx, NsSms, operacoes.Sms);
                else
                    Enviar(ctx, 404, "text/plain; charset=utf-8", Utf8.GetBytes("Não encontrado."));
            }
            catch (Exception ex)
            {
                try
                {
                    Enviar(ctx, 500, "text/plain; charset=utf-8", Utf8.GetBytes(ex.Message));
                }
                catch (Exception)
                {
                }
            }
        }

        private void ServirArquivo(HttpListenerContext ctx, string nome)
        {
            string raiz = Path.GetFullPath(Path.Combine(Pasta, "update")) + Path.DirectorySeparatorChar;
            string arquivo = Path.GetFullPath(Path.Combine(raiz, nome.Replace('\\', '/')));
            if (!arquivo.StartsWith(raiz, StringComparison.Ordinal) || !File.Exists(arquivo))
            {
                Enviar(ctx, 404, "text/plain; charset=utf-8", Utf8.GetBytes("Arquivo não encontrado."));
                return;
            }
            string tipo = arquivo.EndsWith(".xml", StringComparison.OrdinalIgnoreCase) ? "text/xml" : "application/octet-stream";
            Enviar(ctx, 200, tipo, File.ReadAllBytes(arquivo));
        }

        private void Soap(HttpListenerContext ctx, string ns, Dictionary<string, Func<Pedido, Resposta>> tabela)
        {
            XmlElement op;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.PreserveWhitespace = true;
                doc.XmlResolver = null;
                doc.Load(ctx.Request.InputStream);
                op = PrimeiroFilho(PrimeiroFilho(doc.DocumentElement, "Body"), null);
            }
            catch (Exception ex)
            {
                Falha(ctx, "soap:Client", "Pedido SOAP inválido: " + ex.Message);
                return;
            }

            // Operação: pelo cabeçalho SOAPAction ("ns/Operacao") ou pelo elemento no Body.
            string acao = (ctx.Request.Headers["SOAPAction"] ?? "").Trim().Trim('"');
            string nome = acao.Length > 0 ? acao.Substring(acao.LastIndexOf('/') + 1) : (op != null ? op.LocalName : "");
            Func<Pedido, Resposta> funcao;
            if (op == null || !tabela.TryGetValue(nome, out funcao))
            {
                Falha(ctx, "soap:Client", "Operação desconhecida: " + nome);
                return;
            }

            Resposta resp;
            try
            {
                lock (operacoes)
                    resp = funcao(new Pedido(op));
            }
            catch (Exception ex)
            {
                Falha(ctx, "soap:Server", ex.Message);
                return;
            }

            Enviar(ctx, 200, "text/xml; charset=utf-8", Envelope(xml =>
            {
                xml.WriteStartElement(nome + "Response", ns);
                Escrever(xml, nome + "Result", resp.Resultado, ns);
                foreach (KeyValuePair<string, object> campo in resp.Refs)
                    Escrever(xml, campo.Key, campo.Value, ns);
                xml.WriteEndElement();
            }));
        }

        private static void Escrever(XmlWriter xml, string nome, object valor, string ns)
        {
            if (valor == null)
                return; // nulo: elemento omitido, o cliente recebe null
            xml.WriteStartElement(nome, ns);
            DataSet ds = valor as DataSet;
            if (ds != null)
            {
                ds.WriteXmlSchema(xml);
                ds.WriteXml(xml, XmlWriteMode.DiffGram);
            }
            else if (valor is bool)
                xml.WriteString((bool)valor ? "true" : "false");
            else if (valor is long)
                xml.WriteString(XmlConvert.ToString((long)valor));
            else if (valor is int)
                xml.WriteString(XmlConvert.ToString((int)valor));
            else
                xml.WriteString(valor.ToString());
            xml.WriteEndElement();
        }

        private static void Falha(HttpListenerContext ctx, string codigo, string texto)
        {
            Enviar(ctx, 500, "text/xml; charset=utf-8", Envelope(xml =>
            {
                xml.WriteStartElement("soap", "Fault", NsSoap);
                xml.WriteElementString("faultcode", codigo);
                xml.WriteElementString("faultstring", texto);
                xml.WriteElementString("detail", "");
                xml.WriteEndElement();
            }));
        }

        private static byte[] Envelope(Action<XmlWriter> corpo)
        {
            XmlWriterSettings cfg = new XmlWriterSettings();
            cfg.Encoding = Utf8;
            cfg.NewLineHandling = NewLineHandling.Entitize; // preserva \r\n nos textos
            using (MemoryStream ms = new MemoryStream())
            {
                using (XmlWriter xml = XmlWriter.Create(ms, cfg))
                {
                    xml.WriteStartDocument();
                    xml.WriteStartElement("soap", "Envelope", NsSoap);
                    xml.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                    xml.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                    xml.WriteStartElement("soap", "Body", NsSoap);
                    corpo(xml);
                    xml.WriteEndElement();
                    xml.WriteEndElement();
                    xml.WriteEndDocument();
                }
                return ms.ToArray();
            }
        }

        private static void Enviar(HttpListenerContext ctx, int status, string tipo, byte[] dados)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = tipo;
            ctx.Response.ContentLength64 = dados.Length;
            ctx.Response.OutputStream.Write(dados, 0, dados.Length);
            ctx.Response.OutputStream.Close();
        }

        /// <summary>Primeiro elemento filho (com o nome local dado, ou qualquer um se nulo).</summary>
        internal static XmlElement PrimeiroFilho(XmlNode pai, string nomeLocal)
        {
            if (pai == null)
                return null;
            foreach (XmlNode no in pai.ChildNodes)
            {
                XmlElement elemento = no as XmlElement;
                if (elemento != null && (nomeLocal == null || elemento.LocalName == nomeLocal))
                    return elemento;
            }
            return null;
        }
    }

    /// <summary>Parâmetros de uma operação (os filhos do elemento da operação no soap:Body).</summary>
    public class Pedido
    {
        private readonly XmlElement op;

        public Pedido(XmlElement op)
        {
            this.op = op;
        }

        private XmlElement Elemento(string nome)
        {
            XmlElement elemento = Servidor.PrimeiroFilho(op, nome);
            if (elemento == null || elemento.GetAttribute("nil", "http://www.w3.org/2001/XMLSchema-instance") == "true")
                return null;
            return elemento;
        }

        public string Texto(string nome)
        {
            XmlElement elemento = Elemento(nome);
            return elemento == null ? null : elemento.InnerText;
        }

        public string[] Lista(string nome)
        {
            XmlElement elemento = Elemento(nome);
            if (elemento == null)
                return null;
            List<string> itens = new List<string>();
            foreach (XmlNode no in elemento.ChildNodes)
            {
                XmlElement item = no as XmlElement;
                if (item != null)
                    itens.Add(item.GetAttribute("nil", "http://www.w3.org/2001/XMLSchema-instance") == "true" ? null : item.InnerText);
            }
            return itens.ToArray();
        }

        public byte[] Bytes(string nome)
        {
            string texto = Texto(nome);
            return string.IsNullOrWhiteSpace(texto) ? new byte[0] : Convert.FromBase64String(texto.Trim());
        }

        public long Numero(string nome)
        {
            string texto = Texto(nome);
            return string.IsNullOrWhiteSpace(texto) ? 0 : XmlConvert.ToInt64(texto.Trim());
        }

        /// <summary>char chega como o seu valor inteiro.</summary>
        public char Caractere(string nome)
        {
            return (char)Numero(nome);
        }

        public DateTime Data(string nome)
        {
            string texto = Texto(nome);
            return string.IsNullOrWhiteSpace(texto) ? DateTime.MinValue : XmlConvert.ToDateTime(texto.Trim(), XmlDateTimeSerializationMode.Local);
        }
    }

    /// <summary>Resultado da operação e os parâmetros ref devolvidos, na ordem do proxy.</summary>
    public class Resposta
    {
        public readonly object Resultado;
        public readonly List<KeyValuePair<string, object>> Refs = new List<KeyValuePair<string, object>>();

        public Resposta(object resultado)
        {
            Resultado = resultado;
        }

        public Resposta Ref(string nome, object valor)
        {
            Refs.Add(new KeyValuePair<string, object>(nome, valor));
            return this;
        }
    }
}
