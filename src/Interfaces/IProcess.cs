using IxreNex.WF.Entities;

namespace IxreNex.WF.Interfaces
{
    /// <summary>
    ///     Proceso base a cumplir por los diferentes proveedores.
    /// </summary>
    public interface IProcess
    {
        /// <summary>
        ///     Función principal donde se ejecuta todo el proceso del proveedor.
        /// </summary>       
        ExecuteProcessResult ExecuteAction(string guidCompany);

        /// <summary>
        ///     Navegador para poder cargar el HTML con el que se comunicara el proveedor.
        /// </summary>
        System.Windows.Forms.WebBrowser WBrowser { get; set; }
    }
}
