/*
 * Builds and sends HTML email over SMTP from a QEmail request, reading sender and connection
 * settings from the EmailsSettings configuration section on every call. SendMail and
 * SendMailAlways follow the same steps: split the recipient lists, set SSL and credentials, add
 * the optional attachment, send, then dispose the message and client. Two static helpers work
 * without configuration: ExisteUrl probes a URL with an HTTP request, and GenerarStringByHtml
 * strips tags from markup.
 */
using Microsoft.Extensions.Configuration;
using PortalWeb.Models;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Text.RegularExpressions;

namespace PortalWeb
{
    public class Tools : ITools
    {
        #region Constructores
        public Tools(IConfiguration configuration)
        {
            _configuration = configuration;
        }
        #endregion
        #region DataMembers
        protected readonly IConfiguration _configuration;
        public static StringBuilder TempMenssage = new StringBuilder();
        #endregion
        #region Envio de emails
        public void NotSendMail(QEmail q)
        {
        }
        public void SendMail(QEmail q)
        {
            MailMessage message = new MailMessage();
            SmtpClient client = new SmtpClient();
            try
            {
                // GetValue returns the type's default for a missing key, so an absent SENDMAIL
                // means false and nothing is sent, and an absent PORT means 0.
                bool EnviarMail = _configuration.GetValue<bool>("EmailsSettings:SENDMAIL");
                string Cuenta = _configuration.GetValue<string>("EmailsSettings:FROM");
                string Alias = _configuration.GetValue<string>("EmailsSettings:DISPLAY");
                string Server = _configuration.GetValue<string>("EmailsSettings:SERVER");
                string Usuario = _configuration.GetValue<string>("EmailsSettings:USER");
                string Clave = _configuration.GetValue<string>("EmailsSettings:PSW");
                int Port = _configuration.GetValue<int>("EmailsSettings:PORT");
                ///Envio solo de esta manera
                MailAddress fromAddress = new MailAddress(Cuenta, Alias, Encoding.GetEncoding("iso-8859-1"));
                // The display name was given ISO-8859-1 encoding when the address was built, which
                // governs how non-ASCII characters in the alias are encoded in the From header.
                message.From = fromAddress;
                if (q.Destinatarios != null)
                {
                    q.Destinatarios = q.Destinatarios.Replace(";", ",");
                    IList<string> listEmail = q.Destinatarios.Split(',');
                    foreach (string email in listEmail)
                    {
                        // Entries that are blank after trimming, such as one left by a trailing
                        // comma, are skipped; MailAddress throws on a malformed address, which
                        // aborts the whole send.
                        if (email.Trim() != string.Empty)
                            message.To.Add(new MailAddress(email));
                    }
                }
                // Copy recipients go to Bcc, so they are hidden from each other and from the main
                // recipients.
                if (q.DestinatariosCopia != null)
                {
                    q.DestinatariosCopia = q.DestinatariosCopia.Replace(";", ",");
                    IList<string> listEmail = q.DestinatariosCopia.Split(',');
                    foreach (string email in listEmail)
                    {
                        if (email.Trim() != string.Empty)
                            message.Bcc.Add(email);
                    }
                }
                client.EnableSsl = true;
                client.Host = Server;
                client.Port = Port;
                // An empty USER makes the client authenticate with the process's default
                // credentials; otherwise USER and PSW are sent as network credentials.
                if (string.IsNullOrEmpty(Usuario) == true)
                {
                    client.UseDefaultCredentials = true;
                }
                else
                {
                    client.UseDefaultCredentials = false;
                    client.Credentials = new NetworkCredential(Usuario, Clave);
                }
                message.Subject = q.Subject;
                message.IsBodyHtml = true;
                message.Body = q.Contenido;
                // The attachment becomes owned by the message: disposing the message in finally
                // also disposes it, so the caller cannot reuse it after this call.
                if (q.Adjunto != null)
                {
                    message.Attachments.Add(q.Adjunto);
                }
                // The message is fully built and its addresses parsed even when SENDMAIL is false;
                // only the network send is skipped.
                if (EnviarMail == true)
                    client.Send(message);
            }
            catch (Exception ex)
            {
                // Any failure, from an invalid address to an SMTP error, reaches the caller after
                // finally has disposed the message and client.
                throw ex;
            }
            finally
            {
                // Runs on both success and failure, releasing the message, its attachments and the
                // SMTP connection.
                message.Dispose();
                client.Dispose();
            }
        }
        /// <summary>
        /// Differs from SendMail: no port is set so the SmtpClient default applies, and the message
        /// is sent regardless of SENDMAIL.
        /// </summary>
        public void SendMailAlways(QEmail q)
        {
            MailMessage message = new MailMessage();
            SmtpClient client = new SmtpClient();
            try
            {
                string Cuenta = string.Empty;
                string Alias = string.Empty;
                string Server = string.Empty;
                string Usuario = string.Empty;
                string Clave = string.Empty;
                Cuenta = _configuration.GetValue<string>("EmailsSettings:FROM");
                Alias = _configuration.GetValue<string>("EmailsSettings:DISPLAY");
                Server = _configuration.GetValue<string>("EmailsSettings:SERVER");
                Usuario = _configuration.GetValue<string>("EmailsSettings:USER");
                Clave = _configuration.GetValue<string>("EmailsSettings:PSW");
                bool EnviarMail = _configuration.GetValue<bool>("EmailsSettings:SENDMAIL");
                // No encoding is given for the display name here, unlike SendMail, so MailAddress
                // applies its default.
                MailAddress fromAddress = new MailAddress(Cuenta, Alias);
                message.From = fromAddress;
                if (q.Destinatarios != null)
                {
                    q.Destinatarios = q.Destinatarios.Replace(";", ",");
                    IList<string> listEmail = q.Destinatarios.Split(',');
                    foreach (string email in listEmail)
                    {
                        if (email.Trim() != string.Empty)
                            message.To.Add(email);
                    }
                }
                if (q.DestinatariosCopia != null)
                {
                    q.DestinatariosCopia = q.DestinatariosCopia.Replace(";", ",");
                    IList<string> listEmail = q.DestinatariosCopia.Split(',');
                    foreach (string email in listEmail)
                    {
                        if (email.Trim() != string.Empty)
                            message.Bcc.Add(email);
                    }
                }
                client.EnableSsl = true;
                // Network delivery sends straight to SERVER rather than writing the message to a
                // pickup directory.
                client.DeliveryMethod = SmtpDeliveryMethod.Network;
                client.Host = Server;
                if (string.IsNullOrEmpty(Usuario) == true)
                {
                    client.UseDefaultCredentials = true;
                }
                else
                {
                    client.UseDefaultCredentials = false;
                    client.Credentials = new NetworkCredential(Usuario, Clave);
                }
                message.Subject = q.Subject;
                message.IsBodyHtml = true;
                message.Body = q.Contenido;
                if (q.Adjunto != null)
                {
                    message.Attachments.Add(q.Adjunto);
                }

                client.Send(message);
                message.Dispose();
                client.Dispose();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                message.Dispose();
                client.Dispose();
            }
        }
        #endregion
        #region Funcionalidad
        /// <summary>
        /// Returns true only when the final response status is 200 OK. HttpWebRequest follows
        /// redirects by default, and GetResponse throws for error statuses such as 404 or for an
        /// unreachable host, so those cases fall into the catch and return false.
        /// </summary>
        public static bool ExisteUrl(string url)
        {
            bool respuesta = false;
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            try
            {
                request = (HttpWebRequest)WebRequest.Create(url);
                // The process's default credentials are sent so that URLs behind Windows
                // authentication can also be checked.
                request.Credentials = CredentialCache.DefaultCredentials;
                response = (HttpWebResponse)request.GetResponse();
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    respuesta = true;
                }
            }
            catch (Exception) { respuesta = false; }
            finally
            {
                // Closing the response releases its connection; it stays null when GetResponse
                // threw.
                if (response != null) { response.Close(); }
            }
            return respuesta;
        }
        public static string GenerarStringByHtml(string input)
        {
            if (input != null)
            {
                // The pattern is <(.*?)>, whose lazy group stops at the first '>', so each tag is
                // removed separately and the text between tags survives.
                string pattern = Regex.Escape("<") + "(.*?)" + Regex.Escape(">");
                input = Regex.Replace(input, pattern, String.Empty);
                // Example: "<p>Hola</p>\r\nMundo" loses both tags and the CRLF, giving
                // "HolaMundo". Since '.' does not match a newline, a tag split across lines is
                // kept, and lone '\n' breaks remain.
                return input.Replace("\r\n", "");
            }
            // Null input yields an empty string rather than null.
            return "";
        }
        #endregion
    }
}
