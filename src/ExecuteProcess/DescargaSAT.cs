/*
 * Runs the download of received documents. It resets the log, looks up the company's RFC, and
 * shows the login form modally. It then turns the dialog outcome into a result that asks for a
 * page reload only on OK. Afterwards it clears the form's state, disposes it and ends the WinINet
 * browser session.
 */
using System;
using System.Windows.Forms;
using SATScrapper.UserInterface;
using SyvaTec.Bitacora;
using IxreNex.ADD;
using IxreNex.WF.Entities;
using IxreNex.WF.Interfaces;

namespace IxreNex.WF.ExecuteProcess
{
    public class DescargaSAT : IProcess 
    {
        [System.Runtime.InteropServices.DllImport("wininet.dll", SetLastError = true)]
        private static extern bool InternetSetOption(System.IntPtr hInternet, int dwOption, IntPtr lpBuffer, int lpdwBufferLength);

        const int INTERNET_OPTION_END_BROWSER_SESSION = 42;

        private WebBrowser _wbrowser;

        public WebBrowser WBrowser
        {
            get { return _wbrowser; }
            set { _wbrowser = value; }
        }

        public ExecuteProcessResult ExecuteAction(string guidCompany)
        {
            BitacoraWriter.ResetNewFile();

            string rfc = String.Empty;
            // Any lookup failure is swallowed, so the login form then opens with an empty RFC.
            try { rfc = new ADDManager().GetCompanyRFC(guidCompany); }
            catch{ }

            var frmLogin = new frmLogin(rfc, Guid.Parse(guidCompany), "Recibidos");
            frmLogin.ShowDialog();

            var result = new ExecuteProcessResult { typeDocuments = (int)ADDSaves.Recibidos };
            // Read here because DialogResult is overwritten with Abort just below.
            result.reloadPage = frmLogin.DialogResult == DialogResult.OK;

            frmLogin._typeDocument = string.Empty;
            frmLogin.DialogResult = DialogResult.Abort;
            frmLogin._configurations = null;
            frmLogin.Directory = string.Empty;
            frmLogin.Documents = null;

            //Close the instance of the IE window
            frmLogin.Dispose();

            //Do not use cached session
            InternetSetOption(System.IntPtr.Zero, INTERNET_OPTION_END_BROWSER_SESSION, IntPtr.Zero, 0);
         
            // Overrides the constructor default so the request panel is not forced open.
            result.ForceDisplayRequestPanel = false;
            return result;
        }
    }
}
