/*
 * Lets the user pick local XML invoices, converts the ones that still exist into documents through
 * ADDManager, and serializes them to a file in the temp directory for the page to reload. The
 * caller supplies the dialog's starting folder, the output file name and the document type. The
 * result carries that type, and it asks for a reload only when at least one existing file was
 * chosen.
 */
namespace IxreNex.WF.ExecuteProcess
{
    using SATScrapper.UserInterface;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using SyvaTec.Bitacora;
    using IxreNex.ADD;
    using IxreNex.ADD.Utilities;
    using IxreNex.WF.Entities;

    public abstract class AOpenFiles
    {
        /// <summary>
        /// Returns typeDocuments 0 and reloadPage false when the dialog is cancelled or anything
        /// throws; any exception is reported in a message box and goes no further.
        /// </summary>
        internal ExecuteProcessResult OpenSelectedFiles(string initialPath, string outputFileName, int typeDoc)
        {
            WaitForm waitForm= null;
            OpenFileDialog openFileDialog = null;
            var result = new ExecuteProcessResult()
            {
                typeDocuments = 0,
                reloadPage = false
            };
            try
            {
                List<string> filesPath = new List<string>();
                openFileDialog = new OpenFileDialog();
                openFileDialog.Multiselect = true;
                openFileDialog.Filter = "XML Files (*.xml)|*.xml";
                // A folder that does not exist leaves the dialog at its default location instead
                // of failing.
                if (Directory.Exists(initialPath))
                {
                    openFileDialog.InitialDirectory = initialPath;
                }

                string xmlVersion = Assembly.GetEntryAssembly().GetName().Version.ToString();
                BitacoraWriter.SetFileData("xmlversion", xmlVersion);

                var addManager = new ADDManager();
                addManager.DocumentsType = typeDoc;
                var tempDirectory = addManager.GetTempDirectory();

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    openFileDialog.FileNames.ToList().ForEach(delegate (string filename)
                    {
                        // Files that no longer exist are dropped, so the count that is shown,
                        // logged and used for the reload covers existing files only.
                        if (File.Exists(filename))
                        {
                            filesPath.Add(filename);
                        }
                    });
                    // The path is plain concatenation, so a temp directory "C:\Temp\" and a name
                    // "docs.xml" give "C:\Temp\docs.xml".
                    var fullPathFile = tempDirectory + outputFileName;
                    // The previous output is removed first, and a failed delete is ignored; when
                    // no file remains, the old output is still deleted and nothing new is written.
                    try
                    {
                        if (File.Exists(fullPathFile))
                        {
                            File.Delete(fullPathFile);
                        }
                    }
                    catch
                    {
                    }

                    waitForm = new WaitForm();
                    waitForm.lblTitle.Text = string.Format("Procesando {0} comprobantes desde ruta local", filesPath.Count);
                    waitForm.ShowProgress(filesPath.Count);
                    // DoEvents lets the wait form paint before the conversion runs on the UI
                    // thread.
                    Application.DoEvents();

                    BitacoraWriter.SetFileData("cfdilocal", filesPath.Count.ToString());
                    if (filesPath.Count > 0)
                    {
                        // The callback advances the wait form's progress bar, whose maximum was
                        // set to the file count.
                        var documents = new ADDManager().ConvertXMLToDocuments(filesPath, () => waitForm.Step());
                        Serializer.SerializeObjectToFile(documents, fullPathFile);
                    }

                    result.typeDocuments = typeDoc;
                    result.reloadPage = filesPath.Count > 0;
                }
            }
            catch (System.Exception)
            {
                MessageBox.Show("Ocurrio un error a leer los archivos seleccionados.");
            }
            finally
            {
                // Closes the wait form whether the conversion succeeded or threw; waitForm stays
                // null when the dialog was cancelled or the failure came earlier.
                if (waitForm != null)
                {
                    waitForm.Close();
                }
                openFileDialog?.Dispose();
            }
            return result;
        }
    }
}
