/*
 * Validates a numeric value typed into a control, against a minimum, a maximum and a number of
 * decimals. The control is reached only through virtual hooks: get and set text, and switch the
 * font to alarm or default, which subclasses bind to a concrete control. doChangeValue parses the
 * current text, checks decimals and range, and sets the font. Valid rechecks the last parsed
 * number, and the min and max setters call it. Explicit IGIS_ValueValidator members forward to the
 * protected accessors.
 */
using System;

namespace LorlaRel.NDK.PVL
{
    /// <summary>
    /// Abstract class for Value Validators.
    /// </summary>
    public class DRAROVEL_ValueValidator : IGIS_ValueValidator
    {
        /// <summary>
        /// The default range is 0 to 100 with no decimals.
        /// </summary>
        internal double fMinVal = 0;
        internal double fMaxVal = 100;
        internal double fValue = 0;
        internal int fPrecision = 0 ;
        internal string fText = "";
        internal double fNum = 0;
        /// <summary>
        /// Becomes true once Value is set; until then Valid always reports true.
        /// </summary>
        internal bool fInitialized = false;

        #region Access

            /// <inheritdoc/>
            protected internal virtual void fset_MinVal(double _value)
            {
                // Changing a bound immediately rechecks the last parsed number and updates the
                // font.
                fMinVal = _value ;
                Valid();
            }

            void IGIS_ValueValidator.fset_MinVal(double _value)
            {
                fset_MinVal(_value);
            }

            /// <inheritdoc/>
            protected internal double fget_MinVal()
            {
                return fMinVal;
            }

            double IGIS_ValueValidator.fget_MinVal()
            {
                return fget_MinVal();
            }

            /// <inheritdoc/>
            protected internal virtual void fset_MaxVal(double _value)
            {
                fMaxVal = _value;
                Valid();
            }
            
            void IGIS_ValueValidator.fset_MaxVal(double _value)
            {
                fset_MaxVal(_value);
            }


            /// <inheritdoc/>
            protected internal double fget_MaxVal()
            {
                return fMaxVal;
            }

            double IGIS_ValueValidator.fget_MaxVal()
            {
                return fget_MaxVal();
            }

            /// <inheritdoc/>
            protected internal double fget_Value()
            {
                return fValue;
            }

            double IGIS_ValueValidator.fget_Value()
            {
                return fget_Value() ;
            }

            /// <inheritdoc/>
            protected internal void fset_Value(double _value)
            {
                fInitialized = true;
                setText(prepareValue(_value));
            }
            void IGIS_ValueValidator.fset_Value(double _value)
            {
                fset_Value(_value);
            }

            /// <inheritdoc/>
            protected internal void fset_Precision(int _value)
            {
                // Invalidate is a no-op here; subclasses can override it to react to a new
                // precision.
                fPrecision = _value;
                invalidate();
            }

            void IGIS_ValueValidator.fset_Precision(int _value)
            {
                fset_Precision(_value);
            }

            /// <inheritdoc/>
            protected internal int fget_Precision()
            {
                return fPrecision;
            }

            int IGIS_ValueValidator.fget_Precision()
            {
                return fget_Precision();
            }

        #endregion

        #region virtual

            /// <inheritdoc/>
            protected internal virtual void invalidate()
            {
            }
            /// <inheritdoc/>
            protected internal virtual void setText( String _text )
            {
            }
            /// <inheritdoc/>
            protected internal virtual String getText()
            {
                String res = string.Empty ;
                return res;
            }
            /// <inheritdoc/>
            protected internal virtual void setFontAlarm()
            {
            }
            /// <inheritdoc/>
            protected internal virtual void setFontDefault()
            {
            }
        #endregion


        #region protected internal methods

            /// <inheritdoc/>
            protected internal bool acceptKey(char _key)
            {
                // With precision 0 or less, '.' and ',' are rejected. Otherwise digits, '.', ',',
                // '-' and backspace pass, and all else is rejected. For example, with precision 2,
                // '5' and '.' pass and 'a' does not.
                bool res = true;
                if ( ( fPrecision <= 0 ) && 
                     ( ( _key == '.' ) || ( _key == ',' ) ) 
                   )
                    res = false ;
                else if (
                               !( ( ( _key >= '0' ) && ( _key <= '9' ) )
                                  || ( _key == '.' ) || ( _key == ',' )
                                  || ( _key == '-' )
                                  || ( _key == '\b' )
                                )
                         )
                    res = false;

                return res;
            }

            /// <inheritdoc/>
            protected internal string prepareValue( double _value )
            {
                // Stores the value, then formats it printf-style. A precision above 14 uses the
                // general %g form; otherwise the precision gives the number of decimals, so
                // 3.14159 with precision 2 becomes "3.14".
                string seps = "";

                fValue = _value ;

                double fraction = _value;
                String res;
                if( fPrecision > 14 )
                    res = LorlaRel.RTL.__Global.Format( "%g%s", new Object[] { fraction, seps } );
                else
                    res = LorlaRel.RTL.__Global.Format( "%.*f%s", new Object[] { fPrecision, fraction, seps } );

                return res;
            }

            /// <inheritdoc/>
            protected internal void doChangeValue()
            {
                // Any exception, for example from text that cannot be parsed, is caught below and
                // treated as invalid input.
                try
                {
                    fText = LorlaRel.RTL.__Global.Trim( getText() );
                    // Empty or whitespace-only text is flagged at once; fNum keeps its previous
                    // value.
                    if ( LorlaRel.RTL.__Global.IsStringEmpty( fText ) )
                    {
                        setFontAlarm();
                        return ;
                    }

                    fNum = LorlaRel.RTL.__Global.DotStrToFloat( fText );
                    int separatorPos;
                    String snum = LorlaRel.RTL.__Global.DotFloatToStr( fNum );

                    // The decimal check applies only when decimals are allowed. The decimal count
                    // is taken as the length of fNum.ToString() minus the position of '.' in the
                    // dot-formatted text, minus one. For example, "12.345" with precision 2 gives
                    // 6 - 2 - 1 = 3, which is greater than 2, so the alarm is set.
                    if ( fPrecision > 0 )
                    {
                        separatorPos = snum.IndexOf( '.' ) ;
                        if ( separatorPos > 0 )
                        {
                            if (
                             ( fNum.ToString().Length - separatorPos - 1 ) >  fPrecision
                             )
                            {
                                setFontAlarm() ;
                                return ;

                            }
                        }
                        
                    }

                    // A number outside MinVal..MaxVal only sets the alarm; the text is left as
                    // typed.
                    if ( ( fNum < fMinVal ) ||
                         ( fNum > fMaxVal )
                       )
                    {
                        this.setFontAlarm();
                    }
                    else
                    {
                        // The result is discarded: only fValue is updated, and the control's text
                        // is not rewritten.
                        prepareValue( fNum );
                        setFontDefault();
                    }
                }
                catch (Exception)
                {
                    // Clearing fText makes a later Valid call fail as well.
                    fText = string.Empty;
                    setFontAlarm();
                }
            }
            #endregion
        /// <summary>
        /// <see cref="DRAROVEL_ValueValidator.DRAROVEL_ValueValidator"/>
        /// </summary>
        public DRAROVEL_ValueValidator()
        {

        }

        /// <inheritdoc/>
        public bool Valid()
        {
            // Before the first Value assignment, no check is made and the font is not touched.
            bool res = true  ;
            if ( !fInitialized )
                return res;

            // Fails when the last parse left no text or a number outside the range, and sets the
            // font to match.
            if ( ( string.IsNullOrEmpty(fText ) ) ||
                ( fNum < fMinVal ) || ( fNum > fMaxVal )
               )
            {

                res = false;
                this.setFontAlarm();
            }
            else
            {
                res = true;
                this.setFontDefault();
            }
            return res ;
        }

        #region Property

            ///  <inheritdoc />
            public int Precision
            {
                get
                {
                    return fPrecision;
                }
                set
                {
                    fset_Precision(value);
                }
            }

            /// <inheritdoc />
            public double MinVal
            {
                get
                {
                    return fMinVal;
                }
                set
                {
                    fset_MinVal(value);
                }
            }

            /// <inheritdoc />
            public double MaxVal
            {
                get
                {
                    return fMaxVal;
                }
                set
                {
                    fset_MaxVal(value);
                }
            }

            /// <inheritdoc />
            public double Value
            {
                get
                {
                    return fget_Value();
                }
                set
                {
                    fset_Value( value );
                }
            }

            #endregion
    }
}
