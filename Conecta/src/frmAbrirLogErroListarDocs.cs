using System;
using System.Drawing;

namespace Conecta
{
    /// <summary>
    /// Todos os erros ao listar os documentos do cliente atual (ERROS tipo "R"; a base guarda
    /// 60 dias). Exibir > Erros ao Listar Documentos à Enviar. A mesma lista de frmLogArquivos,
    /// sem o limite de hoje.
    /// </summary>
    public class frmAbrirLogErroListarDocs : frmLogArquivos
    {
        #region Construtor
        public frmAbrirLogErroListarDocs() : base(DateTime.MinValue)
        {
            this.ClientSize = new Size(600, 358);
            this.Name = "frmAbrirLogErroListarDocs";
            this.Text = "Erros ao Listar Documentos";
        }
        #endregion
    }
}
