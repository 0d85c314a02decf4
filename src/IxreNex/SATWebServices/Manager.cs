/*
 * The program's one point of contact with SAT's download web service and with the local storage of
 * its requests and FIELs: JSON files in the folder named in app.config (SATWebServicesStorage). A call
 * that fails raises LocalStorageErrorEventHandler or ServicesErrorEventHandler and returns null (or
 * false); it does not throw.
 */
namespace IxreNex.SATWebServices
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using IxreNex.SATWebServices.Entities;
    using IxreNex.SATWebServices.Events;
    using IxreNex.SATWebServices.Services;
    using IxreNex.Schemas.Configuration;
    using IxreNex.Schemas.SATWebService;
    using Newtonsoft.Json;

    /// <summary>
    /// A singleton, reached only through Instance, because the constructor is private.
    /// </summary>
    public class Manager
    {
        private const string RequestsFile = "requests.json";
        private const string FielFile = "fiel.json";

        private static readonly Manager _instance = new Manager();

        private readonly DownloadServiceClient _client = new DownloadServiceClient();

        private Manager()
        {
            // The storage folder is relative to the program's folder and is "Storage" when the
            // setting is missing.
            StorageFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["SATWebServicesStorage"] ?? "Storage");
            // A missing or non-numeric setting gives 10 rows.
            TopPendingRows = int.TryParse(ConfigurationManager.AppSettings["TopPendingRows"], out var pending) ? pending : 10;
            TopHistoryRows = int.TryParse(ConfigurationManager.AppSettings["TopHistoryRows"], out var history) ? history : 10;
        }

        public static Manager Instance { get => _instance; }

        public event EventHandler<ManagerErrorEventArgs> LocalStorageErrorEventHandler;

        public event EventHandler<ManagerErrorEventArgs> ServicesErrorEventHandler;

        public DownloadProvider DownloadProvider { get; set; }

        public string RfcForDownloads { get; set; }

        /// <summary>
        ///     The RFC of the ADD company, set at the start; null when ADD does not know the company.
        /// </summary>
        public string AddRfc { get; set; }

        public int TopPendingRows { get; set; }

        public int TopHistoryRows { get; set; }

        public string StorageFolder { get; }

        /// <summary>
        /// Gives null after a storage error has been raised, and an empty list when no requests
        /// file exists yet.
        /// </summary>
        public List<RequestRow> GetAllRequestData()
        {
            return Load<RequestRow>(RequestsFile);
        }

        public int GetNewId()
        {
            // A failed load counts as an empty list here, so the result is then 1.
            return NextId(GetAllRequestData() ?? new List<RequestRow>());
        }

        /// <summary>
        ///     Stores the row, giving it a new Id when it has none.
        /// </summary>
        public bool AddNewRequestByDynamic(RequestRow row)
        {
            var rows = GetAllRequestData();
            if (rows == null)
            {
                // Null means the load failed and was already reported, so nothing is written.
                return false;
            }
            // An Id of 0 means not yet numbered.
            if (row.Id == 0)
            {
                row.Id = NextId(rows);
            }
            rows.Add(row);
            // The whole file is read, changed and rewritten on each call.
            return Save(RequestsFile, rows);
        }

        public bool UpdateRequest(RequestRow row)
        {
            var rows = GetAllRequestData();
            if (rows == null)
            {
                return false;
            }
            // Swaps in the new row at the position of the stored row with the same Id, so the row
            // must already be stored.
            rows[rows.FindIndex(x => x.Id == row.Id)] = row;
            return Save(RequestsFile, rows);
        }

        public List<FielData> GetAllDataFiel()
        {
            return Load<FielData>(FielFile);
        }

        public FielData GetDataFiel(string rfc)
        {
            // Null both when the load failed and when no FIEL has exactly this Id.
            return GetAllDataFiel()?.FirstOrDefault(x => x.Id == rfc);
        }

        public bool SaveDataFiel(FielData fiel)
        {
            var fiels = GetAllDataFiel();
            if (fiels == null)
            {
                return false;
            }
            // Removing before adding keeps at most one FIEL for each RFC, and the new one goes to
            // the end of the list.
            fiels.RemoveAll(x => x.Id == fiel.Id);
            fiels.Add(fiel);
            return Save(FielFile, fiels);
        }

        public CFDIRequest.CFDIResponseParam SendRequest(RequestServiceParameters parameters)
        {
            // A wrong password or a refusal from SAT reaches ServicesErrorEventHandler with its
            // message, and the call gives null.
            return CallService(() => new CFDIRequest.CFDIResponseParam { OperationID = _client.Request(parameters) });
        }

        /// <summary>
        ///     Asks SAT for the state of each pending request of the RFC and stores the new state. Gives
        ///     false when a call failed.
        /// </summary>
        public bool UpdatePendingRequests(string rfc)
        {
            var rows = GetAllRequestData();
            if (rows == null)
            {
                return false;
            }
            // MapState decides the new state, so a row stays "Pendiente" while SAT reports state 1
            // or 2.
            foreach (var row in rows.Where(x => x.Rfc == rfc && x.Estado == "Pendiente"))
            {
                var verification = CallService(() => _client.Verify(row.DownloadGUID));
                if (verification == null)
                {
                    // Returning here skips the save, so states already changed earlier in this
                    // loop are not stored.
                    return false;
                }
                row.Estado = verification.State;
                // A missing message is stored as an empty string.
                row.Error = verification.Message ?? "";
            }
            return Save(RequestsFile, rows);
        }

        /// <summary>
        ///     Downloads the packages of a finished request into its directory and gives the paths of
        ///     the XML files, or null when a call failed.
        /// </summary>
        public List<string> DownloadRequest(RequestRow row)
        {
            return CallService(() =>
            {
                var files = new List<string>();
                Directory.CreateDirectory(row.Directorio);
                // Verifies again to get the current package ids. Each package is downloaded whole
                // into memory and then unzipped.
                foreach (var packageId in _client.Verify(row.DownloadGUID).PackageIds)
                {
                    using (var zip = new ZipArchive(new MemoryStream(_client.Download(packageId))))
                    {
                        foreach (var entry in zip.Entries)
                        {
                            // Only the entry's name is used, so folders inside the zip are
                            // flattened, and an entry with the same name as an earlier one
                            // replaces its file.
                            var path = Path.Combine(row.Directorio, entry.Name);
                            entry.ExtractToFile(path, true);
                            files.Add(path);
                        }
                    }
                }
                return files;
            });
        }

        private static int NextId(List<RequestRow> rows)
        {
            // For example, Ids 3 and 7 give 8, and an empty list gives 1.
            return rows.Count == 0 ? 1 : rows.Max(x => x.Id) + 1;
        }

        /// <summary>
        /// T must be a class so that null can stand for a failed call.
        /// </summary>
        private T CallService<T>(Func<T> call) where T : class
        {
            try
            {
                return call();
            }
            catch (Exception ex)
            {
                ServicesErrorEventHandler?.Invoke(this, new ManagerErrorEventArgs(ex.Message));
                return null;
            }
        }

        private List<T> Load<T>(string name)
        {
            try
            {
                var path = Path.Combine(StorageFolder, name);
                // A missing file, or one holding JSON null, gives an empty list. Null is returned
                // only on failure.
                return File.Exists(path) ? JsonConvert.DeserializeObject<List<T>>(File.ReadAllText(path)) ?? new List<T>() : new List<T>();
            }
            catch (Exception ex)
            {
                LocalStorageErrorEventHandler?.Invoke(this, new ManagerErrorEventArgs(ex.Message));
                return null;
            }
        }

        private bool Save(string name, object data)
        {
            try
            {
                // Creates the folder before the first write. WriteAllText replaces the whole file.
                Directory.CreateDirectory(StorageFolder);
                File.WriteAllText(Path.Combine(StorageFolder, name), JsonConvert.SerializeObject(data, Formatting.Indented));
                return true;
            }
            catch (Exception ex)
            {
                LocalStorageErrorEventHandler?.Invoke(this, new ManagerErrorEventArgs(ex.Message));
                return false;
            }
        }
    }
}
