/*
 * Wraps a platform radio button created through the context and adds a grouping layer kept outside
 * the platform object. Checked, Caption, the font settings and OnClick are forwarded to the
 * platform object. The group name is cached in sGroup and registered in the context's shared
 * oGroups dictionary, keyed by button. UncheckGroup walks that dictionary so that, among buttons
 * sharing a group name, only the given one ends up checked. This works only for buttons that share
 * the context's dictionary and have had Group assigned.
 */
namespace LorlaRel.NDK.PVL
{
    using System;
    using System.Collections.Generic;

    public class DRAROVEL_PvlRadioButton : DRAROVEL_PvlControl, IGIS_PvlRadioButton
    {
        /// <summary>
        /// Group name as last assigned through fset_Group; it is null until then, and fget_Group
        /// returns this value.
        /// </summary>
        internal string sGroup;

        protected internal override void doCreate(DRAROVEL_PvlContext _context)
        {
            // Runs in the base constructor. The "RadioButton" object must implement
            // IGIS_PvlRadioButton for the forwarders below to cast it.
            oPlatform = _context.oPlatform.CreateObject(this, "RadioButton");
        }

        internal new virtual IGIS_PvlRadioButton getPlatformControl()
        {
            IGIS_PvlRadioButton result = (IGIS_PvlRadioButton)((IGIS_PvlRadioButton)oPlatform);
            return result;
        }

        internal new virtual IGIS_PvlRadioButton PlatformControl
        {
            get
            {
                return getPlatformControl();
            }
        }

        protected internal override void initControl()
        {
            DRAROVEL_PvlRadioButton self = (DRAROVEL_PvlRadioButton)this;

            base.initControl();

            // The default caption is the class name; the platform object already exists because
            // doCreate ran first.
            self.Caption = "DRAROVEL_PvlRadioButton";
        }

        protected internal bool fget_Checked()
        {
            bool result = PlatformControl.fget_Checked();
            return result;
        }

        /// <summary>
        /// These explicit members are declared against IGIS_PvlCheckBox and route to the internal
        /// methods, which, unlike the button's, are not virtual.
        /// </summary>
        bool IGIS_PvlCheckBox.fget_Checked()
        {
            return this.fget_Checked();
        }

        protected internal void fset_Checked(bool _value)
        {
            PlatformControl.fset_Checked(_value);
        }

        void IGIS_PvlCheckBox.fset_Checked(bool _value)
        {
            this.fset_Checked(_value);
        }

        protected internal string fget_Group()
        {
            string result = sGroup;
            // The platform getter is still called, but its result is dropped; callers receive the
            // cached sGroup.
            PlatformControl.fget_Group();
            return result;
        }

        string IGIS_PvlRadioButton.fget_Group()
        {
            return this.fget_Group();
        }

        protected internal void fset_Group(string _value)
        {
            string val = default(string);
            sGroup = _value;
            // Removing any earlier entry first keeps each button in oGroups at most once, so when
            // the group changes, for example from "a" to "b", the Add below does not meet this
            // button as an existing key.
            if (oContext.oGroups.TryGetValue(this, out val))
                oContext.oGroups.Remove(this);
            // UncheckGroup relies on this entry in the context dictionary; the platform is told
            // about the group only after it is added.
            oContext.oGroups.Add(this, sGroup);
            PlatformControl.fset_Group(_value);
        }

        void IGIS_PvlRadioButton.fset_Group(string _value)
        {
            this.fset_Group(_value);
        }

        protected internal string fget_Caption()
        {
            string result = PlatformControl.fget_Caption();
            return result;
        }

        string IGIS_PvlCheckBox.fget_Caption()
        {
            return this.fget_Caption();
        }

        protected internal void fset_Caption(string _value)
        {
            PlatformControl.fset_Caption(_value);
        }

        void IGIS_PvlCheckBox.fset_Caption(string _value)
        {
            this.fset_Caption(_value);
        }

        protected internal int fget_FontSize()
        {
            int result = PlatformControl.fget_FontSize();
            return result;
        }

        int IGIS_PvlCheckBox.fget_FontSize()
        {
            return this.fget_FontSize();
        }

        protected internal void fset_FontSize(int _value)
        {
            PlatformControl.fset_FontSize(_value);
        }

        void IGIS_PvlCheckBox.fset_FontSize(int _value)
        {
            this.fset_FontSize(_value);
        }

        protected internal DRAROVEL_FontStyle fget_FontStyle()
        {
            DRAROVEL_FontStyle result = PlatformControl.fget_FontStyle();
            return result;
        }

        DRAROVEL_FontStyle IGIS_PvlCheckBox.fget_FontStyle()
        {
            return this.fget_FontStyle();
        }

        protected internal void fset_FontStyle(DRAROVEL_FontStyle _value)
        {
            PlatformControl.fset_FontStyle(_value);
        }

        void IGIS_PvlCheckBox.fset_FontStyle(DRAROVEL_FontStyle _value)
        {
            this.fset_FontStyle(_value);
        }

        protected internal string fget_FontFamily()
        {
            string result = PlatformControl.fget_FontFamily();
            return result;
        }

        string IGIS_PvlCheckBox.fget_FontFamily()
        {
            return this.fget_FontFamily();
        }

        protected internal void fset_FontFamily(string _value)
        {
            PlatformControl.fset_FontFamily(_value);
        }

        void IGIS_PvlCheckBox.fset_FontFamily(string _value)
        {
            this.fset_FontFamily(_value);
        }

        protected internal DRAROVEL_PvlEvent fget_OnClick()
        {
            DRAROVEL_PvlEvent result = PlatformControl.fget_OnClick();
            return result;
        }

        DRAROVEL_PvlEvent IGIS_PvlCheckBox.fget_OnClick()
        {
            return this.fget_OnClick();
        }

        protected internal void fset_OnClick(DRAROVEL_PvlEvent _value)
        {
            PlatformControl.fset_OnClick(_value);
        }

        void IGIS_PvlCheckBox.fset_OnClick(DRAROVEL_PvlEvent _value)
        {
            this.fset_OnClick(_value);
        }

        public override void SetFocus()
        {
            // Unlike the base class, which does nothing, this forwards focus to the platform
            // object.
            PlatformControl.SetFocus();
        }

        //--------------------------------------------------------------------------
        public void UncheckGroup(DRAROVEL_PvlRadioButton _button)
        { 
            // Works over every button registered in the shared context, not just this one and
            // _button.
            LorlaRel.RTL.TDictionary<DRAROVEL_PvlRadioButton, string> l = oContext.oGroups;
            if ( l != null ) {
            // For each entry whose group equals _button.Group (string equality, re-read through
            // the platform on each pass), other buttons are unchecked and _button is checked.
            // Example: with A and B in "g1" and C in "g2", UncheckGroup(B) unchecks A, checks B
            // and leaves C alone. A _button that was never registered still unchecks its group
            // mates but is not checked itself.
            foreach (System.Collections.Generic.KeyValuePair<DRAROVEL_PvlRadioButton, string> pair in l)
                if ( pair.Value == _button.Group )
                    if ( !ReferenceEquals(pair.Key, _button) )
                        pair.Key.Checked = false;
                    else
                        _button.Checked = true;
            }
        }
        public bool Checked
        {
            get
            {
                return fget_Checked();
            }

            set
            {
                fset_Checked(value);
            }
        }
        public string Group
        {
            get
            {
                return fget_Group();
            }

            set
            {
                fset_Group(value);
            }
        }
        public string Caption
        {
            get
            {
                return fget_Caption();
            }

            set
            {
                fset_Caption(value);
            }
        }
        public DRAROVEL_FontStyle FontStyle
        {
            get
            {
                return fget_FontStyle();
            }

            set
            {
                fset_FontStyle(value);
            }
        }
        public int FontSize
        {
            get
            {
                return fget_FontSize();
            }

            set
            {
                fset_FontSize(value);
            }
        }
        public string FontFamily
        {
            get
            {
                return fget_FontFamily();
            }

            set
            {
                fset_FontFamily(value);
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

        public DRAROVEL_PvlRadioButton(DRAROVEL_PvlContext _context) : base(_context)
        {
        }

        public override DRAROVEL_PvlControl.MetaClass GetMetaClass() { return DRAROVEL_PvlRadioButton.MetaClass.Instance; }
        public new class MetaClass : DRAROVEL_PvlControl.MetaClass
        {
            public new readonly static MetaClass Instance = new MetaClass() ;
            protected internal MetaClass()
            {
            }

            public override System.Type ActualType() { return typeof( DRAROVEL_PvlRadioButton ); }

            public new object @new( DRAROVEL_PvlContext _context )
            {
                return new DRAROVEL_PvlRadioButton( _context ) ;
            }
        }
    }
}
