extern alias lib;
using System;
using System.Windows;

using lib::LorlaRel.RTL;
using lib::LorlaRel.NDK;

namespace LorlaRel.NDK.WPF
{
    /// <summary>
    ///   Class for handling paint exception.
    /// </summary>
    public class DRAROVEL_PaintExceptionRoutedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Set once by the constructor; read only through Exception.
        /// </summary>
        internal EGIS_PaintException oException ;

        /// <summary>
        ///   Create an instance.
        /// </summary>
        /// <param name="_event">
        ///   event
        /// </param>
        /// <param name="_exception">
        ///   exception itself
        /// </param>
        public DRAROVEL_PaintExceptionRoutedEventArgs(
            RoutedEvent _event,
            EGIS_PaintException _exception
            ) :  base(_event )
        {
            oException = _exception   ;
        }

        /// <summary>
        ///   Exception itself.
        /// </summary>
        public EGIS_PaintException Exception
        {
            get { return oException ;}
        }
    }

    /// <summary>
    ///   Class for handling busy state.
    /// </summary>
    public class DRAROVEL_BusyRoutedEventArgs: RoutedEventArgs
    {

        /// <summary>
        /// Progress values are copied as given; no ordering between position and end is enforced.
        /// </summary>
        internal long lPos ;
        internal long lEnd ;
        /// <summary>
        /// The only writable field, so a handler can ask the sender to abort the busy operation.
        /// </summary>
        internal bool bAbort ;

        /// <summary>
        ///   Create an instance.
        /// </summary>
        /// <param name="_event">
        ///   Event
        /// </param>
        /// <param name="_pos">
        ///   Current busy state position.
        /// </param>
        /// <param name="_end">
        ///   Busy state maximum value.
        /// </param>
        public DRAROVEL_BusyRoutedEventArgs(
            RoutedEvent _event,
            long        _pos ,
            long        _end
            ): base ( _event)
        {
            lPos   = _pos   ;
            lEnd   = _end   ;
            // This constructor always starts with Abort false.
            bAbort = false  ;
        }

        /// <summary>
        ///   Create an instance.
        /// </summary>
        /// <param name="_event">
        ///   Event
        /// </param>
        /// <param name="_pos">
        ///   Current busy state position.
        /// </param>
        /// <param name="_end">
        ///   Busy state maximum value.
        /// </param>
        /// <param name="_abort">
        ///   If abort is true then abort operation.
        /// </param>
        public DRAROVEL_BusyRoutedEventArgs(
            RoutedEvent _event,
            long        _pos ,
            long        _end ,
            bool        _abort
            ): base ( _event )
        {
            lPos   = _pos   ;
            lEnd   = _end   ;
            bAbort = _abort ;
        }

        /// <summary>
        ///   Current busy state position.
        /// </summary>
        public long Pos
        {
            get { return lPos ;}
        }

        /// <summary>
        ///   Busy state maximum value.
        /// </summary>
        public long EndPos
        {
            get { return lEnd ;}
        }

        /// <summary>
        ///   If abort is true then abort operation. In set method
        ///   true value will abort the operation.
        /// </summary>
        public bool Abort
        {
            get       { return bAbort;  }
            // Handlers set this to true to request an abort; the sender reads it back after
            // raising the event.
            set       { bAbort = value; }
        }
    }

    /// <summary>
    ///   Class for requesting help on error.
    /// </summary>
    public class DRAROVEL_HelpRoutedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Name passed to the constructor, exposed read-only through Name.
        /// </summary>
        internal string sName;

        /// <summary>
        ///   Create an instance.
        /// </summary>
        /// <param name="_event">
        ///   event
        /// </param>
        /// <param name="_name">
        ///   exception name
        /// </param>
        public DRAROVEL_HelpRoutedEventArgs(
            RoutedEvent _event,
            String _name
            ): base(_event)
        {
            sName   = _name   ;
        }

        /// <summary>
        ///   Exception name.
        /// </summary>
        public String Name
        {
            get{ return sName ; }
        }
    }


    /// <summary>
    ///   Class for layer changes.
    /// </summary>
    public class DRAROVEL_LayerRoutedEventArgs : RoutedEventArgs
    {

        /// <summary>
        /// Layer passed to the constructor, exposed read-only through Layer.
        /// </summary>
        internal DRAROVEL_Layer oLayer;

        /// <summary>
        ///   Create an instance.
        /// </summary>
        /// <param name="_event">
        ///   event
        /// </param>
        /// <param name="_layer">
        ///   layer
        /// </param>
        public DRAROVEL_LayerRoutedEventArgs(
            RoutedEvent _event ,
            DRAROVEL_Layer _layer
            ): base(_event)
        {
            oLayer   = _layer   ;
        }


        /// <summary>
        ///   Layer itself.
        /// </summary>
        public DRAROVEL_Layer Layer
        {
            get { return oLayer ; }
        }

    }

    /// <summary>
    ///   Class for group changes.
    /// </summary>
    public class DRAROVEL_HierarchyGroupRoutedEventArgs : RoutedEventArgs
    {

        /// <summary>
        /// Group passed to the constructor, exposed read-only through Group.
        /// </summary>
        internal IGIS_HierarchyGroup oGroup;

        /// <summary>
        ///   Create an instance.
        /// </summary>
        /// <param name="_event">
        ///   event
        /// </param>
        /// <param name="_group">
        ///   group
        /// </param>
        public DRAROVEL_HierarchyGroupRoutedEventArgs(
            RoutedEvent _event ,
            IGIS_HierarchyGroup _group
            ): base(_event)
        {
            oGroup   = _group   ;
        }


        /// <summary>
        ///   Group itself.
        /// </summary>
        public IGIS_HierarchyGroup Group
        {
            get { return oGroup ; }
        }

    }
    /// <summary>
    ///   Class for layout.
    /// </summary>
    public class DRAROVEL_TemplateProducerRoutedEventArgs : RoutedEventArgs
    {

        /// <summary>
        /// Token passed to the constructor, exposed read-only through Token.
        /// </summary>
        internal string sToken;

        /// <summary>
        ///   Create an instance.
        /// </summary>
        /// <param name="_event">
        ///   event
        /// </param>
        /// <param name="_token">
        ///   token
        /// </param>
        public DRAROVEL_TemplateProducerRoutedEventArgs(
            RoutedEvent _event ,
            String _token
            ): base(_event)
        {
            sToken   = _token   ;
        }


        /// <summary>
        ///   Token itself.
        /// </summary>
        public String Token
        {
            get { return sToken ; }
        }

    }


    /// <summary>
    ///   Class for snapping point for editor.
    /// </summary>
    public class DRAROVEL_EditorSnapPointRoutedEventArgs : RoutedEventArgs
    {

        internal DRAROVEL_Point3D oPtg;
        internal double       dPrec;
        /// <summary>
        /// Proj and Dist are writable so a handler can return its own snap result through these
        /// args; Ptg and Prec stay read-only.
        /// </summary>
        internal DRAROVEL_Point3D tpProj;
        internal double       dDist;

        /// <summary>
        ///   Create an instance.
        /// </summary>
        /// <param name="_event">
        ///   event
        /// </param>
        /// <param name="_ptg">
        ///   clicked point
        /// </param>
        /// <param name="_prec">
        ///   snap precision
        /// </param>
        /// <param name="_proj">
        ///   projected point
        /// </param>
        /// <param name="_dist">
        ///   distance to projected point
        /// </param>
        public DRAROVEL_EditorSnapPointRoutedEventArgs(
            RoutedEvent _event ,
            DRAROVEL_Point3D _ptg,
            double       _prec,
            DRAROVEL_Point3D _proj,
            double       _dist
            ): base(_event)
        {
            oPtg   = _ptg   ;
            dPrec = _prec   ;
            tpProj = _proj  ;
            dDist = _dist  ;
        }


        /// <summary>
        ///   Clicked point.
        /// </summary>
        public DRAROVEL_Point3D Ptg
        {
            get { return oPtg ; }
        }

        /// <summary>
        ///   Snap precision.
        /// </summary>
        public double Prec
        {
            get { return dPrec ; }
        }

        /// <summary>
        /// Projected point. Default if return value equals Ptg.
        /// </summary>
        public DRAROVEL_Point3D Proj
        {
            get { return tpProj ; }
            // Left equal to Ptg, this means the default projection.
            set { tpProj = value ; }
        }

        /// <summary>
        /// Distance to projected point. If return value equals -1 then
        /// value will be calculated using projected point.
        /// If equals to -2 projected point coincide with Ptg.
        /// </summary>
        public double Dist
        {
            get { return dDist ; }
            // -1 asks for the distance to be calculated from Proj; -2 means Proj coincides with
            // Ptg.
            set { dDist = value ; }
        }



    }
}
