/*
 * Opens the help manual in the system's default browser and reports that no reload is needed; the
 * company argument plays no part.
 */
namespace IxreNex.WF.ExecuteProcess
{
    using System.Diagnostics;
    using IxreNex.WF.Entities;
    using IxreNex.WF.Interfaces;

    public class Ayuda : AOpenFiles, IProcess
    {
        private System.Windows.Forms.WebBrowser _wbrowser;
        public System.Windows.Forms.WebBrowser WBrowser { get => _wbrowser; set => _wbrowser = value; }

        public ExecuteProcessResult ExecuteAction(string guidCompany)
        {
            var process = new System.Diagnostics.ProcessStartInfo("https://help.example/Manuales/MR_Descargas_XML/index.htm");
            // Process.Start passes the address to the shell, so the page opens outside the
            // application and this method returns at once.
            Process.Start(process);
            return new ExecuteProcessResult()
            {
                reloadPage = false,
                typeDocuments = 0
            };
        }
    }
}
