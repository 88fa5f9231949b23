/*
 * Returns a section's default inspection, either for the section alone or for a given insertion
 * node.
 */
namespace ValvaRia.Measurement3D.Interfaces
{
    using ValvaRia.Measurement3D.Models;
    using System;

    /// <summary>
    /// Repository handling SectionInspection
    /// </summary>
    public interface IInspectionRepository
    {
        SectionInspection GetDefaultInspection(Guid sectionPK);
        SectionInspection GetDefaultInspection(Guid sectionPK, Guid insertionNodePK);
    }
}
