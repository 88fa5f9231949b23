/*
 * Backs three toolkit controls with Windows Forms: a check box, a radio button and a panel. Each
 * class creates its native control in doCreate, stores it in nativeObject and parents it to the
 * context's native parent. Its property accessors then cast nativeObject back and read or write
 * the native control. Native Click events go through doNativeClick and raiseClick to the toolkit
 * onClick callback, which always receives this.master. Font setters build a new Font that keeps
 * the current name, size or style except for the one part being changed. The panel keeps a string
 * id map next to its native child list, and each class returns a shared MetaClass instance that
 * reports the class and builds new instances from a context.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LorlaRel.NDK;
using LorlaRel.NDK.PVL;

using RTL = LorlaRel.RTL;

namespace Internal
{
/// <summary>   Windows Forms check box implementation.   </summary>
internal class PvlCheckBoxWinForms : PvlControlWinForms, LorlaRel.NDK.PVL.IGIS_PvlCheckBox
{
   /// <summary>
   /// Toolkit click callback, or null when none is set. It is read and replaced only through
   /// fget_OnClick and fset_OnClick and is invoked by raiseClick.
   /// </summary>
   protected LorlaRel.NDK.PVL.DRAROVEL_PvlEvent onClick;

   /// <summary>   Create a platform object.   </summary>
   ///
   /// <param name="_context"> Platform control context. </param>
   protected internal override void doCreate( LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context )
   {

      // The native check box lives in nativeObject, and every accessor below casts it back to
      // CheckBox, so those accessors need doCreate to have run first.
      this.nativeObject = new System.Windows.Forms.CheckBox();
      // The caption is assigned before Size is taken from PreferredSize, so the first size fits
      // that caption. Nothing in this class resizes the control when fset_Caption changes the text
      // later.
      Control _c = (( System.Windows.Forms.CheckBox )this.nativeObject as System.Windows.Forms.CheckBox);
      (_c as System.Windows.Forms.CheckBox).Text = "for height calculations";
      (_c as System.Windows.Forms.Control).Size = (_c as System.Windows.Forms.CheckBox).PreferredSize;
      (_c as System.Windows.Forms.CheckBox).Click += this.doNativeClick;
      (this.nativeObject as System.Windows.Forms.Control).Parent = _context.NativeParent as System.Windows.Forms.Control;
   }

   /// <summary>
   /// Handler attached to the native Click event in doCreate. It ignores the sender and event
   /// arguments and forwards the click to raiseClick with this.master.
   /// </summary>
   internal void doNativeClick( object _sender, EventArgs _e )
   {
      PvlCheckBoxWinForms _self = this;
      _self.raiseClick( this.master );
   }

   /// <summary>
   /// The callback always receives this.master as its argument. With no callback set, a click does
   /// nothing.
   /// </summary>
   internal void raiseClick( object _param )
   {
      if ( this.onClick != null )
         this.onClick( this.master );
   }

   #region IGIS_PvlCheckBox Members

   /// <summary>   Checked state property.   </summary>
   protected internal bool fget_Checked()
   {
      // Reads Checked straight from the native control, so a toggle by the user is seen at once
      // without any cached copy.
      bool _result = (( System.Windows.Forms.CheckBox )this.nativeObject as System.Windows.Forms.CheckBox).Checked;
      return _result;
   }
   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlCheckBox"/>
   bool LorlaRel.NDK.PVL.IGIS_PvlCheckBox.fget_Checked()
   {
      // Each explicit interface member in this class only forwards to the protected internal
      // method of the same name, so behaviour changes belong in those methods.
      return this.fget_Checked();
   }
   /// <summary>    
   ///  Sets the checked state.
   ///  </summary>
   protected internal void fset_Checked( bool _value )
   {
      (( System.Windows.Forms.CheckBox )this.nativeObject as System.Windows.Forms.CheckBox).Checked = _value;
   }
   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlCheckBox"/>
   void LorlaRel.NDK.PVL.IGIS_PvlCheckBox.fset_Checked(bool _value)
   {
      this.fset_Checked(_value);
   }
   /// <summary>   Label text property.   </summary>
   protected internal string fget_Caption()
   {
      string _result = (( System.Windows.Forms.CheckBox )this.nativeObject as System.Windows.Forms.CheckBox).Text;
      return _result;
   }
   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlCheckBox"/>
   string LorlaRel.NDK.PVL.IGIS_PvlCheckBox.fget_Caption()
   {
      return this.fget_Caption();
   }
   /// <summary>    
   ///  Sets the label text.
   ///  </summary>
   protected internal void fset_Caption( string _value )
   {
      (( System.Windows.Forms.CheckBox )this.nativeObject as System.Windows.Forms.CheckBox).Text = _value;
   }
   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlCheckBox"/>
   void LorlaRel.NDK.PVL.IGIS_PvlCheckBox.fset_Caption(string _value)
   {
      this.fset_Caption(_value);
   }
   /// <summary>   Font size property.   </summary>
   protected internal int fget_FontSize()
   {
      // RoundS turns the float point size of the current Font into an int, so a fractional size is
      // reported only as a whole number. Writing it back through fset_FontSize keeps only that
      // integer.
      int _result = (int)LorlaRel.RTL.__Global.RoundS( (( System.Windows.Forms.CheckBox )this.nativeObject as System.Windows.Forms.CheckBox).Font.Size );
      return _result;
   }
   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlCheckBox"/>
   int LorlaRel.NDK.PVL.IGIS_PvlCheckBox.fget_FontSize()
   {
      return this.fget_FontSize();
   }
   /// <summary>    
   ///   Sets the font size.
   ///  </summary>
   protected internal void fset_FontSize( int _value )
   {
      (( System.Windows.Forms.CheckBox )this.nativeObject as System.Windows.Forms.CheckBox).Font = new System.Drawing.Font( (( System.Windows.Forms.CheckBox )this.nativeObject as System.Windows.Forms.CheckBox).Font.Name, 
                              (float)_value, 
                              (( System.Windows.Forms.CheckBox )this.nativeObject as System.Windows.Forms.CheckBox).Font.Style);
   }
   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlCheckBox"/>
   void LorlaRel.NDK.PVL.IGIS_PvlCheckBox.fset_FontSize(int _value)
   {
      // A Font cannot be changed in place, so fset_FontSize builds a new Font with the current
      // name and style and the new size. fset_FontStyle and fset_FontFamily work the same way,
      // each replacing one of the three parts.
      this.fset_FontSize(_value);
   }
   /// <summary>   Font style property.   </summary>
   protected internal LorlaRel.NDK.DRAROVEL_FontStyle fget_FontStyle()
   {
      
      // Each Drawing style bit (1 Bold, 2 Italic, 4 Underline, 8 Strikeout) is turned into the
      // named toolkit flag. The result does not depend on the numeric values of DRAROVEL_FontStyle. A
      // Regular font gives 0.
      LorlaRel.NDK.DRAROVEL_FontStyle _result = (LorlaRel.NDK.DRAROVEL_FontStyle)0;
      // _fnt holds only the flag being added in each branch, and _result collects all of them,
      // starting from 0.
      LorlaRel.NDK.DRAROVEL_FontStyle _fnt = (LorlaRel.NDK.DRAROVEL_FontStyle)0;

      // Example: a Bold and Underline font has style value 1 + 4 = 5. The tests for 1 and 4 pass
      // and those for 2 and 8 fail, so the result is Bold | Underline.
      if ( ((int)(( System.Windows.Forms.CheckBox )this.nativeObject as System.Windows.Forms.CheckBox).Font.Style & 1) !=0 )
      {
         _fnt = LorlaRel.NDK.DRAROVEL_FontStyle.Bold;
         _result = _result | _fnt;
      }
      if ( ((int)(( System.Windows.Forms.CheckBox )this.nativeObject as System.Windows.Forms.CheckBox).Font.Style & 2) !=0 )
      {
         _fnt = LorlaRel.NDK.DRAROVEL_FontStyle.Italic;
         _result = _result | _fnt;
      }

      if ( ((int)(( System.Windows.Forms.CheckBox )this.nativeObject as System.Windows.Forms.CheckBox).Font.Style & 4) !=0 )
      {
         _fnt = LorlaRel.NDK.DRAROVEL_FontStyle.Underline;
         _result = _result | _fnt;
      }
      if ( ((int)(( System.Windows.Forms.CheckBox )this.nativeObject as System.Windows.Forms.CheckBox).Font.Style & 8) !=0 )
      {
         _fnt = LorlaRel.NDK.DRAROVEL_FontStyle.StrikeOut;
         _result = _result | _fnt;
      }
      return _result;
   }
   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlCheckBox"/>
   LorlaRel.NDK.DRAROVEL_FontStyle LorlaRel.NDK.PVL.IGIS_PvlCheckBox.fget_FontStyle()
   {
      return this.fget_FontStyle();
   }
   /// <summary>   
   ///  Sets the font style.
   ///  </summary>
   protected internal void fset_FontStyle( LorlaRel.NDK.DRAROVEL_FontStyle _value )
   {
      // Unlike the getter, this setter tests bits 1, 2, 4 and 8 of the toolkit value directly. It
      // therefore relies on the toolkit flags sitting in the same bits as the matching Drawing
      // flags.
      System.Drawing.FontStyle _fnt = (System.Drawing.FontStyle)0;
      if ( ((int)_value & 1) !=0 )
      {
         // Each bit adds its weight at most once, so the sum equals a bitwise OR. For example,
         // bits 2 and 8 give 2 + 8 = 10, which is Italic | Strikeout, and 0 gives Regular. Bits
         // above 8 are ignored.
         _fnt = _fnt + 1;
      }
      if ( ((int)_value & 2) !=0 )
      {
         _fnt = _fnt + 2;
      }
      if ( ((int)_value & 4) !=0 )
      {
         _fnt = _fnt + 4;
      }

      if ( ((int)_value & 8) !=0 )
      {
         _fnt = _fnt + 8;
      }
      (( System.Windows.Forms.CheckBox )this.nativeObject as System.Windows.Forms.CheckBox).Font = new System.Drawing.Font(
                              (( System.Windows.Forms.CheckBox )this.nativeObject as System.Windows.Forms.CheckBox).Font.Name,
                              (( System.Windows.Forms.CheckBox )this.nativeObject as System.Windows.Forms.CheckBox).Font.Size, _fnt);
   }
   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlCheckBox"/>
   void LorlaRel.NDK.PVL.IGIS_PvlCheckBox.fset_FontStyle(LorlaRel.NDK.DRAROVEL_FontStyle _value)
   {
      this.fset_FontStyle(_value);
   }
   /// <summary>   Font Family property.   </summary>
   protected internal string fget_FontFamily()
   {
      string _result = (( System.Windows.Forms.CheckBox )this.nativeObject as System.Windows.Forms.CheckBox).Font.Name;
      return _result;
   }
   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlCheckBox"/>
   string LorlaRel.NDK.PVL.IGIS_PvlCheckBox.fget_FontFamily()
   {
      return this.fget_FontFamily();
   }
   /// <summary>    
   ///  Sets the font family.
   ///  </summary>
   protected internal void fset_FontFamily( string _value )
   {
      (( System.Windows.Forms.CheckBox )this.nativeObject as System.Windows.Forms.CheckBox).Font = new System.Drawing.Font(_value, 
                                 (( System.Windows.Forms.CheckBox )this.nativeObject as System.Windows.Forms.CheckBox).Font.Size, 
                                 (( System.Windows.Forms.CheckBox )this.nativeObject as System.Windows.Forms.CheckBox).Font.Style);
   }
   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlCheckBox"/>
   void LorlaRel.NDK.PVL.IGIS_PvlCheckBox.fset_FontFamily(string _value)
   {
      // fset_FontFamily replaces only the name and keeps the size and style, so the three font
      // setters can be called in any order without undoing each other.
      this.fset_FontFamily(_value);
   }
   /// <summary>   Event called if button is clicked.   </summary>
   protected internal LorlaRel.NDK.PVL.DRAROVEL_PvlEvent fget_OnClick()
   {
      // Returns the stored callback as it is, or null if none was set.
      LorlaRel.NDK.PVL.DRAROVEL_PvlEvent _result = this.onClick;
      return _result;
   }
   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlCheckBox"/>
   LorlaRel.NDK.PVL.DRAROVEL_PvlEvent LorlaRel.NDK.PVL.IGIS_PvlCheckBox.fget_OnClick()
   {
      return this.fget_OnClick();
   }
   /// <summary>    
   ///  Sets method to be execute on clicked.
   ///  </summary>
   protected internal void fset_OnClick( LorlaRel.NDK.PVL.DRAROVEL_PvlEvent _value )
   {
      // Replaces any earlier callback. Passing null turns click notification off, because
      // raiseClick checks for null.
      this.onClick = _value;
   }
   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlCheckBox"/>
   void LorlaRel.NDK.PVL.IGIS_PvlCheckBox.fset_OnClick(LorlaRel.NDK.PVL.DRAROVEL_PvlEvent _value)
   {
      this.fset_OnClick(_value);
   }

   #endregion //IGIS_PvlCheckBox
   /// <summary>   Sets this control as a focus point.   </summary>
   public override void SetFocus()
   {
      (( System.Windows.Forms.CheckBox )this.nativeObject as System.Windows.Forms.CheckBox).Focus();
   }

   /// <summary>
   /// Every check box instance returns the same static MetaClass object.
   /// </summary>
   public override PvlNativeWinForms.MetaClass GetMetaClass() { return PvlCheckBoxWinForms.MetaClass.Instance; }

   /// <summary>   Constructor.   </summary>
   ///
   /// <param name="_context"> Platform control context. </param>
   public PvlCheckBoxWinForms(LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context)
      : base( _context)
   {
   }

   /// <summary>   Meta class for the check box implementation.   </summary>
   public class MetaClass : PvlControlWinForms.MetaClass
   {
      /// <summary>   An instance of MetaClass class.   </summary>
      public static readonly MetaClass Instance = new MetaClass();
      
      /// <summary>
      /// Being protected internal, this constructor can only be used inside the assembly or by
      /// subclasses, so callers share Instance.
      /// </summary>
      protected internal MetaClass() : base() { }

      public override Type ActualType() { return typeof( PvlCheckBoxWinForms ); }
      /// <summary>
      /// Factory reached through the metaclass: it builds a new check box wrapper for the given
      /// context, and ActualType reports the class it creates.
      /// </summary>
      public override object @new( LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context )
      {
         return new PvlCheckBoxWinForms(_context);
      }
   }
}

/// <summary>   Windows Forms radio button implementation.   </summary>
internal class PvlRadioButtonWinForms : PvlControlWinForms, LorlaRel.NDK.PVL.IGIS_PvlRadioButton
{
   /// <summary>
   /// Toolkit click callback, playing the same role as in the check box.
   /// </summary>
   protected LorlaRel.NDK.PVL.DRAROVEL_PvlEvent onClick;
   /// <summary>
   /// The delegate for doNativeClick is kept so that raiseClick removes and re-adds the very
   /// delegate attached in doCreate.
   /// </summary>
   private EventHandler clickHandler;

   /// <summary>   Create a platform object.   </summary>
   ///
   /// <param name="_context"> Platform control context. </param>
   protected internal override void doCreate( LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context )
   {
      // Unlike the check box, the parent is set here before the caption and size are applied.
      this.nativeObject = new System.Windows.Forms.RadioButton();
      (this.nativeObject as System.Windows.Forms.Control).Parent = _context.NativeParent as System.Windows.Forms.Control;
      Control _c = (( System.Windows.Forms.RadioButton )this.nativeObject as System.Windows.Forms.RadioButton);
      (_c as System.Windows.Forms.ButtonBase).Text = "for height calculations";
      (_c as System.Windows.Forms.Control).Size = (_c as System.Windows.Forms.RadioButton).PreferredSize;
      // The field is filled before the handler is subscribed, so it is never null by the time a
      // click can reach raiseClick.
      this.clickHandler = this.doNativeClick;
      (_c as System.Windows.Forms.RadioButton).Click += this.clickHandler;
   }

   internal void raiseClick( object _param )
   {
      // While the group is unchecked and the callback runs, the native Click handler is detached,
      // so a Click raised by the native button during that time does not re-enter raiseClick. The
      // finally block reattaches it even when UncheckGroup or the callback throws.
      try
      {
         (( System.Windows.Forms.RadioButton )this.nativeObject as System.Windows.Forms.RadioButton).Click -= this.clickHandler;
         (( object )this.master as LorlaRel.NDK.PVL.DRAROVEL_PvlRadioButton).UncheckGroup( (( object )this.master as LorlaRel.NDK.PVL.DRAROVEL_PvlRadioButton) );
         // The toolkit callback runs only after UncheckGroup has been called on master with master
         // itself as the argument. It is skipped when no callback is set.
         if ( this.onClick != null )
            this.onClick( this.master );
      }
      finally
      {
         (( System.Windows.Forms.RadioButton )this.nativeObject as System.Windows.Forms.RadioButton).Click += this.clickHandler;
      }
   }

   /// <summary>
   /// Native Click handler. It ignores the sender and event arguments and forwards the click to
   /// raiseClick with this.master.
   /// </summary>
   internal void doNativeClick( object _sender, EventArgs _e )
   {
      PvlRadioButtonWinForms _self = this;
      _self.raiseClick( this.master );
   }

   #region IGIS_PvlCheckBox Members

   /// <summary>   Checked state property.   </summary>
   protected internal bool fget_Checked()
   {
      // Reads Checked straight from the native radio button each time.
      bool _result = (( System.Windows.Forms.RadioButton )this.nativeObject as System.Windows.Forms.RadioButton).Checked;
      return _result;
   }
   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlCheckBox"/>
   bool LorlaRel.NDK.PVL.IGIS_PvlCheckBox.fget_Checked()
   {
      // As in the check box, the explicit interface members here only forward to the protected
      // internal methods.
      return this.fget_Checked();
   }
   /// <summary>    
   ///  Sets the checked state.
   ///  </summary>
   protected internal void fset_Checked( bool _value )
   {
      (( System.Windows.Forms.RadioButton )this.nativeObject as System.Windows.Forms.RadioButton).Checked = _value;
   }
   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlCheckBox"/>
   void LorlaRel.NDK.PVL.IGIS_PvlCheckBox.fset_Checked(bool _value)
   {
      this.fset_Checked(_value);
   }

   #endregion IGIS_PvlCheckBox


   #region IGIS_PvlRadioButton Members

   /// <summary>   Group property.   </summary>
   protected internal string fget_Group()
   {
      string _result = default(string);
      return _result;
   }
   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlRadioButton"/>
   string LorlaRel.NDK.PVL.IGIS_PvlRadioButton.fget_Group()
   {
      return this.fget_Group();
   }
   /// <summary>    
   ///  Sets the group.
   ///  </summary>
   protected internal void fset_Group( string _value )
   {
   }
   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlRadioButton"/>
   void LorlaRel.NDK.PVL.IGIS_PvlRadioButton.fset_Group(string _value)
   {
      this.fset_Group(_value);
   }

   #endregion IGIS_PvlRadioButton


   #region IGIS_PvlCheckBox Members

   /// <summary>   Label text property.   </summary>
   protected internal string fget_Caption()
   {
      string _result = (( System.Windows.Forms.RadioButton )this.nativeObject as System.Windows.Forms.RadioButton).Text;
      return _result;
   }
   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlCheckBox"/>
   string LorlaRel.NDK.PVL.IGIS_PvlCheckBox.fget_Caption()
   {
      return this.fget_Caption();
   }
   /// <summary>    
   ///  Sets the label text.
   ///  </summary>
   protected internal void fset_Caption( string _value )
   {
      (( System.Windows.Forms.RadioButton )this.nativeObject as System.Windows.Forms.RadioButton).Text = _value;
   }
   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlCheckBox"/>
   void LorlaRel.NDK.PVL.IGIS_PvlCheckBox.fset_Caption(string _value)
   {
      this.fset_Caption(_value);
   }
   /// <summary>   Font size property.   </summary>
   protected internal int fget_FontSize()
   {
      // Same rounding as the check box: RoundS turns the float point size into a whole number, so
      // a fractional size does not survive a read and a write.
      int _result = (int)LorlaRel.RTL.__Global.RoundS( (( System.Windows.Forms.RadioButton )this.nativeObject as System.Windows.Forms.RadioButton).Font.Size );
      return _result;
   }
   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlCheckBox"/>
   int LorlaRel.NDK.PVL.IGIS_PvlCheckBox.fget_FontSize()
   {
      return this.fget_FontSize();
   }
   /// <summary>    
   ///   Sets the font size.
   ///  </summary>
   protected internal void fset_FontSize( int _value )
   {
      (( System.Windows.Forms.RadioButton )this.nativeObject as System.Windows.Forms.RadioButton).Font = new System.Drawing.Font( (( System.Windows.Forms.RadioButton )this.nativeObject as System.Windows.Forms.RadioButton).Font.Name, 
                              (float)_value, 
                              (( System.Windows.Forms.RadioButton )this.nativeObject as System.Windows.Forms.RadioButton).Font.Style);
   }
   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlCheckBox"/>
   void LorlaRel.NDK.PVL.IGIS_PvlCheckBox.fset_FontSize(int _value)
   {
      this.fset_FontSize(_value);
   }
   /// <summary>   Font style property.   </summary>
   protected internal LorlaRel.NDK.DRAROVEL_FontStyle fget_FontStyle()
   {
      
      // Each Drawing style bit (1 Bold, 2 Italic, 4 Underline, 8 Strikeout) is turned into the
      // named toolkit flag. The result does not depend on the numeric values of DRAROVEL_FontStyle. A
      // Regular font gives 0.
      LorlaRel.NDK.DRAROVEL_FontStyle _result = (LorlaRel.NDK.DRAROVEL_FontStyle)0;
      // Same mapping as the check box getter: each Drawing style bit 1, 2, 4 and 8 ORs in its
      // named toolkit flag, and a Regular font gives 0.
      LorlaRel.NDK.DRAROVEL_FontStyle _fnt = (LorlaRel.NDK.DRAROVEL_FontStyle)0;

      if ( ((int)(( System.Windows.Forms.RadioButton )this.nativeObject as System.Windows.Forms.RadioButton).Font.Style & 1) !=0 )
      {
         _fnt = LorlaRel.NDK.DRAROVEL_FontStyle.Bold;
         _result = _result | _fnt;
      }
      if ( ((int)(( System.Windows.Forms.RadioButton )this.nativeObject as System.Windows.Forms.RadioButton).Font.Style & 2) !=0 )
      {
         _fnt = LorlaRel.NDK.DRAROVEL_FontStyle.Italic;
         _result = _result | _fnt;
      }

      if ( ((int)(( System.Windows.Forms.RadioButton )this.nativeObject as System.Windows.Forms.RadioButton).Font.Style & 4) !=0 )
      {
         _fnt = LorlaRel.NDK.DRAROVEL_FontStyle.Underline;
         _result = _result | _fnt;
      }
      if ( ((int)(( System.Windows.Forms.RadioButton )this.nativeObject as System.Windows.Forms.RadioButton).Font.Style & 8) !=0 )
      {
         _fnt = LorlaRel.NDK.DRAROVEL_FontStyle.StrikeOut;
         _result = _result | _fnt;
      }
      return _result;
   }
   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlCheckBox"/>
   LorlaRel.NDK.DRAROVEL_FontStyle LorlaRel.NDK.PVL.IGIS_PvlCheckBox.fget_FontStyle()
   {
      return this.fget_FontStyle();
   }
   /// <summary>   
   ///  Sets the font style.
   ///  </summary>
   protected internal void fset_FontStyle( LorlaRel.NDK.DRAROVEL_FontStyle _value )
   {
      // Same bit-for-bit mapping as the check box setter. For example, bits 1 and 2 give 1 + 2 =
      // 3, which is Bold | Italic, applied with the current name and size.
      System.Drawing.FontStyle _fnt = (System.Drawing.FontStyle)0;
      if ( ((int)_value & 1) !=0 )
      {
         _fnt = _fnt + 1;
      }
      if ( ((int)_value & 2) !=0 )
      {
         _fnt = _fnt + 2;
      }
      if ( ((int)_value & 4) !=0 )
      {
         _fnt = _fnt + 4;
      }

      if ( ((int)_value & 8) !=0 )
      {
         _fnt = _fnt + 8;
      }
      (( System.Windows.Forms.RadioButton )this.nativeObject as System.Windows.Forms.RadioButton).Font = new System.Drawing.Font(
                              (( System.Windows.Forms.RadioButton )this.nativeObject as System.Windows.Forms.RadioButton).Font.Name,
                              (( System.Windows.Forms.RadioButton )this.nativeObject as System.Windows.Forms.RadioButton).Font.Size, _fnt);
   }
   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlCheckBox"/>
   void LorlaRel.NDK.PVL.IGIS_PvlCheckBox.fset_FontStyle(LorlaRel.NDK.DRAROVEL_FontStyle _value)
   {
      // The new Font keeps the current name and size, so only the style changes.
      this.fset_FontStyle(_value);
   }
   /// <summary>   Font Family property.   </summary>
   protected internal string fget_FontFamily()
   {
      string _result = (( System.Windows.Forms.RadioButton )this.nativeObject as System.Windows.Forms.RadioButton).Font.Name;
      return _result;
   }
   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlCheckBox"/>
   string LorlaRel.NDK.PVL.IGIS_PvlCheckBox.fget_FontFamily()
   {
      return this.fget_FontFamily();
   }
   /// <summary>    
   ///  Sets the font family.
   ///  </summary>
   protected internal void fset_FontFamily( string _value )
   {
      (( System.Windows.Forms.RadioButton )this.nativeObject as System.Windows.Forms.RadioButton).Font = new System.Drawing.Font(_value, 
                                 (( System.Windows.Forms.RadioButton )this.nativeObject as System.Windows.Forms.RadioButton).Font.Size, 
                                 (( System.Windows.Forms.RadioButton )this.nativeObject as System.Windows.Forms.RadioButton).Font.Style);
   }
   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlCheckBox"/>
   void LorlaRel.NDK.PVL.IGIS_PvlCheckBox.fset_FontFamily(string _value)
   {
      // fset_FontFamily keeps the current size and style and changes only the name.
      this.fset_FontFamily(_value);
   }
   /// <summary>   Event called if button is clicked.   </summary>
   protected internal LorlaRel.NDK.PVL.DRAROVEL_PvlEvent fget_OnClick()
   {
      LorlaRel.NDK.PVL.DRAROVEL_PvlEvent _result = this.onClick;
      return _result;
   }
   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlCheckBox"/>
   LorlaRel.NDK.PVL.DRAROVEL_PvlEvent LorlaRel.NDK.PVL.IGIS_PvlCheckBox.fget_OnClick()
   {
      return this.fget_OnClick();
   }
   /// <summary>    
   ///  Sets method to be execute on clicked.
   ///  </summary>
   protected internal void fset_OnClick( LorlaRel.NDK.PVL.DRAROVEL_PvlEvent _value )
   {
      // Replaces any earlier callback. A null value stops raiseClick from calling anything, though
      // UncheckGroup is still called.
      this.onClick = _value;
   }
   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlCheckBox"/>
   void LorlaRel.NDK.PVL.IGIS_PvlCheckBox.fset_OnClick(LorlaRel.NDK.PVL.DRAROVEL_PvlEvent _value)
   {
      this.fset_OnClick(_value);
   }

   #endregion //IGIS_PvlCheckBox
   /// <summary>   Sets this control as a focus point.   </summary>
   public override void SetFocus()
   {
      (( System.Windows.Forms.RadioButton )this.nativeObject as System.Windows.Forms.RadioButton).Focus();
   }
   public void UncheckGroup( LorlaRel.NDK.PVL.DRAROVEL_PvlRadioButton _radioButton )
   {
   }

   /// <summary>
   /// Every radio button instance returns the same static MetaClass object.
   /// </summary>
   public override PvlNativeWinForms.MetaClass GetMetaClass() { return PvlRadioButtonWinForms.MetaClass.Instance; }

   /// <summary>   Constructor.   </summary>
   ///
   /// <param name="_context"> Platform control context. </param>
   public PvlRadioButtonWinForms(LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context)
      : base( _context)
   {
   }

   /// <summary>   Meta class for the radio button implementation.   </summary>
   public class MetaClass : PvlControlWinForms.MetaClass
   {
      /// <summary>   An instance of MetaClass class.   </summary>
      public static readonly MetaClass Instance = new MetaClass();
      
      protected internal MetaClass() : base() { }

      public override Type ActualType() { return typeof( PvlRadioButtonWinForms ); }
      /// <summary>
      /// Factory reached through the metaclass: it builds a new radio button wrapper for the given
      /// context.
      /// </summary>
      public override object @new( LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context )
      {
         return new PvlRadioButtonWinForms(_context);
      }
   }
}

/// <summary>   Windows Forms panel implementation.   </summary>
internal class PvlPanelWinForms : PvlControlWinForms, LorlaRel.NDK.PVL.IGIS_PvlPanel
{
   /// <summary>
   /// Maps a caller-chosen id to a control. It is filled only by the two-argument AddComponent,
   /// read by GetById, and cleared together with the native children in RemoveAllComponents.
   /// </summary>
   private RTL.TDictionary<string, LorlaRel.NDK.PVL.DRAROVEL_PvlControl> controlsById;

   /// <summary>   Create a platform object.   </summary>
   ///
   /// <param name="_context"> Platform control context. </param>
   protected internal override void doCreate( LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context )
   {
      // The panel starts with no border, so fget_Border reads false until fset_Border(true) is
      // called.
      this.nativeObject = new System.Windows.Forms.Panel();
      (this.nativeObject as System.Windows.Forms.Panel).BorderStyle = System.Windows.Forms.BorderStyle.None;
      (this.nativeObject as System.Windows.Forms.Control).Parent = _context.NativeParent as System.Windows.Forms.Control;
      // The id map is created together with the native panel, so GetById and RemoveAllComponents
      // can use it right after doCreate.
      this.controlsById = new RTL.TDictionary<string, LorlaRel.NDK.PVL.DRAROVEL_PvlControl>();
   }
        
   /// <summary>   Destroy a platform object.   </summary>
   protected internal override void doDestroy(  )
   {
      // FreeObject takes the map through an object variable by reference. Whatever it leaves there
      // is written back to controlsById, and base.doDestroy is called only after that.
      object _tmpObject = this.controlsById;
      RTL.__Global.FreeObject( ref _tmpObject );
      this.controlsById = (LorlaRel.RTL.TDictionary<string,LorlaRel.NDK.PVL.DRAROVEL_PvlControl>)_tmpObject;
      
      base.doDestroy();
   }


   #region IGIS_PvlPanel Members

   /// <summary>   Scrollable property.   </summary>
   protected internal bool fget_Scrollable()
   {
      // Scrollable maps onto AutoScroll, which shows scroll bars when child controls extend past
      // the panel's client area.
      bool _result = (( System.Windows.Forms.Panel )this.nativeObject as System.Windows.Forms.Panel).AutoScroll;
      return _result;
   }
   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlPanel"/>
   bool LorlaRel.NDK.PVL.IGIS_PvlPanel.fget_Scrollable()
   {
      return this.fget_Scrollable();
   }
   /// <summary>    
   ///  Sets a scrollable flag.
   ///  </summary>
   protected internal void fset_Scrollable( bool _value )
   {
      (( System.Windows.Forms.Panel )this.nativeObject as System.Windows.Forms.Panel).AutoScroll = _value;
   }
   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlPanel"/>
   void LorlaRel.NDK.PVL.IGIS_PvlPanel.fset_Scrollable(bool _value)
   {
      this.fset_Scrollable(_value);
   }
   /// <summary>   Border visibility property.   </summary>
   protected internal bool fget_Border()
   {
      // Only FixedSingle reads as true. Any other border style, including Fixed3D, reads as false.
      bool _result = (( System.Windows.Forms.Panel )this.nativeObject as System.Windows.Forms.Panel).BorderStyle == System.Windows.Forms.BorderStyle.FixedSingle;
      return _result;
   }
   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlPanel"/>
   bool LorlaRel.NDK.PVL.IGIS_PvlPanel.fget_Border()
   {
      return this.fget_Border();
   }
   /// <summary>    
   ///  Sets a border visibility property.
   ///  </summary>
   protected internal void fset_Border( bool _value )
   {
      // true gives FixedSingle and false gives None, so a set followed by a get returns the same
      // value.
      if ( _value )
         (( System.Windows.Forms.Panel )this.nativeObject as System.Windows.Forms.Panel).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      else
         (( System.Windows.Forms.Panel )this.nativeObject as System.Windows.Forms.Panel).BorderStyle = System.Windows.Forms.BorderStyle.None;
   }
   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlPanel"/>
   void LorlaRel.NDK.PVL.IGIS_PvlPanel.fset_Border(bool _value)
   {
      this.fset_Border(_value);
   }

   #endregion IGIS_PvlPanel

   #region IGIS_PvlPanel Members

   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlPanel"/>
   public void AddComponent( LorlaRel.NDK.PVL.DRAROVEL_PvlControl _control )
   {
      
      (_control.NativeControl as System.Windows.Forms.Control).Parent = (( System.Windows.Forms.Panel )this.nativeObject as System.Windows.Forms.Panel);
      // The control is first reparented to the panel. Only ListView and ListBox children are then
      // stretched to the panel's width and height as they are at that moment; later panel resizes
      // are not applied here, and other controls keep their own size.
      if( _control.NativeControl is System.Windows.Forms.ListView  || _control.NativeControl is System.Windows.Forms.ListBox )
      {
         (_control.NativeControl as System.Windows.Forms.Control).Width = (( System.Windows.Forms.Panel )this.nativeObject as System.Windows.Forms.Panel).Width;
         (_control.NativeControl as System.Windows.Forms.Control).Height = (( System.Windows.Forms.Panel )this.nativeObject as System.Windows.Forms.Panel).Height;
      }
   }

   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlPanel"/>
   public void AddComponent( LorlaRel.NDK.PVL.DRAROVEL_PvlControl _control, string _id )
   {
      
      // If the map is null, for example after doDestroy, a fresh empty map is created before the
      // id is registered.
      if (this.controlsById == null)
         this.controlsById = new RTL.TDictionary<String, LorlaRel.NDK.PVL.DRAROVEL_PvlControl >();

      // A duplicate id throws before anything changes, so neither the map nor the native parent is
      // touched. The message comes from the GIS_RS_ERR_FIELDEXIST resource.
      if ( this.controlsById.ContainsKey( _id ) )
      {
         throw new LorlaRel.NDK.EGIS_Exception( LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_ERR_FIELDEXIST), "", 0 );
      }
      // The id is recorded first. The one-argument overload then does the reparenting and the list
      // sizing, so a control added by id is placed exactly like one added without an id.
      this.controlsById.Add( _id, _control );
      this.AddComponent( _control);
   }

   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlPanel"/>
   public void RemoveAllComponents(  )
   {
      (( System.Windows.Forms.Panel )this.nativeObject as System.Windows.Forms.Panel).Controls.Clear();
      // The native child list and the id map are emptied together, so no earlier id stays
      // registered. Controls.Clear removes the children from the panel without disposing them.
      this.controlsById.Clear();
   }

   /// <inheritdoc cref="LorlaRel.NDK.PVL.IGIS_PvlPanel"/>
   public LorlaRel.NDK.PVL.DRAROVEL_PvlControl GetById( string _id )
   {
      // The boolean from TryGetValue is not checked. An unknown id therefore returns whatever
      // TryGetValue assigns to the out variable instead of throwing.
      LorlaRel.NDK.PVL.DRAROVEL_PvlControl _control;
      this.controlsById.TryGetValue( _id, out _control );
      return _control;
   }

   #endregion IGIS_PvlPanel


   /// <summary>
   /// Every panel instance returns the same static MetaClass object.
   /// </summary>
   public override PvlNativeWinForms.MetaClass GetMetaClass() { return PvlPanelWinForms.MetaClass.Instance; }

   /// <summary>   Constructor.   </summary>
   ///
   /// <param name="_context"> Platform control context. </param>
   public PvlPanelWinForms(LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context)
      : base( _context)
   {
   }

   /// <summary>   Meta class for the panel implementation.   </summary>
   public class MetaClass : PvlControlWinForms.MetaClass
   {
      /// <summary>   An instance of MetaClass class.   </summary>
      public static readonly MetaClass Instance = new MetaClass();

      protected internal MetaClass() : base() { }

      public override Type ActualType() { return typeof( PvlPanelWinForms ); }
      /// <summary>
      /// Factory reached through the metaclass: it builds a new panel wrapper for the given
      /// context, and ActualType reports that class.
      /// </summary>
      public override object @new( LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context )
      {
         return new PvlPanelWinForms(_context);
      }
   }
}
}
