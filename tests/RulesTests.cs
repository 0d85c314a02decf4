/*
 * Checks the rules the jobs depend on, using sample files and the program's own storage. It covers
 * which files ConvertXMLToDocuments turns into documents, how AddNewRequestByDynamic numbers
 * stored requests, what an unreadable storage file does to reads and writes, and the names
 * MapState gives SAT's request states.
 */
namespace IxreNex.WF.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using IxreNex.ADD;
    using IxreNex.SATWebServices;
    using IxreNex.SATWebServices.Services;
    using IxreNex.Schemas.SATWebService;
    using IxreNex.WF.Tests.Support;
    using Xunit;

    /// <summary>
    ///     The rules that the jobs rest on: reading CFDI, the ids of stored requests, storage errors
    ///     and SAT's request states.
    /// </summary>
    public class RulesTests
    {
        public RulesTests()
        {
            // xUnit builds a new instance for each test, so this runs before every test and
            // empties the storage that the id and error tests start from.
            Sat.Reset();
        }

        [Fact]
        public void ConvertXMLToDocuments_ReadsCfdi33And40AndSkipsWhatIsNotACfdi()
        {
            // The file has a .xml name but a root that is not a CFDI, so it can only be rejected
            // by its content, not by its extension.
            var notCfdi = Path.Combine(Path.GetTempPath(), "IxreNex.Tests.NotCfdi.xml");
            File.WriteAllText(notCfdi, "<Factura Total=\"1\"/>");
            var cfdi33 = Path.Combine(Sat.Samples, "23086C17-E7E4-4C0A-80DF-BF7F586CBC0B.xml");
            var cfdi40 = Path.Combine(Sat.Samples, "BB8B1D80-01B3-4473-804E-B31D6AF398F2.xml");
            var steps = 0;

            // Four paths go in: the CFDI 3.3 sample, the non-CFDI XML, the CFDI 4.0 sample and a
            // Markdown file. The callback counts each step.
            var documents = new ADDManager().ConvertXMLToDocuments(new List<string> { cfdi33, notCfdi, cfdi40, Path.Combine(Sat.Root, "README.md") }, () => steps++);

            // Four steps but only two documents: the callback runs for every path, skipped ones
            // included, so progress sized by the input count ends full.
            Assert.Equal(4, steps);
            Assert.Equal(2, documents.Count);
            var first = documents[0];
            // Documents keep the input order of the accepted files. The samples are read from
            // Sat.Samples, not from the shifted copies Reset writes, so the expected dates are the
            // ones in the files.
            Assert.Equal(new object[] { "23086C17-E7E4-4C0A-80DF-BF7F586CBC0B", new DateTime(2026, 12, 3, 10, 0, 0), "B", "201", 870.00m, "I", Sat.Beta, "EMPRESA BETA", Sat.Alfa, "EMPRESA ALFA", cfdi33 },
                new object[] { first.UUID, first.Date, first.Series, first.Folio, first.Total, first.VoucherType, first.IssuerRFC, first.IssuerName, first.ReceiverRFC, first.ReceiverName, first.FilePath });
            Assert.Equal(new object[] { "BB8B1D80-01B3-4473-804E-B31D6AF398F2", new DateTime(2026, 12, 15, 18, 5, 0), "203", 115.99m, Sat.Beta, Sat.Alfa },
                new object[] { documents[1].UUID, documents[1].Date, documents[1].Folio, documents[1].Total, documents[1].IssuerRFC, documents[1].ReceiverRFC });
        }

        [Fact]
        public void AddNewRequestByDynamic_GivesARowWithoutIdTheNextOne()
        {
            // A row with id 7 is stored first, so the id-less row must get 7 + 1 = 8.
            Manager.Instance.AddNewRequestByDynamic(new RequestRow { Id = 7, Rfc = Sat.Alfa });
            var row = new RequestRow { Rfc = Sat.Alfa };

            Manager.Instance.AddNewRequestByDynamic(row);

            // The id is written onto the caller's own object; Sat.SendRequest returns that object
            // and tests read its Id.
            Assert.Equal(8, row.Id);
            Assert.Equal(new[] { 7, 8 }, Manager.Instance.GetAllRequestData().ConvertAll(x => x.Id));
        }

        [Fact]
        public void StorageFailure_RaisesLocalStorageErrorAndGivesNull()
        {
            Directory.CreateDirectory(Manager.Instance.StorageFolder);
            // The folder is created first because Reset deletes it; the invalid JSON makes the
            // stored requests unreadable.
            File.WriteAllText(Path.Combine(Manager.Instance.StorageFolder, "requests.json"), "{ not json");
            string error = null;
            EventHandler<IxreNex.SATWebServices.Events.ManagerErrorEventArgs> handler = (s, e) => error = e.Error;
            Manager.Instance.LocalStorageErrorEventHandler += handler;

            List<RequestRow> rows = null;
            var stored = true;

            // Handlers that earlier processes left show message boxes, which the UI thread answers.
            Ui.Run(() =>
            {
                // Both a read and a write go through the broken file.
                rows = Manager.Instance.GetAllRequestData();
                stored = Manager.Instance.AddNewRequestByDynamic(new RequestRow { Rfc = Sat.Alfa });
            });

            // The handler is removed so a later storage error in another test does not write into
            // this test's variable.
            Manager.Instance.LocalStorageErrorEventHandler -= handler;
            // A failed read gives null rather than an empty list, and a failed write gives false.
            Assert.Null(rows);
            Assert.False(stored);
            Assert.NotNull(error);
        }

        [Theory]
        [InlineData(1, "Pendiente")]
        [InlineData(3, "Terminado")]
        [InlineData(4, "Fallida")]
        [InlineData(5, "No disponible")]
        public void MapState_NamesSatRequestStatesAsThePanelDoes(int state, string expected)
        {
            // SAT's numeric request states 1, 3, 4 and 5 must map to the exact texts the panel
            // shows.
            Assert.Equal(expected, DownloadServiceClient.MapState(state));
        }
    }
}
