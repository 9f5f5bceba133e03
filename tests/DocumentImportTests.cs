/*
 * Clicks the main window's new-document button on a seeded local database and checks what the
 * import put into the archive. Scan writes an image of the given text into the import folder, so
 * OCR has something to read, and NewDocumentClick shows the main window, clicks the button and
 * disposes the window afterwards. Each test gets its own database and a dialog answerer that
 * answers message boxes with OK. Dispose puts the edition back to Community before closing the
 * remaining forms and dropping the database.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using sdmsV2;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main window's "Neues Dokument" tile on a profile: the import folder goes through
    /// DocumentProcess, LittleHelper's OCR chain behind the licence check, and into the archive.
    /// </summary>
    public class DocumentImportTests : IDisposable
    {
        private readonly TestDatabase _db = new TestDatabase(false);
        private readonly Dialogs _dialogs = new Dialogs { Answer = DialogResult.OK };

        public DocumentImportTests()
        {
            _db.Seed();
            // Relative paths used by the program then resolve from the tests' output folder.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        public void Dispose()
        {
            GeneralSetup.UserVersion = smallDMSVersion.Community;
            _dialogs.Dispose();
            _db.Dispose();
        }

        private string Scan(string p_Name, string p_Text)
        {
            string path = Path.Combine(_db.Folder, "import", p_Name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, OcrTests.TextImage(p_Text));
            return path;
        }

        private void NewDocumentClick()
        {
            using (frmMainWindow window = new frmMainWindow())
            {
                window.Show();
                // The checks run straight after this call, so the import, including any form it
                // shows, has finished by the time the click returns.
                FormDriver.Field<Button>(window, "pbNewDocument").PerformClick();
            }
        }

        [Fact]
        public void CommunityEditionCopiesTheImportFolderIntoTheArchive()
        {
            string scan = Scan("Rechnung Mai.png", "Rechnung der Stadtwerke Nord");
            File.SetLastWriteTime(scan, new DateTime(2024, 5, 3, 10, 0, 0));
            _db.NewFile("Notiz.txt", "Zählerstand");
            // The file in a subfolder is not imported, because this profile does not include
            // subfolders.
            Scan(Path.Combine("2024", "alt.png"), "Unterordner");

            NewDocumentClick();

            // Documents without an address are listed under address ident -1.
            cDocument[] documents = DataProvider.DocumentsGet(-1).OrderBy(d => d.Title).ToArray();
            Assert.Equal(new[] { "Notiz", "Rechnung Mai" }, documents.Select(d => d.Title));
            // Without OCR the image keeps its extension, takes its last write time as its date,
            // and gets type -1 and an empty text.
            Assert.Equal(new object[] { "png", new DateTime(2024, 5, 3, 10, 0, 0), -1, string.Empty }, new object[] { documents[1].FileExtension, documents[1].DateCreated, documents[1].DocTypeIdent, documents[1].Text });
            // The address ident is padded to six characters with zeros, so -1 becomes "0000-1";
            // with no address name after the underscore, the folder is "0000-1_".
            Assert.Equal("Zählerstand", File.ReadAllText(Path.Combine(_db.Folder, "dms", "0000-1_", documents[0].Ident + "_Notiz.txt")));
            Assert.True(File.Exists(Path.Combine(_db.Folder, "dms", "0000-1_", documents[1].Ident + "_Rechnung Mai.png")));
            // The Community run copies, so the scan stays in the import folder.
            Assert.True(File.Exists(scan));
            Assert.Empty(_dialogs.Messages);
        }

        [Fact]
        public void PaidEditionFilesTheOcrDocumentUnderItsAddressAndNamesTheFailedFile()
        {
            // The Professional edition turns on the OCR chain; subfolders are included so the
            // second scan is queued as well.
            GeneralSetup.UserVersion = smallDMSVersion.Professional;
            _db.Profile.IncludeSubfolder = 1;
            Scan("scan1.png", "Rechnung der Stadtwerke Nord");
            Scan(Path.Combine("2024", "scan2.png"), "Rechnung der Stadtwerke Nord");
            string failed = null;
            // The file that is not read first is removed while the first one is recognised.
            _dialogs.On<DocumentProcess>(p =>
            {
                // DocumentList holds the queued files in order, and the label naming the first
                // file shows that work on it has started.
                Dialogs.WaitFor(() => FormDriver.Field<Label>(p, "lbFileName").Text == p.DocumentList[0]);
                failed = p.DocumentList[1];
                File.Delete(failed);
            });

            NewDocumentClick();

            // The recognised text makes the document findable and lets the import pick its address
            // and its document type.
            cDocument document = DataProvider.Search("stadtwerke", DateTime.MinValue, DateTime.MinValue, 0, 0, null).Single();
            Assert.Contains("Rechnung der Stadtwerke Nord", document.Text);
            Assert.Equal("Stadtwerke Nord", DataProvider.AddressObjectGet(document.AddressIdent).Name);
            Assert.Equal("Rechnung", DataProvider.DocumentTypesGet().Single(t => t.Ident == document.DocTypeIdent).Name);
            Assert.True(File.Exists(Path.Combine(_db.Folder, "dms", "00000" + document.AddressIdent + "_Stadtwerke Nord", document.Ident + "_" + document.Title + ".png")));
            // The only message box names the file that was deleted before it could be read.
            Assert.Equal(new[] { "Import: Folgende Dateien konnten nicht importiert werden:" + Environment.NewLine + failed }, _dialogs.Messages);
        }
    }
}
