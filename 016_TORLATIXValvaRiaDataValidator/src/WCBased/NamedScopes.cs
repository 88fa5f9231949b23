namespace TORLATIX.ValvaRia.DataValidator.WCBased
{
    /// <summary>
    /// The data a scope reads: the inspections of sections, laterals and nodes (main scopes) and
    /// the rows below them (sub scopes).
    /// </summary>
    public enum NamedScopes
    {
        SectionInspections,
        LateralInspections,
        NodeInspections,
        SectionInspectionObservations,
        LateralInspectionObservations,
        NodeInspectionObservations,
        SectionInspectionObservationMedias,
        LateralInspectionObservationMedias,
        NodeInspectionObservationMedias,
        SectionJobPositions,
        LateralJobPositions,
        NodeJobPositions,
        NodeParts,
        NodeEntries,
    }
}
