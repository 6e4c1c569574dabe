using System;
using System.Collections;
using System.IO;
using System.Linq;

namespace WelteTix
{
    internal class UtilChunkFile
    {
        private void PegaListaImagensPDF(string documento, string caminho, ref ArrayList lista, ref Int32 tamanho)
        {
            // lista starts empty on each call, but tamanho is added onto the value passed in.
            lista = new ArrayList();

            // The extension is matched in any case, so ".PDF" files are listed too.
            var files = from file in Directory.EnumerateFiles(caminho, "*.*", SearchOption.AllDirectories)
                        where file.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase)
                        select file;

            foreach (string sFileName in files)
            {
                // Matches file names that start with documento. Each match adds the file path.
                if (Path.GetFileName(sFileName).IndexOf(documento) == 0)
                {
                    var info = new FileInfo(sFileName);
                    tamanho = tamanho + Convert.ToInt32(info.Length);
                    lista.Add(sFileName);
                }
            }
        }
    }
}
