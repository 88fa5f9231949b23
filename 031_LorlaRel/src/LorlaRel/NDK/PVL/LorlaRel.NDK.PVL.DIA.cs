/*
 * Maps the portable dialog types onto WinForms. The open and save dialogs wrap an OpenFileDialog
 * or SaveFileDialog held in oForm. The question, info, warning and error dialogs keep their text,
 * and title where they have one, in fields and show a MessageBox from Execute. Where Execute
 * returns a value, the WinForms DialogResult is turned into a DRAROVEL_PvlModalResult. Each nested
 * MetaClass has a shared Instance whose @new builds its dialog from an owner and a
 * DRAROVEL_PvlSystemForm, and GetMetaClass returns that Instance.
 */
using System ;
using System.Data.Common ;
using System.Data.SqlClient ;
using System.Windows.Forms ;

using LorlaRel.RTL ;
using LorlaRel.NDK ;
using LorlaRel.NDK.PVL ;

namespace lorlarel.ndk.pvl
{
    /// <summary>
    /// Holds an OpenFileDialog in oForm from construction on, so Filter and FileName pass straight
    /// through to it.
    /// </summary>
    public class DRAROVEL_OpenDialog : DRAROVEL_PvlOpenDialog
    {
      public DRAROVEL_OpenDialog(
        object                _owner,
        DRAROVEL_PvlSystemForm    _self
      ) : base(_owner, _self)
      {
        oForm = new OpenFileDialog();
      }

      /// <inheritdoc />
      protected internal override string fget_Filter()
      {
       // Filter uses WinForms pairs of description and pattern separated by '|', for example "Text
       // files|*.txt|All files|*.*"; a malformed string throws when set.
       return  (oForm as OpenFileDialog).Filter ;
      }
      /// <inheritdoc />
      protected internal override void fset_Filter( string _value )
      {
       (oForm as OpenFileDialog).Filter = _value ;
      }
      /// <inheritdoc />
      protected internal override string fget_FileName()
      {
       // Set before Execute, FileName presets the name shown in the dialog; after OK it holds the
       // chosen path.
       return  (oForm as OpenFileDialog).FileName ;
      }
      /// <inheritdoc />
      protected internal override void fset_FileName( string _value )
      {
       (oForm as OpenFileDialog).FileName = _value ;
      }
      /// <inheritdoc />
      public override DRAROVEL_PvlModalResult Execute(
      )
      {
        // The owner is oParent as a Control. Any result but DialogResult.OK, such as pressing
        // Cancel or closing the window, maps to Cancel.
        return ( (oForm as OpenFileDialog).ShowDialog( oParent as Control as IWin32Window ) == DialogResult.OK ) ? DRAROVEL_PvlModalResult.OK : DRAROVEL_PvlModalResult.Cancel ;
      }

      public new class MetaClass : DRAROVEL_PvlOpenDialog.MetaClass
      {
        /// <summary>
        /// Declared with new, this Instance hides the base one, so code reaching it through
        /// DRAROVEL_PvlOpenDialog.MetaClass.Instance gets the base factory, not this one.
        /// </summary>
        public static readonly new MetaClass Instance ;

        static MetaClass()
        {
          Instance = new MetaClass() ;
        }

        protected internal MetaClass() : base()
          {
          }

        public override System.Type ActualType()
        {
          return typeof(DRAROVEL_OpenDialog) ;
        }

        public override object @new(
          object _owner,
          DRAROVEL_PvlSystemForm _self
        )
        { 
          return new DRAROVEL_OpenDialog( _owner, _self ) ; 
        }
      }
      /// <inheritdoc />
      public override DRAROVEL_PvlSystemForm.MetaClass GetMetaClass()
      {
        return DRAROVEL_OpenDialog.MetaClass.Instance ;
      }
    }

    /// <summary>
    /// Same shape as DRAROVEL_OpenDialog but backed by SaveFileDialog; oForm must hold a SaveFileDialog
    /// or the casts below give null.
    /// </summary>
    public class DRAROVEL_SaveDialog : DRAROVEL_PvlSaveDialog
    {
      public DRAROVEL_SaveDialog(
        object                _owner,
        DRAROVEL_PvlSystemForm    _self
      ) : base(_owner, _self)
      {
        // oForm is set here, after the base constructor has run, and every accessor below casts it
        // back to SaveFileDialog.
        oForm = new SaveFileDialog();
      }

      /// <inheritdoc />
      protected internal override string fget_Filter()
      {
       return  (oForm as SaveFileDialog).Filter ;
      }
      /// <inheritdoc />
      protected internal override void fset_Filter( string _value )
      {
       (oForm as SaveFileDialog).Filter = _value ;
      }
      /// <inheritdoc />
      protected internal override string fget_FileName()
      {
       return  (oForm as SaveFileDialog).FileName ;
      }
      /// <inheritdoc />
      protected internal override void fset_FileName( string _value )
      {
       (oForm as SaveFileDialog).FileName = _value ;
      }
      /// <inheritdoc />
      public override DRAROVEL_PvlModalResult Execute(
      )
      {
        // Same mapping as the open dialog: only OK gives OK, and everything else gives Cancel.
        return ( (oForm as SaveFileDialog).ShowDialog( oParent as Control as IWin32Window ) == DialogResult.OK ) ? DRAROVEL_PvlModalResult.OK : DRAROVEL_PvlModalResult.Cancel ;
      }

      /// <summary>
      /// Factory that creates DRAROVEL_SaveDialog for the portable layer; a single instance is shared.
      /// </summary>
      public new class MetaClass : DRAROVEL_PvlSaveDialog.MetaClass
      {
        /// <summary>
        /// As with the open dialog, new hides the base Instance rather than replacing it.
        /// </summary>
        public static readonly new MetaClass Instance ;

        static MetaClass()
        {
          Instance = new MetaClass() ;
        }

        protected internal MetaClass() : base()
          {
          }

        public override System.Type ActualType()
        {
          return typeof(DRAROVEL_SaveDialog) ;
        }

        public override object @new(
          object _owner,
          DRAROVEL_PvlSystemForm _self
        )
        { 
          return new DRAROVEL_SaveDialog( _owner, _self ) ; 
        }
      }
      /// <inheritdoc />
      public override DRAROVEL_PvlSystemForm.MetaClass GetMetaClass()
      {
        return DRAROVEL_SaveDialog.MetaClass.Instance ;
      }
    }

    /// <summary>
    /// Yes/No question box whose only state is txt_; the caption comes from _rsrc with
    /// GIS_RS_DLG_QUESTION_CAPTION.
    /// </summary>
    public class DRAROVEL_OptionDialog : DRAROVEL_PvlOptionDialog
    {
      /// <summary>
      /// Message text; it stays null until fset_Text is called.
      /// </summary>
      internal string txt_ ;


      public DRAROVEL_OptionDialog(
        object                _owner,
        DRAROVEL_PvlSystemForm    _self
      ) : base(_owner, _self)
      {
      }

      /// <inheritdoc />
      protected internal override string fget_Text()
      {
       return (string)txt_ ;
      }
      /// <inheritdoc />
      protected internal override void fset_Text( string _value )
      {
       txt_ = _value ;
      }

      /// <inheritdoc />
      public override DRAROVEL_PvlModalResult Execute(
      )
      {
        // Only DialogResult.Yes maps to Yes; any other result maps to No, so the caller sees one
        // of two values.
        return (MessageBox.Show(txt_, LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_DLG_QUESTION_CAPTION), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)? DRAROVEL_PvlModalResult.Yes : DRAROVEL_PvlModalResult.No;
      }

      /// <summary>
      /// Factory that creates DRAROVEL_OptionDialog for the portable layer; a single instance is
      /// shared.
      /// </summary>
      public new class MetaClass : DRAROVEL_PvlOptionDialog.MetaClass
      {
        public static readonly new MetaClass Instance ;

        static MetaClass()
        {
          Instance = new MetaClass() ;
        }

        protected internal MetaClass() : base()
          {
          }

        public override System.Type ActualType()
        {
          return typeof(DRAROVEL_OptionDialog) ;
        }
      
        public override object @new(
          object _owner,
          DRAROVEL_PvlSystemForm _self
        )
        { 
          return new DRAROVEL_OptionDialog( _owner, _self ) ; 
        }
      }

      /// <inheritdoc />
      public override DRAROVEL_PvlSystemForm.MetaClass GetMetaClass()
      {
        return DRAROVEL_OptionDialog.MetaClass.Instance ;
      }
	}
    /// <summary>
    /// OK-only information box. Text and title are kept in fields and read when Execute runs, so
    /// later changes apply to the next Execute.
    /// </summary>
    public class DRAROVEL_InfoDialog : DRAROVEL_PvlInfoDialog
    {
      internal string txt_ ;
      /// <summary>
      /// Title of the box; it stays null until fset_Title is called.
      /// </summary>
      internal string ttl_;

      public DRAROVEL_InfoDialog(
        object                _owner,
        DRAROVEL_PvlSystemForm    _self
      ) : base(_owner, _self)
      {
      }

      /// <inheritdoc />
      protected internal override string fget_Text()
      {
       return (string)txt_ ;
      }
      /// <inheritdoc />
      protected internal override void fset_Text( string _value )
      {
       txt_ = _value ;
      }
      /// <inheritdoc />
      protected internal override string fget_Title()
      {
       return (string)ttl_ ;
      }
      /// <inheritdoc />
      protected internal override void fset_Title( string _value )
      {
       ttl_ = _value ;
      }

      /// <inheritdoc />
      public override void Execute(
      )
      {
        // The box's result is discarded, since OK is its only button and Execute returns nothing.
        MessageBox.Show(txt_,ttl_ , MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information  ) ; 
      }

      /// <summary>
      /// Factory that creates DRAROVEL_InfoDialog for the portable layer; a single instance is shared.
      /// </summary>
      public new class MetaClass : DRAROVEL_PvlInfoDialog.MetaClass
      {
        public static readonly new MetaClass Instance ;

        static MetaClass()
        {
          Instance = new MetaClass() ;
        }

        protected internal MetaClass() : base()
          {
          }

        public override System.Type ActualType()
        {
          return typeof(DRAROVEL_InfoDialog) ;
        }
      
        /// <summary>
        /// Dialogs built here start with null text and title until fset_Text and fset_Title are
        /// called.
        /// </summary>
        public override object @new(
          object _owner,
          DRAROVEL_PvlSystemForm _self
        )
        { 
          return new DRAROVEL_InfoDialog( _owner, _self ) ; 
        }
      }

      /// <inheritdoc />
      public override DRAROVEL_PvlSystemForm.MetaClass GetMetaClass()
      {
        return DRAROVEL_InfoDialog.MetaClass.Instance ;
      }
	}
    /// <summary>
    /// Warning box with OK only; it differs from DRAROVEL_InfoDialog only in its icon.
    /// </summary>
    public class DRAROVEL_WarningDialog : DRAROVEL_PvlWarningDialog
    {
      /// <summary>
      /// Text and title for the warning box; both stay null until set.
      /// </summary>
      internal string txt_ ;
      internal string ttl_;

      public DRAROVEL_WarningDialog(
        object                _owner,
        DRAROVEL_PvlSystemForm    _self
      ) : base(_owner, _self)
      {
      }

      /// <inheritdoc />
      protected internal override string fget_Text()
      {
       return (string)txt_ ;
      }
      /// <inheritdoc />
      protected internal override void fset_Text( string _value )
      {
       txt_ = _value ;
      }
      /// <inheritdoc />
      protected internal override string fget_Title()
      {
       return (string)ttl_ ;
      }
      /// <inheritdoc />
      protected internal override void fset_Title( string _value )
      {
       ttl_ = _value ;
      }

      /// <inheritdoc />
      public override void Execute(
      )
      {
        // Execute blocks until the box is closed and then returns nothing to the caller.
        MessageBox.Show(txt_,ttl_ , MessageBoxButtons.OK, MessageBoxIcon.Warning ) ; 
      }

      /// <summary>
      /// Factory that creates DRAROVEL_WarningDialog for the portable layer; a single instance is
      /// shared.
      /// </summary>
      public new class MetaClass : DRAROVEL_PvlWarningDialog.MetaClass
      {
        public static readonly new MetaClass Instance ;

        static MetaClass()
        {
          Instance = new MetaClass() ;
        }

        protected internal MetaClass() : base()
          {
          }

        public override System.Type ActualType()
        {
          return typeof(DRAROVEL_WarningDialog) ;
        }
      
        public override object @new(
          object _owner,
          DRAROVEL_PvlSystemForm _self
        )
        { 
          return new DRAROVEL_WarningDialog( _owner, _self ) ; 
        }
      }
      /// <inheritdoc />
      public override DRAROVEL_PvlSystemForm.MetaClass GetMetaClass()
      {
        return DRAROVEL_WarningDialog.MetaClass.Instance ;
      }
	}
    /// <summary>
    /// Error box with OK only; it differs from DRAROVEL_InfoDialog only in its icon.
    /// </summary>
    public class DRAROVEL_ErrorDialog : DRAROVEL_PvlErrorDialog
    {
      /// <summary>
      /// Text and title for the error box; both stay null until set.
      /// </summary>
      internal string txt_ ;
      internal string ttl_;

      public DRAROVEL_ErrorDialog(
        object                _owner,
        DRAROVEL_PvlSystemForm    _self
      ) : base(_owner, _self)
      {
      }

      /// <inheritdoc />
      protected internal override string fget_Text()
      {
       return (string)txt_ ;
      }
      /// <inheritdoc />
      protected internal override void fset_Text( string _value )
      {
       txt_ = _value ;
      }
      /// <inheritdoc />
      protected internal override string fget_Title()
      {
       return (string)ttl_ ;
      }
      /// <inheritdoc />
      protected internal override void fset_Title( string _value )
      {
       ttl_ = _value ;
      }

      /// <inheritdoc />
      public override void Execute(
      )
      {
        // Like the other OK-only boxes, the result of Show is not passed back.
        MessageBox.Show(txt_, ttl_, MessageBoxButtons.OK, MessageBoxIcon.Error ) ; 
      }

      /// <summary>
      /// Factory that creates DRAROVEL_ErrorDialog for the portable layer; a single instance is shared.
      /// </summary>
      public new class MetaClass : DRAROVEL_PvlErrorDialog.MetaClass
      {
        public static readonly new MetaClass Instance ;

        static MetaClass()
        {
          Instance = new MetaClass() ;
        }

        protected internal MetaClass() : base()
          {
          }

        public override System.Type ActualType()
        {
          return typeof(DRAROVEL_ErrorDialog) ;
        }
      
        public override object @new(
          object _owner,
          DRAROVEL_PvlSystemForm _self
        )
        { 
          // @new returns object, so the result must be cast to DRAROVEL_ErrorDialog, the type
          // ActualType reports, before use.
          return new DRAROVEL_ErrorDialog( _owner, _self ) ; 
        }
      }

      /// <inheritdoc />
      public override DRAROVEL_PvlSystemForm.MetaClass GetMetaClass()
      {
        // Returns the same shared factory on each call.
        return DRAROVEL_ErrorDialog.MetaClass.Instance ;
      }
    }
}
