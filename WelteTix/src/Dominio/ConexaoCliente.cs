/*
 * Holds two flat record types for transaction and error rows, a data-access class for the CLIENTE
 * table, and the name dictionaries from which the CLIENTE and CHAVECAD SQL is built. ClientesDAO
 * builds its statements from ClientesDIC constants and sends them through the BD layer, either via
 * one Persistencia object set up for CLIENTE in the constructor or directly via
 * BDFactory.GetAdapter(). Parameter values travel in Persistencia.ItensPersistencia, which every
 * method of one ClientesDAO shares, so each query method replaces that list before adding its own
 * parameters. Reads end in CriarObjetoCliente, which turns the current QueryResult row into a
 * Clientes with its text trimmed. The Critica methods check a client key and password and report
 * the first failed rule through a ref string.
 */
using WelteTix.BD;
using WelteTix.Dominio;
using System;
using System.Collections;
using System.Data;
using System.Linq;

namespace WelteTix.Dominio
{
    /// <summary>
    /// Plain value holder for one transaction row: every field is exposed through a get/set
    /// property with no checks, string fields start as empty strings, and Dtenvio starts at the
    /// moment the object is created.
    /// </summary>
    public class Transacoes
    {
        private long _sequencia;
        private string _cliente = "";
        private string _arquivo = "";
        /// <summary>
        /// DateTime.Now is read when the instance is created, so an object built with the
        /// parameterless constructor keeps its creation time here until Dtenvio is set.
        /// </summary>
        private DateTime _dtenvio = DateTime.Now;
        private string _servico = "";
        private string _titulo = "";
        private string _tpusua = "";
        private string _chave = "";
        private string _senha = "";
        private string _numdoc = "";
        private string _formato = "";
        private string _chaveadic = "";
        /// <summary>
        /// DtReal is kept as text, unlike Dtenvio, so this class does no date parsing or format
        /// check on it.
        /// </summary>
        private string _dtreal = "";
        private string _msgsms = "";
        private string _dadosoper = "";

        /// <summary>
        /// Leaves every field at its initializer: empty strings, Sequencia 0 and Dtenvio at
        /// creation time.
        /// </summary>
        public Transacoes() { }

        /// <summary>
        /// Copies the fifteen arguments into the fields in declaration order; null strings are
        /// stored as given, so the empty-string defaults only hold on the parameterless path.
        /// </summary>
        public Transacoes(long sequencia, string cliente, string arquivo, DateTime dtenvio, string servico, string titulo, string tpusua, string chave, string senha, string numdoc, string formato, string chaveadic, string dtreal, string msgsms, string dadosoper)
        {
            _sequencia = sequencia;
            _cliente = cliente;
            _arquivo = arquivo;
            _dtenvio = dtenvio;
            _servico = servico;
            _titulo = titulo;
            _tpusua = tpusua;
            _chave = chave;
            _senha = senha;
            _numdoc = numdoc;
            _formato = formato;
            _chaveadic = chaveadic;
            _dtreal = dtreal;
            _msgsms = msgsms;
            _dadosoper = dadosoper;
        }

        public long Sequencia
        {
            get { return _sequencia; }
            set { _sequencia = value; }
        }

        public string Cliente
        {
            get { return _cliente; }
            set { _cliente = value; }
        }

        public string Arquivo
        {
            get { return _arquivo; }
            set { _arquivo = value; }
        }

        public DateTime Dtenvio
        {
            get { return _dtenvio; }
            set { _dtenvio = value; }
        }

        public string Servico
        {
            get { return _servico; }
            set { _servico = value; }
        }

        public string Titulo
        {
            get { return _titulo; }
            set { _titulo = value; }
        }

        public string Tpusua
        {
            get { return _tpusua; }
            set { _tpusua = value; }
        }

        public string Chave
        {
            get { return _chave; }
            set { _chave = value; }
        }

        public string Senha
        {
            get { return _senha; }
            set { _senha = value; }
        }

        public string Numdoc
        {
            get { return _numdoc; }
            set { _numdoc = value; }
        }

        public string Formato
        {
            get { return _formato; }
            set { _formato = value; }
        }

        public string Chaveadic
        {
            get { return _chaveadic; }
            set { _chaveadic = value; }
        }

        public string DtReal
        {
            get { return _dtreal; }
            set { _dtreal = value; }
        }

        public string MsgSms
        {
            get { return _msgsms; }
            set { _msgsms = value; }
        }

        public string DadosOper
        {
            get { return _dadosoper; }
            set { _dadosoper = value; }
        }
    }

    /// <summary>
    /// Same shape as Transacoes plus Coderro, Msgerro and Tipo, so an error row repeats every
    /// transaction field next to the error code, the message and Tipo.
    /// </summary>
    public class Erros
    {
        private long _sequencia;
        private string _cliente = "";
        private string _arquivo = "";
        private DateTime _dtenvio = DateTime.Now;
        private string _servico = "";
        private string _titulo = "";
        private string _tpusua = "";
        private string _chave = "";
        private string _senha = "";
        private string _numdoc = "";
        private string _formato = "";
        private string _chaveadic = "";
        private string _coderro = "";
        private string _msgerro = "";
        private string _dtreal = "";
        private string _msgsms = "";
        private string _dadosoper = "";
        /// <summary>
        /// Tipo is "R" only through the parameterless constructor; the full constructor overwrites
        /// it with its last argument, even when that is null or empty.
        /// </summary>
        private string _tipo = "R";

        public Erros() { }

        /// <summary>
        /// Takes eighteen values in field order; coderro and msgerro sit between chaveadic and
        /// dtreal, so a call copied from the Transacoes constructor needs them inserted there.
        /// </summary>
        public Erros(long sequencia, string cliente, string arquivo, DateTime dtenvio, string servico, string titulo, string tpusua, string chave, string senha, string numdoc, string formato, string chaveadic, string coderro, string msgerro, string dtreal, string msgsms, string dadosoper, string tipo)
        {
            _sequencia = sequencia;
            _cliente = cliente;
            _arquivo = arquivo;
            _dtenvio = dtenvio;
            _servico = servico;
            _titulo = titulo;
            _tpusua = tpusua;
            _chave = chave;
            _senha = senha;
            _numdoc = numdoc;
            _formato = formato;
            _chaveadic = chaveadic;
            _coderro = coderro;
            _msgerro = msgerro;
            _dtreal = dtreal;
            _msgsms = msgsms;
            _dadosoper = dadosoper;
            _tipo = tipo;
        }

        public long Sequencia
        {
            get { return _sequencia; }
            set { _sequencia = value; }
        }

        public string Cliente
        {
            get { return _cliente; }
            set { _cliente = value; }
        }

        public string Arquivo
        {
            get { return _arquivo; }
            set { _arquivo = value; }
        }

        public DateTime Dtenvio
        {
            get { return _dtenvio; }
            set { _dtenvio = value; }
        }

        public string Servico
        {
            get { return _servico; }
            set { _servico = value; }
        }

        public string Titulo
        {
            get { return _titulo; }
            set { _titulo = value; }
        }

        public string Tpusua
        {
            get { return _tpusua; }
            set { _tpusua = value; }
        }

        public string Chave
        {
            get { return _chave; }
            set { _chave = value; }
        }

        public string Senha
        {
            get { return _senha; }
            set { _senha = value; }
        }

        public string Numdoc
        {
            get { return _numdoc; }
            set { _numdoc = value; }
        }

        public string Formato
        {
            get { return _formato; }
            set { _formato = value; }
        }

        public string Chaveadic
        {
            get { return _chaveadic; }
            set { _chaveadic = value; }
        }

        public string Coderro
        {
            get { return _coderro; }
            set { _coderro = value; }
        }

        public string Msgerro
        {
            get { return _msgerro; }
            set { _msgerro = value; }
        }

        public string DtReal
        {
            get { return _dtreal; }
            set { _dtreal = value; }
        }

        public string MsgSms
        {
            get { return _msgsms; }
            set { _msgsms = value; }
        }

        public string DadosOper
        {
            get { return _dadosoper; }
            set { _dadosoper = value; }
        }

        public string Tipo
        {
            get { return _tipo; }
            set { _tipo = value; }
        }
    }
}

namespace WelteTix.DAO
{
    /// <summary>
    /// Reads and writes CLIENTE rows keyed by the codigo column, holding table settings and the
    /// current parameter list in one Persistencia, so an instance carries state from one call to
    /// the next.
    /// </summary>
    public class ClientesDAO
    {
        #region "atributos"

        /// <summary>
        /// Shared by every method of this DAO; the query methods overwrite its ItensPersistencia
        /// list before adding parameters, while Excluir leaves the list as the previous call set it
        /// and passes its key as arguments.
        /// </summary>
        Persistencia _persistencia = new Persistencia();

        #endregion
        #region "default constructor"

        public ClientesDAO()
        {
            // Targets CLIENTE for the Persistencia calls that take no table name, such as
            // ExisteRegistro and Persistir.
            _persistencia.TabelaPersistencia = ClientesDIC.TABLE;

            // The key is the codigo supplied by the caller in Clientes.Chave, so no generated
            // value is expected on insert.
            _persistencia.AutoIncremento = false;
        }
        #endregion

        #region PersistirClientes
        /// <summary>
        /// Upsert by key: looks for a row whose codigo equals cliente.Chave and runs the INSERT or
        /// the UPDATE from ClientesDIC accordingly. Neither statement writes hora_inicio_sms,
        /// hora_fim_sms or nm_site, which only AtualizaHoraEnvioSms and AtualizaSite write, and the
        /// INSERT also leaves out dt_chavecad_ult_atualiz, so DataUltChaveCad is stored only on the
        /// update path.
        /// </summary>
        public void PersistirClientes(Clientes cliente)
        {
            try
            {
                // Fresh list so the statement parameters start empty; the Seta methods append to
                // it.
                _persistencia.ItensPersistencia = new ArrayList();

                // Unlike the statements below, the existence check carries the key inside the
                // condition text, passed through StringSuporte.Plic, rather than as a bound
                // parameter.
                _persistencia.CondicaoPersistencia = ClientesDIC.COL_CHAVE + " = " + StringSuporte.Plic(cliente.Chave);

                // A result of 0 means no matching row; any other value, including a count above
                // one, takes the update path.
                if (_persistencia.ExisteRegistro() == 0)
                {
                    SetaParamInclusao(cliente);
                    // The 23 values added by SetaParamInclusao match, in order, the 23
                    // placeholders of GetAllColumnsForInsert.
                    _persistencia.Persistir(ClientesDIC.GetAllColumnsForInsert());
                }
                else
                {
                    SetaParamAlteracao(cliente);
                    // SetaParamAlteracao adds 24 values: the 23 SET placeholders followed by
                    // @codigo for the WHERE clause.
                    _persistencia.Persistir(ClientesDIC.GetAllColumnsForUpdate());
                }
            }
            catch (Exception e)
            {

                // Callers receive a plain System.Exception carrying only the original message
                // text, so a catch for a more specific database exception type will not match
                // here.
                throw new Exception(e.Message);

            }
        }

        /// <summary>
        /// Values are added in the exact order of the INSERT column list, starting with the key; a
        /// new column has to be added at the same position here and in GetAllColumnsForInsert.
        /// </summary>
        private void SetaParamInclusao(Clientes cliente)
        {
            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_CHAVE, cliente.Chave);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_SENHA, cliente.Senha);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_PATH_ENVIO, cliente.DirEnvio);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_PATH_IMAGEM, cliente.DirEnvioImagem);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_PATH_ENVIO_PDF, cliente.DirEnvioPDF);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_CRIPTO, cliente.Criptografia);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_FORMATO, cliente.Formato);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_IDINSTALL, cliente.IdInstall);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_ENVIO_TEXTO, cliente.EnvioTexto);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_ENVIO_IMAGEM, cliente.EnvioImagem);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_ENVIO_PDF, cliente.EnvioPdf);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_DATA_ULTIMO_LOG, cliente.DataUltimoLog);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_NUM_LPP, cliente.LinhasPorPagina);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_NOME_SMS, cliente.NomeSMS);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_FLAG_CRIPTO, cliente.FlagCripto);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_ENVIO_AUTO_CHAVECAD, cliente.EnvioAutoChaveCad);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_ENVIO_AUTO_CHAVECAD_SMS, cliente.EnvioAutoChaveCadSms);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_ENVIO_AUTO_MSG_SMS, cliente.EnvioAutoMsgSms);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_ENVIO_AUTO_PATH, cliente.EnvioAutoPath);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_COPIA_PDF, cliente.CopiaPdf);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_COPIA_PDF_PATH, cliente.CopiaPdfPath);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_SENHA_PROTECAO, cliente.SenhaProtecao);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_PATH_RECEBE_RESPOSTA_SMS, cliente.PathRecebeRespostaSms);
        }

        /// <summary>
        /// Same values as the insert without the leading key, plus DataUltChaveCad, with the key
        /// added last so it lines up with the WHERE at the end of GetAllColumnsForUpdate.
        /// </summary>
        private void SetaParamAlteracao(Clientes cliente)
        {
            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_SENHA, cliente.Senha);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_PATH_ENVIO, cliente.DirEnvio);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_PATH_IMAGEM, cliente.DirEnvioImagem);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_PATH_ENVIO_PDF, cliente.DirEnvioPDF);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_CRIPTO, cliente.Criptografia);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_FORMATO, cliente.Formato);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_IDINSTALL, cliente.IdInstall);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_ENVIO_TEXTO, cliente.EnvioTexto);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_ENVIO_IMAGEM, cliente.EnvioImagem);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_ENVIO_PDF, cliente.EnvioPdf);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_DATA_ULTIMO_LOG, cliente.DataUltimoLog);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_NUM_LPP, cliente.LinhasPorPagina);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_NOME_SMS, cliente.NomeSMS);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_FLAG_CRIPTO, cliente.FlagCripto);

            // Only the update path writes dt_chavecad_ult_atualiz; for a newly inserted client
            // this class writes no value for it.
            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_DT_CHAVECAD_ULT_ATUALIZ, cliente.DataUltChaveCad);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_ENVIO_AUTO_CHAVECAD, cliente.EnvioAutoChaveCad);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_ENVIO_AUTO_CHAVECAD_SMS, cliente.EnvioAutoChaveCadSms);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_ENVIO_AUTO_MSG_SMS, cliente.EnvioAutoMsgSms);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_ENVIO_AUTO_PATH, cliente.EnvioAutoPath);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_COPIA_PDF, cliente.CopiaPdf);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_COPIA_PDF_PATH, cliente.CopiaPdfPath);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_SENHA_PROTECAO, cliente.SenhaProtecao);

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_PATH_RECEBE_RESPOSTA_SMS, cliente.PathRecebeRespostaSms);

            // Key last, matching the closing WHERE codigo=@codigo; since codigo is not in the SET
            // list, an update never changes the key.
            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_CHAVE, cliente.Chave);
        }

        #endregion
        #region Excluir
        /// <summary>
        /// Deletes by codigo through Persistencia.Excluir, passing column and key directly instead
        /// of through the shared parameter list.
        /// </summary>
        public void Excluir(Clientes cliente)
        {
            _persistencia.Excluir(ClientesDIC.COL_CHAVE, cliente.Chave);
        }
        #endregion

        #region ObterClientesPelaChave
        /// <summary>
        /// Returns the client whose codigo equals chave, or null when no row matches.
        /// </summary>
        public Clientes ObterClientesPelaChave(string chave)
        {
            _persistencia.ItensPersistencia = new ArrayList();

            // The parameter is added before the SQL is built because Materializar takes the list
            // from the shared Persistencia when it runs the query.
            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_CHAVE, chave);

            string sql = ObterCabecalhoSqlParaClientes();

            // With the constants this ends as "SELECT codigo,senha,... FROM CLIENTE WHERE codigo =
            // @codigo".
            sql += " WHERE " + ClientesDIC.COL_CHAVE + " = " + ClientesDIC.PARM_CHAVE;

            return Materializar(sql);
        }
        #endregion
        #region ObterClientesPelaChave

        /// <summary>
        /// Writes only the two SMS hour columns of one client, storing the strings as given with no
        /// format check; a key with no row affects nothing.
        /// </summary>
        public void AtualizaHoraEnvioSms(string chave, string horaini, string horafim)
        {
            _persistencia.ItensPersistencia = new ArrayList();

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_HORA_INICIO_SMS, horaini);
            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_HORA_FIM_SMS, horafim);
            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_CHAVE, chave);

            // With the DIC constants this builds UPDATE CLIENTE SET
            // hora_inicio_sms=@hora_inicio_sms,hora_fim_sms=@hora_fim_sms WHERE codigo = @codigo.
            string sql = "UPDATE " + ClientesDIC.TABLE + " SET " + ClientesDIC.COL_HORA_INICIO_SMS + "=" + ClientesDIC.PARM_HORA_INICIO_SMS + ",";
            sql += ClientesDIC.COL_HORA_FIM_SMS + "=" + ClientesDIC.PARM_HORA_FIM_SMS;
            sql += " WHERE " + ClientesDIC.COL_CHAVE + " = " + ClientesDIC.PARM_CHAVE;

            // Runs on the adapter directly instead of through Persistencia.Persistir, using only
            // the three items added above.
            BDFactory.GetAdapter().ExecuteCommand(sql, _persistencia.ItensPersistencia);
        }

        /// <summary>
        /// Grava só o site do cliente (nm_site), que o portal informa na autenticação do envio.
        /// </summary>
        public void AtualizaSite(string chave, string site)
        {
            // Same pattern as AtualizaHoraEnvioSms: reset the shared list, add the value and then
            // the key, and run a single-column UPDATE on the adapter.
            _persistencia.ItensPersistencia = new ArrayList();

            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_NM_SITE, site);
            _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_CHAVE, chave);

            string sql = "UPDATE " + ClientesDIC.TABLE + " SET " + ClientesDIC.COL_NM_SITE + "=" + ClientesDIC.PARM_NM_SITE;
            sql += " WHERE " + ClientesDIC.COL_CHAVE + " = " + ClientesDIC.PARM_CHAVE;

            BDFactory.GetAdapter().ExecuteCommand(sql, _persistencia.ItensPersistencia);
        }

        /// <summary>
        /// Runs the query with the current shared parameter list and builds a client from the first
        /// row only; any further matching rows are ignored.
        /// </summary>
        private Clientes Materializar(string sql)
        {
            QueryResult dadosDoCliente = BDFactory.GetAdapter().GetData(sql, _persistencia.ItensPersistencia);

            if (dadosDoCliente.Count > 0)
            {
                // CriarObjetoCliente reads whatever row is current, so the cursor has to be moved
                // onto the first row before it is called.
                dadosDoCliente.ReadLine();
                return CriarObjetoCliente(dadosDoCliente);
            }
            else
            {
                // No row gives null, so callers of ObterClientesPelaChave have to check the result
                // before using it.
                return null;
            }

        }

        #endregion
        #region ObterListaDeCliente

        /// <summary>
        /// An empty chave lists every client; a non-empty one lists only rows with that codigo. The
        /// key must not be null, since ObterBDQueryResult reads chave.Length.
        /// </summary>
        public IList ObterListaDeClientes(string chave)
        {
            QueryResult dadosDoCliente = ObterBDQueryResult(chave);
            IList lista = new ArrayList();

            // ReadLine both advances and reports whether a row was there, so one Clientes is added
            // per row and the list stays empty when there are none.
            while (dadosDoCliente.ReadLine())
                lista.Add(CriarObjetoCliente(dadosDoCliente));

            return lista;
        }

        #endregion
        #region ObterDadosDoCliente

        /// <summary>
        /// Same query as ObterListaDeClientes, but the DataSet behind the QueryResult is returned,
        /// so values are neither trimmed nor converted.
        /// </summary>
        public DataSet ObterDadosDoCliente(string chave)
        {
            return ObterBDQueryResult(chave).InternalDataSet;
        }

        /// <summary>
        /// Shared by the list and DataSet readers: resets the parameter list, then adds the codigo
        /// filter and its parameter only when chave is non-empty.
        /// </summary>
        private QueryResult ObterBDQueryResult(string chave)
        {
            string sql = ObterCabecalhoSqlParaClientes();
            _persistencia.ItensPersistencia = new ArrayList();

            // Length 0 means no filter: the SELECT runs without WHERE and with an empty parameter
            // list.
            if (chave.Length > 0)
            {
                sql += " WHERE " + ClientesDIC.COL_CHAVE + " = " + ClientesDIC.PARM_CHAVE;
                _persistencia.AdicionarItemPersistencia(ClientesDIC.PARM_CHAVE, chave);
            }

            return BDFactory.GetAdapter().GetData(sql, _persistencia.ItensPersistencia);
        }

        #endregion
        #region CriarObjetoCliente

        /// <summary>
        /// Reads each column by name from the current row, so the order in GetAllColumnsForSelect
        /// is free, but every name read here must stay in that list. Text values are trimmed, and
        /// the two date columns go through Conversor.ConverterParaData after trimming.
        /// </summary>
        private static Clientes CriarObjetoCliente(QueryResult dadosDoCliente)
        {
            Clientes cliente = new Clientes();

            cliente.Chave = dadosDoCliente[ClientesDIC.COL_CHAVE].Trim();

            cliente.Senha = dadosDoCliente[ClientesDIC.COL_SENHA].Trim();

            cliente.DirEnvio = dadosDoCliente[ClientesDIC.COL_PATH_ENVIO].Trim();

            cliente.DirEnvioImagem = dadosDoCliente[ClientesDIC.COL_PATH_IMAGEM].Trim();

            cliente.DirEnvioPDF = dadosDoCliente[ClientesDIC.COL_PATH_ENVIO_PDF].Trim();

            cliente.Criptografia = dadosDoCliente[ClientesDIC.COL_CRIPTO].Trim();

            cliente.Formato = dadosDoCliente[ClientesDIC.COL_FORMATO].Trim();

            cliente.IdInstall = dadosDoCliente[ClientesDIC.COL_IDINSTALL].Trim();

            cliente.EnvioTexto = dadosDoCliente[ClientesDIC.COL_ENVIO_TEXTO].Trim();

            cliente.EnvioImagem = dadosDoCliente[ClientesDIC.COL_ENVIO_IMAGEM].Trim();

            cliente.EnvioPdf = dadosDoCliente[ClientesDIC.COL_ENVIO_PDF].Trim();

            cliente.DataUltimoLog = Conversor.ConverterParaData(dadosDoCliente[ClientesDIC.COL_DATA_ULTIMO_LOG].Trim());

            cliente.LinhasPorPagina = dadosDoCliente[ClientesDIC.COL_NUM_LPP].Trim();

            cliente.NomeSMS = dadosDoCliente[ClientesDIC.COL_NOME_SMS].Trim();

            cliente.FlagCripto = dadosDoCliente[ClientesDIC.COL_FLAG_CRIPTO].Trim();

            // HoraInicioSms, HoraFimSms and Site are read here although PersistirClientes never
            // writes them; their stored values come from AtualizaHoraEnvioSms and AtualizaSite.
            cliente.HoraInicioSms = dadosDoCliente[ClientesDIC.COL_HORA_INICIO_SMS].Trim();

            cliente.HoraFimSms = dadosDoCliente[ClientesDIC.COL_HORA_FIM_SMS].Trim();

            cliente.Site = dadosDoCliente[ClientesDIC.COL_NM_SITE].Trim();

            cliente.DataUltChaveCad = Conversor.ConverterParaData(dadosDoCliente[ClientesDIC.COL_DT_CHAVECAD_ULT_ATUALIZ].Trim());

            cliente.EnvioAutoChaveCad = dadosDoCliente[ClientesDIC.COL_ENVIO_AUTO_CHAVECAD].Trim();

            cliente.EnvioAutoChaveCadSms = dadosDoCliente[ClientesDIC.COL_ENVIO_AUTO_CHAVECAD_SMS].Trim();

            cliente.EnvioAutoMsgSms = dadosDoCliente[ClientesDIC.COL_ENVIO_AUTO_MSG_SMS].Trim();

            cliente.EnvioAutoPath = dadosDoCliente[ClientesDIC.COL_ENVIO_AUTO_PATH].Trim();

            cliente.CopiaPdf = dadosDoCliente[ClientesDIC.COL_COPIA_PDF].Trim();

            cliente.CopiaPdfPath = dadosDoCliente[ClientesDIC.COL_COPIA_PDF_PATH].Trim();

            cliente.SenhaProtecao = dadosDoCliente[ClientesDIC.COL_SENHA_PROTECAO].Trim();

            cliente.PathRecebeRespostaSms = dadosDoCliente[ClientesDIC.COL_PATH_RECEBE_RESPOSTA_SMS].Trim();

            return cliente;
        }

        #endregion
        #region ObterCabecalhoSqlParaClientes

        /// <summary>
        /// Produces "SELECT " plus all 27 CLIENTE columns plus " FROM CLIENTE" with no trailing
        /// space, which is why callers start their WHERE text with a space.
        /// </summary>
        private string ObterCabecalhoSqlParaClientes()
        {
            return string.Concat("SELECT " + ClientesDIC.GetAllColumnsForSelect(), " FROM ", ClientesDIC.TABLE);
        }

        #endregion

        /// <summary>
        /// Checks in fixed order, empty, longer than 20, then character set, and stops at the first
        /// failure by writing its message to erro and returning false; erro is left untouched on
        /// success. For example "abc 12" passes both length checks and fails on the space. chave
        /// must not be null.
        /// </summary>
        public bool CriticaChave(string chave, ref string erro)
        {
            if (chave.Length == 0)
            {
                erro = "Digite a chave fornecida pela Exemplo Sistemas.";
                return false;
            }

            // A 20-character key passes; 21 is the first length rejected.
            if (chave.Length > 20)
            {
                erro = "A chave de acesso deve ter 20 caracteres no máximo.";
                return false;
            }

            if (!ValidaChave(chave))
            {
                erro = "A chave de acesso deve possuir apenas letras, números e os caracteres ponto (.), traço (-) e sublinhado (_).";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same pattern for the password: empty, more than 8, fewer than 6, then letters and digits
        /// only. Testing empty first gives an empty entry its own message instead of the
        /// minimum-length one. Example: "ab12" fails the 6 minimum, "abc12345x" (9) the 8 maximum,
        /// and "abc-123" (7) the character check.
        /// </summary>
        public bool CriticaSenha(string senha, ref string erro)
        {
            if (senha.Length == 0)
            {
                erro = "Digite a senha fornecida pela Exemplo Sistemas.";
                return false;
            }

            if (senha.Length > 8)
            {
                erro = "A senha deve ter 8 caracteres no máximo.";
                return false;
            }

            // After both length checks only lengths 6, 7 and 8 reach the character test.
            if (senha.Length < 6)
            {
                erro = "A senha deve ter 6 caracteres no mínimo.";
                return false;
            }

            if (!ValidaSenha(senha))
            {
                erro = "A senha deve possuir apenas letras e números.";
                return false;
            }

            return true;
        }
        /// <summary>
        /// Returns false at the first character outside ASCII digits, ASCII letters, '.', '-' and
        /// '_', so accented letters such as 'ç' are rejected. An empty string returns true, which
        /// is why CriticaChave tests for empty before calling this.
        /// </summary>
        public bool ValidaChave(string chave)
        {
            for (int i = 0; i <= chave.Length - 1; i++)
            {
                // Substring(i, 1) gives a one-character string and Convert.ToChar turns it into
                // that char, the same value as chave[i].
                var caracter = Convert.ToChar(chave.Substring(i, 1));
                if (!(caracter >= '0' && caracter <= '9') && !(caracter >= 'A' && caracter <= 'Z') && !(caracter >= 'a' && caracter <= 'z') && caracter != '.' && caracter != '-' && caracter != '_')
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Accepts only ASCII digits and ASCII letters. An empty string returns true.
        /// </summary>
        public bool ValidaSenha(string senha)
        {

            for (int i = 0; i <= senha.Length - 1; i++)
            {
                var caracter = Convert.ToChar(senha.Substring(i, 1));
                // The ranges compare UTF-16 code units, so only '0'-'9', 'A'-'Z' and 'a'-'z' pass;
                // "Senha1" is accepted and "senha!" fails at '!'.
                if (!(caracter >= '0' && caracter <= '9') && !(caracter >= 'A' && caracter <= 'Z') && !(caracter >= 'a' && caracter <= 'z'))
                {
                    return false;
                }
            }

            return true;
        }
    }

    #region "ClientesDIC"

    /// <summary>
    /// Names for the CLIENTE table, its columns and its parameters; each PARM_ constant is its COL_
    /// counterpart with '@' in front, and the statement builders below pair them that way.
    /// </summary>
    public class ClientesDIC
    {
        //nome da Tabela
        public const string TABLE = "CLIENTE";

        //cod coluna
        public const string COL_CHAVE = "codigo";

        /// <summary>
        /// Column names go into the SQL text unquoted, so a renamed database column is handled by
        /// changing its constant here.
        /// </summary>
        public const string COL_SENHA = "senha";

        public const string COL_PATH_ENVIO = "path_envio";

        public const string COL_PATH_IMAGEM = "path_envio_imagem";

        public const string COL_PATH_ENVIO_PDF = "path_envio_pdf";

        public const string COL_CRIPTO = "cripto";

        public const string COL_FORMATO = "formato";

        public const string COL_IDINSTALL = "idinstall";

        public const string COL_ENVIO_TEXTO = "envio_texto";

        public const string COL_ENVIO_IMAGEM = "envio_imagem";

        public const string COL_ENVIO_PDF = "envio_pdf";

        public const string COL_DATA_ULTIMO_LOG = "data_ultimo_log";

        public const string COL_NUM_LPP = "num_lpp";

        public const string COL_NOME_SMS = "nome_sms";

        public const string COL_FLAG_CRIPTO = "flag_cripto";

        /// <summary>
        /// hora_inicio_sms, hora_fim_sms and nm_site appear in the SELECT list but in neither the
        /// INSERT nor the full UPDATE; ClientesDAO sets them through its single-purpose update
        /// methods.
        /// </summary>
        public const string COL_HORA_INICIO_SMS = "hora_inicio_sms";

        public const string COL_HORA_FIM_SMS = "hora_fim_sms";

        /// <summary>
        /// dt_chavecad_ult_atualiz is in the SELECT and the full UPDATE but not in the INSERT.
        /// </summary>
        public const string COL_DT_CHAVECAD_ULT_ATUALIZ = "dt_chavecad_ult_atualiz";

        public const string COL_NM_SITE = "nm_site";

        public const string COL_ENVIO_AUTO_CHAVECAD = "envio_auto_chavecad";

        public const string COL_ENVIO_AUTO_CHAVECAD_SMS = "envio_auto_chavecad_sms";

        public const string COL_ENVIO_AUTO_MSG_SMS = "envio_auto_msg_sms";

        public const string COL_ENVIO_AUTO_PATH = "envio_auto_path";

        public const string COL_COPIA_PDF = "copiapdf";

        public const string COL_COPIA_PDF_PATH = "copiapdf_path";

        public const string COL_SENHA_PROTECAO = "senha_protecao";

        public const string COL_PATH_RECEBE_RESPOSTA_SMS = "path_recebe_resposta_sms";

        //cod ParmNames
        public const string PARM_CHAVE = "@codigo";

        /// <summary>
        /// Each string is used both as the placeholder in the SQL text and as the item name
        /// ClientesDAO adds to the Persistencia list.
        /// </summary>
        public const string PARM_SENHA = "@senha";

        public const string PARM_PATH_ENVIO = "@path_envio";

        public const string PARM_PATH_IMAGEM = "@path_envio_imagem";

        public const string PARM_PATH_ENVIO_PDF = "@path_envio_pdf";

        public const string PARM_CRIPTO = "@cripto";

        public const string PARM_FORMATO = "@formato";

        public const string PARM_IDINSTALL = "@idinstall";

        public const string PARM_ENVIO_TEXTO = "@envio_texto";

        public const string PARM_ENVIO_IMAGEM = "@envio_imagem";

        public const string PARM_ENVIO_PDF = "@envio_pdf";

        public const string PARM_DATA_ULTIMO_LOG = "@data_ultimo_log";

        public const string PARM_NUM_LPP = "@num_lpp";

        public const string PARM_NOME_SMS = "@nome_sms";

        public const string PARM_FLAG_CRIPTO = "@flag_cripto";

        public const string PARM_HORA_INICIO_SMS = "@hora_inicio_sms";

        public const string PARM_HORA_FIM_SMS = "@hora_fim_sms";

        public const string PARM_DT_CHAVECAD_ULT_ATUALIZ = "@dt_chavecad_ult_atualiz";

        public const string PARM_NM_SITE = "@nm_site";

        public const string PARM_ENVIO_AUTO_CHAVECAD = "@envio_auto_chavecad";

        public const string PARM_ENVIO_AUTO_CHAVECAD_SMS = "@envio_auto_chavecad_sms";

        public const string PARM_ENVIO_AUTO_MSG_SMS = "@envio_auto_msg_sms";

        public const string PARM_ENVIO_AUTO_PATH = "@envio_auto_path";

        public const string PARM_COPIA_PDF = "@copiapdf";

        public const string PARM_COPIA_PDF_PATH = "@copiapdf_path";

        public const string PARM_SENHA_PROTECAO = "@senha_protecao";

        public const string PARM_PATH_RECEBE_RESPOSTA_SMS = "@path_recebe_resposta_sms";

        /// <summary>
        /// Retorna as colunas utilizadas no comando SELECT
        /// </summary>
        public static string GetAllColumnsForSelect()
        {
            // Lists all 27 column constants; rows are read by name, so order here is free, but
            // every name read in CriarObjetoCliente has to stay in this list.
            return "" + COL_CHAVE + "," + COL_SENHA + "," + COL_PATH_ENVIO + "," + COL_PATH_IMAGEM + "," + COL_PATH_ENVIO_PDF + "," + COL_CRIPTO + "," + COL_FORMATO + "," + COL_IDINSTALL + "," + COL_ENVIO_TEXTO + "," + COL_ENVIO_IMAGEM + "," + COL_ENVIO_PDF + "," + COL_DATA_ULTIMO_LOG + "," + COL_NUM_LPP + "," + COL_NOME_SMS + "," + COL_FLAG_CRIPTO + "," + COL_HORA_INICIO_SMS + "," + COL_HORA_FIM_SMS + "," + COL_NM_SITE + "," + COL_DT_CHAVECAD_ULT_ATUALIZ + "," + COL_ENVIO_AUTO_CHAVECAD + "," + COL_ENVIO_AUTO_CHAVECAD_SMS + "," + COL_ENVIO_AUTO_MSG_SMS + "," + COL_ENVIO_AUTO_PATH + "," + COL_COPIA_PDF + "," + COL_COPIA_PDF_PATH + "," + COL_SENHA_PROTECAO + "," + COL_PATH_RECEBE_RESPOSTA_SMS;
        }

        /// <summary>
        /// Retorna comando SQL para INSERT
        /// </summary>
        public static string GetAllColumnsForInsert()
        {
            // 23 columns and 23 placeholders in the same order, key first, which SetaParamInclusao
            // mirrors value for value.
            return "INSERT INTO " + TABLE + "(" + COL_CHAVE + "," + COL_SENHA + "," + COL_PATH_ENVIO + "," + COL_PATH_IMAGEM + "," + COL_PATH_ENVIO_PDF + "," + COL_CRIPTO + "," + COL_FORMATO + "," + COL_IDINSTALL + "," + COL_ENVIO_TEXTO + "," + COL_ENVIO_IMAGEM + "," + COL_ENVIO_PDF + "," + COL_DATA_ULTIMO_LOG + "," + COL_NUM_LPP + "," + COL_NOME_SMS + "," + COL_FLAG_CRIPTO + "," + COL_ENVIO_AUTO_CHAVECAD + "," + COL_ENVIO_AUTO_CHAVECAD_SMS + "," + COL_ENVIO_AUTO_MSG_SMS + "," + COL_ENVIO_AUTO_PATH + "," + COL_COPIA_PDF + "," + COL_COPIA_PDF_PATH + "," + COL_SENHA_PROTECAO + "," + COL_PATH_RECEBE_RESPOSTA_SMS + " )" + " VALUES (" + PARM_CHAVE + "," + PARM_SENHA + "," + PARM_PATH_ENVIO + "," + PARM_PATH_IMAGEM + "," + PARM_PATH_ENVIO_PDF + "," + PARM_CRIPTO + "," + PARM_FORMATO + "," + PARM_IDINSTALL + "," + PARM_ENVIO_TEXTO + "," + PARM_ENVIO_IMAGEM + "," + PARM_ENVIO_PDF + "," + PARM_DATA_ULTIMO_LOG + "," + PARM_NUM_LPP + "," + PARM_NOME_SMS + "," + PARM_FLAG_CRIPTO + "," + PARM_ENVIO_AUTO_CHAVECAD + "," + PARM_ENVIO_AUTO_CHAVECAD_SMS + "," + PARM_ENVIO_AUTO_MSG_SMS + "," + PARM_ENVIO_AUTO_PATH + "," + PARM_COPIA_PDF + "," + PARM_COPIA_PDF_PATH + "," + PARM_SENHA_PROTECAO + "," + PARM_PATH_RECEBE_RESPOSTA_SMS + " )";
        }

        /// <summary>
        /// Retorna comando SQL para UPDATE
        /// </summary>
        public static string GetAllColumnsForUpdate()
        {
            // 23 SET pairs and a WHERE on codigo; the key is not in SET, so an existing row keeps
            // its codigo through this statement.
            return "UPDATE " + TABLE + " SET " + COL_SENHA + "=" + PARM_SENHA + "," + COL_PATH_ENVIO + "=" + PARM_PATH_ENVIO + "," + COL_PATH_IMAGEM + "=" + PARM_PATH_IMAGEM + "," + COL_PATH_ENVIO_PDF + "=" + PARM_PATH_ENVIO_PDF + "," + COL_CRIPTO + "=" + PARM_CRIPTO + "," + COL_FORMATO + "=" + PARM_FORMATO + "," + COL_IDINSTALL + "=" + PARM_IDINSTALL + "," + COL_ENVIO_TEXTO + "=" + PARM_ENVIO_TEXTO + "," + COL_ENVIO_IMAGEM + "=" + PARM_ENVIO_IMAGEM + "," + COL_ENVIO_PDF + "=" + PARM_ENVIO_PDF + "," + COL_DATA_ULTIMO_LOG + "=" + PARM_DATA_ULTIMO_LOG + "," + COL_NUM_LPP + "=" + PARM_NUM_LPP + "," + COL_NOME_SMS + "=" + PARM_NOME_SMS + "," + COL_FLAG_CRIPTO + "=" + PARM_FLAG_CRIPTO + "," + COL_DT_CHAVECAD_ULT_ATUALIZ + "=" + PARM_DT_CHAVECAD_ULT_ATUALIZ + "," + COL_ENVIO_AUTO_CHAVECAD + "=" + PARM_ENVIO_AUTO_CHAVECAD + "," + COL_ENVIO_AUTO_CHAVECAD_SMS + "=" + PARM_ENVIO_AUTO_CHAVECAD_SMS + "," + COL_ENVIO_AUTO_MSG_SMS + "=" + PARM_ENVIO_AUTO_MSG_SMS + "," + COL_ENVIO_AUTO_PATH + "=" + PARM_ENVIO_AUTO_PATH + "," + COL_COPIA_PDF + "=" + PARM_COPIA_PDF + "," + COL_COPIA_PDF_PATH + "=" + PARM_COPIA_PDF_PATH + "," + COL_SENHA_PROTECAO + "=" + PARM_SENHA_PROTECAO + "," + COL_PATH_RECEBE_RESPOSTA_SMS + "=" + PARM_PATH_RECEBE_RESPOSTA_SMS + "" + " WHERE " + COL_CHAVE + "=" + PARM_CHAVE;
        }
    }

    #endregion

    /// <summary>
    /// Names for the CHAVECAD table, whose UPDATE targets rows by both cd_cliente and id_usua.
    /// </summary>
    public class ChavecadDIC
    {
        //nome da Tabela
        public const string TABLE = "CHAVECAD";

        //cod coluna
        public const string COL_CD_CLIENTE = "cd_cliente";

        public const string COL_ID_USUA = "id_usua";

        public const string COL_CD_USUCLI = "cd_usucli";

        public const string COL_TP_USUA = "tp_usua";

        public const string COL_NM_DADUSU = "nm_dadusu";

        /// <summary>
        /// Select-list form that trims nm_dadusu in SQL and aliases it back to nm_dadusu, so
        /// readers by column name get the trimmed text; only GetAllColumnsForSelect uses it, while
        /// INSERT and UPDATE use the plain name.
        /// </summary>
        public const string TRIM_COL_NM_DADUSU = "trim(nm_dadusu) as nm_dadusu";

        public const string COL_NM_DADUSU_EMAIL = "nm_dadusu_email";

        public const string COL_DADUSU_TEL_MOVEL = "cd_dadusu_tel_movel";

        public const string COL_NO_DADUSU_REGANS = "no_dadusu_regans";

        public const string COL_CD_DADUSU_CARTEIRA = "cd_dadusu_carteira";

        //cod ParmNames
        public const string PARM_CD_CLIENTE = "@cd_cliente";

        public const string PARM_ID_USUA = "@id_usua";

        public const string PARM_CD_USUCLI = "@cd_usucli";

        public const string PARM_TP_USUA = "@tp_usua";

        public const string PARM_NM_DADUSU = "@nm_dadusu";

        public const string PARM_NM_DADUSU_EMAIL = "@nm_dadusu_email";

        public const string PARM_DADUSU_TEL_MOVEL = "@cd_dadusu_tel_movel";

        public const string PARM_NO_DADUSU_REGANS = "@no_dadusu_regans";

        public const string PARM_CD_DADUSU_CARTEIRA = "@cd_dadusu_carteira";

        /// <summary>
        /// Retorna as colunas utilizadas no comando SELECT
        /// </summary>
        public static string GetAllColumnsForSelect()
        {
            // Nine columns, with nm_dadusu replaced by its trimmed alias.
            return "" + COL_CD_CLIENTE + "," + COL_ID_USUA + "," + COL_CD_USUCLI + "," + COL_TP_USUA + "," + TRIM_COL_NM_DADUSU + "," + COL_NM_DADUSU_EMAIL + "," + COL_DADUSU_TEL_MOVEL + "," + COL_NO_DADUSU_REGANS + "," + COL_CD_DADUSU_CARTEIRA;
        }

        /// <summary>
        /// Retorna comando SQL para INSERT
        /// </summary>
        public static string GetAllColumnsForInsert()
        {
            // All nine columns, the two key columns included, with placeholders in matching order.
            return "INSERT INTO " + TABLE + "(" + COL_CD_CLIENTE + "," + COL_ID_USUA + "," + COL_CD_USUCLI + "," + COL_TP_USUA + "," + COL_NM_DADUSU + "," + COL_NM_DADUSU_EMAIL + "," + COL_DADUSU_TEL_MOVEL + "," + COL_NO_DADUSU_REGANS + "," + COL_CD_DADUSU_CARTEIRA + " )" + " VALUES (" + PARM_CD_CLIENTE + "," + PARM_ID_USUA + "," + PARM_CD_USUCLI + "," + PARM_TP_USUA + "," + PARM_NM_DADUSU + "," + PARM_NM_DADUSU_EMAIL + "," + PARM_DADUSU_TEL_MOVEL + "," + PARM_NO_DADUSU_REGANS + "," + PARM_CD_DADUSU_CARTEIRA + " )";
        }

        /// <summary>
        /// Retorna comando SQL para UPDATE
        /// </summary>
        public static string GetAllColumnsForUpdate()
        {
            // Sets the seven non-key columns and matches on cd_cliente and id_usua, so both key
            // values must be supplied along with the seven others; the spaced " = " differs from
            // ClientesDIC's "=" but is the same SQL.
            return "UPDATE " + TABLE + " SET " + COL_CD_USUCLI + " = " + PARM_CD_USUCLI + "," + COL_TP_USUA + " = " + PARM_TP_USUA + "," + COL_NM_DADUSU + " = " + PARM_NM_DADUSU + "," + COL_NM_DADUSU_EMAIL + " = " + PARM_NM_DADUSU_EMAIL + "," + COL_DADUSU_TEL_MOVEL + " = " + PARM_DADUSU_TEL_MOVEL + "," + COL_NO_DADUSU_REGANS + " = " + PARM_NO_DADUSU_REGANS + "," + COL_CD_DADUSU_CARTEIRA + " = " + PARM_CD_DADUSU_CARTEIRA + "" + " WHERE " + COL_CD_CLIENTE + " = " + PARM_CD_CLIENTE + " AND " + COL_ID_USUA + " = " + PARM_ID_USUA;
        }
    }
}
