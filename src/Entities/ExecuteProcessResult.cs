/*
 * Carries a process's outcome back to the caller; the constructor defaults
 * ForceDisplayRequestPanel to true, so a process that wants it off must clear it.
 */
namespace IxreNex.WF.Entities
{
    public class ExecuteProcessResult
    {
        public bool reloadPage { get; set; }

        public int typeDocuments { get; set; }

        public bool RefreshRequestPanel { get; set; }

        public bool ForceDisplayRequestPanel { get; set; }

        public ExecuteProcessResult()
        {
            ForceDisplayRequestPanel = true;
        }
    }
}
