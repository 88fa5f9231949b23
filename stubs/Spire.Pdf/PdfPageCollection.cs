// Stand-in for Spire.Pdf: the page collection of a loaded document, as far as 003 uses it.
namespace Spire.Pdf
{
    public class PdfPageCollection
    {
        internal PdfPageCollection(int count)
        {
            Count = count;
        }

        public int Count { get; }
    }
}
