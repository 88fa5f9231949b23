using System;

namespace LorlaRel.NDK.PVL
{
    /// <summary>
    /// Abstract class to be inherited into an edit renderer
    /// (e.g. DRAROVEL_PvlEdit, DRAROVEL_PvlComboBox, etc.).
    /// </summary>
    public partial class DRAROVEL_ValueValidatorEditableControlHelper : DRAROVEL_ValueValidator
    {
        internal LorlaRel.NDK.PVL.DRAROVEL_PvlControl fParent;
        internal LorlaRel.NDK.PVL.DRAROVEL_PvlEvent    oldParentChange ;
        internal LorlaRel.NDK.PVL.DRAROVEL_PvlKeyPressEvent oldKeyPressEvent;

        #region pure virtual

            /// <inheritdoc/>
            protected internal override void invalidate()
            {
            }
            /// <inheritdoc/>
            protected internal override void setText(string _text)
            {
            }
            /// <inheritdoc/>
            protected internal override String getText()
            {
                String res = string.Empty;
                return res;
            }
            /// <inheritdoc/>
            protected internal override void setFontAlarm()
            {
            }
            /// <inheritdoc/>
            protected internal override void setFontDefault()
            {
            }
        #endregion

        #region protected internal methods

            /// <inheritdoc />
            protected internal void doChange( Object _sender)
            {
                doChangeValue();

                // on handler for the user
                if( oldParentChange != null )
                    oldParentChange(fParent);
            }

            /// <summary>
            /// Key filter: 'e' and 'E' pass (exponent notation), other keys the validator does not
            /// accept are dropped (set to #0); then the user's own OnKeyPress runs.
            /// </summary>
            protected internal void doKeyPress( Object _sender, ref char _key )
            {
                if( ( _key != 'e' ) && ( _key != 'E' ) && !acceptKey( _key ) )
                    _key = (char)0;

                if( oldKeyPressEvent != null )
                    oldKeyPressEvent( _sender, ref _key );
            }


        #endregion


        /// <summary>
        /// <see cref="DRAROVEL_ValueValidatorEditableControlHelper.DRAROVEL_ValueValidatorEditableControlHelper"/>
        /// </summary>
        public DRAROVEL_ValueValidatorEditableControlHelper( DRAROVEL_PvlControl _parent )
            : base()
        {
            fParent = _parent;
        }
    }
}
