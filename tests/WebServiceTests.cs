/*
 * Drives the SAT web-service jobs end to end against the SAT server that Sat.Reset starts. Each
 * test reaches the program through frmMain.ExecuteProcess, or through a provider's ExecuteAction,
 * inside Ui.Run. Ui.Run answers the FIEL, request, RFC and download forms in the order queued and
 * collects message-box texts. After Ui.Run returns, a test checks the stored requests, the page or
 * panel the browser shows and the files written. When a test starts past the request step, Sat
 * helpers seed the FIEL data or pending requests directly.
 */
namespace IxreNex.WF.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using IxreNex.SATWebServices;
    using IxreNex.Schemas.Configuration;
    using IxreNex.WF.ExecuteProcess;
    using IxreNex.WF.Tests.Support;
    using SATScrapper.UserInterface;
    using SATScrapper.UserInterface.SATWebServices;
    using Xunit;

    /// <summary>
    ///     The jobs of SAT's download web service, against the SAT stand-in.
    /// </summary>
    public class WebServiceTests
    {
        public WebServiceTests()
        {
            Sat.Reset();
            // Reset leaves the provider alone, so every test sets it here and does not depend on
            // earlier tests.
            Manager.Instance.DownloadProvider = DownloadProvider.LocalServicesComposite;
        }

        [Theory]
        [InlineData("12345678a", 1)]
        [InlineData("wrong", 0)]
        public void OpenDownloaderRecibidosWS_SendsAndStoresAPendingRequest(string password, int stored)
        {
            string page = null;
            var messages = Ui.Run(() =>
            {
                var main = Ui.MainWindow();
                // The job opens the FIEL form and then frmIssuedWSR, which is the order the
                // answers are queued in.
                main.ExecuteProcess("OpenDownloaderRecibidosWS", "", null);
                page = main.webBrowser.Url.ToString();
            }, EnterFiel(password), Ui.Accept<frmIssuedWSR>(f => { }));

            var rows = Manager.Instance.GetAllRequestData();
            Assert.Equal(stored, rows.Count);
            // The FIEL entered in the form is stored even when SAT rejects the password.
            Assert.NotNull(Manager.Instance.GetDataFiel(Sat.Alfa));
            if (stored == 1)
            {
                Assert.Equal(new[] { Sat.Alfa, "Pendiente", "Recibido" }, new[] { rows[0].Rfc, rows[0].Estado, rows[0].TipoDocumento });
                // Ui records a box as caption, ": " and text; the GUID follows the text with no
                // separator.
                Assert.Contains("Mensaje: Se envio una solicitud de descarga" + rows[0].DownloadGUID, messages);
                Assert.EndsWith("?typeDocuments=2", page);
            }
            else
            {
                // A rejected password shows up as a box with the caption Error that mentions the
                // password.
                Assert.Contains(messages, x => x.StartsWith("Error: ") && x.Contains("contraseña"));
            }
        }

        [Fact]
        public void OpenDownloaderRecibidosWS_RunTwice_ShowsEachErrorOnce()
        {
            var messages = Ui.Run(() =>
            {
                var main = Ui.MainWindow();
                main.ExecuteProcess("OpenDownloaderRecibidosWS", "", null);
                // Each run needs its own FIEL and request answers, so four answers are queued.
                main.ExecuteProcess("OpenDownloaderRecibidosWS", "", null);
            }, EnterFiel("wrong"), Ui.Accept<frmIssuedWSR>(f => { }), EnterFiel("wrong"), Ui.Accept<frmIssuedWSR>(f => { }));

            // Exactly two errors means each run shows only its own error, not the earlier run's
            // again.
            Assert.Equal(2, messages.Count(x => x.StartsWith("Error: ")));
        }

        private static Func<Form, bool> EnterFiel(string password)
        {
            // Fills the FIEL form with Alfa's certificate and key paths and the given password,
            // then accepts it.
            return Ui.Accept<frmDatosFIEL>(f =>
            {
                f.txtRFC.Text = Sat.Alfa;
                f.txtCertificate.Text = Sat.Fiel(Sat.Alfa + ".cer");
                f.txtKey.Text = Sat.Fiel(Sat.Alfa + ".key");
                f.txtPassword.Text = password;
            });
        }

        [Fact]
        public void OpenDownloaderEmitidosWS_AsDownloaderProviderMakesIt_StoresAnIssuedRequestAndRefreshesThePanel()
        {
            // The answer below only enters a password in frmIssuedWS, so the FIEL has to be stored
            // already.
            Sat.StoreFiel(Sat.Alfa);
            string pending = null;

            Ui.Run(() =>
            {
                var main = Ui.MainWindow();
                new OpenDownloaderEmitidosWS { DocumentType = 1, WBrowser = main.webBrowser }.ExecuteAction(Ui.Company);
                pending = main.webBrowser.Document.GetElementById("nav-home").InnerHtml;
            }, Ui.Accept<frmIssuedWS>(f => f.txtPassword.Text = "12345678a"));

            var row = Manager.Instance.GetAllRequestData().Single();
            Assert.Equal(new[] { Sat.Alfa, "Pendiente", "Emitido" }, new[] { row.Rfc, row.Estado, row.TipoDocumento });
            // The first stored id after Reset, padded to five digits (1 → "00001"), must appear in
            // the panel.
            Assert.Contains("00001", pending);
        }

        [Fact]
        public void OpenDownloaderEmitidosWS_Cancelled_StoresNothing()
        {
            Sat.StoreFiel(Sat.Alfa);

            // frmIssuedWS is closed with Cancel, so no request may be stored.
            Ui.Run(() => new OpenDownloaderEmitidosWS { DocumentType = 1, WBrowser = Ui.MainWindow().webBrowser }.ExecuteAction(Ui.Company), Ui.Cancel<frmIssuedWS>());

            Assert.Empty(Manager.Instance.GetAllRequestData());
        }

        [Fact]
        public void ManageRfcService_ShowsTheRowsOfTheChosenRfc()
        {
            Sat.StoreFiel(Sat.Alfa);
            // The request is stored for Beta, so it only shows once Beta is chosen in frmRFCs.
            var row = Sat.SendRequest(Sat.Beta, "Recibido");
            string rfc = null, pending = null;

            Ui.Run(() =>
            {
                var main = Ui.MainWindow();
                main.ExecuteProcess("ManageRfcService", "", null);
                rfc = main.webBrowser.Document.GetElementById("RfcForDownloadsId").InnerHtml;
                pending = main.webBrowser.Document.GetElementById("nav-home").InnerHtml;
            }, Ui.Accept<frmRFCs>(f => f.cbRfcs.SelectedItem = Sat.Beta));

            Assert.Equal(Sat.Beta, Manager.Instance.RfcForDownloads);
            Assert.Equal(Sat.Beta, rfc);
            // Ids show in the panel padded to five digits, for example 2 → "00002".
            Assert.Contains(row.Id.ToString("00000"), pending);
        }

        [Fact]
        public void RefreshRequestListService_WithoutRfc_AsksForOne()
        {
            Sat.StoreFiel(Sat.Alfa);

            // Yes answers the box about the missing RFC, which leads to frmRFCs, where Alfa is
            // chosen.
            var messages = Ui.Run(DialogResult.Yes, () => Ui.MainWindow().ExecuteProcess("RefreshRequestListService", "", null), Ui.Accept<frmRFCs>(f => f.cbRfcs.SelectedItem = Sat.Alfa));

            Assert.Contains(messages, x => x.Contains("No se ha seleccionado ningún RFC"));
            Assert.Equal(Sat.Alfa, Manager.Instance.RfcForDownloads);
        }

        [Theory]
        [InlineData("RefreshRequestListService")]
        [InlineData("GetStatusService")]
        public void StatusJobs_StoreTheStatesThatSatGivesAndRefreshThePanel(string process)
        {
            var found = Sat.SendRequest(Sat.Alfa, "Recibido");
            // This range lies far before the shifted samples, so SAT finds nothing for it.
            var empty = Sat.SendRequest(Sat.Alfa, "Emitido", 400, 300);
            Manager.Instance.RfcForDownloads = Sat.Alfa;
            string pending = null;

            Ui.Run(() =>
            {
                var main = Ui.MainWindow();
                main.ExecuteProcess(process, "", null);
                pending = main.webBrowser.Document.GetElementById("nav-home").InnerHtml;
            });

            var rows = Manager.Instance.GetAllRequestData();
            // SAT's states 3 and 5 come back as these texts, in the order the rows were stored.
            Assert.Equal(new[] { "Terminado", "No disponible" }, rows.Select(x => x.Estado));
            // Only the finished row gets a download link, with its id in data-documenttype; the
            // unavailable row is left out of the panel.
            Assert.Contains("data-providertype='DownloadRequestService' data-documenttype='" + found.Id + "'", pending);
            Assert.DoesNotContain(empty.Id.ToString("00000"), pending);
        }

        [Theory]
        [InlineData("DisplayRequestService", "Recibido", "Recibidos", 2)]
        [InlineData("DownloadRequestService", "Emitido", "Emitidos", 1)]
        public void DownloadJobs_DownloadAFinishedRequest(string process, string type, string documents, int typeDocuments)
        {
            var row = Sat.SendRequest(Sat.Alfa, type);
            // Moves the new request to its finished state, so the download job has something to
            // fetch.
            Manager.Instance.UpdatePendingRequests(Sat.Alfa);
            string page = null;

            var messages = Ui.Run(() =>
            {
                var main = Ui.MainWindow();
                main.ExecuteProcess(process, row.Id.ToString(), null);
                page = main.webBrowser.Url.ToString();
            }, Ui.Accept<frmDownloadDetail>(f => { }));

            Assert.Equal("Descargado", Manager.Instance.GetAllRequestData().Single().Estado);
            Assert.Equal(3, Directory.GetFiles(row.Directorio, "*.xml").Length);
            // Splitting on "<Document>" gives one more piece than there are tags, so 4 pieces − 1
            // = 3 documents.
            Assert.Equal(3, Sat.Documents("SAT" + documents).Split(new[] { "<Document>" }, StringSplitOptions.None).Length - 1);
            Assert.EndsWith("?typeDocuments=" + typeDocuments, page);
            // Only DisplayRequestService reports the count in a message box.
            Assert.Equal(process == "DisplayRequestService", messages.Any(x => x.Contains("Se descargaron 3 comprobantes")));
        }
    }
}
