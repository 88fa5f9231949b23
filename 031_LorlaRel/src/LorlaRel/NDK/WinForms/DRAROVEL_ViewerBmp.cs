using System.Drawing;
using LorlaRel.NDK;
using LorlaRel.RTL;
using LorlaRel.NDK.WinForms;
namespace LorlaRel.NDK.WinForms {
    /// <summary>
    /// DRAROVEL_ViewerBmp control.
    /// </summary>
    public class DRAROVEL_ViewerBmp : LorlaRel.NDK.Common.DRAROVEL_ViewerBmp
    {
        /// <summary>
        /// Constructor. <br/>
        /// Use to create a new instance.
        /// </summary>
        public DRAROVEL_ViewerBmp()
            : base()
        {
            bool Internal_Init = false; 
            if ( !Internal_Init ) { Internal_Init = true; Internal.gSk.t6mT(); };
        }

        /// <summary>
        /// Constructor. <br/>
        /// Use to create a new instance.
        /// </summary>
        /// <param name="_width">bitmap width</param>
        /// <param name="_height">bitmap height</param>
        public DRAROVEL_ViewerBmp( int _width, int _height )
            : base(_width,_height)
        {
            bool Internal_Init = false; 
            if ( !Internal_Init ) { Internal_Init = true; Internal.gSk.t6mT(); };
        }

        /// <summary>
        /// Constructor. <br/>
        /// Use to create a new instance.
        /// </summary>
        /// <param name="_width">bitmap width</param>
        /// <param name="_height">bitmap height</param>
        /// <param name="_renderer">renderer to be used</param>
        public DRAROVEL_ViewerBmp( int _width, int _height, DRAROVEL_RendererAbstract _renderer )
            : base(_width,_height, _renderer)
        {
            bool Internal_Init = false; 
            if ( !Internal_Init ) { Internal_Init = true; Internal.gSk.t6mT(); };
        }

        /// <summary>
        /// Constructor. <br/>
        /// Use to create a new instance.
        /// </summary>
        /// <param name="_bitmap">existing Bitmap to be used</param>
        public DRAROVEL_ViewerBmp( System.Drawing.Bitmap _bitmap )
            : base(_bitmap)
        {
            bool Internal_Init = false; 
            if ( !Internal_Init ) { Internal_Init = true; Internal.gSk.t6mT(); };
        }

        /// <summary>
        /// Constructor. <br/>
        /// Use to create a new instance.
        /// </summary>
        /// <param name="_bitmap">existing Bitmap to be used</param>
        /// <param name="_renderer">renderer to be used</param>
        public DRAROVEL_ViewerBmp( System.Drawing.Bitmap _bitmap, DRAROVEL_RendererAbstract _renderer )
            : base(_bitmap, _renderer)
        {
            bool Internal_Init = false; 
            if ( !Internal_Init ) { Internal_Init = true; Internal.gSk.t6mT(); };
        }
    }
}
