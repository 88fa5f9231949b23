using System;

namespace LorlaRel.NDK
{
    public abstract partial class DRAROVEL_Viewer_Abstract
    {
        /// <summary>Raised when a layer was added (Add).</summary>
        public event DRAROVEL_LayerEvent LayerAddEvent;

        /// <summary>Raised before a layer is deleted (Delete).</summary>
        public event DRAROVEL_LayerEvent LayerDeleteEvent;

        /// <summary>Raised when drawing a layer failed (NotifyPaintException).</summary>
        public event DRAROVEL_PaintExceptionEvent PaintExceptionEvent;

        /// <summary>Raised after a project or layer file was opened.</summary>
        public event EventHandler ProjectOpenEvent;

        /// <summary>Raised after the project was closed.</summary>
        public event EventHandler ProjectCloseEvent;

        /// <summary>Asks for a password of a protected source.</summary>
        public event DRAROVEL_TemplateProducerEvent PasswordEvent;

        /// <summary>The editor snapped a point.</summary>
        public event DRAROVEL_EditorSnapPointEvent EditorSnapPointEvent;

        /// <summary>The editor changed a point.</summary>
        public event DRAROVEL_EditorPointChangeEvent EditorPointChangeEvent;

        /// <summary>The editor moved a point.</summary>
        public event DRAROVEL_EditorPointMoveEvent EditorPointMoveEvent;

        /// <summary>The control hosting this engine (same as ViewerParent).</summary>
        public IGIS_ViewerParent Parent { get { return FParent; } }
    }
}
