// Stand-in for iTextSharp's PdfReader: opens a PDF with PdfPig and tells its page count.
using System.IO;
using UglyToad.PdfPig;

namespace iTextSharp.text.pdf
{
    public class PdfReader
    {
        internal PdfDocument Document { get; }

        public PdfReader(string p_filename)
        {
            // The bytes are read first, so the file is not held open while the reader lives.
            Document = PdfDocument.Open(File.ReadAllBytes(p_filename));
        }

        public int NumberOfPages
        {
            get { return Document.NumberOfPages; }
        }

        /// <summary>
        /// Lets go of the document that PdfPig holds.
        /// </summary>
        public void Close()
        {
            Document.Dispose();
        }
    }
}
