/*
 * Field kinds grouped under section and node levels. None is the zero default and Placeholder is
 * the last value.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    public enum FieldType
    {
        None,
        Section,
        SectionInspection,
        SectionObservation,
        SectionObservationMedia,
        SectionStatistic,
        Node,
        NodeInspection,
        NodeObservation,
        NodeStatistic,
        NodePart,
        NodeEntry,
        Placeholder
    }
}
