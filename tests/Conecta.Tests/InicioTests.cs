/*
 * Exercises the program's startup and main-screen flows through its real forms and services:
 * client registration and login, the auto-update check and its proxy error, registered-form
 * lookup, fetching portal users into chavecad, date sorting in the main list and the report of
 * checked rows. xUnit builds a new instance per test, so the constructor gives each test its own
 * application folder for the data the DAOs write. Messages shown during a test are read back from
 * Dialogos.Mensagens in display order, and PortalTeste serves the portal locally. Several tests
 * share the single frmPrincipal.GetInstance(), so they clear listView1 before and after using it.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WelteTix;
using WelteTix.DAO;
using WelteTix.Dominio;
using WelteTix.Services;
using Xunit;

namespace Conecta.Tests
{
    public class InicioTests
    {
        /// <summary>
        /// Joined to file names below by plain concatenation, such as _pasta + "envio", so those
        /// names land inside the folder only when the value ends with a directory separator.
        /// </summary>
        private readonly string _pasta = Ambiente.Novo();

        public InicioTests()
        {
            // Must run before any DAO, form or ConectaApp call in a test, since they resolve their
            // files from AppPath.
            ConectaApp.AppPath = _pasta;
        }

        /// <summary>
        /// Find searches nested controls, and [0] takes the first match, so a misspelled name
        /// throws IndexOutOfRangeException instead of returning null.
        /// </summary>
        private static void Preenche(Form form, string controle, string texto)
        {
            form.Controls.Find(controle, true)[0].Text = texto;
        }

        /// <summary>
        /// PerformClick runs the Click handlers synchronously, so the next assertion already sees
        /// their effects, but it does nothing on a button that cannot be selected, which is why
        /// forms are shown first.
        /// </summary>
        private static void Clica(Form form, string botao)
        {
            ((Button)form.Controls.Find(botao, true)[0]).PerformClick();
        }

        /// <summary>
        /// Saves a local client directly through the command handler, without the form or the
        /// portal, so a test starts from known rows; DirEnvio and EnvioTexto get fixed values.
        /// </summary>
        private static Clientes Cadastrado(string chave, string senha)
        {
            Clientes cliente = new Clientes();
            cliente.Chave = chave;
            cliente.Senha = senha;
            cliente.DirEnvio = "/tmp";
            cliente.EnvioTexto = "S";
            new CommandHandler().Run(new SalvarClientes(cliente));
            return cliente;
        }

        [Fact]
        public void CadastroRecusaChaveInvalidaEAceitaAutenticadaNoPortal()
        {
            // Folder typed into the dialog that registration opens; the last assertions check it
            // became the new client's DirEnvio.
            string envio = Directory.CreateDirectory(_pasta + "envio").FullName;
            // A pre-existing client makes the list count exactly 1 before registering and, set as
            // current, lets the end check that registering LAB01 does not switch the current
            // client.
            Clientes atual = Cadastrado("LAB00", "abc000");
            ConectaApp.SetaClienteAtual(atual);
            using (PortalTeste portal = new PortalTeste())
            using (Dialogos dialogos = new Dialogos(f =>
            {
                // Each dialog handed to this callback gets the send folder typed in and is
                // confirmed with btnOK.
                Preenche(f, "txtCaminho", envio);
                Clica(f, "btnOK");
                return true;
            }))
            {
                // Only the portal knows LAB01, so the remote check decides whether each attempt
                // below succeeds.
                portal.Cliente("LAB01", "abc123", "lab");
                frmCadastro cadastro = new frmCadastro();
                cadastro.Show();
                // A key with a space is refused locally with a letters-only message, and Single
                // proves nothing new was saved, leaving only LAB00.
                Preenche(cadastro, "txtChave", "LAB 01");
                Preenche(cadastro, "txtSenha", "abc123");
                Clica(cadastro, "btnOK");
                Assert.Contains("apenas letras", dialogos.Mensagens[0]);
                Assert.Single(new ClientesDAO().ObterListaDeClientes(""));

                // A valid key with the wrong password is refused by the portal, producing the
                // second message.
                Preenche(cadastro, "txtChave", "LAB01");
                Preenche(cadastro, "txtSenha", "xyz999");
                Clica(cadastro, "btnOK");
                Assert.Contains("Cliente ou senha inválidos", dialogos.Mensagens[1]);

                // With the right password registration completes: closeQuery stays false and the
                // client is saved with the dialog's folder.
                Preenche(cadastro, "txtSenha", "abc123");
                Clica(cadastro, "btnOK");
                Assert.False(cadastro.closeQuery);
                Clientes salvo = new ClientesDAO().ObterClientesPelaChave("LAB01");
                Assert.Equal(envio, salvo.DirEnvio);
                Assert.Same(atual, ConectaApp.ClienteAtual);
            }
        }

        [Fact]
        public void AutenticacaoConfereASenhaDoCliente()
        {
            // Two local clients fill the combo box; typing LAB01's password while LAB02 is
            // selected must fail, proving the password is checked against the selected client.
            Cadastrado("LAB01", "abc123");
            Cadastrado("LAB02", "def456");
            using (Dialogos dialogos = new Dialogos())
            {
                frmAutenticacao login = new frmAutenticacao();
                login.Show();
                ((ComboBox)login.Controls.Find("cbxCliente", true)[0]).SelectedItem = "LAB02";
                Preenche(login, "txtSenha", "abc123");
                Clica(login, "btnOK");
                Assert.False(login.Autenticado);
                Assert.Equal("Senha inválida.", dialogos.Mensagens[0]);

                // Success sets Autenticado, makes LAB02 current and enables the main form's
                // switch-client menu.
                Preenche(login, "txtSenha", "def456");
                Clica(login, "btnOK");
                Assert.True(login.Autenticado);
                Assert.Equal("LAB02", ConectaApp.ClienteAtual.Chave);
                Assert.True(frmPrincipal.GetInstance().menuAlternarCliente.Enabled);
            }
        }

        [Fact]
        public void AtualizacaoSoQuandoOPortalTemVersaoMaior()
        {
            // The update URL is read from this file beside the test binaries; its text is kept in
            // original and restored in finally because the folder is shared by every test.
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SLineAutoupdater.xml");
            // The update downloads into the base folder, so this file existing is the sign that an
            // update ran.
            string novo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LEIAME.txt");
            string original = File.ReadAllText(config);
            using (PortalTeste portal = new PortalTeste())
            {
                Directory.CreateDirectory(Path.Combine(portal.Pasta, "update"));
                // The update list names one file, which is served from the same /update/ path as
                // the list.
                File.WriteAllText(Path.Combine(portal.Pasta, "update", "UpdateList.xml"), "<UpdateList><File Name=\"LEIAME.txt\"/></UpdateList>");
                File.WriteAllText(Path.Combine(portal.Pasta, "update", "LEIAME.txt"), "versao nova");
                File.WriteAllText(config, "<AutoUpdater><Url>http://127.0.0.1:" + portal.Porta + "/update/</Url></AutoUpdater>");
                try
                {
                    // No download at 5.42 but one at 5.43 means the running program's version is
                    // at least 5.42 and below 5.43, and that an equal or lower portal version is
                    // ignored.
                    portal.Versao("5.42");
                    ConectaApp.VerificarAutoUpdate();
                    Assert.False(File.Exists(novo));

                    portal.Versao("5.43");
                    ConectaApp.VerificarAutoUpdate();
                    Assert.Equal("versao nova", File.ReadAllText(novo));
                }
                finally
                {
                    File.WriteAllText(config, original);
                    File.Delete(novo);
                }
            }
        }

        [Fact]
        public void AtualizacaoPorProxyQuePedeAutenticacaoDizOMotivo()
        {
            // Port 0 lets the system pick a free loopback port; the thread below answers every
            // connection with 407.
            TcpListener proxy = new TcpListener(IPAddress.Loopback, 0);
            proxy.Start();
            Thread respostas = new Thread(() =>
            {
                try
                {
                    // Loops until proxy.Stop() in finally makes AcceptTcpClient throw, which the
                    // empty catch turns into the end of the thread.
                    while (true)
                        using (TcpClient conexao = proxy.AcceptTcpClient())
                        using (NetworkStream rede = conexao.GetStream())
                        {
                            // One read of up to 64 KiB consumes the request before replying; its
                            // content is never inspected.
                            rede.Read(new byte[65536], 0, 65536);
                            // Content-Length 0 and Connection: close let the client treat the 407
                            // as a complete response.
                            byte[] resposta = Encoding.ASCII.GetBytes("HTTP/1.1 407 Proxy Authentication Required\r\n" +
                                "Proxy-Authenticate: Basic realm=\"proxy\"\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                            rede.Write(resposta, 0, resposta.Length);
                        }
                }
                catch (Exception)
                {
                }
            });
            // A background thread cannot keep the test process alive if it is still blocked in
            // accept.
            respostas.IsBackground = true;
            respostas.Start();
            // O portal pelo endereço de fora (o padrão), que só o proxy alcança.
            Type tipo = typeof(ServicoWS).Assembly.GetType("WelteTix.Properties.Settings");
            // The settings class is reached through reflection, with the same lookup PortalTeste
            // uses.
            ApplicationSettingsBase def = (ApplicationSettingsBase)tipo.GetProperty("Default", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).GetValue(null, null);
            // Kept so finally can restore the address for later tests.
            object endereco = def["WelteTix_resultados_envioservidor"];
            def["WelteTix_resultados_envioservidor"] = "https://portal.exemplo/envioservidor/envioservidor.asmx";
            // Proxy settings in the application folder with blank user and password and no
            // integrated Windows login, so the 407 challenge can never be met.
            File.WriteAllText(_pasta + "Conecta.proxy.xml", "<ProxySettings><Configuracao UsaProxy=\"S\" IntegradaWindows=\"N\" HTTP=\"127.0.0.1\" Porta=\"" +
                ((IPEndPoint)proxy.LocalEndpoint).Port + "\" Usuario=\"\" Senha=\"\"/></ProxySettings>");
            try
            {
                // A mesma verificação de InicializaAplicacao, que segue para o login.
                Exception erro = Assert.Throws<Exception>(() => ConectaApp.VerificarAutoUpdate());
                // Lower-casing makes the check case-insensitive, and the message is passed as the
                // failure text so a mismatch shows what was actually thrown.
                Assert.True(erro.Message.ToLower().Contains("proxy authentication required"), erro.Message);
            }
            finally
            {
                def["WelteTix_resultados_envioservidor"] = endereco;
                proxy.Stop();
            }
        }

        [Fact]
        public void FormularioRegistradoEncontradoPeloNome()
        {
            // FindItem only reports that the name is present, while Get must return the very
            // instance added, not a new form.
            frmPrincipal principal = frmPrincipal.GetInstance();
            ConectaApp.Forms.Add(principal);
            Assert.True(ConectaApp.Forms.FindItem("frmPrincipal"));
            Assert.Same(principal, ConectaApp.Forms.Get("frmPrincipal"));
        }

        [Fact]
        public void UsuariosDoPortalGravadosEmChavecad()
        {
            // The local client must match the portal's LAB01 credentials for AtualizaChaveCad to
            // authenticate.
            Clientes cliente = Cadastrado("LAB01", "abc123");
            using (PortalTeste portal = new PortalTeste())
            {
                portal.Cliente("LAB01", "abc123", "lab");
                // Fields follow the order documented on PortalTeste.Usuario; one user has type P
                // and the other type M.
                portal.Usuario("LAB01", "1;PAC001;P;MARIA DA SILVA;maria@exemplo.com;11987654321;;");
                portal.Usuario("LAB01", "2;MED001;M;DR JOAO;;;;");
                new Comunicador("", cliente).AtualizaChaveCad();
            }
            // After the update ObterListaDeChavecad(0) holds exactly one row, the medic query
            // returns MED001 first, and DataUltChaveCad carries today's date.
            Assert.Single(new ChavecadDAO().ObterListaDeChavecad(0));
            Assert.Equal("MED001", ((Chavecad)new ChavecadDAO().ObterDadosDaChavecadMedico()[0]).CdUsucli);
            Assert.Equal(DateTime.Today, new ClientesDAO().ObterClientesPelaChave("LAB01").DataUltChaveCad.Date);

            // LAB02 exists only locally, and the new portal has a fresh data folder, so the
            // portal's rejection surfaces as the exception message.
            Clientes errado = Cadastrado("LAB02", "def456");
            using (PortalTeste portal = new PortalTeste())
            {
                Exception erro = Assert.Throws<Exception>(() => new Comunicador("", errado).AtualizaChaveCad());
                Assert.Equal("Cliente ou senha inválidos.", erro.Message);
            }
        }

        /// <summary>
        /// Builds a row with empty main text and subitems 1 to 10, putting the key in SubItems[3]
        /// and the date in SubItems[7], the indexes read by the tests.
        /// </summary>
        private static ListViewItem Linha(string chave, string data)
        {
            ListViewItem item = new ListViewItem("");
            for (int i = 1; i <= 10; i++)
                item.SubItems.Add(i == 3 ? chave : i == 7 ? data : "x");
            return item;
        }

        [Fact]
        public void OrdenacaoDaColunaDataPorData()
        {
            ListView lista = frmPrincipal.GetInstance().listView1;
            // Reading Handle creates the native list so Sort reorders the items actually shown.
            IntPtr handle = lista.Handle;
            lista.Items.Clear();
            // Dates are day/month/year: A is 5 Jan 2027, B 20 Dec 2026 and C 10 Feb 2026, so
            // ascending by date gives C B A, while a text sort would give A C B ("05" < "10" <
            // "20").
            lista.Items.Add(Linha("A", "05/01/2027"));
            lista.Items.Add(Linha("B", "20/12/2026"));
            lista.Items.Add(Linha("C", "10/02/2026"));
            ListViewColumnSorter ordem = frmPrincipal.GetInstance().lvwColumnSorter;
            ordem.SortColumn = 7;
            ordem.SortDataType = ListViewColumnSorter.ColumnDataType.LCDate;
            ordem.Order = SortOrder.Ascending;
            lista.Sort();
            Assert.Equal("C B A", lista.Items[0].SubItems[3].Text + " " + lista.Items[1].SubItems[3].Text + " " + lista.Items[2].SubItems[3].Text);
            ordem.Order = SortOrder.Descending;
            lista.Sort();
            Assert.Equal("A", lista.Items[0].SubItems[3].Text);
            // Resets the order and empties the shared list so later tests see the main form as
            // before.
            ordem.Order = SortOrder.None;
            lista.Items.Clear();
        }

        [Fact]
        public void RelatorioDaListaTemSoAsLinhasMarcadas()
        {
            string log = _pasta + "navegador.log";
            // The program launched for the report finds its log path in this variable, and putting
            // the bin folder first on PATH makes it resolve before any system browser.
            Environment.SetEnvironmentVariable("CONECTA_BROWSER_LOG", log);
            string bin = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/bin"));
            Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            ListView lista = frmPrincipal.GetInstance().listView1;
            lista.Items.Clear();
            lista.Tag = "";
            // Only the checked row should reach the report.
            lista.Items.Add(Linha("PAC001", "05/01/2027")).Checked = true;
            lista.Items.Add(Linha("PAC002", "05/01/2027")).Checked = false;

            using (new Dialogos())
                ConectaApp.AbreRelatorio();
            // The log may be written after AbreRelatorio returns, so this polls up to 50 times at
            // 100 ms, about 5 s.
            for (int i = 0; i < 50 && !File.Exists(log); i++)
                System.Threading.Thread.Sleep(100);

            // The third space-separated field of the log line is taken as the path of the
            // generated HTML.
            string html = File.ReadAllText(File.ReadAllText(log).Trim().Split(' ')[2]);
            Assert.Contains("PAC001", html);
            Assert.DoesNotContain("PAC002", html);
            Assert.Contains("Relatorio de Documentos a Enviar", html);
            lista.Items.Clear();
        }
    }
}
