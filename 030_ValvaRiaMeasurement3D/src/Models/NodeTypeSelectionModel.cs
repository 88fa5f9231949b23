/*
 * Holds the chosen node and connection types, a flag to update the node key, and the old and new
 * keys.
 */
namespace ValvaRia.Measurement3D.Models
{
    public class NodeTypeSelectionModel
    {
        public string SelectedNodeType { get; set; }
        public string SelectedConnectionType { get; set; }
        public bool UpdateNodeKey { get; set; }
        public string NewNodeKey { get; set; }
        public string OldNodeKey { get; set; }
    }
}
