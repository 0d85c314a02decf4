/*
 * Builds a request form from the stored FIEL RFCs and returns OK once one is selected; the caller
 * reads the public controls afterwards.
 */
namespace SATScrapper.UserInterface
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using IxreNex.SATWebServices;

    /// <summary>
    ///     The data of a download request to the web service: the RFC of a stored FIEL and its
    ///     password, the directory and the date range.
    /// </summary>
    public class frmIssuedWS : Form
    {
        public ComboBox cbRfcs;
        public TextBox txtPassword;
        public TextBox txtDirectory;
        public DateTimePicker dtpFechaInicial;
        public DateTimePicker dtpFechaFinal;

        public frmIssuedWS(string rfc, string documentType, string addRfc)
        {
            // The ids are kept as strings so that Contains below can test the requested rfc; a
            // null list gives none.
            var rfcs = Manager.Instance.GetAllDataFiel()?.Select(x => x.Id).ToArray() ?? new string[0];
            cbRfcs = FormLayout.AddRow(this, "RFC", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            cbRfcs.Items.AddRange(rfcs);
            // Prefers rfc when a FIEL exists for it, else addRfc; if addRfc is not listed either,
            // nothing is selected and Accept warns.
            cbRfcs.SelectedItem = rfcs.Contains(rfc) ? rfc : addRfc;
            txtPassword = FormLayout.AddRow(this, "Contraseña FIEL", new TextBox { UseSystemPasswordChar = true });
            // Named after rfc even when it has no FIEL, then addRfc; with both null it is
            // %TEMP%\IxreNex\WS itself.
            txtDirectory = FormLayout.AddRow(this, "Directorio", new TextBox { Text = Path.Combine(Path.GetTempPath(), "IxreNex", "WS", rfc ?? addRfc ?? "") });
            dtpFechaInicial = FormLayout.AddRow(this, "Fecha inicial", new DateTimePicker { Format = DateTimePickerFormat.Short, Value = DateTime.Today.AddMonths(-1) });
            dtpFechaFinal = FormLayout.AddRow(this, "Fecha final", new DateTimePicker { Format = DateTimePickerFormat.Short, Value = DateTime.Today });
            // documentType is made plural by appending "s", so "recibido" gives "Solicitud de
            // comprobantes recibidos".
            FormLayout.AddButtons(this, "Solicitud de comprobantes " + documentType + "s", btnAceptar_Click);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (cbRfcs.SelectedItem == null)
            {
                MessageBox.Show("Seleccione un RFC con FIEL registrada.", "Solicitud", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
