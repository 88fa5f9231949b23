/*
 * Checks a number typed into a text box or combo box against a minimum, a maximum and a precision.
 * Failures are shown by turning the text red, and passing text is shown in WindowText. The base
 * class holds the state and the checks, and it reaches the control only through the setText,
 * getText, setFontColor and invalidate hooks, which the helper subclasses override. The edit and
 * combo box helpers subscribe to KeyPress and TextChanged. Key presses are filtered through
 * acceptKey, and each text change is parsed by doChangeValue. Valid re-checks the last parsed
 * number whenever a bound changes.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using LorlaRel.RTL;
using LorlaRel.NDK;
using System.Drawing;
namespace LorlaRel.NDK.WinForms {
    public class DRAROVEL_ValueValidator : IGIS_ValueValidator
    {
        internal double FMinVal;
        internal double FMaxVal;
        internal double FValue;
        internal int FPrecision;
        internal string FText;
        /// <summary>
        /// Holds the last number that doChangeValue parsed from the text, or NaN after a parse
        /// failure. Valid checks this cached number and does not re-read the text.
        /// </summary>
        internal double FTextValue;
        /// <summary>
        /// Stays false until Value is first assigned. While it is false, Valid reports true without
        /// checking anything.
        /// </summary>
        internal bool FValueSet;
        /// <summary>
        /// Changing a bound runs Valid at once, so the text color shows the last parsed number
        /// against the new range.
        /// </summary>
        protected internal virtual void fset_MinVal(double _value)
        { 
            FMinVal = _value ;
            Valid();
        }
        void IGIS_ValueValidator.fset_MinVal(double _value)
        {
            this.fset_MinVal(_value);
        }

        protected internal double fget_MinVal()
        {
            double Result = FMinVal;
            return Result;
        }

        double IGIS_ValueValidator.fget_MinVal()
        {
            return this.fget_MinVal();
        }

        protected internal virtual void fset_MaxVal(double _value)
        { 
            FMaxVal = _value ;
            Valid();
        }

        void IGIS_ValueValidator.fset_MaxVal(double _value)
        {
            this.fset_MaxVal(_value);
        }

        protected internal double fget_MaxVal()
        {
            double Result = FMaxVal;
            return Result;
        }

        double IGIS_ValueValidator.fget_MaxVal()
        {
            return this.fget_MaxVal();
        }

        protected internal double fget_Value()
        {
            double Result = FValue;
            return Result;
        }

        double IGIS_ValueValidator.fget_Value()
        {
            return this.fget_Value();
        }

        /// <summary>
        /// Sets FValueSet, then formats the number with prepareValue, which also stores it in
        /// FValue, and writes the result through setText. In the edit and combo box helpers,
        /// changing the text raises TextChanged, which parses it again through doChangeValue.
        /// </summary>
        protected internal void fset_Value( double _value)
        {
            DRAROVEL_ValueValidator asender = this ;
            FValueSet= true ;
            setText(asender.prepareValue(_value));
        }

        void IGIS_ValueValidator.fset_Value(double _value)
        {
            this.fset_Value(_value);
        }

        /// <summary>
        /// This only invalidates the control. Text already shown keeps its old number of decimals
        /// until Value is set again.
        /// </summary>
        protected internal void fset_Precision(int _value)
        { 
            FPrecision = _value ;
            invalidate();
        }

        void IGIS_ValueValidator.fset_Precision(int _value)
        {
            this.fset_Precision(_value);
        }

        protected internal int fget_Precision()
        {
            int Result = FPrecision;
            return Result;
        }

        int IGIS_ValueValidator.fget_Precision()
        {
            return this.fget_Precision();
        }

        protected internal virtual void invalidate()
        {
        }

        protected internal virtual void setText(string _text)
        {
        }

        protected internal virtual string getText()
        {
            string Result = "";
            return Result;
        }

        protected internal virtual void setFontColor(Color _color)
        {
        }

        /// <summary>
        /// Starts out accepting the key. It rejects the key when precision is zero or less and the
        /// key is in the first set, and otherwise rejects any key outside the second set.
        /// </summary>
        protected internal bool acceptKey(char _key)
        {
            bool Result = true;
            if ((this.FPrecision <= 0) && LorlaRel.RTL.__Global.CharInSet(_key, new RemObjects.Elements.System.Set<char>(new byte[] {0,0,0,0,0,80}))) 
            {
                Result = false;
            }
            else if (!LorlaRel.RTL.__Global.CharInSet(_key, new RemObjects.Elements.System.Set<char>(new byte[] {0,1,0,0,0,112,255,3}))) 
            {
                Result = false;
            }
            return Result;
        }
        
        /// <summary>
        /// Stores the number in FValue as a side effect and returns its text. It uses general %g
        /// format when precision exceeds 14, and otherwise fixed-point with exactly FPrecision
        /// decimals. For example, 3.14159 gives "3.14" at precision 2 and "3" at precision 0.
        /// </summary>
        protected internal string prepareValue( double _value)
        {
            string res = null;
            FValue = _value ;
            double d = _value ;
            string t;
            if(FPrecision > 14 )
	        {
           t= LorlaRel.RTL.__Global.Format("%g%s", new object[] { d, res }) ;
	        }
            else
	       {
	        t= LorlaRel.RTL.__Global.Format("%.*f%s", new object[] { FPrecision, d, res }) ;
	        }
            String result  = t ; 
            return result ;
        }

        /// <summary>
        /// Trims the control's text and marks it red if it is empty or lies outside MinVal..MaxVal.
        /// Only an in-range number updates FValue. With the default range of 0 to 100, "42.5" sets
        /// FValue to 42.5, while "150" turns red and leaves FValue unchanged.
        /// </summary>
        protected internal void doChangeValue()
        {
            DRAROVEL_ValueValidator asender = this;
            try 
            {
                FText= LorlaRel.RTL.__Global.Trim(getText()) ;
                if ( LorlaRel.RTL.__Global.IsStringEmpty(FText)) 
                { 
                    setFontColor(System.Drawing.Color.Red );
                    // Returns before parsing, so FTextValue keeps its previous number. Valid still
                    // fails later because FText is empty.
                    return ;
                }
                FTextValue = LorlaRel.RTL.__Global.DotStrToFloat(FText);
                if(( FTextValue<FMinVal ) || ( FTextValue>FMaxVal ))
                {
                    setFontColor(Color.Red);
                }
                else
                {
                    // The formatted string is dropped here. The call only stores FTextValue in
                    // FValue and leaves the typed text as it is.
                    asender.prepareValue(FTextValue);
                    setFontColor( System.Drawing.SystemColors.WindowText );
                }
            } 
            catch (Exception) 
            {
                // After any parse exception FTextValue is NaN, which Valid treats as invalid.
                FTextValue = double.NaN;
                setFontColor(Color.Red);
            }
        }

        /// <summary>
        /// Constructor. <br/>
        /// Use to create a new instance.
        /// </summary>
        public DRAROVEL_ValueValidator()
        {
            bool Internal_Init = false; 
            if ( !Internal_Init ) { Internal_Init = true; Internal.gSk.t6mT(); };
            // Defaults are a range of 0 to 100, a precision of 0, and no value set yet.
            this.FMinVal = 0.0;
            this.FMaxVal = 100.0;
            this.FValue = 0.0;
            this.FPrecision = 0;
            this.FText = "";
            this.FTextValue = 0.0;
            this.FValueSet = false;
        }

#region public
        /// <summary>
        /// Returns true until Value has been assigned once. After that it fails and paints the text
        /// red when the last text was empty or unparseable or its number lies outside the bounds.
        /// Otherwise it restores WindowText.
        /// </summary>
        public bool Valid()
        {
            bool Result = true;
            if(!FValueSet)
                return Result ;
            if(LorlaRel.RTL.__Global.IsStringEmpty(FText) || double.IsNaN(FTextValue) || ( FTextValue<FMinVal ) || ( FTextValue>FMaxVal ))
            {
                Result = false;
                setFontColor(System.Drawing.Color.Red);
            }
            else
            {
                Result = true;
                setFontColor(  System.Drawing.SystemColors.WindowText ) ;
            }
            return Result ;
        }
#region properties

        /// <summary>
        /// Precision.
        /// </summary>
        public int Precision
        {
            get
            {
                return fget_Precision();
            }
            set
            {
                fset_Precision(value);
            }
        }

        /// <summary>
        /// Minimal allowed value.
        /// </summary>
        public double MinVal
        {
            get
            {
                return fget_MinVal();
            }
            set
            {
                fset_MinVal(value);
            }
        }

        /// <summary>
        /// Maximum value.
        /// </summary>
        public double MaxVal
        {
            get
            {
                return fget_MaxVal();
            }
            set
            {
                fset_MaxVal(value);
            }
        }

        /// <summary>
        /// Get or set value.
        /// </summary>
        public double Value
        {
            get
            {
                return fget_Value();
            }
            set
            {
                fset_Value(value);
            }
        }
#endregion
#endregion

    } // DRAROVEL_ValueValidator

    /// <summary>
    /// Ties the validator to a parent control. invalidate repaints that control, and doKeyPress and
    /// doChange are the handlers that the subclasses below attach to it. This class's own text and
    /// color hooks do nothing.
    /// </summary>
    public class DRAROVEL_ValueValidatorEditableControlHelper : DRAROVEL_ValueValidator
    {
        protected internal System.Windows.Forms.Control FParentControl;
        /// <summary>
        /// Setting Precision calls this, so the parent control passed to the constructor must not
        /// be null.
        /// </summary>
        protected internal override void invalidate()
        { 
            FParentControl.Invalidate() ;
        }
        protected internal override void setText(string _text)
        {
        }

        protected internal override string getText()
        {
            string Result = "";
            return Result;
        }

        protected internal override void setFontColor(Color _color)
        {
        }

        protected internal void doKeyPress ( object _sender, KeyPressEventArgs _e )
        {
            DRAROVEL_ValueValidatorEditableControlHelper asender = this;
            char Key= _e.KeyChar ;
            // An "e" or "E" returns before acceptKey runs, so it is never suppressed.
            if(LorlaRel.RTL.__Global.LowerCase(Key.ToString()) == "e" ) return ;
            // Marking KeyPress as handled keeps a rejected character out of the control's text.
            if(!asender.acceptKey(Key)) _e.Handled = true ;
        }
        protected internal void doChange( object _sender, EventArgs _e)
        {
            DRAROVEL_ValueValidatorEditableControlHelper asender = this;
            asender.doChangeValue();
        }
        public DRAROVEL_ValueValidatorEditableControlHelper( System.Windows.Forms.Control _parent )
        {
            bool Internal_Init = false; 
            if ( !Internal_Init ) { Internal_Init = true; Internal.gSk.t6mT(); };
            this.FParentControl = _parent;
        }
    } // DRAROVEL_ValueValidatorEditableControlHelper

    /// <summary>
    /// Each hook casts FParentControl to TextBox, and the constructor's parameter type ensures it
    /// is one.
    /// </summary>
    public class DRAROVEL_ValueValidatorEditHelper : DRAROVEL_ValueValidatorEditableControlHelper
    {
        protected internal override void setText(string _text)
        {
            ((FParentControl as System.Windows.Forms.TextBox)).Text = _text;
        }

        protected internal override string getText()
        {
            string Result = ((FParentControl as System.Windows.Forms.TextBox)).Text;
            return Result;
        }

        protected internal override void setFontColor(Color _color)
        {
            ((FParentControl as System.Windows.Forms.TextBox)).ForeColor = _color;
        }

        /// <summary>
        /// Subscribes doKeyPress to KeyPress and doChange to TextChanged. Typing, and assignments
        /// to Value that change the text, therefore both reach doChangeValue.
        /// </summary>
        public DRAROVEL_ValueValidatorEditHelper( System.Windows.Forms.TextBox _parent) : base(_parent ) 
        {
            bool Internal_Init = false; 
            if ( !Internal_Init ) { Internal_Init = true; Internal.gSk.t6mT(); };
            (FParentControl as System.Windows.Forms.TextBox).KeyPress += doKeyPress;
            (FParentControl as System.Windows.Forms.TextBox).TextChanged += doChange;
        }
    } // DRAROVEL_ValueValidatorEditHelper

    /// <summary>
    /// Same binding as the text box helper, for a ComboBox.
    /// </summary>
    public class DRAROVEL_ValueValidatorComboBoxHelper : DRAROVEL_ValueValidatorEditableControlHelper
    {
        protected internal override void setText(string _text)
        {
            (FParentControl as System.Windows.Forms.ComboBox).Text = _text;
        }

        protected internal override string getText()
        {
            string Result = (FParentControl as System.Windows.Forms.ComboBox).Text;
            return Result;
        }

        protected internal override void setFontColor(Color _color)
        {
            (FParentControl as System.Windows.Forms.ComboBox).ForeColor = _color;
        }

        public DRAROVEL_ValueValidatorComboBoxHelper( System.Windows.Forms.ComboBox _parent): base(_parent ) 
        {
            bool Internal_Init = false; 
            if ( !Internal_Init ) { Internal_Init = true; Internal.gSk.t6mT(); };
            (FParentControl as System.Windows.Forms.ComboBox).KeyPress += doKeyPress;
            (FParentControl as System.Windows.Forms.ComboBox).TextChanged += doChange;
        }
    } // DRAROVEL_ValueValidatorComboBoxHelper
}
