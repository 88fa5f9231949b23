/*
 * Wraps a platform tree view created through the context and exposes its root node, its selected
 * node, and its click and selection-change events. Creation happens in doCreate, which the base
 * constructor calls. There the platform "Tree" object is created, and CreateRoot asks it to make
 * the root node and links that node back to this control through oTreeControl. The platform object
 * supplies the nodes. This class keeps no node state and reads Root and Selected from the platform
 * on each access.
 */
namespace LorlaRel.NDK.PVL
{
    using System;

    public class DRAROVEL_PvlTree : DRAROVEL_PvlControl, IGIS_PvlTree
    {
        protected internal override void doCreate(DRAROVEL_PvlContext _context)
        {
            oPlatform = _context.oPlatform.CreateObject(this, "Tree");
            // Must follow the assignment of oPlatform, since CreateRoot goes through
            // PlatformControl. It runs before the control is added to the context's oList and
            // before initControl.
            CreateRoot();
        }

        /// <summary>
        /// Hides the base version, so base-class forwarders such as Width still see the same object
        /// as IGIS_PvlControl.
        /// </summary>
        internal new virtual IGIS_PvlTree getPlatformControl()
        {
            IGIS_PvlTree result = (IGIS_PvlTree)((IGIS_PvlTree)oPlatform);
            return result;
        }

        internal new virtual IGIS_PvlTree PlatformControl
        {
            get
            {
                return getPlatformControl();
            }
        }

        /// <summary>
        /// Read from the platform on every call. This class offers no setter, and CreateRoot is its
        /// only way to make a root.
        /// </summary>
        protected internal DRAROVEL_PvlTreeNode fget_Root()
        {
            DRAROVEL_PvlTreeNode result = PlatformControl.fget_Root();
            return result;
        }

        DRAROVEL_PvlTreeNode IGIS_PvlTree.fget_Root()
        {
            return this.fget_Root();
        }

        protected internal DRAROVEL_PvlTreeNode fget_Selected()
        {
            DRAROVEL_PvlTreeNode result = PlatformControl.fget_Selected();
            return result;
        }

        DRAROVEL_PvlTreeNode IGIS_PvlTree.fget_Selected()
        {
            return this.fget_Selected();
        }

        protected internal void fset_Selected(DRAROVEL_PvlTreeNode _value)
        {
            // Passes the node straight to the platform object; this method does not check that the
            // node belongs to this tree.
            PlatformControl.fset_Selected(_value);
        }

        void IGIS_PvlTree.fset_Selected(DRAROVEL_PvlTreeNode _value)
        {
            this.fset_Selected(_value);
        }

        protected internal DRAROVEL_PvlEvent fget_OnClick()
        {
            DRAROVEL_PvlEvent result = PlatformControl.fget_OnClick();
            return result;
        }

        DRAROVEL_PvlEvent IGIS_PvlTree.fget_OnClick()
        {
            return this.fget_OnClick();
        }

        protected internal void fset_OnClick(DRAROVEL_PvlEvent _value)
        {
            // Like OnSelectChange below, the handler goes to the platform object and no copy is
            // kept here.
            PlatformControl.fset_OnClick(_value);
        }

        void IGIS_PvlTree.fset_OnClick(DRAROVEL_PvlEvent _value)
        {
            this.fset_OnClick(_value);
        }

        protected internal DRAROVEL_PvlEvent fget_OnSelectChange()
        {
            DRAROVEL_PvlEvent result = PlatformControl.fget_OnSelectChange();
            return result;
        }

        DRAROVEL_PvlEvent IGIS_PvlTree.fget_OnSelectChange()
        {
            return this.fget_OnSelectChange();
        }

        protected internal void fset_OnSelectChange(DRAROVEL_PvlEvent _value)
        {
            PlatformControl.fset_OnSelectChange(_value);
        }

        void IGIS_PvlTree.fset_OnSelectChange(DRAROVEL_PvlEvent _value)
        {
            this.fset_OnSelectChange(_value);
        }

        //--------------------------------------------------------------------------
        public void CreateRoot()
        {
            DRAROVEL_PvlTree self = (DRAROVEL_PvlTree)this;

            // Asks the platform object to build the root, then reads the root back through Root to
            // set oTreeControl, so the node refers to this control. Being public, CreateRoot can
            // be called again; it repeats both steps on whatever root the platform returns.
            PlatformControl.CreateRoot();
            self.Root.oTreeControl = this;
        }
        /// <summary>
        /// Read-only, and every access goes through fget_Root to the platform object.
        /// </summary>
        public DRAROVEL_PvlTreeNode Root
        {
            get
            {
                return fget_Root();
            }
        }
        public DRAROVEL_PvlTreeNode Selected
        {
            get
            {
                return fget_Selected();
            }

            set
            {
                fset_Selected(value);
            }
        }
        public DRAROVEL_PvlEvent OnClick
        {
            get
            {
                return fget_OnClick();
            }

            set
            {
                fset_OnClick(value);
            }
        }
        public DRAROVEL_PvlEvent OnSelectChange
        {
            get
            {
                return fget_OnSelectChange();
            }

            set
            {
                fset_OnSelectChange(value);
            }
        }

        public DRAROVEL_PvlTree(DRAROVEL_PvlContext _context) : base(_context)
        {
        }

        public override DRAROVEL_PvlControl.MetaClass GetMetaClass() { return DRAROVEL_PvlTree.MetaClass.Instance; }
        public new class MetaClass : DRAROVEL_PvlControl.MetaClass
        {
            public new readonly static MetaClass Instance = new MetaClass() ;
            protected internal MetaClass()
            {
            }

            public override System.Type ActualType() { return typeof( DRAROVEL_PvlTree ); }

            public new object @new( DRAROVEL_PvlContext _context )
            {
                return new DRAROVEL_PvlTree( _context ) ;
            }
        }
    }
}
