using System.Collections.Generic;

namespace Internal
{
  /// <summary>
  ///   Value stack that formula functions take their arguments from; the last value pushed is
  ///   read first. A missing argument reads as NaN (no data).
  /// </summary>
  internal class FormulaValueStack : Stack<float>
  {
    /// <summary>
    ///   Takes the top value off the stack; NaN when the stack is empty.
    /// </summary>
    public float PopOrNaN()
    {
      return Count > 0 ? Pop() : float.NaN;
    }
  }
}
