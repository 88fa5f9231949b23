/*
 * Three nullable direction flags describing an insertion and its parent.
 */
namespace ValvaRia.Measurement3D.Models
{
    public class InsertionModel
    {
        public bool? IsForward;
        public bool? IsFromDownStreamNode;
        public bool? IsParentFromDownStreamNode;
    }
}
