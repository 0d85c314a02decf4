/*
 * The log ("bitácora") of a process run. ResetNewFile starts a new file in the log folder, under the
 * temp folder, and SetFileData appends a key and its value to it as one line.
 */
namespace SyvaTec.Bitacora
{
    using System;
    using System.IO;

    public static class BitacoraWriter
    {
        private static string _currentFile;

        public static void ResetNewFile()
        {
            var folder = Path.Combine(Path.GetTempPath(), "IxreNex", "Bitacora");
            Directory.CreateDirectory(folder);
            _currentFile = Path.Combine(folder, string.Format("Bitacora_{0:yyyyMMdd_HHmmss_fff}.log", DateTime.Now));
            File.WriteAllText(_currentFile, string.Empty);
        }

        public static void SetFileData(string key, string value)
        {
            // A process that never reset the log still gets a file of its own.
            if (_currentFile == null)
            {
                ResetNewFile();
            }
            File.AppendAllText(_currentFile, string.Format("{0}={1}{2}", key, value, Environment.NewLine));
        }
    }
}
