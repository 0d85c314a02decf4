namespace IxreNex.WF.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using IxreNex.WF.Tests.Support;
    using SATScrapper.UserInterface;
    using Xunit;

    /// <summary>
    ///     The jobs of the SAT portal, against the SAT stand-in.
    /// </summary>
    public class PortalTests
    {
        /// <summary>
        /// Shared by every test in the class and deleted by the constructor before each test.
        /// </summary>
        private static readonly string Directory = Path.Combine(Path.GetTempPath(), "IxreNex.Tests.Portal");

        public PortalTests()
        {
            Sat.Reset();
            // The field named Directory hides the System.IO class, so the class is written out in
            // full.
            if (System.IO.Directory.Exists(Directory))
            {
                System.IO.Directory.Delete(Directory, true);
            }
        }

        [Theory]
        [InlineData("DescargaSAT", "Recibidos", 2, "<ReceiverRFC>AAA010101AAA</ReceiverRFC>", 2)]
        [InlineData("DescargaSATEmitidos", "Emitidos", 1, "<IssuerRFC>AAA010101AAA</IssuerRFC>", 1)]
        public void Login_DownloadsTheDocumentsOfTheTypeInTheRange(string process, string type, int typeDocuments, string rfc, int count)
        {
            string page = null, panel = null;

            var messages = Run(process, "alfa1234", main =>
            {
                page = main.webBrowser.Url.ToString();
                panel = main.webBrowser.Document.GetElementById("idRequestPanel").GetAttribute("className");
            });

            // Six days back holds two of the three received files and one of the three issued ones.
            var documents = Sat.Documents("SAT" + type);
            Assert.Empty(messages);
            // Splitting on a marker gives one piece more than there are markers: two documents
            // give three pieces, minus one is 2.
            Assert.Equal(count, documents.Split(new[] { "<Document>" }, StringSplitOptions.None).Length - 1);
            Assert.Equal(count, documents.Split(new[] { rfc }, StringSplitOptions.None).Length - 1);
            // Each downloaded document is one file in the download directory.
            Assert.Equal(count, System.IO.Directory.GetFiles(Directory).Length);
            // The page is reloaded for the type: 2 for Recibidos, 1 for Emitidos.
            Assert.EndsWith("?typeDocuments=" + typeDocuments, page);
            Assert.DoesNotContain("show", panel);
        }

        [Fact]
        public void Login_WithAWrongPassword_SaysSoAndDoesNotReload()
        {
            string page = null;

            var messages = Run("DescargaSAT", "wrong", main => page = main.webBrowser.Url.ToString());

            Assert.Contains("Portal del SAT: RFC o contraseña incorrectos", messages);
            Assert.DoesNotContain("typeDocuments", page);
            // A failed login stores no login configuration for the RFC.
            Assert.Null(LoginConfiguration.Load(Sat.Alfa));
        }

        [Theory]
        [InlineData("OpenDownloaderEmitidos", "Emitidos", 1)]
        [InlineData("OpenDownloaderRecibidos", "Recibidos", 2)]
        public void OpenDownloader_AfterALogin_DownloadsWithoutTheForm(string process, string type, int typeDocuments)
        {
            // This first login with Emitidos stores the login that the OpenDownloader jobs reuse.
            Run("DescargaSATEmitidos", "alfa1234", main => { });
            string page = null;

            // No form handler is passed here: the job is expected to work from the stored login
            // without showing the form.
            var messages = Ui.Run(() =>
            {
                var main = Ui.MainWindow();
                main.ExecuteProcess(process, "", null);
                page = main.webBrowser.Url.ToString();
            });

            Assert.Empty(messages);
            Assert.EndsWith("?typeDocuments=" + typeDocuments, page);
            // The count is three for either type, more than the six-day range of the earlier login
            // holds.
            Assert.Equal(3, Sat.Documents("SAT" + type).Split(new[] { "<Document>" }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void OpenDownloader_WithNoStoredLogin_SaysSoAndDoesNotReload()
        {
            string page = null;

            var messages = Ui.Run(() =>
            {
                var main = Ui.MainWindow();
                main.ExecuteProcess("OpenDownloaderEmitidos", "", null);
                page = main.webBrowser.Url.ToString();
            });

            Assert.Contains(messages, x => x.Contains("no hay una configuración guardada"));
            Assert.DoesNotContain("typeDocuments", page);
        }

        /// <summary>
        /// Runs a job inside Ui.Run, calls after with the main window once the job returns, and
        /// fills in the login form if it appears. It returns the messages that Ui.Run collected.
        /// </summary>
        private static System.Collections.Generic.List<string> Run(string process, string password, Action<IxreNex.WF.Forms.frmMain> after)
        {
            return Ui.Run(() =>
            {
                var main = Ui.MainWindow();
                main.ExecuteProcess(process, "", null);
                after(main);
            }, Ui.Accept<frmLogin>(f =>
            {
                f.txtPassword.Text = password;
                // Six days back gives the range the login test counts on.
                f.dtpFechaInicial.Value = DateTime.Today.AddDays(-6);
                f.txtDirectory.Text = Directory;
            }));
        }
    }
}
