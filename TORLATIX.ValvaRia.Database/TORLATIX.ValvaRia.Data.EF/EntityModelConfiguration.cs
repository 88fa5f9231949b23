using System.Data.Entity;
using Mono.Data.Sqlite;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// Code-based EF6 configuration of the project models: the SQLite provider services and the
    /// Mono.Data.Sqlite factory that the store models name, so no app.config entries are needed.
    /// </summary>
    public class EntityModelConfiguration : DbConfiguration
    {
        private static readonly object s_lock = new object();
        private static bool s_applied;

        public EntityModelConfiguration()
        {
            SetProviderFactory(MonoSqliteProviderServices.ProviderInvariantName, SqliteFactory.Instance);
            SetProviderServices(MonoSqliteProviderServices.ProviderInvariantName, MonoSqliteProviderServices.Instance);
        }

        /// <summary>
        /// Makes this configuration the application's EF configuration before the first context
        /// opens; later calls do nothing.
        /// </summary>
        public static void EnsureApplied()
        {
            lock (s_lock)
            {
                if (!s_applied)
                {
                    DbConfiguration.SetConfiguration(new EntityModelConfiguration());
                    s_applied = true;
                }
            }
        }
    }
}
