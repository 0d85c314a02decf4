/*
 * The main window: one docked WebBrowser showing Content/index.html. The page calls ExecuteProcess
 * through window.external for each action; the window makes the process, runs it and applies its
 * result to the page.
 */
namespace IxreNex.WF.Forms
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using IxreNex.WF.ExecuteProcess;
    using IxreNex.WF.ExecuteProcess.SATWebService;

    /// <summary>
    /// The WebBrowser accepts as ObjectForScripting only an object that is COM-visible, and this
    /// form is that object.
    /// </summary>
    [ComVisible(true)]
    public class frmMain : Form
    {
        public WebBrowser webBrowser;

        private readonly BaseRefreshListService requestPanel;

        private readonly string guidCompany;
        /// <summary>
        /// Holds the action's ForceDisplayRequestPanel across the reload it triggers, until the
        /// next DocumentCompleted reads it and clears it.
        /// </summary>
        private bool forceDisplayOnLoad;

        public frmMain(string guidCompany)
        {
            this.guidCompany = guidCompany;
            webBrowser = new WebBrowser { Dock = DockStyle.Fill, ObjectForScripting = this };
            webBrowser.DocumentCompleted += webBrowser_DocumentCompleted;
            requestPanel = new BaseRefreshListService { WBrowser = webBrowser };
            Controls.Add(webBrowser);
            ClientSize = new Size(1024, 700);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Descarga de CFDI del SAT";
            LoadPage(string.Empty);
        }

        public void ExecuteProcess(string providerType, string parameters, string value)
        {
            // An empty parameters string is passed to the factory as null.
            var process = ProcessFactory.CreateInstance(providerType, string.IsNullOrEmpty(parameters) ? null : parameters);
            if (process == null)
            {
                MessageBox.Show(string.Format("No existe el proceso {0}.", providerType), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            process.WBrowser = webBrowser;
            // A call with no value acts on the company whose GUID the window was opened with.
            var result = process.ExecuteAction(value ?? guidCompany);
            // The action may have closed the form, and once it is disposed the browser must not be
            // touched.
            if (IsDisposed)
            {
                return;
            }
            if (result.reloadPage)
            {
                forceDisplayOnLoad = result.ForceDisplayRequestPanel;
                // For example, a typeDocuments of 1 navigates to
                // ".../Content/index.html?typeDocuments=1".
                LoadPage("?typeDocuments=" + result.typeDocuments);
            }
            if (result.RefreshRequestPanel)
            {
                // This refresh runs at once, and a reload refreshes again when its document
                // completes.
                requestPanel.RefreshDownloadTable();
            }
        }

        private void LoadPage(string query)
        {
            webBrowser.Navigate(new Uri(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Content", "index.html")).AbsoluteUri + query);
        }

        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Runs after every navigation, including the first load. Clearing the flag means only
            // the load that follows a forcing action displays the panel.
            requestPanel.RefreshDownloadTable(forceDisplay: forceDisplayOnLoad);
            forceDisplayOnLoad = false;
        }
    }
}
