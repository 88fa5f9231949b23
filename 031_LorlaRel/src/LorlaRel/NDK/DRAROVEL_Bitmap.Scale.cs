/*
 * Resamples an ARGB pixel array to new dimensions in two passes. The row pass writes per-channel
 * rounded sums into four scratch arrays of _dstw by _srch, and the column pass reads them back and
 * packs each channel through ClampByte into _dst. For each destination column or row, weights
 * supplies a normalised run of kernel taps and the first source index it covers. Taps that fall
 * past the border are clamped to the edge pixel.
 */
using System;

namespace LorlaRel.NDK
{
	public partial class DRAROVEL_Bitmap
	{
		/// <summary>
		/// Resamples ARGB pixels _src (_srcw x _srch) into _dst (_dstw x _dsth), separably:
		/// rows first, then columns, with the Lanczos3 or triangle kernel. When shrinking the
		/// kernel is widened by the scale so every source pixel contributes.
		/// </summary>
		internal static void ScaleBitmap(
			int[] _src, int _srcw, int _srch,
			int[] _dst, int _dstw, int _dsth,
			DRAROVEL_ScalingFilter _filter
		)
		{
			var tmp = new TLanczos();
			// Scratch values stay unclamped ints between the passes, so a kernel with negative
			// taps can carry sums outside 0..255 into the second pass.
			tmp.currLineA = new int[ _dstw * _srch ];
			tmp.currLineR = new int[ _dstw * _srch ];
			tmp.currLineG = new int[ _dstw * _srch ];
			tmp.currLineB = new int[ _dstw * _srch ];

			// rows: _srcw -> _dstw
			for ( int x = 0; x < _dstw; x++ )
			{
				int first; float[] w = weights( _srcw, _dstw, x, _filter, out first );
				for ( int y = 0; y < _srch; y++ )
				{
					float a = 0, r = 0, g = 0, b = 0;
					for ( int k = 0; k < w.Length; k++ )
					{
						// An out-of-range tap reuses the nearest edge column.
						int sx = Math.Min( Math.Max( first + k, 0 ), _srcw - 1 );
						int p = _src[ y * _srcw + sx ];
						a += w[k] * ( ( p >> 24 ) & 0xFF ); r += w[k] * ( ( p >> 16 ) & 0xFF );
						g += w[k] * ( ( p >> 8 ) & 0xFF ); b += w[k] * ( p & 0xFF );
					}
					int i = y * _dstw + x;
					tmp.currLineA[i] = (int)Math.Round( a ); tmp.currLineR[i] = (int)Math.Round( r );
					tmp.currLineG[i] = (int)Math.Round( g ); tmp.currLineB[i] = (int)Math.Round( b );
				}
			}

			// columns: _srch -> _dsth
			for ( int y = 0; y < _dsth; y++ )
			{
				int first; float[] w = weights( _srch, _dsth, y, _filter, out first );
				for ( int x = 0; x < _dstw; x++ )
				{
					float a = 0, r = 0, g = 0, b = 0;
					for ( int k = 0; k < w.Length; k++ )
					{
						// Rows hold _dstw entries because the row pass already narrowed each line.
						int i = Math.Min( Math.Max( first + k, 0 ), _srch - 1 ) * _dstw + x;
						a += w[k] * tmp.currLineA[i]; r += w[k] * tmp.currLineR[i];
						g += w[k] * tmp.currLineG[i]; b += w[k] * tmp.currLineB[i];
					}
					_dst[ y * _dstw + x ] =
						( ClampByte( ref tmp, (int)Math.Round( a ) ) << 24 ) |
						( ClampByte( ref tmp, (int)Math.Round( r ) ) << 16 ) |
						( ClampByte( ref tmp, (int)Math.Round( g ) ) << 8 ) |
						  ClampByte( ref tmp, (int)Math.Round( b ) );
				}
			}
		}

		/// <summary>
		/// Normalised kernel weights of destination pixel _d over source pixels first..first+n-1.
		/// </summary>
		private static float[] weights( int _srcn, int _dstn, int _d, DRAROVEL_ScalingFilter _filter, out int _first )
		{
			float scale  = (float)_dstn / _srcn;
			// Example: shrinking 100 to 50 gives scale 0.5 and stretch 2, so the Lanczos3 support
			// becomes 6; enlarging keeps stretch 1.
			float stretch = scale < 1 ? 1 / scale : 1;
			float support = ( _filter == DRAROVEL_ScalingFilter.Lanczos3 ? 3.0f : 1.0f ) * stretch;
			float center = ( _d + 0.5f ) / scale - 0.5f;
			// With center 0.5 and support 6, first is floor(-5.5)+1 = -5 and last is ceil(6.5)-1 =
			// 6, which gives 12 taps.
			_first = (int)Math.Floor( center - support ) + 1;
			int last = (int)Math.Ceiling( center + support ) - 1;
			var w = new float[ Math.Max( 1, last - _first + 1 ) ];
			float sum = 0;
			for ( int k = 0; k < w.Length; k++ )
			{
				float t = ( _first + k - center ) / stretch;
				w[k] = _filter == DRAROVEL_ScalingFilter.Lanczos3 ? LanczosWeight( t ) : GetValueBTrapezoid( t );
				sum += w[k];
			}
			// When the taps sum to zero, the middle tap is set to 1 instead of dividing.
			if ( sum != 0 )
				for ( int k = 0; k < w.Length; k++ ) w[k] /= sum;
			else
				w[ w.Length / 2 ] = 1;
			return w;
		}
	}
}
