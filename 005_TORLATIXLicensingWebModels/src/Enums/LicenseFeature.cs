namespace TORLATIX.Licensing.WebModels.Enums
{
    /// <summary>
    /// Feature Ids are from LicenseService IdHelper.cs in order to be consistent.<br />
    /// Check LicenseService IdHelper.cs.
    /// </summary>
    public enum LicenseFeature
    {
        /// <summary>
        /// Obsolete.
        /// </summary>
        WEB_CLOUD_TRIAL = 7000, // WINCANWEB_TRIAL 
        /// <summary>
        /// Values must equal the LicenseService ids. Declaration order does not follow numeric
        /// order.
        /// </summary>
        WEB_CLOUD = 7001,
        CUSTOM_THEME = 7010,
        CUSTOM_URL = 7009,
        /// <summary>
        /// Represents the trial feature in VX.<br />
        /// This is in sync with the LicenseService Constant.<br />
        /// Formely Known as 'Is Trial Feature'.
        /// </summary>
        TRIAL_IN_VX = 7031, // formely known as 'Is trial license license'
        /// <summary>
        /// Members will be able to xslplannner fields sets, if this is true.
        /// </summary>
        META_DB_FILTER = 7013, // used to possible to load xsl plans
        /// <summary>
        /// Team will be created as 'Editor' at the beginning, at full user creation, at the sub-acount creation, etc
        /// </summary>
        EDIT_MODE = 7014, // set all team members to Editor // from 06.28.2017 it is used to allow write access 
        FLEX_PRO = 7028,
        /// <summary>
        /// Never used any features.
        /// </summary>
        ENTERPRISE = 7033, // just a flag but never used any features
        /// <summary>
        /// AI_ENGINE and VAPAR_AI_ENGINE share 7018, so converting either to a string or name
        /// yields the same member, and they cannot be told apart.
        /// </summary>
        VALVARIA_AI_ENGINE = 7017,
        AI_ENGINE = 7018,
        VAPAR_AI_ENGINE = 7018,
        /// <summary>
        /// Projets cannot be archived if this not available.
        /// </summary>
        ARCHIVE_MODE = 7011,
        SUB_ACCOUNT = 7012,
        INTERNAL_ONLY = 7015,
        SIMPLE_PROJECT_CREATION = 7016, // used to create simple project in VX for the customer, available only in the Custom Licenses
        FLEX_FOR_LANES_TEMPLATES = 7027,
        UPLOAD_TO_AI_LABELING_TOOL = 7029,
        CAN_HAVE_CODERS = 7030,
        SCANEX = 7035,
        INSPECTION_MARKING = 7036,
        EN13508_ENGLISH = 7037,
        /// <summary>
        /// The subscription and pack features occupy the 7050 to 7064 block. New ids must not
        /// collide with existing ones.
        /// </summary>
        STORAGE_PACK_500_GB_SUBSCRIPTION = 7050,
        FLEX_SUBSCRIPTION = 7052,
        FLEX_LITE_SUBSCRIPTION = 7051,
        AI_SCAN_100M = 7060,
        AI_SCAN_100FT = 7061,
        SCANEX_1000_CREDITS = 7062,
        WEB_CLOUD_TRIAL_50GB = 7064,
        SEWER_SENTIENCE = 7038,
        FLYABILITY_IMPORT = 7053,
        WEB_CITYWORKS = 7054,
        WEB_LUCITY = 7055,
        WEB_CARTEGRAPH = 7056,
        WEB_TYLER_TECH = 7057
    }
}
