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
    }
}
