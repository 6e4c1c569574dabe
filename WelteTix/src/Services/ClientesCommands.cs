/*
 * Three ICommand classes keep their constructor arguments in fields and do their work only in
 * Executar, each time through a new ClientesDAO. CommandHandler runs them synchronously, so a
 * caller reads any result straight after Run. AtualizaDataConexao loads a client, changes one
 * property, and writes the whole record back.
 */
using System;
using System.Collections;
using WelteTix.DAO;
using WelteTix.Dominio;

namespace WelteTix.Services
{
    /// <summary>
    /// Lista os clientes; chave vazia lista todos.
    /// </summary>
    public class ObterListaDeClientes : ICommand
    {
        private string _chave;

        public ObterListaDeClientes(string chave)
        {
            _chave = chave;
        }

        /// <summary>
        /// Stays null until Executar runs.
        /// </summary>
        public IList ListaObtida { get; private set; }

        public void Executar()
        {
            ListaObtida = new ClientesDAO().ObterListaDeClientes(_chave);
        }
    }

    /// <summary>
    /// Inclui ou altera o cliente.
    /// </summary>
    public class SalvarClientes : ICommand
    {
        private Clientes _cliente;

        public SalvarClientes(Clientes cliente)
        {
            _cliente = cliente;
        }

        public void Executar()
        {
            new ClientesDAO().PersistirClientes(_cliente);
        }
    }

    /// <summary>
    /// Grava a data da última busca de transações do cliente (data_ultimo_log).
    /// </summary>
    public class AtualizaDataConexao : ICommand
    {
        private string _chave;
        private DateTime _data;

        public AtualizaDataConexao(string chave, DateTime data)
        {
            _chave = chave;
            _data = data;
        }

        public void Executar()
        {
            ClientesDAO dao = new ClientesDAO();
            // The record is loaded first because PersistirClientes writes every property. Without
            // this load, all other columns would be overwritten with the defaults of a new
            // Clientes.
            Clientes cliente = dao.ObterClientesPelaChave(_chave);
            // An unknown key writes nothing and raises no error.
            if (cliente != null)
            {
                cliente.DataUltimoLog = _data;
                dao.PersistirClientes(cliente);
            }
        }
    }
}
