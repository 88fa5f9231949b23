/*
 * Binds the value validator to a combo box, reading and writing its Text. The font hooks do
 * nothing, so an invalid value gives no visual alarm, and this constructor attaches no change or
 * key handlers.
 */
using System;
using LorlaRel.NDK.PVL;

namespace LorlaRel.NDK.PVL
{
    /// <summary>
    /// Implementation for <see cref="DRAROVEL_PvlComboBox"/>.
    /// </summary>
    public class DRAROVEL_ValueValidatorComboBoxHelper : DRAROVEL_ValueValidatorEditableControlHelper
    {
        /// <inheritdoc/>
        protected internal override void setText(string _text)
        {
            (fParent as DRAROVEL_PvlComboBox).Text = _text;
        }

        /// <inheritdoc/>
        protected internal override String getText()
        {
            // Returns the combo box text, which doChangeValue trims and parses.
            String res = (fParent as DRAROVEL_PvlComboBox).Text;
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

        /// <summary>
        /// <see cref="DRAROVEL_ValueValidatorComboBoxHelper.DRAROVEL_ValueValidatorComboBoxHelper"/>
        /// </summary>
        public DRAROVEL_ValueValidatorComboBoxHelper(DRAROVEL_PvlComboBox _parent)
            : base(_parent)
        {
        }
    }
}
