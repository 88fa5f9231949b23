/*
 * Viewport operations for rebuilding entities, counting triangles and exporting through two
 * callbacks that each take a filename.
 */
namespace TORLATIX.LaserScan.Reporting
{
    public interface IExportViewport
    {
        void RegenerateEntities();
        int GetNumOfTriangles();
        void ExportObjCallback(string filename);
        void ExportAutodeskCallback(string filename);
    }
}
