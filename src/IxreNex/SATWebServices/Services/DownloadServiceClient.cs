/*
 * Client of SAT's CFDI download web service, at the base address in app.config (SATBaseAddress). A
 * request is signed with the FIEL key; verification and download go by the ids that SAT gave.
 */
namespace IxreNex.SATWebServices.Services
{
    using System;
    using System.Configuration;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Xml.Linq;
    using IxreNex.SATWebServices.Entities;
    using IxreNex.Schemas.SATWebService;
    using Org.BouncyCastle.Crypto;
    using Org.BouncyCastle.Security;

    public class DownloadServiceClient
    {
        private const string Accepted = "5000";

        private readonly string _baseAddress = ConfigurationManager.AppSettings["SATBaseAddress"];

        /// <summary>
        ///     Gives the operation id. Throws with the reason when the key can't be opened or SAT refuses.
        /// </summary>
        public string Request(RequestServiceParameters parameters)
        {
            AsymmetricKeyParameter key;
            try
            {
                key = PrivateKeyFactory.DecryptKey(parameters.Password.ToCharArray(), Convert.FromBase64String(parameters.PathKey));
            }
            catch (Exception)
            {
                throw new InvalidOperationException("No se pudo abrir la llave privada de la FIEL: la contraseña es incorrecta.");
            }
            var fields = new[]
            {
                parameters.Rfc,
                parameters.StartDate.ToString("yyyy-MM-dd"),
                parameters.EndDate.ToString("yyyy-MM-dd"),
                parameters.TypeRequest == DownloadTypeRequest.Issued_WS ? "Emitidos" : "Recibidos"
            };
            var signer = SignerUtilities.GetSigner("SHA256WITHRSA");
            signer.Init(true, key);
            var data = Encoding.UTF8.GetBytes(string.Join("|", fields));
            signer.BlockUpdate(data, 0, data.Length);

            var request = new XElement("Solicitud",
                new XAttribute("RfcSolicitante", fields[0]),
                new XAttribute("FechaInicial", fields[1]),
                new XAttribute("FechaFinal", fields[2]),
                new XAttribute("TipoSolicitud", fields[3]),
                new XElement("Certificado", parameters.PathCert),
                new XElement("Firma", Convert.ToBase64String(signer.GenerateSignature())));
            XElement result;
            using (var web = new WebClient { Encoding = Encoding.UTF8 })
            {
                result = XElement.Parse(web.UploadString(_baseAddress + "ws/solicitud", request.ToString()));
            }
            if ((string)result.Attribute("CodEstatus") != Accepted)
            {
                throw new InvalidOperationException((string)result.Attribute("Mensaje"));
            }
            return (string)result.Attribute("IdSolicitud");
        }

        public Verification Verify(string operationId)
        {
            XElement result;
            using (var web = new WebClient { Encoding = Encoding.UTF8 })
            {
                result = XElement.Parse(web.DownloadString(_baseAddress + "ws/verificacion?id=" + Uri.EscapeDataString(operationId)));
            }
            return new Verification
            {
                State = MapState((int)result.Attribute("EstadoSolicitud")),
                Message = (string)result.Attribute("Mensaje"),
                PackageIds = result.Elements("IdPaquete").Select(x => x.Value).ToList()
            };
        }

        /// <summary>
        ///     SAT's request states: 1 accepted and 2 in process are pending, 3 is finished, 5 means that
        ///     nothing matched, and 4 error and 6 expired failed.
        /// </summary>
        public static string MapState(int estadoSolicitud)
        {
            switch (estadoSolicitud)
            {
                case 1:
                case 2:
                    return "Pendiente";
                case 3:
                    return "Terminado";
                case 5:
                    return "No disponible";
                default:
                    return "Fallida";
            }
        }

        /// <summary>
        ///     The package as a zip of XML files.
        /// </summary>
        public byte[] Download(string packageId)
        {
            using (var web = new WebClient())
            {
                return web.DownloadData(_baseAddress + "ws/descarga?paquete=" + Uri.EscapeDataString(packageId));
            }
        }
    }
}
