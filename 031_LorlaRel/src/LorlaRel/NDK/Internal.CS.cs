/*
 * Static helpers that turn size and rotation parameters into text and back, read per-shape field
 * values as numbers, colors, positions or pen styles, write values into byte arrays, and compute
 * arcs, ring orientation and segment–circle crossings. Each Format method builds a text led by a
 * type token (SIZE, FIELD, RENDERER or ANGLE, joined to its values by ':'). The matching Parse
 * method splits that text on ':' and branches on the first token to set the size or angle and the
 * field. Every FieldValueAs method first calls TryGetFieldValue and returns the caller's default
 * when no usable value exists. The byte writers and readers share a caller-owned position cursor
 * that each call advances, and NextUniqueId keeps its running state in the static uniqueIdCounter.
 */
namespace LorlaRel.NDK
{
   using System;

   public static partial class __Global
   {
      /// <summary>
      /// Type tokens that lead a parameter text; a Format method writes one before the
      /// ':'-separated values, and the Parse methods compare the first token with these to choose a
      /// branch.
      /// </summary>
      public const System.String GIS_PARAMTXT_TYPE_RENDERER = "RENDERER";
      public const System.String GIS_PARAMTXT_TYPE_FIELD = "FIELD";
      /// <summary>
      /// Also compared with the field's VNBM in FieldValueAsColor to pick ARGB decoding; it is not
      /// a parameter-text type token.
      /// </summary>
      public const System.String GIS_PARAMTXT_TYPE_ARGB = "ARGB";
      public const System.String GIS_PARAMTXT_TYPE_SIZE = "SIZE";
      public const System.String GIS_PARAMTXT_TYPE_ANGLE = "ANGLE";
      /// <summary>
      /// Unit suffix that FormatRotationParam appends, after a space, to the factor in a FIELD
      /// rotation text.
      /// </summary>
      public const System.String GIS_PARAMTXT_ROTATION_RAD = "rad";
      /// <summary>
      /// Last value returned by NextUniqueId; a static int starts at 0, so the first call returns
      /// 67 unless other code has already changed it.
      /// </summary>
      internal static System.Int32 uniqueIdCounter;

      /// <summary>
      /// Parameter text that makes the Parse methods return without touching the size or angle; the
      /// comparison uses string ==, so it is case-sensitive and "NIL" does not match.
      /// </summary>
      public const System.String GIS_PARAM_NIL = "nil";
      public const System.String GIS_COLORSPACE_RGB = "RGB";
      /// <summary>
      /// Sentinel size: FormatSizeParam writes RENDERER for it, and ParseSizeParam stores it when
      /// the text is RENDERER, so the two values round-trip.
      /// </summary>
      public const System.Int32 GIS_RENDER_SIZE = -268435455;
      public const System.Double HALFPI = 1.5707963267948966;
      public const System.Double TWOPI = 6.2831853071795862;

      /// <summary>
      /// Splits text such as "  12.5 mm" into a numeric part and a unit with a small state machine:
      /// step 0 skips leading spaces, steps 1 and 2 collect the integer and fraction, step 3 skips
      /// spaces, and step 4 collects the unit up to the next space. Tracing "  12.5 mm" gives value
      /// "12,5" and unit "mm"; "10px" gives "10" and "px"; "1.2.3" gives "1,2" and ".3". Null or
      /// empty text yields two empty strings.
      /// </summary>
      internal static void SplitValueAndUnit( System.String text, ref System.String value, ref System.String unit )
      {
         System.Text.StringBuilder ssb_val;
         System.Text.StringBuilder snu_val;
         System.Int32 lni_step;
         System.Int32 lni_p;
         System.Int32 lni_len;
         System.Boolean lbo_done;
         System.Char lch_ch;

         ssb_val = new System.Text.StringBuilder();
         snu_val = new System.Text.StringBuilder();
         try
         {
            lni_step = 0;
            lni_p = 0;
            lni_len = ( text != null ? text.Length : 0 );
            lbo_done = false;
            // Every state change below uses continue without advancing lni_p, so the same
            // character is looked at again in the new state; only break reaches the lni_p++ at the
            // end of the loop.
            while ( ( !lbo_done ) && ( lni_p < lni_len ) )
            {
               lch_ch = text[ lni_p ];

               switch ( lni_step )
               {
                  // Leading spaces are consumed here; the first other character moves to step 1
                  // and is handled there.
                  case 0:
                     if ( lch_ch == ' ' )
                     {
                        lni_p++;
                        continue;
                     }

                     lni_step = 1;
                     continue;
                  // Signs are accepted anywhere in the integer part, not only first, so "1-2" is
                  // kept as value "1-2".
                  case 1:
                     switch ( lch_ch )
                     {
                        case '+':
                        case '-':
                        case '0':
                        case '1':
                        case '2':
                        case '3':
                        case '4':
                        case '5':
                        case '6':
                        case '7':
                        case '8':
                        case '9':
                           ssb_val.Append( lch_ch );
                           break;
                        // Both '.' and ',' are written as ',', so the value always uses a comma as
                        // decimal separator whatever the input used.
                        case '.':
                        case ',':
                           ssb_val.Append( ',' );
                           lni_step = 2;
                           break;
                        // A space ends the number, and step 3 then skips the run of spaces before
                        // the unit.
                        case ' ':
                           lni_step = 3;
                           continue;
                        // The first character that is not part of a number starts the unit, so
                        // "10px" splits with no space between.
                        default:
                           lni_step = 4;
                           continue;
                     }

                     break;
                  // After the separator only digits are kept; a second '.' or ',' falls to the
                  // default case and starts the unit.
                  case 2:
                     switch ( lch_ch )
                     {
                        case '0':
                        case '1':
                        case '2':
                        case '3':
                        case '4':
                        case '5':
                        case '6':
                        case '7':
                        case '8':
                        case '9':
                           ssb_val.Append( lch_ch );
                           break;
                        case ' ':
                           lni_step = 3;
                           continue;
                        default:
                           lni_step = 4;
                           continue;
                     }

                     break;
                  // Skips the spaces between number and unit; any other character starts the unit.
                  case 3:
                     if ( lch_ch != ' ' )
                     {
                        lni_step = 4;
                        continue;
                     }

                     break;
                  // Collects the unit and stops at the first space after it, so trailing text such
                  // as "mm extra" is dropped and unit is "mm".
                  default:
                     if ( lch_ch == ' ' )
                     {
                        lbo_done = true;
                        continue;
                     }

                     snu_val.Append( lch_ch );
                     break;
               }

               lni_p++;
            }

            // The ref outputs are assigned only here, after the whole scan.
            value = ssb_val.ToString();
            unit = snu_val.ToString();
         }
         finally
         {
            // Each builder is passed to FreeObject and whatever it hands back through the ref is
            // stored in the local again.
            System.Object tmpObject;
            tmpObject = ssb_val;
            LorlaRel.RTL.__Global.FreeObject( ref tmpObject );
            ssb_val = (System.Text.StringBuilder)tmpObject;
            tmpObject = snu_val;
            LorlaRel.RTL.__Global.FreeObject( ref tmpObject );
            snu_val = (System.Text.StringBuilder)tmpObject;
         }
      }

      /// <summary>
      /// Chooses the text form in fixed precedence: a non-empty text argument is returned
      /// unchanged, then a field with a non-empty name gives a FIELD text, then the sentinel
      /// GIS_RENDER_SIZE gives RENDERER, and any other size gives a SIZE text. ParseSizeParam reads
      /// all of these forms back.
      /// </summary>
      internal static System.String FormatSizeParam( System.String text, System.Int32 size, DRAROVEL_ParamsField field )
      {
         HS nfo_params;
         System.String result;

         nfo_params = new HS();

         nfo_params._field = field;
         nfo_params._size = size;

         if ( !LorlaRel.RTL.__Global.IsStringEmpty( text ) )
         {
            result = text;
         }
         else
         if ( ( nfo_params._field != null ) && ( !LorlaRel.RTL.__Global.IsStringEmpty( nfo_params._field.Field ) ) )
         {
            // The part after "FIELD:" comes from jPj using the field and size stored in
            // nfo_params.
            result = ( "FIELD:" ) + jPj( ref nfo_params );
         }
         else
         if ( nfo_params._size == GIS_RENDER_SIZE )
         {
            result = GIS_PARAMTXT_TYPE_RENDERER;
         }
         else
         {
            result = ( "SIZE:" ) + OPi( ref nfo_params );
         }

         return result;
      }

      /// <summary>
      /// Reverses FormatSizeParam. Empty or "nil" text returns at once, leaving size unchanged and
      /// handing back the field that was passed in. Otherwise the text is split on ':' and the
      /// first token selects the branch through KPR, in the order SIZE, RENDERER, FIELD; any other
      /// token calls Abort. The finally block copies epm_params._field back to the caller on every
      /// path, including the early return and an exception.
      /// </summary>
      internal static void ParseSizeParam( DRAROVEL_ParamsAbstract parent, System.String text, ref System.Int32 size, ref DRAROVEL_ParamsField field )
      {
         rh epm_params;

         epm_params = new rh();

         epm_params._field = field;
         epm_params._parent = parent;
         try
         {
            if ( LorlaRel.RTL.__Global.IsStringEmpty( text ) || ( text == GIS_PARAM_NIL ) )
            {
               return;
            }

            {
               DRAROVEL_Tokenizer tkn_lst;
               System.Object tmpObject;

               tkn_lst = new DRAROVEL_Tokenizer();
               try
               {
                  // At most three tokens are used: the type, then up to two values. Missing tokens
                  // become empty strings, so "SIZE" alone yields sval1 = "".
                  tkn_lst.Execute( text, new System.Char[] { ':' } );

                  if ( tkn_lst.Result.Count > 0 )
                  {
                     epm_params.stype = tkn_lst.Result[ 0 ];
                  }
                  else
                  {
                     epm_params.stype = "";
                  }

                  if ( tkn_lst.Result.Count > 1 )
                  {
                     epm_params.sval1 = tkn_lst.Result[ 1 ];
                  }
                  else
                  {
                     epm_params.sval1 = "";
                  }

                  if ( tkn_lst.Result.Count > 2 )
                  {
                     epm_params.sval2 = tkn_lst.Result[ 2 ];
                  }
                  else
                  {
                     epm_params.sval2 = "";
                  }
               }
               finally
               {
                  tmpObject = tkn_lst;
                  LorlaRel.RTL.__Global.FreeObject( ref tmpObject );
                  tkn_lst = (DRAROVEL_Tokenizer)tmpObject;
               }

               // The tokenizer has already been released, so the branches work only on the strings
               // copied into epm_params.
               if ( KPR( ref epm_params, GIS_PARAMTXT_TYPE_SIZE ) )
               {
                  // A SIZE text takes its number from the first value. The field is then handed to
                  // FreeObject and the result stored back, so the caller receives that result
                  // through the finally block.
                  size = zPH( ref epm_params, epm_params.sval1 );

                  tmpObject = epm_params._field;
                  LorlaRel.RTL.__Global.FreeObject( ref tmpObject );
                  epm_params._field = (DRAROVEL_ParamsField)tmpObject;
               }
               else
               if ( KPR( ref epm_params, GIS_PARAMTXT_TYPE_RENDERER ) )
               {
                  // A RENDERER text stores the sentinel size and releases the field in the same
                  // way as the SIZE branch.
                  size = GIS_RENDER_SIZE;

                  tmpObject = epm_params._field;
                  LorlaRel.RTL.__Global.FreeObject( ref tmpObject );
                  epm_params._field = (DRAROVEL_ParamsField)tmpObject;
               }
               else
               if ( KPR( ref epm_params, GIS_PARAMTXT_TYPE_FIELD ) )
               {
                  // A FIELD text leaves size as it was; DPp receives the params, including the
                  // field, and whatever field it leaves is what the caller gets back.
                  DPp( ref epm_params );
               }
               else
               {
                  LorlaRel.RTL.__Global.Abort();
               }
            }
         }
         finally
         {
            // This runs on every exit, so the caller's field reference always reflects the field
            // after the branch, even when Abort was hit.
            field = epm_params._field;
         }
      }

      /// <summary>
      /// Parses a size text when the caller does not want a field: a local null field goes through
      /// ParseSizeParam, and whatever field the parse produced is handed to FreeObject before
      /// returning, so only size reaches the caller.
      /// </summary>
      internal static void ParseSizeParamNoField( DRAROVEL_ParamsAbstract parent, System.String text, ref System.Int32 size )
      {
         DRAROVEL_ParamsField field;

         field = null;
         try
         {
            ParseSizeParam( parent, text, ref size, ref field );
         }
         finally
         {
            System.Object tmpObject;
            tmpObject = field;
            LorlaRel.RTL.__Global.FreeObject( ref tmpObject );
            field = (DRAROVEL_ParamsField)tmpObject;
         }
      }

      /// <summary>
      /// Same precedence as FormatSizeParam for a floating-point size, but with no RENDERER case.
      /// The FIELD form also spells out the field name, so a field named W becomes "FIELD:W:"
      /// followed by the MPU result; otherwise "SIZE:" plus the aPA result.
      /// </summary>
      internal static System.String FormatSizeExParam( System.String text, System.Double size, DRAROVEL_ParamsField field )
      {
         ew ton_params;
         System.String result;

         ton_params = new ew();

         ton_params._field = field;
         ton_params._size = size;

         if ( !LorlaRel.RTL.__Global.IsStringEmpty( text ) )
         {
            result = text;
         }
         else
         if ( ( ton_params._field != null ) && ( !LorlaRel.RTL.__Global.IsStringEmpty( ton_params._field.Field ) ) )
         {
            result = ( "FIELD:" ) + ( ton_params._field.Field ) + ( ":" ) + MPU( ref ton_params );
         }
         else
         {
            result = ( "SIZE:" ) + aPA( ref ton_params );
         }

         return result;
      }

      /// <summary>
      /// Floating-point counterpart of ParseSizeParam with the same tokenizing, early return on
      /// empty or "nil" text, and field write-back in finally. It accepts only SIZE and FIELD;
      /// RENDERER and any other token call Abort.
      /// </summary>
      internal static void ParseSizeExParam( DRAROVEL_ParamsAbstract parent, System.String text, ref System.Double size, ref DRAROVEL_ParamsField field )
      {
         Tu epm_params;

         epm_params = new Tu();

         epm_params._field = field;
         epm_params._parent = parent;
         try
         {
            if ( LorlaRel.RTL.__Global.IsStringEmpty( text ) || ( text == GIS_PARAM_NIL ) )
            {
               return;
            }

            {
               DRAROVEL_Tokenizer tkn_lst;
               System.Object tmpObject;

               tkn_lst = new DRAROVEL_Tokenizer();
               try
               {
                  tkn_lst.Execute( text, new System.Char[] { ':' } );

                  if ( tkn_lst.Result.Count > 0 )
                  {
                     epm_params.stype = tkn_lst.Result[ 0 ];
                  }
                  else
                  {
                     epm_params.stype = "";
                  }

                  if ( tkn_lst.Result.Count > 1 )
                  {
                     epm_params.sval1 = tkn_lst.Result[ 1 ];
                  }
                  else
                  {
                     epm_params.sval1 = "";
                  }

                  if ( tkn_lst.Result.Count > 2 )
                  {
                     epm_params.sval2 = tkn_lst.Result[ 2 ];
                  }
                  else
                  {
                     epm_params.sval2 = "";
                  }
               }
               finally
               {
                  tmpObject = tkn_lst;
                  LorlaRel.RTL.__Global.FreeObject( ref tmpObject );
                  tkn_lst = (DRAROVEL_Tokenizer)tmpObject;
               }

               // SIZE sets size from the first value through xPn and releases the field; FIELD
               // passes the params to iPY and leaves size unchanged.
               if ( zPv( ref epm_params, GIS_PARAMTXT_TYPE_SIZE ) )
               {
                  size = xPn( ref epm_params, epm_params.sval1 );

                  tmpObject = epm_params._field;
                  LorlaRel.RTL.__Global.FreeObject( ref tmpObject );
                  epm_params._field = (DRAROVEL_ParamsField)tmpObject;
               }
               else
               if ( zPv( ref epm_params, GIS_PARAMTXT_TYPE_FIELD ) )
               {
                  iPY( ref epm_params );
               }
               else
               {
                  LorlaRel.RTL.__Global.Abort();
               }
            }
         }
         finally
         {
            field = epm_params._field;
         }
      }

      /// <summary>
      /// A non-empty text wins; else a named field gives "FIELD:&lt;name&gt;:" followed by the
      /// DotFloatToStr text of the field's Factor, a space and "rad"; else "ANGLE:" plus the APx
      /// result. Unlike the size formatters, only the angle is stored in npi_params, and the field
      /// is read directly.
      /// </summary>
      internal static System.String FormatRotationParam( System.Double angle, System.String text, DRAROVEL_ParamsField field )
      {
         wR npi_params;
         System.String result;

         npi_params = new wR();

         npi_params._value = angle;

         if ( !LorlaRel.RTL.__Global.IsStringEmpty( text ) )
         {
            result = text;
         }
         else
         if ( ( field != null ) && ( !LorlaRel.RTL.__Global.IsStringEmpty( field.Field ) ) )
         {
            result = ( "FIELD:" ) + ( field.Field ) + ( ":" ) + LorlaRel.RTL.__Global.DotFloatToStr( field.Factor ) + ( " " ) + ( GIS_PARAMTXT_ROTATION_RAD );
         }
         else
         {
            result = ( "ANGLE:" ) + APx( ref npi_params );
         }

         return result;
      }

      /// <summary>
      /// Reverses FormatRotationParam: ANGLE sets the angle, FIELD hands the params to QPB, and any
      /// other token calls Abort. Only the exact text "nil" returns early; empty or null text is
      /// not short-circuited here and goes to the tokenizer, unlike the size parsers. The finally
      /// block copies the resulting field back to the caller on every exit.
      /// </summary>
      internal static void ParseRotationParam( DRAROVEL_ParamsAbstract parent, System.String text, ref System.Double angle, ref DRAROVEL_ParamsField field )
      {
         OQ epm_params;

         epm_params = new OQ();

         epm_params._field = field;
         epm_params._parent = parent;
         try
         {
            if ( text == GIS_PARAM_NIL )
            {
               return;
            }

            {
               DRAROVEL_Tokenizer tkn_lst;
               System.Object tmpObject;

               tkn_lst = new DRAROVEL_Tokenizer();
               try
               {
                  tkn_lst.Execute( text, new System.Char[] { ':' } );

                  if ( tkn_lst.Result.Count > 0 )
                  {
                     epm_params.stype = tkn_lst.Result[ 0 ];
                  }
                  else
                  {
                     epm_params.stype = "";
                  }

                  if ( tkn_lst.Result.Count > 1 )
                  {
                     epm_params.sval1 = tkn_lst.Result[ 1 ];
                  }
                  else
                  {
                     epm_params.sval1 = "";
                  }

                  if ( tkn_lst.Result.Count > 2 )
                  {
                     epm_params.sval2 = tkn_lst.Result[ 2 ];
                  }
                  else
                  {
                     epm_params.sval2 = "";
                  }
               }
               finally
               {
                  tmpObject = tkn_lst;
                  LorlaRel.RTL.__Global.FreeObject( ref tmpObject );
                  tkn_lst = (DRAROVEL_Tokenizer)tmpObject;
               }

               if ( uPw( ref epm_params, GIS_PARAMTXT_TYPE_ANGLE ) )
               {
                  // Any exception from RPM or from releasing the field is swallowed. If RPM
                  // throws, angle is never assigned, so it and the field keep their earlier values
                  // and parsing ends normally.
                  try
                  {
                     angle = RPM( ref epm_params, epm_params.sval1 );

                     tmpObject = epm_params._field;
                     LorlaRel.RTL.__Global.FreeObject( ref tmpObject );
                     epm_params._field = (DRAROVEL_ParamsField)tmpObject;
                  }
                  catch ( System.Exception )
                  {
                  }
               }
               else
               if ( uPw( ref epm_params, GIS_PARAMTXT_TYPE_FIELD ) )
               {
                  QPB( ref epm_params );
               }
               else
               {
                  LorlaRel.RTL.__Global.Abort();
               }
            }
         }
         finally
         {
            field = epm_params._field;
         }
      }

      /// <summary>
      /// Parses a rotation text without keeping a field: ParseRotationParam fills a local field,
      /// which is then handed to FreeObject so only the angle comes back.
      /// </summary>
      internal static void ParseRotationParamNoField( DRAROVEL_ParamsAbstract parent, System.String text, ref System.Double angle )
      {
         DRAROVEL_ParamsField field;

         field = null;
         try
         {
            ParseRotationParam( parent, text, ref angle, ref field );
         }
         finally
         {
            System.Object tmpObject;
            tmpObject = field;
            LorlaRel.RTL.__Global.FreeObject( ref tmpObject );
            field = (DRAROVEL_ParamsField)tmpObject;
         }
      }

      /// <summary>
      /// True only for a shape with a named field whose value is neither empty nor null. Any
      /// exception while reading the value, including a shape that is not a DRAROVEL_Shape, yields
      /// false.
      /// </summary>
      internal static System.Boolean TryGetFieldValue( System.Object shape, DRAROVEL_ParamsField field, ref System.Object value )
      {
         System.Boolean result;

         result = false;
         if ( ( field != null ) && ( !LorlaRel.RTL.__Global.IsStringEmpty( field.Field ) ) && ( shape != null ) )
         {
            try
            {
               // value is written before the empty and null checks, so the caller's variable can
               // hold an empty or null value even when the method returns false.
               value = ( shape as DRAROVEL_Shape ).GetFieldEx( field.Field );
               if ( ( !LorlaRel.RTL.__Global.VarIsEmpty( value ) ) && ( !LorlaRel.RTL.__Global.VarIsNull( value ) ) )
               {
                  result = true;
               }
            }
            catch ( System.Exception )
            {
            }
         }

         return result;
      }

      /// <summary>
      /// Returns defaultValue only when the shape has no usable field value. When a value exists
      /// but cannot be converted, 0 is returned instead of the default.
      /// </summary>
      internal static System.Int32 FieldValueAsSize( System.Object shape, System.Int32 defaultValue, DRAROVEL_ParamsField field )
      {
         System.Object pb_val;
         System.Double value;
         System.Int32 result;

         pb_val = null;
         result = defaultValue;
         if ( TryGetFieldValue( shape, field, ref pb_val ) )
         {
            try
            {
               // The value is turned into text, parsed by DotStrToFloat and scaled by the field's
               // Factor; for example "12" with Factor 2 gives 24.
               value = LorlaRel.RTL.__Global.DotStrToFloat( LorlaRel.RTL.__Global.VarToString( pb_val ) ) * ( field.Factor );
               if ( field.Scalable )
               {
                  // For a Scalable field, 1000000000 is subtracted before rounding, so the 24
                  // above becomes -999999976.
                  value -= 1000000000;
               }

               // RoundS supplies the rounding, and the result is cast to int.
               result = (int)( LorlaRel.RTL.__Global.RoundS( value ) );
            }
            catch ( System.Exception )
            {
               result = 0;
            }
         }

         return result;
      }

      /// <summary>
      /// Same lookup and scaling as FieldValueAsSize, without the Scalable offset or rounding:
      /// defaultValue when there is no value, 0 when conversion throws, otherwise the parsed number
      /// times Factor.
      /// </summary>
      internal static System.Double FieldValueAsDouble( System.Object shape, System.Double defaultValue, DRAROVEL_ParamsField field )
      {
         System.Object pb_val;
         System.Double result;

         pb_val = null;
         result = defaultValue;
         if ( TryGetFieldValue( shape, field, ref pb_val ) )
         {
            try
            {
               result = LorlaRel.RTL.__Global.DotStrToFloat( LorlaRel.RTL.__Global.VarToString( pb_val ) ) * ( field.Factor );
            }
            catch ( System.Exception )
            {
               result = 0d;
            }
         }

         return result;
      }

      /// <summary>
      /// Identical in steps to FieldValueAsDouble; the value times Factor is returned with no unit
      /// conversion, so Factor alone decides the angle's scale.
      /// </summary>
      internal static System.Double FieldValueAsAngle( System.Object shape, System.Double defaultValue, DRAROVEL_ParamsField field )
      {
         System.Object pb_val;
         System.Double result;

         pb_val = null;
         result = defaultValue;
         if ( TryGetFieldValue( shape, field, ref pb_val ) )
         {
            try
            {
               result = LorlaRel.RTL.__Global.DotStrToFloat( LorlaRel.RTL.__Global.VarToString( pb_val ) ) * ( field.Factor );
            }
            catch ( System.Exception )
            {
               result = 0d;
            }
         }

         return result;
      }

      /// <summary>
      /// Decodes a field value into a color using the field's VNBM as the encoding name. Unlike the
      /// numeric readers, any conversion failure keeps defaultValue instead of a fixed fallback.
      /// </summary>
      internal static DRAROVEL_Color FieldValueAsColor( System.Object shape, DRAROVEL_Color defaultValue, DRAROVEL_ParamsField field )
      {
         System.Object pb_val;
         System.UInt32 lu_val;
         DRAROVEL_Color result;

         pb_val = null;
         result = defaultValue;
         if ( TryGetFieldValue( shape, field, ref pb_val ) )
         {
            try
            {
               // "CSS" is the only text form; the string goes straight to
               // DRAROVEL_Color.FromString.
               if ( ( field.VNBM ) == "CSS" )
               {
                  result = DRAROVEL_Color.FromString( LorlaRel.RTL.__Global.VarToString( pb_val ) );
               }
               else
               {
                  // Every other encoding reads the value as a 64-bit integer and casts it to 32
                  // bits before picking the channel order.
                  lu_val = (uint)( LorlaRel.RTL.__Global.StrToInt64( LorlaRel.RTL.__Global.VarToString( pb_val ) ) );
                  if ( ( field.VNBM ) == "ABGR" )
                  {
                     result = DRAROVEL_Color.FromABGR( lu_val );
                  }
                  else
                  if ( ( field.VNBM ) == GIS_PARAMTXT_TYPE_ARGB )
                  {
                     result = DRAROVEL_Color.FromARGB( lu_val );
                  }
                  else
                  if ( ( field.VNBM ) == "BGR" )
                  {
                     result = DRAROVEL_Color.FromBGR( lu_val );
                  }
                  else
                  if ( ( field.VNBM ) == GIS_COLORSPACE_RGB )
                  {
                     result = DRAROVEL_Color.FromRGB( lu_val );
                  }
                  else
                  {
                     // Any VNBM other than ABGR, ARGB, BGR or RGB, including an empty one, is
                     // decoded as BGR.
                     result = DRAROVEL_Color.FromBGR( lu_val );
                  }
               }
            }
            catch ( System.Exception )
            {
            }
         }

         return result;
      }

      /// <summary>
      /// Returns defaultValue when the shape has no usable value. Otherwise ParamPosition decodes
      /// the value with UpRight as its own fallback, and a failure also gives UpRight rather than
      /// defaultValue.
      /// </summary>
      internal static DRAROVEL_LabelPosition FieldValueAsPosition( System.Object shape, DRAROVEL_LabelPosition defaultValue, DRAROVEL_ParamsField field )
      {
         System.Object pb_val;
         DRAROVEL_LabelPosition result;

         pb_val = null;
         result = defaultValue;
         if ( TryGetFieldValue( shape, field, ref pb_val ) )
         {
            try
            {
               System.String str;
               // A non-string value becomes null through the as cast, so ParamPosition receives
               // null.
               str = pb_val as System.String;
               result = ParamPosition( str, DRAROVEL_LabelPosition.UpRight );
            }
            catch ( System.Exception )
            {
               result = DRAROVEL_LabelPosition.UpRight;
            }
         }

         return result;
      }

      /// <summary>
      /// Same pattern as FieldValueAsPosition: the caller's default applies only when no value
      /// exists, and ParamPen or the catch falls back to Solid otherwise.
      /// </summary>
      internal static DRAROVEL_PenStyle FieldValueAsPenStyle( System.Object shape, DRAROVEL_PenStyle defaultValue, DRAROVEL_ParamsField field )
      {
         System.Object pb_val;
         DRAROVEL_PenStyle result;

         pb_val = null;
         result = defaultValue;
         if ( TryGetFieldValue( shape, field, ref pb_val ) )
         {
            try
            {
               result = ParamPen( pb_val as System.String, DRAROVEL_PenStyle.Solid );
            }
            catch ( System.Exception )
            {
               result = DRAROVEL_PenStyle.Solid;
            }
         }

         return result;
      }

      /// <summary>
      /// Returns the next id from the shared counter in steps of 67: from a fresh counter the ids
      /// are 67, 134, 201 and so on. Once the counter passes 2147482647 it is reset to 1, so ids
      /// after the reset run 1, 68, 135 and no longer follow the earlier pattern.
      /// </summary>
      internal static System.Int32 NextUniqueId()
      {
         System.Int32 result;

         uniqueIdCounter += 67;
         if ( uniqueIdCounter > 2147482647 )
         {
            uniqueIdCounter = 1;
         }

         result = uniqueIdCounter;
         return result;
      }

      /// <summary>
      /// True when CompareText reports the two strings as equal, that is when it returns 0.
      /// </summary>
      internal static System.Boolean SameText( System.String first, System.String second )
      {
         System.Boolean result;

         result = ( LorlaRel.RTL.__Global.CompareText( first, second ) == 0 );
         return result;
      }

      /// <summary>
      /// Reads a zero-terminated UTF-8 byte string from unmanaged memory. A zero pointer or a first
      /// byte of 0 gives an empty string; otherwise the bytes before the terminator are counted,
      /// copied and decoded, and the terminator itself is not included.
      /// </summary>
      internal static System.String PtrToUtf8String( nint ptr )
      {
         System.String result;

         if ( ptr == System.IntPtr.Zero )
         {
            result = "";
         }
         else
         {
            System.Int32 size;
            System.Byte[] bytes;

            size = 0;
            // Scans one byte at a time until the first zero byte; size ends as the string's length
            // in bytes, not in characters.
            while ( System.Runtime.InteropServices.Marshal.ReadByte( (nint)( LorlaRel.RTL.__Global.Int( (System.Double)ptr ) + size ) ) != 0 )
            {
               size++;
            }

            if ( size == 0 )
            {
               result = "";
            }
            else
            {
               bytes = new System.Byte[ size ];
               System.Runtime.InteropServices.Marshal.Copy( ptr, bytes, 0, size );
               result = System.Text.Encoding.UTF8.GetString( bytes, 0, size );
               if ( result == null )
               {
                  result = "";
               }
            }
         }

         return result;
      }

      /// <summary>
      /// Returns the same string reference it was given.
      /// </summary>
      internal static System.String PassString( System.String text )
      {
         System.String result;

         result = text;
         return result;
      }

      /// <summary>
      /// Comparer that puts larger areas first: it returns 1 when first is smaller, so with areas 5
      /// and 10 the shape with area 10 sorts ahead. Area is called again for each comparison.
      /// </summary>
      internal static System.Int32 CompareShapesByAreaDesc( DRAROVEL_Shape first, DRAROVEL_Shape second )
      {
         System.Int32 result;

         if ( first.Area() < second.Area() )
         {
            result = 1;
         }
         else
         if ( first.Area() > second.Area() )
         {
            result = -1;
         }
         else
         {
            result = 0;
         }

         return result;
      }

      /// <summary>
      /// Copies count bytes from source at position into the start of target and advances position
      /// by count. target must already hold count bytes; Buffer.BlockCopy throws ArgumentException
      /// rather than growing it, and position is then left unchanged.
      /// </summary>
      internal static void ReadBytes( System.Byte[] source, ref System.Int32 position, ref System.Byte[] target, System.UInt32 count )
      {
         System.Int32 size;

         size = (int)( count );
         System.Buffer.BlockCopy( source, position, target, 0, size );
         position = position + (int)( count );
      }

      /// <summary>
      /// Copies the first count bytes of source into target at position and moves position past
      /// them; target must already be large enough, because nothing here grows it.
      /// </summary>
      internal static void WriteBytes( ref System.Byte[] target, ref System.Int32 position, System.Byte[] source, System.UInt32 count )
      {
         System.Int32 size;

         size = (int)( count );
         System.Buffer.BlockCopy( source, 0, target, position, size );
         position = position + (int)( count );
      }

      /// <summary>
      /// Like WriteBytes, but the copy starts at offset inside source instead of at 0.
      /// </summary>
      internal static void WriteBytesFrom( ref System.Byte[] target, ref System.Int32 position, System.Byte[] source, System.Int32 offset, System.UInt32 count )
      {
         System.Int32 size;

         size = (int)( count );
         System.Buffer.BlockCopy( source, offset, target, position, size );
         position = position + (int)( count );
      }

      /// <summary>
      /// Writes count zero bytes at position through WriteBytes. A count of 0 writes nothing and
      /// leaves position unchanged.
      /// </summary>
      internal static void WriteZeros( ref System.Byte[] target, ref System.Int32 position, System.UInt32 count )
      {
         System.Byte[] arr_buf32kb;
         System.Int32 i;
         System.Int32 nyi_val;

         arr_buf32kb = null;
         if ( count > 0 )
         {
            nyi_val = (int)( count );
            System.Array.Resize<System.Byte>( ref arr_buf32kb, nyi_val );
            nyi_val = (int)( count - 1 );
            i = 0;
            if ( i <= nyi_val )
            {
               nyi_val = nyi_val + 1;
               do
               {
                  arr_buf32kb[ i ] = 0;
                  i++;
               }
               while ( i != nyi_val );
            }

            // Position advances by count here, just as with any other write.
            WriteBytes( ref target, ref position, arr_buf32kb, count );
            arr_buf32kb = null;
         }
      }

      /// <summary>
      /// Same behavior as ReadBytes: count bytes from source at position into the start of target,
      /// then position moves forward by count.
      /// </summary>
      internal static void ReadBuffer( System.Byte[] source, ref System.Int32 position, ref System.Byte[] target, System.UInt32 count )
      {
         System.Int32 size;

         size = (int)( count );
         System.Buffer.BlockCopy( source, position, target, 0, size );
         position = position + (int)( count );
      }

      /// <summary>
      /// Same behavior as WriteBytes.
      /// </summary>
      internal static void WriteBuffer( ref System.Byte[] target, ref System.Int32 position, System.Byte[] source, System.UInt32 count )
      {
         System.Int32 size;

         size = (int)( count );
         System.Buffer.BlockCopy( source, 0, target, position, size );
         position = position + (int)( count );
      }

      /// <summary>
      /// Writes value as four bytes, least significant first, and advances position by 4;
      /// 0x01020304 is stored as 04 03 02 01.
      /// </summary>
      internal static void WriteUInt32( ref System.Byte[] target, ref System.Int32 position, System.UInt32 value )
      {
         System.Byte[] arr_tmp4;

         arr_tmp4 = null;
         System.Array.Resize<System.Byte>( ref arr_tmp4, 4 );
         arr_tmp4[ 0 ] = (byte)( value );
         arr_tmp4[ 1 ] = (byte)( value >> 8 );
         arr_tmp4[ 2 ] = (byte)( value >> 16 );
         arr_tmp4[ 3 ] = (byte)( value >> 24 );
         WriteBuffer( ref target, ref position, arr_tmp4, 4 );
      }

      /// <summary>
      /// Writes the eight bytes of BitConverter.GetBytes(value), which follow the machine's byte
      /// order, and advances position by 8.
      /// </summary>
      internal static void WriteDouble( ref System.Byte[] target, ref System.Int32 position, System.Double value )
      {
         System.Byte[] arr_tmp8;

         arr_tmp8 = null;
         System.Array.Resize<System.Byte>( ref arr_tmp8, 8 );
         arr_tmp8 = System.BitConverter.GetBytes( value );
         WriteBuffer( ref target, ref position, arr_tmp8, 8 );
      }

      /// <summary>
      /// Writes X and then Y, each as eight BitConverter bytes, so position advances by 16.
      /// </summary>
      internal static void WritePoint( ref System.Byte[] target, ref System.Int32 position, DRAROVEL_Point point )
      {
         System.Byte[] arr_tmp8;

         arr_tmp8 = null;
         System.Array.Resize<System.Byte>( ref arr_tmp8, 8 );
         arr_tmp8 = System.BitConverter.GetBytes( point.X );
         WriteBuffer( ref target, ref position, arr_tmp8, 8 );
         arr_tmp8 = System.BitConverter.GetBytes( point.Y );
         WriteBuffer( ref target, ref position, arr_tmp8, 8 );
      }

      /// <summary>
      /// Decides ring direction from the sign of the shoelace sum over consecutive point pairs of
      /// one part; a negative sum returns true. For the closed square (0,0),(0,1),(1,1),(1,0),(0,0)
      /// the terms are 0, -1, -1 and 0, so det is -2 and the part is reported clockwise. A part
      /// with fewer than two points gives 0 and false.
      /// </summary>
      internal static System.Boolean IsPartClockwise( DRAROVEL_Shape shape, System.Int32 part )
      {
         System.Int32 i;
         System.Int32 next;
         System.Int32 last;
         System.Double det;
         DRAROVEL_Point sp;
         DRAROVEL_Point ep;
         DRAROVEL_Point shift;
         System.Boolean result;

         det = 0d;

         shift = new DRAROVEL_Point();
         // Shifting every point by the shape's extent minimum keeps the products small; for a
         // closed ring the shoelace total does not change under such a shift.
         shift.X = -( shape.ProjectedExtent.XMin );
         shift.Y = -( shape.ProjectedExtent.YMin );

         result = false;
         // The pairs run from (0,1) to (n-2,n-1), and no pair from the last point back to the
         // first is added. The closing edge is therefore counted only when the part repeats its
         // first point at the end.
         last = shape.GetPartSize( part ) - 2;
         for ( i = 0; i <= last; i++ )
         {
            next = i + 1;
            sp = shape.GetPoint( part, i );
            sp.X += shift.X;
            sp.Y += shift.Y;
            ep = shape.GetPoint( part, next );
            ep.X += shift.X;
            ep.Y += shift.Y;
            det = det + ep.Y * sp.X - sp.Y * ep.X;
         }

         if ( det < 0d )
         {
            result = true;
         }

         return result;
      }

      /// <summary>
      /// Turns a circular arc through three points into a polyline. It starts with ptStart, adds
      /// points spaced by a fixed angle step around center, and ends with ptEnd, so both ends are
      /// exact. A negative radius returns just ptStart and ptMiddle.
      /// </summary>
      internal static DRAROVEL_Point3DList ArcPoints( DRAROVEL_Point3D ptStart, DRAROVEL_Point3D ptMiddle, DRAROVEL_Point3D ptEnd, DRAROVEL_Point3D center, System.Double radius, System.Int32 segments )
      {
         System.Double startAngle;
         System.Double middleAngle;
         System.Double endAngle;
         System.Double sweep;
         System.Double angle;
         System.Double step;
         System.Int32 count;
         System.Int32 i;
         System.Double fps_sint;
         System.Double fps_cost;
         DRAROVEL_Point3DList s_ararc;

         fps_sint = 0d;
         fps_cost = 0d;

         s_ararc = new DRAROVEL_Point3DList();

         if ( radius < 0d )
         {
            s_ararc.Add( ptStart );
            s_ararc.Add( ptMiddle );
            return s_ararc;
         }

         // Atan2 gives angles in the range -π to π; the branches below use the order of the three
         // angles to find the signed sweep.
         startAngle = System.Math.Atan2( ptStart.Y - center.Y, ptStart.X - center.X );
         middleAngle = System.Math.Atan2( ptMiddle.Y - center.Y, ptMiddle.X - center.X );
         endAngle = System.Math.Atan2( ptEnd.Y - center.Y, ptEnd.X - center.X );

         // Start and end closer than 1E-08 on both axes are treated as a full circle.
         if ( ( LorlaRel.RTL.__Global.Abs( ptStart.X - ptEnd.X ) < 1E-08 ) && ( LorlaRel.RTL.__Global.Abs( ptStart.Y - ptEnd.Y ) < 1E-08 ) )
         {
            sweep = TWOPI;
         }
         else
         if ( startAngle > middleAngle && middleAngle > endAngle )
         {
            // The three angles fall in decreasing order, so the arc runs clockwise without
            // crossing ±π and the sweep is negative.
            sweep = endAngle - startAngle;
         }
         else
         if ( startAngle < middleAngle && middleAngle < endAngle )
         {
            // The three angles fall in increasing order, so the sweep is positive without a wrap.
            sweep = endAngle - startAngle;
         }
         else
         if ( ( startAngle < middleAngle && startAngle > endAngle ) || ( middleAngle < endAngle && startAngle > endAngle ) )
         {
            // A counter-clockwise arc that crosses ±π; adding 2π corrects the sweep. Example:
            // start 3, middle -3, end -2.5 gives -2.5 - 3 + 2π ≈ 0.783.
            sweep = endAngle - startAngle + TWOPI;
         }
         else
         if ( ( startAngle > middleAngle && startAngle < endAngle ) || ( middleAngle > endAngle && startAngle < endAngle ) )
         {
            // A clockwise arc that crosses ±π, so 2π is subtracted to keep the sweep negative.
            sweep = endAngle - startAngle - TWOPI;
         }
         else
         {
            // Any other angle order gives no sweep; count then becomes -1, the loop does not run,
            // and only the two end points are returned.
            sweep = 0;
         }

         // The number of inner points is segments per quarter turn of sweep, minus one. With sweep
         // π/2 and 32 segments that is 32 - 1 = 31, so 33 points in total including both ends.
         count = (int)( LorlaRel.RTL.__Global.FloorS( LorlaRel.RTL.__Global.Abs( ( sweep * segments / HALFPI ) ) ) - 1 );
         // The step is a quarter turn divided by segments, with at least 4 as divisor; for 32
         // segments that is π/64, and it takes the sign of the sweep.
         step = HALFPI / LorlaRel.RTL.__Global.Max( 4, segments );
         if ( sweep < 0d )
         {
            step = step * ( -1 );
         }

         angle = startAngle;
         s_ararc.Add( ptStart );
         for ( i = 0; i < count; i++ )
         {
            angle = angle + step;
            // These adjustments change the angle by 2π, which leaves the sine and cosine below
            // unchanged.
            if ( ( step > 0d ) && ( angle > System.Math.PI ) )
            {
               angle = angle - TWOPI;
            }

            if ( ( step < 0d ) && ( angle < -System.Math.PI ) )
            {
               angle = angle - TWOPI;
            }

            // Each inner point is placed on the circle at the current angle, with 0 as its third
            // coordinate.
            LorlaRel.RTL.__Global.SinCos( angle, ref fps_sint, ref fps_cost );
            s_ararc.Add( GisPoint3D( center.X + ( radius * fps_cost ), center.Y + ( radius * fps_sint ), 0d ) );
         }

         s_ararc.Add( ptEnd );
         return s_ararc;
      }

      /// <summary>
      /// Densifies the arc through three points. When GisArcFrom3Points3D returns true, its center
      /// and radius feed ArcPoints with 32 segments per quarter turn; otherwise a straight
      /// two-point list from ptStart to ptEnd is returned.
      /// </summary>
      internal static DRAROVEL_Point3DList ArcFrom3Points( DRAROVEL_Point3D ptStart, DRAROVEL_Point3D ptMiddle, DRAROVEL_Point3D ptEnd )
      {
         DRAROVEL_Point3D amj_cent;
         System.Double amj_radius;
         System.Double amj_stAngle;
         System.Double amj_endAngle;
         DRAROVEL_Point3DList arc;

         amj_cent = new DRAROVEL_Point3D();
         amj_radius = 0d;
         amj_stAngle = 0d;
         amj_endAngle = 0d;
         if ( DRAROVEL_GeometryFactory.GisArcFrom3Points3D( ptStart, ptMiddle, ptEnd, ref amj_cent, ref amj_radius, ref amj_stAngle, ref amj_endAngle ) )
         {
            arc = ArcPoints( ptStart, ptMiddle, ptEnd, amj_cent, amj_radius, 32 );
         }
         else
         {
            arc = new DRAROVEL_Point3DList();
            arc.Add( ptStart );
            arc.Add( ptEnd );
         }

         return arc;
      }

      /// <summary>
      /// Returns start and end angles for the arc through three points, measured with the sign of
      /// Atan2 flipped. Middle and end are first raised by 2π until start ≤ middle ≤ end; if that
      /// span exceeds a full turn, the arc is instead taken in the other direction and end ends
      /// below start. Example: start 0, middle 1, end 0.5 first gives end 6.78, which exceeds 2π,
      /// so middle becomes -5.28 and end -5.78.
      /// </summary>
      internal static void ArcAngles( DRAROVEL_Point ptStart, DRAROVEL_Point ptMiddle, DRAROVEL_Point ptEnd, DRAROVEL_Point center, ref System.Double startAngle, ref System.Double endAngle )
      {
         System.Double angleStart;
         System.Double angleMiddle;
         System.Double angleEnd;

         angleStart = -( 1d ) * System.Math.Atan2( ptStart.Y - center.Y, ptStart.X - center.X );
         angleMiddle = -( 1d ) * System.Math.Atan2( ptMiddle.Y - center.Y, ptMiddle.X - center.X );
         angleEnd = -( 1d ) * System.Math.Atan2( ptEnd.Y - center.Y, ptEnd.X - center.X );

         // Both loops make the angles non-decreasing along the path start → middle → end.
         while ( angleMiddle < angleStart )
         {
            angleMiddle = angleMiddle + TWOPI;
         }

         while ( angleEnd < angleMiddle )
         {
            angleEnd = angleEnd + TWOPI;
         }

         // A span above 2π means the increasing order cannot hold within one turn, so both angles
         // are wound back below start instead.
         if ( angleEnd - angleStart > TWOPI )
         {
            while ( angleMiddle > angleStart )
            {
               angleMiddle = angleMiddle - TWOPI;
            }

            while ( angleEnd > angleMiddle )
            {
               angleEnd = angleEnd - TWOPI;
            }
         }

         startAngle = angleStart;
         endAngle = angleEnd;
      }

      /// <summary>
      /// Orders nodes by X ascending and breaks ties by Y ascending; it returns 0 only when both
      /// coordinates are equal.
      /// </summary>
      internal static System.Int32 CompareNodesByPosition( DRAROVEL_NetworkNode first, DRAROVEL_NetworkNode second )
      {
         System.Int32 result;

         if ( first.Pos.X < second.Pos.X )
         {
            result = -1;
         }
         else
         if ( first.Pos.X > second.Pos.X )
         {
            result = 1;
         }
         else
         if ( first.Pos.Y < second.Pos.Y )
         {
            result = -1;
         }
         else
         if ( first.Pos.Y > second.Pos.Y )
         {
            result = 1;
         }
         else
         {
            result = 0;
         }

         return result;
      }

      /// <summary>
      /// Fills a new RecordBounds with the four edges exactly as given; nothing is checked or
      /// reordered.
      /// </summary>
      internal static Internal.RecordBounds MakeBounds( System.Int32 left, System.Int32 top, System.Int32 right, System.Int32 bottom )
      {
         Internal.RecordBounds result;

         result = new Internal.RecordBounds();

         result.Left = left;
         result.Top = top;
         result.Right = right;
         result.Bottom = bottom;
         return result;
      }

      /// <summary>
      /// Maps true to Create and false to Read.
      /// </summary>
      internal static DRAROVEL_StreamMode StreamModeFor( System.Boolean create )
      {
         DRAROVEL_StreamMode result;

         if ( create )
         {
            result = DRAROVEL_StreamMode.Create;
         }
         else
         {
            result = DRAROVEL_StreamMode.Read;
         }

         return result;
      }

      /// <summary>
      /// Returns width times height of the bounds as Right - Left times Bottom - Top, so reversed
      /// edges on one axis give a negative area.
      /// </summary>
      internal static System.Double BoundsArea( Internal.RecordBounds bounds )
      {
         System.Int64 va_val;
         System.Int64 vc_val;
         System.Int64 vd_val;
         System.Int64 vb_val;
         System.Double result;

         // The edges are widened to 64 bits before subtracting and multiplying, so 0..100000 by
         // 0..100000 yields 10000000000 instead of overflowing 32-bit int arithmetic.
         va_val = (long)( bounds.Left );
         vc_val = (long)( bounds.Top );
         vd_val = (long)( bounds.Right );
         vb_val = (long)( bounds.Bottom );
         result = (double)( ( vd_val - va_val ) * ( vb_val - vc_val ) );
         return result;
      }

      internal static System.Double ReadDoubleBigEndian( System.Byte[] buffer, System.Int32 offset )
      {
         System.Byte[] val8;
         System.Double result;

         val8 = new System.Byte[ 8 ];
         val8[ 0 ] = buffer[ offset + 7 ];
         val8[ 1 ] = buffer[ offset + 6 ];
         val8[ 2 ] = buffer[ offset + 5 ];
         val8[ 3 ] = buffer[ offset + 4 ];
         val8[ 4 ] = buffer[ offset + 3 ];
         val8[ 5 ] = buffer[ offset + 2 ];
         val8[ 6 ] = buffer[ offset + 1 ];
         val8[ 7 ] = buffer[ offset + 0 ];
         result = System.BitConverter.ToDouble( val8, 0 );
         return result;
      }

      /// <summary>
      /// Reverses four bytes at offset before BitConverter.ToInt32; on a little-endian machine the
      /// bytes 00 00 01 02 read as 258.
      /// </summary>
      internal static System.Int32 ReadInt32BigEndian( System.Byte[] buffer, System.Int32 offset )
      {
         System.Byte[] val4;
         System.Int32 result;

         val4 = new System.Byte[ 4 ];
         val4[ 0 ] = buffer[ offset + 3 ];
         val4[ 1 ] = buffer[ offset + 2 ];
         val4[ 2 ] = buffer[ offset + 1 ];
         val4[ 3 ] = buffer[ offset + 0 ];
         result = System.BitConverter.ToInt32( val4, 0 );
         return result;
      }

      /// <summary>
      /// Unpacks a row of 1-bit or 4-bit pixels into one byte per pixel, in place. The buffer is
      /// first processed by xPs through nfo_row, then resized to width bytes and expanded from the
      /// last pixel backward. The finally block hands the possibly reallocated array back through
      /// buffer. Other bit depths are only resized.
      /// </summary>
      internal static void ExpandRowPixels( System.Int32 bufferSize, System.Int32 width, ref System.Byte[] buffer, System.Int32 bitsPerPixel )
      {
         __Global.b0 nfo_row;
         System.Int32 i;
         System.Int32 t;

         nfo_row = new __Global.b0();

         nfo_row.FBlockBufferSize = bufferSize;
         nfo_row.FBlockBuf = buffer;
         try
         {
            t = width - 1;

            xPs( ref nfo_row );

            // Resizing keeps the packed bytes at the front. Because the loops below write pixel i
            // at index i while reading from the lower index i>>1 or i>>3, walking downward never
            // overwrites a packed byte that is still to be read.
            System.Array.Resize<System.Byte>( ref nfo_row.FBlockBuf, width );

            if ( bitsPerPixel == 4 )
            {
               // Starts from the highest even index at or below t - 1; each pass writes two pixels
               // from one packed byte, high nibble to i + 1 and low nibble to i.
               i = ( t - 1 ) & ~1;
               while ( i >= 0 )
               {
                  // Each nibble is divided by 8, so 0–7 becomes 0 and 8–15 becomes 1; the packed
                  // byte 0xA3 yields 1 at i + 1 and 0 at i.
                  nfo_row.FBlockBuf[ i + 1 ] = (byte)( ( ( nfo_row.FBlockBuf[ i >> 1 ] >> 4 ) & 15 ) / 8 );
                  nfo_row.FBlockBuf[ i ] = (byte)( ( ( nfo_row.FBlockBuf[ i >> 1 ] ) & 15 ) / 8 );
                  i -= 2;
               }
            }
            else
            if ( bitsPerPixel == 1 )
            {
               i = t;
               while ( i >= 0 )
               {
                  // Pixel i is bit i & 7 of byte i >> 3, counted from the least significant bit,
                  // and is written out as 0 or 1.
                  if ( ( nfo_row.FBlockBuf[ i >> 3 ] & ( 1 << ( i & 7 ) ) ) > 0 )
                  {
                     nfo_row.FBlockBuf[ i ] = (byte)( 1 );
                  }
                  else
                  {
                     nfo_row.FBlockBuf[ i ] = (byte)( 0 );
                  }

                  i--;
               }
            }
         }
         finally
         {
            // Runs even if the unpacking throws, so the caller always gets the array nfo_row holds
            // at that point.
            buffer = nfo_row.FBlockBuf;
         }
      }

      internal static void DebugLog( System.String message )
      {
      }

      /// <summary>
      /// Sorts layers by scaleX, largest first: first is reported greater when its scaleX is
      /// smaller, and equal scales give 0. Both arguments are read through the as cast to
      /// Internal.iJG.
      /// </summary>
      internal static System.Int32 CompareLayersByScaleDesc( DRAROVEL_LayerAbstract first, DRAROVEL_LayerAbstract second )
      {
         Internal.iJG layerFirst;
         Internal.iJG layerSecond;
         System.Int32 result;

         layerFirst = first as Internal.iJG;
         layerSecond = second as Internal.iJG;

         if ( layerFirst.scaleX == layerSecond.scaleX )
         {
            result = 0;
         }
         else
         if ( layerFirst.scaleX < layerSecond.scaleX )
         {
            result = 1;
         }
         else
         {
            result = -1;
         }

         return result;
      }

      /// <summary>
      /// Same steps as PtrToUtf8String: a zero pointer or a zero first byte gives an empty string,
      /// and otherwise the UTF-8 bytes before the terminator are decoded.
      /// </summary>
      internal static System.String PtrToUtf8Text( nint ptr )
      {
         System.String result;

         if ( ptr == System.IntPtr.Zero )
         {
            result = "";
         }
         else
         {
            System.Int32 size;
            System.Byte[] bytes;

            size = 0;
            while ( System.Runtime.InteropServices.Marshal.ReadByte( (nint)( LorlaRel.RTL.__Global.Int( (System.Double)ptr ) + size ) ) != 0 )
            {
               size++;
            }

            if ( size == 0 )
            {
               result = "";
            }
            else
            {
               bytes = new System.Byte[ size ];
               System.Runtime.InteropServices.Marshal.Copy( ptr, bytes, 0, size );
               result = System.Text.Encoding.UTF8.GetString( bytes, 0, size );
               if ( result == null )
               {
                  result = "";
               }
            }
         }

         return result;
      }

      /// <summary>
      /// Intersects the line through ptA and ptB with a circle, keeps only crossings inside the
      /// segment, and returns their count with the points in ptFirst and ptSecond, rounded to whole
      /// pixels. Example: A(0,0), B(10,0), center (5,0), radius 3 gives qb = -10, qc = 16 and delta
      /// = 36, so x = 2 and 8. The points (2,0) and (8,0) have segment ratios 0.2 and 0.8, and the
      /// result is 2.
      /// </summary>
      internal static System.Int32 IntersectSegmentCircle( System.Drawing.Point ptA, System.Drawing.Point ptB, System.Drawing.Point center, System.Single radius, ref System.Drawing.Point ptFirst, ref System.Drawing.Point ptSecond )
      {
         System.Single slope;
         System.Single intercept;
         System.Single qa;
         System.Single qb;
         System.Single qc;
         System.Single delta;
         System.Single lenSqr;
         System.Single ratio;
         System.Single t;
         System.Int32 result;

         result = 0;
         // For a vertical segment x is fixed at ptA.X and the quadratic below is solved for y.
         if ( ( ptB.X - ptA.X ) == 0 )
         {
            qa = 1f;
            qb = (float)( -2 * center.Y );
            qc = (float)( LorlaRel.RTL.__Global.Sqr( (double)center.Y ) + LorlaRel.RTL.__Global.Sqr( (double)( ptA.X - center.X ) ) - LorlaRel.RTL.__Global.Sqr( radius ) );

            // delta == 0 is a tangent with one point and delta > 0 gives two; for a negative delta
            // both points are left unchanged and the count stays 0.
            delta = (float)( LorlaRel.RTL.__Global.Sqr( qb ) - ( 4 * qa * qc ) );
            if ( delta == 0f )
            {
               result = 1;
               ptFirst.X = ptA.X;
               ptFirst.Y = (int)( LorlaRel.RTL.__Global.RoundS( -qb / ( 2 * qa ) ) );
            }

            if ( delta > 0f )
            {
               result = 2;
               ptFirst.X = ptA.X;
               ptFirst.Y = (int)( LorlaRel.RTL.__Global.RoundS( ( -qb - LorlaRel.RTL.__Global.Sqrt( delta ) ) / ( 2 * qa ) ) );
               ptSecond.X = ptA.X;
               ptSecond.Y = (int)( LorlaRel.RTL.__Global.RoundS( ( -qb + LorlaRel.RTL.__Global.Sqrt( delta ) ) / ( 2 * qa ) ) );
            }
         }
         else
         {
            // For any other segment the line is y = slope·x + intercept, rebuilt in single
            // precision from the end points.
            slope = (float)( 1d * ( ptB.Y - ptA.Y ) / ( ptB.X - ptA.X ) );
            intercept = (float)( ptA.Y - slope * ptA.X );
            // Substituting the line into (x - cx)² + (y - cy)² = r² gives a quadratic in x with
            // these coefficients; its roots t are x values, and y follows from the line.
            qa = (float)( LorlaRel.RTL.__Global.Sqr( slope ) + 1 );
            qb = (float)( 2 * ( slope * intercept - center.X - slope * center.Y ) );
            qc = (float)( LorlaRel.RTL.__Global.Sqr( intercept ) - 2 * intercept * center.Y + LorlaRel.RTL.__Global.Sqr( (double)center.Y ) + LorlaRel.RTL.__Global.Sqr( (double)center.X ) - LorlaRel.RTL.__Global.Sqr( radius ) );

            delta = (float)( LorlaRel.RTL.__Global.Sqr( qb ) - ( 4 * qa * qc ) );
            if ( delta == 0f )
            {
               result = 1;

               t = (float)( -qb / ( 2 * qa ) );
               ptFirst.Y = (int)( LorlaRel.RTL.__Global.RoundS( slope * t + intercept ) );
               ptFirst.X = (int)( LorlaRel.RTL.__Global.RoundS( t ) );
            }
            else
            if ( delta > 0f )
            {
               result = 2;

               t = (float)( ( -qb - LorlaRel.RTL.__Global.Sqrt( delta ) ) / ( 2 * qa ) );
               ptFirst.Y = (int)( LorlaRel.RTL.__Global.RoundS( slope * t + intercept ) );
               ptFirst.X = (int)( LorlaRel.RTL.__Global.RoundS( t ) );
               t = (float)( ( -qb + LorlaRel.RTL.__Global.Sqrt( delta ) ) / ( 2 * qa ) );
               ptSecond.Y = (int)( LorlaRel.RTL.__Global.RoundS( slope * t + intercept ) );
               ptSecond.X = (int)( LorlaRel.RTL.__Global.RoundS( t ) );
            }
            else
            {
               // With no real root both outputs are set to the center and the count stays 0.
               ptFirst = center;
               ptSecond = center;
            }
         }

         // A count of 0 returns here, before the segment check.
         if ( result <= 0 )
         {
            return result;
         }

         // lenSqr is the squared length of AB. A zero-length segment skips the ratio tests and
         // yields 0.
         lenSqr = (float)( LorlaRel.RTL.__Global.Sqr( 1d * LorlaRel.RTL.__Global.Int( (double)( ptB.X - ptA.X ) ) ) + LorlaRel.RTL.__Global.Sqr( 1d * LorlaRel.RTL.__Global.Int( (double)( ptB.Y - ptA.Y ) ) ) );

         if ( lenSqr > 0f )
         {
            // The ratio equals the dot product of (P - A) and (B - A) divided by lenSqr: the
            // position of P along the segment, 0 at A and 1 at B. Values outside 0..1 lie beyond
            // the ends.
            ratio = (float)( 1d * ( LorlaRel.RTL.__Global.Int( (double)( ptA.Y - ptFirst.Y ) ) * LorlaRel.RTL.__Global.Int( (double)( ptA.Y - ptB.Y ) ) - LorlaRel.RTL.__Global.Int( (double)( ptA.X - ptFirst.X ) ) * LorlaRel.RTL.__Global.Int( (double)( ptB.X - ptA.X ) ) ) / lenSqr );
            // When the first point lies outside, the count is lowered, the second point moves into
            // ptFirst and is tested the same way.
            if ( ( ratio < 0f ) || ( ratio > 1f ) )
            {
               result--;
               ptFirst = ptSecond;
               ratio = (float)( 1d * ( LorlaRel.RTL.__Global.Int( (double)( ptA.Y - ptFirst.Y ) ) * LorlaRel.RTL.__Global.Int( (double)( ptA.Y - ptB.Y ) ) - LorlaRel.RTL.__Global.Int( (double)( ptA.X - ptFirst.X ) ) * LorlaRel.RTL.__Global.Int( (double)( ptB.X - ptA.X ) ) ) / lenSqr );
               if ( ( ratio < 0f ) || ( ratio > 1f ) )
               {
                  result--;
               }
            }

            // The second point is tested only when both are still counted, that is when the first
            // passed.
            if ( result == 2 )
            {
               ratio = (float)( 1d * ( LorlaRel.RTL.__Global.Int( (double)( ptA.Y - ptSecond.Y ) ) * LorlaRel.RTL.__Global.Int( (double)( ptA.Y - ptB.Y ) ) - LorlaRel.RTL.__Global.Int( (double)( ptA.X - ptSecond.X ) ) * LorlaRel.RTL.__Global.Int( (double)( ptB.X - ptA.X ) ) ) / lenSqr );
               if ( ( ratio < 0f ) || ( ratio > 1f ) )
               {
                  result--;
               }
            }
         }
         else
         {
            result = 0;
         }

         // Any first point that coincides with the center gives a result of 0, whatever the
         // earlier count was.
         if ( ( center.X == ptFirst.X ) && ( center.Y == ptFirst.Y ) )
         {
            result = 0;
         }

         return result;
      }

      /// <summary>
      /// Compares two objects by their Identifier text converted with StrToInt, ascending, so "9"
      /// sorts before "10", unlike a plain string comparison.
      /// </summary>
      internal static System.Int32 CompareByIdentifier( System.Object first, System.Object second )
      {
         System.Int32 result;

         // Both arguments are read through the as cast to Internal.ByX, and StrToInt may be called
         // on each identifier twice.
         if ( LorlaRel.RTL.__Global.StrToInt( ( first as Internal.ByX ).Identifier ) < LorlaRel.RTL.__Global.StrToInt( ( second as Internal.ByX ).Identifier ) )
         {
            result = -1;
         }
         else
         if ( LorlaRel.RTL.__Global.StrToInt( ( first as Internal.ByX ).Identifier ) > LorlaRel.RTL.__Global.StrToInt( ( second as Internal.ByX ).Identifier ) )
         {
            result = 1;
         }
         else
         {
            result = 0;
         }

         return result;
      }
   }
}
