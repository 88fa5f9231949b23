using System;
using System.Drawing;
using System.Windows.Forms;

using LorlaRel.RTL;

namespace Internal
{
    // Do not change.
	internal class ModalFormWindow : PvlFormWindowBase {
        /// <summary>
        /// Same order as in FormWindow: Ppi is set first, then the hook runs, then the window is
        /// locked.
        /// </summary>
        internal void DoDpiChanging(
          object _sender,
          int _oldDpi,
          int _newDpi
        ) {
          ModalFormWindow __self = this;
          Ppi = _newDpi;
          BeforeDpiChange();
		  __self.LockWindow();
        }
        internal void DoDpiChanged(
          object _sender,
          int _oldDpi,
          int _newDpi
        ) {
          ModalFormWindow __self = this;
		  __self.UnlockWindow();
          AfterDpiChange();
        }

        /// <summary>
        /// Lock window preventing controls from painting.
        /// </summary>
        internal void LockWindow() {
            // A hidden window neither counts nor sends a message, so lock and unlock must be
            // called while the window has the same visibility.
            if (!Visible) return;
            // Only the first lock sends WM_SETREDRAW off; nested locks only raise the count.
            if (RedrawLockCount == 0) // avoid redundant recursions
                LorlaRel.RTL.__Global.SendMessage(Handle, LorlaRel.RTL.__Global.WM_SETREDRAW, 0, 0);
            RedrawLockCount++;
        }

        /// <summary>
        /// Unlock window allowing back controls painting.
        /// </summary>
        internal void UnlockWindow() {
            if (!Visible) return;
            RedrawLockCount--;
            // Only the unlock that reaches 0 or below turns redraw back on and repaints. The reset
            // to 0 clamps extra unlocks.
            if (RedrawLockCount > 0) return; // avoid redundant recursions
            LorlaRel.RTL.__Global.SendMessage(Handle, LorlaRel.RTL.__Global.WM_SETREDRAW, 1, 0);
            Refresh();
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
        override protected void OnKeyDown(
          KeyEventArgs a
        ) {
          // KeyPreview is set in InitializeForm, so these keys reach the form before the focused
          // control's own handling.
          base.OnKeyDown(a);

          if (a.KeyCode == Keys.Escape)
            {
              // Escape with an open combo dropdown returns early so the combo can handle the key;
              // otherwise it acts as Cancel.
              if (
                (   ActiveControl is ComboBox                       ) &&
                (   (ActiveControl as ComboBox).DroppedDown         )
              ) {
                return ;
              }
              (PvlForm as
            LorlaRel.NDK.PVL.DRAROVEL_PvlInternalFormAbstract).btnCancel.OnClick(this)
            ;
            }
          else if (a.KeyCode == Keys.Return)
            {
              // A multiline text box keeps Enter for a new line. An open combo dropdown is closed
              // first, then Enter acts as OK.
              if (
                (   ActiveControl is TextBox                        ) &&
                (   (ActiveControl as TextBox).Multiline            )
              ) {
                return ;
              }
              if (
                (   ActiveControl is ComboBox                       ) &&
                (   (ActiveControl as ComboBox).DroppedDown         )
              ) {
                (ActiveControl as ComboBox).DroppedDown = false ;
              }
              (PvlForm as
            LorlaRel.NDK.PVL.DRAROVEL_PvlInternalFormAbstract).btnOK.OnClick(this)
            ;
            }
          else if (a.KeyCode == Keys.F1)
            {
              (PvlForm as
            LorlaRel.NDK.PVL.DRAROVEL_PvlInternalFormAbstract).btnHelp.OnClick(this)
            ;
            }
        }

        /// <inheritdoc/>
        override protected void OnShown(
          EventArgs a
        ) {
          // base.OnShown raises Shown first. Focus is then set, and the buttons are placed again
          // for the client size of the shown window.
          base.OnShown(a);
        (PvlForm as LorlaRel.NDK.PVL.DRAROVEL_ModalForm).DoShowForm();
        (PvlForm as LorlaRel.NDK.PVL.DRAROVEL_ModalForm).DoPlaceButtons();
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
        public ModalFormWindow(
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
        ///   if sizeable
        /// </param>
        public ModalFormWindow(
          LorlaRel.NDK.PVL.DRAROVEL_PvlGenericFormAbstract _parent,
          LorlaRel.NDK.PVL.DRAROVEL_PvlGenericFormAbstract _self,
          Control _owner,
          bool _sizeable
        ) {
          OwnerControl = _owner;
          PvlForm = _parent;
          _parent.Content = this;
        }

        /// <summary>
        ///   For internal use only.
        /// </summary>
        /// <param name="_sizeable">
        ///   if sizeable
        /// </param>
        public void InitializeForm(
          bool _sizeable
        ) {
          RedrawLockCount = 0;
          SuspendLayout();
          this.Left = 0;
          this.Top = 0;
          this.Size = new System.Drawing.Size(320, 240);
          this.DoubleBuffered = true;
          this.ForeColor = System.Drawing.SystemColors.WindowText;
          KeyPreview = true;

          // Unlike FormWindow, this window is always centred on its parent, whether or not it is
          // sizeable.
          StartPosition = FormStartPosition.CenterParent;
          if ( _sizeable )
          {
              FormBorderStyle = FormBorderStyle.Sizable;
          }
          else
            {
              FormBorderStyle = FormBorderStyle.FixedDialog;
            }

          MaximizeBox = false;
          MinimizeBox = false;
          ShowInTaskbar = false;

          Icon = null;
          if (LorlaRel.NDK.__Global._rsbidi())
            RightToLeft = RightToLeft.Yes;
          else
            RightToLeft = RightToLeft.No;

          ResumeLayout(false);

          var g = this.CreateGraphics() ;
          // int.Parse takes only whole-number text, so DpiX is taken to be integral.
          Ppi = int.Parse(g.DpiX.ToString());
          g.Dispose();

          // PpiFix must be set before the init chain, because placing buttons reads ClientHeight,
          // which divides by it. The chain order matters: context before buttons, buttons before
          // placing them.
          PpiFix = (float)(Ppi/96.0);
          ( PvlForm as LorlaRel.NDK.PVL.DRAROVEL_PvlModalForm).DoInitForm();
          ( PvlForm as LorlaRel.NDK.PVL.DRAROVEL_PvlModalForm).DoInitContext();
          ( PvlForm as LorlaRel.NDK.PVL.DRAROVEL_PvlModalForm).DoInitButtons();
          ( PvlForm as LorlaRel.NDK.PVL.DRAROVEL_PvlModalForm).DoPlaceButtons();
          ( PvlForm as LorlaRel.NDK.PVL.DRAROVEL_PvlModalForm).DoInitControls();
          // IsInitialized is set only after the whole init chain succeeds.
          IsInitialized = true;
        }

        /// <summary>
        ///   Get meta class.
        /// </summary>
        /// <returns>
        ///   meta class
        /// </returns>
        public virtual ModalFormWindow.MetaClass GetMetaClass() {
          return ModalFormWindow.MetaClass.Instance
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
          public readonly static ModalFormWindow.MetaClass Instance;

          static MetaClass() {
            Instance = new ModalFormWindow.MetaClass();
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
            System.Type result  = typeof( ModalFormWindow );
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
          public static implicit operator System.Type( ModalFormWindow.MetaClass _value )
          {
            // A null meta instance throws here.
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
            return new ModalFormWindow(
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
          ///   if sizeable
          /// </param>
          /// <returns>
          ///   instance of our own form
          /// </returns>
          public virtual Object @new(
            LorlaRel.NDK.PVL.DRAROVEL_PvlGenericFormAbstract _parent,
            LorlaRel.NDK.PVL.DRAROVEL_PvlGenericFormAbstract _self,
            Control _owner,
            Boolean _sizeable
          ) {
            return new ModalFormWindow(
              _parent,
              _self,
              _owner,
              _sizeable
            );
            }
        }
    }
}
