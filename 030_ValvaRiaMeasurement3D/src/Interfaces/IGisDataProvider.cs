/*
 * GIS queries that the merge strategies use: lateral offsets, section and parent directions at
 * nodes, a lateral's direction from its connection observation, a section starting point at a
 * given distance, and an inspection shape built from observations. Each Try method reports through
 * its bool result whether the out value was found.
 */
using System;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;

namespace ValvaRia.Measurement3D.Interfaces
{
	public interface IGisDataProvider
	{
		bool TryGetLateralOffset(Guid sectionPk, Guid nodePk, out double lateralOffset);

		Vector3D GetParentInspectionDirectionAtConnectorNode(Guid lateralPK);
		Vector3D GetParentSectionDirectionAtConnectorNode(Guid lateralPK);
		Vector3D GetSectionDirectionAtNode(Guid sectionPk, Guid? nodePk);
		bool IsLateralOnLateral(Guid lateralPk);

		bool TryGetLateralDirectionFromConnectionObservation(Guid lateralPk, out Vector3D lateralDirection);

		bool TryGetSectionStartingPoint(
			Guid sectionPk, Guid nodePk, bool measurementForward, double distance, out Point3D sectionStartingPoint);

		ILineShape GetInspectionShapeBasedOnObservations(Guid sectionPk, Point3D startingPoint, Vector3D startingDirection);
	}
}
