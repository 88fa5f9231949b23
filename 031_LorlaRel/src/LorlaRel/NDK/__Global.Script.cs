/*
 * Maps a single character to a group number by testing its code against a fixed chain of inclusive
 * code ranges in ascending order. Neighbouring characters can then be compared by group, and a
 * change of number between them marks a boundary between runs of text. Nothing is stored and no
 * call order matters, because the result depends only on the argument.
 */
namespace LorlaRel.NDK
{
  // itL, moved here from __GlobalCode.cs: that file waits for the hidden-string functions it
  // calls (VLY, PLx, DLG), which stay unwritten; DRAROVEL_HtmlLabel needs itL to wrap words
  // at script changes.
  public static partial class __Global
  {
    /// <summary>
    /// It takes a char, so it sees UTF-16 code units. A character above 65535 arrives as two chars,
    /// each classified on its own, and they land in the ranges starting at 55296, 56192 and 56320
    /// rather than in a shared group. Every char value lies between 0 and 65535, so the chain spans
    /// the whole type, though it leaves gaps.
    /// </summary>
    internal static int itL( char idx )
    {
      // Casting to int lets each test compare plain numbers. For example, 'A' becomes 65 and 'é'
      // becomes 233.
      int ch = (int)idx ;
      // Any code that falls in a gap between ranges keeps this 0, because no branch assigns res.
      // Examples of such gaps are 1872 to 1919 and 42192 to 44031.
      int res = 0 ;
      // Branches are tested from top to bottom and the first match wins. Each range starts above
      // the end of the one before it, so no two ranges overlap. Worked examples: 'A' (65) gives 1,
      // 'é' (233) gives 2, 'Ω' (937) falls in 880 to 1023 and gives 8, and 20013 falls in 19968 to
      // 40959 and gives 88.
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
      // The result is 0 for a gap or a group number of at most 105. Finding a run boundary needs
      // only a comparison of two results for equality, not any meaning in the size of the number.
      return res ;
    }

  }
}
