/*
 * Exercises the data layer and the configuration store directly, with no forms involved. Clients
 * are saved and read through CommandHandler commands, while transactions and errors are written
 * and queried through their DAO classes. Each test writes through one path and reads back through
 * another (a list command, a DAO query or a Configuracoes getter) to prove the write stuck. Every
 * test starts from the folder returned by Ambiente.Novo(), and the configuration test relies on
 * the starting values that fresh folder holds.
 */
using System;
using System.Collections;
using System.IO;
using WelteTix;
using WelteTix.DAO;
using WelteTix.Dominio;
using WelteTix.Services;
using Xunit;

namespace Conecta.Tests
{
    public class BibliotecaTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each fact, so this initializer runs
        /// Ambiente.Novo() once per test, before the test body.
        /// </summary>
        private readonly string _pasta = Ambiente.Novo();
        private readonly CommandHandler _handler = new CommandHandler();

        /// <summary>
        /// Returns an unsaved client with the given key, a fixed password, a send folder and text
        /// sending set to "S". Callers save it themselves.
        /// </summary>
        private static Clientes NovoCliente(string chave)
        {
            Clientes cliente = new Clientes();
            cliente.Chave = chave;
            cliente.Senha = "abc123";
            cliente.DirEnvio = "/tmp/envio";
            cliente.EnvioTexto = "S";
            return cliente;
        }

        [Fact]
        public void ClienteSalvoLidoEAlterado()
        {
            _handler.Run(new SalvarClientes(NovoCliente("LAB01")));
            // An empty filter lists every client. With only LAB01 saved, exactly one record must
            // come back.
            ObterListaDeClientes lista = new ObterListaDeClientes("");
            _handler.Run(lista);
            Assert.Single(lista.ListaObtida);
            Clientes lido = (Clientes)lista.ListaObtida[0];
            Assert.Equal("abc123", lido.Senha);
            Assert.Equal("/tmp/envio", lido.DirEnvio);

            // The record read back is changed and saved again. Filtering by "LAB01" and still
            // finding a single row shows that SalvarClientes updated the existing key instead of
            // adding a second one.
            lido.Senha = "xyz789";
            lido.DataUltChaveCad = new DateTime(2026, 12, 1);
            _handler.Run(new SalvarClientes(lido));
            lista = new ObterListaDeClientes("LAB01");
            _handler.Run(lista);
            Assert.Single(lista.ListaObtida);
            Assert.Equal("xyz789", ((Clientes)lista.ListaObtida[0]).Senha);
            Assert.Equal(new DateTime(2026, 12, 1), ((Clientes)lista.ListaObtida[0]).DataUltChaveCad);
        }

        [Fact]
        public void AtualizaDataConexaoReiniciaBuscaDeTransacoes()
        {
            Clientes cliente = NovoCliente("LAB01");
            // A last-log date other than the minimum is stored first, so the later comparison with
            // DateTime.MinValue proves that SetaBuscaTransacao cleared it.
            cliente.DataUltimoLog = new DateTime(2026, 11, 30);
            _handler.Run(new SalvarClientes(cliente));

            // Turning transaction search on for LAB01 is expected to set the global BuscaTransacao
            // flag and also reset that client's DataUltimoLog.
            Configuracoes.SetaBuscaTransacao("LAB01", "S");

            Assert.True(Configuracoes.BuscaTransacao());
            Assert.Equal(DateTime.MinValue, new ClientesDAO().ObterClientesPelaChave("LAB01").DataUltimoLog);
        }

        private static Transacoes NovaTransacao(DateTime envio)
        {
            // Rows are created with sequence 0. The tests read the stored Sequencia back instead
            // of assuming a value.
            return new Transacoes(0, "LAB01", "DOC1.XML", envio, "RE", "Hemograma", "N", "PAC01", "1234", "DOC1", "HTML", "", "", "", "");
        }

        private static Erros NovoErro(DateTime envio, string tipo)
        {
            // The last argument is the error type. TransacaoEErroAchadosPeloPeriodo saves one "O"
            // and one "R" error to exercise the type filter.
            return new Erros(0, "LAB01", "DOC2.XML", envio, "RE", "Glicemia", "N", "", "1234", "DOC2", "HTML", "", "10", "Chave não informada", "", "", "", tipo);
        }

        [Fact]
        public void TransacaoEErroAchadosPeloPeriodo()
        {
            new TransacoesDAO().Persistir(NovaTransacao(DateTime.Now));
            new ErrosDAO().Persistir(NovoErro(DateTime.Now, "O"));
            new ErrosDAO().Persistir(NovoErro(DateTime.Now, "R"));

            // The window runs from today to tomorrow, so rows stamped with DateTime.Now fall
            // inside it. The window from nine to eight days back must return nothing.
            IList transacoes = new TransacoesDAO().ObterListaTransacoesPeriodo("LAB01", DateTime.Today, DateTime.Today.AddDays(1), "");
            Assert.Single(transacoes);
            Assert.Equal("PAC01", ((Transacoes)transacoes[0]).Chave);
            Assert.Empty(new TransacoesDAO().ObterListaTransacoesPeriodo("LAB01", DateTime.Today.AddDays(-9), DateTime.Today.AddDays(-8), ""));

            // Filtering by type "O" keeps one of the two errors, while an empty type filter
            // returns both of them.
            IList erros = new ErrosDAO().ObterListaErrosPeriodo("LAB01", DateTime.Today, DateTime.Today.AddDays(1), "O");
            Assert.Single(erros);
            Assert.Equal("Chave não informada", ((Erros)erros[0]).Msgerro);
            Assert.Equal(2, new ErrosDAO().ObterListaErrosPeriodo("LAB01", DateTime.Today, DateTime.Today.AddDays(1), "").Count);

            // ObterErros loads the single error with this sequence into its erros field, which the
            // next lines read.
            ObterErros obter = new ObterErros(((Erros)erros[0]).Sequencia);
            _handler.Run(obter);
            Assert.Equal("DOC2", obter.erros.Numdoc);
            // A sequence with an empty key deletes one row and leaves the other. Sequence 0 with
            // the key "LAB01" then deletes every remaining error for that client.
            _handler.Run(new ExcluirErros(obter.erros.Sequencia, ""));
            Assert.Single(new ErrosDAO().ObterListaErrosPeriodo("LAB01", DateTime.Today, DateTime.Today.AddDays(1), ""));
            _handler.Run(new ExcluirErros(0, "LAB01"));
            Assert.Empty(new ErrosDAO().ObterListaErrosPeriodo("LAB01", DateTime.Today, DateTime.Today.AddDays(1), ""));
        }

        [Fact]
        public void LimpezaDiariaRemoveSoOsAntigos()
        {
            // Ages are chosen on both sides of each limit: transactions at 20 and 10 days against
            // the 15-day purge, and errors at 70 and 20 days against the 60-day purge. Each purge
            // must keep exactly one row.
            new TransacoesDAO().Persistir(NovaTransacao(DateTime.Now.AddDays(-20)));
            new TransacoesDAO().Persistir(NovaTransacao(DateTime.Now.AddDays(-10)));
            new ErrosDAO().Persistir(NovoErro(DateTime.Now.AddDays(-70), "R"));
            new ErrosDAO().Persistir(NovoErro(DateTime.Now.AddDays(-20), "R"));

            new TransacoesDAO().ExcluirMaior15dias();
            new ErrosDAO().ExcluirMaior60dias();

            // Reaching 100 days back makes the window wide enough to find the surviving rows
            // whatever their age.
            IList transacoes = new TransacoesDAO().ObterListaTransacoesPeriodo("LAB01", DateTime.Today.AddDays(-100), DateTime.Today.AddDays(1), "");
            Assert.Single(transacoes);
            Assert.True(((Transacoes)transacoes[0]).Dtenvio > DateTime.Today.AddDays(-11));
            Assert.Single(new ErrosDAO().ObterListaErrosPeriodo("LAB01", DateTime.Today.AddDays(-100), DateTime.Today.AddDays(1), ""));
        }

        [Fact]
        public void ConectaIniLidoEAlterado()
        {
            // The application path is normalised to forward slashes and single separators before
            // it is compared with the folder from Ambiente.Novo().
            Assert.Equal(_pasta, Configuracoes.PegaCaminhoApp().Replace("\\", "/").Replace("//", "/"));
            // These are the values a fresh environment starts with, and each is read before any
            // setter runs.
            Assert.Equal("5.42", Configuracoes.PegaVersaoApp());
            Assert.Equal("SQLITE", Configuracoes.PegaTipoDB());
            Assert.True(Configuracoes.VerificaBase());
            Assert.False(Configuracoes.BuscaTransacao());
            Assert.Equal("S", Configuracoes.BloqueiaReenvio());
            Assert.Equal(12, Configuracoes.PegaReSendHour());

            // SetaReSendHour writes the block-resend flag and the hour in one call, so both
            // getters change together.
            Configuracoes.SetaReSendHour("N", 6);
            Configuracoes.SetaVerificaBase("N");
            Assert.Equal("N", Configuracoes.BloqueiaReenvio());
            Assert.Equal(6, Configuracoes.PegaReSendHour());
            Assert.False(Configuracoes.VerificaBase());
            Assert.False(Configuracoes.VerificaInvalidKey());
        }
    }
}
