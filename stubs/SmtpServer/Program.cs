// Stand-in SMTP server for the suite: the mail server that the Code Auditor's report and test
// mails, and the Snippet Compiler's feedback mail, go to. It listens on 127.0.0.1 only, speaks
// enough SMTP for System.Net.Mail.SmtpClient and for a raw EHLO / AUTH LOGIN probe (any
// credentials are accepted), and keeps each message it receives as a .eml file in a folder.
//
//   mono SmtpServer.exe [port] [folder]      serve; defaults from the .config (Port, MailFolder)
//   mono SmtpServer.exe mailto:URI [folder]  keep a mailto: message (a mail program's job) as a file
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmtpServer
{
    public static class Program
    {
        /// <summary>Reads and writes message bytes unchanged.</summary>
        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        private static string _folder;
        private static int _count;

        public static int Main(string[] args)
        {
            string portText = ConfigurationManager.AppSettings["Port"];
            _folder = ConfigurationManager.AppSettings["MailFolder"];
            bool mailto = args.Length > 0 && args[0].StartsWith("mailto:", StringComparison.OrdinalIgnoreCase);
            if (args.Length > 0 && !mailto)
                portText = args[0];
            if (args.Length > 1)
                _folder = args[1];
            if (String.IsNullOrEmpty(_folder))
                _folder = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SmtpServer"), "Mail");
            Directory.CreateDirectory(_folder);

            if (mailto)
            {
                Console.WriteLine("Kept " + KeepMailto(args[0]));
                return 0;
            }

            int port = String.IsNullOrEmpty(portText) ? 25 : Int32.Parse(portText, CultureInfo.InvariantCulture);
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SMTP stand-in listening on 127.0.0.1:{0}, keeping mail in {1}", port, _folder);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread thread = new Thread(Serve);
                thread.IsBackground = true;
                thread.Start(client);
            }
        }

        /// <summary>
        /// One SMTP session. Each reply, multi-line ones included, goes out in one write.
        /// </summary>
        private static void Serve(object state)
        {
            using (TcpClient client = (TcpClient)state)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    StreamReader reader = new StreamReader(stream, Latin1);
                    string from = null;
                    StringBuilder to = new StringBuilder();
                    string user = null;

                    Reply(stream, "220 localhost SMTP stand-in ready");
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string verb = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line.ToUpperInvariant();
                        string rest = line.Length > 4 ? line.Substring(4).Trim() : "";
                        if (verb == "EHLO")
                        {
                            // Unlike many SMTP servers, this greeting lists no STARTTLS and no
                            // SIZE, so clients neither start TLS nor learn a size limit. A
                            // STARTTLS command sent anyway gets 502, because only its first four
                            // characters, "STAR", are compared.
                            Reply(stream, "250-localhost\r\n250-AUTH LOGIN PLAIN\r\n250-8BITMIME\r\n250 OK");
                        }
                        else if (verb == "HELO")
                        {
                            Reply(stream, "250 localhost");
                        }
                        else if (verb == "AUTH")
                        {
                            string[] parts = rest.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            string mechanism = parts.Length > 0 ? parts[0].ToUpperInvariant() : "";
                            if (mechanism == "LOGIN")
                            {
                                if (parts.Length > 1)
                                {
                                    user = Decode(parts[1]);
                                }
                                else
                                {
                                    Reply(stream, "334 VXNlcm5hbWU6");
                                    user = Decode(reader.ReadLine());
                                }
                                Reply(stream, "334 UGFzc3dvcmQ6");
                                reader.ReadLine();
                                Reply(stream, "235 Authentication successful");
                            }
                            else if (mechanism == "PLAIN")
                            {
                                string response = parts.Length > 1 ? parts[1] : null;
                                if (response == null)
                                {
                                    Reply(stream, "334 ");
                                    response = reader.ReadLine();
                                }
                                string[] fields = Decode(response).Split('\0');
                                user = fields.Length > 1 ? fields[1] : "";
                                Reply(stream, "235 Authentication successful");
                            }
                            else
                            {
                                Reply(stream, "504 Unrecognized authentication type");
                            }
                        }
                        else if (verb == "MAIL")
                        {
                            from = Address(rest);
                            to.Length = 0;
                            Reply(stream, "250 OK");
                        }
                        else if (verb == "RCPT")
                        {
                            // RCPT is accepted even when no MAIL came first, where an SMTP server
                            // following RFC 5321 answers 503. The recipients build one
                            // comma-separated list, which DATA then requires to be non-empty.
                            if (to.Length > 0)
                                to.Append(", ");
                            to.Append(Address(rest));
                            Reply(stream, "250 OK");
                        }
                        else if (verb == "DATA")
                        {
                            if (from == null || to.Length == 0)
                            {
                                Reply(stream, "503 Bad sequence of commands");
                                continue;
                            }
                            Reply(stream, "354 End data with <CR><LF>.<CR><LF>");
                            StringBuilder data = new StringBuilder();
                            while ((line = reader.ReadLine()) != null && line != ".")
                            {
                                if (line.StartsWith(".", StringComparison.Ordinal))
                                    line = line.Substring(1);
                                data.Append(line).Append("\r\n");
                            }
                            string file = Keep(from, to.ToString(), user, data.ToString());
                            Console.WriteLine("Received mail from {0} to {1}: {2}", from, to, file);
                            from = null;
                            to.Length = 0;
                            Reply(stream, "250 OK: queued as " + Path.GetFileName(file));
                        }
                        else if (verb == "RSET")
                        {
                            from = null;
                            to.Length = 0;
                            Reply(stream, "250 OK");
                        }
                        else if (verb == "NOOP")
                        {
                            Reply(stream, "250 OK");
                        }
                        else if (verb == "VRFY")
                        {
                            Reply(stream, "252 Cannot verify user");
                        }
                        else if (verb == "QUIT")
                        {
                            Reply(stream, "221 Bye");
                            break;
                        }
                        else
                        {
                            Reply(stream, "502 Command not implemented");
                        }
                    }
                }
                catch (IOException)
                {
                    // The client went away.
                }
            }
        }

        private static void Reply(NetworkStream stream, string reply)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(reply + "\r\n");
            stream.Write(bytes, 0, bytes.Length);
        }

        private static string Decode(string base64)
        {
            try
            {
                return Encoding.UTF8.GetString(Convert.FromBase64String(base64.Trim()));
            }
            catch (FormatException)
            {
                return base64;
            }
        }

        /// <summary>"FROM:&lt;a@b&gt; SIZE=1" gives a@b.</summary>
        private static string Address(string argument)
        {
            int start = argument.IndexOf('<');
            int end = argument.IndexOf('>');
            if (start >= 0 && end > start)
                return argument.Substring(start + 1, end - start - 1);
            int colon = argument.IndexOf(':');
            return argument.Substring(colon + 1).Trim();
        }

        /// <summary>
        /// Writes the message, after envelope headers, to a new file; returns its path.
        /// </summary>
        private static string Keep(string from, string to, string user, string message)
        {
            string path;
            do
            {
                string name = string.Format(CultureInfo.InvariantCulture, "{0:yyyyMMdd-HHmmss-fff}-{1}.eml", DateTime.Now, Interlocked.Increment(ref _count));
                path = Path.Combine(_folder, name);
            }
            while (File.Exists(path));
            StringBuilder sb = new StringBuilder();
            // The envelope sender and recipients are kept as X-Envelope headers at the top of the
            // file. A standard SMTP server would instead prepend a Received trace line and, on
            // final delivery, a Return-Path header.
            sb.Append("X-Envelope-From: ").Append(from).Append("\r\n");
            sb.Append("X-Envelope-To: ").Append(to).Append("\r\n");
            if (!String.IsNullOrEmpty(user))
                sb.Append("X-Authenticated-User: ").Append(user).Append("\r\n");
            sb.Append(message);
            File.WriteAllText(path, sb.ToString(), Latin1);
            return path;
        }

        /// <summary>
        /// Keeps the message a mailto: address describes (to, subject, body, cc), as a mail program
        /// would send it.
        /// </summary>
        private static string KeepMailto(string uri)
        {
            string rest = uri.Substring("mailto:".Length);
            string query = "";
            int mark = rest.IndexOf('?');
            if (mark >= 0)
            {
                query = rest.Substring(mark + 1);
                rest = rest.Substring(0, mark);
            }
            string to = Uri.UnescapeDataString(rest);
            string subject = "";
            string body = "";
            string cc = "";
            foreach (string pair in query.Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq < 0)
                    continue;
                string value = Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
                switch (pair.Substring(0, eq).ToLowerInvariant())
                {
                    case "subject": subject = value; break;
                    case "body": body = value; break;
                    case "cc": cc = value; break;
                    case "to": to = to.Length > 0 ? to + ", " + value : value; break;
                }
            }
            StringBuilder message = new StringBuilder();
            message.Append("From: ").Append(Environment.UserName).Append("@localhost\r\n");
            message.Append("To: ").Append(to).Append("\r\n");
            if (cc.Length > 0)
                message.Append("Cc: ").Append(cc).Append("\r\n");
            message.Append("Subject: ").Append(subject).Append("\r\n");
            message.Append("Date: ").Append(DateTime.Now.ToString("r", CultureInfo.InvariantCulture)).Append("\r\n\r\n");
            message.Append(body.Replace("\r\n", "\n").Replace("\n", "\r\n")).Append("\r\n");
            return Keep(Environment.UserName + "@localhost", cc.Length > 0 ? to + ", " + cc : to, null, message.ToString());
        }
    }
}
