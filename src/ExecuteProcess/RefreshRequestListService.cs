/*
 * Refreshes the download request list for the selected RFC. With no RFC chosen, it offers an RFC
 * picker; on OK it stores the choice and redraws the table with the panel forced open. With an RFC
 * already set, it shows the status form and, on OK, redraws without forcing the panel. Any
 * exception is reported in a message box and the result built so far is returned.
 */
using System.Windows.Forms;
using IxreNex.WF.Entities;
using IxreNex.WF.ExecuteProcess.SATWebService;
using IxreNex.WF.Interfaces;
using SATScrapper.UserInterface.SATWebServices;
using IxreNex.SATWebServices;

namespace IxreNex.WF.ExecuteProcess
{
    public class RefreshRequestListService : BaseRefreshListService, IProcess
    {
        public ExecuteProcessResult ExecuteAction(string guidCompany)
        {
            var result = new ExecuteProcessResult();
            frmGetStatus _frmGetStatus = null;
            try
            {
                // Created up front so the finally block can dispose it on every path, including
                // the branch that never shows it.
                _frmGetStatus = new frmGetStatus();

                if (string.IsNullOrEmpty(Manager.Instance.RfcForDownloads))
                {
                    var boxResult = MessageBox.Show("No se ha seleccionado ningún RFC. "
                        + "\n ¿Desea seleccionar un RFC?", "Alerta", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                    if (boxResult == DialogResult.Yes)
                    {
                        var frmRFCs = new frmRFCs();
                        frmRFCs.ShowDialog();

                        if (frmRFCs.DialogResult == DialogResult.OK)
                        {
                            Manager.Instance.RfcForDownloads = frmRFCs.SelectedRFC;
                            // Only this branch sets RefreshRequestPanel to true.
                            result.RefreshRequestPanel = true;

                            RefreshDownloadTable();
                        }
                        frmRFCs.Dispose();
                    }
                }
                else
                {
                    _frmGetStatus.ShowDialog();

                    if (_frmGetStatus.DialogResult == DialogResult.OK)
                    {
                        result.RefreshRequestPanel = false;

                        RefreshDownloadTable(forceDisplay: false);
                    }
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                _frmGetStatus?.Dispose();
            }

            return result;
        }
    }
}
