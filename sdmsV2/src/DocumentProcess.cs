/*
 * Loads a batch of document files into cDocument objects while a small progress window shows which
 * file is being handled. On Load, versions other than Community first fetch the OCR address and
 * document type lists on background tasks. Each path is then processed in turn on a worker task,
 * so the form stays responsive. ProcessDocument reads the two OCR dictionaries that the Load
 * handler fills, so those lists must be in place before any document is processed. When every path
 * has been handled, the form closes itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Threading.Tasks;
using MetroFramework.Forms;


namespace sdmsV2
{
    public partial class DocumentProcess : MetroForm
    {
        /// <summary>
        /// Each path in DocumentList ends up in exactly one of Data (a parsed document) or
        /// ErrorList (the raw path that failed).
        /// </summary>
        public List<cDocument> Data = new List<cDocument>();
        public List<string> DocumentList = null;
        public List<string> ErrorList = new List<string>();
        /// <summary>
        /// Stay empty for the Community version, because the Load handler only replaces them in
        /// other versions.
        /// </summary>
        Dictionary<int, string> ocrAddress = new Dictionary<int, string>();
        Dictionary<int, string> ocrDocType = new Dictionary<int, string>();

        public DocumentProcess(List<string> p_Documents)
        {
            InitializeComponent();
            DocumentList = p_Documents;
        }

        /// <summary>
        /// Paths are handled one at a time, because each await finishes before the loop moves on.
        /// The counter is raised before a document is processed, so with 5 paths the label shows
        /// 0/5, then 1/5 while the first file runs, and ends at 5/5.
        /// </summary>
        private async void DocumentProcess_Load(object sender, EventArgs e)
        {
            // Wir wollen keine Fehler bei der Community Version.
            if (GeneralSetup.UserVersion != smallDMSVersion.Community)
            {
                // Beim ersten laden der Dokumente werden die OCR Listen der Firmenadressen und Dokumentarten geladen.
                ocrAddress = await Task.Run(() => { return LittleHelper.OcrAddressListLoad(); });
                ocrDocType = await Task.Run(() => { return LittleHelper.OcrDocumentTypeListLoad(); });
            }

            int DocCount = 0;
            lbCount.Text = string.Format("{0}/{1}", DocCount, DocumentList.Count);
            foreach (string currentDocPath in DocumentList)
            {
                DocCount++;
                lbCount.Text = string.Format("{0}/{1}", DocCount, DocumentList.Count);
                lbFileName.Text = currentDocPath;
                //DocumentLoad
                cDocument document = await Task.Run(() => { return ProcessDocument(currentDocPath); });
                // A null result, from a missing file or any exception inside ProcessDocument,
                // records the path in ErrorList instead.
                if (document != null) Data.Add(document);
                else ErrorList.Add(currentDocPath);
            }

            // Reached only after every path is in Data or ErrorList.
            Close();
        }

        /// <summary>
        /// Runs on a worker thread and never throws: a file that does not exist or a failure in any
        /// step yields null.
        /// </summary>
        private cDocument ProcessDocument(string p_DocPath)
        {
            try
            {
                if (File.Exists(p_DocPath) == false) return null;
                cDocument Doc = new cDocument(p_DocPath);

                // Wir wollen keine Fehler bei der Community Version.
                if (GeneralSetup.UserVersion != smallDMSVersion.Community)
                {
                    // Zuordnung Aussteller-Ident, Dokumentart-Ident und den Volltext mittels OCR.
                    Doc = LittleHelper.ProcessOcr(Doc, ocrAddress, ocrDocType);
                }
                else
                {
                    // Standardwerte bei der Community Version.
                    Doc.AddressIdent = -1;
                    Doc.DocTypeIdent = -1;
                    Doc.Text = String.Empty;
                }

                #region "WIN-Befehle - LittleHelper"
                // DateCreated takes the file's last write time, not its creation time.
                Doc.DateCreated = new FileInfo(p_DocPath).LastWriteTime;

                Doc.FileExtension = LittleHelper.FileExtensionGet(p_DocPath);
                // Takes the text after the last directory separator and removes the trailing ".ext",
                // e.g. "C:\a\Bill.pdf" with extension "pdf" gives "Bill".
                Doc.Title = Path.ChangeExtension(
                    p_DocPath.Substring(p_DocPath.LastIndexOf(Path.DirectorySeparatorChar) + 1,
                    p_DocPath.Length - (p_DocPath.LastIndexOf(Path.DirectorySeparatorChar) + 1)), null);
                #endregion

                return Doc;
            }
            catch
            {
                return null;
            }
        }
    }
}
