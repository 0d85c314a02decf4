namespace IxreNex.WF.Tests
{
    using System;
    using IxreNex.SATWebServices;
    using IxreNex.Schemas.Configuration;
    using IxreNex.Schemas.SATWebService;
    using IxreNex.WF.Tests.Support;
    using Xunit;

    /// <summary>
    ///     The page's request panel under the browser-engine stand-in.
    /// </summary>
    public class PanelTests
    {
        public PanelTests()
        {
            Sat.Reset();
            // By the assertions, the seven Alfa rows take 00001 to 00007 in the order added and
            // the Beta row takes 00008. Pending therefore shows rows 7, 5 and 3 (Pendiente,
            // Fallida, Terminado), newest first, with row 1 cut by the limit. History shows rows 6
            // and 4 (Descargado, No disponible), with row 2 cut.
            var states = new[] { "Pendiente", "Descargado", "Terminado", "No disponible", "Fallida", "Descargado", "Pendiente" };
            foreach (var state in states)
            {
                Manager.Instance.AddNewRequestByDynamic(Row(Sat.Alfa, state));
            }
            Manager.Instance.AddNewRequestByDynamic(Row(Sat.Beta, "Pendiente"));
            // Only Alfa's rows may reach the panel, which is why row 00008 must stay out.
            Manager.Instance.RfcForDownloads = Sat.Alfa;
        }

        [Fact]
        public void Start_FillsThePanelWithTheNewestRowsOfTheRfcSplitByState()
        {
            Manager.Instance.DownloadProvider = DownloadProvider.LocalServicesComposite;
            string pending = null, history = null, rfc = null, panel = null;

            Ui.Run(() =>
            {
                var document = Ui.MainWindow().webBrowser.Document;
                pending = document.GetElementById("nav-home").InnerHtml;
                history = document.GetElementById("nav-profile").InnerHtml;
                rfc = document.GetElementById("RfcForDownloadsId").InnerHtml;
                panel = document.GetElementById("idRequestPanel").GetAttribute("className");
            });

            // Three pending rows at most (TopPendingRows) and two of history (TopHistoryRows).
            Assert.Matches("00007.*00005.*00003", pending.Replace("\n", " "));
            Assert.DoesNotContain("00001", pending);
            // Row 00008 is Beta's, so it is kept out by the RFC, not by the limit.
            Assert.DoesNotContain("00008", pending);
            Assert.Contains("data-providertype='DownloadRequestService' data-documenttype='3'", pending);
            Assert.Matches("00006.*00004", history.Replace("\n", " "));
            Assert.DoesNotContain("00002", history);
            Assert.Equal(Sat.Alfa, rfc);
            // At the start the panel carries neither the hidden class nor the shown one, unlike
            // after a reload.
            Assert.DoesNotContain("hide-request-panel", panel);
            Assert.DoesNotContain("show", panel);
        }

        [Theory]
        [InlineData(DownloadProvider.SAT, true)]
        [InlineData(DownloadProvider.LocalServicesComposite, false)]
        public void Reload_LoadsThePageForTheDocumentTypeAndFillsThePanelAgain(DownloadProvider provider, bool hidden)
        {
            Manager.Instance.DownloadProvider = provider;
            string url = null, pending = null, panel = null;

            Ui.Run(() =>
            {
                var main = Ui.MainWindow();
                // The Demo job ends by reloading the page for document type 1, as the URL
                // assertion below shows.
                main.ExecuteProcess("Demo", "", null);
                url = main.webBrowser.Url.ToString();
                pending = main.webBrowser.Document.GetElementById("nav-home").InnerHtml;
                panel = main.webBrowser.Document.GetElementById("idRequestPanel").GetAttribute("className");
            });

            Assert.EndsWith("index.html?typeDocuments=1", url);
            Assert.Contains("00007", pending);
            // Under SAT the panel gets hide-request-panel; under LocalServicesComposite it gets
            // display-request-panel together with show.
            Assert.Equal(hidden, panel.Contains("hide-request-panel"));
            Assert.Equal(!hidden, panel.Contains("display-request-panel") && panel.Contains("show"));
        }

        [Fact]
        public void DownloaderProvider_StopsAtTheScriptElementThatMonoDoesNotExpose()
        {
            Assert.Throws<NotSupportedException>(() => Ui.Run(() => Ui.MainWindow().ExecuteProcess("DownloaderProvider", "Emitido", null)));
        }

        private static RequestRow Row(string rfc, string state)
        {
            // The current culture's short date pattern; each date and range field gets today's
            // date.
            var today = DateTime.Today.ToString("d");
            return new RequestRow { Rfc = rfc, Estado = state, Fecha = today, Hora = "10:00", FechaInicial = today, FechaFinal = today, TipoDocumento = "Recibido" };
        }
    }
}
