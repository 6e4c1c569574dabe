using System;
using System.Windows.Forms;
using WelteTix.Dominio;

namespace WelteTix
{
    /// <summary>
    /// A fila de documentos do cliente: listar, ler e rejeitar os arquivos da pasta de envio.
    /// </summary>
    public partial class Comunicador
    {
        public enum TipoLedoc
        {
            DocumentoCompleto,
            tlXML
        }

        public void GeraErroArquivos() { throw new NotImplementedException(); }
        public void CriptografarArquivos(string caminhoOrigem) { throw new NotImplementedException(); }
        public void ComporIMGXML(Clientes cliente, ref int totalErro, ref string xsign, bool exibeErro) { throw new NotImplementedException(); }
        public void ComporArqPdf(Clientes cliente, ref int totalErro, ref string xsign, bool exibeErro) { throw new NotImplementedException(); }
        public void ComporPDFXML(Clientes cliente, ref int totalErro, ref string xsign, bool exibeErro) { throw new NotImplementedException(); }
        public void CriaDocEnvioAutoChaveCad(Clientes cliente, bool exibeErro) { throw new NotImplementedException(); }
        public void GeraLogErro(Documento doc, int codErro, string msg, bool exibeErro, string tipo) { throw new NotImplementedException(); }
        public bool CarregaDocumentoXML(string arquivo, ref ListViewItem item, bool exibeErro, ref Documento doc) { throw new NotImplementedException(); }
        public bool CarregaDocumento(string arquivo, string formato, ref ListViewItem item, bool exibeErro, string dirImagem, ref Documento doc) { throw new NotImplementedException(); }
        public bool VerificaReenvio(string arquivo, bool exibeErro, Documento doc) { throw new NotImplementedException(); }
        public void MoveArquivoErrado(string arquivo) { throw new NotImplementedException(); }
        public bool LeDocumentoXML(TipoLedoc tipo, string arquivo, ref Documento doc) { throw new NotImplementedException(); }
        public bool LeDocumento(TipoLedoc tipo, string arquivo, string formato, ref Documento doc) { throw new NotImplementedException(); }
        public bool LeDocumento(string arquivo, string formato, ref string texto) { throw new NotImplementedException(); }
        public static string RemoveIdInstall(string codDocumento) { throw new NotImplementedException(); }
    }
}
