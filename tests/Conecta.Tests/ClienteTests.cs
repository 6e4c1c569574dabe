/*
 * Drives the client-management forms the way a user would: forms are shown, text boxes are filled
 * by control name and buttons are clicked with PerformClick. The constructor points
 * ConectaApp.AppPath at a fresh folder for every test. Each test sets ConectaApp's current client
 * before opening a form, because the forms act on that client. A Dialogos instance answers and
 * records any message boxes. Results are then checked through ClientesDAO, the transaction and
 * error DAOs, and, for password changes, a PortalTeste instance reached through Comunicador.
 */
using System;
using System.IO;
using System.Windows.Forms;
using WelteTix;
using WelteTix.DAO;
using WelteTix.Dominio;
using WelteTix.Services;
using Xunit;

namespace Conecta.Tests
{
    public class ClienteTests
    {
        private readonly CommandHandler _handler = new CommandHandler();

        public ClienteTests()
        {
            // The constructor runs again for every fact, so no test sees another test's database.
            ConectaApp.AppPath = Ambiente.Novo();
        }

        /// <summary>
        /// Saves the client right away and returns the same object, so it can go straight into
        /// SetaClienteAtual. Calling it again with the same key is how a test resets the stored
        /// password.
        /// </summary>
        private Clientes Cliente(string chave, string senha)
        {
            Clientes cliente = new Clientes();
            cliente.Chave = chave;
            cliente.Senha = senha;
            cliente.EnvioTexto = "S";
            _handler.Run(new SalvarClientes(cliente));
            return cliente;
        }

        /// <summary>
        /// Show, unlike ShowDialog, returns at once, so the caller can fill controls and click
        /// buttons on the open form.
        /// </summary>
        private static T Abre<T>(T form) where T : Form
        {
            form.Show();
            return form;
        }

        /// <summary>
        /// Controls.Find with true searches nested containers, and [0] takes the first match. A
        /// misspelled name throws IndexOutOfRangeException.
        /// </summary>
        private static void Digita(Form form, string controle, string texto)
        {
            form.Controls.Find(controle, true)[0].Text = texto;
        }

        private static void Clica(Form form, string botao)
        {
            ((Button)form.Controls.Find(botao, true)[0]).PerformClick();
        }

        [Fact]
        public void ExcluirClienteApagaOOutroESeusRegistros()
        {
            // LAB01 is the current client and LAB02 the other one. Each gets one transaction and
            // one error, so the test can show that deletion touches LAB02 only.
            ConectaApp.SetaClienteAtual(Cliente("LAB01", "abc123"));
            Cliente("LAB02", "abc123");
            foreach (string chave in new[] { "LAB01", "LAB02" })
            {
                new TransacoesDAO().Persistir(new Transacoes(0, chave, "DOC1.XML", DateTime.Now, "RE", "Hemograma", "N", "PAC01", "1234", "DOC1", "HTML", "", "", "", ""));
                new ErrosDAO().Persistir(new Erros(0, chave, "DOC2.XML", DateTime.Now, "RE", "Glicemia", "N", "", "1234", "DOC2", "HTML", "", "10", "Chave não informada", "", "", "", "R"));
            }
            frmPrincipal principal = frmPrincipal.GetInstance();
            // With two clients saved, the switch-client menu must be enabled. Once deletion leaves
            // one client, it must be disabled.
            principal.HabilitaMenus();
            Assert.True(principal.menuAlternarCliente.Enabled);

            // Resposta Yes answers the confirmation box. Exactly one message is expected during
            // the whole deletion.
            using (Dialogos dialogos = new Dialogos { Resposta = DialogResult.Yes })
            {
                frmExcluirCliente f = Abre(new frmExcluirCliente());
                // The combo must list only LAB02, because the current client is not offered for
                // deletion.
                Assert.Equal("LAB02", Assert.Single(((ComboBox)f.Controls.Find("cbxCliente", true)[0]).Items));
                Clica(f, "btnExcluir");
                Assert.Single(dialogos.Mensagens);
            }

            ObterListaDeClientes lista = new ObterListaDeClientes("");
            _handler.Run(lista);
            Assert.Equal("LAB01", ((Clientes)Assert.Single(lista.ListaObtida)).Chave);
            // The rows were stamped with DateTime.Now, so a window from today to tomorrow covers
            // all of them.
            DateTime ini = DateTime.Today, fim = DateTime.Today.AddDays(1);
            Assert.Empty(new TransacoesDAO().ObterListaTransacoesPeriodo("LAB02", ini, fim, ""));
            Assert.Empty(new ErrosDAO().ObterListaErrosPeriodo("LAB02", ini, fim, ""));
            Assert.Single(new TransacoesDAO().ObterListaTransacoesPeriodo("LAB01", ini, fim, ""));
            Assert.Single(new ErrosDAO().ObterListaErrosPeriodo("LAB01", ini, fim, ""));
            Assert.False(principal.menuAlternarCliente.Enabled);
        }

        /// <summary>
        /// Opens the change-password form, types the current password, the new one and its
        /// confirmation, confirms, and disposes the form.
        /// </summary>
        private static void AlteraSenha(string atual, string nova)
        {
            frmAlterarSenha f = Abre(new frmAlterarSenha());
            Digita(f, "txtSenhaAtual", atual);
            Digita(f, "txtNovaSenha", nova);
            Digita(f, "txtConfirma", nova);
            Clica(f, "btnOK");
            f.Dispose();
        }

        [Fact]
        public void AlterarSenhaRecusadaPeloPortalEAceita()
        {
            using (PortalTeste portal = new PortalTeste())
            using (Dialogos dialogos = new Dialogos())
            {
                // The portal knows LAB01 with "abc123". The local record is saved with a different
                // password first, so the portal refuses the change.
                portal.Cliente("LAB01", "abc123", "site");
                // O cadastro local diverge do portal: o portal recusa a troca e nada muda.
                ConectaApp.SetaClienteAtual(Cliente("LAB01", "velho1"));
                AlteraSenha("velho1", "novo12");
                Assert.Contains("Cliente ou senha inválidos.", dialogos.Mensagens[0]);
                Assert.Equal("velho1", new ClientesDAO().ObterClientesPelaChave("LAB01").Senha);

                ConectaApp.SetaClienteAtual(Cliente("LAB01", "abc123"));
                AlteraSenha("abc123", "novo12");
                Assert.Equal("novo12", new ClientesDAO().ObterClientesPelaChave("LAB01").Senha);
                // Authenticating against the portal with the new password returns "ok". This shows
                // the change reached the portal as well as the local record.
                string cripto = "", antiga = "";
                Assert.Equal("ok", new Comunicador().Autenticacao("LAB01", "novo12", ref cripto, ref antiga));

                // The login form must then accept the new password for the current client and set
                // Autenticado.
                frmAutenticacao login = Abre(new frmAutenticacao());
                Digita(login, "txtSenha", "novo12");
                Clica(login, "btnOK");
                Assert.True(login.Autenticado);
            }
        }

        /// <summary>
        /// Returns the form's DialogResult after OK is clicked. A rejected password leaves it at
        /// None, because the form stays open.
        /// </summary>
        private static DialogResult InformaSenha(string senha)
        {
            frmInformaSenhaProtecao f = Abre(new frmInformaSenhaProtecao());
            Digita(f, "txtSenha", senha);
            Clica(f, "btnOK");
            DialogResult resultado = f.DialogResult;
            f.Dispose();
            return resultado;
        }

        [Fact]
        public void SenhaDeProtecaoConferida()
        {
            ConectaApp.SetaClienteAtual(Cliente("LAB01", "abc123"));
            // The form opens with TipoJanela "I". The stored SenhaProtecao is expected to equal
            // the getMD5Hash of the typed password, not the plain text.
            frmSenhaProtecao f = Abre(new frmSenhaProtecao { TipoJanela = "I" });
            Digita(f, "txtNovaSenha", "segura");
            Digita(f, "txtConfirma", "segura");
            Clica(f, "btnOK");
            Assert.Equal(frmPrincipal.GetInstance().getMD5Hash("segura"), new ClientesDAO().ObterClientesPelaChave("LAB01").SenhaProtecao);

            using (Dialogos dialogos = new Dialogos())
            {
                Assert.Equal(DialogResult.None, InformaSenha("errada"));
                Assert.Equal("Senha de segurança inválida.", Assert.Single(dialogos.Mensagens));
                Assert.Equal(DialogResult.OK, InformaSenha("segura"));
                // The master password that CalculaSenhaMestra derives from the client key is
                // accepted as well as the client's own password.
                Assert.Equal(DialogResult.OK, InformaSenha(Configuracoes.CalculaSenhaMestra("LAB01")));
            }
        }
    }
}
