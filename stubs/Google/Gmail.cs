// Stand-in for the Gmail API v1 client (Google.Apis.Gmail.v1, not served here): the members
// PelvaRa.EmailKit calls. A sent message is written, decoded from base64url, as <id>.eml to
// %SFP_GOOGLE_DIR%/gmail, else google/gmail beside the program.
using System;
using System.IO;
using Google.Apis.Services;

namespace Google.Apis.Gmail.v1.Data
{
    public class Message
    {
        public string Id { get; set; }
        public string Raw { get; set; }
    }
}

namespace Google.Apis.Gmail.v1
{
    using Google.Apis.Gmail.v1.Data;

    public class GmailService
    {
        public static class Scope
        {
            public const string GmailSend = "https://www.googleapis.com/auth/gmail.send";
        }

        public UsersResource Users { get; private set; }

        public GmailService(BaseClientService.Initializer initializer)
        {
            string root = Environment.GetEnvironmentVariable("SFP_GOOGLE_DIR") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "google");
            Users = new UsersResource(Path.Combine(root, "gmail"));
        }
    }

    public class UsersResource
    {
        public MessagesResource Messages { get; private set; }

        internal UsersResource(string outbox)
        {
            Messages = new MessagesResource(outbox);
        }

        public class MessagesResource
        {
            private readonly string outbox;

            internal MessagesResource(string outbox)
            {
                this.outbox = outbox;
            }

            public SendRequest Send(Message body, string userId)
            {
                return new SendRequest(outbox, body);
            }

            public class SendRequest
            {
                private readonly string outbox;
                private readonly Message body;

                internal SendRequest(string outbox, Message body)
                {
                    this.outbox = outbox;
                    this.body = body;
                }

                /// <summary>
                /// Nothing is sent: the decoded message is only written as a file, and the userId
                /// given to Send is not used; the Gmail API delivers the message from that user's
                /// mailbox.
                /// </summary>
                public Message Execute()
                {
                    string raw = body.Raw.Replace('-', '+').Replace('_', '/');
                    raw = raw.PadRight(raw.Length + (4 - raw.Length % 4) % 4, '=');
                    Directory.CreateDirectory(outbox);
                    string id = Guid.NewGuid().ToString("N");
                    File.WriteAllBytes(Path.Combine(outbox, id + ".eml"), Convert.FromBase64String(raw));
                    return new Message() { Id = id };
                }
            }
        }
    }
}
