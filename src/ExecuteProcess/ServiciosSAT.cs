/*
 * Download-method action that adds nothing to ManageDownloadProviderService and inherits all of
 * its behaviour.
 */
namespace IxreNex.WF.ExecuteProcess
{
    public class ServiciosSAT : ManageDownloadProviderService {
        public ServiciosSAT(string value) : base(value) { }
    }
}
