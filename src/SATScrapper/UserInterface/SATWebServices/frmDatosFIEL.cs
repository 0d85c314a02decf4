/*
 * Builds a FIEL dialog with FormLayout. Accepting reads the chosen .cer and .key files as base64
 * and falls back to the stored FIEL's content for any box left empty. The FIEL is saved through
 * Manager, and the dialog closes with OK only when that save succeeds.
 */
namespace SATScrapper.UserInterface.SATWebServices
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using IxreNex.SATWebServices;
    using IxreNex.SATWebServices.Entities;

    /// <summary>
    ///     The FIEL of an RFC: its .cer and .key files and its password. Accepting stores it; a stored
    ///     FIEL keeps its files when none are chosen again.
    /// </summary>
    public class frmDatosFIEL : Form
    {
        public TextBox txtRFC;
        public TextBox txtCertificate;
        public TextBox txtKey;
        public TextBox txtPassword;

        /// <summary>
        /// The FIEL given at opening or through UpdateFielInfo. It serves as the fallback only
        /// while the RFC box still holds its Id.
        /// </summary>
        private FielData _fiel;

        public frmDatosFIEL(FielData fiel)
        {
            txtRFC = FormLayout.AddRow(this, "RFC", new TextBox());
            txtCertificate = FormLayout.AddRow(this, "Certificado (.cer)", new TextBox());
            txtKey = FormLayout.AddRow(this, "Llave privada (.key)", new TextBox());
            txtPassword = FormLayout.AddRow(this, "Contraseña", new TextBox { UseSystemPasswordChar = true });
            FormLayout.AddButtons(this, "Datos de la FIEL", btnAceptar_Click);
            if (fiel != null)
            {
                UpdateFielInfo(fiel);
            }
        }

        /// <summary>
        /// Only the RFC is shown, and the file boxes stay empty, so the stored files are kept
        /// unless new ones are chosen.
        /// </summary>
        public void UpdateFielInfo(FielData fiel)
        {
            _fiel = fiel;
            txtRFC.Text = fiel.Id;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // For example, " abc010101xyz " becomes "ABC010101XYZ".
            var rfc = txtRFC.Text.Trim().ToUpperInvariant();
            // When the RFC was changed, the fallback is whatever FIEL is stored for the new RFC,
            // which may be none.
            var stored = _fiel != null && _fiel.Id == rfc ? _fiel : Manager.Instance.GetDataFiel(rfc);
            try
            {
                var fiel = new FielData
                {
                    Id = rfc,
                    CertificateB64 = txtCertificate.Text.Length > 0 ? Convert.ToBase64String(File.ReadAllBytes(txtCertificate.Text)) : stored?.CertificateB64,
                    KeyB64 = txtKey.Text.Length > 0 ? Convert.ToBase64String(File.ReadAllBytes(txtKey.Text)) : stored?.KeyB64
                };
                // A new FIEL with no stored fallback needs both files chosen.
                if (rfc.Length == 0 || fiel.CertificateB64 == null || fiel.KeyB64 == null)
                {
                    throw new InvalidOperationException("Escriba el RFC y elija el certificado y la llave privada de la FIEL.");
                }
                // When the save fails, Manager raises its error event and the dialog stays open.
                if (Manager.Instance.SaveDataFiel(fiel))
                {
                    txtRFC.Text = rfc;
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex) when (ex is IOException || ex is InvalidOperationException || ex is UnauthorizedAccessException)
            {
                // File errors, missing data and denied access are shown as a warning, and the
                // dialog stays open.
                MessageBox.Show(ex.Message, "FIEL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
