/*
 * Sets node Z values in bulk from lists of section and node keys, and can clear them.
 */
using System;
using System.Collections.Generic;

namespace ValvaRia.Measurement3D.Interfaces
{
	public interface IMeasurement3DDatabaseBulkHandler
	{
		void BulkSetNodeZValuesList(List<Guid> sectionPkList, List<Guid?> sectionNodeIds);

		void ClearNodeZValuesList();
	}
}
