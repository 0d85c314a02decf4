/*
 * Download-method action with no behaviour of its own; all of it comes from
 * ManageDownloadProviderService.
 */
namespace IxreNex.WF.ExecuteProcess
{
    public class PortalSAT : ManageDownloadProviderService
    {
        public PortalSAT(string value) : base(value) { }
    }
}
