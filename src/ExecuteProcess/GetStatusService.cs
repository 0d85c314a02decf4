using IxreNex.WF.Entities;
using IxreNex.WF.ExecuteProcess.Abstract;

namespace IxreNex.WF.ExecuteProcess
{
    public class GetStatusService : BaseService
    {
        /// <summary>
        ///     Asks SAT for the state of each pending request of the RFC for downloads, with no dialog,
        ///     and has the panel refreshed.
        /// </summary>
        public override ExecuteProcessResult _ExecuteAction(string guidCompany)
        {
            var manager = IxreNex.SATWebServices.Manager.Instance;
            manager.UpdatePendingRequests(manager.RfcForDownloads);
            return new ExecuteProcessResult { RefreshRequestPanel = true };
        }
    }
}
