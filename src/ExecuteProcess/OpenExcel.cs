/*
 * Opens the given path through the shell with Process.Start, so the application associated with
 * the file type handles it. Process.Start returns right away. The result neither reloads the page
 * nor selects a document type.
 */
using System.Diagnostics;
using IxreNex.WF.Entities;
using IxreNex.WF.Interfaces;

namespace IxreNex.WF.ExecuteProcess
{
    public class OpenExcel : AOpenFiles, IProcess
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
        /// <param name="filename"></param>
        /// <returns></returns>
        public ExecuteProcessResult ExecuteAction(string filename)
        {
            // Here the interface parameter carries a file path, not a company GUID. A null, empty
            // or missing path makes Process.Start throw, and nothing in this method catches it.
            Process.Start(filename);
            ExecuteProcessResult result = new ExecuteProcessResult();
            result.reloadPage = false;
            result.typeDocuments = 0;

            return result;
        }

        #endregion
    }
}
