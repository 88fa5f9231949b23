namespace Internal
{
    /// <summary>
    /// Arithmetic that the grid overlay (Ins) applies to each pair of source cells:
    /// addition, subtraction, multiplication, division, power.
    /// </summary>
    internal enum OLMOp
    {
        olmAdd,
        olmSubst,
        olmMultiply,
        olmDivide,
        olmPow
    }
}
