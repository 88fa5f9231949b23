/*
 * Looks up a section either by an inspection key or by its own key; the second lookup accepts a
 * null Guid.
 */
namespace ValvaRia.Measurement3D
{
    using ValvaRia.Measurement3D.Models;
    using System;

    /// <summary>
    /// Repository handling sections
    /// </summary>
    public interface ISectionRepository
    {
        Section GetSectionByInspection(Guid inspectionPk);
        Section GetSectionById(Guid? sectionPk);
    }
}
