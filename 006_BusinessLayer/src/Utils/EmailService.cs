/*
 * Sends HTML email through a single SMTP client built from configuration. The constructor reads
 * the host, port, SSL flag and credentials under "Aws" once, and each call to SendEmailAsync
 * reuses that client. Each call builds one message, appends a gray footer to the body, adds the
 * optional recipients and sends it.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Threading.Tasks;
using Domain.Utils;
using Microsoft.Extensions.Configuration;

namespace BusinessLayer.Utils
{
    public class EmailService
    {
        private readonly SmtpClient _smtpClient;
        IConfiguration configuration;

        public EmailService(IConfiguration configuration)
        {
            var host = configuration.GetSection("Aws").Get<VariablesMail>().Host;
            // int.Parse and bool.Parse throw when a key is absent or malformed, so bad settings
            // fail at construction rather than on the first send.
            var port = int.Parse(configuration["Aws:Port"]);
            var enableSS = bool.Parse(configuration["Aws:Secure"]);
            var user = configuration["Aws:Auth:User"];
            var pass = configuration["Aws:Auth:Pass"];

            _smtpClient = new SmtpClient(host)
            {
                Port = port,
                Credentials = new NetworkCredential(user, pass),
                EnableSsl = enableSS
            };
        }

        public async Task SendEmailAsync(string fromName, string to, string replyTo, string subject, string body, string cc = "", string bcc = "")
        {
            try
            {
                // The sender address is fixed, and fromName only sets its display name. The body
                // is sent as HTML, with the footer after three line breaks.
                MailMessage mailMessage = new MailMessage()
                {
                    From = new MailAddress("noreply@lender.example", fromName),
                    Subject = subject,
                    Body = body + $"<br /><br /><br /> \r\n" +
                               $"                               <p style='color: gray;'>\r\n" +
                               $"                               You received this email because you agreed with our service's \r\n" +
                               $"                               </p>",
                    IsBodyHtml = true,
                    Priority = MailPriority.High
                };

                // The "to" string is required, while cc, bcc and replyTo below are added only when
                // they are non-empty.
                mailMessage.To.Add(to);

                if (!string.IsNullOrEmpty(cc))
                {
                    mailMessage.CC.Add(cc);
                }

                if (!string.IsNullOrEmpty(bcc))
                {
                    mailMessage.Bcc.Add(bcc);
                }

                if (!string.IsNullOrEmpty(replyTo))
                {
                    mailMessage.ReplyToList.Add(replyTo);
                }

                await _smtpClient.SendMailAsync(mailMessage);
            }
            catch (Exception ex)
            {
                // Only the exception message is written to the console.
                Console.WriteLine($"Error sending email: {ex.Message}");
                throw; // Rethrow para que la excepción se pueda manejar en niveles superiores.
            }
        }
    }
}
