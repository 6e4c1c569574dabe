/*
 * Helpers for the service's XML: they read the first error message from a reply, wrap text in
 * CDATA, format dates, and encrypt chosen fields of an S_LINE file before moving it to another
 * folder. Every loaded document has XmlResolver set to null, so no external DTD or entity is
 * fetched. Failures in TrataErro and CriptografaXML are rethrown as a plain Exception that carries
 * only the original message, so the original type and stack trace are lost.
 */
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
                // Takes the msg child of the first msgsErro element. If either is missing, null is
                // dereferenced and the resulting exception is rewrapped below.
                XmlNode node = xmldoc.GetElementsByTagName("msgsErro")[0];
                msgerro = node["msg"].InnerText;
            }
            catch (Exception ex)
            {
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

            // For "abc" this gives "<![CDATA[abc]]>"; the text is inserted unchanged.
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
            // DateTime.MinValue stands for "no date" and yields an empty string. Otherwise the
            // result is year-month-day, a literal T, then 24-hour time with no fraction or offset.
            // The ':' is the current culture's time separator, since no culture is passed.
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
            // The output keeps the source file name inside pathDestino, joined with a backslash.
            // If the save succeeds but the delete fails, both files remain and the exception is
            // still thrown.
            string pathArq = pathDestino + "\\" + filename.Name;
            string s = "";

            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                xmldoc.Load(nomeArq);
                // Only the direct children of the first S_LINE element are examined, and a file
                // without S_LINE throws.
                XmlNodeList nodelist = xmldoc.GetElementsByTagName("S_LINE")[0].ChildNodes;

                foreach (XmlNode campo in nodelist)
                {
                    // SL_CHAVE and SL_SENHA are encrypted only when they hold text, whereas
                    // SL_COD_DOC below is encrypted even when empty. The same s is passed by
                    // reference to every GeraCripto call for the file.
                    if ((campo.Name == "SL_CHAVE") && (!string.IsNullOrEmpty(campo.InnerText)))
                    {
                        campo.InnerText = Cripto.Cripto.GeraCripto(campo.InnerText, ref s);
                    }

                    if ((campo.Name == "SL_SENHA") && (!string.IsNullOrEmpty(campo.InnerText)))
                    {
                        campo.InnerText = Cripto.Cripto.GeraCripto(campo.InnerText, ref s);
                    }

                    if (campo.Name == "SL_COD_DOC")
                    {
                        campo.InnerText = Cripto.Cripto.GeraCripto(campo.InnerText, ref s);
                    }

                    if (campo.Name == "SL_OPER")
                    {
                        foreach (XmlNode campoOper in campo.ChildNodes)
                        {
                            if (campoOper.Name == "OPER_REGANS")
                            {
                                campoOper.InnerText = Cripto.Cripto.GeraCripto(campoOper.InnerText, ref s);
                            }

                            if (campoOper.Name == "OPER_NUMCARTEIRA")
                            {
                                campoOper.InnerText = Cripto.Cripto.GeraCripto(campoOper.InnerText, ref s);
                            }

                            if (campoOper.Name == "OPER_NUMGUIA")
                            {
                                // Only the first child's value is replaced, so the guide number is
                                // expected as text ahead of the OPER_EXAME elements. If the first
                                // child is an element, its Value is null and Trim throws. The
                                // exams are then encrypted one by one.
                                string numguia = Cripto.Cripto.GeraCripto(campoOper.FirstChild.Value.Trim(), ref s);
                                campoOper.FirstChild.Value = numguia;

                                foreach (XmlNode exame in campoOper.ChildNodes)
                                {
                                    if (exame.Name == "OPER_EXAME")
                                    {
                                        exame.InnerText = Cripto.Cripto.GeraCripto(exame.InnerText, ref s);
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

            // Reached only after both the save and the delete succeed; every failure throws
            // instead of returning false.
            return true;
        }

        #endregion
    }
}
