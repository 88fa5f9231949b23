/*
 * Holds a flat table of named integer constants and one shared array of sixteen mask values, with
 * no methods or other state. Each constant's value is the number in its name, written in decimal
 * or hex, so several names share a value. The named values cover 0 to 87 and 192 to 255, with
 * nothing in between. Const values are copied into each expression that uses them at compile time,
 * while Masks is read at run time from its single array instance.
 */
namespace Internal {
  #pragma warning disable 1591

  using System ;
  using System.Windows ;
  using System.Windows.Controls ;
  using System.Resources ;
  using System.Security.Cryptography ;
  using System.Xml.Serialization ;

  using LorlaRel.NDK ;
  using LorlaRel.RTL ;

  #pragma warning restore 1591

  /// <summary>
  /// Class keeping all constant codes.
  /// </summary>
  internal class CodeTable
  {
    /// <summary>
    /// Code8 and Code8b further down both equal 8, so changing one without the other makes two
    /// names that used to match diverge.
    /// </summary>
    public const int Code8 = 8;
    public const int Code0 = 0;
    public const int Code1 = 1;
    public const int Code2 = 2;
    public const int Code3 = 3;
    /// <summary>
    /// The b-suffixed names repeat the values of Code0 to Code3 and Code8. They are distinct names,
    /// not distinct codes, so a switch cannot have case labels for both a name and its b twin,
    /// because the compiler rejects duplicate case values.
    /// </summary>
    public const int Code0b = 0;
    public const int Code1b = 1;
    public const int Code2b = 2;
    public const int Code3b = 3;
    public const int Code4 = 4;
    public const int Code5 = 5;
    public const int Code6 = 6;
    public const int Code7 = 7;
    public const int Code8b = 8;
    public const int Code9 = 9;
    public const int Code10 = 10;
    public const int Code11 = 11;
    public const int Code12 = 12;
    public const int Code13 = 13;
    public const int Code14 = 14;
    public const int Code15 = 15;
    public const int Code16 = 16;
    public const int Code17 = 17;
    public const int Code18 = 18;
    public const int Code19 = 19;
    public const int Code20 = 20;
    public const int Code21 = 21;
    public const int Code22 = 22;
    public const int Code23 = 23;
    public const int Code24 = 24;
    public const int Code25 = 25;
    public const int Code26 = 26;
    public const int Code27 = 27;
    public const int Code28 = 28;
    public const int Code29 = 29;
    public const int Code30 = 30;
    public const int Code31 = 31;
    public const int Code32 = 32;
    public const int Code33 = 33;
    public const int Code34 = 34;
    public const int Code35 = 35;
    public const int Code36 = 36;
    public const int Code37 = 37;
    public const int Code38 = 38;
    public const int Code39 = 39;
    public const int Code40 = 40;
    public const int Code41 = 41;
    public const int Code42 = 42;
    public const int Code43 = 43;
    public const int Code44 = 44;
    public const int Code45 = 45;
    public const int Code46 = 46;
    public const int Code47 = 47;
    public const int Code48 = 48;
    public const int Code49 = 49;
    public const int Code50 = 50;
    public const int Code51 = 51;
    public const int Code52 = 52;
    public const int Code53 = 53;
    public const int Code54 = 54;
    public const int Code55 = 55;
    public const int Code56 = 56;
    public const int Code57 = 57;
    public const int Code58 = 58;
    public const int Code59 = 59;
    public const int Code60 = 60;
    public const int Code61 = 61;
    public const int Code62 = 62;
    public const int Code63 = 63;
    public const int Code64 = 64;
    public const int Code65 = 65;
    public const int Code66 = 66;
    public const int Code67 = 67;
    public const int Code68 = 68;
    public const int Code69 = 69;
    public const int Code70 = 70;
    public const int Code71 = 71;
    public const int Code72 = 72;
    public const int Code73 = 73;
    public const int Code74 = 74;
    public const int Code75 = 75;
    public const int Code76 = 76;
    public const int Code77 = 77;
    public const int Code78 = 78;
    public const int Code79 = 79;
    public const int Code80 = 80;
    public const int Code81 = 81;
    public const int Code82 = 82;
    public const int Code83 = 83;
    public const int Code84 = 84;
    public const int Code85 = 85;
    public const int Code86 = 86;
    public const int Code87 = 87;
    /// <summary>
    /// Values 88 to 191 have no name here. The upper run starts at 192 and, with Code196, Code204
    /// and Code255 declared further down, names every value through 255.
    /// </summary>
    public const int Code192 = 192;
    public const int Code193 = 193;
    public const int Code194 = 194;
    public const int Code195 = 195;
    public const int Code197 = 197;
    public const int Code198 = 198;
    public const int Code199 = 199;
    public const int Code200 = 200;
    public const int Code201 = 201;
    public const int Code202 = 202;
    public const int Code203 = 203;
    public const int Code205 = 205;
    public const int Code206 = 206;
    public const int Code207 = 207;
    /// <summary>
    /// Code196 and Code204 come after Code207 in the source. Declaration order has no effect on
    /// const values, so each still equals its suffix.
    /// </summary>
    public const int Code196 = 196;
    public const int Code204 = 204;
    public const int Code208 = 208;
    public const int Code209 = 209;
    public const int Code210 = 210;
    public const int Code211 = 211;
    public const int Code212 = 212;
    public const int Code213 = 213;
    public const int Code214 = 214;
    public const int Code215 = 215;
    public const int Code216 = 216;
    public const int Code217 = 217;
    public const int Code218 = 218;
    public const int Code219 = 219;
    public const int Code220 = 220;
    public const int Code221 = 221;
    public const int Code222 = 222;
    public const int Code223 = 223;
    public const int Code224 = 224;
    public const int Code225 = 225;
    public const int Code226 = 226;
    public const int Code227 = 227;
    public const int Code228 = 228;
    public const int Code229 = 229;
    public const int Code230 = 230;
    public const int Code231 = 231;
    public const int Code232 = 232;
    public const int Code233 = 233;
    public const int Code234 = 234;
    public const int Code235 = 235;
    public const int Code236 = 236;
    public const int Code237 = 237;
    public const int Code238 = 238;
    public const int Code239 = 239;
    public const int Code240 = 240;
    public const int Code241 = 241;
    public const int Code242 = 242;
    public const int Code243 = 243;
    public const int Code244 = 244;
    public const int Code245 = 245;
    public const int Code246 = 246;
    public const int Code247 = 247;
    public const int Code248 = 248;
    public const int Code249 = 249;
    public const int Code250 = 250;
    public const int Code251 = 251;
    public const int Code252 = 252;
    public const int Code253 = 253;
    public const int Code254 = 254;
    /// <summary>
    /// Code1c is written in hex but equals 1, the same as Code1 and Code1b.
    /// </summary>
    public const int Code1c = 0x01;
    /// <summary>
    /// Entry n equals 1 minus 2 to the power n, for n from 0 to 15. For example, index 3 gives 1 -
    /// 8 = -7 and index 15 gives 1 - 32768 = -32767. Valid indices are 0 to 15. The readonly
    /// modifier fixes only the array reference, so code in the assembly can still overwrite
    /// elements, and every reader would see the change.
    /// </summary>
    public static readonly Int32[] Masks ={
      0, -1, -3, -7, -15, -31, -63, -127, -255, -511, -1023,
      -2047, -4095, -8191, -16383, -32767
    };
    /// <summary>
    /// 0xff is 255, the largest value a byte holds; it closes the 192 to 255 run.
    /// </summary>
    public const int Code255 = 0xff;
  }
}
#pragma warning restore 1591
