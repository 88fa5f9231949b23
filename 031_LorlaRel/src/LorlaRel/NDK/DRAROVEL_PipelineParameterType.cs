namespace LorlaRel.NDK
{
  /// <summary>
  ///   Type of the value of a pipeline operation's parameter.
  /// </summary>
  public enum DRAROVEL_PipelineParameterType
  {
    String,
    Int,
    Float,
    Boolean
  }
}
