/*
 * Creates a new download request for issued or received documents, as chosen by DocumentType, and
 * records it as a pending row. ExecuteAction subscribes two error handlers on the Manager
 * singleton. It shows frmIssuedWS to collect the RFC, password, date range and folder. It then
 * sends the request through SendRequest while a three-step wait form shows progress, and adds a
 * RequestRow that holds the returned operation id. The returned result only carries DocumentType
 * as typeDocuments, whether the run succeeds, is cancelled or fails.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using SATScrapper.UserInterface;
using IxreNex.WF.Entities;
using IxreNex.WF.ExecuteProcess.SATWebService;
using IxreNex.WF.Interfaces;
using IxreNex.SATWebServices.Events;
using IxreNex.Schemas.SATWebService;

namespace IxreNex.WF.ExecuteProcess
{
    public class OpenDownloaderEmitidosWS : BaseRefreshListService, IProcess
    {
        #region Variables

        /// <summary>
        /// Holds "Emitido" or "Recibido". It is recomputed on each call and written into both the
        /// dialog and the RequestRow.
        /// </summary>
        private string _documentType;
        /// <summary>
        /// Created once in the constructor and closed in the finally block of ExecuteAction.
        /// </summary>
        private WaitForm _waitForm;

        #endregion

        #region Properties

        /// <summary>
        /// Set by the caller before ExecuteAction. It is passed unchanged as TypeRequest and
        /// typeDocuments.
        /// </summary>
        public int DocumentType { get; set; }

        #endregion

        #region Constructor

        public OpenDownloaderEmitidosWS()
            : base()
        {
            _waitForm = new WaitForm();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Metodo para ejecutar la accion
        /// </summary>
        /// <param name="guidCompany"></param>
        /// <returns></returns>
        public ExecuteProcessResult ExecuteAction(string guidCompany)
        {
            bool hasError = false;

            // Only Issued_WS yields "Emitido". Every other DocumentType value is labelled
            // "Recibido".
            _documentType = DocumentType == DownloadTypeRequest.Issued_WS ? "Emitido" : "Recibido";

            // Both lambdas capture hasError, so an error event raised on the Manager while this
            // method runs shows its message and marks the run as failed.
            EventHandler<ManagerErrorEventArgs> onLocalStorageError = (s, e) =>
            {
                MessageBox.Show(e.Error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                hasError = true;
            };
            EventHandler<ManagerErrorEventArgs> onServicesError = (s, e) =>
            {
                MessageBox.Show(e.Error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                hasError = true;
            };
            // The finally block removes them again, so that they don't pile up on the one Manager.
            IxreNex.SATWebServices.Manager.Instance.LocalStorageErrorEventHandler += onLocalStorageError;
            IxreNex.SATWebServices.Manager.Instance.ServicesErrorEventHandler += onServicesError;

            // This object is built before the try block, so the cancel, success and error paths
            // all return it with typeDocuments already set.
            ExecuteProcessResult processResult = new ExecuteProcessResult()
            {
                typeDocuments = this.DocumentType
            };

            try
            {
                if (!hasError)
                {
                    var addFrm = new SATScrapper.UserInterface.frmIssuedWS(IxreNex.SATWebServices.Manager.Instance.RfcForDownloads, _documentType, IxreNex.SATWebServices.Manager.Instance.AddRfc);

                    var result = addFrm.ShowDialog();
                    // The early return still passes through finally, so the wait form is closed
                    // and the handlers are removed on cancel too.
                    if (result == DialogResult.Cancel)
                    {
                        addFrm.Dispose();
                        return processResult;
                    }

                    // The fiel record is looked up by the RFC text in the combo box. If the lookup
                    // yields null, the next line throws and the run ends in the catch block's
                    // message box.
                    var fiel = IxreNex.SATWebServices.Manager.Instance.GetDataFiel(addFrm.cbRfcs.Text);
                    fiel.Password = addFrm.txtPassword.Text;

                    // The RFC of this request becomes the Manager's default for later downloads,
                    // before the request is even sent.
                    IxreNex.SATWebServices.Manager.Instance.RfcForDownloads = fiel.Id;

                    _waitForm.lblTitle.Text = "Generando solicitud. Por favor espere";
                    // The three Step calls below fill the bar: one at once, one before SendRequest
                    // and one after it returns.
                    _waitForm.ShowProgress(3);
                    _waitForm.Step();

                    string directory = addFrm.txtDirectory.Text;
                    // Requests made through this class are always recorded with TipoComprobante
                    // "CFDI".
                    string tipoSol = "CFDI";
                    _waitForm.Step();

                    var response = IxreNex.SATWebServices.Manager.Instance.SendRequest(new RequestServiceParameters()
                    {
                        Rfc = fiel.Id,
                        StartDate = addFrm.dtpFechaInicial.Value,
                        EndDate = addFrm.dtpFechaFinal.Value,
                        TypeRequest = DocumentType,
                        PathCert = fiel.CertificateB64,
                        PathKey = fiel.KeyB64,
                        Password = fiel.Password
                    });

                    _waitForm.Step();

                    // Fecha uses the fixed yyyy/MM/dd pattern. Hora and the two range dates follow
                    // the current culture's short formats, so the stored strings differ between
                    // machines.
                    var row = new RequestRow()
                    {
                        Rfc = fiel.Id,
                        DownloadGUID = response.OperationID,
                        Fecha = DateTime.Now.ToString("yyyy/MM/dd"),
                        Hora = DateTime.Now.ToShortTimeString(),
                        FechaInicial = addFrm.dtpFechaInicial.Value.ToString("d", CultureInfo.CurrentCulture),
                        FechaFinal = addFrm.dtpFechaFinal.Value.ToString("d", CultureInfo.CurrentCulture),
                        Estado = "Pendiente",
                        TipoDocumento = _documentType,
                        Error = "",
                        RfcReceptor = "",
                        EstadoComprobante = "",
                        TipoComprobante = tipoSol,
                        Directorio = directory
                    };
                    // The dialog is disposed only after every control value the row needs has been
                    // read.
                    addFrm.Dispose();

                    IxreNex.SATWebServices.Manager.Instance.AddNewRequestByDynamic(row);

                    // Reached only when SendRequest and AddNewRequestByDynamic return without
                    // throwing.
                    RefreshDownloadTable();
                }
            }
            catch (Exception ex)
            {
                _waitForm.Close();

                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                hasError = true;
            }
            finally
            {
                // Runs after success, cancel and exceptions alike, so the wait form is closed at
                // the end of every run.
                _waitForm.Close();
                IxreNex.SATWebServices.Manager.Instance.LocalStorageErrorEventHandler -= onLocalStorageError;
                IxreNex.SATWebServices.Manager.Instance.ServicesErrorEventHandler -= onServicesError;
            }

            return processResult;
        }

        #endregion

    }
}
