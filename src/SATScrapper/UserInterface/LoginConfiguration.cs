namespace SATScrapper.UserInterface
{
    using System.IO;
    using IxreNex.SATWebServices;
    using Newtonsoft.Json;

    /// <summary>
    ///     What an accepted portal login leaves for the next download of the same RFC, stored as JSON
    ///     beside the web-service requests.
    /// </summary>
    public class LoginConfiguration
    {
        public string Rfc { get; set; }
        public string Password { get; set; }
        public string Directory { get; set; }

        /// <summary>
        ///     Null when nothing was stored for the RFC.
        /// </summary>
        public static LoginConfiguration Load(string rfc)
        {
            var path = PathOf(rfc);
            return File.Exists(path) ? JsonConvert.DeserializeObject<LoginConfiguration>(File.ReadAllText(path)) : null;
        }

        public void Save()
        {
            System.IO.Directory.CreateDirectory(Manager.Instance.StorageFolder);
            File.WriteAllText(PathOf(Rfc), JsonConvert.SerializeObject(this));
        }

        private static string PathOf(string rfc)
        {
            return Path.Combine(Manager.Instance.StorageFolder, "portal_" + rfc + ".json");
        }
    }
}
