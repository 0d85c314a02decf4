namespace IxreNex.Schemas.SATWebService
{
    /// <summary>
    ///     Una solicitud de descarga al servicio web del SAT, como se guarda y se muestra en el panel.
    /// </summary>
    public class RequestRow
    {
        public int Id { get; set; }
        public string Rfc { get; set; }
        public string DownloadGUID { get; set; }
        public string Fecha { get; set; }
        public string Hora { get; set; }
        public string FechaInicial { get; set; }
        public string FechaFinal { get; set; }
        public string Estado { get; set; }
        public string TipoDocumento { get; set; }
        public string Error { get; set; }
        public string RfcReceptor { get; set; }
        public string EstadoComprobante { get; set; }
        public string TipoComprobante { get; set; }
        public string Directorio { get; set; }
    }
}
