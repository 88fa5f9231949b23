namespace LorlaRel.NDK
{
    /// <summary>
    ///   The shape editor a viewer holds while a shape is edited: the shape, the part and point
    ///   being edited, and how the renderers draw the edited lines, points and edge lengths.
    /// </summary>
    public interface IGIS_Editor
    {
        /// <summary>True while a shape is being edited.</summary>
        bool InEdit { get; }

        /// <summary>The shape being edited (a DRAROVEL_Shape), or null.</summary>
        object CurrentShape { get; }

        /// <summary>Part of the shape being edited.</summary>
        int Part { get; }

        /// <summary>Point of the part being edited (negative: none).</summary>
        int PointPos { get; }

        bool ShowEdgesLengths { get; }

        bool ShowPoints3D { get; }

        bool ShowPointsNumbers { get; }

        DRAROVEL_EditorEditingPointsStyle EditingPointsStyle { get; }

        DRAROVEL_EditorStyle EditingLinesStyle { get; }

        DRAROVEL_EditorEdgeLengthsStyle EditingEdgeLengthsStyle { get; }
        /// <summary>Whether the viewer is in edit mode and hands its mouse to the editor.</summary>
        bool ViewerEnabled { get; set; }
        /// <summary>Layer whose points the edited points snap to, or null.</summary>
        object SnapLayer { get; set; }
        bool ShowTracking { get; set; }
        bool ShowDraggingTrack { get; set; }
        /// <summary>What the pointer of the current edit is (mouse, touch, pen).</summary>
        DRAROVEL_PointerMode PointerMode { get; set; }
        /// <summary>A press at _pt starts an edit drag; _newShape: a click may start a new shape.</summary>
        void MouseBegin( System.Drawing.Point _pt, bool _newShape );
        void MouseMove( System.Drawing.Point _pt );
        void MouseEnd( System.Drawing.Point _pt );
    }
}
