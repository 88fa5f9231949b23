/*
 * Binds the value validator to an edit control: text goes through its Text property, and alarm
 * state through its font methods. The constructor hooks the control's change and key events, so
 * every edit is validated and every key is filtered.
 */
using System;
using LorlaRel.NDK.PVL;

namespace LorlaRel.NDK.PVL
{
    /// <summary>
    /// Implementation for DRAROVEL_PvlEdit.
    /// </summary>
    public class DRAROVEL_ValueValidatorEditHelper : DRAROVEL_ValueValidatorEditableControlHelper
    {

        /// <inheritdoc/>
        protected internal override void setText(string _text)
        {
            (fParent as DRAROVEL_PvlEdit).Text = _text;
        }

        /// <inheritdoc/>
        protected internal override String getText()
        {
            String res = (fParent as DRAROVEL_PvlEdit).Text;
            return res;
        }

        /// <inheritdoc/>
        protected internal override void setFontAlarm()
        {
            (fParent as DRAROVEL_PvlEdit).SetFontAlarm();
        }

        /// <inheritdoc/>
        protected internal override void setFontDefault()
        {
            (fParent as DRAROVEL_PvlEdit).SetFontDefault();
        }

        /// <inheritdoc/>
        /// <see cref="DRAROVEL_ValueValidatorEditableControlHelper.DRAROVEL_ValueValidatorEditableControlHelper"/>
        public DRAROVEL_ValueValidatorEditHelper( DRAROVEL_PvlEdit _parent ) 
            : base( _parent )
        {
            // The existing handlers are saved before being replaced, so that doChange and
            // doKeyPress can still call them afterwards. Reversing the order would save the
            // validator's own handlers instead, and the user's handlers would be lost.
            oldParentChange = (fParent as DRAROVEL_PvlEdit).OnChange;
            oldKeyPressEvent = (fParent as DRAROVEL_PvlEdit).OnKeyPress;

            (fParent as DRAROVEL_PvlEdit).OnKeyPress = doKeyPress;
            (fParent as DRAROVEL_PvlEdit).OnChange = doChange;
        }
    }
}
