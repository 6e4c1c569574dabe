using System;
using System.IO;
using System.Text;
using System.Xml;
using Cripto;

namespace WelteTix
{
    /// <summary>
    /// Classe de suporte para formatações do XML
    /// </summary>
    internal class SuporteXML
    {
        #region MÉTODOS

        /// <summary>
        /// Trata a mensagem de erro do Xml de retorno
        /// </summary>
        /// <param name="xmlerro"></param>
        /// <param name="msgerro"></param>
        public static void TrataErro(string xmlerro, ref string msgerro)
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                xmldoc.LoadXml(xmlerro);
                // Reads only the msg child of the first msgsErro element. If either is missing,
                // the resulting exception is rethrown below.
                XmlNode node = xmldoc.GetElementsByTagName("msgsErro")[0];
                msgerro = node["msg"].InnerText;
            }
            catch (Exception ex)
            {
                // Rethrown as a plain Exception with the message only, so the original type and
                // stack trace are lost.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Formata Texto para XML ficar CDATA
        /// </summary>
        /// <param name="texto"></param>
        /// <returns></returns>
        public static string FormataTextoXML(string texto)
        {
            StringBuilder temp = new StringBuilder();

            temp.Append("<![CDATA[" + texto + "]]>");

            return temp.ToString();
        }

        /// <summary>
        /// Função para retornar DateTime para o Formato XML
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static string ConverterParaDateTimeXml(DateTime dateTime)
        {
            // MinValue is treated as "no date" and becomes an empty string.
            if (dateTime != DateTime.MinValue)
                return dateTime.ToString("yyyy-MM-ddTHH:mm:ss");
            else
                return "";
        }

        /// <summary>
        /// Método que criptografa dados pré determinados do xml 
        /// </summary>
        /// <returns></returns>
        public static bool CriptografaXML(FileInfo filename, string pathDestino)
        {
            string nomeArq = filename.FullName;
            // Saving to this path overwrites any file of the same name already in the destination.
            string pathArq = pathDestino + "\\" + filename.Name;
            string s = "";

            // The source is deleted only after the encrypted copy is saved, so a failure leaves
            // the readable file in place.
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                xmldoc.Load(nomeArq);
                // Only direct children of the first S_LINE element are examined, plus the nesting
                // under SL_OPER below.
                XmlNodeList nodelist = xmldoc.GetElementsByTagName("S_LINE")[0].ChildNodes;

                foreach (XmlNode node2 in nodelist)
                {
                    // Empty SL_CHAVE and SL_SENHA are left as they are. SL_COD_DOC is encrypted
                    // even when empty.
                    if ((node2.Name == "SL_CHAVE") && (!string.IsNullOrEmpty(node2.InnerText)))
                    {
                        // s is shared across every call in this method, and its value is not read
                        // here.
                        node2.InnerText = Cripto.Cripto.GeraCripto(node2.InnerText, ref s);
                    }

                    if ((node2.Name == "SL_SENHA") && (!string.IsNullOrEmpty(node2.InnerText)))
                    {
                        node2.InnerText = Cripto.Cripto.GeraCripto(node2.InnerText, ref s);
                    }

                    if (node2.Name == "SL_COD_DOC")
                    {
                        node2.InnerText = Cripto.Cripto.GeraCripto(node2.InnerText, ref s);
                    }

                    if (node2.Name == "SL_OPER")
                    {
                        foreach (XmlNode node3 in node2.ChildNodes)
                        {
                            if (node3.Name == "OPER_REGANS")
                            {
                                node3.InnerText = Cripto.Cripto.GeraCripto(node3.InnerText, ref s);
                            }

                            if (node3.Name == "OPER_NUMCARTEIRA")
                            {
                                node3.InnerText = Cripto.Cripto.GeraCripto(node3.InnerText, ref s);
                            }

                            if (node3.Name == "OPER_NUMGUIA")
                            {
                                // Only the first child node's value is replaced. Setting InnerText
                                // here would wipe the nested OPER_EXAME elements handled next.
                                // This assumes the first child is the text node.
                                string numguia = Cripto.Cripto.GeraCripto(node3.FirstChild.Value.Trim(), ref s);
                                node3.FirstChild.Value = numguia;

                                foreach (XmlNode node4 in node3.ChildNodes)
                                {
                                    if (node4.Name == "OPER_EXAME")
                                    {
                                        node4.InnerText = Cripto.Cripto.GeraCripto(node4.InnerText, ref s);
                                    }
                                }
                            }
                        }
                    }
                }

                // Salva arquivo criptografado no path WAITING para garantia da proxima execução não consumir o \
                // arquivo em FILESIN.
                xmldoc.Save(pathArq);
                // Apaga o arquivo TX_... com dados legiveis
                File.Delete(nomeArq);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

            // Reached only after the file is saved and the source deleted; any failure throws
            // instead.
            return true;
        }

        #endregion
    }
}
