/*
 * Holds ten values for one record: an integer identifier and nine strings, including a client
 * code, a user type, contact fields and a search text. Each value sits in a private field and is
 * exposed through a matching get/set property that neither checks nor changes it. Three
 * constructors let callers fill nothing, only the identifier and search text, or every field at
 * once. No other logic or shared state is involved.
 */
namespace WelteTix.Dominio
{
    public class Chavecad
    {
        /// <summary>
        /// Every field starts at 0 or an empty string, so an unset property returns these values
        /// rather than null; only a setter or a constructor argument can store null.
        /// </summary>
        int _id_usua = 0;
        string _cd_cliente = "";
        string _cd_usucli = "";
        string _nm_dadusu = "";
        string _nm_dadusu_email = "";
        string _cd_dadusu_tel_movel = "";
        string _no_dadusu_regans = "";
        string _cd_dadusu_carteira = "";
        string _tp_usua = "";
        string _nm_pesquisa = "";

        public Chavecad()
        {
        }

        /// <summary>
        /// Sets only the identifier and the search text; the other eight fields keep their
        /// empty-string starting values.
        /// </summary>
        public Chavecad(int id_usua,string nm_pesquisa)
        {
            _id_usua = id_usua;
            _nm_pesquisa = nm_pesquisa;
        }

        /// <summary>
        /// The argument order differs from the field order: cd_cliente comes first, then id_usua,
        /// and tp_usua is fourth, ahead of the name and contact values. Nine parameters are
        /// strings, so swapping two of them still compiles, and positional callers must match this
        /// order exactly.
        /// </summary>
        public Chavecad(string cd_cliente, int id_usua,string cd_usucli,string tp_usua,string nm_dadusu,string nm_dadusu_email,string cd_dadusu_tel_movel,string no_dadusu_regans,string cd_dadusu_carteira, string nm_pesquisa)
        {
            _cd_cliente = cd_cliente;
            _id_usua = id_usua;
            _cd_usucli = cd_usucli;
            _tp_usua = tp_usua;
            _nm_dadusu = nm_dadusu;
            _nm_dadusu_email = nm_dadusu_email;
            _cd_dadusu_tel_movel = cd_dadusu_tel_movel;
            _no_dadusu_regans = no_dadusu_regans;
            _cd_dadusu_carteira = cd_dadusu_carteira;
            _nm_pesquisa = nm_pesquisa;
        }

        /// <summary>
        /// Like every property here, it passes the value straight through with no trimming or
        /// validation, so readers get exactly what was last assigned.
        /// </summary>
        public string CdCliente
        {
            get
            {
                return _cd_cliente;
            }
            set
            {
                _cd_cliente = value;
            }

        }

        public int IdUsua
        {
            get
            {
                return _id_usua;
            }
            set
            {
                _id_usua = value;
            }
        

        }
        
        public string CdUsucli
        {
            get
            {
                return _cd_usucli;
            }
            set
            {
                _cd_usucli = value;
            }
        

        }

        public string NmDadusu
        {
            get
            {
                return _nm_dadusu;
            }
            set
            {
                _nm_dadusu = value;
            }

        }

        public string NmDadusuEmail
        {
            get
            {
                return _nm_dadusu_email;
            }
            set
            {
                _nm_dadusu_email = value;
            }
        }


        public string CdDadusuTelMovel
        {
            get
            {
                return _cd_dadusu_tel_movel;
            }
            set
            {
                _cd_dadusu_tel_movel = value;
            }
        }


        public string NoDadusuRegans
        {
            get
            {
                return _no_dadusu_regans;
            }
            set
            {
                _no_dadusu_regans = value;
            }
        }


        public string CdDadusuCarteira
        {
            get
            {
                return _cd_dadusu_carteira;
            }
            set
            {
                _cd_dadusu_carteira = value;
            }
        }

        public string TpUsua
        {
            get
            {
                return _tp_usua;
            }
            set
            {
                _tp_usua = value;
            }
        }

        /// <summary>
        /// Together with IdUsua, this is the only value that the two-argument constructor sets.
        /// </summary>
        public string NmPesquisa
        {
            get
            {
                return _nm_pesquisa;
            }
            set
            {
                _nm_pesquisa = value;
            }
        }


    }
}
