/*
 * Holds the fields of one document. Every string defaults to "" and every list to an empty one, so
 * readers need no null checks. Two values are computed on each read: chavePrincipal from the first
 * entry of chaves, and dadosoper. dadosoper serializes the operator data (regans, carteira, guides
 * and their exams) to JSON through the nested SLOPER and OPERNUMGUIA classes.
 */
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace WelteTix
{
    public class Documento
    {
        public string cliente { get; set; } = "";
        public ArrayList chaves { get; set; } = new ArrayList();
        public string senha { get; set; } = "";
        public string documento { get; set; } = "";
        public string servico { get; set; } = "";
        public string titulo { get; set; } = "";
        public string formatacao { get; set; } = "";
        public string chavesadicionais { get; set; } = "";
        public string texto { get; set; } = "";
        public string examesJson { get; set; } = "";
        public string laudoabertoJson { get; set; } = "";
        
        public string chavePrincipal
        {
            get
            {
                // The ArrayList indexer throws ArgumentOutOfRangeException when chaves is empty.
                return chaves[0].ToString();
            }
        }
        public string tpusu { get; set; } = "";
        public string smstipo { get; set; } = "";
        public string dataf { get; set; } = "";
        public string celular { get; set; } = "";
        public string regans { get; set; } = "";
        public string tipoLA { get; set; } = "";

        public string dadosoper
        {
            get
            {
                // Recomputed on every read, so changes to regans, carteira, numguia or exameguia
                // show up immediately.
                return DadosOperJSON(regans, carteira, numguia, exameguia);
            }
        }
        public ArrayList numguia { get; set; } = new ArrayList();
        public ArrayList exameguia { get; set; } = new ArrayList();
        public string carteira { get; set; } = "";
        public string dt_real { get; set; } = "";
        public string msg_sms { get; set; } = "";
        public string schedule_sms { get; set; } = "";
        public List<string> parms_sms { get; set; } = new List<string>();
        public string tp_sms { get; set; } = "";
        public string datafile { get; set; } = "";
        public string nomearq { get; set; } = "";

        #region Classes Anonimas
        /// <summary>
        /// Returns "" when regans is empty. When there are no guides, OPER_NUMGUIA stays null and
        /// is serialized as null.
        /// </summary>
        private string DadosOperJSON(string regans, string carteira, ArrayList numguia, ArrayList exameguia)
        {
            string retorno = "";
            if (!string.IsNullOrEmpty(regans))
            {
                SLOPER oper = new SLOPER()
                {
                    OPER_REGANS = regans,
                    OPER_NUMCARTEIRA = carteira
                };
                if (numguia.Count > 0)
                {
                    oper.OPER_NUMGUIA = new List<OPERNUMGUIA>();
                    foreach (string guia in numguia)
                    {
                        OPERNUMGUIA item = new OPERNUMGUIA() { text = guia };
                        // exameguia defaults to an empty list, so each guide normally gets an
                        // OPER_EXAME list, which is empty when no entry Key matches the guide. Its
                        // items must be DictionaryEntry values.
                        if (exameguia != null)
                        {
                            item.OPER_EXAME = new List<string>();

                            foreach (DictionaryEntry entry in exameguia)
                            {
                                if (entry.Key.ToString() == guia)
                                {
                                    item.OPER_EXAME.Add(entry.Value.ToString());
                                }
                            }
                        }
                        oper.OPER_NUMGUIA.Add(item);
                    }
                }
                // Example: regans R, carteira C and one guide G1 with exam E1 give
                // {"OPER_REGANS":"R","OPER_NUMCARTEIRA":"C","OPER_NUMGUIA":[{"#text":"G1","OPER_EXAME":["E1"]}]}.
                retorno = JsonConvert.SerializeObject(oper);
            }
            return retorno;
        }


        #region classes
        public class ParamAutenticacao
        {
            public string NM_SITE { get; set; }
            public string DT_SERVER { get; set; }
            public string MAX_SIZE_PDF { get; set; }
            public string MAX_SIZE_IMG { get; set; }
        }
        public class SLOPER
        {
            public string OPER_REGANS { get; set; }
            public string OPER_NUMCARTEIRA { get; set; }
            public List<OPERNUMGUIA> OPER_NUMGUIA { get; set; }
        }
        public class OPERNUMGUIA
        {
            /// <summary>
            /// "#text" is the name Json.NET uses for an element's own text when converting between
            /// JSON and XML. If this JSON is converted, the guide number becomes the text of
            /// OPER_NUMGUIA beside its OPER_EXAME children, the same shape MontaArquivo writes.
            /// </summary>
            [JsonProperty("#text")]
            public string text { get; set; }
            public List<string> OPER_EXAME { get; set; }
        }
        #endregion
        #endregion

    }
}
