using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   The layer members that compound layers, groups and their sublayers use: caption,
    ///   sublayers, copyrights, whole-layer drawing and the layer's part of the project file.
    /// </summary>
    public abstract partial class DRAROVEL_Layer
    {
        private string FCaption = "";

        /// <summary>Name shown to the user (the legend's text); empty until given.</summary>
        public string Caption { get { return FCaption; } set { FCaption = value ?? ""; } }

        /// <summary>
        ///   The layers a compound layer is made of (null for a simple layer).
        /// </summary>
        public TObjectList<DRAROVEL_LayerAbstract> SubLayers { get; protected internal set; }

        /// <summary>
        ///   Saved with the project (a layer made for the time of a run, as a geocoding result,
        ///   is not).
        /// </summary>
        public bool IsPersistent { get; set; } = true;

        /// <summary>Copyright notes of the layer's data; the base gives none.</summary>
        protected internal virtual string fget_FileCopyrights()
        {
            return "";
        }

        public string FileCopyrights { get { return fget_FileCopyrights(); } }

        /// <summary>
        ///   Reports progress to the viewer's hourglass; true when the user asked to stop.
        /// </summary>
        public bool HourglassShake()
        {
            return FViewer != null && FViewer.Ref != null && FViewer.Ref.HourglassShake();
        }

        /// <summary>
        ///   Draws the layer within the viewer's visible extent through Renderer; false when
        ///   nothing was drawn.
        /// </summary>
        public virtual bool Draw()
        {
            if ( FViewer == null || FViewer.Ref == null ) return false;
            return DrawEx( FViewer.Ref.VisibleExtent );
        }

        /// <summary>
        ///   Draws the selected items within _extent; the base holds no selection.
        /// </summary>
        public virtual bool DrawSelectedEx( DRAROVEL_Extent _extent )
        {
            return false;
        }

        /// <summary>
        ///   Recomputes the extent from the data; the base keeps its extent and projects it to
        ///   the viewer again.
        /// </summary>
        public virtual void RecalcExtent()
        {
            RecalcProjectedExtent();
        }

        /// <summary>
        ///   Reads the layer's options and parameters from the viewer's project file (nothing
        ///   without one).
        /// </summary>
        public virtual void ReadConfig()
        {
            if ( FViewer == null || FViewer.Ref == null ) return;
            DRAROVEL_ConfigAbstract cfg = FViewer.Ref.ProjectFile;
            if ( cfg == null ) return;
            ( cfg as DRAROVEL_Config )?.SetLayer( this );
            applyConfigOptions( cfg );
        }

        /// <summary>
        ///   Writes the layer's options and parameters to the viewer's project file (nothing
        ///   without one).
        /// </summary>
        public virtual void WriteConfig()
        {
            if ( FViewer == null || FViewer.Ref == null ) return;
            DRAROVEL_ConfigAbstract cfg = FViewer.Ref.ProjectFile;
            if ( cfg == null ) return;
            ( cfg as DRAROVEL_Config )?.SetLayer( this );
            storeConfigOptions( cfg );
        }
    }
}
