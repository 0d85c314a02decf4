/*
 * Picks the download action for issued or received documents, closes the page's open dialogs and
 * returns that action's result. The choice follows the provider stored in Manager.Instance, so it
 * tracks whatever ManageDownloadProviderService last set. The page must already be loaded in
 * WBrowser, because its Document is used directly.
 */
namespace IxreNex.WF.ExecuteProcess
{
    using System.Windows.Forms;
    using IxreNex.Schemas.Configuration;
    using IxreNex.Schemas.SATWebService;
    using IxreNex.SATWebServices;
    using IxreNex.WF.Entities;
    using IxreNex.WF.Interfaces;

    public class DownloaderProvider : IProcess
    {
        IProcess _process;
        string _documentType;

        /// <summary>
        /// Only the text "Emitido" selects issued documents; any other value, including null, is
        /// treated as received.
        /// </summary>
        public DownloaderProvider(string documentType)
        {
            this._documentType = documentType;
        }
        public WebBrowser WBrowser { get; set; }

        public ExecuteProcessResult ExecuteAction(string guidCompany) {

            // With the composite local-services provider, one web-service action covers both
            // kinds, told apart by DocumentType; every other provider gets a separate class for
            // each kind.
            bool isLocalServicesComposite = Manager.Instance.DownloadProvider == DownloadProvider.LocalServicesComposite;
            if (isLocalServicesComposite)
            {
                this._process = new OpenDownloaderEmitidosWS() { DocumentType = _documentType == "Emitido" ? DownloadTypeRequest.Issued_WS : DownloadTypeRequest.Received_WS, WBrowser = this.WBrowser };
            }
            else
            {
                if (this._documentType == "Emitido")
                {
                    this._process = new OpenDownloaderEmitidos() { WBrowser = this.WBrowser };
                }
                else
                {
                    this._process = new OpenDownloaderRecibidos() { WBrowser = this.WBrowser };
                }
            }

            // A script that defines removeModal is appended inside the dialog element and then
            // invoked; it calls bootbox.hideAll, which closes every modal on the page before the
            // download action starts.
            var dialog = WBrowser.Document.GetElementById("documentTypeToDownloadDialog");
            var scriptElement = WBrowser.Document.CreateElement("script");
            var script = (mshtml.IHTMLScriptElement)scriptElement.DomElement;

            script.text = "function removeModal() { bootbox.hideAll();  }";
            dialog.AppendChild(scriptElement);
            WBrowser.Document.InvokeScript("removeModal");

            // The inner action's result is returned unchanged, so the reload flag and the document
            // type both come from it.
            return this._process.ExecuteAction(guidCompany);
        }
    }
}
