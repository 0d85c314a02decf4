namespace IxreNex.SATWebServices.Events
{
    using System;

    /// <summary>
    ///     Why a storage or web-service call of the Manager failed.
    /// </summary>
    public class ManagerErrorEventArgs : EventArgs
    {
        public ManagerErrorEventArgs(string error)
        {
            Error = error;
        }

        public string Error { get; }
    }
}
