using System.Windows.Forms;
using FluentSharp.CoreLib;
using IxreNex.ADD;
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
            var result = _ExecuteAction(guidCompany);
            return result;
        }

        public abstract ExecuteProcessResult _ExecuteAction(string guidCompany);
    }
}
