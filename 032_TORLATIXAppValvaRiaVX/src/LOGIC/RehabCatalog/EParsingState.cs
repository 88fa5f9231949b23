/*
 * States of the rehab rule parser. In declaration order it searches, opens and reads the if, then
 * and else blocks, and ends at Complete.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog
{
    internal enum EParsingState
    {
        SearchingIfKeyword,
        OpeningIfBlock,
        ReadingIf,
        SearchingThenKeyword,
        OpeningThenBlock,
        ReadingThen,
        SearchingElseKeyword,
        OpeningElseBlock,
        ReadingElse,
        Complete
    }
}
