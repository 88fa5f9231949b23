using System;
using System.Drawing;
using System.Windows.Forms;

using LorlaRel.RTL;

namespace Internal
{
    // Do not change.
	internal class ModalFormWindow : U4I {
        internal void DoDpiChanging(
          object _sender,
          int _oldDpi,
          int _newDpi
        ) {
          ModalFormWindow __self = this;
          O6u4 = _newDpi;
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
            if (!Visible) return;
            if (k6u0 == 0) // avoid redundant recursions
                LorlaRel.RTL.__Global.SendMessage(Handle, LorlaRel.RTL.__Global.WM_SETREDRAW, 0, 0);
            k6u0++;
        }

        /// <summary>
        /// Unlock window allowing back controls painting.
        /// </summary>
        internal void UnlockWindow() {
            if (!Visible) return;
            k6u0--;
            if (k6u0 > 0) return; // avoid redundant recursions
            LorlaRel.RTL.__Global.SendMessage(Handle, LorlaRel.RTL.__Global.WM_SETREDRAW, 1, 0);
            Refresh();
            k6u0 = 0;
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
          base.OnKeyDown(a);

          if (a.KeyCode == Keys.Escape)
            {
              if (
                (   ActiveControl is ComboBox                       ) &&
                (   (ActiveControl as ComboBox).DroppedDown         )
              ) {
                return ;
              }
              (M6u5 as
            LorlaRel.NDK.PVL.DRAROVEL_PvlInternalFormAbstract).btnCancel.OnClick(this)
            ;
            }
          else if (a.KeyCode == Keys.Return)
            {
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
              (M6u5 as
            LorlaRel.NDK.PVL.DRAROVEL_PvlInternalFormAbstract).btnOK.OnClick(this)
            ;
            }
          else if (a.KeyCode == Keys.F1)
            {
              (M6u5 as
            LorlaRel.NDK.PVL.DRAROVEL_PvlInternalFormAbstract).btnHelp.OnClick(this)
            ;
            }
        }

        /// <inheritdoc/>
        override protected void OnShown(
          EventArgs a
        ) {
          base.OnShown(a);
        (M6u5 as LorlaRel.NDK.PVL.DRAROVEL_ModalForm).DoShowForm();
        (M6u5 as LorlaRel.NDK.PVL.DRAROVEL_ModalForm).DoPlaceButtons();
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
          H6uh = _owner;
          M6u5 = _parent;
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
          k6u0 = 0;
          SuspendLayout();
          this.Left = 0;
          this.Top = 0;
          this.Size = new System.Drawing.Size(320, 240);
          this.DoubleBuffered = true;
          this.ForeColor = System.Drawing.SystemColors.WindowText;
          KeyPreview = true;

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
          O6u4 = int.Parse(g.DpiX.ToString());
          g.Dispose();

          d6uK = (float)(O6u4/96.0);
          ( M6u5 as LorlaRel.NDK.PVL.DRAROVEL_PvlModalForm).DoInitForm();
          ( M6u5 as LorlaRel.NDK.PVL.DRAROVEL_PvlModalForm).DoInitContext();
          ( M6u5 as LorlaRel.NDK.PVL.DRAROVEL_PvlModalForm).DoInitButtons();
          ( M6u5 as LorlaRel.NDK.PVL.DRAROVEL_PvlModalForm).DoPlaceButtons();
          ( M6u5 as LorlaRel.NDK.PVL.DRAROVEL_PvlModalForm).DoInitControls();
          T6ug = true;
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
