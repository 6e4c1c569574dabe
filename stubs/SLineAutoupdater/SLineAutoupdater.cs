// Stand-in for SLineAutoupdater.dll, the maker's self-updater, which these machines cannot have.
// Only the members the program calls. Its config SLineAutoupdater.xml, beside the program,
// gives the update address (<Url>): an http address (the portal stand-in serves one) or a local
// folder. There, UpdateList.xml lists the files (<File Name="..."/>). Update() fetches each one
// and replaces the program's file, keeping the old one in Backup\; RollBack() puts the copies back.
using System;
using System.IO;
using System.Net;
using System.Xml;

namespace SLineAutoupdater
{
    public interface IAutoUpdater
    {
        void Update();
        void RollBack();
    }

    public class AutoUpdater : IAutoUpdater
    {
        private readonly string _pasta = AppDomain.CurrentDomain.BaseDirectory;

        private string PastaBackup
        {
            get { return Path.Combine(_pasta, "Backup"); }
        }

        private string Endereco()
        {
            XmlDocument config = new XmlDocument();
            config.Load(Path.Combine(_pasta, "SLineAutoupdater.xml"));
            XmlNode url = config.SelectSingleNode("/AutoUpdater/Url");
            if (url == null || url.InnerText.Trim() == "")
                throw new NotSupportedException("Url");
            string endereco = url.InnerText.Trim();
            return endereco.EndsWith("/") ? endereco : endereco + "/";
        }

        private static byte[] Baixa(string endereco)
        {
            if (endereco.StartsWith("http://") || endereco.StartsWith("https://"))
            {
                using (WebClient web = new WebClient())
                    return web.DownloadData(endereco);
            }
            return File.ReadAllBytes(endereco);
        }

        public void Update()
        {
            string endereco = Endereco();
            XmlDocument lista = new XmlDocument();
            using (MemoryStream ms = new MemoryStream(Baixa(endereco + "UpdateList.xml")))
                lista.Load(ms);

            Directory.CreateDirectory(PastaBackup);
            foreach (XmlElement arquivo in lista.SelectNodes("/UpdateList/File"))
            {
                string nome = Path.GetFileName(arquivo.GetAttribute("Name"));
                if (nome == "")
                    throw new ArgumentException("File");
                byte[] novo = Baixa(endereco + nome);
                string destino = Path.Combine(_pasta, nome);
                if (File.Exists(destino))
                    File.Copy(destino, Path.Combine(PastaBackup, nome), true);
                File.WriteAllBytes(destino, novo);
            }
        }

        public void RollBack()
        {
            if (!Directory.Exists(PastaBackup))
                return;
            foreach (string copia in Directory.GetFiles(PastaBackup))
                File.Copy(copia, Path.Combine(_pasta, Path.GetFileName(copia)), true);
        }
    }
}
