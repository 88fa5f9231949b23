namespace LorlaRel.NDK
{
    /// <summary>
    ///   The shape editor of a viewer as the renderers see it: the shape, part and point being
    ///   edited (none until a shape is put in edit), what is shown of it and the styles it is
    ///   drawn in.
    /// </summary>
    public class DRAROVEL_Editor : IGIS_Editor
    {
        /// <summary>The shape being edited (none: not in edit).</summary>
        public object CurrentShape { get; set; }

        public bool InEdit { get { return CurrentShape != null; } }

        public int Part { get; set; }

        public int PointPos { get; set; } = -1;

        public bool ShowEdgesLengths { get; set; }

        public bool ShowPoints3D { get; set; }

        public bool ShowPointsNumbers { get; set; }

        public DRAROVEL_EditorEditingPointsStyle EditingPointsStyle { get; } = new DRAROVEL_EditorEditingPointsStyle();

        public DRAROVEL_EditorStyle EditingLinesStyle { get; } = new DRAROVEL_EditorStyle();

        public DRAROVEL_EditorEdgeLengthsStyle EditingEdgeLengthsStyle { get; } = new DRAROVEL_EditorEdgeLengthsStyle();

        public bool ViewerEnabled { get; set; }

        public object SnapLayer { get; set; }

        public bool ShowTracking { get; set; }

        public bool ShowDraggingTrack { get; set; }

        public DRAROVEL_PointerMode PointerMode { get; set; }

        /// <summary>True between MouseBegin and MouseEnd.</summary>
        public bool Dragging { get; private set; }

        /// <summary>Screen points where the edit drag started and where it is now.</summary>
        public System.Drawing.Point DragStart { get; private set; }
        public System.Drawing.Point DragPoint { get; private set; }

        public void MouseBegin( System.Drawing.Point _pt, bool _newShape )
        {
            if ( !ViewerEnabled ) return;
            Dragging = true;
            DragStart = _pt;
            DragPoint = _pt;
        }

        public void MouseMove( System.Drawing.Point _pt )
        {
            if ( Dragging ) DragPoint = _pt;
        }

        public void MouseEnd( System.Drawing.Point _pt )
        {
            if ( !Dragging ) return;
            DragPoint = _pt;
            Dragging = false;
        }
    }
}
