namespace SATScrapper.UserInterface.SATWebServices
{
    using System.Drawing;
    using System.Windows.Forms;
    using IxreNex.SATWebServices;

    /// <summary>
    ///     Once shown, asks SAT for the state of each pending request of the RFC for downloads and
    ///     closes: OK when every state was stored, Cancel when a call failed.
    /// </summary>
    public class frmGetStatus : Form
    {
        public frmGetStatus()
        {
            Controls.Add(new Label { Text = "Consultando el estado de las solicitudes en el SAT...", Left = 12, Top = 20, Width = 376 });
            ClientSize = new Size(400, 60);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Estado de las solicitudes";
            Shown += (s, e) =>
            {
                Application.DoEvents();
                var updated = Manager.Instance.UpdatePendingRequests(Manager.Instance.RfcForDownloads);
                if (!updated)
                {
                    MessageBox.Show("No se pudo consultar el estado de las solicitudes.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                DialogResult = updated ? DialogResult.OK : DialogResult.Cancel;
            };
        }
    }
}
