/*
 * Helpers for text, a shared object and pie charts. The text helpers read an ANSI string from a
 * native pointer, give the UTF-8 bytes of a string, pass a string through unchanged, or combine
 * other helpers. AtZ creates one Internal.qnA on first use, keeps it in ePQ and returns it on
 * every later call. ltt sorts a character code into LineBreakCode values. Ptr and fty draw one pie
 * slice per call for D2 and rI, each slice starting where the last drawn one ended, so callers
 * step through slice indices in order until the index equal to cnt.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;

using LorlaRel.RTL;


#pragma warning disable 1591

namespace LorlaRel.NDK
{
  /// <summary>
  /// Global symbols.
  /// </summary>
  public static partial class __Global
  {
    /// <summary>
    /// Passes source to PLx and gives that result to VLY, returning what VLY yields; nothing here
    /// checks for null.
    /// </summary>
    internal static String rtJ( String source )
    {
      String retValue = VLY( PLx( source ) ) ;
      return retValue;
    }

    internal static String stN()
    {
      // The empty starting value is always replaced by DLG's result before returning.
      String retValue = "";
      retValue=DLG();
      return retValue;
    }

    internal static Internal.qnA AtZ()
    {
      // Lazy creation: the first call stores a new qnA in ePQ, and later calls get that same
      // object while ePQ stays non-null; there is no lock around the check.
      if( ePQ == null ) ePQ = new Internal.qnA(); Internal.qnA retValue = ePQ; return retValue;
    }

    internal static String Dtu( IntPtr value )
    {
      // Reads bytes up to the first zero byte using the system ANSI code page; IntPtr.Zero gives
      // null.
      String retValue = Marshal.PtrToStringAnsi(value);
      return retValue;
    }

    internal static String atD( String value )
    {
      // Returns the same reference it got, null included.
      String retValue = value;
      return retValue;
    }

    internal static byte[] Et9( String value )
    {
      // A null value makes GetBytes throw ArgumentNullException; an empty string gives an empty
      // array with no byte order mark.
      byte[] retValue = UTF8Encoding.UTF8.GetBytes(value);
      return retValue;
    }


    internal static int qt6(double cp , string msg , IntPtr par)
    {
      // The result starts at 1. Inside the branch the flag is set to false just before it is
      // tested, so every path returns 1; cp and msg are not read.
      bool isPtr; int retValue = 1;
      if (AssignedPtr(par))
      {
        isPtr = false;
        if (isPtr) retValue = 0;
      }
      return retValue;
    }

    internal static int ltt( char cp )
    {
      // chInt starts at 1, and that value is returned for any code that no branch below matches.
      int i; int chInt = 1;
      i = (int)cp;
      // A char is 16 bits, so i lies between 0 and 65535. Example: 'A' (65) gives lbkNonstarter,
      // while 'B' (66) matches no branch and returns 1.
      if (i <= 65)
      {
        chInt = (int)LineBreakCode.lbkNonstarter;
      }
      else if ((i >= 1470) && (i <= 68479))
      {
        // 0x200F (8207) is tested first because it lies between 2142 and 64285, so neither range
        // table below would catch it.
        if (i == 0x200F)
        {
         chInt = (int)LineBreakCode.lbkpR;
        }
        else if (i <= 2142)
	    {
          // Lower table of single codes and inclusive ranges. Example: 1488 and 1600 both give
          // lbkpR, but 1611 falls in the gap after 1610 and keeps 1.
          if (i == 1470) chInt = (int)LineBreakCode.lbkpR;
          else if (i == 1472) chInt = (int)LineBreakCode.lbkpR;
          else if (i == 1475) chInt = (int)LineBreakCode.lbkpR;
          else if (i == 1478) chInt = (int)LineBreakCode.lbkpR;
          else if ((i >= 1488) && (i <= 1514)) chInt = (int)LineBreakCode.lbkpR; // Alefbet
          else if ((i >= 1520) && (i <= 1524)) chInt = (int)LineBreakCode.lbkpR; // Yiddish
          else if (i == 1544) chInt = (int)LineBreakCode.lbkpR;
          else if (i == 1547) chInt = (int)LineBreakCode.lbkpR;
          else if (i == 1549) chInt = (int)LineBreakCode.lbkpR;
          else if (i == 1563) chInt = (int)LineBreakCode.lbkpR; // Arabic
          else if ((i >= 1566) && (i <= 1610)) chInt = (int)LineBreakCode.lbkpR; // Arabic
          else if ((i >= 1645) && (i <= 1647)) chInt = (int)LineBreakCode.lbkpR; // Arabic
          else if ((i >= 1649) && (i <= 1749)) chInt = (int)LineBreakCode.lbkpR; // Arabic
          else if ((i >= 1765) && (i <= 1766)) chInt = (int)LineBreakCode.lbkpR; // Arabic
          else if ((i >= 1774) && (i <= 1775)) chInt = (int)LineBreakCode.lbkpR; // Arabic
          else if ((i >= 1786) && (i <= 1805)) chInt = (int)LineBreakCode.lbkpR;
          else if (i == 1808) chInt = (int)LineBreakCode.lbkpR; // Syriac
          else if ((i >= 1810) && (i <= 1839)) chInt = (int)LineBreakCode.lbkpR; // Syriac
          else if ((i >= 1869) && (i <= 1957)) chInt = (int)LineBreakCode.lbkpR; // Thaana ???????
          else if (i == 1969) chInt = (int)LineBreakCode.lbkpR; // Thaana ???????
          else if ((i >= 1984) && (i <= 2026)) chInt = (int)LineBreakCode.lbkpR; // Nko
          else if ((i >= 2036) && (i <= 2037)) chInt = (int)LineBreakCode.lbkpR; // Nko
          else if (i == 2042) chInt = (int)LineBreakCode.lbkpR; // Nko
          else if ((i >= 2048) && (i <= 2069)) chInt = (int)LineBreakCode.lbkpR; // Samaritan
          else if (i == 2074) chInt = (int)LineBreakCode.lbkpR; // Samaritan
          else if (i == 2084) chInt = (int)LineBreakCode.lbkpR; // Samaritan
          else if (i == 2088) chInt = (int)LineBreakCode.lbkpR; // Samaritan
          else if ((i >= 2096) && (i <= 2110)) chInt = (int)LineBreakCode.lbkpR; // Samaritan
          else if ((i >= 2112) && (i <= 2136)) chInt = (int)LineBreakCode.lbkpR; // Mandaic
          else if (i == 2142) chInt = (int)LineBreakCode.lbkpR; // Mandaic
        }
        else if (i >= 64285)
        {
          // Upper table, reached only for codes 64285 and above; codes from 2143 to 64284, other
          // than 0x200F, keep 1.
          if (i == 64285) 			chInt = (int)LineBreakCode.lbkpR;
          else if ((i >= 64287) && (i <= 64296)) chInt = (int)LineBreakCode.lbkpR;
          else if ((i >= 64298) && (i <= 64310)) chInt = (int)LineBreakCode.lbkpR;
          else if ((i >= 64312) && (i <= 64316)) chInt = (int)LineBreakCode.lbkpR;
          else if (i == 64318) chInt = (int)LineBreakCode.lbkpR;
          else if ((i >= 64320) && (i <= 64321)) chInt = (int)LineBreakCode.lbkpR;
          else if ((i >= 64323) && (i <= 64324)) chInt = (int)LineBreakCode.lbkpR;
          else if ((i >= 64326) && (i <= 64449)) chInt = (int)LineBreakCode.lbkpR;
          else if ((i >= 64467) && (i <= 64829)) chInt = (int)LineBreakCode.lbkpR;
          else if ((i >= 64848) && (i <= 64911)) chInt = (int)LineBreakCode.lbkpR;
          else if ((i >= 64914) && (i <= 64967)) chInt = (int)LineBreakCode.lbkpR;
          else if ((i >= 65008) && (i <= 65020)) chInt = (int)LineBreakCode.lbkpR;
          else if ((i >= 65136) && (i <= 65140)) chInt = (int)LineBreakCode.lbkpR;
          else if ((i >= 65142) && (i <= 65276)) chInt = (int)LineBreakCode.lbkpR;
          else if ((i >= 67584) && (i <= 67589)) chInt = (int)LineBreakCode.lbkpR;
          else if (i == 67592) chInt = (int)LineBreakCode.lbkpR;
          else if ((i >= 67594) && (i <= 67637)) chInt = (int)LineBreakCode.lbkpR;
          else if ((i >= 67639) && (i <= 67640)) chInt = (int)LineBreakCode.lbkpR;
          else if (i == 67644) chInt = (int)LineBreakCode.lbkpR;
          else if ((i >= 67647) && (i <= 67669)) chInt = (int)LineBreakCode.lbkpR;
          else if ((i >= 67671) && (i <= 67679)) chInt = (int)LineBreakCode.lbkpR;
          else if ((i >= 67840) && (i <= 67867)) chInt = (int)LineBreakCode.lbkpR; // Phoenician	http://en.wikipedia.org/wiki/Phoenicia (Lebanon)
          else if ((i >= 67872) && (i <= 67897)) chInt = (int)LineBreakCode.lbkpR;
          else if (i == 67903) chInt = (int)LineBreakCode.lbkpR;
          else if (i == 68096) chInt = (int)LineBreakCode.lbkpR; // Kharosthi	http://en.wikipedia.org/wiki/Kharosthi (Afganistan / Pakistan)
          else if ((i >= 68112) && (i <= 68115)) chInt = (int)LineBreakCode.lbkpR;
          else if ((i >= 68117) && (i <= 68119)) chInt = (int)LineBreakCode.lbkpR;
          else if ((i >= 68121) && (i <= 68147)) chInt = (int)LineBreakCode.lbkpR;
          else if ((i >= 68160) && (i <= 68167)) chInt = (int)LineBreakCode.lbkpR;
          else if ((i >= 68176) && (i <= 68184)) chInt = (int)LineBreakCode.lbkpR;
          else if ((i >= 68192) && (i <= 68223)) chInt = (int)LineBreakCode.lbkpR;
          else if ((i >= 68352) && (i <= 68405)) chInt = (int)LineBreakCode.lbkpR;
          else if ((i >= 68416) && (i <= 68437)) chInt = (int)LineBreakCode.lbkpR;
          else if ((i >= 68440) && (i <= 68466)) chInt = (int)LineBreakCode.lbkpR;
          else if ((i >= 68472) && (i <= 68479)) chInt = (int)LineBreakCode.lbkpR;
	    }
      }
      return chInt ;
    }

    /// <summary>
    /// Draws slice _cnt and advances angle_last and pt_last. The next call therefore starts from
    /// this slice's end, and slices must be drawn in order.
    /// </summary>
    internal static void Ptr( ref D2 __this , int _cnt )
    {
      Point pt = default( Point ) ; double angle_new = 0 ; double cos_a = 0 ; double sin_a = 0 ;
      angle_new = 0;
      cos_a = 0;
      sin_a = 0;
      // A zero total or a value of zero or less returns before anything is drawn and leaves the
      // state as it was. A single value equal to total sweeps 2π.
      if (( ( __this.total != 0 ) && ( __this._values[_cnt] > 0 ) ))
      angle_new = __this.angle_last + __this._values[_cnt] / __this.total * 2 * Math.PI;
      else
      return;
      // The slice whose index equals cnt ends exactly at pt_start, so the circle closes without
      // rounding drift.
      if (_cnt != __this.cnt)
      {
        SinCos(angle_new, ref sin_a, ref cos_a);
        // The end point lies on the circle of radius _size around _center, with each offset
        // rounded before it is added.
        pt.X = (int)(__this._center.X + RoundS(__this._size * cos_a)); pt.Y = (int)(__this._center.Y + RoundS(__this._size * sin_a));
      }
      else
      pt = __this.pt_start;
      // A slice below half the total whose end point equals the previous end is not drawn.
      // angle_last is left alone, so the next slice starts at the same angle.
      if (((pt.X == __this.pt_last.X) && (pt.Y == __this.pt_last.Y)) && ((__this._values[_cnt] / __this.total) < 0.5))
          return;
      // Both angles are shifted by HALFPI only when drawing; the stored angles stay unshifted, so
      // the shift never builds up.
      __this._canvas.CanvasDrawPie(__this.angle_last + HALFPI, angle_new + HALFPI, __this._size, __this._center.X,
        __this._center.Y);
      __this.angle_last = angle_new;
      __this.pt_last = pt;
    }

    /// <summary>
    /// Same steps as Ptr, applied to an rI: the same guards, the closing at pt_start when _cnt
    /// equals cnt, the skip rule, and the update of angle_last and pt_last.
    /// </summary>
    internal static void fty( ref rI __this , int _cnt )
    {
      Point pt = default( Point ) ; double angle_new = 0 ; double cos_a = 0 ; double sin_a = 0 ;
      angle_new = 0;
      cos_a = 0;
      sin_a = 0;
      if (( ( __this.total != 0 ) && ( __this._values[_cnt] > 0 ) ))
      angle_new = __this.angle_last + __this._values[_cnt] / __this.total * 2 * Math.PI;
      else
      return;
      if (_cnt != __this.cnt)
      {
        SinCos(angle_new, ref sin_a, ref cos_a);
        pt.X = (int)(__this._center.X + RoundS(__this._size * cos_a)); pt.Y = (int)(__this._center.Y + RoundS(__this._size * sin_a));
      }
      else
      pt = __this.pt_start;
      if (((pt.X == __this.pt_last.X) && (pt.Y == __this.pt_last.Y)) && ((__this._values[_cnt] / __this.total) < 0.5))
          return;
      __this._canvas.CanvasDrawPie(__this.angle_last + HALFPI, angle_new + HALFPI, __this._size, __this._center.X,
        __this._center.Y);
      __this.angle_last = angle_new;
      __this.pt_last = pt;
    }
  }
}
#pragma warning restore 1591
