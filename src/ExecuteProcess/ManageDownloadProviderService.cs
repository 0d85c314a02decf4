/*
 * Records the chosen download method in two places: the shared Manager instance, for the current
 * session, and the user settings, so the choice lasts across runs. The method arrives as the
 * numeric text of a DownloadProvider value.
 */
namespace IxreNex.WF.ExecuteProcess
{
    using System;
    using IxreNex.Schemas.Configuration;
    using IxreNex.SATWebServices;
    using IxreNex.WF.Entities;
    using IxreNex.WF.Interfaces;
    using IxreNex.WF.Properties;

    public class ManageDownloadProviderService : IProcess
    {
        private System.Windows.Forms.WebBrowser _wbrowser;
        public System.Windows.Forms.WebBrowser WBrowser { get => _wbrowser; set => _wbrowser = value; }

        private DownloadProvider _downloadProviderOption;
        public DownloadProvider DownloadProviderOption { get => _downloadProviderOption; set => _downloadProviderOption = value; }

        public ManageDownloadProviderService(string value)
        {
            // int.Parse throws on text that is not a number, and the cast also accepts a number
            // with no matching enum member.
            this.DownloadProviderOption = (DownloadProvider)int.Parse(value);
        }

        public ExecuteProcessResult ExecuteAction(string guidCompany)
        {
            Manager.Instance.DownloadProvider = this.DownloadProviderOption;

            var result = new ExecuteProcessResult()
            {
                RefreshRequestPanel = false
            };

			// The setting stores the number as text, in the same form the constructor parses, so
			// option 2 is saved as "2" and reading it back restores the same option.
			this.UpdateValue("DefaultDownloadMethod", ((int)this.DownloadProviderOption).ToString());
			return result;
		}

		public void UpdateValue(string key, string newValue)
		{
			// A failed save is swallowed, so the Manager choice still applies for this session
			// even when it is not persisted.
			try
			{
				Settings.Default.DefaultDownloadMethod = newValue;
				Settings.Default.Save();
			}
			catch (Exception)
			{
                // ignored
			}
		}
	}
}
