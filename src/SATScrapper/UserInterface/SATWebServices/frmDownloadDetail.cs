/*
 * Shows the fields of one download request and enables Descargar only when the request is
 * "Terminado". UpdateForm must supply the row first. A download fetches the XML files through
 * Manager, turns them into documents with ADDManager, serializes them to the temp folder, and
 * stores the row as "Descargado".
 */
namespace SATScrapper.UserInterface.SATWebServices
{
    using System;
    using System.Windows.Forms;
    using IxreNex.ADD;
    using IxreNex.ADD.Utilities;
    using IxreNex.SATWebServices;
    using IxreNex.Schemas.SATWebService;

    /// <summary>
    ///     The detail of one download request. A finished ("Terminado") request can be downloaded: its
    ///     XML files go to its directory, its documents file is written and it becomes "Descargado".
    /// </summary>
    public class frmDownloadDetail : Form
    {
        public Label lblDetail;

        private RequestRow _row;
        private Button _btnDownload;

        public frmDownloadDetail(string title, Guid company)
        {
            lblDetail = FormLayout.AddRow(this, "Solicitud", new Label { Height = 150 });
            FormLayout.AddButtons(this, "Detalle de la solicitud " + title, (s, e) => StartDownload(false));
            // AddButtons made this the accept button. It is relabelled as the download button and
            // stays disabled until UpdateForm enables it.
            _btnDownload = (Button)AcceptButton;
            _btnDownload.Text = "Descargar";
            _btnDownload.Enabled = false;
        }

        /// <summary>
        /// True only after a download that produced at least one CFDI.
        /// </summary>
        public bool HasDocuments { get; private set; }

        public string RequestType { get; private set; }

        public void UpdateForm(RequestRow row, string id, string date)
        {
            _row = row;
            RequestType = row.TipoDocumento;
            Text = "Detalle de la solicitud " + id;
            lblDetail.Text = string.Format("RFC: {0}\nTipo: {1}\nPeriodo: {2} - {3}\nSolicitada: {4} {5}\nEstado: {6} {7}\nId SAT: {8}\nDirectorio: {9}\nConsultada: {10}",
                row.Rfc, row.TipoDocumento, row.FechaInicial, row.FechaFinal, row.Fecha, row.Hora, row.Estado, row.Error, row.DownloadGUID, row.Directorio, date);
            _btnDownload.Enabled = row.Estado == "Terminado";
        }

        /// <summary>
        ///     Silent, it shows nothing, neither the outcome nor an error.
        /// </summary>
        public void StartDownload(bool silent)
        {
            // With no row loaded, this behaves like a failed download.
            var files = _row == null ? null : Manager.Instance.DownloadRequest(_row);
            if (files == null)
            {
                if (!silent)
                {
                    MessageBox.Show("No se pudo descargar la solicitud.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return;
            }
            var addManager = new ADDManager();
            // Files that are not a CFDI are skipped, and no progress step is reported.
            var documents = addManager.ConvertXMLToDocuments(files, null);
            // A TipoDocumento of "Emitido" writes DocumentosSATEmitidos.xml. Any other value
            // writes DocumentosSATRecibidos.xml, replacing the earlier file of that name.
            Serializer.SerializeObjectToFile(documents, addManager.GetTempDirectory() + "\\DocumentosSAT" + (_row.TipoDocumento == "Emitido" ? "Emitidos" : "Recibidos") + ".xml");
            _row.Estado = "Descargado";
            // Stores the new state in the requests file, so the panel shows the request as
            // downloaded.
            Manager.Instance.UpdateRequest(_row);
            HasDocuments = documents.Count > 0;
            if (!silent)
            {
                MessageBox.Show(string.Format("Se descargaron {0} comprobantes en {1}.", documents.Count, _row.Directorio), "Descarga", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Only a non-silent download closes the dialog.
                DialogResult = DialogResult.OK;
            }
        }
    }
}
