using System;
using System.Net;
using System.Net.Mail;
using WelteTix.resultados;

namespace WelteTix
{
    /// <summary>
    /// Classe de envio de e-mail
    /// </summary>
    public class EmailSL
    {
        #region PROPRIEDADES
        private string _email = "";
        private string _smtp = "";
        private string _login = "";
        private string _senha = "";
        private string _porta = "25";

        /// <summary>
        /// E-mail do remetente
        /// </summary>
        public string Email
        {
            set { _email = value; }
            get { return _email; }
        }

        public string Smtp
        {
            set { _smtp = value; }
            get { return _smtp; }
        }

        /// <summary>
        /// Usuario de autenticação com o Servidor de email
        /// </summary>
        public string Login
        {
            set { _login = value; }
            get { return _login; }
        }

        /// <summary>
        /// Senha de autenticação com o Servidor de email
        /// </summary>
        public string Senha
        {
            set { _senha = value; }
            get { return _senha; }
        }

        /// <summary>
        /// Porta de saída na conexão com o Servidor de email
        /// Padrão : 25
        /// </summary>
        public string Porta
        {
            set { _porta = value; }
            get { return _porta; }
        }
        #endregion

        #region MÉTODOS PÚBLICOS

        /// <summary>
        /// Método geral para envio de e-mail
        /// </summary>
        /// <param name="email_destinatario"></param>
        /// <param name="email_remetente"></param>
        /// <param name="email_resposta"></param>
        /// <param name="assunto"></param>
        /// <param name="msg"></param>
        /// <returns>Retorna true ou false</returns>
        public bool EnviaEmailSeldetia(string email_destinatario, string email_remetente, string email_resposta,
                                    string assunto, string msg)
        {
            String textoNomeRemetente = "Conecta S_Line";

            MailMessage email = new MailMessage();

            // The display name and address are joined into one string that MailAddress must parse.
            // A malformed email_remetente throws here, before any send.
            email.From = new MailAddress(textoNomeRemetente + "<" + email_remetente + ">");

            email.To.Add(email_destinatario);
            email.ReplyToList.Add(email_resposta);
            email.Priority = MailPriority.Normal;
            email.IsBodyHtml = true;
            email.Subject = assunto;
            email.Body = msg;
            // Subject and body are both encoded as ISO-8859-1, so characters outside Latin-1
            // cannot be represented.
            email.SubjectEncoding = System.Text.Encoding.GetEncoding("ISO-8859-1");
            email.BodyEncoding = System.Text.Encoding.GetEncoding("ISO-8859-1");

            SmtpClient servidor = new SmtpClient();
            servidor.Credentials = new NetworkCredential(Login, Senha);
            servidor.Host = Smtp;

            // The port is parsed outside the try. A non-numeric Porta therefore surfaces as a
            // FormatException rather than the wrapped message below.
            servidor.Port = int.Parse(Porta, System.Globalization.CultureInfo.InvariantCulture);
            try
            {
                servidor.Send(email);

                return true;
            }
            catch (Exception ex)
            {
                // Failures are never reported as false. The caller gets a plain Exception carrying
                // only the inner message.
                throw new Exception("Ocorreram problemas no envio do e-mail. Erro = " + ex.Message);
            }
            finally
            {
                // Runs whether or not sending succeeded.
                email.Dispose();
                servidor.Dispose();
            }
        }
        #endregion
    }
}
