/*
 * Base for process classes: the public ExecuteAction forwards the company GUID to the abstract
 * _ExecuteAction, which each subclass implements, and returns its result unchanged.
 */
using System.Windows.Forms;
using IxreNex.WF.Entities;
using IxreNex.WF.Interfaces;

namespace IxreNex.WF.ExecuteProcess.Abstract
{
    public abstract class BaseService : IProcess
    {
        private WebBrowser _wbrowser;

        public WebBrowser WBrowser {
            get { return _wbrowser; }
            set { _wbrowser = value; }
        }

        public ExecuteProcessResult ExecuteAction(string guidCompany)
        {
            return _ExecuteAction(guidCompany);
        }

        public abstract ExecuteProcessResult _ExecuteAction(string guidCompany);
    }
}
