/*
 * Prepares the shared environment for all tests. On its first call, Reset starts a SAT server
 * process over a temporary copy of the CFDI samples whose dates are shifted toward today, and puts
 * the stub shell commands first on PATH. On every call it deletes the program's storage, the
 * temporary Documentos files and the shell log, and restores Manager's RFC settings. StoreFiel,
 * SendRequest and Documents then build or read state through Manager and ADDManager, as the forms
 * do. Every test shares this static state, the server and its port, so this attribute turns off
 * parallel test runs for the assembly.
 */
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace IxreNex.WF.Tests.Support
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Text.RegularExpressions;
    using IxreNex.SATWebServices;
    using IxreNex.SATWebServices.Entities;
    using IxreNex.Schemas.SATWebService;
    using SATScrapper.UserInterface;

    /// <summary>
    ///     The SAT stand-in for the tests, started once over a copy of its sample files whose dates are
    ///     moved so that the last one is today, and the program's storage emptied between tests.
    /// </summary>
    public static class Sat
    {
        public const string Alfa = "AAA010101AAA";
        public const string Beta = "BBB020202BBB";

        /// <summary>
        /// From an output folder such as tests/bin/Release/net48, four levels up reaches the folder
        /// that holds stubs.
        /// </summary>
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));
        /// <summary>
        /// Passed to the stub shell commands through IXRENEX_SHELL_LOG and deleted on every Reset.
        /// </summary>
        public static readonly string ShellLog = Path.Combine(Path.GetTempPath(), "IxreNex.Tests.shell.log");

        /// <summary>
        /// Null until the first Reset; once set, later Resets skip the start-up.
        /// </summary>
        private static Process _server;

        public static string Samples { get => Path.Combine(Root, "stubs", "SAT", "data", "cfdi"); }

        public static string Fiel(string file)
        {
            return Path.Combine(Root, "stubs", "SAT", "fiel", file);
        }

        /// <summary>
        ///     Starts the stand-in once and empties the storage, the portal login and the documents files.
        /// </summary>
        public static void Reset()
        {
            if (_server == null)
            {
                var data = Path.Combine(Path.GetTempPath(), "IxreNex.Tests.SAT");
                if (Directory.Exists(data))
                {
                    // Data left by an earlier run is removed, so only the current samples are
                    // served.
                    Directory.Delete(data, true);
                }
                Directory.CreateDirectory(Path.Combine(data, "cfdi"));
                File.Copy(Path.Combine(Root, "stubs", "SAT", "data", "accounts.txt"), Path.Combine(data, "accounts.txt"));
                // Adding this offset to every Fecha keeps the gaps between the samples but moves
                // them near today. A request over the last 30 days then finds CFDI, while one from
                // 400 to 300 days ago finds none, as the status tests expect.
                var shift = DateTime.Today - new DateTime(2026, 12, 15);
                foreach (var file in Directory.GetFiles(Samples))
                {
                    // Only a Fecha attribute preceded by a space matches. Its value is parsed with
                    // the invariant culture and written back as yyyy-MM-ddTHH:mm:ss, without
                    // fractions or a time-zone part.
                    var xml = Regex.Replace(File.ReadAllText(file), " Fecha=\"([^\"]+)\"", m => " Fecha=\"" + DateTime.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture).Add(shift).ToString("yyyy-MM-ddTHH:mm:ss") + "\"");
                    File.WriteAllText(Path.Combine(data, "cfdi", Path.GetFileName(file)), xml);
                }
                // Runs SAT.exe under mono with port 18787 and the data folder passed twice, each
                // path quoted in case it has spaces.
                _server = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" 18787 \"{1}\" \"{1}\"", Path.Combine(Root, "stubs", "SAT", "bin", "Release", "net48", "SAT.exe"), data)) { UseShellExecute = false, RedirectStandardOutput = true });
                // Blocks until the server prints its first line, so the first request does not
                // race its start-up.
                _server.StandardOutput.ReadLine();
                AppDomain.CurrentDomain.ProcessExit += (s, e) => _server.Kill();
                // The ':' separator is the Unix form; commands the program launches resolve to
                // stubs/shell before any real ones.
                Environment.SetEnvironmentVariable("PATH", Path.Combine(Root, "stubs", "shell") + ":" + Environment.GetEnvironmentVariable("PATH"));
                Environment.SetEnvironmentVariable("IXRENEX_SHELL_LOG", ShellLog);
            }
            if (Directory.Exists(Manager.Instance.StorageFolder))
            {
                Directory.Delete(Manager.Instance.StorageFolder, true);
            }
            // Documents reads these files, so deleting them makes each test see only its own
            // output.
            foreach (var file in Directory.GetFiles(Path.GetTempPath(), "Documentos*.xml"))
            {
                File.Delete(file);
            }
            File.Delete(ShellLog);
            // This is a static field, so it would otherwise carry over from an earlier test.
            frmLogin._configurations = null;
            // With no RFC chosen, RefreshRequestListService has to ask for one.
            Manager.Instance.RfcForDownloads = null;
            Manager.Instance.AddRfc = Alfa;
        }

        public static void StoreFiel(string rfc)
        {
            // The .cer and .key files named after the RFC are stored base64-encoded, with the RFC
            // as the id.
            Manager.Instance.SaveDataFiel(new FielData { Id = rfc, CertificateB64 = Convert.ToBase64String(File.ReadAllBytes(Fiel(rfc + ".cer"))), KeyB64 = Convert.ToBase64String(File.ReadAllBytes(Fiel(rfc + ".key"))) });
        }

        /// <summary>
        ///     A request sent to the stand-in and stored as "Pendiente", as the request forms do.
        /// </summary>
        public static RequestRow SendRequest(string rfc, string type, int fromDaysAgo = 30, int toDaysAgo = 0)
        {
            StoreFiel(rfc);
            var fiel = Manager.Instance.GetDataFiel(rfc);
            // The FIEL is read back from storage, as the forms would do. TypeRequest is 1 for
            // "Emitido" and 0 for anything else.
            var response = Manager.Instance.SendRequest(new RequestServiceParameters { Rfc = rfc, StartDate = DateTime.Today.AddDays(-fromDaysAgo), EndDate = DateTime.Today.AddDays(-toDaysAgo), TypeRequest = type == "Emitido" ? 1 : 0, PathCert = fiel.CertificateB64, PathKey = fiel.KeyB64, Password = "12345678a" });
            // The dates use the current culture's short format ("d"). Each row gets a fresh Guid
            // folder under the temp path, so downloads from different tests never mix.
            var row = new RequestRow { Rfc = rfc, DownloadGUID = response.OperationID, Fecha = "2026/12/18", Hora = "10:00", FechaInicial = DateTime.Today.AddDays(-fromDaysAgo).ToString("d"), FechaFinal = DateTime.Today.AddDays(-toDaysAgo).ToString("d"), Estado = "Pendiente", TipoDocumento = type, Directorio = Path.Combine(Path.GetTempPath(), "IxreNex.Tests.WS", Guid.NewGuid().ToString()) };
            Manager.Instance.AddNewRequestByDynamic(row);
            return row;
        }

        public static string Documents(string name)
        {
            // For example, Documents("SATRecibidos") reads DocumentosSATRecibidos.xml from
            // ADDManager's temp directory.
            return File.ReadAllText(new IxreNex.ADD.ADDManager().GetTempDirectory() + "/Documentos" + name + ".xml");
        }
    }
}
