/*
 * Starts Word as a separate process in a normal window. It then returns a result that reloads the
 * page with the Emitidos document set.
 */
using System.Diagnostics;
using IxreNex.ADD;
using IxreNex.WF.Entities;

namespace IxreNex.WF.ExecuteProcess
{
    public class Demo : IxreNex.WF.Interfaces.IProcess
    {
        #region Propiedades

        private System.Windows.Forms.WebBrowser _wbrowser;

        public System.Windows.Forms.WebBrowser WBrowser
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
            ProcessStartInfo startInfo = new ProcessStartInfo("Winword.exe");
            startInfo.WindowStyle = ProcessWindowStyle.Normal;
            // Process.Start returns as soon as the process has been launched, so the result is
            // built and returned without waiting for Word to close.
            Process.Start(startInfo);

            ExecuteProcessResult result = new ExecuteProcessResult();
            result.reloadPage = true;
            // The ADDSaves value is cast because typeDocuments holds an int.
            result.typeDocuments = (int)ADDSaves.Emitidos;

            return result;
        }

        #endregion
    }
}
