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
    internal static String rtJ( String source )
    {
      // Filters the text through PLx first, then passes the result to VLY; the order of the two
      // calls is fixed here.
      String retValue = VLY( PLx( source ) ) ;
      return retValue;
    }

    internal static String stN()
    {
      String retValue = "";
      retValue=DLG();
      return retValue;
    }

    internal static Internal.qnA AtZ()
    {
      // Created on the first call and kept in ePQ, so every later call returns the same instance.
      if( ePQ == null ) ePQ = new Internal.qnA(); Internal.qnA retValue = ePQ; return retValue;
    }

    internal static String Dtu( IntPtr value )
    {
      // Reads bytes up to the first zero byte in the system ANSI code page; IntPtr.Zero gives
      // null, not an empty string.
      String retValue = Marshal.PtrToStringAnsi(value);
      return retValue;
    }

    internal static String atD( String value )
    {
      String retValue = value;
      return retValue;
    }

    internal static byte[] Et9( String value )
    {
      // A null value throws ArgumentNullException; an empty string gives an empty array.
      byte[] retValue = UTF8Encoding.UTF8.GetBytes(value);
      return retValue;
    }


    internal static int qt6(double cp , string msg , IntPtr par)
    {
      bool isPtr; int retValue = 1;
      if (AssignedPtr(par))
      {
        isPtr = false;
        if (isPtr) retValue = 0;
      }
      return retValue;
    }

    /// <summary>
    /// Maps a UTF-16 code unit to the number of its Unicode block, counting from 1. Code points in
    /// gaps between the listed ranges return 0, for example 1872 to 1919.
    /// </summary>
    internal static int itL( char idx )
    {
      // For example, 'A' (65) gives 1, 'é' (233) gives 2, and 19968 gives 88. Surrogate halves
      // fall in 92 to 94, so a character outside the BMP is classified by its halves and not by
      // its real block.
      int ch = (int)idx ;
      int res = 0 ;
      if( ( ch >= 0 ) && ( ch <=127 ) ) { res = 1 ; }
      else if( ( ch >= 128 ) && ( ch <=255 ) ) { res = 2 ; }
      else if( ( ch >= 256 ) && ( ch <=383 ) ) { res = 3 ; }
      else if( ( ch >= 384 ) && ( ch <=591 ) ) { res = 4 ; }
      else if( ( ch >= 592 ) && ( ch <=687 ) ) { res = 5 ; }
      else if( ( ch >= 688 ) && ( ch <=767 ) ) { res = 6 ; }
      else if( ( ch >= 768 ) && ( ch <=879 ) ) { res = 7 ; }
      else if( ( ch >= 880 ) && ( ch <=1023 ) ) { res = 8 ; }
      else if( ( ch >= 1024 ) && ( ch <=1279 ) ) { res = 9 ; }
      else if( ( ch >= 1280 ) && ( ch <=1327 ) ) { res = 10 ; }
      else if( ( ch >= 1328 ) && ( ch <=1423 ) ) { res = 11 ; }
      else if( ( ch >= 1424 ) && ( ch <=1535 ) ) { res = 12 ; }
      else if( ( ch >= 1536 ) && ( ch <=1791 ) ) { res = 13 ; }
      else if( ( ch >= 1792 ) && ( ch <=1871 ) ) { res = 14 ; }
      else if( ( ch >= 1920 ) && ( ch <=1983 ) ) { res = 15 ; }
      else if( ( ch >= 2304 ) && ( ch <=2431 ) ) { res = 16 ; }
      else if( ( ch >= 2432 ) && ( ch <=2559 ) ) { res = 17 ; }
      else if( ( ch >= 2560 ) && ( ch <=2687 ) ) { res = 18 ; }
      else if( ( ch >= 2688 ) && ( ch <=2815 ) ) { res = 19 ; }
      else if( ( ch >= 2816 ) && ( ch <=2943 ) ) { res = 20 ; }
      else if( ( ch >= 2944 ) && ( ch <=3071 ) ) { res = 21 ; }
      else if( ( ch >= 3072 ) && ( ch <=3199 ) ) { res = 22 ; }
      else if( ( ch >= 3200 ) && ( ch <=3327 ) ) { res = 23 ; }
      else if( ( ch >= 3328 ) && ( ch <=3455 ) ) { res = 24 ; }
      else if( ( ch >= 3456 ) && ( ch <=3583 ) ) { res = 25 ; }
      else if( ( ch >= 3584 ) && ( ch <=3711 ) ) { res = 26 ; }
      else if( ( ch >= 3712 ) && ( ch <=3839 ) ) { res = 27 ; }
      else if( ( ch >= 3840 ) && ( ch <=4095 ) ) { res = 28 ; }
      else if( ( ch >= 4096 ) && ( ch <=4255 ) ) { res = 29 ; }
      else if( ( ch >= 4256 ) && ( ch <=4351 ) ) { res = 30 ; }
      else if( ( ch >= 4352 ) && ( ch <=4607 ) ) { res = 31 ; }
      else if( ( ch >= 4608 ) && ( ch <=4991 ) ) { res = 32 ; }
      else if( ( ch >= 5024 ) && ( ch <=5119 ) ) { res = 33 ; }
      else if( ( ch >= 5120 ) && ( ch <=5759 ) ) { res = 34 ; }
      else if( ( ch >= 5760 ) && ( ch <=5791 ) ) { res = 35 ; }
      else if( ( ch >= 5792 ) && ( ch <=5887 ) ) { res = 36 ; }
      else if( ( ch >= 5888 ) && ( ch <=5919 ) ) { res = 37 ; }
      else if( ( ch >= 5920 ) && ( ch <=5951 ) ) { res = 38 ; }
      else if( ( ch >= 5952 ) && ( ch <=5983 ) ) { res = 39 ; }
      else if( ( ch >= 5984 ) && ( ch <=6015 ) ) { res = 40 ; }
      else if( ( ch >= 6016 ) && ( ch <=6143 ) ) { res = 41 ; }
      else if( ( ch >= 6144 ) && ( ch <=6319 ) ) { res = 42 ; }
      else if( ( ch >= 6400 ) && ( ch <=6479 ) ) { res = 43 ; }
      else if( ( ch >= 6480 ) && ( ch <=6527 ) ) { res = 44 ; }
      else if( ( ch >= 6624 ) && ( ch <=6655 ) ) { res = 45 ; }
      else if( ( ch >= 7424 ) && ( ch <=7551 ) ) { res = 46 ; }
      else if( ( ch >= 7680 ) && ( ch <=7935 ) ) { res = 47 ; }
      else if( ( ch >= 7936 ) && ( ch <=8191 ) ) { res = 48 ; }
      else if( ( ch >= 8192 ) && ( ch <=8303 ) ) { res = 49 ; }
      else if( ( ch >= 8304 ) && ( ch <=8351 ) ) { res = 50 ; }
      else if( ( ch >= 8352 ) && ( ch <=8399 ) ) { res = 51 ; }
      else if( ( ch >= 8400 ) && ( ch <=8447 ) ) { res = 52 ; }
      else if( ( ch >= 8448 ) && ( ch <=8527 ) ) { res = 53 ; }
      else if( ( ch >= 8528 ) && ( ch <=8591 ) ) { res = 54 ; }
      else if( ( ch >= 8592 ) && ( ch <=8703 ) ) { res = 55 ; }
      else if( ( ch >= 8704 ) && ( ch <=8959 ) ) { res = 56 ; }
      else if( ( ch >= 8960 ) && ( ch <=9215 ) ) { res = 57 ; }
      else if( ( ch >= 9216 ) && ( ch <=9279 ) ) { res = 58 ; }
      else if( ( ch >= 9280 ) && ( ch <=9311 ) ) { res = 59 ; }
      else if( ( ch >= 9312 ) && ( ch <=9471 ) ) { res = 60 ; }
      else if( ( ch >= 9472 ) && ( ch <=9599 ) ) { res = 61 ; }
      else if( ( ch >= 9600 ) && ( ch <=9631 ) ) { res = 62 ; }
      else if( ( ch >= 9632 ) && ( ch <=9727 ) ) { res = 63 ; }
      else if( ( ch >= 9728 ) && ( ch <=9983 ) ) { res = 64 ; }
      else if( ( ch >= 9984 ) && ( ch <=10175 ) ) { res = 65 ; }
      else if( ( ch >= 10176) && ( ch <=10223 ) ) { res = 66 ; }
      else if( ( ch >= 10224) && ( ch <=10239 ) ) { res = 67 ; }
      else if( ( ch >= 10240) && ( ch <=10495 ) ) { res = 68 ; }
      else if( ( ch >= 10496) && ( ch <=10623 ) ) { res = 69 ; }
      else if( ( ch >= 10624) && ( ch <=10751 ) ) { res = 70 ; }
      else if( ( ch >= 10752) && ( ch <=11007 ) ) { res = 71 ; }
      else if( ( ch >= 11008) && ( ch <=11263 ) ) { res = 72 ; }
      else if( ( ch >= 11904) && ( ch <=12031 ) ) { res = 73 ; }
      else if( ( ch >= 12032) && ( ch <=12255 ) ) { res = 74 ; }
      else if( ( ch >= 12272) && ( ch <=12287 ) ) { res = 75 ; }
      else if( ( ch >= 12288) && ( ch <=12351 ) ) { res = 78 ; }
      else if( ( ch >= 12352) && ( ch <=12447 ) ) { res = 77 ; }
      else if( ( ch >= 12448) && ( ch <=12543 ) ) { res = 78 ; }
      else if( ( ch >= 12544) && ( ch <=12591 ) ) { res = 79 ; }
      else if( ( ch >= 12592) && ( ch <=12687 ) ) { res = 80 ; }
      else if( ( ch >= 12688) && ( ch <=12703 ) ) { res = 81 ; }
      else if( ( ch >= 12704) && ( ch <=12735 ) ) { res = 82 ; }
      else if( ( ch >= 12784) && ( ch <=12799 ) ) { res = 83 ; }
      else if( ( ch >= 12800) && ( ch <=13055 ) ) { res = 84 ; }
      else if( ( ch >= 13056) && ( ch <=13311 ) ) { res = 85 ; }
      else if( ( ch >= 13312) && ( ch <=19903 ) ) { res = 86 ; }
      else if( ( ch >= 19904) && ( ch <=19967 ) ) { res = 87 ; }
      else if( ( ch >= 19968) && ( ch <=40959 ) ) { res = 88 ; }
      else if( ( ch >= 40960) && ( ch <=42127 ) ) { res = 89 ; }
      else if( ( ch >= 42128) && ( ch <=42191 ) ) { res = 90 ; }
      else if( ( ch >= 44032) && ( ch <=55215 ) ) { res = 91 ; }
      else if( ( ch >= 55296) && ( ch <=56191 ) ) { res = 92 ; }
      else if( ( ch >= 56192) && ( ch <=56319 ) ) { res = 93 ; }
      else if( ( ch >= 56320) && ( ch <=57343 ) ) { res = 94 ; }
      else if( ( ch >= 57344) && ( ch <=63743 ) ) { res = 95 ; }
      else if( ( ch >= 63744) && ( ch <=64255 ) ) { res = 96 ; }
      else if( ( ch >= 64256) && ( ch <=64335 ) ) { res = 97 ; }
      else if( ( ch >= 64336) && ( ch <=65023 ) ) { res = 98 ; }
      else if( ( ch >= 65024) && ( ch <=65039 ) ) { res = 99 ; }
      else if( ( ch >= 65056) && ( ch <=65071 ) ) { res = 100 ; }
      else if( ( ch >= 65072) && ( ch <=65103 ) ) { res = 101 ; }
      else if( ( ch >= 65104) && ( ch <=65135 ) ) { res = 102 ; }
      else if( ( ch >= 65136) && ( ch <=65279 ) ) { res = 103 ; }
      else if( ( ch >= 65280) && ( ch <=65519 ) ) { res = 104 ; }
      else if( ( ch >= 65520) && ( ch <=65535 ) ) { res = 105 ; }
      // The ranges are tested in ascending order and none overlap, so the first match is the only
      // match.
      return res ;
    }

    /// <summary>
    /// Returns lbkpR for code points of right-to-left scripts, lbkNonstarter for values up to 65,
    /// and 1 for everything else.
    /// </summary>
    internal static int ltt( char cp )
    {
      int i; int chInt = 1;
      i = (int)cp;
      // This covers control characters, digits, punctuation and 'A' itself.
      if (i <= 65)
      {
        chInt = (int)LineBreakCode.lbkNonstarter;
      }
      else if ((i >= 1470) && (i <= 68479))
      {
        // 0x200F is tested before the range split because it lies between 2142 and 64285 and would
        // otherwise reach neither list.
        if (i == 0x200F)
        {
         chInt = (int)LineBreakCode.lbkpR;
        }
        else if (i <= 2142)
	    {
          // Hebrew, Arabic, Syriac, Thaana, Nko, Samaritan and Mandaic code points. For example,
          // 1488 gives lbkpR and 1611 gives 1.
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
          // Presentation forms and higher-plane scripts. A char can hold at most 65535, so only
          // the lines below that limit can match here.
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

    internal static int qtP(double dx, double dy)
    {
      // Divides and rounds to the nearest integer. For example, 7 / 2 = 3.5, which RoundS rounds.
      int retValue = (int)RoundS(dx / dy);
      return retValue;
    }

    internal static int vtc(double dx, double dy)
    {
      // Floor with a 1e-12 tolerance. For example, 2.9999999999999996 floors to 2, but it lies
      // within 1e-12 of 3, so the result is 3. Without the check, divisions that should be exact
      // could lose a whole step.
      double val = dx / dy; int Tr = FloorS(val);
      int retValue; if (GisIsSameValue(val, Tr + 1, 1e-12)) retValue = Tr + 1; else retValue = Tr;
     return retValue;
    }

    internal static int fto(double dx, double dy)
    {
      // Ceiling with the same tolerance. For example, 3.0000000000001 ceils to 4, but it lies
      // within 1e-12 of 3, so the result is 3.
      double val = dx / dy; int Tr = CeilS(val);
      int retValue; if (GisIsSameValue(val, Tr - 1, 1e-12)) retValue = Tr - 1; else retValue = Tr;
      return retValue;
    }

    /// <summary>
    /// Returns 0 when both bounds match within 1e-15. Otherwise it returns Below when src ends at
    /// or before p's start, or starts lower than p, and Above in all other cases.
    /// </summary>
    internal static int btf(DRAROVEL_AltitudeZone src, DRAROVEL_AltitudeZone p)
    {
      int retValue; if (GisIsSameValue(src.MinVal, p.MinVal, 1e-15) && GisIsSameValue(src.MaxVal, p.MaxVal,
          1e-15)) retValue = 0;
      else if (src.MaxVal <= p.MinVal) retValue = (int)Circumposition.Below;
      else if (src.MaxVal > p.MinVal) {if (src.MinVal < p.MinVal) retValue = (int) Circumposition.Below; else retValue = (int)Circumposition.Above; }
      else retValue = (int) Circumposition.Middle;
      return retValue;
    }

    /// <summary>
    /// Draws slice _cnt of a pie chart and moves the angle forward. Slices must be drawn in index
    /// order, because each one starts where the previous one ended, at angle_last.
    /// </summary>
    internal static void Ptr( ref D2 __this , int _cnt )
    {
      Point pt = default( Point ) ; double angle_new = 0 ; double cos_a = 0 ; double sin_a = 0 ;
      angle_new = 0;
      cos_a = 0;
      sin_a = 0;
      // Zero or negative values, or a zero total, draw nothing and leave angle_last unchanged, so
      // the next slice starts at the same place.
      if (( ( __this.total != 0 ) && ( __this._values[_cnt] > 0 ) ))
      angle_new = __this.angle_last + __this._values[_cnt] / __this.total * 2 * Math.PI;
      else
      return;
      // The slice at index cnt closes on pt_start rather than on a computed point, so the pie
      // closes exactly even when floating-point sums fall short.
      if (_cnt != __this.cnt)
      {
        SinCos(angle_new, ref sin_a, ref cos_a);
        pt.X = (int)(__this._center.X + RoundS(__this._size * cos_a)); pt.Y = (int)(__this._center.Y + RoundS(__this._size * sin_a));
      }
      else
      pt = __this.pt_start;
      // Skips a slice whose end pixel equals the previous end pixel, because it would be
      // invisible. A share of at least half a turn can also land on the same pixel, as a near-full
      // circle, so it is still drawn.
      if (((pt.X == __this.pt_last.X) && (pt.Y == __this.pt_last.Y)) && ((__this._values[_cnt] / __this.total) < 0.5))
          return;
      // Adds HALFPI to both angles, which turns the angle_last/angle_new frame a quarter turn
      // before drawing.
      __this._canvas.CanvasDrawPie(__this.angle_last + HALFPI, angle_new + HALFPI, __this._size, __this._center.X,
        __this._center.Y);
      // These are updated only after a slice is drawn. A skipped slice leaves angle_last in place,
      // so its angle carries into the next drawn slice.
      __this.angle_last = angle_new;
      __this.pt_last = pt;
    }

    /// <summary>
    /// Same steps as Ptr, applied to rI. Both must keep the same order and the same skip rules so
    /// that the two kinds of chart draw identically.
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
      // The slice at index cnt closes on pt_start, as in Ptr.
      if (_cnt != __this.cnt)
      {
        SinCos(angle_new, ref sin_a, ref cos_a);
        pt.X = (int)(__this._center.X + RoundS(__this._size * cos_a)); pt.Y = (int)(__this._center.Y + RoundS(__this._size * sin_a));
      }
      else
      pt = __this.pt_start;
      // Slices that are invisible at pixel level are skipped unless their share is at least half a
      // turn.
      if (((pt.X == __this.pt_last.X) && (pt.Y == __this.pt_last.Y)) && ((__this._values[_cnt] / __this.total) < 0.5))
          return;
      __this._canvas.CanvasDrawPie(__this.angle_last + HALFPI, angle_new + HALFPI, __this._size, __this._center.X,
        __this._center.Y);
      // These are updated only after drawing, so the angle of a skipped slice carries into the
      // next drawn one.
      __this.angle_last = angle_new;
      __this.pt_last = pt;
    }
  }
}
#pragma warning restore 1591
