// Stand-in for the rehabilitation logic module: the rehabilitation queries stored for a rehabilitation catalog; none exist here.
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog
{
	public class RehabLogicQueriesProvider
	{
		public bool CheckExistenceOfCatalogPk(Guid catalogPk, string sewerType) => false;
	}
}
