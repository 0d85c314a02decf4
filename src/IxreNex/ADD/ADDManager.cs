/*
 * The program's side of ADD, the company's document store: the company's RFC from the company store
 * named in app.config (ADDCompanyStore, lines "GUID,RFC,Name"), the temp folder that documents files
 * are written to, and CFDI 3.3 and 4.0 files read into documents.
 */
namespace IxreNex.ADD
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using System.Xml.Linq;

    public class ADDManager
    {
        private static readonly XNamespace[] CfdiNamespaces = { "http://www.sat.gob.mx/cfd/3", "http://www.sat.gob.mx/cfd/4" };
        private static readonly XNamespace Tfd = "http://www.sat.gob.mx/TimbreFiscalDigital";

        public int DocumentsType { get; set; }

        /// <summary>
        ///     Throws when the company is not in the store.
        /// </summary>
        public string GetCompanyRFC(string guidCompany)
        {
            var guid = Guid.Parse(guidCompany);
            var store = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["ADDCompanyStore"]);
            foreach (var fields in File.ReadAllLines(store).Select(line => line.Split(',')))
            {
                if (fields.Length > 1 && Guid.TryParse(fields[0], out var id) && id == guid)
                {
                    return fields[1].Trim();
                }
            }
            throw new InvalidOperationException(string.Format("La empresa {0} no existe en ADD.", guidCompany));
        }

        /// <summary>
        ///     The temp folder with no trailing separator, because callers append "\Name.xml".
        /// </summary>
        public string GetTempDirectory()
        {
            return Path.GetTempPath().TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        }

        /// <summary>
        ///     Reads each file into a document, skipping the ones that are not a CFDI, and calls step
        ///     after each file.
        /// </summary>
        public List<Document> ConvertXMLToDocuments(List<string> filesPath, Action step)
        {
            var documents = new List<Document>();
            foreach (var path in filesPath)
            {
                var document = ReadCFDI(path);
                if (document != null)
                {
                    documents.Add(document);
                }
                step?.Invoke();
            }
            return documents;
        }

        private static Document ReadCFDI(string path)
        {
            XElement root;
            try
            {
                root = XDocument.Load(path).Root;
            }
            catch (XmlException)
            {
                return null;
            }
            var ns = root.Name.Namespace;
            if (root.Name.LocalName != "Comprobante" || !CfdiNamespaces.Contains(ns))
            {
                return null;
            }
            var issuer = root.Element(ns + "Emisor");
            var receiver = root.Element(ns + "Receptor");
            var stamp = root.Descendants(Tfd + "TimbreFiscalDigital").FirstOrDefault();
            return new Document
            {
                UUID = (string)stamp?.Attribute("UUID"),
                Date = DateTime.Parse((string)root.Attribute("Fecha"), CultureInfo.InvariantCulture),
                Series = (string)root.Attribute("Serie"),
                Folio = (string)root.Attribute("Folio"),
                Total = decimal.Parse((string)root.Attribute("Total"), CultureInfo.InvariantCulture),
                VoucherType = (string)root.Attribute("TipoDeComprobante"),
                IssuerRFC = (string)issuer?.Attribute("Rfc"),
                IssuerName = (string)issuer?.Attribute("Nombre"),
                ReceiverRFC = (string)receiver?.Attribute("Rfc"),
                ReceiverName = (string)receiver?.Attribute("Nombre"),
                FilePath = path
            };
        }
    }
}
