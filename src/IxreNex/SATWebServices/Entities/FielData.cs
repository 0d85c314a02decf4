namespace IxreNex.SATWebServices.Entities
{
    using Newtonsoft.Json;

    /// <summary>
    ///     A stored FIEL (e.firma): its RFC as Id and the base64 content of its certificate and key. The
    ///     password is never stored.
    /// </summary>
    public class FielData
    {
        public string Id { get; set; }
        public string CertificateB64 { get; set; }
        public string KeyB64 { get; set; }

        [JsonIgnore]
        public string Password { get; set; }
    }
}
