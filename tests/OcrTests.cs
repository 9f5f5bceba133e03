/*
 * Tests run jOCR.Engine.GetTextByDocument on files made fresh for each test inside a unique temp
 * folder: a PNG drawn with GDI+, a PDF with a real text layer, and a PDF whose only content is
 * such a PNG. The constructor points the "temp" environment variable at a "temp" subfolder there
 * and sets the working directory so ./tessdata can be found. Dispose restores the variable and
 * deletes the folder. Because each test starts with an empty temp subfolder, the tests can assert
 * that no rendered pages are left behind.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// jOCR.Engine on files the tests make: an image, a PDF with text and a scanned PDF page.
    /// </summary>
    public class OcrTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "ocrtests_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured before the constructor overwrites the variable, so Dispose can put back the
        /// value the process started with.
        /// </summary>
        private readonly string _temp = Environment.GetEnvironmentVariable("temp");

        public OcrTests()
        {
            Directory.CreateDirectory(Path.Combine(_folder, "temp"));
            // Engine opens ./tessdata relative to the working directory, as the program does.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            // Files written under this variable land in _folder\temp, which two tests expect to be
            // empty after recognition.
            Environment.SetEnvironmentVariable("temp", Path.Combine(_folder, "temp"));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("temp", _temp);
            // Restoring first means a failed recursive delete still leaves the environment as it
            // was.
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Draws black 36-point text at (20, 60) on a white 1400×200 canvas and returns it as PNG
        /// bytes; the scanned-PDF test reuses these bytes as a page image.
        /// </summary>
        internal static byte[] TextImage(string p_text)
        {
            using (Bitmap bitmap = new Bitmap(1400, 200))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (Font font = new Font("DejaVu Sans", 36))
            using (MemoryStream stream = new MemoryStream())
            {
                graphics.Clear(Color.White);
                graphics.DrawString(p_text, font, Brushes.Black, 20, 60);
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Builds a one-page Letter PDF; the callback gets the builder as well as the page because
        /// fonts are registered on the builder. The file gets a random name inside _folder.
        /// </summary>
        private string Pdf(Action<PdfPageBuilder, PdfDocumentBuilder> p_fill)
        {
            PdfDocumentBuilder builder = new PdfDocumentBuilder();
            p_fill(builder.AddPage(PageSize.Letter), builder);
            string path = Path.Combine(_folder, Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllBytes(path, builder.Build());
            return path;
        }

        [Fact]
        public void ImageGivesItsGermanText()
        {
            string path = Path.Combine(_folder, "scan.png");
            File.WriteAllBytes(path, TextImage("Rechnung für Müller"));

            string text = new jOCR.Engine().GetTextByDocument(path);

            Assert.Contains("Rechnung für Müller", text);
            // Recognition leaves the input image in place.
            Assert.True(File.Exists(path));
        }

        [Fact]
        public void PdfWithTextGivesItsTextWithoutRendering()
        {
            string path = Pdf((page, builder) =>
            {
                var font = builder.AddStandard14Font(Standard14Font.Helvetica);
                page.AddText("Rechnung Nummer 4711", 12, new PdfPoint(50, 700), font);
                page.AddText("Betrag 99 Euro", 12, new PdfPoint(50, 680), font);
            });

            string text = new jOCR.Engine().GetTextByDocument(path);

            // PDF y grows upward, so 700 is the upper line; exact equality pins both the order and
            // a newline after every line.
            Assert.Equal("Rechnung Nummer 4711" + Environment.NewLine + "Betrag 99 Euro" + Environment.NewLine, text);
            // A PDF with a text layer must be read without writing any page images to temp.
            Assert.Empty(Directory.GetFiles(Path.Combine(_folder, "temp")));
        }

        [Fact]
        public void ScannedPdfIsRenderedRecognizedAndItsPagesDeleted()
        {
            byte[] png = TextImage("Mahnung für Schäfer");
            // The page has no text layer, only the image in a 570×80 point box, close to the
            // bitmap's 7:1 shape, so the text can come only from rendering and OCR.
            string path = Pdf((page, builder) => page.AddPng(png, new PdfRectangle(20, 600, 590, 680)));

            string text = new jOCR.Engine().GetTextByDocument(path);

            Assert.Contains("Mahnung für Schäfer", text);
            Assert.Empty(Directory.GetFiles(Path.Combine(_folder, "temp")));
        }

        [Fact]
        public void EmptyOrMissingPathGivesTheGermanMessagesAndAFailedRecognitionThrows()
        {
            jOCR.Engine engine = new jOCR.Engine();

            // Bad paths return German message strings instead of throwing.
            Assert.Equal("Dateipfad darf nicht leer sein!", engine.GetTextByDocument(string.Empty));
            Assert.Equal("Die angegebene Datei existiert nicht!", engine.GetTextByDocument(Path.Combine(_folder, "none.pdf")));

            // No tessdata folder beside the working directory.
            string path = Path.Combine(_folder, "scan.png");
            File.WriteAllBytes(path, TextImage("Rechnung"));
            // With _folder as the working directory there is no tessdata beside it; the next
            // test's constructor resets the directory.
            Directory.SetCurrentDirectory(_folder);
            Assert.Throws<Tesseract.TesseractException>(() => engine.GetTextByDocument(path));
        }
    }
}
