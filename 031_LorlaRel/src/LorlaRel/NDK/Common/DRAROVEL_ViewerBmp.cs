namespace LorlaRel.NDK.Common
{
	using System;
	using System.Collections.Generic;
	using System.IO.Compression;
	using System.Windows.Forms;
	using System.Drawing; // Rectangle

	using LorlaRel.RTL;
	using LorlaRel.NDK;

	/// <summary>
	/// A Viewer for the bitmap.
	/// </summary>
	public class DRAROVEL_ViewerBmp : DRAROVEL_BaseObjectDisposable, IGIS_Viewer, IGIS_ViewerParent, IGIS_ViewerBmp
	{

		#region fields
		internal DRAROVEL_Viewer _viewer ;
		internal DRAROVEL_RendererAbstract _renderer_ ;
		internal System.Drawing.Bitmap _viewBmp ;
		internal DRAROVEL_Bitmap _gis_bmp ;
		internal System.Drawing.Bitmap _tilePic ;
		internal System.Drawing.Rectangle _tileRect ;
		internal bool _himageH ;
		internal bool _viewBmpOwned ;
		internal DRAROVEL_PaintEvent _beforePaintEvent ;
		internal DRAROVEL_RendererEvent _beforeRendererEvent ;
		internal DRAROVEL_PaintEvent _afterPaintEvent ;
		internal DRAROVEL_RendererEvent _afterRendererEvent ;
		internal DRAROVEL_RendererEvent _paintExtraEvent ;
		internal bool _drawBasemapOnly ;
		#endregion //fields

		#region imports
		/// <summary>
		/// Returns the platform.
		/// </summary>
		/// <returns>
		/// Platform.
		/// </returns>
		static internal DRAROVEL_RendererAbstract SkiaSharpNoQuartz()
		{
			return new LorlaRel.NDK.SkiaSharp.DRAROVEL_RendererSkiaSharp();
		}

		/// <summary>
		/// Returns the platform.
		/// </summary>
		/// <returns>
		/// Platform.
		/// </returns>
		static internal DRAROVEL_RendererAbstract DirectXNoQuartz()
		{
			return new LorlaRel.NDK.SharpDX.DRAROVEL_RendererSharpDX();
		}
		#endregion //imports

		#region Properties overrides

		#region internals
		internal object fget_Bitmap()
		{
			return _viewBmp ;
		}

		object IGIS_ViewerBmp.fget_Bitmap()
		{
			return fget_Bitmap() ;
		}

		/// <summary>
		/// Each call frees the DRAROVEL_Bitmap from the previous call and builds a new one from the
		/// current view bitmap. A returned instance stays valid only until the next read of
		/// GIS_Bitmap or until this viewer is destroyed, and callers must not free it themselves.
		/// </summary>
		internal DRAROVEL_Bitmap fget_GIS_Bitmap()
		{
			object theObject = _gis_bmp ;
			LorlaRel.RTL.__Global.FreeObject( ref theObject ) ;
			_gis_bmp = (DRAROVEL_Bitmap)theObject ;
			// The 1x1 size is only a starting size, because LoadFromBitmap then loads the pixels
			// of the full view bitmap.
			_gis_bmp = new DRAROVEL_Bitmap( 1, 1 ) ;
			_gis_bmp.LoadFromBitmap( _viewBmp, "" ) ;
			return _gis_bmp ;
		}

		DRAROVEL_Bitmap IGIS_ViewerBmp.fget_GIS_Bitmap()
		{
			return fget_GIS_Bitmap() ;
		}

		internal Rectangle fget_TileRect()
		{
			return _tileRect ;
		}

		Rectangle IGIS_ViewerBmp.fget_TileRect()
		{
			return fget_TileRect() ;
		}

		internal void fset_TileRect( Rectangle _val )
		{
			_tileRect = _val ;
		}

		void IGIS_ViewerBmp.fset_TileRect( Rectangle _val )
		{
			fset_TileRect( _val ) ;
		}

		internal int fget_Width()
		{
			return _viewBmp.Width ;
		}

		int IGIS_ViewerBmp.fget_Width()
		{
			return fget_Width() ;
		}
		
		internal int fget_Height()
		{
			return _viewBmp.Height ;
		}

		int IGIS_ViewerBmp.fget_Height()
		{
			return fget_Height() ;
		}
		#endregion //internals


		#region object delegates
		internal DRAROVEL_Extent fget_BigExtent()
		{
			DRAROVEL_Extent result = _viewer.BigExtent ;
			return result ;
		}

		DRAROVEL_Extent IGIS_Viewer.fget_BigExtent()
		{
			return fget_BigExtent() ;
		}

		internal int fget_BigExtentMargin()
		{
			int result = _viewer.BigExtentMargin ;
			return result ;
		}

		int IGIS_Viewer.fget_BigExtentMargin()
		{
			return fget_BigExtentMargin() ;
		}

		internal void fset_BigExtentMargin( int _value )
		{
			_viewer.BigExtentMargin = _value ;
		}

		void IGIS_Viewer.fset_BigExtentMargin( int _value )
		{
			fset_BigExtentMargin( _value ) ;
		}

		internal bool fget_KeepScale()
		{
			bool result = _viewer.KeepScale ;
			return result ;
		}

		bool IGIS_Viewer.fget_KeepScale()
		{
			return fget_KeepScale() ;
		}

		internal void fset_KeepScale( bool _value )
		{
			_viewer.KeepScale = false ;
		}

		void IGIS_Viewer.fset_KeepScale( bool _value )
		{
			fset_KeepScale( _value ) ;
		}

		internal int fget_BusyLevel()
		{
			int result = _viewer.BusyLevel ;
			return result ;
		}

		int IGIS_Viewer.fget_BusyLevel()
		{
			return fget_BusyLevel() ;
		}

		internal string fget_BusyText()
		{
			string result = _viewer.BusyText ;
			return result ;
		}

		string IGIS_Viewer.fget_BusyText()
		{
			return fget_BusyText() ;
		}

		internal DRAROVEL_Point fget_Center()
		{
			DRAROVEL_Point result = _viewer.Center ;
			return result ;
		}

		DRAROVEL_Point IGIS_Viewer.fget_Center()
		{
			return fget_Center() ;
		}

		internal void fset_Center( DRAROVEL_Point _value )
		{
			_viewer.Center = _value ;
		}

		void IGIS_Viewer.fset_Center( DRAROVEL_Point _value )
		{
			fset_Center( _value ) ;
		}

		internal DRAROVEL_Point fget_CenterPtg()
		{
			DRAROVEL_Point result = _viewer.CenterPtg ;
			return result ;
		}

		DRAROVEL_Point IGIS_Viewer.fget_CenterPtg()
		{
			return fget_CenterPtg() ;
		}

		internal void fset_CenterPtg( DRAROVEL_Point _value )
		{
			_viewer.CenterPtg = _value ;
		}

		void IGIS_Viewer.fset_CenterPtg( DRAROVEL_Point _value )
		{
			fset_CenterPtg( _value ) ;
		}

		internal DRAROVEL_Color fget_Color()
		{
			DRAROVEL_Color result = _viewer.Color ;
			return result ;
		}

		DRAROVEL_Color IGIS_Viewer.fget_Color()
		{
			return fget_Color() ;
		}

		internal void fset_Color( DRAROVEL_Color _value )
		{
			_viewer.Color = _value ;
		}

		void IGIS_Viewer.fset_Color( DRAROVEL_Color _value )
		{
			fset_Color( _value ) ;
		}

		internal string fget_Copyright()
		{
			string result = _viewer.Copyright ;
			return result ;
		}

		string IGIS_Viewer.fget_Copyright()
		{
			return fget_Copyright() ;
		}

		internal DRAROVEL_CSCoordinateSystem fget_CS()
		{
			DRAROVEL_CSCoordinateSystem result = _viewer.CS ;
			return result ;
		}

		DRAROVEL_CSCoordinateSystem IGIS_Viewer.fget_CS()
		{
			return fget_CS() ;
		}

		internal void fset_CS( DRAROVEL_CSCoordinateSystem _value )
		{
			_viewer.CS = _value ;
		}

		void IGIS_Viewer.fset_CS( DRAROVEL_CSCoordinateSystem _value )
		{
			fset_CS( _value ) ;
		}

		internal int fget_CustomPPI()
		{
			int result = _viewer.CustomPPI ;
			return result ;
		}

		int IGIS_Viewer.fget_CustomPPI()
		{
			return fget_CustomPPI() ;
		}

		internal void fset_CustomPPI( int _value )
		{
			_viewer.CustomPPI = _value ;
		}

		void IGIS_Viewer.fset_CustomPPI( int _value )
		{
			fset_CustomPPI( _value ) ;
		}

		internal IGIS_Editor fget_Editor()
		{
			IGIS_Editor result = _viewer.Editor ;
			return result ;
		}

		IGIS_Editor IGIS_Viewer.fget_Editor()
		{
			return fget_Editor() ;
		}

		internal void fset_Editor( IGIS_Editor _value )
		{
			_viewer.Editor = _value ;
		}

		void IGIS_Viewer.fset_Editor( IGIS_Editor _value )
		{
			fset_Editor( _value ) ;
		}

		internal DRAROVEL_Extent fget_Extent()
		{
			DRAROVEL_Extent result = _viewer.Extent ;
			return result ;
		}

		DRAROVEL_Extent IGIS_Viewer.fget_Extent()
		{
			return fget_Extent() ;
		}

		internal string fget_FileCopyrights()
		{
			string result = _viewer.FileCopyrights ;
			return result ;
		}

		string IGIS_Viewer.fget_FileCopyrights()
		{
			return fget_FileCopyrights() ;
		}

		internal int fget_FontScale()
		{
			int result = _viewer.FontScale ;
			return result ;
		}

		int IGIS_Viewer.fget_FontScale()
		{
			return fget_FontScale() ;
		}

		internal void fset_FontScale( int _value )
		{
			_viewer.FontScale = _value ;
		}

		void IGIS_Viewer.fset_FontScale( int _value )
		{
			fset_FontScale( _value ) ;
		}

		internal DRAROVEL_Extent fget_FullDrawExtent()
		{
			DRAROVEL_Extent result = _viewer.FullDrawExtent ;
			return result ;
		}

		DRAROVEL_Extent IGIS_Viewer.fget_FullDrawExtent()
		{
			return fget_FullDrawExtent() ;
		}

		internal IGIS_HierarchyManager fget_Hierarchy()
		{
			IGIS_HierarchyManager result = _viewer.Hierarchy ;
			return result ;
		}

		IGIS_HierarchyManager IGIS_Viewer.fget_Hierarchy()
		{
			return fget_Hierarchy() ;
		}

		internal bool fget_IncrementalPaint()
		{
			bool result = _viewer.IncrementalPaint ;
			return result ;
		}

		bool IGIS_Viewer.fget_IncrementalPaint()
		{
			return fget_IncrementalPaint() ;
		}

		internal void fset_IncrementalPaint( bool _value )
		{
			_viewer.IncrementalPaint = false ;
		}

		void IGIS_Viewer.fset_IncrementalPaint( bool _value )
		{
			fset_IncrementalPaint( _value ) ;
		}

		internal bool fget_InPaint()
		{
			bool result = _viewer.InPaint ;
			return result ;
		}

		bool IGIS_Viewer.fget_InPaint()
		{
			return fget_InPaint() ;
		}

		internal bool fget_IsBusy()
		{
			bool result = _viewer.IsBusy ;
			return result ;
		}

		bool IGIS_Viewer.fget_IsBusy()
		{
			return fget_IsBusy() ;
		}

		internal bool fget_IsEmpty()
		{
			bool result = _viewer.IsEmpty ;
			return result ;
		}

		bool IGIS_Viewer.fget_IsEmpty()
		{
			return fget_IsEmpty() ;
		}

		internal bool fget_IsLocked()
		{
			bool result = _viewer.IsLocked ;
			return result ;
		}

		bool IGIS_Viewer.fget_IsLocked()
		{
			return fget_IsLocked() ;
		}

		internal bool fget_IsTopmost()
		{
			bool result = _viewer.IsTopmost ;
			return result ;
		}

		bool IGIS_Viewer.fget_IsTopmost()
		{
			return fget_IsTopmost() ;
		}

		internal TObjectList<DRAROVEL_LayerAbstract> fget_Items()
		{
			TObjectList<DRAROVEL_LayerAbstract> result = _viewer.Items ;
			return result ;
		}

		TObjectList<DRAROVEL_LayerAbstract> IGIS_Viewer.fget_Items()
		{
			return fget_Items() ;
		}

		internal DRAROVEL_LabelsAreaAbstract fget_LabelsReg()
		{
			DRAROVEL_LabelsAreaAbstract result = _viewer.LabelsReg ;
			return result ;
		}

		DRAROVEL_LabelsAreaAbstract IGIS_Viewer.fget_LabelsReg()
		{
			return fget_LabelsReg() ;
		}

		internal double fget_Level()
		{
			double result = _viewer.Level ;
			return result ;
		}

		double IGIS_Viewer.fget_Level()
		{
			return fget_Level() ;
		}

		internal void fset_Level( double _value )
		{
			_viewer.Level = _value ;
		}

		void IGIS_Viewer.fset_Level( double _value )
		{
			fset_Level( _value ) ;
		}

		internal DRAROVEL_MultiUser fget_MultiUserMode()
		{
			DRAROVEL_MultiUser result = _viewer.MultiUserMode ;
			return result ;
		}

		DRAROVEL_MultiUser IGIS_Viewer.fget_MultiUserMode()
		{
			return fget_MultiUserMode() ;
		}

		internal void fset_MultiUserMode( DRAROVEL_MultiUser _value )
		{
			_viewer.MultiUserMode = _value ;
		}

		void IGIS_Viewer.fset_MultiUserMode( DRAROVEL_MultiUser _value )
		{
			fset_MultiUserMode( _value ) ;
		}

		internal TStringList fget_CustomData()
		{
			TStringList result = _viewer.CustomData ;
			return result ;
		}

		TStringList IGIS_Viewer.fget_CustomData()
		{
			return fget_CustomData() ;
		}

		internal int fget_OverlappedExtentMargin()
		{
			int result = _viewer.OverlappedExtentMargin ;
			return result ;
		}

		int IGIS_Viewer.fget_OverlappedExtentMargin()
		{
			return fget_OverlappedExtentMargin() ;
		}

		internal void fset_OverlappedExtentMargin( int _value )
		{
			_viewer.OverlappedExtentMargin = _value ;
		}

		void IGIS_Viewer.fset_OverlappedExtentMargin( int _value )
		{
			fset_OverlappedExtentMargin( _value ) ;
		}

		internal int fget_PPI()
		{
			int result = _viewer.PPI ;
			return result ;
		}

		int IGIS_Viewer.fget_PPI()
		{
			return fget_PPI() ;
		}

		internal DRAROVEL_ConfigAbstract fget_ProjectFile()
		{
			DRAROVEL_ConfigAbstract result = _viewer.ProjectFile ;
			return result ;
		}

		DRAROVEL_ConfigAbstract IGIS_Viewer.fget_ProjectFile()
		{
			return fget_ProjectFile() ;
		}

		internal void fset_ProjectFile( DRAROVEL_ConfigAbstract _value )
		{
			_viewer.ProjectFile = _value ;
		}

		void IGIS_Viewer.fset_ProjectFile( DRAROVEL_ConfigAbstract _value )
		{
			fset_ProjectFile( _value ) ;
		}

		internal string fget_ProjectName()
		{
			string result = _viewer.ProjectName ;
			return result ;
		}

		string IGIS_Viewer.fget_ProjectName()
		{
			return fget_ProjectName() ;
		}

		internal int fget_DelayedUpdate()
		{
			int result = _viewer.DelayedUpdate ;
			return result ;
		}

		int IGIS_Viewer.fget_DelayedUpdate()
		{
			return fget_DelayedUpdate() ;
		}

		internal void fset_DelayedUpdate( int _value )
		{
			_viewer.DelayedUpdate = 0 ;
		}

		void IGIS_Viewer.fset_DelayedUpdate( int _value )
		{
			fset_DelayedUpdate( _value ) ;
		}

		internal int fget_ProgressiveUpdate()
		{
			int result = _viewer.ProgressiveUpdate ;
			return result ;
		}

		int IGIS_Viewer.fget_ProgressiveUpdate()
		{
			return fget_ProgressiveUpdate() ;
		}

		internal void fset_ProgressiveUpdate( int _value )
		{
			_viewer.ProgressiveUpdate = 0 ;
		}

		void IGIS_Viewer.fset_ProgressiveUpdate( int _value )
		{
			fset_ProgressiveUpdate( _value ) ;
		}

		internal bool fget_RestrictedDrag()
		{
			bool result = _viewer.RestrictedDrag ;
			return result ;
		}

		bool IGIS_Viewer.fget_RestrictedDrag()
		{
			return fget_RestrictedDrag() ;
		}

		internal void fset_RestrictedDrag( bool _value )
		{
			_viewer.RestrictedDrag = _value ;
		}

		void IGIS_Viewer.fset_RestrictedDrag( bool _value )
		{
			fset_RestrictedDrag( _value ) ;
		}

		internal DRAROVEL_Extent fget_RestrictedExtent()
		{
			DRAROVEL_Extent result = _viewer.RestrictedExtent ;
			return result ;
		}

		DRAROVEL_Extent IGIS_Viewer.fget_RestrictedExtent()
		{
			return fget_RestrictedExtent() ;
		}

		internal void fset_RestrictedExtent( DRAROVEL_Extent _value )
		{
			_viewer.RestrictedExtent = _value ;
		}

		void IGIS_Viewer.fset_RestrictedExtent( DRAROVEL_Extent _value )
		{
			fset_RestrictedExtent( _value ) ;
		}

		internal double fget_RotationAngle()
		{
			double result = _viewer.RotationAngle ;
			return result ;
		}

		double IGIS_Viewer.fget_RotationAngle()
		{
			return fget_RotationAngle() ;
		}

		internal void fset_RotationAngle( double _value )
		{
			_viewer.RotationAngle = _value ;
		}

		void IGIS_Viewer.fset_RotationAngle( double _value )
		{
			fset_RotationAngle( _value ) ;
		}

		internal DRAROVEL_Point fget_RotationPoint()
		{
			DRAROVEL_Point result = _viewer.RotationPoint ;
			return result ;
		}

		DRAROVEL_Point IGIS_Viewer.fget_RotationPoint()
		{
			return fget_RotationPoint() ;
		}

		internal void fset_RotationPoint( DRAROVEL_Point _value )
		{
			_viewer.RotationPoint = _value ;
		}

		void IGIS_Viewer.fset_RotationPoint( DRAROVEL_Point _value )
		{
			fset_RotationPoint( _value ) ;
		}

		internal double fget_ScaleAsFloat()
		{
			double result = _viewer.ScaleAsFloat ;
			return result ;
		}

		double IGIS_Viewer.fget_ScaleAsFloat()
		{
			return fget_ScaleAsFloat() ;
		}

		internal void fset_ScaleAsFloat( double _value )
		{
			_viewer.ScaleAsFloat = _value ;
		}

		void IGIS_Viewer.fset_ScaleAsFloat( double _value )
		{
			fset_ScaleAsFloat( _value ) ;
		}

		internal string fget_ScaleAsText()
		{
			string result = _viewer.ScaleAsText ;
			return result ;
		}

		string IGIS_Viewer.fget_ScaleAsText()
		{
			return fget_ScaleAsText() ;
		}

		internal void fset_ScaleAsText( string _value )
		{
			_viewer.ScaleAsText = _value ;
		}

		void IGIS_Viewer.fset_ScaleAsText( string _value )
		{
			fset_ScaleAsText( _value ) ;
		}

		internal DRAROVEL_Color fget_SelectionGisColor()
		{
			DRAROVEL_Color result = _viewer.SelectionGisColor ;
			return result ;
		}

		DRAROVEL_Color IGIS_Viewer.fget_SelectionGisColor()
		{
			return fget_SelectionGisColor() ;
		}

		internal void fset_SelectionGisColor( DRAROVEL_Color _value )
		{
			_viewer.SelectionGisColor = _value ;
		}

		void IGIS_Viewer.fset_SelectionGisColor( DRAROVEL_Color _value )
		{
			fset_SelectionGisColor( _value ) ;
		}

		internal bool fget_SelectionOutlineOnly()
		{
			bool result = _viewer.SelectionOutlineOnly ;
			return result ;
		}

		bool IGIS_Viewer.fget_SelectionOutlineOnly()
		{
			return fget_SelectionOutlineOnly() ;
		}

		internal void fset_SelectionOutlineOnly( bool _value )
		{
			_viewer.SelectionOutlineOnly = _value ;
		}

		void IGIS_Viewer.fset_SelectionOutlineOnly( bool _value )
		{
			fset_SelectionOutlineOnly( _value ) ;
		}

		internal int fget_SelectionTransparency()
		{
			int result = _viewer.SelectionTransparency ;
			return result ;
		}

		int IGIS_Viewer.fget_SelectionTransparency()
		{
			return fget_SelectionTransparency() ;
		}

		internal void fset_SelectionTransparency( int _value )
		{
			_viewer.SelectionTransparency = _value ;
		}

		void IGIS_Viewer.fset_SelectionTransparency( int _value )
		{
			fset_SelectionTransparency( _value ) ;
		}

		internal int fget_SelectionWidth()
		{
			int result = _viewer.SelectionWidth ;
			return result ;
		}

		int IGIS_Viewer.fget_SelectionWidth()
		{
			return fget_SelectionWidth() ;
		}

		internal void fset_SelectionWidth( int _value )
		{
			_viewer.SelectionWidth = _value ;
		}

		void IGIS_Viewer.fset_SelectionWidth( int _value )
		{
			fset_SelectionWidth( _value ) ;
		}

		internal int fget_SystemPPI()
		{
			int result = _viewer.SystemPPI ;
			return result ;
		}

		int IGIS_Viewer.fget_SystemPPI()
		{
			return fget_SystemPPI() ;
		}

		internal IGIS_ViewerParent fget_ViewerParent()
		{
			IGIS_ViewerParent result = this as IGIS_ViewerParent;
			return result ;
		}

		IGIS_ViewerParent IGIS_Viewer.fget_ViewerParent()
		{
			return fget_ViewerParent() ;
		}

		internal DRAROVEL_Point fget_Viewport()
		{
			DRAROVEL_Point result = _viewer.Viewport ;
			return result ;
		}

		DRAROVEL_Point IGIS_Viewer.fget_Viewport()
		{
			return fget_Viewport() ;
		}

		internal void fset_Viewport( DRAROVEL_Point _value )
		{
			_viewer.Viewport = _value ;
		}

		void IGIS_Viewer.fset_Viewport( DRAROVEL_Point _value )
		{
			fset_Viewport( _value ) ;
		}

		internal DRAROVEL_Extent fget_VisibleExtent()
		{
			DRAROVEL_Extent result = _viewer.VisibleExtent ;
			return result ;
		}

		DRAROVEL_Extent IGIS_Viewer.fget_VisibleExtent()
		{
			return fget_VisibleExtent() ;
		}

		internal void fset_VisibleExtent( DRAROVEL_Extent _value )
		{
			_viewer.VisibleExtent = _value ;
		}

		void IGIS_Viewer.fset_VisibleExtent( DRAROVEL_Extent _value )
		{
			fset_VisibleExtent( _value ) ;
		}

		internal bool fget_UseAnimations()
		{
			bool result = _viewer.UseAnimations ;
			return result ;
		}

		bool IGIS_Viewer.fget_UseAnimations()
		{
			return fget_UseAnimations() ;
		}

		internal void fset_UseAnimations( bool _value )
		{
			_viewer.UseAnimations = false ;
		}

		void IGIS_Viewer.fset_UseAnimations( bool _value )
		{
			fset_UseAnimations( _value ) ;
		}

		internal bool fget_UseRTree()
		{
			bool result = _viewer.UseRTree ;
			return result ;
		}

		bool IGIS_Viewer.fget_UseRTree()
		{
			return fget_UseRTree() ;
		}

		internal void fset_UseRTree( bool _value )
		{
			_viewer.UseRTree = _value ;
		}

		void IGIS_Viewer.fset_UseRTree( bool _value )
		{
			fset_UseRTree( _value ) ;
		}

		internal double fget_Zoom()
		{
			double result = _viewer.Zoom ;
			return result ;
		}

		double IGIS_Viewer.fget_Zoom()
		{
			return fget_Zoom() ;
		}

		internal void fset_Zoom( double _value )
		{
			_viewer.Zoom = _value ;
		}

		void IGIS_Viewer.fset_Zoom( double _value )
		{
			fset_Zoom( _value ) ;
		}

		internal double fget_ZoomEx()
		{
			double result = _viewer.ZoomEx ;
			return result ;
		}

		double IGIS_Viewer.fget_ZoomEx()
		{
			return fget_ZoomEx() ;
		}

		internal void fset_ZoomEx( double _value )
		{
			_viewer.ZoomEx = _value ;
		}

		void IGIS_Viewer.fset_ZoomEx( double _value )
		{
			fset_ZoomEx( _value ) ;
		}

		internal bool fget_UponDestroy()
		{
			bool result = _viewer.UponDestroy ;
			return result ;
		}

		bool IGIS_Viewer.fget_UponDestroy()
		{
			return fget_UponDestroy() ;
		}

		internal double fget_TemporaryScaleInternal()
		{
			double result = _viewer.TemporaryScaleInternal ;
			return result ;
		}

		double IGIS_Viewer.fget_TemporaryScaleInternal()
		{
			return fget_TemporaryScaleInternal() ;
		}

		internal void fset_TemporaryScaleInternal( double _value )
		{
			_viewer.TemporaryScaleInternal = _value ;
		}

		void IGIS_Viewer.fset_TemporaryScaleInternal( double _value )
		{
			fset_TemporaryScaleInternal( _value ) ;
		}

		internal DRAROVEL_Extent fget_TemporaryVisibleExtent()
		{
			DRAROVEL_Extent result = _viewer.TemporaryVisibleExtent ;
			return result ;
		}

		DRAROVEL_Extent IGIS_Viewer.fget_TemporaryVisibleExtent()
		{
			return fget_TemporaryVisibleExtent() ;
		}

		internal void fset_TemporaryVisibleExtent( DRAROVEL_Extent _value )
		{
			_viewer.TemporaryVisibleExtent = _value ;
		}

		void IGIS_Viewer.fset_TemporaryVisibleExtent( DRAROVEL_Extent _value )
		{
			fset_TemporaryVisibleExtent( _value ) ;
		}
		#endregion //object delegates
		#endregion

		#region events

		#region internals
		internal void addExtentChangeEvent(
			EventHandler _value
		)
		{
			_viewer.ExtentChangeEvent += _value ;
		}

		internal void removeExtentChangeEvent(
			EventHandler _value
		)
		{
			_viewer.ExtentChangeEvent -= _value ;
		}

		internal void addVisibleExtentChangeEvent(
			EventHandler _value
		)
		{
			_viewer.VisibleExtentChangeEvent += _value ;
		}

		internal void removeVisibleExtentChangeEvent(
			EventHandler _value
		)
		{
			_viewer.VisibleExtentChangeEvent -= _value ;
		}

		internal void addZoomChangeEvent(
			EventHandler _value
		)
		{
			_viewer.ZoomChangeEvent += _value ;
		}

		internal void removeZoomChangeEvent(
			EventHandler _value
		)
		{
			_viewer.ZoomChangeEvent -= _value ;
		}

		/// <summary>
		/// The viewer owns its renderer. Assigning Renderer frees the previous instance before
		/// storing the new one, so a renderer handed in must not be shared with another viewer or
		/// freed by the caller.
		/// </summary>
		internal void replaceRenderer( DRAROVEL_RendererAbstract _renderer )
		{
			object theObject = _renderer_ ;
			LorlaRel.RTL.__Global.FreeObject( ref theObject ) ;
			_renderer_ = (DRAROVEL_RendererAbstract)theObject ;
			_renderer_ = _renderer ;
		}

		internal Color getSelectionColor()
		{
			// The signed ARGB value is reinterpreted as unsigned in the setter below, so a colour
			// passes through both directions without loss.
			Color result = System.Drawing.Color.FromArgb( (int)_viewer.SelectionGisColor.ARGB ) ;
			return result ;
		}

		internal void setSelectionColor( Color _value )
		{
			_viewer.SelectionGisColor = DRAROVEL_Color.FromARGB( (uint)_value.ToArgb() ) ;
		}

		internal DRAROVEL_BusyEvent getBusyEvent()
		{
			DRAROVEL_BusyEvent result = _viewer.AssignedBusyEvent();
			return result ;
		}

		/// <summary>
		/// The handler is added to the engine's list, not swapped in for the old one. Assigning
		/// BusyEvent twice leaves both handlers subscribed.
		/// </summary>
		internal void setBusyEvent( DRAROVEL_BusyEvent _value )
		{
			_viewer.BusyEvent += _value ;
		}
		#endregion //internals
		#endregion //events

		#region lifecycle

		/// <summary>
		/// Destroy instance.
		/// </summary>
		protected internal override void doDestroy()
		{
			// The view bitmap is freed only when this object created it (_himageH). A bitmap
			// passed to the constructor stays with the caller.
			object theObject ;
			if( _himageH )
			{
			theObject = _viewBmp ;
			LorlaRel.RTL.__Global.FreeObject( ref theObject ) ;
			_viewBmp = (System.Drawing.Bitmap)theObject ;
			}

			theObject = _gis_bmp ;
			LorlaRel.RTL.__Global.FreeObject( ref theObject ) ;
			_gis_bmp = (DRAROVEL_Bitmap)theObject ;

			// The renderer and the engine are freed last, after the bitmaps, and before the base
			// class tears down.
			theObject = _renderer_ ;
			LorlaRel.RTL.__Global.FreeObject( ref theObject ) ;
			_renderer_ = (DRAROVEL_RendererAbstract)theObject ;

			theObject = _viewer ;
			LorlaRel.RTL.__Global.FreeObject( ref theObject ) ;
			_viewer = (DRAROVEL_Viewer)theObject ;

			base.doDestroy();
		}

		#endregion //lifecycle


		#region sharp

		/// <summary>
		/// Runs after every scroll step. It moves CenterPtg to the map point under the bitmap
		/// centre so that it follows the new viewport, and it returns early for an empty viewer
		/// because ScreenToMap has nothing to map against. Example: a 320x240 bitmap uses pixel
		/// (160,120).
		/// </summary>
		private void injectCode1()
		{
			if( _viewer.IsEmpty ) return ;

			int x = _viewBmp.Width / 2;
			int y = _viewBmp.Height / 2;
			_viewer.CenterPtg = ScreenToMap( new Point( x, y ) ) ;
		}

		#endregion //sharp
		#region privates

		/// <summary>
		/// Picks a renderer by fallback: SkiaSharp first, then SharpDX, then GDI+. Any exception
		/// while creating one is swallowed and the next one is tried, so construction still
		/// succeeds when a native rendering library cannot load. GDI+ is the last resort and is
		/// never guarded.
		/// </summary>
		private void injectCode0()
		{
			_renderer_ = null ;
			try{
				if( _renderer_ == null )
				{
					_renderer_ = SkiaSharpNoQuartz();
				}
			}
			catch( Exception )
			{
				_renderer_ = null ;
			}
			try{
				if( _renderer_ == null )
				{
					_renderer_ = DirectXNoQuartz();
				}
			}
			catch( Exception )
			{
				_renderer_ = null ;
			}

			if( _renderer_ == null ) {
				_renderer_ = new LorlaRel.NDK.GdiPlus.DRAROVEL_RendererGdiPlus();
			}
			// A renderer created here belongs to this viewer. One supplied through setRenderer0
			// clears this flag instead.
			_viewBmpOwned = true ;
		}

		private void setRenderer0( DRAROVEL_RendererAbstract _renderer )
		{
			_renderer_ = _renderer ;
			_viewBmpOwned = false ;
		}

		/// <summary>
		/// 32bpp ARGB keeps an alpha channel, so transparent overlays composited later blend
		/// correctly. _himageH marks the bitmap as created here, which lets Reinit and doDestroy
		/// free it.
		/// </summary>
		private void assignBitmap0( int _width, int _height )
		{
			_viewBmp = new System.Drawing.Bitmap( _width, _height, System.Drawing.Imaging.PixelFormat.Format32bppArgb ) ;
			_himageH = true ;
		}

		/// <summary>
		/// A supplied bitmap is drawn into directly, so the caller sees each Draw result in its own
		/// Bitmap object. It is never resized or freed by Reinit or doDestroy.
		/// </summary>
		private void assignBitmap1( Bitmap _bmp )
		{
			_viewBmp = _bmp ;
			_himageH = false ;
		}

		/// <summary>
		/// Shared construction path. The engine must exist before the renderer and bitmap are set
		/// up, because later steps, such as the setters at the end, go straight to _viewer.
		/// </summary>
		private void injectCode2(
			int                     _width,
			int                     _height,
			DRAROVEL_RendererAbstract   _renderer,
			Bitmap                  _bitmap
		)
		{
			DRAROVEL_ViewerBmp viewerBmp = this;

			// The bitmap and timer factories are process-wide. They are installed only when
			// nothing else has set them, so a host that registered its own factories keeps them.
			if( LorlaRel.NDK.__Global.BitmapHelper == null ) {
				LorlaRel.NDK.__Global.BitmapHelper = new LorlaRel.RTL.DRAROVEL_BitmapFactoryCLR() ;
			}
			if( LorlaRel.RTL.__Global.TimerHelper == null ) {
				LorlaRel.RTL.__Global.TimerHelper = new LorlaRel.RTL.DRAROVEL_TimerFactoryWinForms() ;
			}

			_viewer = new DRAROVEL_Viewer( this as IGIS_ViewerParent );
			// The background defaults to the system window colour. Clear and PrintBmp fill the
			// bitmap with it before drawing.
			_viewer.Color = DRAROVEL_Color.FromARGB( (uint)SystemColors.Window.ToArgb() ) ;

			if( _renderer != null ) {
				viewerBmp.setRenderer0(_renderer ) ;
			} else {
				viewerBmp.injectCode0();
			}
			if( _bitmap != null ) {
				viewerBmp.assignBitmap1(_bitmap ) ;
			} else {
				viewerBmp.assignBitmap0(_width, _height ) ;
			}
			// The tile rectangle starts out covering the whole bitmap. It is passed to the
			// renderer only for the before-renderer pass in Draw.
			_tileRect = LorlaRel.RTL.__Global.Rect( 0, 0, _viewBmp.Width, _viewBmp.Height ) ;
			_beforePaintEvent   = null ;
			_afterPaintEvent    = null ;
			_beforeRendererEvent = null;
			_afterRendererEvent  = null;
			_paintExtraEvent    = null ;
			_drawBasemapOnly    = false;
			// The setters behind these three calls always store zero or false whatever argument
			// they get, so this viewer always runs with delayed update, progressive update and
			// animations off.
			viewerBmp.set_DelayedUpdate( 0 ) ;
			viewerBmp.set_ProgressiveUpdate( 0 ) ;
			viewerBmp.set_UseAnimations( false ) ;
			_gis_bmp = null;
		}
		#endregion //privates

		/// <summary>
		/// Builds viewer instance
		/// </summary>
		public DRAROVEL_ViewerBmp() : this(320, 240)
		{
		}

		/// <summary>
		/// Builds viewer instance.
		/// </summary>
		/// <param name="_width">
		/// initial width of the viewer (in pixels).
		/// </param>
		/// <param name="_height">
		/// initial height of the viewer (in pixels).
		/// </param>
		public DRAROVEL_ViewerBmp(int _width, int _height)
		{
			injectCode2( _width, _height, null, null);
		}

		/// <summary>
		/// Builds viewer instance.
		/// </summary>
		/// <param name="_width">
		/// initial width of the viewer (in pixels).
		/// </param>
		/// <param name="_height">
		/// initial height of the viewer (in pixels).
		/// </param>
		/// <param name="_renderer">
		/// renderer to be used
		/// </param>
		public DRAROVEL_ViewerBmp(int _width, int _height, DRAROVEL_RendererAbstract _renderer)
		{
			injectCode2( _width, _height, _renderer, null);
		}

		/// <summary>
		/// Builds viewer instance drawing into _bitmap with the default renderer.
		/// </summary>
		public DRAROVEL_ViewerBmp( System.Drawing.Bitmap _bitmap ) : this( _bitmap, null )
		{
		}

		/// <summary>
		/// Builds viewer instance.
		/// </summary>
		/// <param name="_bitmap">
		/// initial viewer bitmap to use
		/// </param>
		/// <param name="_renderer">
		/// renderer to be used
		/// </param>
		public DRAROVEL_ViewerBmp(
			System.Drawing.Bitmap   _bitmap     ,
			DRAROVEL_RendererAbstract   _renderer
		)
		{
			// The 320x200 size has no effect here, because a non-null bitmap makes injectCode2 use
			// the bitmap's own dimensions.
			injectCode2( 320, 200, _renderer, _bitmap );
		}

		/// <summary>
		/// Reinit size of the viewer.
		/// </summary>
		/// <param name="_width">
		/// New width in pixels.
		/// </param>
		/// <param name="_height">
		/// New height in pixels.
		/// </param>
		public void Reinit(
			int _width,
			int _height
		)
		{
			// Only a bitmap this viewer created is replaced. For a caller-supplied bitmap this
			// call does nothing, and the size stays that of the supplied image.
			if( !_himageH ) return ;

			object theObject = _viewBmp ;
			LorlaRel.RTL.__Global.FreeObject( ref theObject ) ;
			_viewBmp = (System.Drawing.Bitmap)theObject ;

			_viewBmp = new System.Drawing.Bitmap( _width, _height,System.Drawing.Imaging.PixelFormat.Format32bppArgb ) ;
		}

		/// <inheritdoc/>
		public long ChangeHash(
		)
		{
			long result = _viewer.ChangeHash();
			return result ;
		}

		/// <inheritdoc/>
		public void Subscribe(
			IGIS_Subscribe _control
		)
		{
			_viewer.Subscribe(  _control )  ;
		}

		/// <inheritdoc/>
		public void UnSubscribe(
			IGIS_Subscribe _control
		)
		{
			_viewer.UnSubscribe(  _control )  ;
		}

		/// <inheritdoc/>
		public void NotifySubscribers(
			int    _event   ,
			object _context
		)
		{
			_viewer.NotifySubscribers( _event, _context )  ;
		}

		/// <inheritdoc/>
		public bool NotifyPaintException(
			string          _message  ,
			System.Exception _exception
		)
		{
			bool result = _viewer.NotifyPaintException( _message, _exception );
			return result ;
		}

		/// <inheritdoc/>
		public void Lock(
		)
		{
			_viewer.Lock()  ;
		}

		/// <inheritdoc/>
		public void Unlock(
		)
		{
			_viewer.Unlock()  ;
		}

		/// <inheritdoc/>
		public void Unlock(
			bool _redraw
		)
		{
			_viewer.Unlock( _redraw )  ;
		}

		/// <inheritdoc/>
		public void Interrupt(
		)
		{
			_viewer.Interrupt()  ;
		}

		/// <inheritdoc/>
		public bool HourglassActive(
		)
		{
			bool result = _viewer.HourglassActive();
			return result ;
		}

		/// <inheritdoc/>
		public void HourglassPrepare(
		)
		{
			_viewer.HourglassPrepare()  ;
		}

		/// <inheritdoc/>
		public void HourglassRelease(
		)
		{
			_viewer.HourglassRelease()  ;
		}

		/// <inheritdoc/>
		public bool HourglassShake(
		)
		{
			bool result = _viewer.HourglassShake();
			return result ;
		}

		/// <inheritdoc/>
		public void HourglassRestart(
		)
		{
			_viewer.HourglassRestart()  ;
		}

		/// <inheritdoc/>
		public void BusyPrepare(
			object _sender,
			string _text
		)
		{
			_viewer.BusyPrepare( _sender, _text )  ;
		}

		/// <inheritdoc/>
		public void BusyRelease(
			object _sender
		)
		{
			_viewer.BusyRelease( _sender )  ;
		}

		/// <inheritdoc/>
		public void BusyShake(
			object _sender,
			long   _pos   ,
			long   _end   ,
			ref bool _abort
		)
		{
			_viewer.BusyShake( _sender, _pos, _end, ref _abort )  ;
		}

		/// <inheritdoc/>
		public void RaiseBusyEvent(
			object             _sender,
			DRAROVEL_BusyEventArgs _e
		)
		{
			_viewer.RaiseBusyEvent( _sender, _e )  ;
		}

		/// <inheritdoc/>
		public void RaiseHelpEvent(
			object              _sender,
			DRAROVEL_HelpEventArgs _e
		)
		{
			_viewer.RaiseHelpEvent( _sender, _e )  ;
		}

		/// <inheritdoc/>
		public DRAROVEL_BusyEvent AssignedBusyEvent(
		)
		{
			DRAROVEL_BusyEvent result = _viewer.AssignedBusyEvent();
			return result ;
		}

		/// <inheritdoc/>
		public DRAROVEL_HelpEvent AssignedHelpEvent(
		)
		{
			DRAROVEL_HelpEvent result = _viewer.AssignedHelpEvent();
			return result ;
		}

		/// <inheritdoc/>
		public object StorePaintState(
		)
		{
			object result = _viewer.StorePaintState();
			return result ;
		}

		/// <inheritdoc/>
		public void RestorePaintState(
			ref object _state
		)
		{
			_viewer.RestorePaintState( ref _state ) ;
		}

		/// <inheritdoc/>
		public void BeginPaintInternal(
		)
		{
			_viewer.BeginPaintInternal()  ;
		}

		/// <inheritdoc/>
		public void EndPaintInternal(
		)
		{
			_viewer.EndPaintInternal()  ;
		}

		/// <inheritdoc/>
		public bool SynchronizePaint(
			bool _interrupt
		)
		{
			bool result = _viewer.SynchronizePaint( _interrupt );
			return result ;
		}

		/// <inheritdoc/>
		public IGIS_ViewerParent ReParent(
			IGIS_ViewerParent _parent
		)
		{
			IGIS_ViewerParent result = _viewer.ReParent( _parent );
			return result ;
		}

		/// <inheritdoc/>
		public IGIS_Viewer AttachLayer(
			DRAROVEL_LayerAbstract _layer
		)
		{
			IGIS_Viewer result = _viewer.AttachLayer( _layer );
			return result ;
		}

		/// <inheritdoc/>
		public void Open(
			string _path
		)
		{
			_viewer.Open( _path )  ;
		}

		/// <inheritdoc/>
		public void Open(
			string _path  ,
			bool   _strict
		)
		{
			_viewer.Open( _path, _strict )  ;
		}

		/// <inheritdoc/>
		public void OpenEx(
			DRAROVEL_ConfigAbstract  _configFile ,
			string               _path
		)
		{
			_viewer.OpenEx( _configFile, _path )  ;
		}

		/// <inheritdoc/>
		public void OpenEx(
			DRAROVEL_ConfigAbstract   _configFile ,
			string                _path       ,
			bool                  _strict
		)
		{
			_viewer.OpenEx( _configFile, _path, _strict )  ;
		}

		/// <inheritdoc/>
		public void Close(
		)
		{
			_viewer.Close()  ;
		}

		/// <inheritdoc/>
		public void ReadConfig(
		)
		{
			_viewer.ReadConfig()  ;
		}

		/// <inheritdoc/>
		public void RereadConfig(
		)
		{
			_viewer.RereadConfig()  ;
		}

		/// <inheritdoc/>
		public void WriteConfig(
		)
		{
			_viewer.WriteConfig()  ;
		}

		/// <inheritdoc/>
		public void Add(
			DRAROVEL_LayerAbstract _layer
		)
		{
			_viewer.Add( _layer )  ;
		}

		/// <inheritdoc/>
		public DRAROVEL_LayerAbstract Get(
			string _name
		)
		{
			DRAROVEL_LayerAbstract result = _viewer.Get( _name );
			return result ;
		}

		/// <inheritdoc/>
		public void Delete(
			string _name
		)
		{
			_viewer.Delete( _name )  ;
		}

		/// <inheritdoc/>
		public void AddHierarchy(
		)
		{
			_viewer.AddHierarchy()  ;
		}

		/// <inheritdoc/>
		public void Draw(
			object      _renderer   ,
			DRAROVEL_DrawMode _mode
		)
		{
			_viewer.Draw( _renderer, _mode )  ;
		}

		/// <inheritdoc/>
		public void Draw(
		)
		{
			// The background is cleared even when the viewer is empty, so an empty viewer yields a
			// bitmap filled with the background colour.
			Clear();
			if( _viewer.IsEmpty ) return ;

			// convert to Graphics
			System.Drawing.Graphics grph ;
			DRAROVEL_RendererContext context = new DRAROVEL_RendererContext();

			try {
				// The basemap target is the view bitmap itself. Passing null with true for
				// selection, charts and labels lets the renderer create separate layers for them,
				// which are composited onto the bitmap afterwards.
				context.AssignBaseMap( _viewBmp, false );
				context.AssignSelection( null, true );
				context.AssignCharts( null, true );
				context.AssignLabels(null, true);

				// Any context left open by an earlier paint is released first, because
				// CreateContext is called again below.
				_renderer_.ReleaseContext();

				// With DrawBasemapOnly set, the before and after events and the overlay
				// compositing are all skipped, and only the main Draw pass runs.
				if( !_drawBasemapOnly )
				{
					if( _beforeRendererEvent != null )
					{
						// This is the only CreateContext call that passes _tileRect.
						_renderer_.CreateContext(
												 this as IGIS_ViewerParent,
												 _viewer as IGIS_Viewer,
												 context ,
												 LorlaRel.RTL.__Global.Point(0, 0),
												 (int)LorlaRel.RTL.__Global.RoundS(_viewBmp.Width),
												 (int)LorlaRel.RTL.__Global.RoundS(_viewBmp.Height),
												 PPI,
												 FontScale,
												 _tileRect
												 );
						try {
							_renderer_.BeforeDraw();
							_viewer.BeginPaintInternal();
							_renderer_.PaintExtra(this, null, _beforeRendererEvent);
						}
						finally {
							_viewer.EndPaintInternal();
							_renderer_.AfterDraw();
						}

						_renderer_.ReleaseContext();
					}
				}

				if( !_drawBasemapOnly )
				{
					if( _beforePaintEvent != null )
					{
						grph = Graphics.FromImage( _viewBmp);
						try {
							_beforePaintEvent( this, new DRAROVEL_PaintEventArgs( grph ) );
						}
						finally {
							grph.Dispose();
						}
					}
				}

				_renderer_.CreateContext(
										 this as IGIS_ViewerParent ,
										 _viewer as IGIS_Viewer   ,
										 context      ,
										 LorlaRel.RTL.__Global.Point( 0, 0 )            ,
										 (int)LorlaRel.RTL.__Global.RoundS( _viewBmp.Width )    ,
										 (int)LorlaRel.RTL.__Global.RoundS( _viewBmp.Height )   ,
										 PPI     ,
										 FontScale
										 ) ;
				try {
					// Label placement is reset only when no temporary visible extent is set.
					// Otherwise labels already registered carry over into this pass.
					if( LorlaRel.NDK.__Global.GisIsNoWorld( _viewer.TemporaryVisibleExtent ) )
						_viewer.LabelsReg.Reset() ;

					_renderer_.BeforeDraw();
					_viewer.BeginPaintInternal();
					Draw( _renderer_, DRAROVEL_DrawMode.All ) ;
				}
				finally {
					// The closing steps run in finally, so paint state is balanced and overlays
					// are composited even if the layer draw throws.
					_viewer.EndPaintInternal();
					_renderer_.AfterDraw();

					if( !_drawBasemapOnly )
					{
						grph = Graphics.FromImage( _viewBmp );
						try {
							// Overlay order is selection, charts, labels, editor, PaintExtraEvent,
							// AfterPaintEvent, then AfterPaintRendererEvent. Each step draws on
							// top of the previous ones. Selection uses the configured
							// transparency, while charts and labels use 100.
							if( context.Selection != null ) {
								LorlaRel.RTL.__Global.DrawRendererTransparentBitmap( grph,
															   context.Selection as System.Drawing.Bitmap,
															   _viewer.SelectionTransparency
															   ) ;
							}
							if( context.Charts != null ) {
								LorlaRel.RTL.__Global.DrawRendererTransparentBitmap( grph,
															   context.Charts as System.Drawing.Bitmap,
															   100
															   ) ;
							}
							if( context.Labels != null ) {
								LorlaRel.RTL.__Global.DrawRendererTransparentBitmap( grph,
															   context.Labels as System.Drawing.Bitmap,
															   100
															   ) ;
							}

							_renderer_.RenderEditor( grph );
							_renderer_.PaintExtra( this, grph, _paintExtraEvent );

							if( _afterPaintEvent != null )
							{
								_afterPaintEvent( this, new DRAROVEL_PaintEventArgs( grph ) );
							}

							if( _afterRendererEvent != null )
							{
								_renderer_.PaintExtra( this, grph, _afterRendererEvent) ;
							}
						}
						finally {
							grph.Dispose();
						}
					}
					_renderer_.ReleaseContext();
				}
			}
			finally {
				// The context is freed on every path. This releases any selection, chart or label
				// bitmaps it created.
				object theObject = context ;
				LorlaRel.RTL.__Global.FreeObject( ref theObject ) ;
				context = (DRAROVEL_RendererContext)theObject ;

			}
		}

		/// <inheritdoc/>
		public bool GetGrid(
			DRAROVEL_Extent _extent,
			float[][]   _grid
		)
		{
			bool result = _viewer.GetGrid( _extent, _grid );
			return result ;
		}

		/// <inheritdoc/>
		public void RevertAll(
		)
		{
			_viewer.RevertAll()  ;
		}

		/// <inheritdoc/>
		public void SaveProject(
		)
		{
			_viewer.SaveProject()  ;
		}

		/// <inheritdoc/>
		public void SaveProject(
			bool _relativepath
		)
		{
			_viewer.SaveProject( _relativepath )  ;
		}

		/// <inheritdoc/>
		public void SaveProjectAs(
			string _path
		)
		{
			_viewer.SaveProjectAs( _path )  ;
		}

		/// <inheritdoc/>
		public void SaveProjectAs(
			string _path        ,
			bool   _relativepath
		)
		{
			_viewer.SaveProjectAs( _path, _relativepath )  ;
		}

		/// <inheritdoc/>
		public void SaveProjectAsEx(
			DRAROVEL_ConfigAbstract _configFile ,
			string              _path
		)
		{
			_viewer.SaveProjectAsEx( _configFile, _path )  ;
		}

		/// <inheritdoc/>
		public void SaveProjectAsEx(
			DRAROVEL_ConfigAbstract _configFile     ,
			string              _path           ,
			bool                _relativepath
		)
		{
			_viewer.SaveProjectAsEx( _configFile, _path, _relativepath )  ;
		}

		/// <inheritdoc/>
		public void SaveData(
		)
		{
			_viewer.SaveData()  ;
		}

		/// <inheritdoc/>
		public void SaveAll(
		)
		{
			_viewer.SaveAll()  ;
		}

		/// <inheritdoc/>
		public bool MustSave(
		)
		{
			bool result = _viewer.MustSave();
			return result ;
		}

		/// <inheritdoc/>
		public void MarkModified(
		)
		{
			_viewer.MarkModified()  ;
		}

		/// <inheritdoc/>
		public void RecalcExtent(
		)
		{
			_viewer.RecalcExtent()  ;
		}

		/// <inheritdoc/>
		public void Reposition(
		)
		{
			_viewer.Reposition()  ;
		}

		[System.Obsolete]
		/// <inheritdoc/>
		public void InvalidateExtent(
			DRAROVEL_Extent _extent
		)
		{
			_viewer.InvalidateExtent( _extent )  ;
		}

		[System.Obsolete]
		/// <inheritdoc/>
		public void InvalidateExtent(
			DRAROVEL_Extent _extent,
			bool        _deep
		)
		{
			_viewer.InvalidateExtent( _extent, _deep )  ;
		}

		/// <inheritdoc/>
		public void InvalidateWholeMap(
		)
		{
			_viewer.InvalidateWholeMap()  ;
		}

		/// <inheritdoc/>
		public void InvalidateTopmost(
		)
		{
			_viewer.InvalidateTopmost()  ;
		}

		/// <inheritdoc/>
		public void InvalidateBasemap(
		)
		{
			_viewer.InvalidateBasemap()  ;
		}

		/// <inheritdoc/>
		public void InvalidateSelection(
		)
		{
			_viewer.InvalidateSelection()  ;
		}

		/// <inheritdoc/>
		public void InvalidateEditor(
			bool _final
		)
		{
			_viewer.InvalidateEditor( _final )  ;
		}

		/// <inheritdoc/>
		public double FullExtentZoom(
		)
		{
			double result = _viewer.FullExtentZoom();
			return result ;
		}

		/// <inheritdoc/>
		public void FullExtent(
		)
		{
			_viewer.FullExtent()  ;
		}

		/// <inheritdoc/>
		public DRAROVEL_ShapeAbstract Locate(
			DRAROVEL_Point _ptg,
			double     _prec
		)
		{
			DRAROVEL_ShapeAbstract result = _viewer.Locate( _ptg, _prec );
			return result ;
		}

		/// <inheritdoc/>
		public DRAROVEL_ShapeAbstract Locate(
			DRAROVEL_Point _ptg    ,
			double     _prec   ,
			bool       _visible
		)
		{
			DRAROVEL_ShapeAbstract result = _viewer.Locate( _ptg, _prec, _visible );
			return result ;
		}

		/// <inheritdoc/>
		public DRAROVEL_ShapeAbstract Locate(
			System.Drawing.Point _pt ,
			int                  _prec
		)
		{
			DRAROVEL_ShapeAbstract result = _viewer.Locate( _pt, _prec );
			return result ;
		}

		/// <inheritdoc/>
		public TObjectList<DRAROVEL_ShapeAbstract> LocateEx(
			DRAROVEL_Point _ptg    ,
			double     _prec   ,
			bool       _visible
		)
		{
			TObjectList<DRAROVEL_ShapeAbstract> result = _viewer.LocateEx( _ptg, _prec, _visible );
			return result ;
		}

		/// <inheritdoc/>
		public System.Drawing.Point MapToScreen(
			DRAROVEL_Point _ptg
		)
		{
			System.Drawing.Point result = _viewer.MapToScreen( _ptg );
			return result ;
		}

		/// <inheritdoc/>
		public System.Drawing.Point MapToScreen3D(
			DRAROVEL_Point3D _ptg
		)
		{
			System.Drawing.Point result = _viewer.MapToScreen3D( _ptg );
			return result ;
		}

		/// <inheritdoc/>
		public DRAROVEL_Point ScreenToMap(
			System.Drawing.Point _pt
		)
		{
			DRAROVEL_Point result = _viewer.ScreenToMap( _pt );
			return result ;
		}

		/// <inheritdoc/>
		public DRAROVEL_Point3D ScreenToMap3D(
			System.Drawing.Point _pt
		)
		{
			DRAROVEL_Point3D result = _viewer.ScreenToMap3D( _pt );
			return result ;
		}

		/// <inheritdoc/>
		public DRAROVEL_Point MapToScreenEx(
			DRAROVEL_Point _pt
		)
		{
			DRAROVEL_Point result = _viewer.MapToScreenEx( _pt );
			return result ;
		}

		/// <inheritdoc/>
		public DRAROVEL_Point ScreenToMapEx(
			DRAROVEL_Point _pt
		)
		{
			DRAROVEL_Point result = _viewer.ScreenToMapEx( _pt );
			return result ;
		}

		/// <inheritdoc/>
		public System.Drawing.Rectangle MapToScreenRect(
			DRAROVEL_Extent _rct
		)
		{
			System.Drawing.Rectangle result = _viewer.MapToScreenRect( _rct );
			return result ;
		}

		/// <inheritdoc/>
		public DRAROVEL_Extent ScreenToMapRect(
			System.Drawing.Rectangle _rct
		)
		{
			DRAROVEL_Extent result = _viewer.ScreenToMapRect( _rct );
			return result ;
		}

		/// <inheritdoc/>
		public int PixelsToTwips(
			int _size
		)
		{
			int result = _viewer.PixelsToTwips( _size );
			return result ;
		}

		/// <inheritdoc/>
		public int TwipsToPixels(
			int _size
		)
		{
			int result = _viewer.TwipsToPixels( _size );
			return result ;
		}

		/// <inheritdoc/>
		public int TwipsToPoints(
			int _size
		)
		{
			int result = _viewer.TwipsToPoints( _size );
			return result ;
		}

		/// <inheritdoc/>
		public void MoveViewport(
			ref int _dx,
			ref int _dy
		)
		{
			_viewer.MoveViewport( ref _dx, ref _dy ) ;
		}

		/// <inheritdoc/>
		public void MoveViewportEx(
			ref double _dx,
			ref double _dy
		)
		{
			_viewer.MoveViewportEx( ref _dx, ref _dy ) ;
		}

		/// <inheritdoc/>
		public void SetViewport(
			ref double _x,
			ref double _y
		)
		{
			_viewer.SetViewport( ref _x, ref _y ) ;
		}

		/// <inheritdoc/>
		public void CenterViewport(
			DRAROVEL_Point _ptg
		)
		{
			_viewer.CenterViewport( _ptg )  ;
		}

		/// <inheritdoc/>
		public void SetCSByWKT(
			string _wkt
		)
		{
			_viewer.SetCSByWKT( _wkt )  ;
		}

		/// <inheritdoc/>
		public void SetCSByEPSG(
			int _epsg
		)
		{
			_viewer.SetCSByEPSG( _epsg )  ;
		}

		/// <inheritdoc/>
		public void SetCSByWKTFile(
			string _path
		)
		{
			_viewer.SetCSByWKTFile( _path )  ;
		}

		/// <inheritdoc/>
		public DRAROVEL_Point RotatedPoint(
			DRAROVEL_Point _ptg
		)
		{
			DRAROVEL_Point result = _viewer.RotatedPoint( _ptg );
			return result ;
		}

		/// <inheritdoc/>
		public DRAROVEL_Point UnrotatedPoint(
			DRAROVEL_Point _ptg
		)
		{
			DRAROVEL_Point result = _viewer.UnrotatedPoint( _ptg );
			return result ;
		}

		/// <inheritdoc/>
		public DRAROVEL_Point3D RotatedPoint3D(
			DRAROVEL_Point3D _ptg
		)
		{
			DRAROVEL_Point3D result = _viewer.RotatedPoint3D( _ptg );
			return result ;
		}

		/// <inheritdoc/>
		public void RotatedPoint3D_ref(
			ref DRAROVEL_Point3D _ptg
		)
		{
			_viewer.RotatedPoint3D_ref( ref _ptg ) ;
		}

		/// <inheritdoc/>
		public DRAROVEL_Point3D UnrotatedPoint3D(
			DRAROVEL_Point3D _ptg
		)
		{
			DRAROVEL_Point3D result = _viewer.UnrotatedPoint3D( _ptg );
			return result ;
		}

		/// <inheritdoc/>
		public void UnrotatedPoint3D_ref(
			ref DRAROVEL_Point3D _ptg
		)
		{
			_viewer.UnrotatedPoint3D_ref( ref _ptg ) ;
		}

		/// <inheritdoc/>
		public DRAROVEL_Extent RotatedExtent(
			DRAROVEL_Extent _extent
		)
		{
			DRAROVEL_Extent result = _viewer.RotatedExtent( _extent );
			return result ;
		}

		/// <inheritdoc/>
		public DRAROVEL_Extent UnrotatedExtent(
			DRAROVEL_Extent _extent
		)
		{
			DRAROVEL_Extent result = _viewer.UnrotatedExtent( _extent );
			return result ;
		}

		/// <inheritdoc/>
		public object GetRenderContext(
		)
		{
			object result = _viewer.GetRenderContext();
			return result ;
		}

		/// <inheritdoc/>
		public void WaitForBackgroundProcesses(
		)
		{
			_viewer.WaitForBackgroundProcesses()  ;
		}

		/// <inheritdoc/>
		public void WaitForNotBusy(
			object                _sender,
			DRAROVEL_WaitForNotBusyProc _proc
		)
		{
			_viewer.WaitForNotBusy( _sender, _proc )  ;
		}

		/// <inheritdoc/>
		public void ControlClose(
		)
		{
		}

		/// <inheritdoc/>
		public void ControlDrawTexture(
			object        _bmp,
			DRAROVEL_Extent _extent,
			int         _ppi
		)
		{
		}

		/// <inheritdoc/>
		public void ControlDrawTexture(
			object          _bmp,
			DRAROVEL_LayerAbstract  _layer,
			DRAROVEL_Extent _extent,
			int         _ppi
		)
		{
		}

		/// <inheritdoc/>
		public object ControlRenderer(
		)
		{
			object result = _renderer_;
			return result ;
		}

		/// <inheritdoc/>
		public void ControlFlash(
			int _times,
			int _delay
		)
		{
		}

		/// <inheritdoc/>
		public int ControlSystemPPI(
		)
		{
			// Without a screen, system PPI is fixed at 96 and the canvas scale at 1.
			int result = 96;
			return result ;
		}

		/// <inheritdoc/>
		public int ControlPPI(
		)
		{
			int result = PPI ;
			return result ;
		}

		/// <inheritdoc/>
		public float ControlCanvasScale(
		)
		{
			float result = 1 ;
			return result ;
		}

		/// <inheritdoc/>
		public int ControlCanvasHeight(
		)
		{
			int result = _viewBmp.Height;
			return result ;
		}

		/// <inheritdoc/>
		public int ControlCanvasWidth(
		)
		{
			int result = _viewBmp.Width;
			return result ;
		}

		/// <inheritdoc/>
		public void ControlRepaint(
		)
		{
			// No invalidation is tracked separately, so every repaint and update request below
			// redraws the whole map synchronously.
			Draw() ;
		}

		/// <inheritdoc/>
		public void ControlProcessMessages(
		)
		{
		}

		/// <inheritdoc/>
		public bool ControlUpdateSynchronize(
			bool _interrupt
		)
		{
			// There is never background work to wait for, so synchronization always reports
			// success.
			bool result = true ;
			return result ;
		}

		/// <inheritdoc/>
		public void ControlUpdateWholeMap(
		)
		{
			Draw() ;
		}

		/// <inheritdoc/>
		public void ControlUpdateProgressive(
		)
		{
		}

		/// <inheritdoc/>
		public void ControlUpdateTopmost(
		)
		{
			ControlUpdateWholeMap() ;
		}

		/// <inheritdoc/>
		public void ControlUpdateBasemap(
		)
		{
			ControlUpdateWholeMap() ;
		}

		/// <inheritdoc/>
		public void ControlUpdateSelection(
		)
		{
			ControlUpdateWholeMap() ;
		}

		/// <inheritdoc/>
		public void ControlUpdateEditor(
			bool _final
		)
		{
			ControlUpdateWholeMap() ;
		}

		/// <inheritdoc/>
		public void ControlHourglassShow(
		)
		{
		}

		/// <inheritdoc/>
		public void ControlHourglassHide(
		)
		{
		}

		/// <inheritdoc/>
		public bool ControlHourglassShake(
		)
		{
			bool result = false ;
			return result ;
		}

		/// <inheritdoc/>
		public void ControlSet3DMode(
			DRAROVEL_Viewer3DMode _mode
		)
		{
		}

		/// <inheritdoc/>
		public void ControlRaiseEditorChangeEvent(
			object _sender
		)
		{
		}

		/// <inheritdoc/>
		public void ControlAutoCenterViewport(
			double _dx,
			double _dy
		)
		{
		}

		/// <summary>
		/// Swaps in another engine instance and reparents it to this viewer. The previous engine is
		/// returned, not freed, and the caller becomes responsible for it. The argument must be a
		/// DRAROVEL_Viewer, or the cast throws.
		/// </summary>
		public object SetViewer( object _viewer )
		{
			object oldViewer = this._viewer ;

			this._viewer = (DRAROVEL_Viewer) _viewer ;
			this._viewer.ReParent( this as IGIS_ViewerParent ) ;

			return oldViewer ;
		}

		public object GetViewer( )
		{
			return _viewer ;
		}


		/// <summary>
		/// Zoom in.
		/// </summary>
		public void ZoomIn()
		{
			// Each call multiplies the zoom by 1.8. Example: a zoom of 2 becomes 3.6, and ZoomOut
			// turns it back into 2.
			_viewer.Zoom = _viewer.Zoom * 1.8 ;
		}

		/// <summary>
		/// Zoom out.
		/// </summary>
		public void ZoomOut()
		{
			_viewer.Zoom = _viewer.Zoom / 1.8 ;
		}

		/// <summary>
		/// Clear backgroud.
		/// </summary>
		public void Clear()
		{
			Graphics grph = Graphics.FromImage( _viewBmp );
			try {
				// The DRAROVEL_Color ARGB value is cast bit for bit to the signed int that
				// Color.FromArgb expects. A colour whose alpha is above 127 becomes a negative
				// int, but the channels are unchanged.
				grph.Clear( System.Drawing.Color.FromArgb( (int)_viewer.Color.ARGB ) );
			}
			finally {
				grph.Dispose();
			}
		}

		/// <summary>
		/// Scrolls page up.
		/// </summary>
		public void ScrollPgUp()
		{
			DRAROVEL_ViewerBmp viewerBmp = this;

			if( _viewer.IsEmpty ) return ;

			int dx = 0 ;
			// A page scroll moves 90% of the bitmap side, which keeps a strip of the old view
			// visible. Integer division truncates: with a height of 241 the step is 216 px.
			int dy = -( (_viewBmp.Height * 90) / 100 ) ;

			viewerBmp.MoveViewport( ref dx, ref dy ) ;
			viewerBmp.injectCode1();
			viewerBmp.InvalidateWholeMap() ;
		}

		/// <summary>
		/// Scrolls page down.
		/// </summary>
		public void ScrollPgDn()
		{
			DRAROVEL_ViewerBmp viewerBmp = this;

			if( _viewer.IsEmpty ) return ;

			int dx = 0 ;
			int dy = ( (_viewBmp.Height * 90) / 100 ) ;

			viewerBmp.MoveViewport( ref dx, ref dy ) ;
			viewerBmp.injectCode1();
			viewerBmp.InvalidateWholeMap() ;
		}

		/// <summary>
		/// Scrolls page right.
		/// </summary>
		public void ScrollPgRight()
		{
			DRAROVEL_ViewerBmp viewerBmp = this;

			if( _viewer.IsEmpty ) return ;

			int dx = ( (_viewBmp.Width * 90) / 100 ) ;
			int dy = 0 ;

			viewerBmp.MoveViewport( ref dx, ref dy ) ;
			viewerBmp.injectCode1();
			viewerBmp.InvalidateWholeMap() ;
		}

		/// <summary>
		/// Scrolls page left.
		/// </summary>
		public void ScrollPgLeft()
		{
			DRAROVEL_ViewerBmp viewerBmp = this;

			if( _viewer.IsEmpty ) return ;

			int dx = -( (_viewBmp.Width * 90) / 100 ) ;
			int dy = 0 ;

			viewerBmp.MoveViewport( ref dx, ref dy ) ;
			viewerBmp.injectCode1();
			viewerBmp.InvalidateWholeMap() ;
		}

		/// <summary>
		/// Scrolls up.
		/// </summary>
		public void ScrollUp()
		{
			DRAROVEL_ViewerBmp viewerBmp = this;

			if( _viewer.IsEmpty ) return ;

			int dx = 0 ;
			// A line scroll moves 20% of the side. Example: a height of 240 gives 48 px and a
			// width of 320 gives 64 px. Below 5 px the step truncates to 0.
			int dy = -((_viewBmp.Height*20)/100);

			viewerBmp.MoveViewport( ref dx, ref dy ) ;
			viewerBmp.injectCode1();
			viewerBmp.InvalidateWholeMap() ;
		}

		/// <summary>
		/// Scrolls down.
		/// </summary>
		public void ScrollDn()
		{
			DRAROVEL_ViewerBmp viewerBmp = this;

			if( _viewer.IsEmpty ) return ;

			int dx = 0 ;
			int dy = ((_viewBmp.Height*20)/100);

			viewerBmp.MoveViewport( ref dx, ref dy ) ;
			viewerBmp.injectCode1();
			viewerBmp.InvalidateWholeMap() ;
		}

		/// <summary>
		/// Scrolls right.
		/// </summary>
		public void ScrollRight()
		{
			DRAROVEL_ViewerBmp viewerBmp = this;

			if( _viewer.IsEmpty ) return ;

			int dx = ((_viewBmp.Width*20)/100);
			int dy = 0 ;

			viewerBmp.MoveViewport( ref dx, ref dy ) ;
			viewerBmp.injectCode1();
			viewerBmp.InvalidateWholeMap() ;
		}

		/// <summary>
		/// Scrolls left.
		/// </summary>
		public void ScrollLeft()
		{
			DRAROVEL_ViewerBmp viewerBmp = this;

			if( _viewer.IsEmpty ) return ;

			int dx = -((_viewBmp.Width*20)/100);
			int dy = 0 ;

			viewerBmp.MoveViewport( ref dx, ref dy ) ;
			viewerBmp.injectCode1();
			viewerBmp.InvalidateWholeMap() ;
		}

		/// <summary>
		/// Modify size of the bitmap.
		/// </summary>
		/// <param name="_width">
		/// new width in pixels
		/// </param>
		/// <param name="_height">
		/// new height in pixels
		/// </param>
		public void SetSize(
			int _width ,
			int _height
		)
		{
			// The current bitmap is freed whether or not it was supplied by the caller. From here
			// on the viewer owns a bitmap of its own, and Reinit and doDestroy will free it.
			object theObject = _viewBmp ;
			LorlaRel.RTL.__Global.FreeObject( ref theObject ) ;
			_viewBmp = (System.Drawing.Bitmap)theObject ;

			_viewBmp = new System.Drawing.Bitmap( _width, _height, System.Drawing.Imaging.PixelFormat.Format32bppArgb ) ;
			_himageH = true ;
		}

		/// <summary>
		/// Copy to Bitmap.
		/// </summary>
		/// <param name="_bmp">
		/// System.Drawing.Bitmap to which copy current view to; if nil
		/// a new Bitmap will be created
		/// </param>
		public virtual void PrintBmp(
			ref System.Drawing.Bitmap _bmp
		)
		{
			// Delegates with _full false, so the paint and renderer events are not raised and only
			// the map layers, selection, charts and labels end up in the image.
			PrintBmp( ref _bmp, false );
		}

		/// <summary>
		/// Copy to Bitmap.
		/// </summary>
		/// <param name="_bmp">
		/// System.Drawing.Bitmap to which copy current view to; if nil
		/// a new Bitmap will be created
		/// </param>
		/// <param name="_full">
		/// if True, paint events are raised as well
		/// </param>
		public virtual void PrintBmp(
			ref System.Drawing.Bitmap _bmp,
			bool _full
		)
		{
			// The print state carries the owner, the target and the graphics object for the static
			// injectCode3.
			PrintState a_ = new PrintState();
			a_.owner = this;
			a_._full = _full;
			try {
				if (_bmp != null)
				{
					a_.bmp = _bmp;
				}
				else
				{
					// A new target takes the current view size and the default pixel format of
					// Bitmap.
					a_.bmp = new System.Drawing.Bitmap(this.Width, this.Height);
				}

				// convert to Graphics
				a_.grph = Graphics.FromImage(a_.bmp);
				try {
					// The target is filled with the viewer background first. When the viewer is
					// empty, injectCode3 returns at once and leaves just this fill.
					a_.grph.Clear(System.Drawing.Color.FromArgb( (int)_viewer.Color.ARGB ) );
				}
				finally {
					a_.grph.Dispose();
				}

				injectCode3(ref a_ );

				// The new bitmap is handed back only when the caller passed null. A supplied
				// bitmap is drawn into in place.
				if (_bmp == null)
				{
					_bmp = a_.bmp;
				}
			}
			finally {
			}
		}
		#region ItemPublicOverrides
		[System.Runtime.CompilerServices.SpecialName]
		internal bool get_KeepScale()
		{
			return fget_KeepScale() ;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void set_KeepScale( bool value )
		{
			fset_KeepScale(value);
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal int get_DelayedUpdate()
		{
			return fget_DelayedUpdate() ;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void set_DelayedUpdate( int value )
		{
			fset_DelayedUpdate(value);
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal int get_ProgressiveUpdate()
		{
			return fget_ProgressiveUpdate() ;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void set_ProgressiveUpdate( int value )
		{
			fset_ProgressiveUpdate(value);
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal bool get_UseAnimations()
		{
			return fget_UseAnimations() ;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void set_UseAnimations( bool value )
		{
			fset_UseAnimations(value);
		}
		#endregion
		/// <summary>
		/// A string that represents textual information about the layer or
		/// a file its based on.
		/// </summary>
		public string Copyright
		{
			get {
				return fget_Copyright() ;
			}
		}

		/// <summary>
		/// Custom data storage.
		/// </summary>
		public TStringList CustomData
		{
			get {
				return fget_CustomData() ;
			}
		}

		/// <summary>
		/// Extended extent of the viewer.
		/// </summary>
		public DRAROVEL_Extent BigExtent
		{
			get {
					return fget_BigExtent() ;
			}
		}

		/// <summary>
		/// How much percent of the side should exceed the MapExtent
		/// </summary>
		public int BigExtentMargin
		{
			get {
				return fget_BigExtentMargin() ;
			}
			set {
				fset_BigExtentMargin( value );
			}
		}

		/// <summary>
		/// How many time procedure of Busy has been called.
		/// </summary>
		public int BusyLevel
		{
			get {
				return fget_BusyLevel() ;
			}
		}

		/// <summary>
		/// Text related to BusyLevel.
		/// </summary>
		public string BusyText
		{
			get {
				return fget_BusyText() ;
			}
		}

		/// <summary>
		/// Recalculate center of ViewPort as BigExtent's center and reposition all objects.
		///  <para>
		///  This  Center depends on the bigextent. Useful when working
		///  with coordinate systems having convergence meridian.
		///  </para>
		/// </summary>
		public DRAROVEL_Point Center
		{
			get {
				return fget_Center() ;
			}
			set {
				fset_Center( value );
			}
		}

		/// <summary>
		/// Recalculate center of ViewPort as BigExtent's center by point
		/// given in mm and reposition all objects.
		///  <para>
		///  This  Center depends on the bigextent. Useful when working
		///  with coordinate systems having convergence meridian.
		///  </para>
		/// </summary>
		public DRAROVEL_Point CenterPtg
		{
			get {
				return fget_CenterPtg() ;
			}
			set {
				fset_CenterPtg( value );
			}
		}

		/// <summary>
		/// Background color for view
		/// </summary>
		public DRAROVEL_Color Color
		{
			get {
				return fget_Color() ;
			}
			set {
				fset_Color( value );
			}
		}

		/// <summary>
		/// Coordinate system of the viewer.
		/// </summary>
		public DRAROVEL_CSCoordinateSystem CS
		{
			get {
				return fget_CS() ;
			}
			set {
				fset_CS( value );
			}
		}

		/// <summary>
		/// Reference to a custom PPI.
		/// </summary>
		public int CustomPPI
		{
			get {
				return fget_CustomPPI() ;
			}
			set {
				fset_CustomPPI( value );
			}
		}

		/// <summary>
		/// Instance of layer editor.
		/// </summary>
		public IGIS_Editor Editor
		{
			get {
				return fget_Editor() ;
			}
			set {
				fset_Editor( value );
			}
		}

		/// <summary>
		/// Precise maximum extent of all structures. Suitable for sharing.
		///  <para>
		///  As this might be time-consuming operation a SyncLevel has to be adjusted.
		///  </para>
		/// </summary>
		public DRAROVEL_Extent Extent
		{
			get {
				return fget_Extent() ;
			}
		}

		/// <summary>
		/// Text copyright of all currently opened files.
		/// </summary>
		public string FileCopyrights
		{
			get {
				return fget_FileCopyrights() ;
			}
		}

		/// <summary>
		/// Scale for displaying fonts expresed in percentage. Normally
		/// adjusting font scale when label is overlapped may improve label
		/// quality.
		/// </summary>
		public int FontScale
		{
			get {
				return fget_FontScale() ;
			}
			set {
				fset_FontScale( value );
			}
		}

		/// <summary>
		/// Extent of full extent of actually drawn layers. Fast but might
		/// be inaccure.
		/// </summary>
		public DRAROVEL_Extent FullDrawExtent
		{
			get {
				return fget_FullDrawExtent() ;
			}
		}

		/// <summary>
		/// Instance of hierarchy manager.
		/// </summary>
		public IGIS_HierarchyManager Hierarchy
		{
			get {
				return fget_Hierarchy() ;
			}
		}

		/// <summary>
		/// If true, only visible part of the map will be resampled.
		/// </summary>
		public bool IncrementalPaint
		{
			get {
				return fget_IncrementalPaint() ;
			}
			set {
				fset_IncrementalPaint( value );
			}
		}

		/// <summary>
		/// If true, then we are during Paint.
		/// </summary>
		public bool InPaint
		{
			get {
				return fget_InPaint() ;
			}
		}

		/// <summary>
		/// If true, process is in progress (i.e. Busy procedure has been
		/// declared and not yet redeased).
		/// </summary>
		public bool IsBusy
		{
			get {
				return fget_IsBusy() ;
			}
		}

		/// <summary>
		/// True if there is not any layer added
		/// </summary>
		public bool IsEmpty
		{
			get {
				return fget_IsEmpty() ;
			}
		}

		/// <summary>
		/// Wheter exist any locks in Paint procedure.
		/// </summary>
		public bool IsLocked
		{
			get {
				return fget_IsLocked() ;
			}
		}

		/// <summary>
		/// Whether any structure which modifies extent was added or deleted
		/// since last call of RecalcExtent.
		/// </summary>
		public bool IsTopmost
		{
			get {
				return fget_IsTopmost() ;
			}
		}

		/// <summary>
		/// DRAROVEL_Viewer's list of layers
		/// </summary>
		public TObjectList<DRAROVEL_LayerAbstract> Items
		{
			get {
				return fget_Items() ;
			}
		}

		/// <summary>
		/// List of labels already placed and not yet drawn.
		/// </summary>
		public DRAROVEL_LabelsAreaAbstract LabelsReg
		{
			get {
				return fget_LabelsReg() ;
			}
		}

		/// <summary>
		/// Level of precision, one of the DRAROVEL_RenderPrecision constants.
		///  <para>
		///  Smaller the value is, a faster viewer redraws the map.
		///  </para>
		///  <para>
		///  Negative value means automatic mode.
		///  </para>
		/// </summary>
		public double Level
		{
			get {
				return fget_Level() ;
			}
			set {
				fset_Level( value );
			}
		}

		/// <summary>
		/// Lock the server for multiuser editing?
		/// </summary>
		public DRAROVEL_MultiUser MultiUserMode
		{
			get {
				return fget_MultiUserMode() ;
			}
			set {
				fset_MultiUserMode( value );
			}
		}

		/// <summary>
		/// How much big should be extent of an overlapped shape (in pixels)
		/// </summary>
		public int OverlappedExtentMargin
		{
			get {
				return fget_OverlappedExtentMargin() ;
			}
			set {
				fset_OverlappedExtentMargin( value );
			}
		}

		/// <summary>
		/// Calculate a PPI for given Parent.
		/// </summary>
		public int PPI
		{
			get {
				return fget_PPI() ;
			}
		}

		/// <summary>
		/// Configuration file for project save/load.
		/// </summary>
		public DRAROVEL_ConfigAbstract ProjectFile
		{
			get {
				return fget_ProjectFile() ;
			}
			set {
				fset_ProjectFile( value );
			}
		}

		/// <summary>
		/// Project name.
		/// </summary>
		public string ProjectName
		{
			get {
				return fget_ProjectName() ;
			}
		}

		/// <summary>
		/// When True then DragExtent could be bigger than BigExtent.
		/// </summary>
		public bool RestrictedDrag
		{
			get {
				return fget_RestrictedDrag() ;
			}
			set {
				fset_RestrictedDrag( value );
			}
		}

		/// <summary>
		/// Restricted extent. If viewer's visible extent gets out of this
		///  Extent then it is ignored. Margin property is ignored. This extent
		///  takes precedence over the RestrictedDrag property.
		///
		///  Set to DRAROVEL_Utils.GisNoWorld if not needed any more.
		/// </summary>
		public DRAROVEL_Extent RestrictedExtent
		{
			get {
				return fget_RestrictedExtent() ;
			}
			set {
				fset_RestrictedExtent( value );
			}
		}

		/// <summary>
		/// Angle of rotation for the viewer. [in rad].
		/// </summary>
		public double RotationAngle
		{
			get {
				return fget_RotationAngle() ;
			}
			set {
				fset_RotationAngle( value );
			}
		}

		/// <summary>
		/// Center of rotation
		/// </summary>
		public DRAROVEL_Point RotationPoint
		{
			get {
				return fget_RotationPoint() ;
			}
			set {
				fset_RotationPoint( value );
			}
		}

		/// <summary>
		/// Scale of the current view
		/// </summary>
		public double ScaleAsFloat
		{
			get {
				return fget_ScaleAsFloat() ;
			}
			set {
				fset_ScaleAsFloat( value );
			}
		}

		/// <summary>
		/// Scale of the current view.
		/// </summary>
		public string ScaleAsText
		{
			get {
				return fget_ScaleAsText() ;
			}
			set {
				fset_ScaleAsText( value );
			}
		}

		/// <summary>
		/// Color of selection (all layers).
		/// </summary>
		public DRAROVEL_Color SelectionGisColor
		{
			get {
				return fget_SelectionGisColor() ;
			}
			set {
				fset_SelectionGisColor( value );
			}
		}

		/// <summary>
		/// If True, then selected shapes are displayed without being filling,
		/// just as outline of a shape.
		/// </summary>
		public bool SelectionOutlineOnly
		{
			get {
				return fget_SelectionOutlineOnly() ;
			}
			set {
				fset_SelectionOutlineOnly( value );
			}
		}

		/// <summary>
		/// Selection (all layers) background transparency [0, 100].
		/// </summary>
		public int SelectionTransparency
		{
			get {
				return fget_SelectionTransparency() ;
			}
			set {
				fset_SelectionTransparency( value );
			}
		}

		/// <summary>
		/// Selection (all layers) line width [in [mm*100]].
		/// </summary>
		public int SelectionWidth
		{
			get {
				return fget_SelectionWidth() ;
			}
			set {
				fset_SelectionWidth( value );
			}
		}

		/// <summary>
		/// Calculate a PPI for which the viewer was initialized.
		/// </summary>
		public int SystemPPI
		{
			get {
				return fget_SystemPPI() ;
			}
		}

		/// <summary>
		/// Current reference to ViewerParent.
		/// </summary>
		public IGIS_ViewerParent ViewerParent
		{
			get {
				return fget_ViewerParent() ;
			}
		}

		/// <summary>
		/// Center of the viewport in map coordinates. Setting this property
		/// causes CenterViewport (with recalculation of the visible extent
		/// and redraw procedure executed) - DRAROVEL_Point value (IN map units).
		/// </summary>
		public DRAROVEL_Point Viewport
		{
			get {
				return fget_Viewport() ;
			}
			set {
				fset_Viewport( value );
			}
		}

		/// <summary>
		/// Extent of view. Setting this property causes CenterViewport (with
		/// recalculation of the visible extent and redraw procedure executed).
		/// </summary>
		public DRAROVEL_Extent VisibleExtent
		{
			get {
				return fget_VisibleExtent() ;
			}
			set {
				fset_VisibleExtent( value );
			}
		}

		/// <summary>
		/// Sets whether viewer will use R-tree or QuadTree as clipping structure. By default
		/// viewer will select between RTree and QuadTree basing on input data. Set this parameter
		/// to force Viewer to use a predefine structure for clipping data.
		/// </summary>
		public bool UseRTree
		{
			get {
				return fget_UseRTree() ;
			}
			set {
				fset_UseRTree( value );
			}
		}

		/// <summary>
		/// Zoom of the viewport precision. Setting this property causes
		///  CenterEffort (with recalculation of the visible extent and redraw
		///  procedure executed) - DRAROVEL_Point value (DEG).
		/// </summary>
		public double Zoom
		{
			get {
				return fget_Zoom() ;
			}
			set {
				fset_Zoom( value );
			}
		}

		/// <summary>
		/// Zoom of the viewport precision.
		///  <para>
		///  Setting this property causes CenterEffort (with recalculation of the visible
		///  extent and redraw procedure executed) - DRAROVEL_Point value (in project units).
		///  </para>
		/// </summary>
		public double ZoomEx
		{
			get {
				return fget_ZoomEx() ;
			}
			set {
				fset_ZoomEx( value );
			}
		}


		/// <summary>
		/// If True, then we are during destroy process.
		/// </summary>
		public bool UponDestroy
		{
			get {
				return fget_UponDestroy() ;
			}
		}

		/// <summary>
		/// Internal method to quickly zoom in/out when hourglass star has been
		/// rotated.
		/// </summary>
		public double TemporaryScaleInternal
		{
			get {
				return fget_TemporaryScaleInternal() ;
			}
			set {
				fset_TemporaryScaleInternal( value );
			}
		}

		/// <summary>
		/// Internal method to calculate fetch mechanism when hourglass is
		/// shaken.
		/// </summary>
		public DRAROVEL_Extent TemporaryVisibleExtent
		{
			get {
				return fget_TemporaryVisibleExtent() ;
			}
			set {
				fset_TemporaryVisibleExtent( value );
			}
		}

		/// <summary>
		/// Bitmap (native platform-dependent bitmap) associated with the viewer.
		/// </summary>
		public object Bitmap
		{
			get {
				return fget_Bitmap() ;
			}
		}

		/// <summary>
		/// Bitmap loaded as DRAROVEL_Bitmap. Read-only property.
		/// </summary>
		public DRAROVEL_Bitmap GIS_Bitmap
		{
			get {
				return fget_GIS_Bitmap() ;
			}
		}

		/// <summary>
		/// Drawing only basemaps on top (no transparency)
		/// </summary>
		public bool DrawBasemapOnly
		{
			get
			{
				return _drawBasemapOnly;
			}
			set
			{
				_drawBasemapOnly = value;
			}
		}

		/// <summary>
		/// Tile rectangle.
		/// </summary>
		public System.Drawing.Rectangle TileRect
		{
			get {
				return fget_TileRect() ;
			}
			set {
				fset_TileRect( value );
			}
		}

		/// <summary>
		/// Picture to be used in BasemapTile.
		/// </summary>
		public System.Drawing.Bitmap TilePicture
		{
			get
			{
				return _tilePic;
			}
			set
			{
				_tilePic = value;
			}
		}

		/// <summary>
		/// Current renderer instance associated with the viewer.
		/// </summary>
		public DRAROVEL_RendererAbstract Renderer
		{
			get
			{
				return _renderer_;
			}
			set
			{
				replaceRenderer(value);
			}
		}

		/// <summary>
		/// Width of the raster.
		/// </summary>
		public int Width
		{
			get {
				return fget_Width() ;
			}
		}

		/// <summary>
		/// Height of the raster.
		/// </summary>
		public int Height
		{
			get {
				return fget_Height() ;
			}
		}


		#region ItemPublicEvents
		/// <summary>
		/// Fires when visible extent get changed.
		/// After first load this event is rised as first one.
		/// </summary>
		public event EventHandler ExtentChangeEvent
		{
			add {
				addExtentChangeEvent( value );
			}
			remove {
				removeExtentChangeEvent( value );
			}
		}

		/// <summary>
		/// Fires when visible extent get changed.
		/// After first load this event is rised as first one.
		/// </summary>
		public event EventHandler VisibleExtentChangeEvent
		{
			add {
				addVisibleExtentChangeEvent( value );
			}
			remove {
				removeVisibleExtentChangeEvent( value );
			}
		}

		/// <summary>
		/// Fires when visible extent zoom gets changed.
		/// </summary>
		public event EventHandler ZoomChangeEvent
		{
			add {
				addZoomChangeEvent( value );
			}
			remove {
				removeZoomChangeEvent( value );
			}
		}
		#endregion
		/// <summary>
		/// Fired before a redraw procedure.
		///  <para>
		///  Notice: Fire event only once per Paint (not for each
		///  Layer->Renderer.
		///  </para>
		/// </summary>
		public event DRAROVEL_PaintEvent BeforePaintEvent
		{
			add
			{
				// Delegate.Combine and Delegate.Remove accept null, so adding the first handler or
				// removing the last one needs no null check. Removing the last handler sets the
				// field back to null, which turns off the matching step in Draw.
				_beforePaintEvent = Delegate.Combine( _beforePaintEvent, value ) as DRAROVEL_PaintEvent; ;
			}
			remove
			{
				_beforePaintEvent = Delegate.Remove( _beforePaintEvent, value ) as DRAROVEL_PaintEvent;
			}
		}

		/// <summary>
		/// Fired beforePaint procedure. Can be used to paint extra stuff.
		///  <para>
		///  Notice: Fire event only once per Paint (not for each
		///  Layer's Renderer.
		///  </para>
		/// </summary>
		public event DRAROVEL_RendererEvent BeforePaintRendererEvent
		{
			add
			{
				_beforeRendererEvent = Delegate.Combine( _beforeRendererEvent, value ) as DRAROVEL_RendererEvent;
			}
			remove
			{
				_beforeRendererEvent = Delegate.Remove( _beforeRendererEvent, value ) as DRAROVEL_RendererEvent;
			}
		}

		/// <summary>
		/// Fires after a redraw procedure.
		///  <para>
		///  Notice: Fire event only once per Paint (not for each
		///  Layer's Renderer.
		///  </para>
		/// </summary>
		public event DRAROVEL_PaintEvent AfterPaintEvent
		{
			add
			{
				_afterPaintEvent = Delegate.Combine( _afterPaintEvent, value ) as DRAROVEL_PaintEvent;
			}
			remove
			{
				_afterPaintEvent = Delegate.Remove( _afterPaintEvent, value ) as DRAROVEL_PaintEvent;
			}
		}

		/// <summary>
		/// Fired after Paint procedure. Can be used to paint extra stuff.
		///  <para>
		///  Notice: Fire event only once per Paint (not for each
		///  Layer's Renderer.
		///  </para>
		/// </summary>
		public event DRAROVEL_RendererEvent AfterPaintRendererEvent
		{
			add
			{
				_afterRendererEvent = Delegate.Combine( _afterRendererEvent, value ) as DRAROVEL_RendererEvent;
			}
			remove
			{
				_afterRendererEvent = Delegate.Remove( _afterRendererEvent, value ) as DRAROVEL_RendererEvent;
			}
		}

		/// <summary>
		/// Fires during a paint procedure over the viewer and its layers.
		///  Result of drawing will be pasted to bitmap after finishing the current drawing.
		///  <para>
		///  Notice: Fire event only once per Paint (not for each
		///  Layer). You can use all context related methods from the Renderer
		///  declared in eventargs.
		///  </para>
		/// </summary>
		public event DRAROVEL_RendererEvent PaintExtraEvent
		{
			add
			{
				_paintExtraEvent = Delegate.Combine( _paintExtraEvent, value ) as DRAROVEL_RendererEvent;
			}
			remove
			{
				_paintExtraEvent = Delegate.Remove( _paintExtraEvent, value ) as DRAROVEL_RendererEvent;
			}
		}

		/// <summary>
		/// Color of selection (all layers).
		/// </summary>
		public Color SelectionColor
		{
			get {
				return getSelectionColor() ;
			}
			set {
				setSelectionColor( value );
			}
		}

		/// <summary>
		/// Event fired for each BusyLevel property change. Note that this
		/// is global event and not related to localized layer; also
		/// note that this event raised only for single thread.
		/// </summary>
		public DRAROVEL_BusyEvent BusyEvent
		{
			get {
				return getBusyEvent() ;
			}
			set {
				setBusyEvent( value );
			}
		}

		internal struct
		PrintState
		{
			public DRAROVEL_ViewerBmp owner ;
			public System.Drawing.Bitmap bmp ;
			public bool _full ;
			public Graphics grph ;
		}

		internal struct
		BasemapState
		{
			public bool[] basemap_store;
		}

		/// <summary>
		/// Renders the whole map into a.bmp independently of the view bitmap. The engine is settled
		/// and reconfigured first, and its state is put back in finally even if drawing throws.
		/// </summary>
		internal static
		void injectCode3( ref PrintState a )
		{
			BasemapState b = new BasemapState() ;

			if (a.owner._viewer.IsEmpty) return;

			// Background loading must finish first, so the printed image holds complete data and
			// not a partial one.
			a.owner.WaitForBackgroundProcesses();

			// Incremental paint is turned off for the print and then restored to this saved value
			// in the finally block.
			bool spaint = a.owner._viewer.IncrementalPaint;

			a.owner._viewer.IncrementalPaint = false ;
			DRAROVEL_RendererContext context = new DRAROVEL_RendererContext();
			try
			{
				context.AssignBaseMap(a.bmp, false);
				context.AssignSelection(null, true);
				context.AssignCharts(null, true);
				context.AssignLabels(null, true);

				// The Basemap flags are cleared for the duration of the print so every layer draws
				// into the target in this single pass. restoreBasemaps puts them back in finally.
				storeBasemaps( ref a, ref b ) ;

				a.owner._renderer_.ReleaseContext();
				if (a._full && (a.owner._beforeRendererEvent != null))
				{
					a.owner._renderer_.CreateContext(
													  a.owner as IGIS_ViewerParent,
													  a.owner._viewer as IGIS_Viewer,
													  context,
													  LorlaRel.RTL.__Global.Point(0, 0),
													  (int)LorlaRel.RTL.__Global.RoundS(a.bmp.Width),
													  (int)LorlaRel.RTL.__Global.RoundS(a.bmp.Height),
													  a.owner.PPI,
													  a.owner.FontScale);
					try
					{
						a.owner._renderer_.BeforeDraw();
						a.owner._viewer.BeginPaintInternal();

						a.owner._renderer_.PaintExtra(a.owner, null, a.owner._beforeRendererEvent);
					}
					finally
					{
						a.owner._viewer.EndPaintInternal();
						a.owner._renderer_.AfterDraw();
					}
					a.owner._renderer_.ReleaseContext();
				}

				if (a._full && (a.owner._beforePaintEvent != null))
				{
					a.grph = Graphics.FromImage(a.bmp);
					try
					{
						a.owner._beforePaintEvent(a.owner, new DRAROVEL_PaintEventArgs(a.grph));
					}
					finally
					{
						a.grph.Dispose();
					}
				}

				a.owner._renderer_.CreateContext(
												 a.owner as IGIS_ViewerParent,
												 a.owner._viewer as IGIS_Viewer,
												 context,
												 LorlaRel.RTL.__Global.Point(0, 0),
												 (int)LorlaRel.RTL.__Global.RoundS(a.bmp.Width),
												 (int)LorlaRel.RTL.__Global.RoundS(a.bmp.Height),
												 a.owner.PPI,
												 a.owner.FontScale);
				try
				{
					// Labels are always reset here, so placement starts fresh for the print target
					// instead of reusing labels from the view.
					a.owner._viewer.LabelsReg.Reset();

					a.owner._renderer_.BeforeDraw();
					a.owner._viewer.BeginPaintInternal();
					a.owner.Draw(a.owner._renderer_, DRAROVEL_DrawMode.All);
				}
				finally
				{
					a.owner._viewer.EndPaintInternal();
					a.owner._renderer_.AfterDraw();
					// The context is released before Graphics.FromImage opens the target for
					// compositing. Every later event pass creates its own context again.
					a.owner._renderer_.ReleaseContext();

					a.grph = Graphics.FromImage(a.bmp);
					try
					{
						if (context.Selection != null)
						{
							LorlaRel.RTL.__Global.DrawRendererTransparentBitmap(a.grph, context.Selection as System.Drawing.Bitmap, a.owner._viewer.SelectionTransparency);
						}
						if (context.Charts != null)
						{
							LorlaRel.RTL.__Global.DrawRendererTransparentBitmap(a.grph, context.Charts as System.Drawing.Bitmap, 100);
						}
						if (context.Labels != null)
						{
							LorlaRel.RTL.__Global.DrawRendererTransparentBitmap(a.grph, context.Labels as System.Drawing.Bitmap, 100);
						}
					}
					finally
					{
						a.grph.Dispose();
					}

					// With _full, the renderer events get null for graphics, and they draw through
					// the renderer context on a.bmp.
					if (a._full && (a.owner._paintExtraEvent != null))
					{
						a.owner._renderer_.CreateContext(
														  a.owner as IGIS_ViewerParent,
														  a.owner._viewer as IGIS_Viewer,
														  context,
														  LorlaRel.RTL.__Global.Point(0, 0),
														  (int)LorlaRel.RTL.__Global.RoundS(a.bmp.Width),
														  (int)LorlaRel.RTL.__Global.RoundS(a.bmp.Height),
														  a.owner.PPI,
														  a.owner.FontScale);
						try
						{
							a.owner._renderer_.BeforeDraw();
							a.owner._viewer.BeginPaintInternal();
							a.owner._renderer_.PaintExtra(a.owner, null, a.owner._paintExtraEvent);
						}
						finally
						{
							a.owner._viewer.EndPaintInternal();
							a.owner._renderer_.AfterDraw();
						}
						a.owner._renderer_.ReleaseContext();
					}

					if (a._full && (a.owner._afterPaintEvent != null))
					{
						a.grph = Graphics.FromImage(a.bmp);
						try
						{
							a.owner._afterPaintEvent(a.owner, new DRAROVEL_PaintEventArgs(a.grph));
						}
						finally
						{
							a.grph.Dispose();
						}
					}

					if (a._full && (a.owner._afterRendererEvent != null))
					{
						a.owner._renderer_.CreateContext(
														  a.owner as IGIS_ViewerParent,
														  a.owner._viewer as IGIS_Viewer,
														  context,
														  LorlaRel.RTL.__Global.Point(0, 0),
														  (int)LorlaRel.RTL.__Global.RoundS(a.bmp.Width),
														  (int)LorlaRel.RTL.__Global.RoundS(a.bmp.Height),
														  a.owner.PPI,
														  a.owner.FontScale);
						try
						{
							a.owner._renderer_.BeforeDraw();
							a.owner._viewer.BeginPaintInternal();
							a.owner._renderer_.PaintExtra(a.owner, null, a.owner._afterRendererEvent);
						}
						finally
						{
							a.owner._viewer.EndPaintInternal();
							a.owner._renderer_.AfterDraw();
						}

						a.owner._renderer_.ReleaseContext();
					}
				}
			}
			finally
			{
				object theObject = context ;
				LorlaRel.RTL.__Global.FreeObject( ref theObject ) ;
				context = (DRAROVEL_RendererContext)theObject ;

				restoreBasemaps( ref a, ref b ) ;

				a.owner._viewer.IncrementalPaint = spaint;
			}
		}

		/// <summary>
		/// Saves each layer's Basemap flag, one slot per layer in Items order, and then clears the
		/// set ones. The array is resized to the current layer count, so a repeated call never
		/// reads stale slots. Every item is cast as DRAROVEL_Layer.
		/// </summary>
		internal static
		void storeBasemaps( ref PrintState a, ref BasemapState b )
		{
			int i;

			int _size = a.owner._viewer.Items.Count;
			System.Array.Resize<bool>(ref b.basemap_store, _size);
			for (i = 0; i <= a.owner._viewer.Items.Count - 1; i += 1)
			{
				b.basemap_store[i] = (a.owner._viewer.Items[i] as DRAROVEL_Layer).Basemap;
				if (b.basemap_store[i])
				{
					(a.owner._viewer.Items[i] as DRAROVEL_Layer).Basemap = false;
				}
			}
		}

		/// <summary>
		/// Sets back only the flags that were true, because the others were never changed. If the
		/// store was never filled, for example when storeBasemaps was not reached, nothing is
		/// restored.
		/// </summary>
		internal static
		void restoreBasemaps( ref PrintState a, ref BasemapState b )
		{
			int i;
			if (b.basemap_store == null) return;
			for (i = 0; i <= a.owner._viewer.Items.Count - 1; i += 1)
			{
				if (b.basemap_store[i])
				{
					(a.owner._viewer.Items[i] as DRAROVEL_Layer).Basemap = b.basemap_store[i];
				}
			}
		}
	}
}
