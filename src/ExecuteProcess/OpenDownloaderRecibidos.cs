/*
 * Runs the received-documents flow of frmLogin by calling its accept handler directly; this method
 * never calls Show or ShowDialog. The form is built from the company's RFC and GUID. Its static
 * DialogResult is preset to OK, btnAceptar_Click is invoked, and the form is closed. The result
 * reports Recibidos and reloads the page only if that static DialogResult is still OK. The WinINet
 * browser session is then ended.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SyvaTec.Bitacora;
using IxreNex.WF.Entities;
using IxreNex.WF.Interfaces;

namespace IxreNex.WF.ExecuteProcess
{
    public class OpenDownloaderRecibidos : IProcess
    {
        #region Propiedades

        private WebBrowser _wbrowser;

        public WebBrowser WBrowser
        {
            get { return this._wbrowser; }
            set { this._wbrowser = value; }
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Metodo para ejecutar la accion
        /// </summary>
        /// <param name="guidCompany"></param>
        /// <returns></returns>
        public ExecuteProcessResult ExecuteAction(string guidCompany)
        {

            BitacoraWriter.ResetNewFile();

            // set bitacora my version
            String myVersion = Assembly.GetEntryAssembly().GetName().Version.ToString();
            BitacoraWriter.SetFileData("xmlversion", myVersion);

            // If GetCompanyRFC throws, rfc stays empty and the form is built with the empty
            // string.
            string rfc = string.Empty;
            try
            {
                ADD.ADDManager addManager = new IxreNex.ADD.ADDManager();
                rfc = addManager.GetCompanyRFC(guidCompany);
            }
            catch (Exception ex)
            {
            }

            // Guid.Parse sits outside any try block, so a guidCompany that is not a valid GUID
            // throws a FormatException to the caller.
            SATScrapper.UserInterface.frmLogin login = new SATScrapper.UserInterface.frmLogin(rfc, Guid.Parse(guidCompany), "Recibidos");
            // This member is accessed through the type, so it is static and shared by every
            // frmLogin. Presetting it to OK means reloadPage stays true unless btnAceptar_Click
            // changes it.
            SATScrapper.UserInterface.frmLogin.DialogResult = DialogResult.OK;
            login.btnAceptar_Click(null, null);

            login.Close();

            ExecuteProcessResult processResult = new ExecuteProcessResult();

            processResult.typeDocuments = (int)ADD.ADDSaves.Recibidos;
            processResult.reloadPage = SATScrapper.UserInterface.frmLogin.DialogResult == DialogResult.OK;

            // reset options
            InternetSetOption(IntPtr.Zero, INTERNET_OPTION_END_BROWSER_SESSION, IntPtr.Zero, 0);
            
            // The request panel is never forced open for this flow.
            processResult.ForceDisplayRequestPanel = false;

            return processResult;
        }

        /// <summary>
        /// SetLastError = true keeps the Win32 error code readable through
        /// Marshal.GetLastWin32Error after the call.
        /// </summary>
        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool InternetSetOption(IntPtr hInternet, int dwOption, IntPtr lpBuffer, int lpdwBufferLength);
        private const int INTERNET_OPTION_END_BROWSER_SESSION = 42;

        #endregion
    }
}
