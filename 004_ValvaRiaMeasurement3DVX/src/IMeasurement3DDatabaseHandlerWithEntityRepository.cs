using System;
using TORLATIX.ValvaRia.Data.EF;

namespace ValvaRia.Measurement3D.VX
{
    /// <summary>
    /// The wizard's database handler with the reads the main program makes of the project's own
    /// entities (rows of the EF6 model, not the wizard's models).
    /// </summary>
    public interface IMeasurement3DDatabaseHandlerWithEntityRepository : IMeasurement3DDatabaseHandler
    {
        SECTION GetSectionEntity(Guid SectionPK);

        NODE GetNodeEntity(Guid nodePk);

        SECINSP GetInspection(Guid inspectionPK);

        SECOBS[] GetObservations(Guid sectionPK);

        SECMES GetLastForwardMeasurement(Guid inspectionPk);
    }
}
