/*
 * Opens each dialog under the main window's configuration menu by clicking its menu item, fills it
 * in, confirms, and then checks where the values landed. Depending on the dialog, that is the
 * LAB01 record read back through ClientesDAO, ConectaApp's current client, Configuracoes,
 * ServicoWS or MensagemDAO. The constructor gives every test a fresh folder as AppPath and saves
 * LAB01 as the current client. Because the menu opens modal dialogs, each dialog is filled from a
 * Dialogos handler, and the Menu helper returns that Dialogos so tests can inspect the messages
 * shown.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using WelteTix;
using WelteTix.DAO;
using WelteTix.Dominio;
using WelteTix.Services;
using Xunit;

namespace Conecta.Tests
{
    /// <summary>
    /// Diálogos do menu Configurar (e F7): cada um usado pelo menu da janela principal, com os
    /// controles preenchidos e o OK pressionado.
    /// </summary>
    public class ConfiguracoesTests
    {
        /// <summary>
        /// Field initializers run before the constructor body, so _pasta is already set when the
        /// constructor assigns it to AppPath.
        /// </summary>
        private readonly string _pasta = Ambiente.Novo();

        public ConfiguracoesTests()
        {
            ConectaApp.AppPath = _pasta;
            Clientes cliente = new Clientes();
            cliente.Chave = "LAB01";
            cliente.Senha = "abc123";
            cliente.EnvioTexto = "S";
            new CommandHandler().Run(new SalvarClientes(cliente));
            // The current client is set from a fresh read of the database, so the dialogs start
            // from the stored record and not the unsaved object.
            ConectaApp.SetaClienteAtual(new ClientesDAO().ObterClientesPelaChave("LAB01"));
        }

        /// <summary>
        /// Casts the first control with this name, searching nested containers. Asking for the
        /// wrong control type throws InvalidCastException.
        /// </summary>
        private static T Controle<T>(Form form, string nome) where T : Control
        {
            return (T)form.Controls.Find(nome, true)[0];
        }

        private static void Texto(Form form, string nome, string texto)
        {
            Controle<Control>(form, nome).Text = texto;
        }

        private static void Marca(Form form, string nome, bool marcado)
        {
            Controle<CheckBox>(form, nome).Checked = marcado;
        }

        private static void Ok(Form form)
        {
            Controle<Button>(form, "btnOK").PerformClick();
        }

        /// <summary>
        /// Abre o item do menu da janela principal com esse texto e preenche o diálogo uma vez, fora
        /// do timer de Dialogos, para que ele feche as mensagens que o diálogo mostrar.
        /// </summary>
        private static Dialogos Menu(string texto, Action<Form> preenche)
        {
            // The Dialogos timer calls this handler on every tick while the dialog is open.
            // Remembering the last form in preenchido makes the fill-and-confirm actions queue
            // once per dialog instead of on every tick.
            Form preenchido = null;
            Dialogos dialogos = new Dialogos(f =>
            {
                if (f != preenchido)
                {
                    preenchido = f;
                    f.BeginInvoke(new Action(() => preenche(f)));
                }
                return true;
            });
            // Every submenu whose text matches exactly is clicked. The timer is stopped only after
            // the loop returns, so it keeps handling the dialog while the dialog is open.
            foreach (MenuItem item in frmPrincipal.GetInstance().Menu.MenuItems)
                foreach (MenuItem sub in item.MenuItems)
                    if (sub.Text == texto)
                        sub.PerformClick();
            dialogos.Dispose();
            // The Dialogos is already disposed when returned, but its Mensagens list still holds
            // every message captured.
            return dialogos;
        }

        private static Clientes Gravado()
        {
            return new ClientesDAO().ObterClientesPelaChave("LAB01");
        }

        [Fact]
        public void DiretorioDeEnvioDeTextoGravadoNoCliente()
        {
            // CreateDirectory returns the full path, which is the exact string expected both in
            // the record and in ConectaApp.DirEnvio.
            string dir = Directory.CreateDirectory(_pasta + "envio").FullName;
            Menu("Diretório de Envio de Texto", f => { Texto(f, "txtCaminho", dir); Ok(f); });

            Assert.Equal(dir, Gravado().DirEnvio);
            Assert.Equal(dir, ConectaApp.DirEnvio);
        }

        [Fact]
        public void ProxyGravadoEUsadoPeloServicoWS()
        {
            Menu("Conexão Internet", f =>
            {
                Marca(f, "chkUsaProxy", true);
                Texto(f, "txtHttp", "proxy.local");
                Texto(f, "txtPorta", "3128");
                Texto(f, "txtUsuario", "ana");
                Texto(f, "txtSenha", "segredo");
                Ok(f);
            });

            // GetProxyCredentials builds a WebProxy from the stored settings. Its host, port and
            // user name must match what was typed.
            WebProxy proxy = ServicoWS.GetProxyCredentials();
            Assert.Equal("proxy.local", proxy.Address.Host);
            Assert.Equal(3128, proxy.Address.Port);
            Assert.Equal("ana", ((NetworkCredential)proxy.Credentials).UserName);
        }

        [Fact]
        public void PortaNaoNumericaRecusada()
        {
            // The port contains a letter, so OK only shows the error and the dialog stays open.
            // Cancel then closes it, and with nothing stored GetProxyCredentials returns null.
            Dialogos dialogos = Menu("Conexão Internet", f =>
            {
                Marca(f, "chkUsaProxy", true);
                Texto(f, "txtHttp", "proxy.local");
                Texto(f, "txtPorta", "31a8");
                Ok(f);
                Controle<Button>(f, "btnCancelar").PerformClick();
            });

            Assert.Contains("A porta deve ser numérica.", dialogos.Mensagens);
            Assert.Null(ServicoWS.GetProxyCredentials());
        }

        [Fact]
        public void EmailGuardadoParaOEnvio()
        {
            Menu("Envio de Email", f =>
            {
                Texto(f, "txtEmail", "lab@exemplo.com");
                Texto(f, "txtSmtp", "smtp.exemplo.com");
                Texto(f, "txtPorta", "587");
                Ok(f);
            });

            // The e-mail settings come back as an XmlDocument whose root's first child element
            // holds the values as attributes.
            XmlElement config = (XmlElement)ConectaApp.PegaConfiguracaoEmail().DocumentElement.FirstChild;
            Assert.Equal("lab@exemplo.com", config.GetAttribute("Email"));
            Assert.Equal("smtp.exemplo.com", config.GetAttribute("Smtp"));
            Assert.Equal("587", config.GetAttribute("Porta"));
        }

        [Fact]
        public void EmailDeTesteRespondeAoRemetente()
        {
            // Port 0 lets the operating system pick a free port, read back from LocalEndpoint for
            // txtPorta. AutoriaTests.RecebeEmail receives the message on a background task.
            TcpListener tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            Task<string> recebido = Task.Run(() => AutoriaTests.RecebeEmail(tcp));
            Dialogos dialogos = Menu("Envio de Email", f =>
            {
                Texto(f, "txtEmail", "lab@exemplo.com");
                Texto(f, "txtSmtp", "127.0.0.1");
                Texto(f, "txtPorta", ((IPEndPoint)tcp.LocalEndpoint).Port.ToString());
                // The test button sends a message without saving the settings, and Cancel closes
                // the dialog afterwards.
                Controle<Button>(f, "btnTestar").PerformClick();
                Controle<Button>(f, "btnCancelar").PerformClick();
            });
            // The listener stops after the menu returns. recebido.Result then waits for the
            // receiving task and yields the raw message, which must carry the typed address as
            // Reply-To.
            tcp.Stop();

            Assert.Contains("E-mail de teste enviado para lab@exemplo.com.", dialogos.Mensagens);
            Assert.Contains("Reply-To: lab@exemplo.com", recebido.Result);
        }

        [Fact]
        public void TarefaAgendadaEDesativadaPeloHorarioDeExecucao()
        {
            Environment.SetEnvironmentVariable("TASKSCHEDULER_DIR", _pasta + "tarefas");
            // The status label's ImageIndex is expected to be 0 while a task is scheduled and 1
            // after scheduling is turned off.
            Label icone = (Label)frmPrincipal.GetInstance().Controls.Find("lbTarefa", true)[0];

            Menu("Horário de Execução", f =>
            {
                Marca(f, "chkAtivar", true);
                Texto(f, "txtHora", "07:30");
                Marca(f, "chkHabilitaJanela", false);
                Ok(f);
            });
            Assert.True(ConectaApp.TarefaAgendada());
            Assert.Equal(0, icone.ImageIndex);
            // Clearing chkHabilitaJanela is saved as "N" in the HabilitaJanela attribute of the
            // automatic-form settings.
            Assert.Equal("N", ((XmlElement)Configuracoes.PegaConfiguracaoFormAutomatico().DocumentElement.FirstChild).GetAttribute("HabilitaJanela"));

            Menu("Horário de Execução", f => { Marca(f, "chkAtivar", false); Ok(f); });
            Assert.False(ConectaApp.TarefaAgendada());
            Assert.Equal(1, icone.ImageIndex);
        }

        [Fact]
        public void HorarioDeEnvioSmsGravado()
        {
            // The start time is typed as "8:00" but expected back as "08:00", so the dialog stores
            // times in HH:mm form.
            Menu("Horário de Envio SMS", f => { Texto(f, "txtHoraInicio", "8:00"); Texto(f, "txtHoraFim", "18:30"); Ok(f); });

            Assert.Equal("08:00", Gravado().HoraInicioSms);
            Assert.Equal("18:30", Gravado().HoraFimSms);
            Assert.Equal("18:30", ConectaApp.ClienteAtual.HoraFimSms);
        }

        [Fact]
        public void HorarioInvalidoRecusado()
        {
            // An hour of 25 is refused with a message. Cancel then closes the dialog, so
            // HoraFimSms keeps its empty starting value.
            Dialogos dialogos = Menu("Horário de Envio SMS", f =>
            {
                Texto(f, "txtHoraInicio", "25:00");
                Texto(f, "txtHoraFim", "18:00");
                Ok(f);
                Controle<Button>(f, "btnCancelar").PerformClick();
            });

            Assert.Contains("Informe horários válidos (HH:mm).", dialogos.Mensagens);
            Assert.Equal("", Gravado().HoraFimSms);
        }

        [Fact]
        public void RegraDeReenvioGravada()
        {
            // frmAlterarReenvio is opened directly with ShowDialog instead of through the menu.
            // The handler fills and confirms it while the timer runs.
            using (new Dialogos(f => { Marca(f, "chkBloqueia", false); Texto(f, "txtHora", "6"); Ok(f); return true; }))
                new frmAlterarReenvio().ShowDialog();

            Assert.Equal("N", Configuracoes.BloqueiaReenvio());
            Assert.Equal(6, Configuracoes.PegaReSendHour());
        }

        [Fact]
        public void ParametrosDoSistemaGravados()
        {
            string dir = Directory.CreateDirectory(_pasta + "auto").FullName;
            Menu("Parâmetros do Sistema", f =>
            {
                Marca(f, "chkEnvioAutoChaveCad", true);
                Texto(f, "txtEnvioAutoPath", dir);
                Marca(f, "chkCopiaPdf", true);
                Texto(f, "txtCopiaPdfPath", dir);
                // The SMS type combo is set to index 1. The typed text is later found through
                // MensagemDAO under LAB01 with type "L".
                Controle<ComboBox>(f, "cboTipoSms").SelectedIndex = 1;
                Texto(f, "txtMensagem", "Seu laudo está disponível.");
                Marca(f, "chkBuscaTransacao", true);
                Ok(f);
            });

            Clientes gravado = Gravado();
            Assert.Equal("S", gravado.EnvioAutoChaveCad);
            Assert.Equal(dir, gravado.EnvioAutoPath);
            Assert.Equal("S", gravado.CopiaPdf);
            Assert.Equal("S", ConectaApp.ClienteAtual.CopiaPdf);
            Assert.Equal("Seu laudo está disponível.", new MensagemDAO().ObterMensagemPelaChave("LAB01", "L").Ds_mensagem);
            // The dialog's transaction-search box writes the global flag read by
            // Configuracoes.BuscaTransacao.
            Assert.True(Configuracoes.BuscaTransacao());
        }

        [Fact]
        public void TipoDeArquivoQuebraENomeSmsPeloMenuConfigurar()
        {
            // Three dialogs run one after another, and each saves its own field. Checking rdbTexto
            // is stored as Formato "T", and the numeric 60 is stored as the string "60".
            Menu("Tipo de Arquivo", f => { Controle<RadioButton>(f, "rdbTexto").Checked = true; Marca(f, "chkEnvioPdf", true); Ok(f); });
            Menu("Quebra de Página", f => { Controle<NumericUpDown>(f, "nudLinhas").Value = 60; Ok(f); });
            Menu("Nome do Remetente SMS", f => { Texto(f, "txtNomeSMS", "LABX"); Ok(f); });

            Clientes gravado = Gravado();
            Assert.Equal("T", gravado.Formato);
            Assert.Equal("S", gravado.EnvioPdf);
            Assert.Equal("60", gravado.LinhasPorPagina);
            Assert.Equal("LABX", gravado.NomeSMS);
        }
    }
}
