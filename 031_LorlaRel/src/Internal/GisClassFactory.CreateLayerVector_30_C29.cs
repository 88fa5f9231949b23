/*
 * Static helpers that pass a ground type or a basement type to a vector section-parameters object
 * through its fset_GroundIfNotDefault and fset_BasementIfNotDefault setters.
 */
namespace Internal
{
  using LorlaRel.NDK;
  using LorlaRel.RTL;

    internal class SectionParamsHelper
    {
      public static void SetGround(
        DRAROVEL_ParamsSectionVector pvect ,
        DRAROVEL_3DGroundType gtype
       )
      {
        pvect.fset_GroundIfNotDefault( gtype ) ;
      }

      public static void SetBasement(
        DRAROVEL_ParamsSectionVector pvect ,
        DRAROVEL_3DBasementType gtype
       )
      {
        pvect.fset_BasementIfNotDefault( gtype ) ;
      }
    }
}
