/*
 * Bracket check outcome for rehab queries; Ok is the last value, not zero.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog
{
    internal enum EBracketResult
    {
        TooManyClosingBrackets,
        TooManyOpeningBrackets,
        InconsistentBrackets,
        Ok
    }
}
