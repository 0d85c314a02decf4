namespace IxreNex.WF.Interfaces
{
    /// <summary>
    ///     Proceso base a cumplir por los diferentes proveedores.
    /// </summary>
    public interface IProviderManager : IProcess
    {
        /// <summary>
        ///     Función para inical el proceso de descarga, esta función se ejecuta antes que la ejecución principal
        /// </summary>       
        void InitProcess(string id);

    }
}
