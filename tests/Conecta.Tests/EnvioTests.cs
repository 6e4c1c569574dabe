/*
 * Runs the document-sending path end to end through the main window. Documents are built with
 * Configuracoes.MontaArquivo and GravaLaudo into the client's send folder, then listed and checked
 * in frmPrincipal. They are sent through the send-documents menu item while a PortalTeste instance
 * records what arrives. Every test gets a fresh folder, a LAB01 client with send and image
 * folders, and a portal that knows that client, which Dispose releases afterwards. Assertions look
 * at the portal's folders, the queue left on disk, the transaction and error tables, and the
 * messages Dialogos captured.
 */
using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WelteTix;
using WelteTix.DAO;
using WelteTix.Dominio;
using WelteTix.Services;
using Xunit;

namespace Conecta.Tests
{
    public class EnvioTests : IDisposable
    {
        private readonly string _pasta = Ambiente.Novo();
        private readonly Clientes _cliente = new Clientes();
        private readonly PortalTeste _portal = new PortalTeste();
        /// <summary>
        /// Counts the documents written so far, so each new one gets a later write time than the
        /// previous one.
        /// </summary>
        private int _escritos;

        public EnvioTests()
        {
            _cliente.Chave = "LAB01";
            _cliente.Senha = "abc123";
            _cliente.DirEnvio = Directory.CreateDirectory(_pasta + "envio").FullName;
            _cliente.DirEnvioImagem = Directory.CreateDirectory(_pasta + "imagem").FullName;
            _cliente.FlagCripto = "N";
            _cliente.Formato = "H";
            new CommandHandler().Run(new SalvarClientes(_cliente));
            ConectaApp.AppPath = _pasta;
            ConectaApp.SetaClienteAtual(_cliente);
            // The portal's record for LAB01 carries the site "lab01.example". The first test
            // expects that site copied into the local client after a send.
            _portal.Cliente("LAB01", "abc123", "lab01.example");
        }

        public void Dispose()
        {
            _portal.Dispose();
        }

        private string Documento(string nome, string servico, string chave, string celular, string msg)
        {
            StringBuilder sb = new StringBuilder();
            // The SMS type is "L" only when a cell number is given. Documents without a number
            // pass an empty type.
            Configuracoes.MontaArquivo(servico, "Título " + nome, "S", chave, "", nome, "HTML", "", "texto " + nome, celular, msg,
                celular == "" ? "" : "L", "", "", "", new ArrayList(), null, "N", null, ref sb);
            string arquivo = Path.Combine(_cliente.DirEnvio, nome + ".XML");
            Configuracoes.GravaLaudo(arquivo, sb, arquivo);
            // A fila é listada na ordem em que os documentos foram escritos.
            File.SetLastWriteTime(arquivo, DateTime.Now.AddMinutes(++_escritos - 60));
            // Only RP documents get a companion PDF in the image folder, with the same base name
            // as the XML.
            if (servico == "RP")
                File.WriteAllText(Path.Combine(_cliente.DirEnvioImagem, nome + ".PDF"), "%PDF-1.4 " + nome);
            return arquivo;
        }

        /// <summary>
        /// Lista e marca a fila, e escolhe Rotinas > Enviar Documentos; fecha o frmEnvio quando o
        /// envio termina. Devolve as mensagens mostradas.
        /// </summary>
        private static Dialogos Envia()
        {
            frmPrincipal principal = frmPrincipal.GetInstance();
            // CarregaDocumentos rereads the send folder into listView1. Every item is then checked
            // so the whole queue is sent.
            principal.CarregaDocumentos(new frmWait());
            foreach (ListViewItem item in principal.listView1.Items)
                item.Checked = true;
            Dialogos dialogos = new Dialogos(f =>
            {
                // frmEnvio is closed only once btnFechar is enabled, which marks the end of the
                // send. Closing through BeginInvoke runs after the timer tick returns.
                if (f is frmEnvio && f.Controls.Find("btnFechar", true)[0].Enabled)
                    f.BeginInvoke(new MethodInvoker(f.Close));
                return true;
            });
            Menu("&Enviar Documentos");
            dialogos.Dispose();
            return dialogos;
        }

        /// <summary>
        /// Walks the main menu the same way as in ConfiguracoesTests. The caller supplies any
        /// Dialogos it needs.
        /// </summary>
        private static void Menu(string texto)
        {
            foreach (MenuItem item in frmPrincipal.GetInstance().Menu.MenuItems)
                foreach (MenuItem sub in item.MenuItems)
                    if (sub.Text == texto)
                        sub.PerformClick();
        }

        [Fact]
        public void EnviaODocumentoERegistraOEnvio()
        {
            string arquivo = Documento("OS1", "RP", "PAC01", "", "");

            Envia();

            // After a successful send, the XML and its PDF are gone locally and the list is empty.
            // The portal holds both files under recebidos/LAB01.
            Assert.False(File.Exists(arquivo));
            Assert.False(File.Exists(Path.Combine(_cliente.DirEnvioImagem, "OS1.PDF")));
            Assert.Empty(frmPrincipal.GetInstance().listView1.Items);
            Assert.Contains("<Texto>texto OS1</Texto>", File.ReadAllText(Path.Combine(_portal.Pasta, "recebidos/LAB01/OS1.xml")));
            Assert.Equal("%PDF-1.4 OS1", File.ReadAllText(Path.Combine(_portal.Pasta, "recebidos/LAB01/arquivos/OS1.PDF")));
            Transacoes transacao = (Transacoes)new TransacoesDAO().ObterListaTransacoesPeriodo("LAB01", DateTime.MinValue, DateTime.Now, "")[0];
            Assert.Equal(new[] { "OS1.XML", "RP", "PAC01", "OS1" }, new[] { transacao.Arquivo, transacao.Servico, transacao.Chave, transacao.Numdoc });
            Clientes gravado = new ClientesDAO().ObterClientesPelaChave("LAB01");
            Assert.Equal("lab01.example", gravado.Site);

            string log = "";
            // The handler copies the log text from the last-send form before closing it, so the
            // lines can be checked after the menu returns.
            using (new Dialogos(f =>
            {
                log = f.Controls.Find("txtLog", true)[0].Text;
                f.Close();
                return true;
            }))
                Menu("Último Envio");
            Assert.Contains("OS1.XML - Enviado", log);
            Assert.Contains("Enviados: 1 - Erros: 0", log);
        }
    
        [Fact]
        public void DocumentoRecusadoERegistradoEMovido()
        {
            // With no patient key, the portal refuses with code 10. The XML and its PDF both move
            // to Arquivos_Errados/LAB01, and the send folder ends up empty.
            Documento("OS2", "RP", "", "", "");

            Envia();

            Erros erro = (Erros)new ErrosDAO().ObterListaErrosPeriodo("LAB01", DateTime.MinValue, DateTime.Now, "")[0];
            Assert.Equal(new[] { "OS2.XML", "10", "Chave não informada.", "E" }, new[] { erro.Arquivo, erro.Coderro, erro.Msgerro.Trim(), erro.Tipo });
            Assert.True(File.Exists(_pasta + "Arquivos_Errados/LAB01/OS2.XML"));
            Assert.True(File.Exists(_pasta + "Arquivos_Errados/LAB01/OS2.PDF"));
            Assert.Empty(Directory.GetFiles(_cliente.DirEnvio));
        }

        [Fact]
        public void SmsForaDoHorarioVaiAgendadoParaOInicio()
        {
            // The SMS window opens two hours from now, so a send now falls outside it. The SMS
            // must be scheduled for the window's start, written as yyyy-MM-dd HH:mm. The fields
            // are changed on the object already set as the current client, not saved again.
            DateTime agora = DateTime.Now;
            _cliente.HoraInicioSms = agora.AddHours(2).ToString("HH:mm");
            _cliente.HoraFimSms = agora.AddHours(3).ToString("HH:mm");
            _cliente.NomeSMS = "LABORATORIO";
            Documento("SMS_1", "SMS", "", "11999998888", "Resultado pronto");

            Envia();

            // The portal writes the SMS as one line of semicolon-separated fields. Fields 1 to 5
            // are compared, and field 0 is not checked.
            string[] sms = File.ReadAllText(Path.Combine(_portal.Pasta, "sms/LAB01.txt")).Trim().Split(';');
            Assert.Equal(new[] { "Laudo", "LABORATORIO", "11999998888", agora.AddHours(2).ToString("yyyy-MM-dd HH:mm"), "Resultado pronto" },
                new[] { sms[1], sms[2], sms[3], sms[4], sms[5] });
            Assert.Single(new TransacoesDAO().ObterListaTransacoesPeriodo("LAB01", DateTime.MinValue, DateTime.Now, ""));
        }

        [Fact]
        public void SmsParaOutroNumeroDepoisDeUmEnviadoFicaAEnviar()
        {
            // After one SMS is sent, a new one for a different number must still appear as the
            // first pending item in the reloaded list.
            IncluiSms("11999998888");
            Envia();
            IncluiSms("11977776666");

            frmPrincipal.GetInstance().CarregaDocumentos(new frmWait());

            Assert.Equal(Path.Combine(_cliente.DirEnvio, "SMS_11977776666.XML"), frmPrincipal.GetInstance().listView1.Items[0].Tag);
        }

        private static void IncluiSms(string celular)
        {
            // The SMS form opens in include mode. Save is clicked inside a Dialogos so any
            // confirmation message is closed.
            frmIncluirSMS sms = new frmIncluirSMS(frmIncluirSMS.tipo.Inclui, "");
            sms.Show();
            sms.Controls.Find("txtCelular", true)[0].Text = celular;
            ((ComboBox)sms.Controls.Find("cmbTipo", true)[0]).SelectedIndex = 1;
            sms.Controls.Find("txtMensagem", true)[0].Text = "Resultado pronto";
            using (new Dialogos())
                ((Button)sms.Controls.Find("btnSalvar", true)[0]).PerformClick();
        }

        [Fact]
        public void BuscaDeTransacoesDepoisDoEnvioTrazOsDocumentosEnviados()
        {
            Documento("OS1", "RE", "PAC01", "", "");
            Envia();
            Documento("OS2", "RE", "PAC02", "", "");
            Envia();
            // The handler fills the frmGeraLogTradoc output path once, guarded by preenchido, and
            // queues the OK click with BeginInvoke so it runs outside the timer tick.
            string arquivo = _pasta + "log-transacoes.txt";
            Form preenchido = null;

            using (new Dialogos(f =>
            {
                if (f is frmGeraLogTradoc && f != preenchido)
                {
                    preenchido = f;
                    f.Controls.Find("txtArquivo", true)[0].Text = arquivo;
                    f.BeginInvoke(new MethodInvoker(((Button)f.Controls.Find("btnOK", true)[0]).PerformClick));
                }
                return true;
            }))
                Menu("&Buscar Log Transações");

            // The log is read with code page 28591 (ISO-8859-1). Both sent document numbers must
            // appear as separate fields.
            string log = File.ReadAllText(arquivo, Encoding.GetEncoding(28591));
            Assert.Contains(";OS1;", log);
            Assert.Contains(";OS2;", log);
        }

        [Fact]
        public void FalhaDeRedeParaOEnvioEDeixaORestoNaFila()
        {
            Documento("OS3", "RE", "PAC01", "", "");
            string sms = Documento("SMS_2", "SMS", "", "11999998888", "Resultado pronto");
            string os4 = Documento("OS4", "RE", "PAC02", "", "");
            Type tipo = typeof(ServicoWS).Assembly.GetType("WelteTix.Properties.Settings");
            ApplicationSettingsBase def = (ApplicationSettingsBase)tipo.GetProperty("Default", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).GetValue(null, null);
            // The SMS service URL is changed through the settings' Default instance, found by
            // reflection, to an unreachable local port. The SMS call then fails with a network
            // error.
            def["WelteTix_enviosms_EnvioSmsSline"] = "http://127.0.0.1:1/EnvioSmsSline.asmx";

            Dialogos dialogos = Envia();

            Assert.Contains("O envio foi interrompido", dialogos.Mensagens[0]);
            // OS3 is sent before the failure and is recorded as the only transaction. The failed
            // SMS and the later OS4 stay in the folder, compared after ordinal sorting. No error
            // row is written, because a network failure is not a portal refusal.
            Assert.Equal(new[] { os4, sms }, Directory.GetFiles(_cliente.DirEnvio).OrderBy(f => f, StringComparer.Ordinal));
            Assert.Single(new TransacoesDAO().ObterListaTransacoesPeriodo("LAB01", DateTime.MinValue, DateTime.Now, ""));
            Assert.Empty(new ErrosDAO().ObterListaErrosPeriodo("LAB01", DateTime.MinValue, DateTime.Now, ""));
        }
    }
}
