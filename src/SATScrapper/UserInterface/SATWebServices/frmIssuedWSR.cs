/*
 * Builds one labeled row per field with defaults already set, and the caller reads the public
 * controls once the dialog returns OK.
 */
namespace SATScrapper.UserInterface.SATWebServices
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    ///     The data of a request for received documents: directory, issuer, kind of voucher, status
    ///     and the date range.
    /// </summary>
    public class frmIssuedWSR : Form
    {
        public Label lblTituloComprobantes;
        public TextBox txtDirectory;
        public TextBox txtIssuer;
        public ComboBox cmbComplement;
        public ComboBox cmbStatus;
        public DateTimePicker dtpFechaInicial;
        public DateTimePicker dtpFechaFinal;

        public frmIssuedWSR(string rfc)
        {
            // The RFC itself is the row label, so the form is headed by the account the request is
            // for.
            lblTituloComprobantes = FormLayout.AddRow(this, rfc, new Label { Text = "Comprobantes" });
            // Defaults to %TEMP%\IxreNex\WS\<rfc>; a null rfc makes Path.Combine throw.
            txtDirectory = FormLayout.AddRow(this, "Directorio", new TextBox { Text = Path.Combine(Path.GetTempPath(), "IxreNex", "WS", rfc) });
            txtIssuer = FormLayout.AddRow(this, "RFC emisor", new TextBox());
            cmbComplement = FormLayout.AddRow(this, "Tipo de solicitud", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            cmbComplement.Items.AddRange(new object[] { "CFDI", "Metadata" });
            // Preselecting index 0 here and on the status list gives both DropDownLists a value
            // from the start, and the user cannot clear it.
            cmbComplement.SelectedIndex = 0;
            cmbStatus = FormLayout.AddRow(this, "Estado", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            cmbStatus.Items.AddRange(new object[] { "Todos", "Vigente", "Cancelado" });
            cmbStatus.SelectedIndex = 0;
            // One month back from today; AddMonths clamps to the month's last day, so March 31
            // gives the last day of February.
            dtpFechaInicial = FormLayout.AddRow(this, "Fecha inicial", new DateTimePicker { Format = DateTimePickerFormat.Short, Value = DateTime.Today.AddMonths(-1) });
            dtpFechaFinal = FormLayout.AddRow(this, "Fecha final", new DateTimePicker { Format = DateTimePickerFormat.Short, Value = DateTime.Today });
            // The button only sets OK and leaves every field as typed for the caller to check.
            FormLayout.AddButtons(this, "Solicitud de comprobantes recibidos", (s, e) => DialogResult = DialogResult.OK);
        }
    }
}
