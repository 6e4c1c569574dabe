using WelteTix.DAO;
using WelteTix.Dominio;

namespace WelteTix.Services
{
    public class ObterErros : ICommand
    {
        private long _sequencia;

        public ObterErros(long sequencia)
        {
            _sequencia = sequencia;
        }

        /// <summary>
        /// O erro lido, ou null quando não existe.
        /// </summary>
        public Erros erros;

        public void Executar()
        {
            erros = new ErrosDAO().ObterErroPelaSequencia(_sequencia);
        }
    }

    /// <summary>
    /// Exclui um erro pela sequência; com sequência 0, todos os erros do cliente.
    /// </summary>
    public class ExcluirErros : ICommand
    {
        private long _sequencia;
        private string _chave;

        public ExcluirErros(long sequencia, string chave)
        {
            _sequencia = sequencia;
            _chave = chave;
        }

        public void Executar()
        {
            ErrosDAO dao = new ErrosDAO();
            if (_sequencia != 0)
            {
                Erros erros = new Erros();
                erros.Sequencia = _sequencia;
                dao.Excluir(erros);
            }
            else
            {
                dao.ExcluirPelaChave(_chave);
            }
        }
    }

    public class ObterTransacoes : ICommand
    {
        private long _sequencia;

        public ObterTransacoes(long sequencia)
        {
            _sequencia = sequencia;
        }

        /// <summary>
        /// A transação lida, ou null quando não existe.
        /// </summary>
        public Transacoes transacoes;

        public void Executar()
        {
            transacoes = new TransacoesDAO().ObterTransacoesPelaSequencia(_sequencia);
        }
    }

    /// <summary>
    /// Exclui uma transação pela sequência; com sequência 0, todas as do cliente.
    /// </summary>
    public class ExcluirTransacoes : ICommand
    {
        private long _sequencia;
        private string _chave;

        public ExcluirTransacoes(long sequencia, string chave)
        {
            _sequencia = sequencia;
            _chave = chave;
        }

        public void Executar()
        {
            TransacoesDAO dao = new TransacoesDAO();
            if (_sequencia != 0)
            {
                Transacoes transacoes = new Transacoes();
                transacoes.Sequencia = _sequencia;
                dao.Excluir(transacoes);
            }
            else
            {
                dao.ExcluirPelaChave(_chave);
            }
        }
    }
}
