/*
 * Opens a vendor web page in the default browser and reports that the page needs no reload.
 */
namespace IxreNex.WF.ExecuteProcess
{
    using System.Diagnostics;
    using System.Windows.Forms;
    using IxreNex.WF.Entities;
    using IxreNex.WF.Interfaces;

    public class Britevex : IProcess
    {
        private WebBrowser _wbrowser;
        public WebBrowser WBrowser { get => _wbrowser; set => _wbrowser = value; }

        public ExecuteProcessResult ExecuteAction(string guidCompany)
        {
            var process = new ProcessStartInfo("http://www.britevex.com");
            // The shell opens the page, so control returns at once and the page runs outside the
            // application.
            Process.Start(process);
            return new ExecuteProcessResult()
            {
                reloadPage = false,
                typeDocuments = 0
            };
        }
    }
}
