/*
 * Index document with an integer Id and a content type string.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Documents
{
    public interface IDocument
    {
        int Id { get; set; }
        string ContentType { get; set; }
    }
}
