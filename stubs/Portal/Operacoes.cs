// Stand-in for the results portal's SOAP services (envioservidor and EnvioSmsSline): the
// operations. Every answer is computed from plain UTF-8 text files in the data folder, one
// record per line, fields separated by ';':
//   clientes.txt                 chave;senha;site
//   versao.txt                   current program version (e.g. 5.43)
//   usuarios/<chave>.txt         id_usua;cd_usucli;tp_usua;nm_dadusu;nm_dadusu_email;cd_dadusu_tel_movel;no_dadusu_regans;cd_dadusu_carteira
//   recebidos/<chave>/<CdLaudo>.xml, recebidos/<chave>/arquivos/<nome>
//   transacoes/<chave>.txt       yyyy-MM-dd HH:mm:ss;CdLaudo;Servico;Titulo;chave principal;tpUsu
//   sms/<chave>.txt              yyyy-MM-dd HH:mm:ss;tipo;remetente;numero;schedule;mensagem
//   respostas/<chave>.txt        id;numero;mensagem;yyyy-MM-dd HH:mm:ss
//   respostas/<chave>.controle   last reply id the client confirmed
// Session tokens (token -> client key) are kept in memory only.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace Portal
{
    public class Operacoes
    {
        private const string FormatoData = "yyyy-MM-dd HH:mm:ss";
        private static readonly Encoding Utf8 = new UTF8Encoding(false);

        private readonly string pasta;
        private readonly Dictionary<string, string> sessoes = new Dictionary<string, string>();

        public readonly Dictionary<string, Func<Pedido, Resposta>> Envio;
        public readonly Dictionary<string, Func<Pedido, Resposta>> Sms;

        public Operacoes(string pasta)
        {
            this.pasta = pasta;
            Envio = new Dictionary<string, Func<Pedido, Resposta>>
            {
                { "Autenticacao", Autenticacao },
                { "AutenticacaoParmJSON", AutenticacaoParmJSON },
                { "getVersaoConecta", GetVersaoConecta },
                { "verificarVersao", VerificarVersao },
                { "BuscaListaPacientesDoCliente", BuscaListaPacientesDoCliente },
                { "UploadFile", UploadFile },
                { "InsereLaudoResultadoAberto", InsereLaudoResultadoAberto },
                { "BuscaTransacoesDocumento", BuscaTransacoesDocumento },
            };
            Sms = new Dictionary<string, Func<Pedido, Resposta>>
            {
                { "Autenticacao", AutenticacaoSms },
                { "EnvioSmsDiretoScheduleTipoParm", EnvioSmsDiretoScheduleTipoParm },
                { "RetornaArquivoRespostaSMS", RetornaArquivoRespostaSMS },
                { "RespostaSMSAtualizaControle", RespostaSMSAtualizaControle },
            };
        }

        // ---------------- envioservidor ----------------

        private Resposta Autenticacao(Pedido pedido)
        {
            string token = pedido.Texto("strCripto");
            string[] cliente;
            string resultado = Autenticar(pedido.Texto("strCliente"), pedido.Texto("strSenha"), pedido.Texto("strSenhaAntiga"), out cliente);
            if (cliente != null)
                token = NovaSessao(cliente[0]);
            return new Resposta(resultado).Ref("strCripto", token);
        }

        private Resposta AutenticacaoParmJSON(Pedido pedido)
        {
            string token = pedido.Texto("strCripto");
            string json = pedido.Texto("parmjson");
            string[] cliente;
            string resultado = Autenticar(pedido.Texto("strCliente"), pedido.Texto("strSenha"), null, out cliente);
            if (cliente != null)
            {
                token = NovaSessao(cliente[0]);
                json = "{\"NM_SITE\":\"" + Json(cliente[2]) + "\",\"DT_SERVER\":\"" + DateTime.Now.ToString(FormatoData, CultureInfo.InvariantCulture)
                     + "\",\"MAX_SIZE_PDF\":\"10485760\",\"MAX_SIZE_IMG\":\"2097152\"}";
            }
            return new Resposta(resultado).Ref("strCripto", token).Ref("parmjson", json);
        }

        private Resposta GetVersaoConecta(Pedido pedido)
        {
            string versao = Versao();
            if (versao == null)
                return new Resposta(false).Ref("versaoAtual", pedido.Texto("versaoAtual")).Ref("strErro", Erro(3, "Versão não disponível."));
            return new Resposta(true).Ref("versaoAtual", versao).Ref("strErro", "");
        }

        private Resposta VerificarVersao(Pedido pedido)
        {
            string erro = null;
            string versao = null;
            if (ClienteDe(pedido.Texto("strCripto")) == null)
                erro = Erro(1, "Cliente não autenticado.");
            else if ((versao = Versao()) == null)
                erro = Erro(3, "Versão não disponível.");
            if (erro != null)
                return new Resposta(false).Ref("versao", pedido.Texto("versao")).Ref("strErro", erro);
            return new Resposta(true).Ref("versao", versao).Ref("strErro", "");
        }

        private Resposta BuscaListaPacientesDoCliente(Pedido pedido)
        {
            string cliente = ClienteDaChave(pedido.Texto("strCripto"), pedido.Texto("Chave"));
            if (cliente == null)
                return new Resposta(false).Ref("lista", null).Ref("Erro", Erro(1, "Cliente não autenticado."));

            string[] nomes = { "id_usua", "cd_usucli", "tp_usua", "nm_dadusu", "nm_dadusu_email", "cd_dadusu_tel_movel", "no_dadusu_regans", "cd_dadusu_carteira" };
            DataSet ds = new DataSet("Lista");
            DataTable tabela = ds.Tables.Add("Usuarios");
            tabela.Columns.Add(nomes[0], typeof(int));
            for (int i = 1; i < nomes.Length; i++)
                tabela.Columns.Add(nomes[i], typeof(string));
            foreach (string linha in Linhas(Path.Combine("usuarios", cliente + ".txt")))
            {
                string[] campos = Campos(linha, nomes.Length);
                DataRow registro = tabela.NewRow();
                int id;
                registro[0] = int.TryParse(campos[0].Trim(), out id) ? (object)id : DBNull.Value;
                for (int i = 1; i < nomes.Length; i++)
                    registro[i] = campos[i];
                tabela.Rows.Add(registro);
            }
            ds.AcceptChanges();
            return new Resposta(true).Ref("lista", ds).Ref("Erro", "");
        }

        private Resposta UploadFile(Pedido pedido)
        {
            string cliente = ClienteDe(pedido.Texto("strCripto"));
            if (cliente == null)
                return new Resposta(false).Ref("strErro", Erro(1, "Cliente não autenticado."));
            string nome = Path.GetFileName((pedido.Texto("strFileName") ?? "").Replace('\\', '/').Trim());
            if (nome.Length == 0 || nome == "." || nome == "..")
                return new Resposta(false).Ref("strErro", Erro(12, "Nome do arquivo não informado."));
            string dir = Path.Combine(pasta, "recebidos", Seguro(cliente), "arquivos");
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, nome), pedido.Bytes("objFile"));
            return new Resposta(true).Ref("strErro", "");
        }

        private Resposta InsereLaudoResultadoAberto(Pedido pedido)
        {
            string cliente = ClienteDe(pedido.Texto("Cripto"));
            string[] chaves = Claros(pedido.Lista("Chaves"));
            string senha = Claro(pedido.Texto("Senha"));
            string cdLaudo = pedido.Texto("CdLaudo");
            char tpUsu = pedido.Caractere("tpUsu");
            string texto = null;
            string erro = null;
            if (cliente == null)
                erro = Erro(1, "Cliente não autenticado.");
            else if (chaves.Length == 0 || string.IsNullOrWhiteSpace(chaves[0]))
                erro = Erro(10, "Chave não informada.");
            else if (tpUsu == 'N' && string.IsNullOrEmpty(senha))
                erro = Erro(11, "Senha não informada.");
            else if (string.IsNullOrWhiteSpace(cdLaudo))
                erro = Erro(13, "Código do documento não informado.");
            else
            {
                try
                {
                    texto = Descompactar(pedido.Bytes("textoCompress"));
                }
                catch (Exception)
                {
                    erro = Erro(14, "Texto do documento inválido.");
                }
            }
            if (erro != null)
                return new Resposta(false).Ref("Erro", erro);

            DateTime agora = DateTime.Now;
            string dir = Path.Combine(pasta, "recebidos", Seguro(cliente));
            Directory.CreateDirectory(dir);
            XmlWriterSettings cfg = new XmlWriterSettings();
            cfg.Indent = true;
            cfg.Encoding = Utf8;
            cfg.CheckCharacters = false; // o texto pode ter caracteres de controle (ex.: \f)
            cfg.NewLineHandling = NewLineHandling.Entitize;
            using (XmlWriter xml = XmlWriter.Create(Path.Combine(dir, Seguro(cdLaudo) + ".xml"), cfg))
            {
                xml.WriteStartElement("documento");
                xml.WriteElementString("Cliente", cliente);
                xml.WriteElementString("Recebido", agora.ToString(FormatoData, CultureInfo.InvariantCulture));
                xml.WriteElementString("Cripto", pedido.Texto("Cripto") ?? "");
                EscreverLista(xml, "Chaves", chaves);
                xml.WriteElementString("Senha", senha ?? "");
                foreach (string nome in new[] { "CdLaudo", "Servico", "Titulo", "Formatacao", "textoCompress", "idInst", "tamanhoArq" })
                    xml.WriteElementString(nome, pedido.Texto(nome) ?? "");
                xml.WriteElementString("tpUsu", tpUsu == '\0' ? "" : tpUsu.ToString());
                xml.WriteElementString("dtReal", pedido.Texto("dtReal") ?? "");
                xml.WriteElementString("regAns", pedido.Texto("regAns") ?? "");
                xml.WriteElementString("numCarteira", Claro(pedido.Texto("numCarteira")) ?? "");
                EscreverLista(xml, "numGuia", Claros(pedido.Lista("numGuia")));
                EscreverLista(xml, "exameGuia", pedido.Lista("exameGuia") ?? new string[0]);
                foreach (string nome in new[] { "examesJson", "laudoAberto", "tipoLA" })
                    xml.WriteElementString(nome, pedido.Texto(nome) ?? "");
                xml.WriteElementString("Texto", texto);
                xml.WriteEndElement();
            }
            Acrescentar(Path.Combine("transacoes", Seguro(cliente) + ".txt"),
                Linha(agora.ToString(FormatoData, CultureInfo.InvariantCulture), cdLaudo, pedido.Texto("Servico"), pedido.Texto("Titulo"), chaves[0],
                      tpUsu == '\0' ? "" : tpUsu.ToString()));
            return new Resposta(true).Ref("Erro", "");
        }

        private Resposta BuscaTransacoesDocumento(Pedido pedido)
        {
            string cliente = ClienteDaChave(pedido.Texto("strCripto"), pedido.Texto("Chave"));
            if (cliente == null)
                return new Resposta(false).Ref("listatradoc", null).Ref("Erro", Erro(1, "Cliente não autenticado."));
            DateTime desde = pedido.Data("Data");

            DataSet ds = new DataSet("Lista");
            DataTable tabela = ds.Tables.Add("Transacoes");
            tabela.Columns.Add("dtenvio", typeof(DateTime)).DateTimeMode = DataSetDateTime.Unspecified;
            foreach (string nome in new[] { "numdoc", "servico", "titulo", "chave", "tpusua" })
                tabela.Columns.Add(nome, typeof(string));
            foreach (string linha in Linhas(Path.Combine("transacoes", Seguro(cliente) + ".txt")))
            {
                string[] campos = Campos(linha, 6);
                DateTime data;
                if (!DateTime.TryParseExact(campos[0].Trim(), FormatoData, CultureInfo.InvariantCulture, DateTimeStyles.None, out data) || data < desde)
                    continue;
                tabela.Rows.Add(data, campos[1], campos[2], campos[3], campos[4], campos[5]);
            }
            ds.AcceptChanges();
            return new Resposta(true).Ref("listatradoc", ds).Ref("Erro", "");
        }

        // ---------------- EnvioSmsSline ----------------

        private Resposta AutenticacaoSms(Pedido pedido)
        {
            string token = pedido.Texto("cripto");
            string[] cliente;
            string resultado = Autenticar(pedido.Texto("cliente"), pedido.Texto("senha"), null, out cliente);
            if (cliente != null)
                token = NovaSessao(cliente[0]);
            return new Resposta(resultado).Ref("cripto", token);
        }

        private Resposta EnvioSmsDiretoScheduleTipoParm(Pedido pedido)
        {
            string cliente = ClienteDe(pedido.Texto("cripto"));
            string numero = (pedido.Texto("numcelular") ?? "").Trim();
            string mensagem = pedido.Texto("mensagem");
            string erro = null;
            if (cliente == null)
                erro = Erro(1, "Cliente não autenticado.");
            else if (!Regex.IsMatch(numero, "^[0-9]{10,11}$"))
                erro = Erro(20, "Número de celular inválido.");
            else if (string.IsNullOrWhiteSpace(mensagem) || mensagem.Length > 160)
                erro = Erro(21, "Mensagem inválida.");
            if (erro != null)
                return new Resposta(false).Ref("erro", erro);

            Acrescentar(Path.Combine("sms", Seguro(cliente) + ".txt"),
                Linha(DateTime.Now.ToString(FormatoData, CultureInfo.InvariantCulture), pedido.Texto("tiposms"), pedido.Texto("remetente"), numero, pedido.Texto("schedule"))
                + ";" + UmaLinha(mensagem)); // a mensagem é o último campo e pode conter ';'
            return new Resposta(true).Ref("erro", "");
        }

        private Resposta RetornaArquivoRespostaSMS(Pedido pedido)
        {
            string cliente = ClienteDe(pedido.Texto("cripto"));
            if (cliente == null)
                return new Resposta(false).Ref("lista", pedido.Texto("lista")).Ref("ultimoid", pedido.Numero("ultimoid"))
                                          .Ref("erro", Erro(1, "Cliente não autenticado."));
            long controle = Controle(cliente);
            long ultimo = controle;
            List<string> novas = new List<string>();
            foreach (string linha in Linhas(Path.Combine("respostas", Seguro(cliente) + ".txt")))
            {
                long id;
                if (!long.TryParse(Campos(linha, 1)[0].Trim(), out id) || id <= controle)
                    continue;
                novas.Add(linha);
                ultimo = Math.Max(ultimo, id);
            }
            return new Resposta(true).Ref("lista", string.Join("\r\n", novas)).Ref("ultimoid", ultimo).Ref("erro", "");
        }

        private Resposta RespostaSMSAtualizaControle(Pedido pedido)
        {
            string cliente = ClienteDe(pedido.Texto("cripto"));
            if (cliente == null)
                return new Resposta(false).Ref("erro", Erro(1, "Cliente não autenticado."));
            Directory.CreateDirectory(Path.Combine(pasta, "respostas"));
            File.WriteAllText(Path.Combine(pasta, "respostas", Seguro(cliente) + ".controle"),
                pedido.Numero("noControle").ToString(CultureInfo.InvariantCulture), Utf8);
            return new Resposta(true).Ref("erro", "");
        }

        // ---------------- clientes e sessões ----------------

        /// <summary>"ok" ou o XML de erro; cliente recebe os campos da linha de clientes.txt quando aceito.</summary>
        private string Autenticar(string chave, string senha, string senhaAntiga, out string[] cliente)
        {
            cliente = null;
            chave = Claro(chave) ?? "";
            senha = Claro(senha) ?? "";
            senhaAntiga = Claro(senhaAntiga) ?? "";
            List<string> linhas = Linhas("clientes.txt");
            for (int i = 0; i < linhas.Count && chave.Length > 0; i++)
            {
                string[] campos = Campos(linhas[i], 3);
                if (campos[0].Trim() != chave)
                    continue;
                if (senhaAntiga.Length == 0)
                {
                    if (campos[1] != senha)
                        break;
                }
                else
                {
                    // troca de senha
                    if (campos[1] != senhaAntiga)
                        break;
                    campos[1] = senha;
                    linhas[i] = string.Join(";", campos);
                    File.WriteAllText(Path.Combine(pasta, "clientes.txt"), string.Join(Environment.NewLine, linhas) + Environment.NewLine, Utf8);
                }
                campos[0] = campos[0].Trim();
                cliente = campos;
                return "ok";
            }
            return Erro(2, "Cliente ou senha inválidos.");
        }

        private string NovaSessao(string cliente)
        {
            string token = Guid.NewGuid().ToString();
            sessoes[token] = cliente;
            return token;
        }

        private string ClienteDe(string token)
        {
            string cliente;
            return token != null && sessoes.TryGetValue(token.Trim(), out cliente) ? cliente : null;
        }

        /// <summary>Cliente do token, se a chave informada (quando houver) for a dele.</summary>
        private string ClienteDaChave(string token, string chave)
        {
            string cliente = ClienteDe(token);
            chave = Claro(chave);
            if (cliente != null && !string.IsNullOrEmpty(chave) && chave.Trim() != cliente)
                return null;
            return cliente;
        }

        // ---------------- arquivos ----------------

        private string Versao()
        {
            string arq = Path.Combine(pasta, "versao.txt");
            string versao = File.Exists(arq) ? File.ReadAllText(arq, Encoding.UTF8).Trim() : "";
            return versao.Length > 0 ? versao : null;
        }

        private long Controle(string cliente)
        {
            string arq = Path.Combine(pasta, "respostas", Seguro(cliente) + ".controle");
            long controle;
            return File.Exists(arq) && long.TryParse(File.ReadAllText(arq, Encoding.UTF8).Trim(), out controle) ? controle : 0;
        }

        /// <summary>Linhas não vazias do arquivo (relativo à pasta de dados); vazio se não existir.</summary>
        private List<string> Linhas(string relativo)
        {
            List<string> linhas = new List<string>();
            string arq = Path.Combine(pasta, relativo);
            if (File.Exists(arq))
                foreach (string linha in File.ReadAllLines(arq, Encoding.UTF8))
                    if (linha.Trim().Length > 0)
                        linhas.Add(linha);
            return linhas;
        }

        private void Acrescentar(string relativo, string linha)
        {
            string arq = Path.Combine(pasta, relativo);
            Directory.CreateDirectory(Path.GetDirectoryName(arq));
            string antes = "";
            if (File.Exists(arq))
            {
                string atual = File.ReadAllText(arq, Encoding.UTF8);
                if (atual.Length > 0 && !atual.EndsWith("\n"))
                    antes = Environment.NewLine;
            }
            File.AppendAllText(arq, antes + linha + Environment.NewLine, Utf8);
        }

        /// <summary>Divide a linha em campos, completando com "" até o mínimo pedido.</summary>
        private static string[] Campos(string linha, int minimo)
        {
            string[] campos = linha.Split(';');
            if (campos.Length < minimo)
                Array.Resize(ref campos, minimo);
            for (int i = 0; i < campos.Length; i++)
                campos[i] = campos[i] ?? "";
            return campos;
        }

        /// <summary>Junta campos numa linha; ';' e quebras de linha dentro deles viram ',' e ' '.</summary>
        private static string Linha(params string[] campos)
        {
            string[] limpos = new string[campos.Length];
            for (int i = 0; i < campos.Length; i++)
                limpos[i] = UmaLinha(campos[i]).Replace(';', ',');
            return string.Join(";", limpos);
        }

        private static string UmaLinha(string texto)
        {
            return (texto ?? "").Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ');
        }

        /// <summary>Nome seguro para arquivo (sem separadores de pasta).</summary>
        private static string Seguro(string nome)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in nome.Trim())
                sb.Append(Array.IndexOf(Path.GetInvalidFileNameChars(), ch) >= 0 || ch == '/' || ch == '\\' || ch == ':' ? '_' : ch);
            string seguro = sb.ToString();
            return seguro.Length == 0 || seguro == "." || seguro == ".." ? "_" : seguro;
        }

        // ---------------- auxiliares ----------------

        private static string Erro(int cod, string msg)
        {
            return "<msgsErro><cod>" + cod + "</cod><msg>" + SecurityElement.Escape(msg) + "</msg></msgsErro>";
        }

        /// <summary>Texto decifrado pelo Cripto quando vier cifrado; senão, o próprio texto.</summary>
        private static string Claro(string texto)
        {
            if (texto == null)
                return null;
            string atual = "";
            string claro = global::Cripto.Cripto.VerificaCripto(texto, ref atual);
            return atual == "ERRO" ? texto : claro;
        }

        private static string[] Claros(string[] textos)
        {
            if (textos == null)
                return new string[0];
            string[] claros = new string[textos.Length];
            for (int i = 0; i < textos.Length; i++)
                claros[i] = Claro(textos[i]) ?? "";
            return claros;
        }

        private static void EscreverLista(XmlWriter xml, string nome, string[] itens)
        {
            xml.WriteStartElement(nome);
            foreach (string item in itens)
                xml.WriteElementString("string", item ?? "");
            xml.WriteEndElement();
        }

        private static string Descompactar(byte[] dados)
        {
            if (dados.Length == 0)
                return "";
            using (GZipStream gz = new GZipStream(new MemoryStream(dados), CompressionMode.Decompress))
            using (StreamReader sr = new StreamReader(gz, Encoding.UTF8))
                return sr.ReadToEnd();
        }

        private static string Json(string texto)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in texto ?? "")
            {
                if (ch == '"' || ch == '\\')
                    sb.Append('\\').Append(ch);
                else if (ch < ' ')
                    sb.Append("\\u").Append(((int)ch).ToString("x4"));
                else
                    sb.Append(ch);
            }
            return sb.ToString();
        }
    }
}
