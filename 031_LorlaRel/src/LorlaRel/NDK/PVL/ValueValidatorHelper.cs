/*
 * Provides static getter and setter pairs for the Precision, MinVal, MaxVal and Value members of
 * an IGIS_ValueValidator. Each method forwards straight to the validator's matching fget_ or fset_
 * method and adds no checks of its own.
 */
using LorlaRel.NDK;

namespace LorlaRel.NDK.PVL
{
    public class ValueValidatorHelper
    {

		#region Property int Precision
		/// <summary>
		/// Nothing here tests self, so passing null throws NullReferenceException at the call.
		/// </summary>
		public static int GetPrecision(   IGIS_ValueValidator self        ) => self.fget_Precision();
		#endregion



		#region Property void Precision
		public static void SetPrecision( IGIS_ValueValidator self , int value ) 
			=> self.fset_Precision( value );
		#endregion



		#region Property double MinVal
		public static double GetMinVal( IGIS_ValueValidator self ) => self.fget_MinVal();
		#endregion



		#region Property void MinVal
		/// <summary>
		/// Passes value through unchanged; this helper does not compare it with MaxVal or
		/// Precision.
		/// </summary>
		public static void       SetMinVal( 
			IGIS_ValueValidator   self 
			,   double 
			value 
			) => self.fset_MinVal( value );
		#endregion



		#region Property double MaxVal
		public static double       GetMaxVal( 
			IGIS_ValueValidator self 
			) => self.fget_MaxVal();
		#endregion



		#region Property void MaxVal
		public static void        SetMaxVal( 
			IGIS_ValueValidator   self 
			,   double 
			value 
			) => self.fset_MaxVal( value );
		#endregion



		#region Property double Value
		public static double        GetValue( 
			IGIS_ValueValidator self 
			) => self.fget_Value();
		#endregion



		#region Property void Value
		public static void        SetValue( 
			IGIS_ValueValidator   self 
			,   double 
			value 
			) => self.fset_Value( value );
		#endregion

    }
}
