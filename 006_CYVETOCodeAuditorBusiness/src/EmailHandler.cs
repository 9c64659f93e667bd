/*
 * Probes an SMTP server by speaking the protocol over a raw TCP connection, without sending any
 * mail. It reads the greeting, sends EHLO, optionally runs AUTH LOGIN, then sends QUIT. Each step
 * writes an ASCII command, reads one buffer of reply and checks the three-digit code at its start.
 * TestSmtpServer returns null when every step passes, and otherwise returns a message. Socket and
 * stream exceptions are turned into returned messages as well.
 */
using System;
using System.Net.Sockets;
using System.Text;
using CYVETO.CodeAuditor.Common;
using CYVETO.Framework.WindowsUI;

namespace CYVETO.CodeAuditor.Business
{
    public class EmailHandler
    {
        public EmailHandler()
        {
        }

        /// <summary>
        /// Any character outside ASCII is encoded as '?'.
        /// </summary>
        private static byte[] GetByteArray(String input)
        {
            return System.Text.Encoding.ASCII.GetBytes(input);
        }

        /// <summary>
        /// Reads until the final line of a reply has arrived or the connection closes. The string
        /// spans at least bufferSize characters, with any unfilled tail left as '\0', which is why
        /// error paths trim NULs.
        /// </summary>
        private static String GetResponse(NetworkStream stream, Int32 bufferSize)
        {
            Byte[] serverBuffer = new Byte[bufferSize];
            StringBuilder reply = new StringBuilder();
            Int32 read;
            do
            {
                read = stream.Read(serverBuffer, 0, bufferSize);
                reply.Append(Encoding.ASCII.GetString(serverBuffer, 0, read));
            } while (read > 0 && !IsCompleteReply(reply.ToString()));
            return reply.ToString().PadRight(bufferSize, '\0');
        }

        private static Boolean IsCompleteReply(String reply)
        {
            if (!reply.EndsWith("\r\n"))
                return false;
            String[] lines = reply.Split(new String[] { "\r\n" }, StringSplitOptions.None);
            String last = lines[lines.Length - 2];
            return last.Length < 4 || last[3] != '-';
        }

        public static String TestSmtpServer(String host, Int32 port, String userName, String password, String from, String to)
        {
            // Returns NULL on success; otherwise will return the error message.
            TcpClient client = new TcpClient();
            // AUTH LOGIN expects the user name and password each as a Base64 line, so they are
            // encoded up front; "user" becomes "dXNlcg==". Authentication is attempted only when
            // both are non-empty.
            if (userName != null && userName != String.Empty && password != null && password != String.Empty)
            {
                userName = Convert.ToBase64String(GetByteArray(userName));
                password = Convert.ToBase64String(GetByteArray(password));
            }

            try
            {
                client.Connect(host, port);
                client.NoDelay = false;
                String response;
                Byte[] dataBuffer;

                NetworkStream myNetworkStream = client.GetStream();
                response = GetResponse(myNetworkStream, client.ReceiveBufferSize);
                // A 220 greeting means the server is ready. On any other reply, the text after the
                // code and separator is returned, so "554 No service" gives "No service".
                if (!response.StartsWith("220"))
                {
                    // Error
                    return response.Substring(4);
                }

                // Send a hello message (using HELO might work even if EHLO fails, but its not RFC2821 compliant)
                dataBuffer = GetByteArray("EHLO " + System.Net.Dns.GetHostName() + "\r\n");
                myNetworkStream.Write(dataBuffer, 0, dataBuffer.Length);
                response = GetResponse(myNetworkStream, client.ReceiveBufferSize);
                // The EHLO reply must start with 250.
                if (!response.StartsWith("250"))
                {
                    // Error
                    return "The SMTP server is not recognized.";
                }

                // Try SMTP authentication
                if (userName != null && userName != String.Empty && password != null && password != String.Empty)
                {
                    dataBuffer = GetByteArray("AUTH LOGIN\r\n");
                    myNetworkStream.Write(dataBuffer, 0, dataBuffer.Length);
                    while (!myNetworkStream.DataAvailable) ;
                    response = GetResponse(myNetworkStream, client.ReceiveBufferSize);
                    // A 334 reply is the server's prompt for the next credential. Substring(3)
                    // strips only the code, so a returned error keeps its leading separator.
                    if (!response.StartsWith("334"))
                    {
                        // Error
                        return response.Trim('\0').PadRight(3).Substring(3);
                    }

                    // Send username
                    dataBuffer = GetByteArray(userName + "\r\n");
                    myNetworkStream.Write(dataBuffer, 0, dataBuffer.Length);
                    response = GetResponse(myNetworkStream, client.ReceiveBufferSize);
                    if (!response.StartsWith("334"))
                    {
                        // Error
                        return response.Trim('\0').PadRight(3).Substring(3);
                    }

                    // Send password
                    dataBuffer = GetByteArray(password + "\r\n");
                    myNetworkStream.Write(dataBuffer, 0, dataBuffer.Length);
                    response = GetResponse(myNetworkStream, client.ReceiveBufferSize);
                    // A 235 reply means the credentials were accepted.
                    if (!response.StartsWith("235"))
                    {
                        // Error
                        return response.Trim('\0').PadRight(3).Substring(3);
                    }
                }

                // Send QUIT
                dataBuffer = GetByteArray("QUIT\r\n");
                myNetworkStream.Write(dataBuffer, 0, dataBuffer.Length);
                myNetworkStream.Close();

                // Callers treat a null return as success and any string as the error to show.
                return null; // Success!
            }
            catch (SocketException se)
            {
                String message;
                // The socket message is followed by a new line and the socket error code.
                message = se.Message + Environment.NewLine + "Error Code: " + se.ErrorCode;
                return message;
            }
            catch (System.IO.IOException ioe)
            {
                // Could not read / write to the stream.
                return ioe.Message;
            }
            finally
            {
                // This runs on every path, including the early error returns, so the connection is
                // always closed.
                client.Close();
            }
        }
    }
}
