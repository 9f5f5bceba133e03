// Stand-in for the account (sign-in) server and the update server of the program (sdmsV2).
// It listens on 127.0.0.1 only and is reached by the program as an HTTP proxy, so every request
// arrives with an absolute URI and is dispatched on the script name (the last path segment).
// Usage: mono AccountServer.exe <dataFolder> [port]   (default port 48912)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace AccountServer
{
    public static class Program
    {
        private const string sKy = @"REPLACE_WITH_32_CHARACTER_KEY___";
        private const string sIV = @"REPLACE_WITH_32_CHARACTER_IV____";

        private static Scripts scripts;
        private static readonly object logLock = new object();

        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: mono AccountServer.exe <dataFolder> [port]");
                return 1;
            }

            int port = 48912;
            if (args.Length > 1)
                port = int.Parse(args[1]);

            scripts = new Scripts(args[0]);

            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Log("listening on 127.0.0.1:" + port);

            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                ThreadPool.QueueUserWorkItem(state => HandleClient((TcpClient)state), client);
            }
        }

        public static void Log(string line)
        {
            lock (logLock)
            {
                Console.WriteLine(line);
                Console.Out.Flush();
            }
        }

        private static void HandleClient(TcpClient client)
        {
            try
            {
                using (client)
                using (NetworkStream stream = client.GetStream())
                {
                    // Request line and headers
                    string head = ReadHead(stream);
                    if (head == null)
                        return;

                    string[] lines = head.Split(new[] { "\r\n" }, StringSplitOptions.None);
                    string[] requestLine = lines[0].Split(' ');
                    if (requestLine.Length < 2)
                        return;

                    string method = requestLine[0].ToUpperInvariant();
                    string target = requestLine[1];

                    Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    for (int i = 1; i < lines.Length; i++)
                    {
                        int colon = lines[i].IndexOf(':');
                        if (colon > 0)
                            headers[lines[i].Substring(0, colon).Trim()] = lines[i].Substring(colon + 1).Trim();
                    }

                    if (headers.ContainsKey("Expect") && headers["Expect"].ToLowerInvariant() == "100-continue")
                    {
                        byte[] cont = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                        stream.Write(cont, 0, cont.Length);
                    }

                    // Body
                    int length = 0;
                    // A body sent with chunked Transfer-Encoding and no Content-Length is read
                    // here as empty, whereas an HTTP/1.1 server must decode chunked bodies. Such a
                    // POST reaches its script with "{}" as the data, because the empty form has no
                    // data field.
                    if (headers.ContainsKey("Content-Length"))
                        length = int.Parse(headers["Content-Length"]);
                    byte[] body = new byte[length];
                    int read = 0;
                    while (read < length)
                    {
                        int n = stream.Read(body, read, length - read);
                        if (n <= 0)
                            break;
                        read += n;
                    }

                    // Script name = last segment of the path
                    string path = target;
                    if (path.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || path.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                        path = new Uri(path).AbsolutePath;
                    int query = path.IndexOf('?');
                    if (query >= 0)
                        path = path.Substring(0, query);
                    string script = path.Substring(path.LastIndexOf('/') + 1);

                    int status = 200;
                    string contentType = "text/html; charset=utf-8";
                    string reply;

                    if (script == "version.xml")
                    {
                        reply = scripts.VersionXml();
                        contentType = "text/xml; charset=utf-8";
                        Log(method + " " + script + " 200");
                    }
                    else if (script == "index.php")
                    {
                        reply = "OK";
                        Log(method + " " + script + " 200");
                    }
                    else if (method == "POST" && script.EndsWith(".php"))
                    {
                        Dictionary<string, string> form = ParseForm(Encoding.ASCII.GetString(body, 0, read));
                        string data = form.ContainsKey("data") ? DecryptString(form["data"]) : "{}";
                        int replyStatus;
                        string json = scripts.Run(script, data, out replyStatus);
                        if (json == null)
                        {
                            status = 404;
                            reply = "Not Found";
                            Log(method + " " + script + " 404");
                        }
                        else
                        {
                            reply = EncryptString(json);
                            Log(method + " " + script + " " + replyStatus);
                        }
                    }
                    else
                    {
                        // e.g. the connectivity check on the account server's folder
                        reply = "OK";
                        // A CONNECT request (target host:port, with no slash) also lands here. It
                        // gets a plain 200 with the body OK and then the connection closes, so no
                        // tunnel is opened, unlike an HTTP proxy, which relays the bytes of a
                        // CONNECT session.
                        Log(method + " " + path + " 200");
                    }

                    byte[] replyBytes = Encoding.UTF8.GetBytes(reply);
                    string replyHead = "HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") + "\r\n" +
                        "Content-Type: " + contentType + "\r\n" +
                        "Content-Length: " + replyBytes.Length + "\r\n" +
                        "Connection: close\r\n" +
                        "Proxy-Connection: close\r\n\r\n";
                    byte[] headBytes = Encoding.ASCII.GetBytes(replyHead);
                    stream.Write(headBytes, 0, headBytes.Length);
                    if (method != "HEAD")
                        stream.Write(replyBytes, 0, replyBytes.Length);
                    stream.Flush();
                }
            }
            catch (Exception ex)
            {
                Log("error: " + ex.Message);
            }
        }

        /// <summary>
        /// Reads up to the empty line that ends the headers; null if the client closed first.
        /// </summary>
        private static string ReadHead(NetworkStream stream)
        {
            MemoryStream head = new MemoryStream();
            int matched = 0;
            while (matched < 4)
            {
                int b = stream.ReadByte();
                if (b < 0)
                    return null;
                head.WriteByte((byte)b);
                if ((matched % 2 == 0 && b == '\r') || (matched % 2 == 1 && b == '\n'))
                    matched++;
                else
                    matched = (b == '\r') ? 1 : 0;
            }
            string text = Encoding.ASCII.GetString(head.ToArray());
            return text.Substring(0, text.Length - 4);
        }

        private static Dictionary<string, string> ParseForm(string body)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (string pair in body.Split('&'))
            {
                if (pair.Length == 0)
                    continue;
                int eq = pair.IndexOf('=');
                if (eq < 0)
                    form[WebUtility.UrlDecode(pair)] = string.Empty;
                else
                    form[WebUtility.UrlDecode(pair.Substring(0, eq))] = WebUtility.UrlDecode(pair.Substring(eq + 1));
            }
            return form;
        }

        private static RijndaelManaged CreateCipher()
        {
            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Padding = PaddingMode.Zeros;
            rDel.Mode = CipherMode.CBC;
            rDel.KeySize = 256;
            rDel.BlockSize = 256;
            return rDel;
        }

        /// <summary>
        /// Same scheme as WebCommunicator: Rijndael 256/256, CBC, zero padding, base64.
        /// </summary>
        public static string EncryptString(string p_toEncrypt)
        {
            using (RijndaelManaged rDel = CreateCipher())
            {
                ICryptoTransform cTransform = rDel.CreateEncryptor(Encoding.ASCII.GetBytes(sKy), Encoding.ASCII.GetBytes(sIV));
                byte[] plain = Encoding.UTF8.GetBytes(p_toEncrypt);
                byte[] result = cTransform.TransformFinalBlock(plain, 0, plain.Length);
                return Convert.ToBase64String(result);
            }
        }

        public static string DecryptString(string p_toDecrypt)
        {
            using (RijndaelManaged rDel = CreateCipher())
            {
                ICryptoTransform cTransform = rDel.CreateDecryptor(Encoding.ASCII.GetBytes(sKy), Encoding.ASCII.GetBytes(sIV));
                byte[] cipher = Convert.FromBase64String(p_toDecrypt);
                byte[] result = cTransform.TransformFinalBlock(cipher, 0, cipher.Length);
                return Encoding.UTF8.GetString(result).TrimEnd('\0');
            }
        }
    }
}
