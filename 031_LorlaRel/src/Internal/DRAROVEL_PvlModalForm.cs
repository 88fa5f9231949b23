/*
 * Wraps Windows Forms windows for the PVL form layer. FormWindow is a plain form window that
 * passes its Shown and Closed events to the OnShow and OnClose handlers of its PVL form's generic
 * instance. DRAROVEL_ModalForm drives a ModalFormWindow as a dialog with OK, Cancel and Help
 * buttons. Both window classes count nested redraw locks, so only the outermost lock and unlock
 * send WM_SETREDRAW, and both record the screen DPI and its ratio to 96 during InitializeForm. The
 * modal form converts client sizes between 96-DPI units and device pixels with that ratio. It
 * sends each button click to ModalInstance before setting the dialog result, and ShowModal blocks
 * in ShowDialog and then passes the result on. Nested MetaClass types are singletons that report
 * the concrete type and create instances.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using LorlaRel.RTL;

namespace Internal
{
    // Do not change.
	internal class FormWindow : PvlFormWindowBase {
        /// <summary>
        /// Stores the new DPI before the hook runs, so BeforeDpiChange already sees it, then adds
        /// one redraw lock. Only DoDpiChanged releases that lock, so the two calls must come in
        /// pairs or painting stays off.
        /// </summary>
        internal void DoDpiChanging(
          object _sender,
          int _oldDpi,
          int _newDpi
        ) {
          FormWindow __self = this;
          Ppi = _newDpi;
          BeforeDpiChange();
		  __self.LockWindow();
        }
        /// <summary>
        /// Undoes DoDpiChanging in the reverse order: it unlocks first, so the repaint in
        /// UnlockWindow happens, and then runs AfterDpiChange.
        /// </summary>
        internal void DoDpiChanged(
          object _sender,
          int _oldDpi,
          int _newDpi
        ) {
          FormWindow __self = this;
		  __self.UnlockWindow();
          AfterDpiChange();
        }

        /// <summary>
        /// Lock window preventing controls from painting.
        /// </summary>
        internal void LockWindow() {
            // A hidden window is skipped entirely and RedrawLockCount stays unchanged;
            // UnlockWindow tests Visible the same way.
            if (!Visible) return;
            // Only the first of nested locks sends WM_SETREDRAW with wParam 0, which stops the
            // window from repainting. Deeper locks only raise the count, so Lock, Lock gives a
            // count of 2 and one message.
            if (RedrawLockCount == 0) // avoid redundant recursions
                LorlaRel.RTL.__Global.SendMessage(Handle, LorlaRel.RTL.__Global.WM_SETREDRAW, 0, 0);
            RedrawLockCount++;
        }

        /// <summary>
        /// Unlock window allowing back controls painting.
        /// </summary>
        internal void UnlockWindow() {
            if (!Visible) return;
            // After two locks the count is 2: the first unlock drops it to 1 and returns early,
            // and the second reaches 0 and turns drawing back on.
            RedrawLockCount--;
            if (RedrawLockCount > 0) return; // avoid redundant recursions
            // WM_SETREDRAW with wParam 1 turns repainting back on but does not redraw what changed
            // in the meantime, so Refresh invalidates and repaints the window and its children.
            LorlaRel.RTL.__Global.SendMessage(Handle, LorlaRel.RTL.__Global.WM_SETREDRAW, 1, 0);
            Refresh();
            // Resetting to zero means an unlock without a matching lock, which would leave the
            // count negative, does not carry over into the next lock.
            RedrawLockCount = 0;
        }

        /// <summary>
        ///   Called before DPI change.
        /// </summary>
        protected internal virtual void BeforeDpiChange(
        ) {
        }

        /// <summary>
        ///   Called after DPI change.
        /// </summary>
        protected internal virtual void AfterDpiChange(
        ) {
        }

        /// <inheritdoc/>
        override protected void OnShown(
          EventArgs a
        ) {
          // Runs the OnShow handler of the generic instance behind PvlForm, if one is set, before
          // base.OnShown raises Shown. PvlForm and its GenericFormInstance must both be
          // DRAROVEL_PvlForm, or the cast gives null and the member access throws.
          if (
            ((PvlForm as LorlaRel.NDK.PVL.DRAROVEL_PvlForm
            ).GenericFormInstance as LorlaRel.NDK.PVL.DRAROVEL_PvlForm
            ).OnShow != null
          ) {
              ((PvlForm as LorlaRel.NDK.PVL.DRAROVEL_PvlForm
            ).GenericFormInstance as LorlaRel.NDK.PVL.DRAROVEL_PvlForm
            ).OnShow(this);
          }
          base.OnShown(a);
        }

        /// <inheritdoc/>
        override protected void OnFormClosed(
          FormClosedEventArgs a
        ) {
          // Follows the same pattern for closing: OnClose of the generic instance runs before
          // base.OnFormClosed raises FormClosed.
          if (
            ((PvlForm as LorlaRel.NDK.PVL.DRAROVEL_PvlForm
            ).GenericFormInstance as LorlaRel.NDK.PVL.DRAROVEL_PvlForm
            ).OnClose != null
          ) {
              ((PvlForm as LorlaRel.NDK.PVL.DRAROVEL_PvlForm
            ).GenericFormInstance as LorlaRel.NDK.PVL.DRAROVEL_PvlForm
            ).OnClose(this);
          }
          base.OnFormClosed(a);
        }

        /// <summary>
        ///   For internal use only.
        /// </summary>
        /// <param name="_parent">
        ///   parent form
        /// </param>
        /// <param name="_self">
        ///   our own instance
        /// </param>
        /// <param name="_owner">
        ///   parent control
        /// </param>
        public FormWindow(
          LorlaRel.NDK.PVL.DRAROVEL_PvlGenericFormAbstract _parent,
          LorlaRel.NDK.PVL.DRAROVEL_PvlGenericFormAbstract _self,
          Control _owner
        ) : this(
              _parent,
              _self,
              _owner,
              false
            )
        {
        }

        /// <summary>
        ///   For internal use only.
        /// </summary>
        /// <param name="_parent">
        ///   parent form
        /// </param>
        /// <param name="_self">
        ///   our own instance
        /// </param>
        /// <param name="_owner">
        ///   parent control
        /// </param>
        /// <param name="_sizeable">
        ///   if resizeable
        /// </param>
        public FormWindow(
          LorlaRel.NDK.PVL.DRAROVEL_PvlGenericFormAbstract _parent,
          LorlaRel.NDK.PVL.DRAROVEL_PvlGenericFormAbstract _self,
          Control _owner,
          bool _sizeable
        ) {
          // Stores the owner used for centering and links both ways, making this window the PVL
          // form's Content. Border style and position are chosen later, in InitializeForm.
          OwnerControl = _owner;
          PvlForm = _parent;
          _parent.Content = this;
        }

        /// <summary>
        ///   For internal use only.
        /// </summary>
        /// <param name="_sizeable">
        ///   if resizable
        /// </param>
        public void InitializeForm(
          bool _sizeable
        ) {
          // Must run after construction before Ppi, PpiFix and IsInitialized mean anything. Layout
          // is suspended while many properties change and resumed without an immediate layout
          // pass.
          RedrawLockCount = 0;
          SuspendLayout();
          this.Left = 0;
          this.Top = 0;
          // The starting size is in device pixels, before any DPI scaling.
          this.Size = new System.Drawing.Size(320, 240);
          this.DoubleBuffered = true;
          this.ForeColor = System.Drawing.SystemColors.WindowText;
          // KeyPreview lets the form see key presses before the focused control does.
          KeyPreview = true;
          Control c = OwnerControl;
          if ( _sizeable )
          {
              FormBorderStyle = FormBorderStyle.Sizable;
              StartPosition = FormStartPosition.Manual;
              // StartPosition is Manual here, so the window is centered on the owner by hand and
              // rounded with RoundS. For example, an owner at X 100 with width 800 and a form
              // width of 320 gives 100 + (800 - 320) / 2.0 = 340.
              if ( !Object.ReferenceEquals(c, null) ) {
                this.Location = new System.Drawing.Point(
                    (int)LorlaRel.RTL.__Global.RoundS(c.Location.X + (c.Width - Width) / 2.0),
                    (int)LorlaRel.RTL.__Global.RoundS(c.Location.Y + (c.Height - Height) / 2.0));
              }
          }
          else
            {
              // A fixed dialog is left to Windows Forms to center on its parent when shown.
              StartPosition = FormStartPosition.CenterParent;
              FormBorderStyle = FormBorderStyle.FixedDialog;
            }

          // These settings apply in both sizing modes: no maximize or minimize box and no taskbar
          // entry.
          MaximizeBox = false;
          MinimizeBox = false;
          ShowInTaskbar = false;

          Icon = null;
          // Layout direction follows the global bidi setting returned by _rsbidi.
          if (LorlaRel.NDK.__Global._rsbidi())
            RightToLeft = RightToLeft.Yes;
          else
            RightToLeft = RightToLeft.No;

          ResumeLayout(false);

          // Reads the horizontal DPI of the window's device context: 96 at 100% scaling, 144 at
          // 150%.
          Graphics s = CreateGraphics();
          Ppi = int.Parse(s.DpiX.ToString());
          s.Dispose();

          // PpiFix is the scale factor against the 96 DPI baseline, so 144 DPI gives 1.5; the
          // modal form's client-size properties divide and multiply by it.
          PpiFix = (float)(Ppi/96.0);
          // IsInitialized is set last, only once the DPI values are known.
          IsInitialized = true;
        }

        /// <summary>
        ///   Get meta class.
        /// </summary>
        /// <returns>
        ///   meta class
        /// </returns>
        public virtual FormWindow.MetaClass GetMetaClass() {
          // This is virtual, so a derived window can return its own meta class.
          return FormWindow.MetaClass.Instance
          ;
        }

        /// <summary>
        ///   For internal use only. Class meta description.
        /// </summary>
        public class MetaClass {
          ///
          /// <summary>
          ///   Meta class getter.
          /// </summary>
          public readonly static FormWindow.MetaClass Instance;

          /// <summary>
          /// The static constructor creates the single Instance the first time MetaClass is used.
          /// </summary>
          static MetaClass() {
            Instance = new FormWindow.MetaClass();
          }

          /// <summary>
          ///   For internal use only.
          /// </summary>
          protected internal MetaClass(
          ) {
          }

          /// <summary>
          ///   Get associated type.
          /// </summary>
          /// <returns>
          ///   associated type
          /// </returns>
          public virtual System.Type ActualType() {
            System.Type result  = typeof( FormWindow );
            return result ;
          }

          /// <summary>
          ///   Convert to associated type.
          /// </summary>
          /// <param name="_value">
          ///   meta class instance
          /// </param>
          /// <returns>
          ///   associated type instance
          /// </returns>
          public static implicit operator System.Type( FormWindow.MetaClass _value )
          {
            // Lets a MetaClass be used wherever a System.Type is expected; a null _value throws.
            return _value.ActualType() ;
          }

          /// <summary>
          ///   For internal use only.
          /// </summary>
          /// <param name="_parent">
          ///   parent form
          /// </param>
          /// <param name="_self">
          ///   our own instance
          /// </param>
          /// <param name="_owner">
          ///   parent control
          /// </param>
          /// <returns>
          ///   instance of our own form
          /// </returns>
          public Object @new(
            LorlaRel.NDK.PVL.DRAROVEL_PvlGenericFormAbstract _parent,
            LorlaRel.NDK.PVL.DRAROVEL_PvlGenericFormAbstract _self,
            Control _owner
          ) {
            // The three-argument form passes false for sizeable through the chained constructor.
            return new FormWindow(
              _parent,
              _self,
              _owner
            );
            }

          /// <summary>
          ///   For internal use only.
          /// </summary>
          /// <param name="_parent">
          ///   parent form
          /// </param>
          /// <param name="_self">
          ///   our own instance
          /// </param>
          /// <param name="_owner">
          ///   parent control
          /// </param>
          /// <param name="_sizeable">
          ///   is sizeable
          /// </param>
          /// <returns>
          ///   instance of <see cref="FormWindow"/>
          /// </returns>
          public virtual Object @new(
            LorlaRel.NDK.PVL.DRAROVEL_PvlGenericFormAbstract _parent,
            LorlaRel.NDK.PVL.DRAROVEL_PvlGenericFormAbstract _self,
            Control _owner,
            Boolean _sizeable
          ) {
            return new FormWindow(
              _parent,
              _self,
              _owner,
              _sizeable
            );
            }
        }
    }
}

namespace LorlaRel.NDK.PVL
{
    using Internal;
    /// <summary>
    ///   Control for modal form implementation.
    /// </summary>
    public class DRAROVEL_ModalForm : DRAROVEL_PvlModalForm {

      /// <summary>
      ///   OK button.
      /// </summary>
      internal DRAROVEL_PvlModalButton oBtnOK ;

      /// <summary>
      ///   CANCEL button.
      /// </summary>
      internal DRAROVEL_PvlModalButton oBtnCancel ;

      /// <summary>
      ///   HELP button.
      /// </summary>
      internal DRAROVEL_PvlModalButton oBtnHelp ;

      /// <summary>
      ///   Help button handler
      /// </summary>
      internal DRAROVEL_HelpEvent evnHelp ;

      internal bool bShown ;

      #region Properties.internal

      /// <inheritdoc/>
      override protected internal String fget_Name(
      )
      {
        String result ;
        // Name and Caption live on the Windows Forms window itself; every branch of the
        // constructor assigns a ModalFormWindow to oForm, so this cast succeeds.
        result = (oForm as Internal.ModalFormWindow).Name ;
        return result;
      }

      /// <inheritdoc/>
      override protected internal void fset_Name(
        String _value
      )
      {
        (oForm as Internal.ModalFormWindow).Name = _value;
      }

      /// <inheritdoc/>
      override protected internal String fget_Caption(
      )
      {
        String result ;
        result = (oForm as Internal.ModalFormWindow).Text ;
        return result;
      }

      /// <inheritdoc/>
      override protected internal void fset_Caption(
        String _value
      )
      {
        (oForm as Internal.ModalFormWindow).Text = _value;
      }

      /// <inheritdoc/>
      override protected internal int fget_ClientHeight(
      )
      {
        int result ;
        DRAROVEL_ModalForm __self = this;
        // Client sizes are exposed in 96-DPI units: device pixels divided by PPIFix and rounded.
        // At 144 DPI, a client height of 450 pixels reads as 300.
        result = (int)RTL.__Global.RoundS((double)(oForm as Internal.ModalFormWindow).ClientSize.Height/(double)(__self.PPIFix));
        return result;
      }

      /// <inheritdoc/>
      override protected internal void fset_ClientHeight(
        int _value
      )
      {
        DRAROVEL_ModalForm __self = this;
        var fForm = oForm as Internal.ModalFormWindow;
        var sz = fForm.ClientSize;
        // The setter reverses the getter, so 300 at PPIFix 1.5 becomes 450 device pixels. The
        // current ClientSize is copied first, so the width is kept.
        sz.Height = (int)RTL.__Global.RoundS(_value * __self.PPIFix);
        fForm.ClientSize = sz;
      }

      /// <inheritdoc/>
      override protected internal int fget_ClientWidth(
      )
      {
        int result ;
        DRAROVEL_ModalForm __self = this;
        // The width conversion mirrors ClientHeight.
        result = (int)RTL.__Global.RoundS((double)(oForm as Internal.ModalFormWindow).ClientSize.Width/(double)(__self.PPIFix));
        return result;
      }

      /// <inheritdoc/>
      override protected internal void fset_ClientWidth(
        int _value
      )
      {
        DRAROVEL_ModalForm __self = this;
        var fForm = oForm as Internal.ModalFormWindow;
        var sz = fForm.ClientSize;
        sz.Width = (int)RTL.__Global.RoundS(_value * __self.PPIFix);
        fForm.ClientSize = sz;
      }

      /// <inheritdoc/>
      override protected internal float fget_CanvasScale(
      )
      {
        float result ;
        // Canvas scale stays at 1 whatever the DPI; scaling is reported through PPI and PPIFix
        // instead.
        result = 1f;
        return result;
      }

      /// <inheritdoc/>
      override protected internal int fget_PPI(
      )
      {
        int result ;
        // Ppi and PpiFix are base fields, read through PvlFormWindowBase; they hold DPI values
        // only after InitializeForm has run through DoCreate.
        result = (oForm as Internal.PvlFormWindowBase).Ppi;
        return result;
      }

      /// <inheritdoc/>
      override protected internal float fget_PPIFix(
      )
      {
        float result ;
        result = (oForm as Internal.PvlFormWindowBase).PpiFix;
        return result;
      }

      /// <inheritdoc/>
      override protected internal bool fget_RightToLeft(
      )
      {
        bool result ;
        // True only when InitializeForm chose RightToLeft.Yes from the bidi setting.
        result = (oForm as Internal.ModalFormWindow).RightToLeft == System.Windows.Forms.RightToLeft.Yes;
        return result;
      }

      /// <inheritdoc/>
      override protected internal DRAROVEL_PvlModalButton fget_btnOK(
      )
      {
        DRAROVEL_PvlModalButton result ;
        // The button fields stay null until DoInitButtons creates them.
        result = oBtnOK ;
        return result;
      }

      /// <inheritdoc/>
      override protected internal DRAROVEL_PvlModalButton fget_btnCancel(
      )
      {
        DRAROVEL_PvlModalButton result ;
        result = oBtnCancel ;
        return result;
      }

      /// <inheritdoc/>
      override protected internal DRAROVEL_PvlModalButton fget_btnHelp(
      )
      {
        DRAROVEL_PvlModalButton result ;
        result = oBtnHelp ;
        return result;
      }

      /// <inheritdoc/>
      override protected internal DRAROVEL_HelpEvent fget_evnOnHelp(
      )
      {
        DRAROVEL_HelpEvent result ;
        result = evnHelp ;
        return result;
      }

      /// <inheritdoc/>
      override protected internal void fset_evnOnHelp(
        DRAROVEL_HelpEvent _value
      )
      {
          evnHelp = _value ;
      }
      #endregion Properties.internal

      #region Events.internal

      /// <inheritdoc/>
      override public void btnOKClick(
        Object _sender
      )
      {
        DRAROVEL_ModalForm __self = this;
        // ModalInstance handles the click first, and only then is DialogResult set. On a form
        // shown with ShowDialog, setting it closes the dialog and ends ShowModal. A hidden OK
        // button, reached for example through the Return key handler, leaves the dialog open.
        __self.ModalInstance.btnOKClick( _sender ) ;

        if (__self.btnOK.Visible)
          (oForm as Internal.ModalFormWindow).DialogResult = DialogResult.OK;
      }

      /// <inheritdoc/>
      override public void btnCancelClick(
        Object _sender
      )
      {
        DRAROVEL_ModalForm __self = this;
        __self.ModalInstance.btnCancelClick( _sender ) ;

        // Cancel follows the same rule: with the Cancel button hidden, Escape still calls this
        // handler but the dialog stays open.
        if (__self.btnCancel.Visible)
          (oForm as Internal.ModalFormWindow).DialogResult = DialogResult.Cancel;
      }

      /// <inheritdoc/>
      override public void btnHelpClick(
        Object _sender
      )
      {
        DRAROVEL_ModalForm __self = this;
        __self.ModalInstance.btnHelpClick( _sender ) ;

        // Help never closes the dialog; it raises evnHelp, if assigned, with the form's Name.
        if (evnHelp != null)
          evnHelp(this, new DRAROVEL_HelpEventArgs(__self.Name));
      }
      #endregion Events.internal

      #region Constructors.public

      /// <inheritdoc/>
      public DRAROVEL_ModalForm(
        System.Object _owner,
        LorlaRel.NDK.PVL.DRAROVEL_PvlGenericFormAbstract _self
      ) : base( _owner, _self )
       {
           // Picks the Windows Forms owner for the new window. For a nested modal form it is that
           // form's generic instance window, for a wizard it is the wizard's window, and otherwise
           // it is _owner if that is a Control, or null if not.
           if (_owner is DRAROVEL_PvlModalForm)
               oForm = new Internal.ModalFormWindow(this, _self as LorlaRel.NDK.PVL.DRAROVEL_PvlModalForm, ((_owner as LorlaRel.NDK.PVL.DRAROVEL_PvlGenericFormAbstract).GenericFormInstance as LorlaRel.NDK.PVL.DRAROVEL_ModalForm).oForm as Control);
           else if (_owner is DRAROVEL_PvlModalWizard)
               oForm = new Internal.ModalFormWindow(this, _self, ((_owner as LorlaRel.NDK.PVL.DRAROVEL_PvlModalWizard).WizardInstance as LorlaRel.NDK.PVL.DRAROVEL_ModalWizard).oForm as Control);
           else
               oForm = new Internal.ModalFormWindow(this, _self, _owner as Control);
       }
      #endregion Constructors.public

       #region MethodsToOverride

       /// <inheritdoc/>
       override public void DoInitForm ()
         {
           DRAROVEL_ModalForm __self = this;
           // InitializeForm of ModalFormWindow calls these steps in order: DoInitForm,
           // DoInitContext, DoInitButtons, DoPlaceButtons, DoInitControls.
           __self.ModalInstance.DoInitForm();
         }

       /// <inheritdoc/>
       override public void DoUpdateGUI ()
         {
           // Updating the GUI only pumps pending window messages, so queued painting and input are
           // handled before this returns.
           System.Windows.Forms.Application.DoEvents();
         }

       /// <inheritdoc/>
       override public void  DoInitContext ()
         {
           DRAROVEL_ModalForm __self = this;
           // The context wraps the window held in Content and is shared with the generic instance,
           // whose own DoInitContext runs only after the context is assigned. DoInitButtons needs
           // this context to create the buttons.
           __self.Context = new LorlaRel.NDK.PVL.DRAROVEL_PvlContext(__self.Content, this);
           __self.GenericFormInstance.Context = __self.Context;
           __self.GenericFormInstance.DoInitContext();
         }

       /// <inheritdoc/>
       override public void DoInitButtons ()
         {
           DRAROVEL_ModalForm __self = this;

           // Buttons are created in the order Help, Cancel, OK, each with a caption from resources
           // and a click handler on this class. evnHelp is cleared, which drops any earlier help
           // handler.
           oBtnHelp = new DRAROVEL_PvlModalButton(__self.Context);
           __self.btnHelp.Caption = NDK.__Global._rsrc(NDK.__Global.GIS_RS_BTN_HELP);
           __self.btnHelp.OnClick = new LorlaRel.NDK.PVL.DRAROVEL_PvlEvent(btnHelpClick);
           evnHelp = null;

           oBtnCancel = new DRAROVEL_PvlModalButton(__self.Context);
           __self.btnCancel.Caption = NDK.__Global._rsrc(NDK.__Global.GIS_RS_BTN_CANCEL);
           __self.btnCancel.OnClick = new LorlaRel.NDK.PVL.DRAROVEL_PvlEvent(btnCancelClick);

           oBtnOK = new DRAROVEL_PvlModalButton(__self.Context);
           __self.btnOK.Caption = NDK.__Global._rsrc(NDK.__Global.GIS_RS_BTN_OK);
           __self.btnOK.Default = true;
           __self.btnOK.OnClick = new LorlaRel.NDK.PVL.DRAROVEL_PvlEvent(btnOKClick);

           // ModalInstance runs after the defaults are set, so it can change the captions,
           // handlers or Default flag assigned above.
           __self.ModalInstance.DoInitButtons() ;
         }

       /// <inheritdoc/>
       override public void  DoPlaceButtons ()
         {
           DRAROVEL_ModalForm __self = this;

           // All three buttons share one bottom line: ClientHeight minus button height minus
           // VMargin, in 96-DPI units. With a client height of 300, a button height of 25 and
           // VMargin 8, the top is 267. OK uses Cancel's height so the two line up and is placed
           // relative to btnCancel with HSpace. ModalFormWindow.OnShown runs this placement again
           // after DoShowForm.
           __self.btnHelp.Place(  75, 0, null,          __self.Context.HMargin, null, __self.ClientHeight - __self.btnHelp.Height   - __self.Context.VMargin );
           __self.btnCancel.Place(75, 0, null, -__self.Context.HMargin, null, __self.ClientHeight - __self.btnCancel.Height - __self.Context.VMargin );
           __self.btnOK.Place(    75, 0, __self.btnCancel,   -__self.Context.HSpace,   null, __self.ClientHeight - __self.btnCancel.Height - __self.Context.VMargin );

           __self.ModalInstance.DoPlaceButtons() ;
         }

       /// <inheritdoc/>
       override public void DoInitControls ()
         {
           DRAROVEL_ModalForm __self = this;
           __self.ModalInstance.DoInitControls() ;
         }

       /// <inheritdoc/>
       override public void  DoShowForm ()
         {
           DRAROVEL_ModalForm __self = this;

           // Initial focus goes to OK if it is visible and enabled, otherwise to Cancel under the
           // same test, otherwise it stays where it is. The generic instance's DoShowForm runs
           // afterwards and can move focus again.
           if (
                 (   __self.btnOK.Visible                            ) &&
                 (   __self.btnOK.Enabled                            )
              ) {
             __self.btnOK.SetFocus();
           }
           else if (
                 (   __self.btnCancel.Visible                        ) &&
                 (   __self.btnCancel.Enabled                        )
              ) {
             __self.btnCancel.SetFocus();
           }

           (__self.GenericFormInstance as DRAROVEL_PvlModalForm).DoShowForm();
         }

       /// <summary>
       ///   Shows the window as a modal dialog and waits until it closes; the result goes to
       ///   oLastModalResult (here and on the PVL form) and to _proc; with _free the PVL form is
       ///   freed afterwards.
       /// </summary>
       override public DRAROVEL_PvlModalResult ShowModal (
         Action<DRAROVEL_PvlModalResult> _proc,
         bool _free
       )
         {
           // ShowDialog blocks until the window closes. The DialogResult it returns, set by
           // btnOKClick or btnCancelClick, is converted by DRAROVEL_Form.modalResult.
           var frm = oForm as Internal.ModalFormWindow ;
           var res = DRAROVEL_Form.modalResult( frm.ShowDialog( frm.OwnerControl ) ) ;
           oLastModalResult = res ;
           // The result is stored on this form and on ModalInstance before _proc runs, so the
           // callback can read oLastModalResult from either.
           if ( ModalInstance != null )
             ModalInstance.oLastModalResult = res ;
           if ( _proc != null )
             _proc( res ) ;
           // Freeing happens only after the callback, so _proc still sees a live form; when _free
           // is false, MasterInstance is not freed here.
           if ( _free && ( MasterInstance != null ) )
             LorlaRel.RTL.__Global.FreeObject( MasterInstance ) ;
           return res ;
         }

       /// <inheritdoc/>
       override public void  DoCreate ()
         {
            (oForm as Internal.ModalFormWindow).InitializeForm( false );
         }

       /// <inheritdoc/>
       override public void  LockWindow ()
         {
           (oForm as Internal.ModalFormWindow).LockWindow();
         }

       /// <inheritdoc/>
       override public void  UnlockWindow ()
         {
           (oForm as Internal.ModalFormWindow).UnlockWindow();
         }

       /// <inheritdoc/>
       override protected internal void  doDestroy () { }

       /// <inheritdoc/>
       override public LorlaRel.NDK.PVL.DRAROVEL_PvlGenericFormAbstract.MetaClass GetMetaClass()
         {
           // Returns the derived singleton, so callers that create forms through the meta class
           // get a DRAROVEL_ModalForm.
           return DRAROVEL_ModalForm.MetaClass.Instance
            ;
         }
         #endregion MethodsToOverride

       /// <summary>
       ///   Class meta description.
       /// </summary>
       public new class MetaClass : LorlaRel.NDK.PVL.DRAROVEL_PvlModalForm.MetaClass {
         ///
         /// <summary>
         ///   Meta class getter.
         /// </summary>
         public new readonly static DRAROVEL_ModalForm.MetaClass Instance;

         static MetaClass() {
           Instance = new DRAROVEL_ModalForm.MetaClass();
         }

         /// <summary>
         ///   For internal use only.
         /// </summary>
         protected internal MetaClass(
         ) {
         }

         /// <summary>
         ///   Get associated type.
         /// </summary>
         /// <returns>
         ///   associated type
         /// </returns>
         override public System.Type ActualType() {
           System.Type result  = typeof( DRAROVEL_ModalForm );
           return result ;
         }

         /// <summary>
         ///    New instance creator.
         /// </summary>
         /// <param name="_owner">
         ///   owner object
         /// </param>
         /// <param name="_self">
         ///   self form instance
         /// </param>
         /// <returns>
         ///   new instance
         /// </returns>
         override public Object @new(
           Object _owner,
           LorlaRel.NDK.PVL.DRAROVEL_PvlGenericFormAbstract _self
         ) {
           // The factory runs the constructor above, which also creates the ModalFormWindow and
           // sets Content.
           return new DRAROVEL_ModalForm(
             _owner,
             _self
           );
         }
       }
      }
}
