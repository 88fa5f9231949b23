namespace LorlaRel.NDK
{
  /// <summary>
  ///   A parameter of a pipeline operation: its name and type, the allowed range (NaN for
  ///   none), whether it must be given, its default value, the predefined values offered
  ///   ("!A|B|C" for a list that allows only these) and the value given (empty when none).
  /// </summary>
  public class DRAROVEL_PipelineParameter
  {
    public string Name = "" ;
    public DRAROVEL_PipelineParameterType ParamType ;
    public double MinVal = double.NaN ;
    public double MaxVal = double.NaN ;
    public bool Required ;
    public string Default = "" ;
    public string Predefined = "" ;
    public string Value = "" ;
  }
}
