// Stand-in for Cripto.dll, the maker's separate encryption library, which these machines cannot
// have. Only the members the program calls, with a reversible encoding of its own: "CR1:"
// followed by the Base64 of the UTF-8 text. The portal stand-in reads it with the same class.
using System;
using System.Text;

namespace Cripto
{
    public static class Cripto
    {
        private const string Marca = "CR1:";

        /// <summary>Devolve o texto cifrado; criptoAtual recebe a marca usada.</summary>
        public static string GeraCripto(string texto, ref string criptoAtual)
        {
            criptoAtual = Marca;
            return Marca + Convert.ToBase64String(Encoding.UTF8.GetBytes(texto ?? ""));
        }

        /// <summary>Devolve o texto decifrado; criptoAtual = "ERRO" quando o texto não está cifrado.</summary>
        public static string VerificaCripto(string texto, ref string criptoAtual)
        {
            if (texto != null && texto.StartsWith(Marca))
            {
                try
                {
                    criptoAtual = Marca;
                    return Encoding.UTF8.GetString(Convert.FromBase64String(texto.Substring(Marca.Length)));
                }
                catch (FormatException)
                {
                }
            }
            criptoAtual = "ERRO";
            return texto;
        }

        /// <summary>Monta o parâmetro de acesso à gerência do cliente (seguro para URL).</summary>
        public static void GeraString(string chave, string senha, ref string dataHora, ref string str)
        {
            string atual = "";
            dataHora = DateTime.Now.ToString("yyyyMMddHHmmss");
            str = Uri.EscapeDataString(GeraCripto(chave + ";" + senha + ";" + dataHora, ref atual));
        }
    }
}
