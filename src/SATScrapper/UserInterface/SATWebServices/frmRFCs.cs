/*
 * Lists the ids of the stored FIEL entries and returns OK only once one of them is selected.
 */
namespace SATScrapper.UserInterface.SATWebServices
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using IxreNex.SATWebServices;

    /// <summary>
    ///     Choice of one of the RFCs that have a stored FIEL.
    /// </summary>
    public class frmRFCs : Form
    {
        public ComboBox cbRfcs;

        public frmRFCs()
        {
            cbRfcs = FormLayout.AddRow(this, "RFC", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            // A null result from GetAllDataFiel leaves the list empty.
            cbRfcs.Items.AddRange(Manager.Instance.GetAllDataFiel()?.Select(x => (object)x.Id).ToArray() ?? new object[0]);
            // When the current download RFC is not among the ids, nothing is selected.
            cbRfcs.SelectedItem = Manager.Instance.RfcForDownloads;
            FormLayout.AddButtons(this, "RFC para descargas", btnAceptar_Click);
        }

        public string SelectedRFC { get => cbRfcs.SelectedItem as string; }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Without a selection the click does nothing and the form stays open.
            if (SelectedRFC != null)
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
