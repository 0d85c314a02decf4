/*
 * Runs the interactive download of issued invoices. It looks up the company's RFC and shows the
 * login form modally, and it asks for a page reload only when that form ended with OK. Afterwards
 * it clears the static state that frmLogin shares across instances and ends the WinINet session.
 */
namespace IxreNex.WF.ExecuteProcess
{
    using SATScrapper.UserInterface;
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using SyvaTec.Bitacora;
    using IxreNex.ADD;
    using IxreNex.WF.Entities;
    using IxreNex.WF.Interfaces;

    public class DescargaSATEmitidos : IProcess
    {
        private System.Windows.Forms.WebBrowser _wbrowser;
        public System.Windows.Forms.WebBrowser WBrowser { get => _wbrowser; set => _wbrowser = value; }

        private const int INTERNET_OPTION_END_BROWSER_SESSION = 42;

        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool InternetSetOption(IntPtr hInternet, int dwOption, IntPtr lpBuffer, int lpdwBufferLength);

        public ExecuteProcessResult ExecuteAction(string guidCompany)
        {
            BitacoraWriter.ResetNewFile();
            string rfc = string.Empty;
            try
            {
                // If the lookup throws, the form still opens, with an empty RFC.
                rfc = new ADDManager().GetCompanyRFC(guidCompany);
            }
            catch { }

            // Guid.Parse throws on a malformed company id, and this method does not catch it.
            var frmDownloadRequest = new frmLogin(rfc, Guid.Parse(guidCompany), "Emitidos");
            frmDownloadRequest.ShowDialog();

            var result = new ExecuteProcessResult();
            result.typeDocuments = (int)ADDSaves.Emitidos;

            // The outcome is read from frmLogin's static DialogResult, not from the instance, so
            // it reflects whatever the login flow last stored there.
            result.reloadPage = frmLogin.DialogResult == DialogResult.OK;

            // The statics are reset only after the outcome has been read, so a later frmLogin
            // starts from Cancel with no leftover configurations, directory or documents;
            // resetting them earlier would always give no reload.
            frmLogin._typeDocument = string.Empty;
            frmLogin.DialogResult = DialogResult.Cancel;
            frmLogin._configurations = null;
            frmLogin.Directory = string.Empty;
            frmLogin.Documents = null;
            frmDownloadRequest.Dispose();

            // Option 42 ends the browser session for the process, which discards session cookies
            // before the next login.
            InternetSetOption(IntPtr.Zero, INTERNET_OPTION_END_BROWSER_SESSION, IntPtr.Zero, 0);
            result.ForceDisplayRequestPanel = false;
            return result;
        }

    }
}
