/*
 * Reads the text of a document. For a PDF it first pulls the embedded text layer with iTextSharp.
 * Only when that yields nothing does it render the pages to TIFF files in the temp folder with
 * Ghostscript and run German Tesseract OCR over them. Any other file goes straight to Tesseract.
 * The two private helpers catch their own exceptions and report failure as null (rendering) or an
 * empty string (text extraction), which GetTextByDocument turns into a message or the OCR path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Security;
using System.Drawing;
using System.IO;
using System.IO.IsolatedStorage;
using GhostscriptSharp;
using GhostscriptSharp.Settings;
using Tesseract;
using iTextSharp.text.pdf.parser;
using iTextSharp.text.pdf;

namespace jOCR
{
    /// <summary>
    /// Returns recognized text, or a German message for invalid input; a failed recognition throws.
    /// </summary>
    public class Engine
    {
        public string GetTextByDocument(string p_imagePath)
        {
            List<string> imageList = new List<string>();

            if (string.IsNullOrEmpty(p_imagePath))
                return "Dateipfad darf nicht leer sein!";

            if (!File.Exists(p_imagePath))
                return "Die angegebene Datei existiert nicht!";


            string extension = Path.GetExtension(p_imagePath);

            bool isPdf = false;

            string resultText = string.Empty;

            // Upper-casing makes the check case-insensitive, so "scan.Pdf" also counts as a PDF.
            if (extension.ToUpper() == ".PDF")
            {
                resultText = ExtractTextFromPDF(p_imagePath);
                // An empty result covers both a PDF without a text layer and a PDF that could not
                // be read; both fall through to OCR. Text made only of whitespace is not empty and
                // is returned as is.
                if (string.IsNullOrEmpty(resultText))
                {
                    imageList = ConvertPDFToImage(p_imagePath);
                    isPdf = true;
                }

            }
            else imageList.Add(p_imagePath);


            // Null comes only from the rendering helper's catch block.
            if (imageList == null)
                return "Konvertierung von PDF in Image-Datei war nicht erfolgreich!";


            if (string.IsNullOrEmpty(resultText))
            {
                try
                {
                    // The "deu" language data is looked up in a tessdata folder relative to the
                    // current working directory.
                    using (TesseractEngine tesseractEngine = new TesseractEngine("./tessdata", "deu", EngineMode.Default))
                    {

                        foreach (string imageFile in imageList)
                        {
                            using (Pix img = Pix.LoadFromFile(imageFile))
                            {
                                // Page texts are appended in list order with no separator.
                                using (Page page = tesseractEngine.Process(img))
                                    resultText += page.GetText();
                            }

                        }
                    }
                }
                finally
                {
                    // Only images this method rendered from a PDF are deleted, also when the
                    // recognition failed; a caller's own image file is never removed.
                    if (isPdf)
                    {
                        foreach (var file in imageList)
                            File.Delete(file);
                    }
                }


            }


            return resultText;


        }


        private List<string> ConvertPDFToImage(string p_imagePath)
        {
            try
            {
                string outputFile = string.Empty;


                string guid = Guid.NewGuid().ToString();
                // Ghostscript replaces %03d with the page number, giving e.g. guid_001.tiff,
                // guid_002.tiff.
                outputFile = Path.Combine(Environment.GetEnvironmentVariable("temp"), guid + "_%03d.tiff");

                GhostscriptWrapper.GenerateOutput(p_imagePath, outputFile, new GhostscriptSettings
                {
                    Device = GhostscriptDevices.tiff32nc,
                    Page = new GhostscriptPages
                    {
                        Start = 1,
                        End = 999,
                        AllPages = true
                    },
                    Resolution = new Size(200, 200),
                    Size =
                     new GhostscriptPageSize
                     {
                         Native = GhostscriptPageSizes.letter
                     },

                });

                // The fresh GUID prefix keeps files from other runs out of the result.
                string[] fileNames = Directory.GetFiles(Environment.GetEnvironmentVariable("temp"), guid + "*.*");


                return fileNames.ToList();
            }
            catch
            {
                return null;
            }


        }


        private string ExtractTextFromPDF(string p_documentPath)
        {
            try
            {
                PdfReader reader = new PdfReader(p_documentPath);
                string text = string.Empty;
                // iTextSharp numbers pages from 1.
                for (int page = 1; page <= reader.NumberOfPages; page++)
                {
                    // A new strategy per page keeps one page's collected text from being repeated
                    // on later pages.
                    ITextExtractionStrategy strategy = new LocationTextExtractionStrategy();
                    text += PdfTextExtractor.GetTextFromPage(reader, page, strategy);
                }
                reader.Close();

                return text;
            }
            catch
            {

                return string.Empty;
            }

        }

    }
}
