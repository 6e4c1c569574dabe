// Stand-in for the results portal's SOAP services (envioservidor and EnvioSmsSline), which these
// machines cannot reach. Keeps its data in plain UTF-8 text files under a data folder (see
// Servidor.cs). Usage: Portal.exe <data folder> [port, default 8090]
using System;
using System.Threading;

namespace Portal
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string pasta = args.Length > 0 ? args[0] : "dados";
            int porta = args.Length > 1 ? int.Parse(args[1]) : 8090;
            Servidor servidor = new Servidor(pasta, porta);
            servidor.Iniciar();
            Console.WriteLine("Portal em http://127.0.0.1:" + porta + "/ (dados em " + servidor.Pasta + ")");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
