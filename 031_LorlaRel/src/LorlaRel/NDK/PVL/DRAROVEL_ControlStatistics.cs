using System;
using System.Drawing;
using System.Windows.Forms;

using LorlaRel.RTL;
using LorlaRel.NDK.PVL;
using LorlaRel.NDK;
using static LorlaRel.RTL.__Global;
using static LorlaRel.NDK.__Global;

namespace LorlaRel.NDK.PVL {
	/// <summary>
	/// Dialog that runs layer statistics. The user picks a fast or full scan, presses Calculate,
	/// watches the progress, and may cancel while it runs.
	/// </summary>
	public class DRAROVEL_ControlStatistics : DRAROVEL_PvlModalForm {
		internal DRAROVEL_Layer layer ;
		/// <summary>
		/// Read by doBusyEvent on every progress callback, so Cancel stops the calculation at its
		/// next report.
		/// </summary>
		internal bool aborted ;
		internal DRAROVEL_PvlLabel lblFinish ;
		internal DRAROVEL_PvlButton btnCalculate ;
		internal string group ;
		internal DRAROVEL_PvlRadioButton radioJustFieldsInfo ;
		internal DRAROVEL_PvlRadioButton radioFullScan ;
		///<summary>
		///Perform btnOK.OnClick event.
		///</summary>
		///<param name="_sender">
		///event sender object
		///</param>
		public override void btnOKClick(
			object _sender
		) {
			aborted = false ;
			base.btnOKClick( _sender );
		}

		///<summary>
		///Perform btnCancel.OnClick event.
		///</summary>
		///<param name="_sender">
		///event sender object
		///</param>
		public override void btnCancelClick(
			object _sender
		)
		{
			aborted = true ;
			// Cancelling clears the statistics' modified state so that partly computed results are
			// not treated as changed.
			layer.Statistics.ResetModified();
			base.btnCancelClick( _sender );
		}

		/// <summary>
		/// Progress handler for the calculation. A Pos of 50 shows "50%", and a Pos of 100 replaces
		/// that with the Done text.
		/// </summary>
		public void doBusyEvent(
			Object _sender,
			DRAROVEL_BusyEventArgs _args
		)
		{
			if (_args.Pos != -1) {
				lblFinish.Caption = LorlaRel.RTL.__Global.Format( "%d%%", new object[] { _args.Pos } );
			}
			if (_args.Pos == 100) {
				lblFinish.Caption = _rsrcna(GIS_RS_BTN_DONE );
			}
			// Pos and EndPos both equal to -1 marks the stage that can no longer be cancelled, so
			// Cancel is disabled.
			if ( _args.Pos == -1 && _args.EndPos == -1 ) {
				btnCancel.Enabled = false;
			}
			// Passes the user's cancel request back to the calculation.
			_args.Abort = aborted ;
			// Lets the form repaint while the calculation holds the thread.
			DoUpdateGUI();
		}

		internal void btnCalculateClick(
			object _sender
		)
		{
			 // The scan choice is hidden once the calculation starts, so it cannot change mid-run.
			 // OK stays disabled until Calculate returns.
			 radioJustFieldsInfo.Visible = false ;
			 radioFullScan.Visible = false ;
			 btnOK.Visible = true ;
			 btnOK.Enabled = false ;
			 btnCalculate.Visible = false ;
			 lblFinish.Visible = true ;
			 aborted = false ;
			 ( ( layer.Statistics ) as DRAROVEL_StatisticsLayer ).BusyEvent += doBusyEvent;
			 try
			 {
				// The calculation covers the whole layer extent. A checked fast-scan option
				// requests field information only.
				layer.Statistics.Calculate( layer.Extent, null, "", radioJustFieldsInfo.Checked );
			 }
			 finally
			 {
				( ( layer.Statistics ) as DRAROVEL_StatisticsLayer ).BusyEvent -= doBusyEvent;
			 }

			btnOK.Enabled = true;
		}

		///<inheritdoc/>
		protected internal override void doDestroy(
			
		) {
			base.doDestroy();
		}

		///<inheritdoc/>
		public override void DoInitForm(
			
		) {
			Caption = _rsrcna(GIS_RS_STATISTICS_DLG_FORM_NAME );
			ClientHeight = 100;
			ClientWidth = 350;
			Name = "DRAROVEL_ControlStatistics";
		}

		///<inheritdoc/>
		public override void  DoInitControls( 
		) {
			// OK is hidden at first. btnCalculate takes its place beside Cancel and uses the same
			// caption.
			btnOK.Visible = false ;
			group = "grpScan";
			lblFinish = new DRAROVEL_PvlLabel ( Context );
			lblFinish.Visible = false ;
			(lblFinish as DRAROVEL_PvlLabel).Place
				(ClientWidth - 2 * Context.HMargin , 30, null, Context.HMargin, null, 20);
			(lblFinish as DRAROVEL_PvlLabel).Alignment = DRAROVEL_PvlLabelTextAlignment.Center;
			(lblFinish as DRAROVEL_PvlLabel).FontStyle = DRAROVEL_FontStyle.Bold;
			radioJustFieldsInfo = new DRAROVEL_PvlRadioButton ( Context );
			radioJustFieldsInfo.Group=group;
			(radioJustFieldsInfo as DRAROVEL_PvlRadioButton).Place
				( 200, 0, null, 80, null, Context.VMargin);
			radioJustFieldsInfo.Caption = _rsrc(GIS_RS_STATISTICS_DLG_FAST_SCAN );
			radioFullScan = new DRAROVEL_PvlRadioButton ( Context );
			radioFullScan.Group=group;
			(radioFullScan as DRAROVEL_PvlRadioButton).Place
				( 200, 0, null, 80, radioJustFieldsInfo, 0);
			radioFullScan.Caption = _rsrc(GIS_RS_LEGEND_WIZARD_RDBFULLSCAN );
			btnCalculate = new DRAROVEL_PvlButton ( Context );
			(btnCalculate as DRAROVEL_PvlButton).Place
				(btnOK.Width, btnOK.Height, btnCancel, -Context.HSpace, null, btnCancel.Top);
			btnCalculate.Caption = btnOK.Caption ;
			btnCalculate.OnClick = btnCalculateClick;
		}

		///<summary>
		///Show the DRAROVEL_ControlStatistics form as dialog.
		///</summary>
		///<param name="_layer">
		///layer  for which a statistics will be shown
		///</param>
		///<returns>
		///As DRAROVEL_PvlModalResult.IDOK dialog result.
		///</returns>
		public DRAROVEL_PvlModalResult Execute(
			DRAROVEL_Layer _layer
		) {
				return Execute( _layer, (System.Action<DRAROVEL_PvlModalResult>)null); 
		}

		///<summary>
		///Show the DRAROVEL_ControlStatistics form as dialog.
		///</summary>
		///<param name="_layer">
		///layer  for which a statistics will be shown
		///</param>
		///<param name="_proc">
		///procedure to be called on closing dialog
		///</param>
		///<returns>
		///As DRAROVEL_PvlModalResult.IDOK dialog result.
		///</returns>
		public DRAROVEL_PvlModalResult Execute(
			DRAROVEL_Layer _layer,
			System.Action<DRAROVEL_PvlModalResult> _proc
		) {
			DRAROVEL_HelpEvent _onhelp = null;

				return Execute( _layer, _onhelp , _proc); 
		}

		///<summary>
		///Show the DRAROVEL_ControlStatistics form as dialog.
		///</summary>
		///<param name="_layer">
		///layer  for which a statistics will be shown
		///</param>
		///<param name="_onhelp">
		///  own help event
		///</param>
		///<param name="_proc">
		///procedure to be called on closing dialog
		///</param>
		///<returns>
		///As DRAROVEL_PvlModalResult.IDOK dialog result.
		///</returns>
		public DRAROVEL_PvlModalResult Execute(
			DRAROVEL_Layer _layer,
			DRAROVEL_HelpEvent _onhelp ,
			System.Action<DRAROVEL_PvlModalResult> _proc
		) {
			layer = _layer;
			evnOnHelp = _onhelp ;
			btnHelp.Visible = evnOnHelp != null ;
			// The dialog always opens with the fast scan selected, whatever was chosen on an
			// earlier run.
			radioJustFieldsInfo.Checked = true ;
			radioFullScan.Checked = !radioJustFieldsInfo.Checked ;
			return ShowModal( _proc, (_proc != null) );
		}

		///<inheritdoc/>
		public override DRAROVEL_PvlGenericFormAbstract.MetaClass GetMetaClass() {
			return MetaClass.Instance;
		}

    #region Dephi internal mechanism

     ///<summary>
		///DRAROVEL_ControlStatisticsMeta class internal type.
		///</summary>
		public new class MetaClass : DRAROVEL_PvlModalForm.MetaClass {
			
			///<summary>
			///Anchor to an instance of DRAROVEL_ControlStatistics class.
			///</summary>
			public static readonly DRAROVEL_ControlStatistics.MetaClass Instance
                                                = new DRAROVEL_ControlStatistics.MetaClass();
			
			///<inheritdoc/>
			protected internal MetaClass(
				
			) :base()
			{}

			///<inheritdoc/>
			public override Type ActualType() {
				return typeof(DRAROVEL_ControlStatistics);
			}

			///<inheritdoc/>
			public override object @new(object _owner) {
				return new DRAROVEL_ControlStatistics(_owner);
			}

			///<inheritdoc/>
			public override object @new(object _owner, DRAROVEL_PvlGenericFormAbstract _self) {
				return new DRAROVEL_ControlStatistics(_owner, _self);
			}
		}

		///<summary>
		///Create form as sub component.
		///</summary>
		///<param name="_owner">
		/// owner object
		///</param>
		public  DRAROVEL_ControlStatistics(
			object _owner
		) :base (_owner)
		{
		}

		///<summary>
		///Create form as sub component.
		///</summary>
		///<param name="_owner">
		/// owner object
		/// </param>
		/// <param name="_self">
		/// PVL form
		/// </param>
		public  DRAROVEL_ControlStatistics(
			object _owner,
			DRAROVEL_PvlGenericFormAbstract _self
		) :base (_owner, _self)
		{
		}
    #endregion Dephi internal mechanism

    }
}
