using System;
using System.Globalization;

namespace WelteTix
{
    /// <summary>
    /// Conversões dos textos lidos da base de dados (QueryResult devolve "" para nulos).
    /// </summary>
    public static class Conversor
    {
        public static int ConverterParaInteiro(string valor)
        {
            int retorno;
            int.TryParse(valor.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out retorno);
            return retorno;
        }

        /// <summary>
        /// Aceita a data no formato da cultura atual ou ISO; texto vazio ou inválido dá DateTime.MinValue.
        /// </summary>
        public static DateTime ConverterParaData(string valor)
        {
            DateTime retorno;
            if (DateTime.TryParse(valor, CultureInfo.CurrentCulture, DateTimeStyles.None, out retorno)
                || DateTime.TryParse(valor, CultureInfo.InvariantCulture, DateTimeStyles.None, out retorno))
            {
                return retorno;
            }
            return DateTime.MinValue;
        }

        public static string ConverterParaString(object valor)
        {
            return valor == null ? "" : valor.ToString();
        }
    }
}
