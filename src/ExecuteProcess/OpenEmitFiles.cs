/*
 * Handles the Emitidos variant of the inherited AOpenFiles.OpenSelectedFiles by passing C:\ as the
 * start path, DocumentosManualEmitidos.xml as the output name, and 3. OpenRecibFiles makes the
 * same call with its own file name and 4.
 */
using IxreNex.WF.Entities;
using IxreNex.WF.Interfaces;

namespace IxreNex.WF.ExecuteProcess
{
    public class OpenEmitFiles : AOpenFiles, IProcess
    {
        #region Const

        private const string outputFileName = @"\DocumentosManualEmitidos.xml";
        private const string initialPath = "C:\\";

        #endregion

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
            // guidCompany is not passed on. The result comes straight from OpenSelectedFiles.
            return OpenSelectedFiles(initialPath,outputFileName,3);
        }

        #endregion
    }
}
