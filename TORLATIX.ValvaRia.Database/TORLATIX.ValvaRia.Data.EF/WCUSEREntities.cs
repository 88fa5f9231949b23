using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// Object context of the user (project) database: one entity set a table of 009's WCUSER model.
    /// </summary>
    public partial class WCUSEREntities : ObjectContext
    {
        public const string ContainerName = "WCUSEREntities";

        public WCUSEREntities(EntityConnection connection)
            : base(connection, ContainerName)
        {
            ContextOptions.LazyLoadingEnabled = true;
        }
    }
}
