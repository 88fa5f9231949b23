/*
 * One IF, THEN or ELSE part of a rehab query, with its sequence number, display text, SQL fragment
 * and validation.
 */
using TORLATIX.App.ValvaRia.VX.UI.RehabQueryBulderItems;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog
{
    public interface IRehabQueryComponent
    {
        int SequenceNumber { get; }
        QueryComponentType QueryPartType { get; }
        string GetText();
        string GetSqlPart();
        RehabQueryValidationResult ValidateQuery();
    }
}
