/*
 * Lets the user pick, in a modal frmRFCs dialog, the RFC that downloads use. Only on OK is the
 * choice written to the Manager's RfcForDownloads, the request panel flagged and the download
 * table refreshed.
 */
using SATScrapper.UserInterface.SATWebServices;
using IxreNex.WF.Entities;
using IxreNex.WF.ExecuteProcess.SATWebService;
using IxreNex.WF.Interfaces;

namespace IxreNex.WF.ExecuteProcess
{
    public class ManageRfcService : BaseRefreshListService, IProcess
    {
        public ExecuteProcessResult ExecuteAction(string guidCompany)
        {
            ExecuteProcessResult returnResult = new ExecuteProcessResult();

            var frmReg = new frmRFCs();
            var result = frmReg.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                IxreNex.SATWebServices.Manager.Instance.RfcForDownloads = frmReg.SelectedRFC;

                returnResult.RefreshRequestPanel = true;

                RefreshDownloadTable();
            }
            // The form is disposed on every path, because a form shown with ShowDialog is not
            // disposed when it closes.
            frmReg.Dispose();

            return returnResult;
        }
    }
}
