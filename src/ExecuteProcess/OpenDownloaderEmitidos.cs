/*
 * Starts the issued-invoice download without showing the login form. It begins a fresh log entry
 * that records the application version and looks up the company RFC, then runs the form's accept
 * handler directly. It reports a reload according to the form's shared dialog result and ends the
 * WinINet session.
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

    public class OpenDownloaderEmitidos : IProcess
    {
        private System.Windows.Forms.WebBrowser _wbrowser;
        public System.Windows.Forms.WebBrowser WBrowser { get => _wbrowser; set => _wbrowser = value; }

        private const int INTERNET_OPTION_END_BROWSER_SESSION = 42;

        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool InternetSetOption(IntPtr hInternet, int dwOption, IntPtr lpBuffer, int lpdwBufferLength);

        public ExecuteProcessResult ExecuteAction(string guidCompany)
        {
            BitacoraWriter.ResetNewFile();

            string versionXML = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();
            BitacoraWriter.SetFileData("xmlversion", versionXML);

            string rfc = string.Empty;
            try
            {
                // A failed lookup is swallowed, leaving the RFC empty for the form.
                rfc = new ADDManager().GetCompanyRFC(guidCompany);
            }
            catch { }

            var frmDownloadRequest = new frmLogin(rfc, Guid.Parse(guidCompany), "Emitidos");
			// The static DialogResult is set to OK before the accept handler runs, so the result
			// read below stays OK unless btnAceptar_Click changes it.
			frmLogin.DialogResult = DialogResult.OK;
			// Calling the click handler directly runs the form's accept logic on this instance
			// without ShowDialog.
			frmDownloadRequest.btnAceptar_Click(null, null);

			var result = new ExecuteProcessResult();
            result.typeDocuments = (int)ADDSaves.Emitidos;
            result.reloadPage = frmLogin.DialogResult == DialogResult.OK;

            // Option 42 ends the browser session, so the next login starts without this session's
            // cookies.
            InternetSetOption(IntPtr.Zero, INTERNET_OPTION_END_BROWSER_SESSION, IntPtr.Zero, 0);
            result.ForceDisplayRequestPanel = false;
            return result;
        }
    }
}
