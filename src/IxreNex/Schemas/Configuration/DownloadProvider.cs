namespace IxreNex.Schemas.Configuration
{
    /// <summary>
    ///     Método de descarga: el portal del SAT con contraseña, el portal con la e.firma o el servicio
    ///     web de descarga del SAT.
    /// </summary>
    public enum DownloadProvider
    {
        SAT = 1,
        FIEL = 2,
        LocalServicesComposite = 3
    }
}
