/*
 * Ends the application; Application.Exit starts closing the forms but returns, so the reload
 * result with typeDocuments -1 still reaches the caller.
 */
using System.Windows.Forms;
using IxreNex.WF.Entities;
using IxreNex.WF.Interfaces;

namespace IxreNex.WF.ExecuteProcess
{
    public class Exit : IProcess 
    {
        private WebBrowser _wbrowser;

        public WebBrowser WBrowser
        {
            get { return _wbrowser; }
            set { _wbrowser = value; }
        }
        
        public ExecuteProcessResult ExecuteAction(string guidCompany)
        {
            ExecuteProcessResult result = new ExecuteProcessResult { reloadPage = true, typeDocuments = -1 };
            Application.Exit();
            return result;
        }
    }
}
