namespace IxreNex.SATWebServices.Entities
{
    using System.Collections.Generic;

    /// <summary>
    ///     What SAT answers about a download request: its state, as the panel names it, and its
    ///     packages.
    /// </summary>
    public class Verification
    {
        public string State { get; set; }
        public string Message { get; set; }
        public List<string> PackageIds { get; set; }
    }
}
