/*
 * Starts the download for one saved request and reports what came of it. It looks up the request
 * the same way DisplayRequestService does: Bitacora reset and version stamp, company GUID, then a
 * search of the Manager's request list by the constructor's id. Instead of calling ShowDialog, it
 * calls StartDownload(true) on the detail form. When documents arrived, it also refreshes the
 * inherited download table.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using SATScrapper.UserInterface.SATWebServices;
using SyvaTec.Bitacora;
using IxreNex.WF.Entities;
using IxreNex.WF.ExecuteProcess.SATWebService;
using IxreNex.WF.Interfaces;
using IxreNex.Schemas.SATWebService;

namespace IxreNex.WF.ExecuteProcess
{
    public class DownloadRequestService : BaseRefreshListService, IProcess
    {
        private readonly string _id;

        public DownloadRequestService(object parameters)
        {
            this._id = (string)parameters;
        }

        public ExecuteProcessResult ExecuteAction(string guidCompany)
        {
            ExecuteProcessResult returnResult = new ExecuteProcessResult();
            try
            {
                BitacoraWriter.ResetNewFile();

                // set bitacora my version
                String myVersion = Assembly.GetEntryAssembly().GetName().Version.ToString();
                BitacoraWriter.SetFileData("xmlversion", myVersion);

                string rfc = string.Empty;
                Guid guidCompanyId = Guid.Empty;
                try
                {
                    ADD.ADDManager addManager = new IxreNex.ADD.ADDManager();
                    rfc = addManager.GetCompanyRFC(guidCompany);
                    guidCompanyId = Guid.Parse(guidCompany);
                }
                catch (Exception ex)
                {
                }

                var downloadDetail = new frmDownloadDetail("", guidCompanyId);

                List<RequestRow> listRequests = IxreNex.SATWebServices.Manager.Instance.GetAllRequestData();

                foreach (var item in listRequests)
                {
                    // A non-numeric _id throws a FormatException, which the outer catch shows in a
                    // message box. Matching rows are loaded in list order.
                    if (item.Id.Equals(int.Parse(_id)))
                    {
                        downloadDetail.UpdateForm(item, _id, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
                    }
                }

                // StartDownload runs only after the loop, so every matching row has already been
                // handed to UpdateForm.
                downloadDetail.StartDownload(true);


                // reloadPage also needs the Manager's AddRfc to be non-null, while
                // RefreshRequestPanel depends on HasDocuments alone.
                returnResult.reloadPage = downloadDetail.HasDocuments && IxreNex.SATWebServices.Manager.Instance.AddRfc != null;
                returnResult.typeDocuments = downloadDetail.RequestType == "Emitido" ? (int)ADD.ADDSaves.Emitidos : (int)ADD.ADDSaves.Recibidos;
                
                if (downloadDetail.HasDocuments)
                {
                    returnResult.RefreshRequestPanel = true;

                    // This is the inherited table refresh, and it runs only when HasDocuments is
                    // true.
                    RefreshDownloadTable();
                }
                downloadDetail.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return returnResult;
        }
    }
}
