// Stand-in for iTextSharp's text extraction: PdfPig reads the words of a page and the strategy
// puts them together as text.
using System.Linq;
using System.Text;
using UglyToad.PdfPig.Content;
using iTextSharp.text.pdf;

namespace iTextSharp.text.pdf.parser
{
    public interface ITextExtractionStrategy
    {
        void RenderPage(Page p_page);
        string GetResultantText();
    }

    /// <summary>
    /// Orders the words of a page by their place on it: lines from top to bottom, words from
    /// left to right.
    /// </summary>
    public class LocationTextExtractionStrategy : ITextExtractionStrategy
    {
        private readonly StringBuilder _text = new StringBuilder();

        public void RenderPage(Page p_page)
        {
            var lines = p_page.GetWords()
                .GroupBy(w => System.Math.Round(w.BoundingBox.Bottom))
                .OrderByDescending(g => g.Key);
            foreach (var line in lines)
                _text.AppendLine(string.Join(" ", line.OrderBy(w => w.BoundingBox.Left).Select(w => w.Text)));
        }

        public string GetResultantText()
        {
            return _text.ToString();
        }
    }

    public static class PdfTextExtractor
    {
        public static string GetTextFromPage(PdfReader p_reader, int p_pageNumber, ITextExtractionStrategy p_strategy)
        {
            p_strategy.RenderPage(p_reader.Document.GetPage(p_pageNumber));
            return p_strategy.GetResultantText();
        }
    }
}
