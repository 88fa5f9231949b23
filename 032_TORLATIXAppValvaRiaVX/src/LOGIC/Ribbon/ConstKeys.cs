/*
 * String keys for ribbon tools and menu entries, grouped by feature: coordinates, 3D measurement,
 * backups, inclination, data views, calculations, data exchange, media renaming, work orders,
 * enterprise, macros and admin. They are const, so assemblies that use them compile the value in
 * and see a changed value only after they are rebuilt.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon
{
    public static class ConstKeys
    {
        /// <summary>
        /// The value does not repeat the constant name, so search for both when tracing this key.
        /// </summary>
        public const string TWOPOINTLASER = "MEASSUREMENT_2POINTLASER";
        /// <summary>
        /// This key and the coordinate keys below add an ADMIN_ prefix in the value that the
        /// constant name lacks.
        /// </summary>
        public const string COORDINATE_HANDLING = "ADMIN_COORDINATE_HANDLING";
        public const string ADMIN_3D_MEASUREMENT_TOOLS = "ADMIN_3D_MEASUREMENT_TOOLS";
        /// <summary>
        /// Coordinate keys, one per scope: all, section, node, sections with laterals, lateral and
        /// observations; RESET_NODE_COORDINATE resets rather than clears.
        /// </summary>
        public const string CLEAR_ALL_COORDINATE = "ADMIN_CLEAR_ALL_COORDINATE";
        public const string CLEAR_SECTION_COORDINATE = "ADMIN_CLEAR_SECTION_COORDINATE";
        public const string CLEAR_NODE_COORDINATE = "ADMIN_CLEAR_NODE_COORDINATE";
        public const string RESET_NODE_COORDINATE = "ADMIN_RESET_NODE_COORDINATE";
        public const string CLEAR_SECTIONS_LATERAL_COORDINATE = "ADMIN_CLEAR_SECTIONS_LATERAL_COORDINATE";
        public const string CLEAR_LATERAL_COORDINATE = "ADMIN_CLEAR_LATERAL_COORDINATE";
        public const string CLEAR_OBSERVATIONS_COORDINATE = "ADMIN_CLEAR_OBSERVATIONS_COORDINATE";
        /// <summary>
        /// Keys for updating 3D measurements and for updating node Z values from measurements.
        /// </summary>
        public const string UPDATE_3D_MEASUREMENT = "ADMIN_UPDATE_3D_MEASUREMENT";
        public const string ADMIN_UPDATE_Z_OF_NODES_BASED_ON_MEASUREMENT = "ADMIN_UPDATE_Z_OF_NODES_BASED_ON_MEASUREMENT";
        /// <summary>
        /// The value drops the MENU_ prefix that the constant name carries.
        /// </summary>
        public const string MENU_REPORT_DOCUMENT_BROWSER = "REPORT_DOCUMENT_BROWSER";
        /// <summary>
        /// Backup keys: a create parent and a restore parent, each with a file variant and a web
        /// variant.
        /// </summary>
        public const string MENU_BACKUP_CREATE = "MENU_BACKUP_CREATE";
        public const string MENU_BACKUP_CREATE_FILE = "MENU_BACKUP_CREATE_FILE";
        public const string MENU_BACKUP_CREATE_WEB = "MENU_BACKUP_CREATE_WEB";
        public const string MENU_BACKUP_RESTORE = "MENU_BACKUP_RESTORE";
        public const string MENU_BACKUP_RESTORE_FILE = "MENU_BACKUP_RESTORE_FILE";
        public const string MENU_BACKUP_RESTORE_WEB = "MENU_BACKUP_RESTORE_WEB";
        /// <summary>
        /// Project backup keys: the parent, an immediate backup, and a restore.
        /// </summary>
        public const string MENU_BACKUP_PROJECT = "MENU_BACKUP_PROJECT";
        public const string MENU_BACKUP_PROJECT_NOW = "MENU_BACKUP_PROJECT_NOW";
        public const string MENU_BACKUP_PROJECT_RESTORE = "MENU_BACKUP_PROJECT_RESTORE";
        /// <summary>
        /// Inclination keys: the measurement parent plus reprocess, data, data restore, ignore
        /// length and Excel export.
        /// </summary>
        public const string MEASUREMENT_INCLINATION = "MEASUREMENT_INCLINATION";
        public const string INCLINATION_REPROCESS = "INCLINATION_REPROCESS";
        public const string INCLINATION_DATA = "INCLINATION_DATA";
        public const string INCLINATION_DATA_RESTORE = "INCLINATION_DATA_RESTORE";
        public const string INCLINATION_IGNORE_LENGTH = "INCLINATION_IGNORE_LENGTH";
        public const string INCLINATION_EXPORT_TO_EXCEL = "INCLINATION_EXPORT_TO_EXCEL";
        public const string SUPPORT_TEAMVIEWER = "SUPPORT_TEAMVIEWER";
        /// <summary>
        /// Data view keys for simple grouping, the custom grouping form, custom grouping and
        /// group-by.
        /// </summary>
        public const string DATAVIEWS_SIMPLEGROUPING = "DATAVIEWS_SIMPLEGROUPING";
        public const string DATAVIEWS_CUSTOMGROUPINGFORM = "DATAVIEWS_CUSTOMGROUPINGFORM";
        public const string DATAVIEWS_CUSTOMGROUPING = "DATAVIEWS_CUSTOMGROUPING";
        public const string DATAVIEWS_GROUPBY = "DATAVIEWS_GROUPBY";
        /// <summary>
        /// Calculation keys for invert levels and for snapping pipes to nodes.
        /// </summary>
        public const string CALCULATE_INVERT_LEVELS = "CALCULATE_INVERT_LEVELS";
        public const string SNAP_PIPES_TO_NODES = "SNAP_PIPES_TO_NODES";
        /// <summary>
        /// Data exchange keys: three targets each have a parent key plus import and export keys,
        /// while the last target has only import and export keys.
        /// </summary>
        public const string DATAEXCHANGE_CARTEGRAPH = "DATAEXCHANGE_CARTEGRAPH";
        public const string DATAEXCHANGE_CARTEGRAPH_IMPORT = "DATAEXCHANGE_CARTEGRAPH_IMPORT";
        public const string DATAEXCHANGE_CARTEGRAPH_EXPORT = "DATAEXCHANGE_CARTEGRAPH_EXPORT";
        public const string DATAEXCHANGE_CITYWORKS = "DATAEXCHANGE_CITYWORKS";
        public const string DATAEXCHANGE_CITYWORKS_EXPORT = "DATAEXCHANGE_CITYWORKS_EXPORT";
        public const string DATAEXCHANGE_CITYWORKS_IMPORT = "DATAEXCHANGE_CITYWORKS_IMPORT";
        public const string DATAEXCHANGE_LUCITY = "DATAEXCHANGE_LUCITY";
        public const string DATAEXCHANGE_LUCITY_IMPORT = "DATAEXCHANGE_LUCITY_IMPORT";
        public const string DATAEXCHANGE_LUCITY_EXPORT = "DATAEXCHANGE_LUCITY_EXPORT";
        public const string DATAEXCHANGE_TYLER_IMPORT = "DATAEXCHANGE_TYLER_IMPORT";
        public const string DATAEXCHANGE_TYLER_EXPORT = "DATAEXCHANGE_TYLER_EXPORT";
        /// <summary>
        /// Media renaming keys: the parent, one key per scope (section, lateral, node, project),
        /// settings and simulation.
        /// </summary>
        public const string MEDIA_RENAMING = "MEDIA_RENAMING";
        public const string MEDIA_RENAMING_SECTION = "MEDIA_RENAMING_SECTION";
        public const string MEDIA_RENAMING_LATERAL = "MEDIA_RENAMING_LATERAL";
        public const string MEDIA_RENAMING_NODE = "MEDIA_RENAMING_NODE";
        public const string MEDIA_RENAMING_PROJECT = "MEDIA_RENAMING_PROJECT";
        public const string MEDIA_RENAMING_SETTINGS = "MEDIA_RENAMING_SETTINGS";
        public const string MEDIA_RENAMING_SIMULATION = "MEDIA_RENAMING_SIMULATION";
        public const string WORK_ORDER_PRINT_EXPORT_CATALOG = "WORK_ORDER_PRINT_EXPORT_CATALOG";
        /// <summary>
        /// Enterprise keys for view, sync, media upload and overview.
        /// </summary>
        public const string ENTERPRISE_VIEW = "ENTERPRISE_VIEW";
        public const string ENTERPRISE_SYNC = "ENTERPRISE_SYNC";
        public const string ENTERPRISE_UPLOADMEDIA = "ENTERPRISE_UPLOADMEDIA";
        public const string ENTERPRISE_OVERVIEW = "ENTERPRISE_OVERVIEW";
        /// <summary>
        /// Single keys for the macro list, main info and the admin tool.
        /// </summary>
        public const string MACROS_LIST = "MACROS_LIST";
        public const string MAIN_INFO = "MAIN_INFO";
        public const string ADMIN_TOOL = "ADMIN_TOOL";
    }
}
