/*
 * Starts the program from ADD with the company GUID in args[0], and stops with a message when it
 * is missing. It then sets the download method on the Manager singleton, looks up the company's
 * RFC, and opens the main window for that company.
 */
namespace IxreNex.WF
{
    using System;
    using System.Windows.Forms;
    using IxreNex.ADD;
    using IxreNex.SATWebServices;
    using IxreNex.Schemas.Configuration;
    using IxreNex.WF.Forms;
    using IxreNex.WF.Properties;

    public static class Program
    {
        /// <summary>
        ///     args[0] is the GUID of the ADD company, which ADD hands over.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args.Length == 0 || string.IsNullOrWhiteSpace(args[0]))
            {
                MessageBox.Show("Falta el GUID de la empresa de ADD: el programa se inicia desde ADD.", "IxreNex", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The setting must hold the number of a DownloadProvider, because int.Parse throws on
            // any other text.
            Manager.Instance.DownloadProvider = (DownloadProvider)int.Parse(Settings.Default.DefaultDownloadMethod);
            try
            {
                Manager.Instance.AddRfc = new ADDManager().GetCompanyRFC(args[0]);
            }
            catch (Exception)
            {
                // An unknown company or an unreadable store leaves AddRfc null, and the window
                // still opens.
                Manager.Instance.AddRfc = null;
            }
            Application.Run(new frmMain(args[0]));
        }
    }
}
