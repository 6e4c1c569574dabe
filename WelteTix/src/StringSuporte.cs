using System;
using System.Globalization;

namespace WelteTix
{
    /// <summary>
    /// Classe que contém métodos de auxilio de string
    /// </summary>
    public class StringSuporte
    {
        /// <summary>
        /// Coloca a palavra entre aspas
        /// </summary>
        /// <param name="argumento">string a ser colocada entra aspas</param>
        /// <returns></returns>
        public static string Plic(string argumento)
        {
            // Quotes are doubled before trimming, so "d'agua" becomes 'd''agua'. A null argument
            // throws.
            return "'" + argumento.Replace("'", "''").Trim() + "'";
        }

        /// <summary>
        /// Extrai o nome do arquivo passado o path
        /// </summary>
        /// <param name="nomeArqCompleto">nome do arquivo</param>
        /// <returns></returns>
        public static string ExtraiNomeArquivo(string nomeArqCompleto)
        {
            int posBarra;
            int pos = 0;

            // Only backslashes separate folders. "C:\in\TX_1.xml" gives "TX_1.xml", and a name
            // with no backslash comes back whole.
            posBarra = nomeArqCompleto.IndexOf(@"\", pos);

            while (posBarra != -1)
            {
                pos = posBarra + 1;
                posBarra = nomeArqCompleto.IndexOf(@"\", pos);
            }

            return nomeArqCompleto.Substring(pos);
        }

        /// <summary>
        /// Pega o nome do arquivo sem a extensão
        /// </summary>
        /// <param name="nomeArq"></param>
        /// <returns></returns>
        public static string NomeArquivoSemExtensao(string nomeArq)
        {
            string nomeSemExtensao = nomeArq;

            // Cuts at the first dot, so "TX_1.v2.xml" gives "TX_1". A name starting with a dot is
            // returned unchanged.
            if (nomeArq.IndexOf('.') > 0)
            {
                nomeSemExtensao = nomeArq.Substring(0, nomeArq.IndexOf('.'));
            }

            return nomeSemExtensao;
        }

        /// <summary>
        /// Trata DATE para ser inserido no banco de dados
        /// </summary>
        public static string DateTime(DateTime data)
        {
            // en-US fixes "/" as the date separator and keeps the output independent of the
            // machine culture.
            return data.ToString(@"yyyy/MM/dd HH:mm:ss", new CultureInfo("en-US"));
        }

        /// <summary>
        /// Verifica se existe algum caracter diferente de Numerico ou Texto
        /// </summary>
        /// <param name="campo">String a ser validada</param>
        /// <returns></returns>
        public static bool ValidaCaracter(string campo)
        {
            char[] caracter = campo.ToCharArray();

            for (int cont = 0; cont < caracter.Length; cont++)
            {
                // Only ASCII digits and letters pass; accented letters, spaces and punctuation
                // fail. An empty string passes.
                if (!((caracter[cont] >= 48 & caracter[cont] <= 57) | (caracter[cont] >= 65 & caracter[cont] <= 90) | (caracter[cont] >= 97 & caracter[cont] <= 122)))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Valida se o número é de celular
        /// ex: 9974646456
        /// É obrigatório que existam no mínimo 10 caracteres
        /// e que a terceira posição seja 6, 7, 8 ou 9.
        /// </summary>
        /// <returns>Retorna true se for um número de celular VÁLIDO e false caso contrário.</returns>
        public static bool ValidaNumeroCelular(string numero)
        {
            bool isValid = true;

            //Verifica se foi passado algum numero, se não retorna false
            if (numero.Length == 0)
                return false;

            //Verifica se o numero possui pelo menos 10 dígitos, no minimo
            if (isValid && numero.Length < 10)
                return false;

            // The third character must be a digit, or Int32.Parse throws. For "9974646456" it is
            // 7, so the number is accepted. A 0 or 1 in that position also yields false.
            Int32 corte = Int32.Parse(numero.Substring(2, 1));

            if (isValid)
            {
                if (corte >= 2 && corte <= 5)
                    return false;
                else if (corte >= 6 && corte <= 9) //verifica se a terceira posição é 6, 7, 8 por 9.
                    return true;
            }

            return false;
        }


        public static string GetStringBetween(string STR, string FirstString, string LastString)
        {
            // Uses the first occurrence of each marker. For "a[b]c" with "[" and "]", Pos1 is 2
            // and Pos2 is 3, giving "b". If the end marker comes before the start, the length is
            // negative and Substring throws.
            int Pos1 = STR.IndexOf(FirstString) + FirstString.Length;
            int Pos2 = STR.IndexOf(LastString);

            return STR.Substring(Pos1, Pos2 - Pos1);
        }
    }
}
