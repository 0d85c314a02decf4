/*
 * Builds and sends a download request for received documents. It subscribes two error handlers on
 * the Manager singleton and picks the RFC to preload: the Manager's RfcForDownloads if set,
 * otherwise the company's. The user confirms the fiel data in frmDatosFIEL, then chooses the
 * range, issuer, complement, status and folder in frmIssuedWSR. The request goes out through
 * SendRequest. If no error event fired, a pending RequestRow with a new id is stored and a
 * confirmation is shown. The result always reports Recibidos with reloadPage true, whatever the
 * dialogs return.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using SATScrapper.UserInterface.SATWebServices;
using IxreNex.WF.Entities;
using IxreNex.WF.Interfaces;
using IxreNex.SATWebServices.Events;
using IxreNex.Schemas.SATWebService;

namespace IxreNex.WF.ExecuteProcess
{
    public class OpenDownloaderRecibidosWS : IProcess
    {
        #region Propiedades

        private WebBrowser _wbrowser;

        public WebBrowser WBrowser
        {
            get { return this._wbrowser; }
            set { this._wbrowser = value; }
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Metodo para ejecutar la accion
        /// </summary>
        /// <param name="guidCompany"></param>
        /// <returns></returns>
        public ExecuteProcessResult ExecuteAction(string guidCompany)
        {
            // Both lambdas capture this flag, so an error event raised during SendRequest can be
            // seen at the check right after it.
            bool hasError = false;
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
            // Each run removes its handlers before it returns, so that they don't pile up on the one Manager.
            IxreNex.SATWebServices.Manager.Instance.LocalStorageErrorEventHandler += onLocalStorageError;
            IxreNex.SATWebServices.Manager.Instance.ServicesErrorEventHandler += onServicesError;

            // If the lookup throws, rfc stays empty. It serves only as the default key for the
            // fiel lookup below.
            string rfc = string.Empty;
            try
            {
                ADD.ADDManager addManager = new IxreNex.ADD.ADDManager();
                rfc = addManager.GetCompanyRFC(guidCompany);
            }
            catch (Exception ex)
            {
            }

            ExecuteProcessResult processResult = new ExecuteProcessResult();

            processResult.typeDocuments = (int)ADD.ADDSaves.Recibidos;
            processResult.reloadPage = true;

            // A non-empty RfcForDownloads overrides the company RFC, so the RFC last used for
            // downloads is the one preloaded.
            if (!string.IsNullOrEmpty(IxreNex.SATWebServices.Manager.Instance.RfcForDownloads))
            {
                rfc = IxreNex.SATWebServices.Manager.Instance.RfcForDownloads;
            }

            var fiel = IxreNex.SATWebServices.Manager.Instance.GetDataFiel(rfc);


            string fielRfc = string.Empty;
            string fielCer = string.Empty;
            string fielPri = string.Empty;
            string directory = string.Empty;
            string rfcEmisor = string.Empty;
            string tipoSol = string.Empty;
            string estadoComprobante = string.Empty;
            string password = string.Empty;

            // The form is built with null and filled only when a stored fiel exists. A null lookup
            // leaves it empty for the user.
            frmDatosFIEL frmDatosFIEL = new frmDatosFIEL(null);
            if (fiel != null)
            {
                frmDatosFIEL.UpdateFielInfo(fiel);
            }
            var result = frmDatosFIEL.ShowDialog();
            // Any result other than OK skips both the request and the second dialog and goes
            // straight to cleanup.
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                // The record is fetched again by the RFC the user confirmed, which can differ from
                // the preloaded one. The certificate and key come from that stored record and the
                // password from the dialog. A null record throws at the next use, and nothing here
                // catches it.
                var selectedFiel = IxreNex.SATWebServices.Manager.Instance.GetDataFiel(frmDatosFIEL.txtRFC.Text);
                fielRfc = frmDatosFIEL.txtRFC.Text;
                fielCer = selectedFiel.CertificateB64;
                fielPri = selectedFiel.KeyB64;
                password = frmDatosFIEL.txtPassword.Text;
                
                // The RFC is stored before the second dialog, so it is remembered even if that
                // dialog is cancelled.
                IxreNex.SATWebServices.Manager.Instance.RfcForDownloads = fielRfc;

                var frmIssued = new frmIssuedWSR(fielRfc);
                // Each run creates a new form, so the suffix is added only once per form.
                frmIssued.lblTituloComprobantes.Text = frmIssued.lblTituloComprobantes.Text + " Recibidos";
                var resultIssued = frmIssued.ShowDialog();

                // Only Cancel returns early here. Any other result, including Abort or None, goes
                // on to send the request.
                if (resultIssued == DialogResult.Cancel)
                {
                    frmIssued.Dispose();
                    frmDatosFIEL.Dispose();
                    IxreNex.SATWebServices.Manager.Instance.LocalStorageErrorEventHandler -= onLocalStorageError;
                    IxreNex.SATWebServices.Manager.Instance.ServicesErrorEventHandler -= onServicesError;
                    return processResult;
                }

                directory = frmIssued.txtDirectory.Text;
                rfcEmisor = frmIssued.txtIssuer.Text;
                tipoSol = frmIssued.cmbComplement.Text;
                estadoComprobante = frmIssued.cmbStatus.Text;

                // SendRequest runs whatever the state of hasError. TypeRequest is always
                // Received_WS here.
                var response = IxreNex.SATWebServices.Manager.Instance.SendRequest(new RequestServiceParameters()
                {
                    Rfc = fielRfc,
                    StartDate = frmIssued.dtpFechaInicial.Value,
                    EndDate = frmIssued.dtpFechaFinal.Value,
                    TypeRequest = DownloadTypeRequest.Received_WS,
                    PathCert = fielCer,
                    PathKey = fielPri,
                    Password = password
                });

                // True only if one of the Manager's error events fired after the subscriptions
                // above, for example during SendRequest.
                if (!hasError)
                {
                    string msg = "Se envio una solicitud de descarga" + response.OperationID;
                    // Fecha uses the culture's short date here. RfcReceptor is taken from the
                    // issuer text box, and the complement and status come from the two combo
                    // boxes.
                    var row = new RequestRow()
                    {
                        Id = IxreNex.SATWebServices.Manager.Instance.GetNewId(),
                        Rfc = fielRfc,
                        DownloadGUID = response.OperationID,
                        Fecha = DateTime.Now.ToShortDateString(),
                        Hora = DateTime.Now.ToShortTimeString(),
                        FechaInicial = frmIssued.dtpFechaInicial.Value.ToString("d", CultureInfo.CurrentCulture),
                        FechaFinal = frmIssued.dtpFechaFinal.Value.ToString("d", CultureInfo.CurrentCulture),
                        Estado = "Pendiente",
                        TipoDocumento = "Recibido",
                        Error = "",
                        RfcReceptor = rfcEmisor,
                        EstadoComprobante = estadoComprobante,
                        TipoComprobante = tipoSol,
                        Directorio = directory
                    };

                    IxreNex.SATWebServices.Manager.Instance.AddNewRequestByDynamic(row);

                    // The confirmation is shown only after the row has been stored through
                    // AddNewRequestByDynamic.
                    MessageBox.Show(msg, "Mensaje", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                frmIssued.Dispose();
            }

            // Reached after frmDatosFIEL returns OK, whether or not an error fired, and after any
            // non-OK result.
            frmDatosFIEL.Dispose();
            IxreNex.SATWebServices.Manager.Instance.LocalStorageErrorEventHandler -= onLocalStorageError;
            IxreNex.SATWebServices.Manager.Instance.ServicesErrorEventHandler -= onServicesError;
            return processResult;
        }

        #endregion

    }
}
