namespace IxreNex.Schemas.SATWebService
{
    using System;

    /// <summary>
    ///     Los datos de una solicitud de descarga. PathCert y PathKey llevan el contenido en base64 del
    ///     certificado y de la llave de la FIEL.
    /// </summary>
    public class RequestServiceParameters
    {
        public string Rfc { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int TypeRequest { get; set; }
        public string PathCert { get; set; }
        public string PathKey { get; set; }
        public string Password { get; set; }
    }

    public static class DownloadTypeRequest
    {
        public const int Received_WS = 0;
        public const int Issued_WS = 1;
    }
}
