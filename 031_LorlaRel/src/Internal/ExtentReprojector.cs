using System;
using LorlaRel.NDK;

namespace Internal
{
	/// <summary>
	///   Moves a pixel layer between its own coordinate system and the one it is drawn in (the
	///   layer's output system, else its viewer's): extents and points, and grids or bitmaps
	///   sampled from the layer cell by cell (nearest cell).
	/// </summary>
	internal class ExtentReprojector
	{
		readonly DRAROVEL_LayerPixel layer ;

		public ExtentReprojector( DRAROVEL_LayerPixel _layer )
		{
			layer = _layer ;
		}

		DRAROVEL_CSCoordinateSystem targetCS()
		{
			if ( layer.outCS != null ) return layer.outCS ;
			if ( layer.Viewer != null && layer.Viewer.Ref != null ) return layer.Viewer.Ref.CS ;
			return layer.CS ;
		}

		/// <summary>Point of the layer's system in the output system.</summary>
		public DRAROVEL_Point ProjectPoint( DRAROVEL_Point _ptg )
		{
			DRAROVEL_CSCoordinateSystem cs = targetCS() ;
			return layer.CS == null || cs == null ? _ptg : layer.CS.ToCS( cs, _ptg ) ;
		}

		/// <summary>Extent in the output system covering _extent of the layer's system.</summary>
		public DRAROVEL_Extent ProjectExtent( DRAROVEL_Extent _extent )
		{
			DRAROVEL_CSCoordinateSystem cs = targetCS() ;
			return layer.CS == null || cs == null ? _extent : layer.CS.ExtentToCS( cs, _extent ) ;
		}

		/// <summary>
		///   Cell (column, row) of the layer holding the centre of cell (_col, _row) of an output
		///   raster of _w by _h cells over _extent; false when outside the layer.
		/// </summary>
		bool sourceCell( DRAROVEL_Extent _extent, int _w, int _h, int _col, int _row, out System.Drawing.Point _cell )
		{
			DRAROVEL_CSCoordinateSystem cs = targetCS() ;
			var ptg = new DRAROVEL_Point( _extent.XMin + ( _col + 0.5 ) * ( _extent.XMax - _extent.XMin ) / _w,
			                              _extent.YMax - ( _row + 0.5 ) * ( _extent.YMax - _extent.YMin ) / _h ) ;
			if ( layer.CS != null && cs != null )
				ptg = layer.CS.FromCS( cs, ptg ) ;
			DRAROVEL_Extent ext = layer.FExtent ;
			_cell = new System.Drawing.Point(
				(int)Math.Floor( ( ptg.X - ext.XMin ) / ( ext.XMax - ext.XMin ) * layer.baseCellWidth ),
				(int)Math.Floor( ( ext.YMax - ptg.Y ) / ( ext.YMax - ext.YMin ) * layer.baseCellHeight ) ) ;
			return _cell.X >= 0 && _cell.Y >= 0 && _cell.X < layer.baseCellWidth && _cell.Y < layer.baseCellHeight ;
		}

		/// <summary>
		///   Fills _grid (_h rows of _w values over _extent of the output system) with the
		///   layer's values; cells outside the layer keep their value.
		/// </summary>
		public bool ReprojectGrid( float[][] _grid, DRAROVEL_Extent _extent, ref int _w, ref int _h )
		{
			if ( _grid == null || _w <= 0 || _h <= 0 ) return false ;
			if ( layer.baseCellWidth <= 0 || layer.baseCellHeight <= 0 ) return false ;
			var line = new float[1] ;
			for ( int r = 0 ; r < _h ; r++ )
				for ( int c = 0 ; c < _w ; c++ )
				{
					System.Drawing.Point cell ;
					if ( !sourceCell( _extent, _w, _h, c, r, out cell ) ) continue ;
					if ( layer.getNativeLine( line, cell.Y, cell.X, 1 ) == 1 )
						_grid[r][c] = line[0] ;
				}
			return true ;
		}

		/// <summary>
		///   Fills _bitmap (_h rows of _w ARGB pixels over _extent of the output system) with the
		///   layer's pixels; pixels outside the layer keep their value.
		/// </summary>
		public bool ReprojectBitmap( int[] _bitmap, DRAROVEL_Extent _extent, ref int _w, ref int _h )
		{
			if ( _bitmap == null || _w <= 0 || _h <= 0 ) return false ;
			if ( layer.baseCellWidth <= 0 || layer.baseCellHeight <= 0 ) return false ;
			var pix = new int[1] ;
			for ( int r = 0 ; r < _h ; r++ )
				for ( int c = 0 ; c < _w ; c++ )
				{
					System.Drawing.Point cell ;
					if ( !sourceCell( _extent, _w, _h, c, r, out cell ) ) continue ;
					if ( layer.getLinePixels( pix, 0, cell.Y, cell.X, 1 ) > 0 )
						_bitmap[r * _w + c] = pix[0] ;
				}
			return true ;
		}
	}
}
