using System;
using System.Collections.Generic;
using System.Windows.Forms;

using LorlaRel.RTL;

using LorlaRel.NDK.PVL;

using System.ComponentModel;

namespace LorlaRel.NDK.WinForms
{
	/// <summary>
	///   <para>
	///     Control for the Button handling field assignment for this method.
	///   </para>
	///   <para>
	///     Control for the Button handling for this method fields.
	///   </para>
	/// </summary>
	[ToolboxItem( false )]
	public class DRAROVEL_FieldButton : Button
	{
		#region Protected

			/// <summary>
			///   Release unmanaged resources explicitly allocated by this object.
			/// </summary>
			protected internal  void doDestroy    (
			)
			{

				// Set first so that Dispose, which checks this flag, releases the field list at
				// most once.
				fIsDestroyed = true ;

				object obj = fFieldsList ;
				// FreeObject takes the list by ref through an object variable, and the result is
				// copied back so the field reflects what the call left behind.
				LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
				fFieldsList = ( TStringList ) obj ;
			}

			/// <inheritdoc/>
			protected override void Dispose(bool _disposing)
			{
				 var __tgt__ = this ;
				 
				if( ! fIsDestroyed )
				{
					__tgt__.doDestroy    (
					)     ;
				}
				base.Dispose( _disposing );
			}

			/// <summary>
			///   Opens the field selection dialog.
			/// </summary>
			/// <param name="_sender">
			///   event sender
			/// </param>
			/// <param name="_e">
			///   mouse event arguments
			/// </param>
			protected internal void fieldButtonMouseUp( Object _sender ,
											  MouseEventArgs _e
											)
			{
				DRAROVEL_ControlFieldFactor frm = new DRAROVEL_ControlFieldFactor( this ) ;
				try
				{
					frm.FillFields( fFieldsList );
					// If the current field is not in the list, IndexOf gives whatever the combo
					// returns for a missing entry, and no item is preselected.
					frm.cmbFields.ItemIndex = frm.cmbFields.IndexOf( fField ) ;

					frm.FillUnits( DRAROVEL_FieldFactorUnitsType.NoScale );

					frm.Execute(
								fOnHelp,
								( _modal_result ) => 
									{
										// Cancelling or closing the dialog leaves Field unchanged
										// and raises no CommitClick.
										if( _modal_result != DRAROVEL_PvlModalResult.OK ) return ;
										// Field is updated before CommitClick is raised, so
										// handlers already see the new name.
										Field = frm.cmbFields.Text ;
										if ( fOnCommitClick != null )
											fOnCommitClick( this, _e ) ;                 
									} 
							   ) ;
				}
				finally
				{
					object obj = frm ;
					// The dialog is freed in finally even if filling or executing it throws.
					LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
					frm = ( DRAROVEL_ControlFieldFactor ) obj ;
				}
			}
		#endregion

		#region Private
		internal Panel fPanel = null;
		internal EventHandler fOnCommitClick = null;

		internal string fField = ""  ;
		internal TStringList fFieldsList = new TStringList(  ) ;

		internal DRAROVEL_HelpEvent fOnHelp = null;

		internal Boolean fIsDestroyed = false ;
		#endregion

		/// <summary>
		///   <para>
		///      Create an instance of object.
		///   </para>
		///   <para>
		///      Tworzy instancję obiektu.
		///   </para>
		/// </summary>
		public DRAROVEL_FieldButton() : base()
		{
			this.Width = 21 ;

			this.Height = 21 ;

			this.Text = "..." ;

			// The dialog opens on mouse up, not Click, so keyboard activation does not open it.
			this.MouseUp += new MouseEventHandler( fieldButtonMouseUp ) ;   
		}

		/// <summary>
		///   <para>
		///     Field name.
		///   </para>
		///   <para>
		///     Nazwa pola.
		///   </para>
		/// </summary>
		public String Field
		{
		  get
		  {
			return fField;
		  }
		  set
		  {
			fField = value;
		  }
		}

		/// <summary>
		///   <para>
		///     List of all predefined fields.
		///   </para>
		///   <para>
		///     Lista wszystkich predefiniowanych pól.
		///   </para>
		/// </summary>
		public TStrings FieldsList
		{
		  get
		  {
			return fFieldsList;
		  }

		}

		/// <summary>
		///   Occurs when a field has been selected and accepted.
		/// </summary>
		public event EventHandler CommitClick
		{
			add
			{
				fOnCommitClick = Delegate.Combine(
										 fOnCommitClick,
										 value
									   ) as EventHandler;
			}
			remove
			{
				fOnCommitClick = Delegate.Remove(
										fOnCommitClick,
										value
									  ) as EventHandler;
			}
		}

	}

}
