using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using sdmsV2;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The import dialog (DocumentProcess) as a caller opens it, with LittleHelper's OCR chain
    /// behind the licence check.
    /// </summary>
    public class DocumentImportTests : IDisposable
    {
        private readonly TestDatabase _db = new TestDatabase(false);

        public DocumentImportTests()
        {
            _db.Seed();
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        public void Dispose()
        {
            GeneralSetup.UserVersion = smallDMSVersion.Community;
            _db.Dispose();
        }

        private string Scan(string p_Name, string p_Text)
        {
            string path = Path.Combine(_db.Folder, "import", p_Name);
            File.WriteAllBytes(path, OcrTests.TextImage(p_Text));
            return path;
        }

        private static DocumentProcess Process(List<string> p_Files)
        {
            DocumentProcess process = new DocumentProcess(p_Files);
            bool closed = false;
            process.FormClosed += (s, e) => closed = true;
            process.Show();
            Assert.True(Dialogs.WaitFor(() => closed, 120));
            return process;
        }

        [Fact]
        public void CommunityEditionBuildsDocumentsWithoutOcrAndListsMissingFiles()
        {
            string scan = Scan("Rechnung Mai.png", "Rechnung der Stadtwerke Nord");
            File.SetLastWriteTime(scan, new DateTime(2024, 5, 3, 10, 0, 0));
            string missing = Path.Combine(_db.Folder, "import", "fehlt.pdf");

            DocumentProcess process = Process(new List<string> { scan, missing });

            cDocument document = process.Data.Single();
            Assert.Equal(new object[] { "Rechnung Mai", "png", new DateTime(2024, 5, 3, 10, 0, 0), scan }, new object[] { document.Title, document.FileExtension, document.DateCreated, document.LocalPath });
            Assert.Equal(new object[] { -1, -1, string.Empty }, new object[] { document.AddressIdent, document.DocTypeIdent, document.Text });
            Assert.Equal(new[] { missing }, process.ErrorList);
        }

        [Fact]
        public void PaidEditionFindsAddressAndTypeInTheOcrText()
        {
            GeneralSetup.UserVersion = smallDMSVersion.Professional;
            string scan = Scan("scan1.png", "Rechnung der Stadtwerke Nord");

            Assert.Equal(new[] { "Autohaus Berg", "Stadtwerke Nord" }, LittleHelper.OcrAddressListLoad().Values.OrderBy(n => n));
            cDocument document = Process(new List<string> { scan }).Data.Single();

            Assert.Contains("Rechnung der Stadtwerke Nord", document.Text);
            Assert.Equal("Stadtwerke Nord", DataProvider.AddressObjectGet(document.AddressIdent).Name);
            Assert.Equal("Rechnung", DataProvider.DocumentTypesGet().Single(t => t.Ident == document.DocTypeIdent).Name);

            document.Save();

            Assert.True(File.Exists(Path.Combine(_db.Folder, "dms", "00000" + document.AddressIdent + "_Stadtwerke Nord", document.Ident + "_scan1.png")));
            Assert.Equal(new[] { document.Ident }, DataProvider.Search("stadtwerke", DateTime.MinValue, DateTime.MinValue, 0, 0, null).Select(d => d.Ident));
        }

        [Fact]
        public void OcrLeavesAddressAndTypeUnsetWhenNoNameIsInTheText()
        {
            GeneralSetup.UserVersion = smallDMSVersion.Professional;

            cDocument document = Process(new List<string> { Scan("scan2.png", "Kontoauszug Sparkasse") }).Data.Single();

            Assert.Contains("Kontoauszug", document.Text);
            Assert.Equal(new[] { -1, -1 }, new[] { document.AddressIdent, document.DocTypeIdent });
        }
    }
}
