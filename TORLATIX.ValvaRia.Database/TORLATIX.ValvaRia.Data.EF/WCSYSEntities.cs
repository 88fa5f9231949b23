/*
 * Opens the system database as an ObjectContext on a caller-supplied EntityConnection bound to the
 * WCSYSEntities container, and exposes its PROJDIR set, which is created on first read and then
 * cached.
 */
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// Object context of the system database: the workstation's registered projects (PROJDIR).
    /// </summary>
    public partial class WCSYSEntities : ObjectContext
    {
        public const string ContainerName = "WCSYSEntities";

        public WCSYSEntities(EntityConnection connection)
            : base(connection, ContainerName)
        {
            // Navigation properties then load on first access while this context lives.
            ContextOptions.LazyLoadingEnabled = true;
        }

        public ObjectSet<PROJDIR> PROJDIR
        {
            get { return _PROJDIR ?? (_PROJDIR = CreateObjectSet<PROJDIR>("PROJDIR")); }
        }
        private ObjectSet<PROJDIR> _PROJDIR;
    }
}
