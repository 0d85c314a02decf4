/*
 * Shows the page at the given address in a modal frmAbout and reports that the page needs no
 * reload.
 */
namespace IxreNex.WF.ExecuteProcess
{
    using IxreNex.WF.Entities;
    using IxreNex.WF.Interfaces;

    public class About : IProcess
    {
        private System.Windows.Forms.WebBrowser _wbrowser;
        public System.Windows.Forms.WebBrowser WBrowser { get => _wbrowser; set => _wbrowser = value; }

        public ExecuteProcessResult ExecuteAction(string URL)
        {
             
            // The using block disposes the form once ShowDialog returns, because closing a modal
            // form does not dispose it.
            using (IxreNex.WF.Forms.frmAbout about = new IxreNex.WF.Forms.frmAbout())
            {
                about.ViewURL(URL);
                about.ShowDialog();
            }
            return new ExecuteProcessResult()
            {
                reloadPage = false,
                typeDocuments = 0
            };
        }
    }
}
