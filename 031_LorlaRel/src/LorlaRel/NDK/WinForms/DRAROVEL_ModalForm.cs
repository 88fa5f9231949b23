/*
 * A base modal dialog with DPI-scaled sizing and bottom Help, Cancel and OK buttons. The
 * constructor sets size, border, key preview and right-to-left mode, then calls the virtual hooks
 * initForm, initButtons and initControls in that order inside SuspendLayout/ResumeLayout, and then
 * doAfterInitForm. Because these hooks run inside the base constructor, a subclass's overrides
 * execute before the subclass's own constructor body. OnKeyDown maps Escape, Enter and F1 to the
 * Cancel, OK and Help handlers. lockUpdates and unlockUpdates nest redraw suspension through a
 * shared counter, and MetaClass supplies the runtime type and factory methods.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LorlaRel.NDK;
using LorlaRel.RTL;


namespace LorlaRel.NDK.WinForms
{
	/// <summary>
	///   Class of fundamental modal form.
	/// </summary>
	public class DRAROVEL_ModalForm : Form
	{
		#region private properties

		/// <summary>
		/// Sent with wParam 0 to stop repainting and with wParam 1 to resume it.
		/// </summary>
		private const uint WM_SETREDRAW = 0x000B ;

		/// <summary>
		/// Nesting depth of lockUpdates calls; only the transitions 0→1 and back to 0 send
		/// messages.
		/// </summary>
		internal int updateLockCount ;

        protected internal bool uponDestroy ;

		protected internal Button  btnOK ;
		protected internal Button  btnCancel ;
		protected internal Button  btnHelp ;

		/// <summary>
		/// initButtons resets this to null, so a handler assigned before construction finishes is
		/// lost; assign it afterwards, directly or through FOnHelp.
		/// </summary>
		internal DRAROVEL_HelpEvent helpEvent ;

		/// <summary>The help handler (helpEvent) under the name the pipeline parameters editor uses.</summary>
		internal DRAROVEL_HelpEvent FOnHelp { get { return helpEvent ; } set { helpEvent = value ; } }
		#endregion
		#region private privates

		internal void lockUpdates(
		)
		{
			    // On a hidden form neither the message nor the count changes, so lock and unlock
			    // calls made while hidden leave no trace.
			    if( !this.Visible ) return ;

				if( updateLockCount == 0 )
			   		LorlaRel.RTL.__Global.SendMessage( this.Handle, (int)WM_SETREDRAW,
			   					      		0,   0 ) ;
			   	updateLockCount ++ ;
		}


		internal void unlockUpdates(
		)
		{
		  	if( !this.Visible ) return ;

		  	updateLockCount-- ;
			// For example, after two locks and one unlock the count is 1 and drawing stays off.
			if( updateLockCount > 0 ) return ;

		  	LorlaRel.RTL.__Global.SendMessage( this.Handle, (int)WM_SETREDRAW,
		  				      		1,   0 ) ;
		  	Refresh() ;
		  	// Also resets a count that fell below zero, such as an unlock with no matching lock (0
		  	// → -1), which still turns drawing on.
		  	updateLockCount = 0 ;
		}


		// Recalculates the size of device pixels (96 base).
		//
		// Parameters:
		//   _value (Number):
		//     value to be recalculated
		//
		// Returns:
		//   recalculated size
		internal int ppiFix(
		int _value
		)
		{
			Graphics gg = this.CreateGraphics();
			// Scales from a 96-DPI base; for example, 24 at 144 DPI gives 24*144/96 = 36.
			int result = (int)LorlaRel.RTL.__Global.RoundS(_value*gg.DpiX/96.0f);
			gg.Dispose();
			return result;
		}
		#endregion
		#region protected methods

		protected internal virtual void initForm(
		)
		{
		}


		protected internal void initButtons(
		)
		{
			AnchorStyles anchorLeft ;
			AnchorStyles anchorRight ;

			// Under right-to-left layout the anchors swap, so Help sits at the right and Cancel/OK
			// at the left.
			if( this.RightToLeft == RightToLeft.Yes )
				{
				anchorLeft  = AnchorStyles.Right | AnchorStyles.Bottom;
				anchorRight = AnchorStyles.Left | AnchorStyles.Bottom;
				}
			else
				{
				anchorLeft  = AnchorStyles.Left | AnchorStyles.Bottom;
				anchorRight = AnchorStyles.Right | AnchorStyles.Bottom;
				}

			btnHelp = new Button();
			Controls.Add( btnHelp );
			btnHelp.Anchor = anchorLeft;
			btnHelp.Height = ppiFix(24);
			// Each button is 24 scaled pixels high and sits 8 scaled pixels above the bottom of
			// the client area.
			btnHelp.Top = this.ClientRectangle.Height - btnHelp.Height - ppiFix(8);

		 	__Global.PlaceControl( RightToLeft,  null, btnHelp,  ppiFix(8),  ppiFix(80));

			btnHelp.Text = LorlaRel.NDK.__Global._rsrc(  LorlaRel.NDK.__Global.GIS_RS_BTN_HELP );
			btnHelp.Click += new EventHandler( btnHelpClick );
			helpEvent = null;

			// Cancel is created before OK because OK is placed relative to btnCancel.
			btnCancel = new Button();
			Controls.Add(btnCancel);
			btnCancel.Anchor = anchorRight;
			btnCancel.Height = ppiFix(24);
			btnCancel.Top = this.ClientRectangle.Height - btnCancel.Height - ppiFix(8);
		 	__Global.PlaceControl( RightToLeft,  null, btnCancel,  -ppiFix(8),  ppiFix(80));
			btnCancel.Text = LorlaRel.NDK.__Global._rsrc(  LorlaRel.NDK.__Global.GIS_RS_BTN_CANCEL );
			btnCancel.Click += new EventHandler( btnCancelClick );

			btnOK = new Button();
			Controls.Add(btnOK);
			btnOK.Anchor = anchorRight;
			btnOK.Height = ppiFix(24);
			btnOK.Top = this.ClientRectangle.Height - btnOK.Height - ppiFix(8);
		 	__Global.PlaceControl( RightToLeft,  btnCancel, btnOK,  -ppiFix(8), ppiFix(80));
			btnOK.Text = LorlaRel.NDK.__Global._rsrc(  LorlaRel.NDK.__Global.GIS_RS_BTN_OK );
			btnOK.Click += new EventHandler( btnOKClick );
		}


		protected internal virtual void initControls(
		)
		{
		}


		protected internal virtual void doAfterInitForm(
		)
		{
			// Focus falls to OK, then to Cancel; if neither is visible and enabled, focus is left
			// as it is.
			if( btnOK.Visible && btnOK.Enabled )
				btnOK.Focus();
			else if( btnCancel.Visible && btnCancel.Enabled )
				btnCancel.Focus();
		}


		protected internal virtual void btnOKClick(
			object _sender, EventArgs _e
		)
		{
			// On a modal form, setting DialogResult closes it, so a hidden OK button keeps Enter
			// from closing the dialog.
			if( btnOK.Visible )
				DialogResult = DialogResult.OK;
		}


		protected internal virtual void btnCancelClick(
			object _sender, EventArgs _e
		)
		{
			if( btnCancel.Visible )
				DialogResult = DialogResult.Cancel;
		}


		protected internal virtual void btnHelpClick(
			object _sender, EventArgs _e
		)
		{
			// Passes the form's Name, so help can be chosen per dialog.
			if( helpEvent != null )
				helpEvent.Invoke( _sender, new DRAROVEL_HelpEventArgs( this.Name ) );
		}


		protected override void OnKeyDown(
		    System.Windows.Forms.KeyEventArgs _e
		)
		{
			// KeyPreview is set in the constructor, so these keys arrive here before the focused
			// control handles them.
			base.OnKeyDown( _e ) ;

			if( ( _e.KeyCode as Keys?) == Keys.Escape )
				{
			 	// An open drop-down list takes Escape to close its list instead of cancelling the
			 	// dialog.
			 	if( ( ActiveControl is System.Windows.Forms.ComboBox) && (ActiveControl as ComboBox).DroppedDown )
				 	return ;

				btnCancelClick( this, new EventArgs() ) ;
				}
			else if( ( _e.KeyCode as Keys?) == Keys.Enter )
				{
				// A multiline text box keeps Enter for new lines.
				if( ( ActiveControl is TextBox) && (ActiveControl as TextBox).Multiline )
					 return ;

				btnOKClick( this, new EventArgs() ) ;
				}
			else if( ( _e.KeyCode as Keys?) == Keys.F1 )
					{
					btnHelpClick( this, new EventArgs() ) ;
					}
		}
		#endregion
		/// <summary>
		///   Create a modal form.
		/// </summary>
		public DRAROVEL_ModalForm(
		)
		      : this( false )
		{
		}


		/// <summary>
		///   Create a modal form.
		/// </summary>
		/// <param name="_sizeable">
		///   should form be sizeable
		/// </param>
		public DRAROVEL_ModalForm(
			bool _sizeable
		)
		{
			updateLockCount = 0;
			SuspendLayout();

			Left = 0;
			Top = 0;
			// The form starts at 320×240 pixels at 96 DPI, scaled for the current DPI.
			Size = new System.Drawing.Size( ppiFix( 320 ), ppiFix( 240 ) );

			DoubleBuffered = true ;

	   		ForeColor = System.Drawing.SystemColors.WindowText;

			KeyPreview = true;

			StartPosition = FormStartPosition.CenterParent;
			if( _sizeable )
				FormBorderStyle= FormBorderStyle.Sizable;
			else
				FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			Icon = null ;

			if( LorlaRel.NDK.__Global._rsbidi() )
				RightToLeft = RightToLeft.Yes;
			else
				RightToLeft = RightToLeft.No;

			initForm();

			initButtons();

			// Runs after initButtons, so overrides can refer to btnOK, btnCancel and btnHelp.
			initControls();

			ResumeLayout(false);

			// Runs after ResumeLayout, so focus goes to buttons that are already laid out.
			doAfterInitForm();

			uponDestroy = false;
		}

		/// <summary>
		/// Gets the object meta class.
		/// </summary>
		/// <returns></returns>
		public virtual MetaClass GetMetaClass()
		{
			// Virtual, so a derived form can return its own meta class.
			return MetaClass.Instance;
		}


		/// <summary>
		///   The meta object for DRAROVEL_ModalForm.
		/// </summary>
		public class MetaClass
		{
			/// <summary>
			///   The singleton object.
			/// </summary>
			public static readonly MetaClass Instance = new MetaClass();

			/// <summary>
			///   The constructor is initializing the instance  
			///   with a default values.
			/// </summary>
			protected internal MetaClass(
			)
			{
			}

			/// <summary>
			///   An implicit conversion operator to Type.
			/// </summary>
			/// <param name="aInst">The meta class instance.</param>
			/// <returns>Type object.</returns>
			public static implicit operator Type( MetaClass aInst )
			{
				// Delegates to the virtual ActualType, so a derived meta class converts to its own
				// type.
				return aInst.ActualType();
			}

			/// <summary>
			///   Instance type.
			/// </summary>
			/// <returns>Type object.</returns>
			public virtual Type ActualType()
			{
				return typeof( DRAROVEL_ModalForm );
			}

			/// <summary>
			///   Creates a new default instance without parameters.
			/// </summary>
			/// <returns>New object.</returns>
			public virtual object @new()
			{
				// The parameterless constructor passes false, so this instance has a fixed dialog
				// border.
				return new DRAROVEL_ModalForm();
			}

			/// <summary>
			///   Creates a new default instance with parameters.
			/// </summary>
			/// <param name="_sizeable">Should form be sizeable.</param>
			/// <returns>New object.</returns>
			public virtual object @new( bool _sizeable )
			{
				return new DRAROVEL_ModalForm( _sizeable );
			}
		}
	}
}
