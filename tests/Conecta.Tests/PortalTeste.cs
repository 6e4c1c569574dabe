/*
 * Starts Portal.Servidor on a free loopback port with a new temporary data folder, then rewrites
 * the six SOAP URL settings so every service call in the process reaches it. Tests feed the portal
 * by writing text files under Pasta: clientes.txt, versao.txt and usuarios/<key>.txt. Dispose
 * stops the server and deletes the folder, but the URL settings are left pointing at this port
 * until another instance overwrites them.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;

namespace Conecta.Tests
{
    /// <summary>
    /// Sobe o stand-in do portal (stubs/Portal) numa porta livre, com uma pasta de dados nova, e
    /// aponta os clientes SOAP da biblioteca para ele (as seis URLs de WelteTix.Properties.Settings).
    /// </summary>
    public sealed class PortalTeste : IDisposable
    {
        /// <summary>
        /// No byte-order mark, so the first field of the first line is exactly the text written.
        /// </summary>
        private static readonly Encoding Utf8 = new UTF8Encoding(false);
        private readonly Portal.Servidor servidor;

        public PortalTeste()
        {
            // Binds port 0 to learn a free port, then releases it for the server to bind, leaving
            // a short window where another process could take it.
            TcpListener tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            Porta = ((IPEndPoint)tcp.LocalEndpoint).Port;
            tcp.Stop();

            Pasta = Path.Combine(Path.GetTempPath(), "portal-teste-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Pasta);
            servidor = new Portal.Servidor(Pasta, Porta);
            servidor.Iniciar();

            Type tipo = typeof(WelteTix.ServicoWS).Assembly.GetType("WelteTix.Properties.Settings");
            ApplicationSettingsBase def = (ApplicationSettingsBase)tipo.GetProperty("Default", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).GetValue(null, null);
            // Every service shares one host and port, told apart only by the .asmx path.
            string envio = "http://127.0.0.1:" + Porta + "/envioservidor.asmx";
            string sms = "http://127.0.0.1:" + Porta + "/EnvioSmsSline.asmx";
            def["WelteTix_localhost_envioservidor"] = envio;
            def["WelteTix_servidorsline_envioservidor"] = envio;
            def["WelteTix_resultados_envioservidor"] = envio;
            def["WelteTix_enviosms_EnvioSmsSline"] = sms;
            def["WelteTix_servidorslinesms_EnvioSmsSline"] = sms;
            def["WelteTix_localhostsms_EnvioSmsSline"] = sms;
        }

        /// <summary>Pasta de dados do portal.</summary>
        public string Pasta { get; private set; }

        public int Porta { get; private set; }

        /// <summary>Cadastra um cliente (linha de clientes.txt).</summary>
        public void Cliente(string chave, string senha, string site)
        {
            // Each call appends one semicolon-separated line, so repeated calls add clients rather
            // than replace them.
            Acrescentar("clientes.txt", chave + ";" + senha + ";" + site);
        }

        /// <summary>Grava a versão atual do programa (versao.txt).</summary>
        public void Versao(string v)
        {
            // Overwrites the file, so only the last version set is served.
            File.WriteAllText(Path.Combine(Pasta, "versao.txt"), v, Utf8);
        }

        /// <summary>Acrescenta um usuário do cliente: id_usua;cd_usucli;tp_usua;nm_dadusu;nm_dadusu_email;cd_dadusu_tel_movel;no_dadusu_regans;cd_dadusu_carteira</summary>
        public void Usuario(string chave, string linha)
        {
            Acrescentar(Path.Combine("usuarios", chave + ".txt"), linha);
        }

        private void Acrescentar(string relativo, string linha)
        {
            string arq = Path.Combine(Pasta, relativo);
            // Creates the usuarios subfolder the first time a user is added.
            Directory.CreateDirectory(Path.GetDirectoryName(arq));
            File.AppendAllText(arq, linha + Environment.NewLine, Utf8);
        }

        public void Dispose()
        {
            servidor.Parar();
            // Delete errors, such as a file still held open, are swallowed so cleanup never hides
            // a test's own result.
            try
            {
                Directory.Delete(Pasta, true);
            }
            catch (Exception)
            {
            }
        }
    }
}
