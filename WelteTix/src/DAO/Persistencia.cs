using System;
using System.Collections;
using WelteTix.BD;

namespace WelteTix.DAO
{
    /// <summary>
    /// Persistência comum aos DAOs: guarda a tabela, a lista de parâmetros e a condição de
    /// existência, e executa os comandos pelo adaptador de BDFactory.
    /// </summary>
    public class Persistencia
    {
        #region Propriedades

        private string _tabelaPersistencia = "";
        private bool _autoIncremento;
        private string _condicaoPersistencia = "";
        private ArrayList _itensPersistencia = new ArrayList();

        public string TabelaPersistencia
        {
            get { return _tabelaPersistencia; }
            set { _tabelaPersistencia = value; }
        }

        /// <summary>
        /// Verdadeiro quando a chave "sequencia" é gerada pela base de dados.
        /// </summary>
        public bool AutoIncremento
        {
            get { return _autoIncremento; }
            set { _autoIncremento = value; }
        }

        /// <summary>
        /// Texto da cláusula WHERE usada por ExisteRegistro.
        /// </summary>
        public string CondicaoPersistencia
        {
            get { return _condicaoPersistencia; }
            set { _condicaoPersistencia = value; }
        }

        public ArrayList ItensPersistencia
        {
            get { return _itensPersistencia; }
            set { _itensPersistencia = value; }
        }

        #endregion

        #region Metodos

        public void AdicionarItemPersistencia(string nome, object valor)
        {
            _itensPersistencia.Add(new ItemPersistencia(nome, valor));
        }

        /// <summary>
        /// Conta os registros da tabela que atendem à condição de persistência.
        /// </summary>
        public int ExisteRegistro()
        {
            string sql = "SELECT COUNT(*) FROM " + _tabelaPersistencia;
            if (_condicaoPersistencia.Length > 0)
            {
                sql += " WHERE " + _condicaoPersistencia;
            }
            return BDFactory.GetAdapter().GetIntValue(sql, null);
        }

        /// <summary>
        /// Executa o INSERT ou UPDATE com os parâmetros acumulados e esvazia a lista.
        /// </summary>
        public void Persistir(string sql)
        {
            try
            {
                BDFactory.GetAdapter().ExecuteCommand(sql, _itensPersistencia);
            }
            finally
            {
                _itensPersistencia = new ArrayList();
            }
        }

        public void Excluir(string coluna, object valor)
        {
            Excluir(new string[] { coluna }, new object[] { valor });
        }

        public void Excluir(string coluna1, object valor1, string coluna2, object valor2)
        {
            Excluir(new string[] { coluna1, coluna2 }, new object[] { valor1, valor2 });
        }

        private void Excluir(string[] colunas, object[] valores)
        {
            ArrayList itens = new ArrayList();
            string sql = "DELETE FROM " + _tabelaPersistencia + " WHERE ";
            for (int i = 0; i < colunas.Length; i++)
            {
                // Os DAOs passam o nome com ou sem "@".
                string coluna = colunas[i].TrimStart('@');
                sql += (i > 0 ? " AND " : "") + coluna + " = @" + coluna;
                itens.Add(new ItemPersistencia("@" + coluna, valores[i]));
            }
            BDFactory.GetAdapter().ExecuteCommand(sql, itens);
        }

        #endregion
    }
}

namespace WelteTix.BD
{
    /// <summary>
    /// Um parâmetro de comando: nome (com "@") e valor.
    /// </summary>
    public class ItemPersistencia
    {
        private string _nome;
        private object _valor;

        public ItemPersistencia(string nome, object valor)
        {
            _nome = nome;
            _valor = valor;
        }

        public string Nome
        {
            get { return _nome; }
        }

        public object Valor
        {
            get { return _valor; }
        }
    }
}
