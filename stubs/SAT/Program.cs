// Stand-in for Mexico's tax authority (SAT): its invoice portal (login with RFC and password,
// CFDI list by type and dates, CFDI XML by UUID) and its CFDI download web service (signed
// request, verification, package download). It answers from the CFDI files in <dataFolder>/cfdi
// and the accounts in <dataFolder>/accounts.txt, read on each request; web-service requests are
// kept in a file in <stateFolder>. Listens on 127.0.0.1 only.
// Usage: mono SAT.exe <port> <dataFolder> [stateFolder]
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace SAT
{
    internal class Cfdi
    {
        public string Uuid;
        public DateTime Date;
        public string Issuer;
        public string Receiver;
        public string Path;
    }

    internal class Request
    {
        public string Id;
        public string Rfc;
        public string Type;
        public DateTime Start;
        public DateTime End;
    }

    internal static class Program
    {
        private static readonly XNamespace Tfd = "http://www.sat.gob.mx/TimbreFiscalDigital";
        private static readonly ConcurrentDictionary<string, string> Sessions = new ConcurrentDictionary<string, string>();
        private static readonly object StateLock = new object();
        private static string dataFolder;
        private static string stateFile;

        private static int Main(string[] args)
        {
            if (args.Length < 2 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("Usage: SAT.exe <port> <dataFolder> [stateFolder]");
                return 1;
            }
            dataFolder = args[1];
            string stateFolder = args.Length > 2 ? args[2] : Path.GetTempPath();
            Directory.CreateDirectory(stateFolder);
            stateFile = Path.Combine(stateFolder, "SAT-solicitudes.txt");
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("SAT stand-in listening on http://127.0.0.1:" + port + "/");
            Console.Out.Flush();
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private static void Handle(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                string path = context.Request.Url.AbsolutePath.TrimEnd('/');
                string method = context.Request.HttpMethod;
                if (method == "POST" && path == "/portal/login")
                {
                    Login(context);
                }
                else if (method == "GET" && path == "/portal/cfdi")
                {
                    PortalList(context);
                }
                else if (method == "GET" && path.StartsWith("/portal/cfdi/", StringComparison.Ordinal))
                {
                    PortalXml(context, Uri.UnescapeDataString(path.Substring("/portal/cfdi/".Length)));
                }
                else if (method == "POST" && path == "/ws/solicitud")
                {
                    Solicitud(context);
                }
                else if (method == "GET" && path == "/ws/verificacion")
                {
                    Verificacion(context);
                }
                else if (method == "GET" && path == "/ws/descarga")
                {
                    Descarga(context);
                }
                else
                {
                    Send(response, 404, "text/plain", "No encontrado");
                }
            }
            catch (FormatException ex)
            {
                Send(response, 400, "text/plain", "Solicitud mal formada: " + ex.Message);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                try
                {
                    Send(response, 500, "text/plain", ex.Message);
                }
                catch (Exception)
                {
                }
            }
        }

        // ---- Portal ----

        private static void Login(HttpListenerContext context)
        {
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            var form = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string pair in body.Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                {
                    form[Unescape(pair.Substring(0, eq))] = Unescape(pair.Substring(eq + 1));
                }
            }
            form.TryGetValue("rfc", out string rfc);
            form.TryGetValue("password", out string password);
            string account = null;
            foreach (string line in File.ReadAllLines(Path.Combine(dataFolder, "accounts.txt")))
            {
                string[] parts = line.Trim().Split(new[] { ',' }, 2);
                if (parts.Length == 2 && rfc != null && password != null
                    && string.Equals(parts[0].Trim(), rfc.Trim(), StringComparison.OrdinalIgnoreCase) && parts[1] == password)
                {
                    account = parts[0].Trim().ToUpperInvariant();
                }
            }
            if (account == null)
            {
                Send(context.Response, 401, "text/plain", "RFC o contraseña incorrectos");
                return;
            }
            string session = Guid.NewGuid().ToString();
            Sessions[session] = account;
            context.Response.AddHeader("Set-Cookie", "SATSESSION=" + session + "; Path=/");
            Send(context.Response, 200, "text/plain", "OK");
        }

        private static string SessionRfc(HttpListenerContext context)
        {
            Cookie cookie = context.Request.Cookies["SATSESSION"];
            if (cookie != null && Sessions.TryGetValue(cookie.Value, out string rfc))
            {
                return rfc;
            }
            Send(context.Response, 401, "text/plain", "Sesión no válida");
            return null;
        }

        private static void PortalList(HttpListenerContext context)
        {
            string rfc = SessionRfc(context);
            if (rfc == null)
            {
                return;
            }
            var q = context.Request.QueryString;
            string type = ParseType(q["tipo"]);
            IEnumerable<string> uuids = Match(rfc, type, ParseDate(q["inicio"]), ParseDate(q["fin"])).Select(c => c.Uuid + "\n");
            Send(context.Response, 200, "text/plain", string.Concat(uuids));
        }

        private static void PortalXml(HttpListenerContext context, string uuid)
        {
            string rfc = SessionRfc(context);
            if (rfc == null)
            {
                return;
            }
            Cfdi cfdi = ReadAll().FirstOrDefault(c => string.Equals(c.Uuid, uuid, StringComparison.OrdinalIgnoreCase)
                && (Same(c.Issuer, rfc) || Same(c.Receiver, rfc)));
            if (cfdi == null)
            {
                Send(context.Response, 404, "text/plain", "CFDI no encontrado");
                return;
            }
            Send(context.Response, 200, "application/xml", File.ReadAllBytes(cfdi.Path));
        }

        // ---- Download web service ----

        private static void Solicitud(HttpListenerContext context)
        {
            XElement root;
            try
            {
                root = XDocument.Load(context.Request.InputStream).Root;
            }
            catch (System.Xml.XmlException ex)
            {
                throw new FormatException(ex.Message);
            }
            if (root.Name.LocalName != "Solicitud")
            {
                throw new FormatException("se esperaba Solicitud");
            }
            string rfc = Required((string)root.Attribute("RfcSolicitante"), "RfcSolicitante");
            string start = Required((string)root.Attribute("FechaInicial"), "FechaInicial");
            string end = Required((string)root.Attribute("FechaFinal"), "FechaFinal");
            string typeText = Required((string)root.Attribute("TipoSolicitud"), "TipoSolicitud");
            var request = new Request { Id = Guid.NewGuid().ToString(), Rfc = rfc.Trim().ToUpperInvariant(), Type = ParseType(typeText), Start = ParseDate(start), End = ParseDate(end) };
            string cert = (string)root.Elements().FirstOrDefault(e => e.Name.LocalName == "Certificado") ?? "";
            string firma = (string)root.Elements().FirstOrDefault(e => e.Name.LocalName == "Firma") ?? "";
            // This stub checks an RSA SHA-256 signature over the attribute texts joined by "|" in
            // plain XML, with no prior authentication; SAT's download service takes SOAP messages
            // signed with XML Digital Signature and a token issued by its authentication call.
            byte[] signed = Encoding.UTF8.GetBytes(rfc + "|" + start + "|" + end + "|" + typeText);
            if (!Verify(cert, firma, request.Rfc, signed))
            {
                SendXml(context.Response, "<SolicitudResult CodEstatus=\"305\" Mensaje=\"Certificado o firma inválidos\"/>");
                return;
            }
            lock (StateLock)
            {
                File.AppendAllText(stateFile, string.Join(",", request.Id, request.Rfc, request.Type,
                    request.Start.ToString("yyyy-MM-dd"), request.End.ToString("yyyy-MM-dd")) + "\n");
            }
            SendXml(context.Response, "<SolicitudResult CodEstatus=\"5000\" IdSolicitud=\"" + request.Id + "\"/>");
        }

        private static bool Verify(string certB64, string signatureB64, string rfc, byte[] data)
        {
            try
            {
                var cert = new X509Certificate2(Convert.FromBase64String(certB64.Trim()));
                // This stub accepts any certificate whose subject carries the RFC, without
                // checking issuer, validity dates or revocation, while SAT accepts only a valid
                // FIEL it issued.
                if (!SubjectHasRfc(cert.SubjectName, rfc))
                {
                    return false;
                }
                using (RSA rsa = cert.GetRSAPublicKey())
                {
                    return rsa != null && rsa.VerifyData(data, Convert.FromBase64String(signatureB64.Trim()), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is CryptographicException)
            {
                return false;
            }
        }

        // The RFC travels in the subject as x500UniqueIdentifier (OID 2.5.4.45); SAT's own
        // certificates put "RFC / RFC of the legal representative" there.
        private static bool SubjectHasRfc(X500DistinguishedName subject, string rfc)
        {
            foreach (string part in subject.Decode(X500DistinguishedNameFlags.UseNewLines).Split('\n'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0)
                {
                    string key = part.Substring(0, eq).Trim();
                    if ((key == "OID.2.5.4.45" || key == "2.5.4.45" || key.Equals("x500UniqueIdentifier", StringComparison.OrdinalIgnoreCase))
                        && part.Substring(eq + 1).Trim().Trim('"').Split('/').Any(v => Same(v.Trim(), rfc)))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private static Request FindRequest(string id)
        {
            lock (StateLock)
            {
                if (string.IsNullOrEmpty(id) || !File.Exists(stateFile))
                {
                    return null;
                }
                foreach (string line in File.ReadAllLines(stateFile))
                {
                    string[] p = line.Split(',');
                    if (p.Length == 5 && string.Equals(p[0], id, StringComparison.OrdinalIgnoreCase))
                    {
                        return new Request { Id = p[0], Rfc = p[1], Type = p[2], Start = ParseDate(p[3]), End = ParseDate(p[4]) };
                    }
                }
                return null;
            }
        }

        private static void Verificacion(HttpListenerContext context)
        {
            // This stub finds a request by id alone, with no signature or token, while SAT's
            // verification and download calls must be authenticated and signed.
            Request request = FindRequest(Required(context.Request.QueryString["id"], "id"));
            if (request == null)
            {
                SendXml(context.Response, "<VerificacionResult CodEstatus=\"404\" EstadoSolicitud=\"4\" NumeroCFDIs=\"0\" Mensaje=\"Solicitud no encontrada\"/>");
                return;
            }
            int count = Match(request.Rfc, request.Type, request.Start, request.End).Count;
            // This stub answers at once from the files present now, while SAT processes a request
            // over time and can report it as accepted or in progress before it finishes.
            SendXml(context.Response, count == 0
                ? "<VerificacionResult CodEstatus=\"5004\" EstadoSolicitud=\"5\" NumeroCFDIs=\"0\"/>"
                : "<VerificacionResult CodEstatus=\"5000\" EstadoSolicitud=\"3\" NumeroCFDIs=\"" + count + "\"><IdPaquete>" + request.Id + "_01</IdPaquete></VerificacionResult>");
        }

        private static void Descarga(HttpListenerContext context)
        {
            string package = Required(context.Request.QueryString["paquete"], "paquete");
            Request request = package.EndsWith("_01", StringComparison.Ordinal) ? FindRequest(package.Substring(0, package.Length - 3)) : null;
            List<Cfdi> files = request == null ? new List<Cfdi>() : Match(request.Rfc, request.Type, request.Start, request.End);
            if (files.Count == 0)
            {
                Send(context.Response, 404, "text/plain", "Paquete no encontrado");
                return;
            }
            using (var memory = new MemoryStream())
            {
                using (var zip = new ZipArchive(memory, ZipArchiveMode.Create, true))
                {
                    foreach (Cfdi cfdi in files)
                    {
                        using (Stream entry = zip.CreateEntry(cfdi.Uuid + ".xml").Open())
                        {
                            byte[] bytes = File.ReadAllBytes(cfdi.Path);
                            entry.Write(bytes, 0, bytes.Length);
                        }
                    }
                }
                // This stub sends the zip as the raw response body, while SAT returns the package
                // base64-encoded inside a SOAP response.
                Send(context.Response, 200, "application/zip", memory.ToArray());
            }
        }

        // ---- CFDI files ----

        private static List<Cfdi> ReadAll()
        {
            var list = new List<Cfdi>();
            string folder = Path.Combine(dataFolder, "cfdi");
            if (!Directory.Exists(folder))
            {
                return list;
            }
            foreach (string file in Directory.GetFiles(folder, "*.xml").OrderBy(f => f, StringComparer.Ordinal))
            {
                try
                {
                    XElement root = XDocument.Load(file).Root;
                    XNamespace ns = root.Name.Namespace;
                    if (root.Name.LocalName != "Comprobante" || (ns != "http://www.sat.gob.mx/cfd/3" && ns != "http://www.sat.gob.mx/cfd/4"))
                    {
                        continue;
                    }
                    XElement tfd = root.Element(ns + "Complemento")?.Element(Tfd + "TimbreFiscalDigital");
                    list.Add(new Cfdi
                    {
                        Uuid = ((string)tfd.Attribute("UUID")).ToUpperInvariant(),
                        Date = DateTime.ParseExact((string)root.Attribute("Fecha"), "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture),
                        Issuer = (string)root.Element(ns + "Emisor").Attribute("Rfc"),
                        Receiver = (string)root.Element(ns + "Receptor").Attribute("Rfc"),
                        Path = file,
                    });
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("Skipping " + file + ": " + ex.Message);
                }
            }
            return list;
        }

        private static List<Cfdi> Match(string rfc, string type, DateTime start, DateTime end)
        {
            return ReadAll().Where(c => Same(type == "Emitidos" ? c.Issuer : c.Receiver, rfc)
                && c.Date.Date >= start && c.Date.Date <= end).OrderBy(c => c.Date).ToList();
        }

        // ---- Helpers ----

        private static bool Same(string a, string b)
        {
            return string.Equals(a?.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        private static string ParseType(string text)
        {
            if (Same(text, "Emitidos"))
            {
                return "Emitidos";
            }
            if (Same(text, "Recibidos"))
            {
                return "Recibidos";
            }
            throw new FormatException("tipo debe ser Emitidos o Recibidos");
        }

        private static DateTime ParseDate(string text)
        {
            if (!DateTime.TryParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date))
            {
                throw new FormatException("fecha no válida: " + text);
            }
            return date;
        }

        private static string Required(string value, string name)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                throw new FormatException("falta " + name);
            }
            return value;
        }

        private static string Unescape(string text)
        {
            return Uri.UnescapeDataString(text.Replace('+', ' '));
        }

        private static void SendXml(HttpListenerResponse response, string xml)
        {
            Send(response, 200, "application/xml", xml);
        }

        private static void Send(HttpListenerResponse response, int status, string contentType, string text)
        {
            Send(response, status, contentType + "; charset=utf-8", Encoding.UTF8.GetBytes(text));
        }

        private static void Send(HttpListenerResponse response, int status, string contentType, byte[] body)
        {
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.OutputStream.Close();
        }
    }
}
