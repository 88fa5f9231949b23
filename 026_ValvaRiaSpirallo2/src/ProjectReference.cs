/*
 * Groups the three database connections a project needs: the project data, the project metadata
 * and a global metadata store. Each one is fixed at construction and exposed read-only.
 * GetTestProject builds a ready-made instance that points at local SQLite files.
 */
using CalveFen.Api.FeatureInterfaces.Types;

namespace ValvaRia.Spirallo2
{
    public class ProjectReference
    {
        /// <summary>
        /// Leaves all three connections null, because the properties are get-only and only the
        /// other constructor assigns them.
        /// </summary>
        public ProjectReference() { }
        public ProjectReference(DataConnectionInfo projectDbConnectionInfo,
            DataConnectionInfo projectMetaDbConnectionInfo, 
            DataConnectionInfo globalMetaDbConnectionInfo)
        {
            ProjectDbConnectionInfo = projectDbConnectionInfo;
            ProjectMetaDbConnectionInfo = projectMetaDbConnectionInfo;
            GlobalMetaDbConnectionInfo = globalMetaDbConnectionInfo;
        }

        /// <summary>
        /// None of the three properties can be set after construction, so a reference cannot be
        /// changed to point elsewhere once created.
        /// </summary>
        public DataConnectionInfo ProjectDbConnectionInfo { get; }
        public DataConnectionInfo ProjectMetaDbConnectionInfo { get; }
        public DataConnectionInfo GlobalMetaDbConnectionInfo { get; }

        /// <summary>
        /// The project data and its metadata sit in one folder and differ only by file name, while
        /// the global metadata comes from a shared common data folder.
        /// </summary>
        public static ProjectReference GetTestProject()
        {
            var projectDataConnection = new DataConnectionInfo
            {
                DatabaseType = DatabaseType.SQLite,
                Datasource = @"C:\ValvaRia_Projects\#11557\2025_04_09_Spirallo\DB",
                DatabaseName = @"2025_04_09 - SP Spiralo.db3"
            };
            var projectMetaDataConnection = new DataConnectionInfo
            {
                DatabaseType = DatabaseType.SQLite,
                Datasource = @"C:\ValvaRia_Projects\#11557\2025_04_09_Spirallo\DB",
                DatabaseName = @"2025_04_09 - SP Spiralo_Meta.db3"
            };
            var globalMetaDataConnection = new DataConnectionInfo
            {
                DatabaseType = DatabaseType.SQLite,
                Datasource = @"C:\Users\Public\Documents\TORLATIX\Common\Data",
                DatabaseName = @"GlobalMeta.db3"
            };

            return new ProjectReference(projectDataConnection, projectMetaDataConnection, globalMetaDataConnection);
        }
    }
}
