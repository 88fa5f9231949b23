using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// Object context of the meta database (operators, equipment, participants, work groups, work processes…): one entity set a table of 009's WCMETA model.
    /// </summary>
    public partial class WCMETAEntities : ObjectContext
    {
        public const string ContainerName = "WCMETAEntities";

        public WCMETAEntities(EntityConnection connection)
            : base(connection, ContainerName)
        {
            ContextOptions.LazyLoadingEnabled = true;
        }
    }
}
