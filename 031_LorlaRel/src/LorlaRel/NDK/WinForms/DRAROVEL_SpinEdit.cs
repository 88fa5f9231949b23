/*
 * A numeric input control built on a Panel that holds two child editors, a DRAROVEL_TextBox and a
 * DRAROVEL_UpDown, and shows only one of them: the up-down when Increment is non-zero and the text
 * box when it is zero. Most property getters read from the shown child, while most setters write
 * to both children so they stay in step when Increment later switches between them. Text typed
 * into or assigned to either child fires doChange, which parses it according to Mode (a plain
 * number, a number with a unit suffix, or a ratio), checks it against MinVal and MaxVal, and
 * colours it red when it fails. ConformValue works the other way: it turns a stored value into
 * display text and, in unit mode, also fixes the unit, the step and the precision. Value,
 * UpdateStyles and the CreateParams getter join these two paths.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using LorlaRel.RTL;
using LorlaRel.NDK;

using RemObjects.Elements.System;
using System.ComponentModel;

namespace LorlaRel.NDK.WinForms
{
	/// <summary>
	///  Spin Edit control.
	///  </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class DRAROVEL_SpinEdit : System.Windows.Forms.Panel
	{

			#region Private
				/// <summary>
				/// Parsing mode, exposed as Mode; it decides which text formats doChange and
				/// OnKeyPress accept.
				/// </summary>
				private DRAROVEL_SpinEditMode     FMode  ;
				/// <summary>
				/// Unit of the current value in unit mode, set by doChange from the typed suffix
				/// and by ConformValue; the MScales unit is also carried on Value as a 1e+009
				/// offset.
				/// </summary>
				private DRAROVEL_SpinEditUnits    FSizeUnits ;
				/// <summary>
				/// Digits after the decimal point; in unit mode ConformValue overwrites it to suit
				/// each unit.
				/// </summary>
				private int                   iPrecision ;
				/// <summary>
				/// Step of the up-down, where zero means the plain text box is shown; ConformValue
				/// writes it directly in unit mode, bypassing fset_Increment and its text copy.
				/// </summary>
				private double                dIncrement ;
				/// <summary>
				/// Lower bound compared against dPrevValue, so in unit mode it is in twips and in
				/// scale mode it is a plain ratio.
				/// </summary>
				private double                dMinVal    ;
				/// <summary>
				/// Upper bound, in the same internal units as dMinVal.
				/// </summary>
				private double                dMaxVal    ;
				/// <summary>
				/// Value last passed through ConformValue; in unit mode it is held in twips with
				/// the MScales offset already removed.
				/// </summary>
				private double                dValue     ;

				#pragma warning disable 108 // new keyword hiding
				/// <summary>
				/// Both children always exist, and the getters and setters test Increment to decide
				/// which of them they address.
				/// </summary>
				private DRAROVEL_TextBox          TextBox ;
				private DRAROVEL_UpDown           UpDown  ;
				#pragma warning restore 108

				/// <summary>
				/// Trimmed numeric part of the last text doChange parsed; while it is empty, Valid
				/// reports failure.
				/// </summary>
				private string                sText  ;
				/// <summary>
				/// Last parsed value in internal units, stored before the range check so that Valid
				/// can still see an out-of-range entry.
				/// </summary>
				private double                dPrevValue  ;
				/// <summary>
				/// False while the constructor runs, so Valid does nothing and returns true until
				/// both children are built.
				/// </summary>
				private bool                  bValid ;
				/// <summary>
				/// Copy of the font last handled by OnFontChanged, used to skip the base handler
				/// when only the style differs.
				/// </summary>
				private System.Drawing.Font   oFont  ;

				/// <summary>
				/// Set by doDestroy so that Dispose frees the children only once.
				/// </summary>
				private bool                  bDisposed ;

				#pragma warning disable 109
				protected internal virtual bool getAutoSize()
				{
					return TextBox.AutoSize;
				}

				protected internal virtual void setAutoSize( bool _value )
				{
					TextBox.AutoSize = _value;
				}

				/// <summary>
				/// Getters of this shape read whichever child is shown, chosen by Increment, while
				/// the matching setters write both children so the look survives a later switch.
				/// </summary>
				protected internal virtual System.Windows.Forms.BorderStyle getBorderStyle()
				{
					if (Increment != 0 )
						return UpDown.BorderStyle;
					else
						return TextBox.BorderStyle;
				}

				protected internal virtual void setBorderStyle( System.Windows.Forms.BorderStyle _value )
				{
					UpDown.BorderStyle = _value;
					TextBox.BorderStyle = _value;
				}

				protected internal virtual System.Windows.Forms.CharacterCasing getCharacterCasing()
				{
					return TextBox.CharacterCasing;
				}

				protected internal virtual void setCharacterCasing( System.Windows.Forms.CharacterCasing _value )
				{
					TextBox.CharacterCasing = _value;
				}

				protected internal virtual System.Drawing.Color getBackColor()
				{
					if (Increment != 0 )
						return UpDown.BackColor;
					else
						return TextBox.BackColor;
				}

				/// <summary>
				/// The panel's own colour is set as well, so any area not covered by a child
				/// matches.
				/// </summary>
				protected internal virtual void setBackColor( System.Drawing.Color _value )
				{
					base.BackColor = _value;
					UpDown.BackColor = _value;
					TextBox.BackColor = _value;
				}

				protected internal virtual bool getEnabled()
				{
					return base.Enabled;
				}

				/// <summary>
				/// Enabled is read from the panel but written to the panel and to both children.
				/// </summary>
				protected internal virtual void setEnabled( bool _value )
				{
					base.Enabled = _value;
					TextBox.Enabled = _value;
					UpDown.Enabled = _value;
				}

				protected internal virtual System.Drawing.Font getFont()
				{
					if (Increment != 0 )
						return UpDown.Font;
					else
						return TextBox.Font;
				}

				protected internal virtual void setFont( System.Drawing.Font _value )
				{
					base.Font = _value;
					TextBox.Font = _value;
					UpDown.Font = _value;
				}

				protected internal virtual System.Drawing.Color getForeColor()
				{
					if (Increment != 0 )
						return UpDown.ForeColor;
					else
						return TextBox.ForeColor;
				}

				protected internal virtual void setForeColor( System.Drawing.Color _value )
				{
					base.ForeColor = _value;
					TextBox.ForeColor = _value;
					UpDown.ForeColor = _value;
				}

				protected internal virtual bool getHideSelection()
				{
					return TextBox.HideSelection;
				}

				protected internal virtual void setHideSelection( bool _value )
				{
					TextBox.HideSelection = _value;
				}

				protected internal virtual System.Windows.Forms.ImeMode getImeMode()
				{
					if (Increment != 0 )
						return UpDown.ImeMode;
					else
						return TextBox.ImeMode;
				}

				protected internal virtual void setImeMode( System.Windows.Forms.ImeMode _value )
				{
					TextBox.ImeMode = _value;
					UpDown.ImeMode = _value;
				}

				protected internal virtual int getMaxLength()
				{
					return TextBox.MaxLength;
				}

				protected internal virtual void setMaxLength( int _value )
				{
					TextBox.MaxLength = _value;
				}

				protected internal virtual System.Windows.Forms.ContextMenuStrip getContextMenu()
				{
					if (Increment != 0 )
						return UpDown.ContextMenuStrip;
					else
						return TextBox.ContextMenuStrip;
				}

				protected internal virtual void setContextMenu( System.Windows.Forms.ContextMenuStrip _value )
				{
					TextBox.ContextMenuStrip = _value;
					UpDown.ContextMenuStrip = _value;
				}

				protected internal virtual bool getReadOnly()
				{
					if (Increment != 0 )
						return UpDown.ReadOnly;
					else
						return TextBox.ReadOnly;
				}

				protected internal virtual void setReadOnly( bool _value )
				{
					TextBox.ReadOnly = _value;
					UpDown.ReadOnly = _value;
				}

				protected internal virtual string getText()
				{
					if (Increment != 0 )
						return UpDown.Text;
					else
						return TextBox.Text;
				}

				/// <summary>
				/// Text goes only to the shown child, and fset_Increment copies it across when the
				/// shown child changes; the assignment fires that child's TextChanged and therefore
				/// doChange.
				/// </summary>
				protected internal virtual void setText( string _value )
				{
					if (Increment != 0 )
						UpDown.Text = _value;
					else
						TextBox.Text = _value;
				}

				/// <summary>
				/// These event-property getters always return null; each setter below adds the
				/// handler only to the child shown at that moment, so the handler stays on that
				/// child if Increment later switches the display.
				/// </summary>
				protected internal virtual System.EventHandler getClick()
				{
					if (Increment != 0 )
						UpDown.Click -= null;
					else
						TextBox.Click -= null;
					return null;
				}

				protected internal virtual void setClick( System.EventHandler _value )
				{
					if (Increment != 0 )
						UpDown.Click += _value;
					else
						TextBox.Click += _value;
				}

				protected internal virtual System.EventHandler getContextMenuChanged()
				{
					if (Increment != 0 )
						UpDown.ContextMenuStripChanged -= null;
					else
						TextBox.ContextMenuStripChanged -= null;
					return null;
				}

				protected internal virtual void setContextMenuChanged( System.EventHandler _value )
				{
					if (Increment != 0 )
						UpDown.ContextMenuStripChanged += _value;
					else
						TextBox.ContextMenuStripChanged += _value;
				}

				protected internal virtual System.EventHandler getDoubleClick()
				{
					if (Increment != 0 )
						UpDown.DoubleClick -= null;
					else
						TextBox.DoubleClick -= null;
					return null;
				}

				protected internal virtual void setDoubleClick( System.EventHandler _value )
				{
					if (Increment != 0 )
						UpDown.DoubleClick += _value;
					else
						TextBox.DoubleClick += _value;
				}

				protected internal virtual System.EventHandler getEnter()
				{
					if (Increment != 0 )
						UpDown.Enter -= null;
					else
						TextBox.Enter -= null;
					return null;
				}

				protected internal virtual void setEnter( System.EventHandler _value )
				{
					if (Increment != 0 )
						UpDown.Enter += _value;
					else
						TextBox.Enter += _value;
				}

				protected internal virtual System.EventHandler getLeave()
				{
					if (Increment != 0 )
						UpDown.Leave -= null;
					else
						TextBox.Leave -= null;
					return null;
				}

				protected internal virtual void setLeave( System.EventHandler _value )
				{
					if (Increment != 0 )
						UpDown.Leave += _value;
					else
						TextBox.Leave += _value;
				}

				protected internal virtual System.Windows.Forms.KeyEventHandler getKeyDown()
				{
					if (Increment != 0 )
						UpDown.KeyDown -= null;
					else
						TextBox.KeyDown -= null;
					return null;
				}

				protected internal virtual void setKeyDown( System.Windows.Forms.KeyEventHandler _value )
				{
					if (Increment != 0 )
						UpDown.KeyDown += _value;
					else
						TextBox.KeyDown += _value;
				}

				protected internal virtual System.Windows.Forms.KeyPressEventHandler getKeyPress()
				{
					if (Increment != 0 )
						UpDown.KeyPress -= null;
					else
						TextBox.KeyPress -= null;
					return null;
				}

				protected internal virtual void setKeyPress( System.Windows.Forms.KeyPressEventHandler _value )
				{
					if (Increment != 0 )
						UpDown.KeyPress += _value;
					else
						TextBox.KeyPress += _value;
				}

				protected internal virtual System.Windows.Forms.KeyEventHandler getKeyUp()
				{
					if (Increment != 0 )
						UpDown.KeyUp -= null;
					else
						TextBox.KeyUp -= null;
					return null;
				}

				protected internal virtual void setKeyUp( System.Windows.Forms.KeyEventHandler _value )
				{
					if (Increment != 0 )
						UpDown.KeyUp += _value;
					else
						TextBox.KeyUp += _value;
				}

				protected internal virtual System.Windows.Forms.MouseEventHandler getMouseDown()
				{
					if (Increment != 0 )
						UpDown.MouseDown -= null;
					else
						TextBox.MouseDown -= null;
					return null;
				}

				protected internal virtual void setMouseDown( System.Windows.Forms.MouseEventHandler _value )
				{
					if (Increment != 0 )
						UpDown.MouseDown += _value;
					else
						TextBox.MouseDown += _value;
				}

				protected internal virtual System.Windows.Forms.MouseEventHandler getMouseMove()
				{
					if (Increment != 0 )
						UpDown.MouseMove -= null;
					else
						TextBox.MouseMove -= null;
					return null;
				}

				protected internal virtual void setMouseMove( System.Windows.Forms.MouseEventHandler _value )
				{
					if (Increment != 0 )
						UpDown.MouseMove += _value;
					else
						TextBox.MouseMove += _value;
				}

				protected internal virtual System.Windows.Forms.MouseEventHandler getMouseUp()
				{
					if (Increment != 0 )
						UpDown.MouseUp -= null;
					else
						TextBox.MouseUp -= null;
					return null;
				}

				protected internal virtual void setMouseUp( System.Windows.Forms.MouseEventHandler _value )
				{
					if (Increment != 0 )
						UpDown.MouseUp += _value;
					else
						TextBox.MouseUp += _value;
				}

				protected internal virtual System.Windows.Forms.MouseEventHandler getMouseWheel()
				{
					if (Increment != 0 )
						UpDown.MouseWheel -= null;
					else
						TextBox.MouseWheel -= null;
					return null;
				}

				protected internal virtual void setMouseWheel( System.Windows.Forms.MouseEventHandler _value )
				{
					if (Increment != 0 )
						UpDown.MouseWheel += _value;
					else
						TextBox.MouseWheel += _value;
				}

				/// <summary>
				/// Add and remove each choose the child from the current Increment, so a matching
				/// pair reaches the same child only if Increment does not change between the two
				/// calls.
				/// </summary>
				protected internal virtual void addTextChanged( EventHandler _value )
				{
					if (Increment != 0 )
						UpDown.TextChanged += _value;
					else
						TextBox.TextChanged += _value;
				}

				protected internal virtual void removeTextChanged( EventHandler _value )
				{
					if (Increment != 0 )
						UpDown.TextChanged -= _value;
					else
						TextBox.TextChanged -= _value;
				}


				/// <summary>
				/// Changing a limit rechecks the last parsed value through Valid and recolours the
				/// text, without reparsing or reformatting it.
				/// </summary>
				internal virtual void fset_MinVal( double _value )
				{
					dMinVal = _value;
					Valid() ;
				} // fset_MinVal

				internal virtual void fset_MaxVal( double _value )
				{
					dMaxVal = _value;
					Valid() ;
				} // fset_MaxVal

				/// <summary>
				/// Restores the MScales encoding that ConformValue strips off: with MScales units a
				/// stored 250 is returned as 1e+009 + 250, so reading Value and writing it back
				/// keeps the unit.
				/// </summary>
				internal virtual double fget_Value()
				{
					double result__ = dValue;
					if (FSizeUnits == DRAROVEL_SpinEditUnits.MScales)
						result__ = dValue + ( 1e+009 ) ;
					return result__;
				} // fget_Value

				internal virtual void fset_Value( double _value )
				{
					// ConformValue runs first and updates dValue, the unit, the step and the
					// precision; writing the text then fires TextChanged, so doChange reparses the
					// formatted string.
					string text = ConformValue( _value ) ;
					if (Increment != 0 )
						UpDown.Text = text;
					else
						TextBox.Text = text;
					// UpdateStyles makes WinForms read CreateParams again, and that getter shows
					// the child that matches the Increment ConformValue may just have changed.
					UpdateStyles() ;
				} // fset_Value

				/// <summary>
				/// Only stores the value and repaints; existing text is not reformatted until the
				/// next call through Value.
				/// </summary>
				internal virtual void fset_Precision( int _value )
				{
					iPrecision = _value;
					Invalidate() ;
				} // fset_Precision

				internal virtual void fset_Increment( double _value )
				{
					// The text is copied only when moving between zero and non-zero; moving
					// between two non-zero steps leaves the UpDown text unchanged.
					if ( _value ==  dIncrement )
						return;

					// The copy happens before dIncrement changes, so any TextChanged handlers it
					// fires still see the old Increment and address the child that was shown until
					// now.
					if (dIncrement == 0 )
						UpDown.Text = TextBox.Text;
					else if (_value == 0 )
						TextBox.Text = UpDown.Text;

					dIncrement = _value;
					// Swaps child visibility through the CreateParams getter.
					UpdateStyles() ;
				} // fset_Increment

				/// <summary>
				/// Formats a value for display and, as side effects, stores it in dValue and, in
				/// unit mode, sets FSizeUnits, dIncrement and iPrecision; doChange calls it only
				/// for these side effects and discards the string.
				/// </summary>
				internal virtual string ConformValue( double _value )
				{
					string result__ = "";
					double newval = 0;
					if ( Mode == DRAROVEL_SpinEditMode.spinUNITS ) 
					{
						// In unit mode a negative input is read as a pixel count: -10 is converted
						// from 10 px into twips.
						if ( _value < 0  ) 
							dValue = __Global.convert_size(-_value, DRAROVEL_SpinEditUnits.PX, DRAROVEL_SpinEditUnits.TWIPS);
						else
							dValue = _value;

						// A value above 1e+009 carries the MScales flag: 1e+009 + 250 becomes a
						// dValue of 250 with MScales units, which fget_Value later reverses.
						if ( dValue > 1e+009  ) 
						{
							dValue = dValue - ( 1e+009 ) ;
							FSizeUnits = DRAROVEL_SpinEditUnits.MScales;
						}

						// Each unit case sets its suffix, converts the value from twips into that
						// unit, and sets the step to one display step converted back to twips
						// (0.01 mm, 0.01 m*, 0.1 pt or 1 px) with a matching precision.
						switch ( FSizeUnits )
						{
							case DRAROVEL_SpinEditUnits.MM : 
							{
								result__ = "mm";
								newval = __Global.convert_size(dValue,  DRAROVEL_SpinEditUnits.TWIPS, DRAROVEL_SpinEditUnits.MM);
								dIncrement = __Global.convert_size(0.01, DRAROVEL_SpinEditUnits.MM, DRAROVEL_SpinEditUnits.TWIPS) ;
								iPrecision = 2;
								break;
							}
							case DRAROVEL_SpinEditUnits.MScales : 
							{
								result__ = "m*" ;
								newval = __Global.convert_size(dValue, DRAROVEL_SpinEditUnits.TWIPS, DRAROVEL_SpinEditUnits.MScales) ;
								dIncrement = __Global.convert_size(0.01, DRAROVEL_SpinEditUnits.MScales, DRAROVEL_SpinEditUnits.TWIPS);
								iPrecision = 2;
								break;
							}
							case DRAROVEL_SpinEditUnits.PT : 
							{
								result__ = "pt";
								newval = __Global.convert_size(dValue, DRAROVEL_SpinEditUnits.TWIPS, DRAROVEL_SpinEditUnits.PT);
								dIncrement = __Global.convert_size(0.1, DRAROVEL_SpinEditUnits.PT, DRAROVEL_SpinEditUnits.TWIPS);
								iPrecision = 1;
								break;
							}
							case DRAROVEL_SpinEditUnits.PX : 
							{
								result__ = "px";
								newval = __Global.convert_size(dValue, DRAROVEL_SpinEditUnits.TWIPS, DRAROVEL_SpinEditUnits.PX);
								dIncrement = __Global.convert_size(1, DRAROVEL_SpinEditUnits.PX, DRAROVEL_SpinEditUnits.TWIPS);
								iPrecision = 0;
								break;
							}
							// Any other unit gets no suffix, shows the raw input rather than
							// dValue, and leaves the step and precision unchanged.
							default : 
							{
								result__ = "";
								newval = _value;
								break;
							}
						}
					}
					else
					{
						dValue = _value;
						newval = _value;
					}

					// Scale mode shows a ratio, so 0.01 gives "1:100" and 5 gives "5:1"; zero, or
					// anything above 1e+300, gives empty text. result__ is still empty here, so no
					// suffix is added.
					if ( Mode == DRAROVEL_SpinEditMode.spinSCALE )
					{
						if ( newval == 0 )
							result__ = "";
						else if ( newval > 1e+300 )
							result__ = "";
						else if ( newval < 1  ) 
							result__ = Convert.ToString( LorlaRel.RTL.__Global.Format( "1:%.0f%s", 1 / newval, result__));
						else if ( newval >= 1  ) 
							result__ = LorlaRel.RTL.__Global.Format( "%.0f:1%s", newval / 1, result__) ;
					}
					else 
					{
						// Other modes use fixed-point output with iPrecision digits plus the
						// suffix, so 12.5 pt with precision 1 gives "12.5pt"; above 14 digits %g
						// is used instead.
						if ( iPrecision > 14 ) 
							result__ = LorlaRel.RTL.__Global.Format( "%g%s", newval, result__) ;
						else
							result__ = LorlaRel.RTL.__Global.Format( "%.*f%s", iPrecision, newval, result__) ;
					}
					
					return result__;
				} // ConformValue

				/// <inheritdoc/>
				protected override System.Windows.Forms.CreateParams CreateParams
				{
					get
					{
						// Besides building the style, this getter sets which child is visible from
						// dIncrement; the null checks let it run before the constructor has
						// created the children.
						CreateParams cp = base.CreateParams;
						cp.Style = cp.Style | 4 | 33554432;

						if ( TextBox != null )
							TextBox.Visible = ( dIncrement == 0 );

						if ( UpDown != null )
							UpDown.Visible = ( dIncrement != 0 );

						return cp;
					}
				} // CreateParams

				protected internal void doDestroy()
				{
					// The flag is set first so that Dispose does not call this method again; each
					// field goes through an object local because FreeObject takes its argument by
					// ref, and the result is cast back.
					bDisposed = true;
					object obj = TextBox;
					LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
					TextBox = (DRAROVEL_TextBox)obj;
					obj = UpDown;
					LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
					UpDown = (DRAROVEL_UpDown)obj;

					obj = oFont;
					LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
					oFont = (System.Drawing.Font)obj;
				}

				/// <summary>
				/// Handles TextChanged for both children and parses Text, which reads the shown
				/// child.
				/// </summary>
				protected internal void doChange( object _sender, EventArgs _e )
				{	
					char c;
					string acc;
					string unt;

					acc = ""; unt = "";
					// The scan splits the text into a number and a tail. Unit mode stops at the
					// first letter in the set other than 'e', so "1e3mm" keeps 1e3 as the number
					// and "mm" as the unit. Scale mode stops at ':' or '/' and keeps what follows,
					// so "1:250" gives "1" and "250".
					for ( int tmp___0 = LorlaRel.RTL.__Global.StringLast( Text), p = 0; p <= tmp___0; p++ )
					{
						c = Text[ p];
						if (( Mode == DRAROVEL_SpinEditMode.spinUNITS ) && 
							   (LorlaRel.RTL.__Global.CharInSet(c, new RemObjects.Elements.System.Set<char>("AZabcdefghijklmnopqrstuvwxyz")) && 
							   ( c != 'e' ))
							  )  
						{
							unt = LorlaRel.RTL.__Global.LowerCase( LorlaRel.RTL.__Global.Copy( Text, p, 4096 ));
							break;
						}
						else if (( Mode == DRAROVEL_SpinEditMode.spinSCALE ) &&
							   (LorlaRel.RTL.__Global.CharInSet(c, new RemObjects.Elements.System.Set<char>(":/")))
							  )  
						{
							unt = LorlaRel.RTL.__Global.LowerCase( LorlaRel.RTL.__Global.Copy( Text, p+1, 4096 ));
							break;
						}
						else 
							acc += new string(c, 1);
					}

					try 
					{
						// The Abort calls mark rejected input, and any exception raised in this
						// block, including a failed parse, ends in the catch, which colours the
						// text red.
						sText = LorlaRel.RTL.__Global.Trim( acc ) ;

						if ( LorlaRel.RTL.__Global.IsStringEmpty( sText ))
							LorlaRel.RTL.__Global.Abort() ;

						dPrevValue = LorlaRel.RTL.__Global.DotStrToFloat( sText );

						// A missing or unknown suffix is rejected, so in unit mode "12.5mm" is
						// accepted but a bare "12.5" is not.
						if ( Mode == DRAROVEL_SpinEditMode.spinUNITS )
						{
							if ( unt == "mm" )
								FSizeUnits = DRAROVEL_SpinEditUnits.MM;
							else if ( unt == "m*")
								FSizeUnits = DRAROVEL_SpinEditUnits.MScales;
							else if ( unt == "px")
								FSizeUnits = DRAROVEL_SpinEditUnits.PX;
							else if ( unt == "pt")
								FSizeUnits = DRAROVEL_SpinEditUnits.PT;
							else
								LorlaRel.RTL.__Global.Abort() ;

							// The parsed number is converted into twips, and it is rounded when no
							// decimals are allowed.
							dPrevValue = __Global.convert_size(dPrevValue, FSizeUnits, DRAROVEL_SpinEditUnits.TWIPS) ;
							if ( iPrecision <= 0) 
								dPrevValue = LorlaRel.RTL.__Global.RoundS( dPrevValue );
						}
						else if ( Mode == DRAROVEL_SpinEditMode.spinSCALE ) 
						{
							// In scale mode the number is divided by the tail, so "1:250" gives
							// 0.004.
							dPrevValue = LorlaRel.RTL.__Global.DotStrToFloat( sText) / LorlaRel.RTL.__Global.DotStrToFloat( unt);
						}

						// The bounds are compared in internal units, twips or a ratio, with
						// dPrevValue already stored for Valid.
						if ( dPrevValue < dMinVal || dPrevValue > dMaxVal )
							LorlaRel.RTL.__Global.Abort() ;

						// Refreshes dValue, the unit, the step and the precision; the returned
						// string is not written back, so the text stays as the user typed it.
						ConformValue( dPrevValue ) ;
						ForeColor = SystemColors.WindowText;
					}
					catch ( System.Exception )
					{
						ForeColor = System.Drawing.Color.Red;
					}
				} // doChange
										
				/// <inheritdoc/>
				protected override void OnKeyDown( System.Windows.Forms.KeyEventArgs _e )
				{
					// When the spinner is shown, the arrow keys step the up-down, and every key is
					// then passed on to the shown child's KeyDownEx.
					if (Increment != 0 )
					{
						if ( _e.KeyCode == Keys.Up ) 
							UpDown.UpButton() ;
						else if ( _e.KeyCode == Keys.Down ) 
							UpDown.DownButton() ;

						UpDown.KeyDownEx( _e ) ;
					}
					else
						TextBox.KeyDownEx( _e ) ;
				} // OnKeyDown

				/// <inheritdoc/>
				protected override void OnKeyPress( System.Windows.Forms.KeyPressEventArgs _e )
				{
					char ch = _e.KeyChar;

				// In unit mode, letters used in unit suffixes pass unchanged, compared in lower
				// case so upper-case letters also pass; in value mode 'e' passes for exponents.
				if ( Mode == DRAROVEL_SpinEditMode.spinUNITS ) 
				{
					string st = "mminptpxm*";
					for ( int tmp___4 = LorlaRel.RTL.__Global.StringLast ( st ), i = 0; i <= tmp___4; i++ )
					{
						if ( LorlaRel.RTL.__Global.LowCase(ch) == st[ i] ) 
						{
							base.OnKeyPress( _e ) ;
							return ;
						}
					}

				}
				else if ( ( Mode == DRAROVEL_SpinEditMode.spinVALUE) && (
						 ( LorlaRel.RTL.__Global.LowCase(ch) == 'e')) ) 
				{
					base.OnKeyPress( _e ) ;
					return ;
				}

				// Other characters are filtered, with blocked ones replaced by NUL and passed on
				// in a new args object. Decimal separators are blocked when Precision is 0 or
				// less; scale mode allows backspace, digits, ':' and '/'; other modes allow
				// backspace, ',', '-', '.' and digits.
				if ( ( Precision <= 0) && (
					   (LorlaRel.RTL.__Global.CharInSet(ch, new RemObjects.Elements.System.Set<char>(",.")))) ) 
					ch = '\x00' ;
				else if ( Mode == DRAROVEL_SpinEditMode.spinSCALE ) 
				{
					if ( !(LorlaRel.RTL.__Global.CharInSet(ch, new RemObjects.Elements.System.Set<char>("\b0123456789:/"))))
						ch = '\x00' ;
				}
				else 
				{
					if ( !(LorlaRel.RTL.__Global.CharInSet(ch, new RemObjects.Elements.System.Set<char>("\b,-.0123456789"))))
						ch = '\x00' ;
				}

					base.OnKeyPress( new System.Windows.Forms.KeyPressEventArgs(ch) ) ;
				} // OnKeyPress
			/// <summary>
			/// Each child is stretched to the panel, and then the panel takes the child's size, so
			/// a child that fixes its own height decides the final size; TextBox is handled last,
			/// so its size is the one that stays.
			/// </summary>
			protected override void OnResize( EventArgs _e )
			{
				if ( UpDown != null )
				{
					UpDown.Size = new System.Drawing.Size(Size.Width, Size.Height) ;
					this.Size = new System.Drawing.Size(UpDown.Size.Width, UpDown.Size.Height) ;
				}

				if ( TextBox != null )
				{
					TextBox.Size = new System.Drawing.Size(Size.Width, Size.Height) ;
					this.Size = new System.Drawing.Size(TextBox.Size.Width, TextBox.Size.Height) ;
				}
			} // OnResize

			/// <inheritdoc/>
			protected override void OnFontChanged( EventArgs _e )
				{
				// Font here comes from the shown child through getFont; when only the style
				// differs from the cached copy, the control only repaints, otherwise the base
				// handler runs and the cache is refreshed.
				if ( Font.Size == oFont.Size && Font.Name == oFont.Name )
				{
					Invalidate() ;
				} 
				else
				{
					base.OnFontChanged( _e ) ;
					oFont = new System.Drawing.Font(Font, Font.Style) ;
				}
			} // OnFontChanged

				#pragma warning restore 109
			#endregion

			#region Public

			/// <summary>
			/// Constructor of the SpinEdit class.
			/// </summary>
			public DRAROVEL_SpinEdit(): base()
				{
					Internal.gSk.StyleKit();
					// Defaults are value mode, a range of 0 to 100, and a step of 0, so the text
					// box is the child shown.
					FMode    = DRAROVEL_SpinEditMode.spinVALUE; 
					FSizeUnits = DRAROVEL_SpinEditUnits.PT;
					dMinVal    = 0;
					dMaxVal    = 100;
					dIncrement = 0;
					iPrecision = 0;
					dValue   = 0;
					bValid   = false;

					// Both children start hidden and sized to the panel, and CreateParams later
					// decides which one is visible.
					TextBox = new DRAROVEL_TextBox() { 
						// sets the parent of TextBox
						Parent = this, 
							// sets the width of TextBox
						Width = this.Width, 
							// sets the height of TextBox
						Height = this.Height, 
							// will the control be initially visible?
						Visible = false
						};
						// doChange is wired to both children so that either one can feed the
						// parsing.
						TextBox.TextChanged+= new EventHandler(doChange);

					UpDown = new DRAROVEL_UpDown() { 
						// sets the parent of UpDown
						Parent = this, 
							// sets the width of UpDown
						Width = this.Width, 
							// sets the height of UpDown
						Height = this.Height, 
							// will the control be initially visible?
						Visible = false
						};
						UpDown.TextChanged+= new EventHandler(doChange);

					// The cached font must exist before OnFontChanged can run, and setting bValid
					// to true makes Valid start checking.
					oFont = new System.Drawing.Font(Font, Font.Style) ;
					bValid = true;
					bDisposed = false;
					}

			/// <inheritdoc/>
			protected override void Dispose(bool _disposing)
				{
					// doDestroy runs only once even if Dispose is called again.
					if ( ! bDisposed)
						doDestroy();
					base.Dispose(_disposing);
				}

				/// <summary>
				///   Validation of the control.
				/// </summary>
				/// <returns>
				///   false if given value is outside the limits.
				/// </returns>
				public bool Valid()
				{
					// Returns true without recolouring while the constructor is still running.
					if (! bValid )
						return true;

					// An empty sText means nothing has been parsed yet, or the text had no number;
					// the range test uses dPrevValue, which doChange stores even when it is out of
					// range.
					if ( LorlaRel.RTL.__Global.IsStringEmpty( sText) || dPrevValue < dMinVal || dPrevValue > dMaxVal )  
					{
						ForeColor = System.Drawing.Color.Red;
						return false;
					} 
					else 
					{
						ForeColor = SystemColors.WindowText;
						return true;
					}
				} // Valid

			/// <summary>
			///   Value units.
			///   <para>
			///   Will be updated after <see cref="Value"/> property use.
			///   </para>
			/// </summary>
			public DRAROVEL_SpinEditUnits SizeUnits
			{
				// Changes only as a side effect of doChange or ConformValue; it cannot be set
				// directly.
				get {
					return FSizeUnits;
				}
			} // get SizeUnits

			/// <summary>
			///   Mode of operation.
			/// </summary>
			public DRAROVEL_SpinEditMode Mode
			{
				get {
					return FMode;
				}

				// Only stores the mode; existing text is not reparsed or reformatted.
				set {
					FMode = value;
				}
			} // get Mode

			/// <summary>
			///   If greater than 0 the spin control will have up-down buttons for incementing values.
			/// </summary>
			public double Increment
			{
				get {
					return dIncrement;
				}
				// Goes through fset_Increment, which moves the text and swaps the visible child.
				set {
					fset_Increment( value );
				}
			} // get Increment

			/// <summary>
			///   Number of digits after the decimal point.
			/// </summary>
			public int Precision
			{
				get {
					return iPrecision;
				}
				set {
					fset_Precision( value );
				}
			} // get Precision

			/// <summary>
			///   Minimum value.
			/// </summary>
			public double MinVal
			{
				get {
					return dMinVal;
				}
				set {
					fset_MinVal( value );
				}
			} // get MinVal

			/// <summary>
			///   Maximum value.
			/// </summary>
			public double MaxVal
			{
				get {
					return dMaxVal;
				}
				set {
					fset_MaxVal( value );
				}
			} // get MaxVal

			/// <summary>
			///   Adjusted value.
			/// </summary>
			public double Value
			{
				get {
					return fget_Value();
				}
				// Formats and shows the value; in unit mode a negative value means pixels and
				// adding 1e+009 selects MScales units.
				set {
					fset_Value( value );
				}
			} // get Value

			/// <inheritdoc cref="TextBox.AutoSize"/>
			public new bool AutoSize
			{
				get {
					return getAutoSize();
				}

				set {
					setAutoSize(value);
				}
			} // get AutoSize

			/// <inheritdoc cref="TextBox.BorderStyle"/>
			public new System.Windows.Forms.BorderStyle BorderStyle
			{
				get {
					return getBorderStyle();
				}

				set {
					setBorderStyle(value);
				}
			} // get BorderStyle

			/// <inheritdoc cref="TextBox.CharacterCasing"/>
			public new System.Windows.Forms.CharacterCasing CharacterCasing
			{
				get {
					return getCharacterCasing();
				}

				set {
					setCharacterCasing(value);
				}
			} // get CharacterCasing

			/// <inheritdoc cref="TextBox.BackColor"/>
			public new System.Drawing.Color BackColor
			{
				get {
					return getBackColor();
				}

				set {
					setBackColor(value);
				}
			} // get BackColor

			/// <inheritdoc cref="TextBox.Enabled"/>
			public new bool Enabled
			{
				get {
					return getEnabled();
				}

				set {
					setEnabled(value);
				}
			} // get Enabled

			/// <inheritdoc cref="TextBox.Font"/>
			public new System.Drawing.Font Font
			{
				get {
					return getFont();
				}

				set {
					setFont(value);
				}
			} // get Font

			/// <inheritdoc cref="TextBox.ForeColor"/>
			public new System.Drawing.Color ForeColor
			{
				get {
					return getForeColor();
				}

				set {
					setForeColor(value);
				}
			} // get ForeColor

			/// <inheritdoc cref="TextBox.HideSelection"/>
			public new bool HideSelection
			{
				get {
					return getHideSelection();
				}

				set {
					setHideSelection(value);
				}
			} // get HideSelection

			/// <inheritdoc cref="TextBox.ImeMode"/>
			public new System.Windows.Forms.ImeMode ImeMode
			{
				get {
					return getImeMode();
				}

				set {
					setImeMode(value);
				}
			} // get ImeMode

			/// <inheritdoc cref="TextBox.MaxLength"/>
			public new int MaxLength
			{
				get {
					return getMaxLength();
				}

				set {
					setMaxLength(value);
				}
			} // get MaxLength

			/// <inheritdoc cref="TextBox.ContextMenu"/>
			public new System.Windows.Forms.ContextMenuStrip ContextMenu
			{
				get {
					return getContextMenu();
				}

				set {
					setContextMenu(value);
				}
			} // get ContextMenu

			/// <inheritdoc cref="TextBox.ReadOnly"/>
			public new bool ReadOnly
			{
				get {
					return getReadOnly();
				}

				set {
					setReadOnly(value);
				}
			} // get ReadOnly

			/// <inheritdoc cref="TextBox.Text"/>
			public new string Text
			{
				get {
					return getText();
				}

				// Hides Panel.Text and routes the text to the shown child, which is also where
				// doChange reads it from.
				set {
					setText(value);
				}
			} // get Text

			/// <inheritdoc cref="TextBox.TextChanged"/>
			public new event EventHandler TextChanged
			{
				// Subscribes the handler to the shown child's TextChanged, alongside the doChange
				// handler added in the constructor.
				add {
					addTextChanged(value);
				}

				remove {
					removeTextChanged(value);
				}
			} // get TextChanged

			/// <inheritdoc cref="TextBox.Click"/>
			public new EventHandler Click
			{
				get {
					return getClick();
				}
				set {
					setClick(value);
				}
			} // get Click

			/// <inheritdoc cref="TextBox.ContextMenuChanged"/>
			public new EventHandler ContextMenuChanged
			{
				get {
					return getContextMenuChanged();
				}
				set {
					setContextMenuChanged(value);
				}
			} // get ContextMenuChanged

			/// <inheritdoc cref="TextBox.DoubleClick"/>
			public new EventHandler DoubleClick
			{
				get {
					return getDoubleClick();
				}
				set {
					setDoubleClick(value);
				}
			} // get DoubleClick

			/// <inheritdoc cref="TextBox.Enter"/>
			public new EventHandler Enter
			{
				get {
					return getEnter();
				}
				set {
					setEnter(value);
				}
			} // get Enter

			/// <inheritdoc cref="TextBox.Leave"/>
			public new EventHandler Leave
			{
				get {
					return getLeave();
				}
				set {
					setLeave(value);
				}
			} // get Leave

			/// <inheritdoc cref="TextBox.KeyDown"/>
			public new System.Windows.Forms.KeyEventHandler KeyDown
			{
				get {
					return getKeyDown();
				}
				set {
					setKeyDown(value);
				}
			} // get KeyDown

			/// <inheritdoc cref="TextBox.KeyPress"/>
			public new System.Windows.Forms.KeyPressEventHandler KeyPress
			{
				get {
					return getKeyPress();
				}
				set {
					setKeyPress(value);
				}
			} // get KeyPress

			/// <inheritdoc cref="TextBox.KeyUp"/>
			public new System.Windows.Forms.KeyEventHandler KeyUp
			{
				get {
					return getKeyUp();
				}
				set {
					setKeyUp(value);
				}
			} // get KeyUp

			/// <inheritdoc cref="TextBox.MouseDown"/>
			public new System.Windows.Forms.MouseEventHandler MouseDown
			{
				get {
					return getMouseDown();
				}
				set {
					setMouseDown(value);
				}
			} // get MouseDown

			/// <inheritdoc cref="TextBox.MouseMove"/>
			public new System.Windows.Forms.MouseEventHandler MouseMove
			{
				get {
					return getMouseMove();
				}
				set {
					setMouseMove(value);
				}
			} // get MouseMove

			/// <inheritdoc cref="TextBox.MouseUp"/>
			public new System.Windows.Forms.MouseEventHandler MouseUp
			{
				get {
					return getMouseUp();
				}
				set {
					setMouseUp(value);
				}
			} // get MouseUp

			/// <inheritdoc cref="TextBox.MouseWheel"/>
			public new System.Windows.Forms.MouseEventHandler MouseWheel
			{
				get {
					return getMouseWheel();
				}
				set {
					setMouseWheel(value);
				}
			} // get MouseWheel

			#pragma warning restore 109
																			
			#endregion

	}
}
