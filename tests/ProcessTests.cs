namespace IxreNex.WF.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using IxreNex.SATWebServices;
    using IxreNex.Schemas.Configuration;
    using IxreNex.WF.Forms;
    using IxreNex.WF.Properties;
    using IxreNex.WF.Tests.Support;
    using Xunit;

    /// <summary>
    ///     The start and the local jobs, run from the main window as the page runs them.
    /// </summary>
    public class ProcessTests
    {
        // Mono 6.6 and later (Debian's is 6.8) find xdg-open for a shell start but never run it, and
        // Process.Start throws instead (mono/mono#19836).
        private const string MonoShell = "Mono 6.8 never hands an address or a document to xdg-open (mono/mono#19836)";

        public ProcessTests()
        {
            Sat.Reset();
        }

        [Fact]
        public void Start_WithoutCompany_SaysSoAndEnds()
        {
            // Started with no arguments, the program has no company GUID and reports that it needs
            // one.
            var messages = Ui.Run(() => Program.Main(new string[0]));

            Assert.Contains(messages, x => x.Contains("GUID"));
        }

        [Theory]
        [InlineData("ManageDownloadProviderService")]
        [InlineData("PortalSAT")]
        [InlineData("ServiciosSAT")]
        public void DownloadMethod_IsKeptAndRestoredByTheNextStart(string process)
        {
            // Cleared so that the check after the restart shows AddRfc was set by the start
            // itself.
            Manager.Instance.AddRfc = null;
            // With the value "3", each of the three jobs selects LocalServicesComposite.
            Ui.Run(() => Ui.MainWindow().ExecuteProcess(process, "3", null));
            Assert.Equal(DownloadProvider.LocalServicesComposite, Manager.Instance.DownloadProvider);

            // The in-memory method is set to SAT and the unsaved settings are reloaded from
            // storage, so only a value the job actually saved can bring LocalServicesComposite
            // back at the next start.
            Manager.Instance.DownloadProvider = DownloadProvider.SAT;
            Settings.Default.Reload();
            frmMain started = null;
            // The handler closes whatever form the start shows and accepts only frmMain, keeping
            // it for the check below.
            Ui.Run(() => Program.Main(new[] { Ui.Company }), form =>
            {
                started = form as frmMain;
                form.Close();
                return started != null;
            });

            Assert.NotNull(started);
            Assert.Equal(DownloadProvider.LocalServicesComposite, Manager.Instance.DownloadProvider);
            Assert.Equal(Sat.Alfa, Manager.Instance.AddRfc);
            // The value "1" given to PortalSAT is saved as the default download method.
            Ui.Run(() => Ui.MainWindow().ExecuteProcess("PortalSAT", "1", null));
            Assert.Equal("1", Settings.Default.DefaultDownloadMethod);
        }

        [Fact]
        public void Start_WithCompanyUnknownToADD_LeavesAddRfcEmpty()
        {
            // A fresh GUID names no known company, so the start finds no RFC for it.
            Ui.Run(() => Program.Main(new[] { Guid.NewGuid().ToString() }), form =>
            {
                form.Close();
                return form is frmMain;
            });

            Assert.Null(Manager.Instance.AddRfc);
        }

        [Theory]
        [InlineData("OpenEmitFiles", "ManualEmitidos", 3)]
        [InlineData("OpenRecibFiles", "ManualRecibidos", 4)]
        public void OpenFiles_WritesTheDocumentsOfTheChosenFilesAndReloads(string process, string documents, int type)
        {
            // Three files are picked, but missing.xml does not exist; only the two real samples
            // are written, as the count of 2 shows.
            var cfdi33 = Path.Combine(Sat.Samples, "4D2369CC-24C7-428E-B3B7-213E3F5E9F06.xml");
            var cfdi40 = Path.Combine(Sat.Samples, "59178FD6-738A-4F37-825D-9FBC01ED89A3.xml");
            Uri page = null;

            var messages = Ui.Run(() =>
            {
                var main = Ui.MainWindow();
                main.ExecuteProcess(process, "", null);
                page = main.webBrowser.Url;
            }, Ui.PickFiles(cfdi33, cfdi40, Path.Combine(Sat.Samples, "missing.xml")));

            Assert.Empty(messages);
            // The page is reloaded for type 3 after issued files and type 4 after received ones.
            Assert.EndsWith("?typeDocuments=" + type, page.ToString());
            var written = Sat.Documents(documents);
            Assert.Equal(2, written.Split(new[] { "<Document>" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("<UUID>4D2369CC-24C7-428E-B3B7-213E3F5E9F06</UUID>", written);
            Assert.Contains("<UUID>59178FD6-738A-4F37-825D-9FBC01ED89A3</UUID>", written);
            Assert.Contains("<Total>2900.00</Total>", written);
            Assert.Contains("<Total>557.38</Total>", written);
            Assert.Contains("<ReceiverRFC>BBB020202BBB</ReceiverRFC>", written);
        }

        [Fact]
        public void OpenFiles_Cancelled_DoesNotReload()
        {
            Uri page = null;

            Ui.Run(() =>
            {
                var main = Ui.MainWindow();
                main.ExecuteProcess("OpenEmitFiles", "", null);
                page = main.webBrowser.Url;
            }, Ui.PickFiles());

            Assert.DoesNotContain("typeDocuments", page.ToString());
            Assert.False(File.Exists(new IxreNex.ADD.ADDManager().GetTempDirectory() + "/DocumentosManualEmitidos.xml"));
        }

        [Theory]
        [InlineData("Ayuda", null, "xdg-open https://help.example/Manuales/MR_Descargas_XML/index.htm", Skip = MonoShell)]
        [InlineData("Britevex", null, "xdg-open http://www.britevex.com", Skip = MonoShell)]
        [InlineData("OpenExcel", "/tmp/IxreNex.Tests.Plantilla.csv", "xdg-open /tmp/IxreNex.Tests.Plantilla.csv", Skip = MonoShell)]
        [InlineData("Demo", null, "Winword.exe")]
        public void ShellJobs_HandTheirTargetToTheShell(string process, string value, string logged)
        {
            // Written for every case so that the OpenExcel job has a file to hand over.
            File.WriteAllText("/tmp/IxreNex.Tests.Plantilla.csv", "UUID\n");
            Uri page = null;

            Ui.Run(() =>
            {
                var main = Ui.MainWindow();
                main.ExecuteProcess(process, "", value);
                page = main.webBrowser.Url;
            });

            // The shell target is logged outside the test, so the test waits up to 50 × 100 ms,
            // five seconds, for the log to appear.
            for (var i = 0; i < 50 && !File.Exists(Sat.ShellLog); i++)
            {
                System.Threading.Thread.Sleep(100);
            }
            Assert.Equal(logged, File.ReadAllText(Sat.ShellLog).Trim());
            // Only the Demo job reloads the page, for document type 1.
            Assert.Equal(process == "Demo", page.ToString().EndsWith("?typeDocuments=1"));
        }

        [Fact]
        public void About_ShowsTheGivenPage()
        {
            // The about page is given as a file URL to the local Content folder.
            var about = new Uri(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Content", "about.html")).AbsoluteUri;
            string body = null;

            Ui.Run(() => Ui.MainWindow().ExecuteProcess("About", "", about), form =>
            {
                if (!(form is frmAbout))
                {
                    return false;
                }
                body = form.Controls.OfType<WebBrowser>().Single().Document.Body.InnerHtml;
                form.Close();
                return true;
            });

            Assert.Contains("Descarga los CFDI", body);
        }

        [Fact]
        public void Exit_EndsTheProgram()
        {
            frmMain main = null;

            // The handler runs Exit on the main form while Application.Run is running; the form
            // being disposed afterwards shows that the program ended.
            Ui.Run(() => Application.Run(main = new frmMain(Ui.Company)), form =>
            {
                ((frmMain)form).ExecuteProcess("Exit", "", null);
                return true;
            });

            Assert.True(main.IsDisposed);
        }

        [Fact]
        public void UnknownProcess_IsReported()
        {
            var messages = Ui.Run(() => Ui.MainWindow().ExecuteProcess("Nonexistent", "", null));

            // The message names the job it did not know.
            Assert.Contains(messages, x => x.Contains("Nonexistent"));
        }
    }
}
