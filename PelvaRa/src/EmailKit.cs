/*
 * Sends mail with MimeKit, either over SMTP with MailKit or through the Gmail API, and manages the
 * OAuth login that the Gmail API path uses. The public sendMail builds a MimeMessage from the
 * subject, body, recipients and attachment paths, then routes it on the configured auth method.
 * UserPass goes to SMTP, and every other value goes to the Gmail API with a stored OAuth
 * credential. testConnection reuses the same routing with an empty message and the test flag, so
 * connecting and authenticating still run but nothing is sent. Failures return false and are
 * reported through the static sendError event or a user-facing errorMessage.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;


using WelveVio;

using TelleBex;
using Util;

using MimeKit;
using MailKit;
using MailKit.Security;
using MailKit.Net.Smtp;

// OAuth
using Google.Apis.Auth.OAuth2;
using Google.Apis.Gmail.v1;
using Google.Apis.Gmail.v1.Data;
using Google.Apis.Util.Store;



namespace PelvaRa {
  public class EmailKit {
    #region -- Events --
    public static event message sendError;
    #endregion

    /// <summary>
    /// Passed as ApplicationName when the Gmail service is created.
    /// </summary>
    private readonly string applicationName = "inrX";

    /// <summary>
    /// Every recipient's name and address is trimmed, so a null name or address throws and the
    /// method returns false through the catch. BodyBuilder combines the plain-text body and each
    /// attachment path into one MIME body. A file that cannot be read makes Attachments.Add throw,
    /// which also gives false.
    /// </summary>
    private bool createMailMessage(string subject, string body, List<EmailLib.Address> emailDest, List<EmailLib.Address> emailBcc, List<string> files, out MimeMessage mailMessage, TelleBex.Email emailConf) {
      mailMessage = new MimeMessage();

      try {
        mailMessage.From.Add(new MailboxAddress(emailConf.Name, emailConf.FromEmail));
        foreach (EmailLib.Address dest in emailDest) {
          mailMessage.To.Add(new MailboxAddress(dest.name.Trim(), dest.address.Trim()));
         }
        foreach (EmailLib.Address dest in emailBcc) {
          mailMessage.Bcc.Add(new MailboxAddress(dest.name.Trim(), dest.address.Trim()));
         }
        mailMessage.Subject = subject;

        var builder = new BodyBuilder();
        builder.TextBody = body;

        foreach (string file in files) {
          builder.Attachments.Add(file);
         }

        mailMessage.Body = builder.ToMessageBody();
        return true;
       } catch (Exception ex) {
        sendError?.Invoke("PelvaRa.EmailKit:createMailMessage: " + ex.ToString());
        return false;
       }
     }

    /// <summary>
    /// When the message cannot be built, this returns false with errorMessage still empty; only
    /// sendError carries the reason.
    /// </summary>
    public bool sendMail(string subject, string body, List<EmailLib.Address> emailDest, List<EmailLib.Address> emailBcc, List<string> files, TelleBex.Email emailConf, out string errorMessage) {
      errorMessage = String.Empty;

      try {
        MimeMessage mailMessage;

        if (createMailMessage(subject, body, emailDest, emailBcc, files,  out mailMessage, emailConf)) {
          return sendMail(mailMessage, emailConf, out errorMessage, false);
         } else {
          return false;
         }
       } catch (Exception ex) {
        sendError?.Invoke("PelvaRa.EmailKit:sendMail: " + ex.ToString());
        return false;
       }
     }

    private bool sendMail(MimeMessage mailMessage, TelleBex.Email emailConf, out string errorMessage, bool test) {
      errorMessage = String.Empty;

      try {
        // Only UserPass takes the SMTP path. Every other AuthMethod value, OAuth included, is sent
        // through the Gmail API.
        if (emailConf.AuthMethod == EmailSmtpAuth.UserPass) {
          return sendSmtpMail(mailMessage, emailConf, out errorMessage, test);
         } else {
          return sendGMail(mailMessage, emailConf, out errorMessage, test);
         }
       } catch (Exception ex) {
        sendError?.Invoke("PelvaRa.EmailKit:sendMail: " + ex.ToString());
        return false;
       }
     }

    private bool sendGMail(MimeMessage mailMessage, TelleBex.Email emailConf, out string errorMessage, bool test) {
      errorMessage = String.Empty;
      UserCredential oAuthcredential;

      try {
        // The credential is fetched even in test mode, so a test checks that a token can be
        // obtained without calling the Gmail API.
        if (getUserCredentialOAuth(emailConf.FromEmail, out errorMessage, out oAuthcredential)) {

          if (!test) {
            // Create Gmail service.
            var service = new GmailService(new Google.Apis.Services.BaseClientService.Initializer() {
              HttpClientInitializer = oAuthcredential, 
              ApplicationName = applicationName 
            });
            Message message = new Message();
            // Raw carries the whole MIME message as base64url text, and "me" addresses the account
            // the credential belongs to.
            message.Raw = Base64UrlEncode(mailMessage);
            service.Users.Messages.Send(message, "me").Execute();
           }
          return true;
         } else {
          return false;
         }
       } catch (Exception ex) {
        sendError?.Invoke("PelvaRa.EmailKit:sendGMail: " + ex.ToString());
        return false;
       }
     }

    private bool sendSmtpMail(MimeMessage mailMessage, TelleBex.Email emailConf, out string errorMessage, bool test) {
      errorMessage = String.Empty;

      try {
        // The using block disposes the client on every return, including the early returns inside
        // the nested catches.
        using (SmtpClient client = new SmtpClient()) {

          client.Timeout = Globals.EmailConnectTimeout;
          // Each connect failure sets a fixed user-facing errorMessage and returns false without
          // raising sendError; an SmtpCommandException during connect is reported as too many
          // connections.
          try {
            // Maps the configured security mode onto SecureSocketOptions. Any value other than the
            // three named ones connects without TLS.
            if (emailConf.SmtpSecurity == EmailSmtpSecurity.Auto) {
              client.Connect(emailConf.Server, emailConf.Port, SecureSocketOptions.Auto);
             } else if (emailConf.SmtpSecurity == EmailSmtpSecurity.STARTTLS) {
              client.Connect(emailConf.Server, emailConf.Port, SecureSocketOptions.StartTls);
             } else if (emailConf.SmtpSecurity == EmailSmtpSecurity.SSL_TLS) {
              client.Connect(emailConf.Server, emailConf.Port, SecureSocketOptions.SslOnConnect);
             } else {
              client.Connect(emailConf.Server, emailConf.Port, SecureSocketOptions.None);
             }
           } catch (TimeoutException) {
            errorMessage = "Klarte ikke å kople til SMTP server innenfor den tilmålte tiden. Kontroller konfigurasjonen og at du er tilkoblet nettverket.";
            return false;
          } catch (System.Net.Sockets.SocketException) {
            errorMessage = "Det oppsto en feil ved tilkobling til SMTP server. Kontroller konfigurasjonen.";
            return false;
          } catch (IOException) {
            errorMessage = "Det oppsto en feil ved tilkobling til SMTP server. Kontroller konfigurasjonen.";
            return false;
          } catch (MailKit.Security.SslHandshakeException) {
            errorMessage = "Det oppsto en feil under verifiseringen av SMTP serverens sertifikat.\r\nKontroller konfigurasjonen og at SMTP serveren støtter SSL/TLS.";
            return false;
          } catch (MailKit.Net.Smtp.SmtpCommandException) {
            errorMessage = "For mange forbindelser mot SMTP server. Prøv på nytt etter få sekunder.";
            return false;
           }

          try {
            // UserPass decrypts the stored user and password with Globals.WcfCipherKey, while
            // OAuth authenticates with a SASL OAUTH2 mechanism built from the stored token. Any
            // other AuthMethod value skips authentication.
            if (emailConf.AuthMethod == EmailSmtpAuth.UserPass) {
              client.Authenticate(StringCipher.Decrypt(emailConf.AccountUser, Globals.WcfCipherKey), StringCipher.Decrypt(emailConf.AccountPassword, Globals.WcfCipherKey));
             } else if (emailConf.AuthMethod == EmailSmtpAuth.OAuth) {
              MailKit.Security.SaslMechanismOAuth2 oauth2;
              if (getSaslOAuth(emailConf.FromEmail, out errorMessage, out oauth2)) {
                client.Authenticate(oauth2);
               } else {
                // Disconnect(true) sends QUIT to the server before the using block disposes the
                // client.
                if (client.IsConnected) {
                  client.Disconnect(true);
                 }
                return false;
               }
             }
           } catch (AuthenticationException ex) {
            // Any AuthenticationException, whatever the auth method, disconnects and reports the
            // same username/password message.
            if (client.IsConnected) {
              client.Disconnect(true);
             }
            if (ex.Message.StartsWith("334: ")) {
              byte[] encodedResponse = Convert.FromBase64String(ex.Message.Replace("334: ", String.Empty).Trim());
              string responseTxt = Encoding.UTF8.GetString(encodedResponse);
             }

            errorMessage = "Autentiseringen feilet. Kontroller brukernavn/passord.";
            return false;
           }

          // In test mode sending is skipped, so a test succeeds once connecting and authenticating
          // have passed.
          if (test == false) {
            try {
              if (client.IsAuthenticated) {
                client.Send(mailMessage);
               }
             } catch (Exception ex) {
              // A send failure sets a generic errorMessage for the user and also passes the full
              // exception to sendError.
              if (client.IsConnected) {
                client.Disconnect(true);
               }
              errorMessage = "Det oppsto en feil ved sending av E-post.";
              sendError?.Invoke("PelvaRa.EmailKit:sendMail: " + ex.ToString());
              return false;
             }
           }

          if (client.IsConnected) {
            client.Disconnect(true);
           }
         }

        return true;
       } catch (Exception ex) {
        sendError?.Invoke("PelvaRa.EmailKit:sendSmtpMail: " + ex.ToString());
        return false;
       }
     }

    public bool testConnection(TelleBex.Email emailConf, out string errorMessage) {
      errorMessage = String.Empty;

      try {
        // An empty MimeMessage is enough here because test=true stops both paths before anything
        // is sent.
        return sendMail(new MimeMessage(), emailConf, out errorMessage, true);

       } catch (Exception ex) {
        sendError?.Invoke("PelvaRa.EmailKit:testConnection: " + ex.ToString());
        errorMessage = "Det oppsto en feil ved tilkobling til E-post server. Kontroller konfigurasjonen.";
        return false;
       }
     }

    #region -- OAuth 2.0 --
    /// <summary>
    /// Succeeds when a credential can be obtained for the user; the credential itself is discarded.
    /// </summary>
    public bool logInOAuth(string user, out string errorMessage) {
      errorMessage = String.Empty;
      try {
        UserCredential credential;
        return getUserCredentialOAuth(user, out errorMessage, out credential);
       } catch (Exception ex) {
        sendError?.Invoke("PelvaRa.EmailKit:logInOAuth: " + ex.ToString());
        errorMessage = "Det oppsto en ukjent feil under autentiseringen.";
        return false;
       }
     }

    /// <summary>
    /// The client id and secret are decrypted from Globals with Globals.ServiceKey on each call,
    /// and the send scope and token storage are shared with every other OAuth call here. An
    /// AggregateException only sets errorMessage, without raising sendError.
    /// </summary>
    private bool getUserCredentialOAuth(string user, out string errorMessage, out UserCredential credential) {
      errorMessage = String.Empty;
      credential = null;
      try {
        return OAuth.getUserCredential(
          StringCipher.Decrypt(Globals.GoogleOAuth2_inrxDesktop_ClientId, Globals.ServiceKey), 
          StringCipher.Decrypt(Globals.GoogleOAuth2_inrxDesktop_Secret, Globals.ServiceKey), 
          oAuthScope, 
          user, 
          oAuthStorage, 
          out credential
         );
       } catch (AggregateException) {
        errorMessage = "Det oppsto en ukjent feil under autentiseringen.";
        return false;
       } catch (Exception ex) {
        sendError?.Invoke("PelvaRa.EmailKit:getUserCredentialOAuth: " + ex.ToString());
        errorMessage = "Det oppsto en ukjent feil under autentiseringen.";
        return false;
       }
     }

    /// <summary>
    /// Uses the same client settings, scope and storage as getUserCredentialOAuth but yields a SASL
    /// mechanism that SMTP Authenticate can take.
    /// </summary>
    private bool getSaslOAuth(string user, out string errorMessage, out MailKit.Security.SaslMechanismOAuth2 oauth2) {
      errorMessage = String.Empty;
      oauth2 = null;
      try {
        return OAuth.getSaslMechanism(
          StringCipher.Decrypt(Globals.GoogleOAuth2_inrxDesktop_ClientId, Globals.ServiceKey), 
          StringCipher.Decrypt(Globals.GoogleOAuth2_inrxDesktop_Secret, Globals.ServiceKey), 
          oAuthScope, 
          user, 
          oAuthStorage, 
          out oauth2,
          true
         );
       } catch (Exception ex) {
        sendError?.Invoke("PelvaRa.EmailKit:getSaslOAuth: " + ex.ToString());
        errorMessage = "Det oppsto en ukjent feil under autentiseringen.";
        return false;
       }
     }

    /// <summary>
    /// Returns the result of OAuth.revokeToken for the user's stored token; an exception sets
    /// errorMessage and falls through to the final false.
    /// </summary>
    public bool logOutOAuth(string user, out string errorMessage) {
      errorMessage = String.Empty;
      try {
        return OAuth.revokeToken(
          StringCipher.Decrypt(Globals.GoogleOAuth2_inrxDesktop_ClientId, Globals.ServiceKey), 
          StringCipher.Decrypt(Globals.GoogleOAuth2_inrxDesktop_Secret, Globals.ServiceKey), 
          oAuthScope, 
          user, 
          oAuthStorage,
          true
         );
       } catch (Exception ex) {
        sendError?.Invoke("PelvaRa.EmailKit:logOutOAuth: " + ex.ToString());
        errorMessage = "Det oppsto en ukjent feil under utlogging.";
       }
      return false;
     }

    /// <summary>
    /// Static, so the login state can be checked without an instance. It reports whether
    /// OAuth.tokenExist finds a token for the user in oAuthStorage.
    /// </summary>
    public static bool loggedIn(string oAuthUser) {
      try {
        return OAuth.tokenExist(oAuthStorage, oAuthUser);
       } catch (Exception ex) {
        sendError?.Invoke("PelvaRa.EmailKit:loggedIn: " + ex.ToString());
        return false;
       }
     }

    /// <summary>
    /// Every OAuth call here shares this storage, so login, sending, logout and loggedIn all work
    /// on the same per-user tokens.
    /// </summary>
    private static readonly string oAuthStorage = "inrX\\mail\\";
    private static string oAuthScope = GmailService.Scope.GmailSend;
    /// <summary>
    /// Writes the message through a base64 encoder and then UrlEncodeFilter into memory, producing
    /// the text that Message.Raw takes. The buffer is read only up to Length because GetBuffer can
    /// return more bytes than were written.
    /// </summary>
    private static string Base64UrlEncode(MimeMessage message) {
      using (var memory = new MemoryStream()) {
        using (var filtered = new MimeKit.IO.FilteredStream(memory)) {
          filtered.Add(MimeKit.IO.Filters.EncoderFilter.Create(ContentEncoding.Base64));
          filtered.Add(new UrlEncodeFilter());
          message.WriteTo(filtered);
          filtered.Flush();
         }
        return Encoding.ASCII.GetString(memory.GetBuffer(), 0, (int)memory.Length);
       }
     }
    #endregion

  }
}
