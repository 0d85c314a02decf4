/*
 * Login to the SAT portal with the RFC and its password, and download of the CFDI XML files of one
 * type ("Emitidos" or "Recibidos") in a date range. The outcome and the documents are kept in static
 * members, which the processes read after the form is gone and then reset.
 */
namespace SATScrapper.UserInterface
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Windows.Forms;
    using IxreNex.ADD;
    using IxreNex.ADD.Utilities;

    public class frmLogin : Form
    {
        /// <summary>
        /// Hides Form.DialogResult with a static field, so setting it neither closes a shown form
        /// nor becomes what ShowDialog returns; the click handler closes the form itself and
        /// callers read this field.
        /// </summary>
        public static new DialogResult DialogResult;
        public static string _typeDocument;
        /// <summary>
        /// Loaded only once per process, from the first RFC given; later forms for another RFC
        /// still show that load's password and directory until a successful visible login replaces
        /// it.
        /// </summary>
        public static LoginConfiguration _configurations;
        public static string Directory;
        public static List<Document> Documents;

        public TextBox txtRfc;
        public TextBox txtPassword;
        public DateTimePicker dtpFechaInicial;
        public DateTimePicker dtpFechaFinal;
        public TextBox txtDirectory;

        public frmLogin(string rfc, Guid company, string typeDocument)
        {
            _typeDocument = typeDocument;
            if (_configurations == null)
            {
                _configurations = LoginConfiguration.Load(rfc);
            }
            txtRfc = FormLayout.AddRow(this, "RFC", new TextBox { Text = rfc });
            txtPassword = FormLayout.AddRow(this, "Contraseña", new TextBox { UseSystemPasswordChar = true, Text = _configurations?.Password });
            // First day of the previous month: on 2024-03-15, AddDays(-14) gives 2024-03-01 and
            // AddMonths(-1) gives 2024-02-01.
            dtpFechaInicial = FormLayout.AddRow(this, "Fecha inicial", new DateTimePicker { Format = DateTimePickerFormat.Short, Value = DateTime.Today.AddDays(1 - DateTime.Today.Day).AddMonths(-1) });
            dtpFechaFinal = FormLayout.AddRow(this, "Fecha final", new DateTimePicker { Format = DateTimePickerFormat.Short, Value = DateTime.Today });
            // A saved directory wins; the default %TEMP%\IxreNex\SAT\<rfc> is built only when none
            // is saved.
            txtDirectory = FormLayout.AddRow(this, "Directorio", new TextBox { Text = _configurations?.Directory ?? Path.Combine(Path.GetTempPath(), "IxreNex", "SAT", rfc) });
            FormLayout.AddButtons(this, "Descarga de comprobantes " + typeDocument + " del portal del SAT", btnAceptar_Click);
        }

        /// <summary>
        ///     Logs in, downloads the files into Directory and writes the documents file of the type.
        ///     DialogResult is OK only when documents were found. Shown, the form closes afterwards.
        /// </summary>
        public void btnAceptar_Click(object sender, EventArgs e)
        {
            // Set first so that every failure below ends with Cancel.
            DialogResult = DialogResult.Cancel;
            var addManager = new ADDManager();
            try
            {
                if (string.IsNullOrEmpty(txtPassword.Text))
                {
                    throw new InvalidOperationException(string.Format("Escriba la contraseña del RFC {0}: no hay una configuración guardada.", txtRfc.Text));
                }
                // The cookie container keeps the session cookie set by the login, which the list
                // and file requests rely on. Relative paths resolve against SATBaseAddress, so it
                // needs a trailing slash, and a missing setting throws here and is reported below.
                using (var portal = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(ConfigurationManager.AppSettings["SATBaseAddress"]) })
                {
                    // .Result blocks the UI thread until the answer arrives, and its failures come
                    // wrapped in AggregateException.
                    var login = portal.PostAsync("portal/login", new FormUrlEncodedContent(new Dictionary<string, string> { { "rfc", txtRfc.Text }, { "password", txtPassword.Text } })).Result;
                    if (!login.IsSuccessStatusCode)
                    {
                        throw new InvalidOperationException(login.Content.ReadAsStringAsync().Result);
                    }
                    // Only a shown form saves the RFC, password and directory; a call on a hidden
                    // instance leaves the stored configuration as it was.
                    if (Visible)
                    {
                        _configurations = new LoginConfiguration { Rfc = txtRfc.Text, Password = txtPassword.Text, Directory = txtDirectory.Text };
                        _configurations.Save();
                    }

                    Directory = txtDirectory.Text;
                    System.IO.Directory.CreateDirectory(Directory);
                    var list = string.Format("portal/cfdi?tipo={0}&inicio={1:yyyy-MM-dd}&fin={2:yyyy-MM-dd}", _typeDocument, dtpFechaInicial.Value, dtpFechaFinal.Value);
                    var files = new List<string>();
                    // The answer holds one UUID per line; splitting on both CR and LF and dropping
                    // empty entries accepts either line ending, and an empty answer downloads
                    // nothing.
                    foreach (var uuid in portal.GetStringAsync(list).Result.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        // A file already there under the same UUID is overwritten.
                        var path = Path.Combine(Directory, uuid + ".xml");
                        File.WriteAllBytes(path, portal.GetByteArrayAsync("portal/cfdi/" + uuid).Result);
                        files.Add(path);
                    }

                    Documents = addManager.ConvertXMLToDocuments(files, null);
                }
                // An empty period ends with an error message and Cancel, though the downloaded XML
                // files stay in Directory.
                if (!Documents.Any())
                {
                    throw new InvalidOperationException(string.Format("No se encontraron comprobantes {0} en el periodo.", _typeDocument));
                }
                // Written only when documents exist; the name carries the type, e.g.
                // DocumentosSATEmitidos.xml for "Emitidos".
                Serializer.SerializeObjectToFile(Documents, addManager.GetTempDirectory() + "\\DocumentosSAT" + _typeDocument + ".xml");
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // GetBaseException reaches the innermost error of a blocked .Result call, so the
                // message shows the real cause instead of the wrapper's text.
                MessageBox.Show((ex as AggregateException)?.GetBaseException().Message ?? ex.Message, "Portal del SAT", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Needed because the static DialogResult does not close the form; a hidden instance is
            // left open.
            if (Visible)
            {
                Close();
            }
        }
    }
}
