/*
 * Builds System.Net.Mail messages and sends them through SmtpClient, using the server, port, SSL
 * flag and credentials from a TelleBex.Email configuration. A caller first builds a MailMessage
 * with one of the createMailMessage overloads and then passes it to sendMail with the same
 * configuration. Exceptions do not leave these methods: they are reported through the static
 * sendError event and signalled by a false return.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using WelveVio;

using TelleBex;
using Util;

namespace PelvaRa {
  public class Email {
    #region -- Events --
    /// <summary>
    /// Static, so one handler receives errors from every Email instance; with no handler attached,
    /// the null-conditional invoke drops the error.
    /// </summary>
    public static event message sendError;
    #endregion

    public bool createMailMessage(string subject, string body, List<string> emailDest, List<string> files, out MailMessage mail, TelleBex.Email emailConf) {
      mail = new MailMessage();

      try {
        // Delegates to the full overload with an empty Bcc list; the out message that call
        // produces replaces the one created above.
        if (createMailMessage(subject, body, emailDest, new List<string>(), files, out mail, emailConf)) {
          return true;
         } else {
          return false;
         }
       } catch (Exception ex) {
        sendError?.Invoke("PelvaRa.Email:createMailMessage: " + ex.ToString());
        return false;
       }
     }

    public bool createMailMessage(string subject, string body, List<string> emailDest, List<string> emailBcc, List<string> files, out MailMessage mail, TelleBex.Email emailConf) {
      mail = new MailMessage();

      try {
        // The sender comes only from the configuration. An address that MailAddress or To.Add
        // cannot parse throws, so the method returns false with mail only partly filled.
        mail.From = new MailAddress(emailConf.FromEmail);
        foreach (string dest in emailDest) {
          mail.To.Add(dest);
         }
        foreach (string dest in emailBcc) {
          mail.Bcc.Add(dest);
         }
        mail.Subject = subject;
        mail.Body = body;

        foreach (string file in files) {
          mail.Attachments.Add(new Attachment(file));
         }

        return true;
       } catch (Exception ex) {
        sendError?.Invoke("PelvaRa.Email:createMailMessage: " + ex.ToString());
        return false;
       }
     }

    public bool sendMail(MailMessage mail, TelleBex.Email emailConf) {

      try {
        SmtpClient smtp = new SmtpClient(emailConf.Server);
        smtp.Port = emailConf.Port;
        // The stored user and password are passed through StringCipher.Decrypt with
        // Globals.WcfCipherKey before being used as credentials.
        smtp.Credentials = new NetworkCredential(StringCipher.Decrypt(emailConf.AccountUser, Globals.WcfCipherKey), StringCipher.Decrypt(emailConf.AccountPassword, Globals.WcfCipherKey));
        smtp.EnableSsl = emailConf.SSL;
        smtp.Send(mail);
        return true;
       } catch (SmtpException ex) {
        // SMTP failures get a fixed user-facing message plus the exception message and, when
        // present, the inner exception message, instead of the full exception text used for other
        // errors.
        string mess = "Det oppsto en feil ved sending av E-post. Kontroller konfigurasjonen samt at du har tilgang til SMTP serveren:\r\n";
        if (ex.InnerException != null) {
          sendError?.Invoke(mess + ex.Message + "\r\n" + ex.InnerException.Message);
        } else {
          sendError?.Invoke(mess + ex.Message);
         }
        return false;
       } catch (Exception ex) {
        sendError?.Invoke("PelvaRa.Email:sendMail: " + ex.ToString());
        return false;
       }
     }
   }
 }
