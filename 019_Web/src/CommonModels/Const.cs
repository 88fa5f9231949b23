/*
 * Holds the web application's shared constants: route templates for the HTTP API and for client
 * pages, cache key builders with their expiry times, header and authentication scheme names, claim
 * types, role lists, storage folder names, theme variable names and a few enums. Nearly every
 * member is a compile-time constant, so its text is copied into each place that uses it, and
 * nothing here keeps state between calls. The few methods only format strings. Some turn ids into
 * cache keys. Others build file URLs by replacing placeholder text inside a route constant,
 * URL-encoding a path and, for company files, handing the result to a signing function the caller
 * supplies.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace Web.CommonModels
{
    /// <summary>
    /// Nested static classes group the constants by area. Several nested names occur in more than
    /// one branch: ManholeReconstruction, ExternalApi, Cache, ApiMap and ApiStorage. Inside a
    /// branch an unqualified name resolves to the nearest one, so code outside should qualify fully
    /// to reach the intended class.
    /// </summary>
    public static class Const
    {
        /// <summary>
        /// Written in route-template syntax: a parameter named token with the guid constraint. A
        /// route built on it only matches when that segment parses as a Guid.
        /// </summary>
        public const string TOKEN_PLACEHOLDER = "{token:guid}";

        /// <summary>
        /// This is only the header name. HTTP treats header names without regard to case, so code
        /// comparing it against incoming headers should ignore case too.
        /// </summary>
        public const string CorrelationIdPropertyName = "X-Correlation-ID";
        /// <summary>
        /// nameof yields the identifier itself, so the value is the text HttpRequestUserAgent.
        /// Renaming the constant changes the key everywhere it is used.
        /// </summary>
        public const string HttpRequestUserAgent = nameof(HttpRequestUserAgent);

        #region Cache

        /// <summary>
        /// Builds the text keys for cached lookups and the absolute expiry times to use with them.
        /// The key format is the only link between a cache write and a later read, so changing a
        /// format leaves entries written under the old format unreachable until they expire.
        /// </summary>
        public static class Cache
        {
            /// <summary>
            /// Key: userHasAccessToProject_{webProjectId}__{userId}
            /// </summary>
            /// <param name="webProjectId"></param>
            /// <param name="userId"></param>
            /// <returns>userHasAccessToProject_{webProjectId}__{userId}</returns>
            public static string UserAccessToProject(Guid webProjectId, string userId)
                => $"userHasAccessToProject_{webProjectId}__{userId}";

            /// <summary>
            /// Key: isWebProjectId_{webProjectId}
            /// </summary>
            /// <param name="webProjectId"></param>
            /// <returns>isWebProjectId_{webProjectId}</returns>
            public static string IsWebProjectId(Guid webProjectId) => $"isWebProjectId_{webProjectId}";

            /// <summary>
            /// Key: webProjectId_{companyId}__{projectId}
            /// </summary>
            /// <param name="companyId"></param>
            /// <param name="projectId"></param>
            /// <returns>webProjectId_{companyId}__{projectId}</returns>
            public static string WebProjectId(Guid companyId, Guid projectId)
                => $"webProjectId_{companyId}__{projectId}";

            /// <summary>
            /// Each property is recomputed on every read and returns an absolute time counted from
            /// the current UTC clock. Read it when an entry is written rather than keeping the
            /// result in a field, or the expiry drifts toward the past.
            /// </summary>
            public static class Expiration
            {
                /// <summary>
                /// DateTime.UtcNow has Kind Utc, so the implicit conversion gives a DateTimeOffset
                /// with zero offset. A read at 09:00 UTC yields 17:00 UTC on the same day.
                /// </summary>
                public static DateTimeOffset UserAccessToProject => DateTime.UtcNow.AddHours(8);
                /// <summary>
                /// Seven days from the moment of reading. WebProjectId below uses the same span, so
                /// entries of both kinds written together also expire together.
                /// </summary>
                public static DateTimeOffset IsWebProjectId => DateTime.UtcNow.AddDays(7);
                public static DateTimeOffset WebProjectId => DateTime.UtcNow.AddDays(7);
            }
        }

        #endregion Cache

        #region Routes

        #region External clients

        /// <summary>
        /// Names used by the external API's authentication and rate limiting: request header names,
        /// scheme names, policy names and a cache key builder. Scheme and policy names are plain
        /// strings, so a handler registration and the code that selects it must use exactly the
        /// same text.
        /// </summary>
        public static class ExternalApi
        {
            public static class Auth
            {
                /// <summary>
                /// Only the header's name lives here; the key itself travels as the header value.
                /// X-User-Token below follows the same pattern.
                /// </summary>
                public const string IntegratorKeyHeader = "X-Integrator-Key";
                public const string UserTokenHeader = "X-User-Token";
                /// <summary>
                /// ASP.NET Core looks up an authentication scheme by this string. If a handler is
                /// registered under one name and requested under another, the scheme is reported as
                /// not found at request time.
                /// </summary>
                public const string DefaultAuthenticationSchemeName = "ExternalAPIAuthenticationScheme";
                public const string IntegratorKeyAuthenticationSchemeName = "IntegratorKeyAuthenticationScheme";
                public const string BelneroJwtAuthenticationSchemeName = "BelneroJwtAuthenticationScheme";
                /// <summary>
                /// Like the scheme names, a rate limiter policy is registered and selected by this
                /// exact text. The two policy constants differ in value, not only in constant name.
                /// </summary>
                public const string DefaultRateLimitPolicyName = "DefaultExternalApiRateLimitPolicy";
                public const string RateLimitPolicyName = "FixedRatePerHeaderToken";
                /// <summary>
                /// A prefix that ends in an underscore, meant to have a value appended. Its leading
                /// text keeps such keys apart from the ExternalApiPrincipal_ keys built by the
                /// method below, so both kinds can share one cache.
                /// </summary>
                public const string BelneroJwtTokenKeyPrefix = "BelneroJwt_";

                /// <summary>
                /// Four path prefixes, each beginning with a slash; the /external entries repeat
                /// the two plain ones under that segment. The readonly modifier only keeps the
                /// field pointing at one list object, and that object is shared by every user of
                /// the class.
                /// </summary>
                public static readonly List<string> SwaggerPathSegments =
                [
                    "/swagger",
                    "/openapi",
                    "/external/swagger",
                    "/external/openapi",
                ];

                /// <summary>
                /// Appends the token exactly as given, with no hashing or encoding. Distinct tokens
                /// therefore give distinct keys, and the key grows as long as the token.
                /// </summary>
                public static string TicketCacheKey(string userToken)
                {
                    return $"ExternalApiPrincipal_{userToken}";
                }
            }
        }
        #endregion

        /// <summary>
        /// Route templates in ASP.NET Core syntax, mostly relative so they can be combined with a
        /// controller or area prefix. {name} is a parameter, {name:guid} adds a type constraint,
        /// {name?} is optional, and {**name} is a catch-all that takes the rest of the path,
        /// slashes included. A few classes hold client-side hash routes, or placeholder text meant
        /// for string replacement, instead.
        /// </summary>
        public static class Route
        {
            public const string STATUS = "status";

            #region Home

            public static class Home
            {
                public const string PRIVACY_POLICY = "privacy-policy";
            }
            #endregion

            #region Demo pages

            public static class DemoPages
            {
                public const string DEMO = "demo";
            }
            #endregion

            #region Account

            /// <summary>
            /// Page routes whose parameters carry no constraints. Any single segment binds to
            /// companyId, userId or companyAdminAlias, and a slash inside a value would end the
            /// segment early.
            /// </summary>
            public static class Account
            {
                /// <summary>
                /// Unlike the guid-constrained Storage and Enterprise routes, companyId here
                /// accepts a non-Guid segment. The action receives that value as is.
                /// </summary>
                public const string DIRECT_ACCESS_AS_COMPANY = "directaccessascompany/{companyId}";
                public const string CONFIRMUSER = "confirmuser/{userId}";
                public const string CONFIRM_COMPANY = "confirmcompany/{companyId}/{companyAdminAlias}";
            }
            #endregion

            #region Api account

            /// <summary>
            /// Account endpoints under the Account/ prefix. Only IMPERSONATE takes a parameter.
            /// </summary>
            public static class ApiAccount
            {
                public const string IMPERSONATE = "Account/Impersonate/{companyId}";
                public const string LOGOUT = "Account/Logout";
                public const string USERINFO = "Account/UserInfo";
                public const string REGISTERCOMPANY = "Account/RegisterCompany";
                public const string RESETPASSWORD = "Account/ResetPassword";
                public const string CHANGE_PASSWORD = "Account/ChangePassword";
                public const string PRIVACY_POLICY_ACCEPT = "Account/PrivacyPolicyAccept";
            }
            #endregion
            #region Api Backups

            /// <summary>
            /// Backup routes. The two constants share no prefix beyond the backup stem.
            /// </summary>
            public static class ApiBackup
            {
                public const string BACKUPS = "backups";
                /// <summary>
                /// Written presigned_url with an underscore, while the Storage routes spell
                /// PreSigned in camel case. Routing ignores letter case but not underscores, so the
                /// two spellings never match each other.
                /// </summary>
                public const string BACKUP_PRESIGNED_URL = "backup/presigned_url";
            }
            #endregion
            #region Api AI
            /// <summary>
            /// Holds a single nested class; the AI routes themselves live in ApiAI.
            /// </summary>
            public static class AIModule
            {
                /// <summary>
                /// Every route here is built from AiPrefix, and all but two of them also go through
                /// CompanyProject. Changing either private constant therefore moves many routes at
                /// once.
                /// </summary>
                public static class ApiAI
                {
                    /// <summary>
                    /// Ends with a slash, so the pieces appended after it need none. It is private,
                    /// so only this class composes with it.
                    /// </summary>
                    private const string AiPrefix = "ai/";
                    /// <summary>
                    /// Plain concatenation, not interpolation, so the braces stay literal. The
                    /// result is ai/companies/{companyId}/projects/{projectId}/ with a trailing
                    /// slash.
                    /// </summary>
                    private const string CompanyProject = AiPrefix + "companies/{companyId}/projects/{projectId}/";

                    /// <summary>
                    /// In an interpolated constant only {CompanyProject} is a hole. The result is
                    /// ai/companies/{companyId}/projects/{projectId}/observations/media.
                    /// </summary>
                    public const string GetObservationsMedia =
                        $"{CompanyProject}observations/media";

                    public const string RunAiScanJob = $"{CompanyProject}runScanJob";

                    /// <summary>
                    /// Doubled braces are escapes in an interpolated string, so {{sectionId}}
                    /// becomes the route parameter {sectionId}. A single brace would instead be
                    /// read as a reference to a constant named sectionId.
                    /// </summary>
                    public const string LogAiImageEvaluation =
                        $"{CompanyProject}sections/{{sectionId}}/inspections/{{inspectionId}}/logAiImageEvaluated";

                    public const string GetProjectAiScanJobs = $"{CompanyProject}aiScanJobs";
                    /// <summary>
                    /// Differs from GetProjectAiScanJobs only in the last segment, scanJobs instead
                    /// of aiScanJobs.
                    /// </summary>
                    public const string GetProjectScanJobs = $"{CompanyProject}scanJobs";

                    /// <summary>
                    /// Expands to
                    /// ai/companies/{companyId}/projects/{projectId}/scanJob/{scanJobId}/completed.
                    /// The segment is singular scanJob here but plural in the list routes above.
                    /// </summary>
                    public const string NotifyAiScanJobCompleted =
                        $"{CompanyProject}scanJob/{{scanJobId}}/completed";

                    /// <summary>
                    /// Same shape as the completion route, ending in checkProgress instead of
                    /// completed.
                    /// </summary>
                    public const string CheckAiScanJobProgress =
                        $"{CompanyProject}scanJob/{{scanJobId}}/checkProgress";

                    /// <summary>
                    /// Not scoped to a project. It is built from AiPrefix alone, giving
                    /// ai/observationClasses/catalog/{catalogId}.
                    /// </summary>
                    public const string GetObservationClasses = AiPrefix + "observationClasses/catalog/{catalogId}";
                    public const string ClearProjectAiScanJobs = $"{CompanyProject}clearAiScanJobs";

                    /// <summary>
                    /// Four route parameters in total: companyId and projectId come from
                    /// CompanyProject, and observationId and scanJobId are added here.
                    /// </summary>
                    public const string GetPanoramoDataForAiEngine =
                        $"{CompanyProject}observationId/{{observationId}}/scanJob/{{scanJobId}}";

                    /// <summary>
                    /// Carries five route parameters. view is an unconstrained segment like the
                    /// rest, so any text binds to it.
                    /// </summary>
                    public const string SendInspectionToAI = 
                        $"{CompanyProject}sewerElementId/{{sewerElementId}}/inspectionId/{{inspectionId}}/view/{{view}}/sendInspectionToAI";

                    public const string CleanUpPolygonOrphansInternal = 
                        $"{CompanyProject}cleanUpPolygonOrphans";

                    /// <summary>
                    /// Reuses the scanJob/{scanJobId}/ layout of the completion and progress routes
                    /// with a different final segment.
                    /// </summary>
                    public const string ReaddAiScanJobResults = 
                        $"{CompanyProject}scanJob/{{scanJobId}}/readdAiScanJobResults";

                    /// <summary>
                    /// Uses the literal segment companies/current instead of a {companyId}
                    /// parameter, so this route carries no company id in the URL.
                    /// </summary>
                    public const string CompanyAIThresholdSettings = $"{AiPrefix}companies/current/aiThresholdSettings";
                }
            }
            #endregion

            #region Inspection marking

            /// <summary>
            /// Holds a single class of marking routes.
            /// </summary>
            public static class InspectionMarkingModule
            {
                public static class ApiInspectionMarking
                {
                    /// <summary>
                    /// Has no parameters. Neither this route nor MarkInspections carries a company
                    /// or project in the path.
                    /// </summary>
                    public const string GetInspections = "inspectionsMarking/inspections";
                    public const string MarkInspections = "inspectionsMarking/mark";
                    public const string CompareInspections =
                        "inspectionsMarking/companies/{companyId}/projects/{projectId}/compare";
                    /// <summary>
                    /// Differs from CompareInspections only in the final segment, compareai instead
                    /// of compare.
                    /// </summary>
                    public const string CompareInspectionsAI =
                        "inspectionsMarking/companies/{companyId}/projects/{projectId}/compareai";
                    /// <summary>
                    /// Five segments against seven in the compare routes above, so this template
                    /// and those can never match the same path.
                    /// </summary>
                    public const string CompareUKInspections = "inspectionsMarking/companies/compare/uk";
                }
            }
            #endregion

            #region Api Storage

            /// <summary>
            /// Storage routes under three scopes (project, company and user), plus email logos,
            /// system files and themes. It also holds helpers that turn PROJECT_FILE, COMPANY_FILE
            /// and the email logo templates into full URLs by replacing their placeholder text.
            /// </summary>
            public static class ApiStorage
            {
                /// <summary>
                /// The four multipart routes share Storage/Project/{projectId}/ and differ only in
                /// the last segment.
                /// </summary>
                public const string MULTIPART_INIT = "Storage/Project/{projectId}/MultipartInit";
                public const string MULTIPART_COMPLETE = "Storage/Project/{projectId}/MultipartComplete";
                public const string MULTIPART_ABORT = "Storage/Project/{projectId}/MultipartAbort";
                public const string MULTIPART_UPLOAD_FILE = "Storage/Project/{projectId}/MultipartUploadPreSignedUrl";

                public const string MULTIPART_UPLOAD_FILE_ALL_PARTS =
                    "Storage/Project/{projectId}/MultipartUploadAllPartsPreSignedUrls";

                /// <summary>
                /// The single and batch upload routes differ only in the final segment,
                /// PreSignedUpload versus PreSignedBatchUpload. The download pair below follows the
                /// same pattern.
                /// </summary>
                public const string PROJECT_FILE_PRE_SIGNED_UPLOAD = "Storage/Project/{projectId}/PreSignedUpload";

                public const string PROJECT_FILE_PRE_SIGNED_BATCH_UPLOAD =
                    "Storage/Project/{projectId}/PreSignedBatchUpload";

                public const string PROJECT_FILE_PRE_SIGNED_DOWNLOAD = "Storage/Project/{projectId}/PreSignedDownload";

                public const string PROJECT_FILE_PRE_SIGNED_BATCH_DOWNLOAD =
                    "Storage/Project/{projectId}/PreSignedBatchDownload";

                public const string PROJECT_FILE_PRE_SIGNED_HEAD = "Storage/Project/{projectId}/PreSignedHead";
                /// <summary>
                /// The {**prefix} catch-all takes every remaining segment, so a folder path like
                /// a/b/c binds as one value. Catch-all parameters are optional, so
                /// Storage/Project/{projectId}/Files with nothing after it also matches.
                /// </summary>
                public const string PROJECT_FILES = "Storage/Project/{projectId}/Files/{**prefix}";
                public const string PROJECT_FILES_DELETE = "Storage/Project/{projectId}/Delete";
                /// <summary>
                /// The parameter is named {webProjectId}, not {projectId}. GenerateProjectFileUrl
                /// replaces exactly this text, so renaming the parameter here without changing that
                /// call leaves literal braces in generated URLs.
                /// </summary>
                public const string PROJECT_FILE = "Storage/Project/{webProjectId}/File";
                public const string PROJECT_MEDIA_FILE = "Storage/Project/MediaFile";
                public const string PROJECT_OBSERVATION_PHOTO = "Storage/Project/ObservationPhoto";
                /// <summary>
                /// The three routes above it have no parameters, so the project must be identified
                /// by something other than the path.
                /// </summary>
                public const string PROJECT_MEDIA_BUCKET = "Storage/Project/MediaBucket";

                /// <summary>
                /// CleverScan/Video sits under Storage/Project with no project id in the path.
                /// </summary>
                public const string PROJECT_CLEVERSCAN_VIDEO = "Storage/Project/CleverScan/Video";

                public const string COMPANY_FILE_PRE_SIGNED_UPLOAD = "Storage/Company/PreSignedUpload";
                public const string COMPANY_FILE_PRE_SIGNED_DOWNLOAD = "Storage/Company/PreSignedDownload";
                /// <summary>
                /// A catch-all like PROJECT_FILES, but without a company id in the path.
                /// </summary>
                public const string COMPANY_FILES = "Storage/Company/Files/{**prefix}";
                public const string COMPANY_FILES_DELETE = "Storage/Company/Delete";
                /// <summary>
                /// The guid constraint is part of the text that GenerateCompanyFileUrl replaces, so
                /// the search string in that method must contain {companyId:guid} exactly as
                /// written here.
                /// </summary>
                public const string COMPANY_FILE = "Storage/Company/{companyId:guid}/File";
                /// <summary>
                /// COMPANY_FILE plus /share. None of the helper methods below builds this route.
                /// </summary>
                public const string COMPANY_FILE_SHARE = "Storage/Company/{companyId:guid}/File/share";


                public const string USER_FILE_PRE_SIGNED_UPLOAD = "Storage/User/PreSignedUpload";
                public const string USER_FILE_PRE_SIGNED_DOWNLOAD = "Storage/User/PreSignedDownload";
                /// <summary>
                /// Same catch-all form as COMPANY_FILES, scoped to the user instead of the company.
                /// </summary>
                public const string USER_FILES = "Storage/User/Files/{**prefix}";
                public const string USER_FILES_DELETE = "Storage/User/Delete";

                /// <summary>
                /// The timestamp segment has no constraint. The generator methods below fill it
                /// with Unix seconds.
                /// </summary>
                public const string EMAIL_FOOTER_COMPANY_LOGO = "Storage/Email/Logo/Footer/{companyId:guid}/{timestamp}";
                public const string EMAIL_HEADER_COMPANY_LOGO = "Storage/Email/Logo/Header/{companyId:guid}/{timestamp}";

                public const string CLEVERSCAN = "Storage/cleverScan";
                /// <summary>
                /// Sits under Storage/Project but, unlike most project storage routes, carries no
                /// {projectId}.
                /// </summary>
                public const string CLEVERSCAN_PRE_SIGNED = "Storage/Project/CleverScan/PreSigned";

                /// <summary>
                /// GenerateSystemFileUrl writes this same text inline instead of reading the
                /// constant, so a change here does not reach that method.
                /// </summary>
                public const string SYSTEM_FILE = "Storage/System/File";
                /// <summary>
                /// {companyId?} is optional and last, so storage/root-theme with no company id also
                /// matches.
                /// </summary>
                public const string THEME = "storage/root-theme/{companyId?}";
                /// <summary>
                /// Starts with api/ and stops where THEME's optional parameter begins. It contains
                /// no parameter of its own.
                /// </summary>
                public const string THEME_PREFIX = "api/storage/root-theme";

                /// <summary>
                /// Fills the webProjectId placeholder with the Guid's default hyphenated text and
                /// appends the path as an encoded query value. url must already end with a slash,
                /// because only api/ is appended. Example: url x/ and path Video/Sec/1.mp4 give
                /// x/api/Storage/Project/&lt;guid&gt;/File?path=Video%2FSec%2F1.mp4.
                /// </summary>
                public static string GenerateProjectFileUrl(string url, Guid webProjectId, string relativePath)
                {
                    // WebUtility.UrlEncode turns a space into + and a slash into %2F, so the whole
                    // relative path survives as a single query value.
                    var encodedPath = WebUtility.UrlEncode(relativePath);
                    return $"{url}api/{PROJECT_FILE.Replace("{webProjectId}", webProjectId.ToString())}?path={encodedPath}";
                }
                /// <summary>
                /// Same shape as GenerateProjectFileUrl without any placeholder. The route text is
                /// written inline and only the path is encoded; url again needs its trailing slash.
                /// </summary>
                public static string GenerateSystemFileUrl(string url, string path)
                {
                    var encodedPath = WebUtility.UrlEncode(path);
                    return $"{url}api/Storage/System/File?path={encodedPath}";
                }
                /// <summary>
                /// Produces a company file URL that expires in twelve hours and lets signUrlFunc
                /// produce the final string. The function receives the unsigned URL, the expiry as
                /// Unix seconds, and a list holding the company id, the path and the expiry.
                /// Whatever it returns is passed back unchanged.
                /// </summary>
                public static string GenerateCompanyFileUrl(string url, Guid companyId, string path, Func<string, long, List<KeyValuePair<string,object>>, string> signUrlFunc)
                {
                    // The expiry is always twelve hours after the current UTC time. A call at
                    // 08:00 UTC gives an expiry of 20:00 UTC the same day.
                    var expirationTime = DateTimeOffset.UtcNow.AddHours(12);
                    // Whole seconds since the Unix epoch, so any sub-second part is dropped before
                    // signing.
                    var expires = expirationTime.ToUnixTimeSeconds();
                    
                    // The path is encoded only inside the URL. The list below carries it as given,
                    // so the signer sees both forms: encoded in fileUrl and raw in urlParts.
                    var fileUrl = $"{url}api/{COMPANY_FILE.Replace("{companyId:guid}", companyId.ToString())}?path={WebUtility.UrlEncode(path)}";
                    // The order is companyId, path, expires. companyId is boxed as a Guid and
                    // expires as a long, not as strings, so how they turn into text is up to
                    // signUrlFunc.
                    var urlParts = new List<KeyValuePair<string, object>>
                    {
                        new("companyId", companyId),
                        new("path", path),
                        new("expires", expires),
                    };
                    // Invoke on a null delegate throws NullReferenceException, so callers must
                    // always pass a signer.
                    fileUrl = signUrlFunc.Invoke(fileUrl, expires, urlParts);
                    
                    return fileUrl;
                }
                /// <summary>
                /// Puts the current Unix second into the timestamp segment and the company Guid in
                /// place of {companyId:guid}. Two calls one second apart therefore produce
                /// different URLs for the same logo.
                /// </summary>
                public static string GenerateFullUrlForCompanyEmailFooterLogo(string url, Guid companyId) => 
                    $"{url}api/{EMAIL_FOOTER_COMPANY_LOGO.Replace("{companyId:guid}", companyId.ToString())
                        .Replace("{timestamp}", new DateTimeOffset((DateTime.UtcNow)).ToUnixTimeSeconds().ToString())}";
                /// <summary>
                /// Same construction as the footer variant, applied to the header template. Both
                /// read the clock on every call.
                /// </summary>
                public static string GenerateFullUrlForCompanyEmailHeaderLogo(string url, Guid companyId) => 
                    $"{url}api/{EMAIL_HEADER_COMPANY_LOGO.Replace("{companyId:guid}", companyId.ToString())
                        .Replace("{timestamp}", new DateTimeOffset((DateTime.UtcNow)).ToUnixTimeSeconds().ToString())}";
            }
            #endregion
            #region Api Browser Logs

            public static class ApiBrowserLogs
            {
                public const string Log = "log";
            }
            #endregion

            #region Api Cleverscan

            /// <summary>
            /// INFO and RULERS_CALIBRATION carry no company or project. The other four routes are
            /// scoped to a project under companies/{companyId}/projects/{projectId}/.
            /// </summary>
            public static class ApiCleverScan
            {
                public const string INFO = "cleverscan/info";
                public const string RULERS_CALIBRATION = "cleverscan/rulersCalibration";
                public const string SAVE_RULERS_CALIBRATION = "cleverscan/companies/{companyId}/projects/{projectId}/saveRulersCalibration";
                public const string GET_OBSERVATIONS = "cleverscan/companies/{companyId}/projects/{projectId}/observations";
                public const string SAVE_OBSERVATIONS = "cleverscan/companies/{companyId}/projects/{projectId}/saveObservations";
                public const string CLEVERSCAN_NODES = "cleverscan/companies/{companyId}/projects/{projectId}/nodes";
            }
            #endregion

            #region Api Coder Skills

            public static class ApiCoderSkills
            {
                /// <summary>
                /// userId has no constraint, so any single segment binds to it, not only a Guid.
                /// </summary>
                public const string SKILLS = "Users/{userId}/coderSkills";
            }
            #endregion

            #region Api Companies

            /// <summary>
            /// None of these routes takes a company id. They use the literal segment current or no
            /// company segment at all. The only parameters are path, templateId and userId.
            /// </summary>
            public static class ApiCompanies
            {
                public const string CURRENT = "Companies/current";
                public const string SMTP_SETTINGS = "Companies/smtpSettings";
                public const string CURRENT_EMAIL_FOOTER_LOGO = "Companies/current/emailFooterLogo";
                public const string CURRENT_EMAIL_HEADER_LOGO = "Companies/current/emailHeaderLogo";
                public const string CURRENT_DEFAULT_REPORTING_COVER_LOGO = "Companies/current/defaultReportingCoverLogo";
                public const string CURRENT_LOGO_NOT_LOGGED_USER = "Companies/current/logoNotLoggedUser";
                public const string CURRENT_BACKGROUND_IMAGE = "Companies/current/backgroundImage";
                public const string CURRENT_LOGO_LOGGED_USER = "Companies/current/logoLoggedUser";
                public const string CURRENT_LOGO_NO_PROJECT_DATA = "Companies/current/logoNoProjectData";
                /// <summary>
                /// {path?} is one optional segment. Unlike the Storage catch-alls, it cannot hold a
                /// nested path with slashes.
                /// </summary>
                public const string CURRENT_FILES = "Companies/current/Files/{path?}";
                public const string CURRENT_ADD_FILES = "Companies/current/Files/Add";
                public const string CURRENT_SETTING = "Companies/current/Settings";
                public const string CURRENT_BACK_PAGE_TEMPLATES = "Companies/current/backPageTemplates";
                /// <summary>
                /// CURRENT_BACK_PAGE_TEMPLATES plus one {templateId} segment.
                /// </summary>
                public const string CURRENT_BACK_PAGE_TEMPLATE = "Companies/current/backPageTemplates/{templateId}";
                public const string CURRENT_SSO_SETTINGS = "Companies/current/ssoSettings";
                public const string CURRENT_SSO_SETTINGS_ENABLED = "Companies/current/ssoSettings/enabled";
                public const string CURRENT_SSO_NAME_CHECK = "Companies/current/ssoNameCheck";
                public const string CURRENT_SSO_DOMAIN_CHECK = "Companies/current/ssoDomainCheck";
                public const string CURRENT_SEND_FEEDBACK = "Companies/current/sendFeedback";
                /// <summary>
                /// The signed-url routes sit under Companies/signed-url rather than
                /// Companies/current, although some of their constant names begin with CURRENT_.
                /// </summary>
                public const string CURRENT_SIGNED_URL_EMAIL_FOOTER_LOGO = "Companies/signed-url/emailFooterLogo";
                public const string CURRENT_SIGNED_URL_EMAIL_HEADER_LOGO = "Companies/signed-url/emailHeaderLogo";
                public const string CURRENT_SIGNED_URL_LOGO_LOGGED_USER = "Companies/signed-url/logoLoggedUser";
                public const string COMPANY_SIGNED_URL_COMPANY_DEFAULT_REPORTING_COVER_PHOTO = "Companies/signed-url/defaultCompanyReportingCoverPhoto";
                public const string COMPANY_SIGNED_URL_LOGO_CURRENT_USER = "Companies/signed-url/userLogo";
                /// <summary>
                /// COMPANY_SIGNED_URL_LOGO_CURRENT_USER plus a {userId} segment.
                /// </summary>
                public const string COMPANY_SIGNED_URL_LOGO_USER = "Companies/signed-url/userLogo/{userId}";
                public const string COPY_COMPANY_DEFAULT_REPORTING_COVER_PHOTO = "Companies/defaultCompanyReportingCoverPhoto/copyFromParticipant";
                /// <summary>
                /// A literal list segment with no current or company segment.
                /// </summary>
                public const string COMPANY_LIST = "Companies/list";
            }
            #endregion

            #region Api Company Groups

            public static class ApiCompanyGroups
            {
                public const string GROUPS = "Groups";
                /// <summary>
                /// The only route in this class ending with a slash. The routes below extend the
                /// same Groups/{groupId} stem.
                /// </summary>
                public const string GROUP = "Groups/{groupId}/";
                public const string GROUP_USERS = "Groups/{groupId}/Users";
                public const string GROUP_PROJECTS = "Groups/{groupId}/Projects";

                /// <summary>
                /// Three parameters. assignmentType is free text, so the route itself places no
                /// limit on its values.
                /// </summary>
                public const string GROUP_ASSIGN_USER =
                    "Groups/{groupId}/Users/{userId}/{assignmentType}";

                /// <summary>
                /// GROUP_PROJECTS plus one {projectId} segment.
                /// </summary>
                public const string GROUP_ASSIGN_PROJECT =
                    "Groups/{groupId}/Projects/{projectId}";
            }
            #endregion

            #region Api Drawing (Customization)

            public static class ApiDrawing
            {
                public const string CUSTOMIZATION = "drawing/customization";
            }
            #endregion

            #region Api Enterprise

            /// <summary>
            /// Mixes constrained and unconstrained ids. PROJECT and the companies/ routes use
            /// :guid, while IS_PROJECT_TRANSCODED, RUN_AI_SCAN_JOB, REGENERATE_SORT_ORDER and
            /// PROJECT_AI_SCAN_JOBS accept any segment.
            /// </summary>
            public static class ApiEnterprise
            {
                /// <summary>
                /// If webProjectId is not a Guid, this template does not match at all, so the
                /// request never reaches an action bound to this route.
                /// </summary>
                public const string PROJECT = "Enterprise/Project/{webProjectId:guid}";
                /// <summary>
                /// Restore is a literal segment placed before the id, so
                /// Enterprise/Project/Restore/{guid} is one segment longer than PROJECT and never
                /// confused with it.
                /// </summary>
                public const string PROJECT_RESTORE = "Enterprise/Project/Restore/{webProjectId:guid}";
                public const string PROJECT_COLUMNS = "Enterprise/ProjectColumns/{webProjectId:guid}";
                public const string ADD_PROJECT = "Enterprise/Project";
                public const string IS_PROJECT_TRANSCODED = "Enterprise/{companyId}/projects/{projectId}/Transcoded";
                public const string LEGACY_PROJECT_SEWERELEMENTS = "Enterprise/Projects/{companyId:guid}/SewerElements";
                public const string CHILD_PROJECTS = "Enterprise/Projects/{companyId:guid}/ChildProjects";
                /// <summary>
                /// With doubled braces, the $ prefix yields the same text as a plain literal with
                /// single braces:
                /// Enterprise/companies/{companyId:guid}/projects/{projectId:guid}/sections/{sectionId:guid}/score.
                /// </summary>
                public const string SECTION_SCORE_STATISTICS = $"Enterprise/companies/{{companyId:guid}}/projects/{{projectId:guid}}/sections/{{sectionId:guid}}/score";
                public const string NODE_SCORE_STATISTICS = $"Enterprise/companies/{{companyId:guid}}/projects/{{projectId:guid}}/nodes/{{nodeId:guid}}/score";
                public const string PUTUSERTOPROJECT = $"Enterprise/companies/{{companyId:guid}}/projects/{{projectId:guid}}/Users/{{userId}}";
                /// <summary>
                /// Carries three unconstrained parameters, including a userId placed after the
                /// project.
                /// </summary>
                public const string RUN_AI_SCAN_JOB =
                    "Enterprise/ai/companies/{companyId}/projects/{projectId}/Users/{userId}/runScanJob";
                public const string REGENERATE_SORT_ORDER = "Enterprise/{companyId}/projects/{projectId}/RegenerateSO";
                /// <summary>
                /// {projectLinkId?} is optional and last, so one template serves calls with and
                /// without a link id.
                /// </summary>
                public const string PROJECT_LINK = "Enterprise/companies/{companyId:guid}/projects/{projectId:guid}/projectLink/{projectLinkId?}";
                public const string FILTER_FIELDS = $"Enterprise/companies/{{companyId:guid}}/projects/{{projectId:guid}}/templates/{{templateId}}/filterFields/{{type}}";
                /// <summary>
                /// Ends with a slash. The interpolated form has no holes, so its value is the plain
                /// text with single braces.
                /// </summary>
                public const string PROJECT_HAS_ACTIVE_JOBS = $"Enterprise/companies/{{companyId:guid}}/projects/{{projectId:guid}}/activeJobs/";
                /// <summary>
                /// The project parameter is named masterProjectId, so code binding from this route
                /// must use that name, not projectId.
                /// </summary>
                public const string PROJECT_SEWERELEMENTS = $"Enterprise/companies/{{companyId:guid}}/projects/{{masterProjectId:guid}}/sewerElements";
                public const string BACKUP_PROJECT = "Enterprise/companies/{companyId:guid}/projects/{projectId:guid}/backup";
                /// <summary>
                /// Uses project in the singular, where the other Enterprise company routes use
                /// projects.
                /// </summary>
                public const string PROJECT_AI_SCAN_JOBS = "Enterprise/companies/{companyId}/project/{projectId}/aiScanJobs";
            }
            #endregion

            #region Api Export Config

            public static class ApiExportConfig
            {
                public const string ExportConfig = "config/{userId}";
            }
            #endregion

            #region Api Import Project

            public static class ApiImportProject
            {
                public const string CREATE_PROJECT = "import/project";
            }
            #endregion

            #region Api License

            /// <summary>
            /// License routes. The notification and delete routes take an unconstrained
            /// {companyId}, and COMPANY_ID_PLACHOLDER holds that exact text for callers who
            /// substitute it themselves.
            /// </summary>
            public static class ApiLicense
            {
                public const string LICENSE_CURRENT = "Licenses/current";
                public const string LICENSE_MANAGE = "Licenses/manage";
                /// <summary>
                /// {currency?} is optional and last, so Licenses/current/ToBuy alone also matches.
                /// </summary>
                public const string LICENSES_TO_BUY = "Licenses/current/ToBuy/{currency?}";
                /// <summary>
                /// licenseItemId is required and comes before the optional currency.
                /// </summary>
                public const string LICENSE_TO_BUY = "Licenses/current/ToBuy/{licenseItemId}/{currency?}";
                public const string LICENSE_CURRENT_UPGRADE = "Licenses/current/Upgrade";
                public const string LICENSE_CURRENT_CANCEL_SUBSCRIPTION = "Licenses/current/Cancel";
                public const string LICENSE_CURRENT_ORDERS = "Licenses/current/Orders";
                public const string LICENSE_CURRENT_BILLING_ADDRESS = "Licenses/current/BillingAddress";
                public const string LICENSE_CURRENCIES = "LicenseCurrencies";
                public const string SHOP_CURRENCIES = "ShopCurrencies";
                public const string LICENSE_DELETE = "Licenses/{companyId}/delete";
                public const string LICENSE_TRIAL_ABOUT_EXPIRE_NOTIFICATION = "Licenses/{companyId}/Notification/TrialExpire";
                /// <summary>
                /// LICENSE_TRIAL_ABOUT_EXPIRE_NOTIFICATION and the routes below follow the same
                /// Licenses/{companyId}/Notification/ layout, each with its own final segment.
                /// </summary>
                public const string LICENSE_LOW_SPACE_NOTIFICATION = "Licenses/{companyId}/Notification/LowSpace";

                public const string LICENSE_NONE_SUBSCRIPTION_EXPIRE_NOTIFICATION =
                    "Licenses/{companyId}/Notification/NoneSubscriptionExpire";

                public const string LICENSE_WILL_BE_DELETED_NOTIFICATION =
                    "Licenses/{companyId}/Notification/WillBeDeleted";

                public const string APPLY_VOUCHER = "Licenses/Voucher";
                public const string ACTIVATE_AI_TRIAL = "Licenses/AI/Trial";
                /// <summary>
                /// Matches the placeholder text in LICENSE_DELETE and the notification routes, so a
                /// caller can Replace it to build a concrete path. It is not a route on its own.
                /// </summary>
                public const string COMPANY_ID_PLACHOLDER = "{companyId}";
            }
            #endregion

            #region Api Map

            /// <summary>
            /// These four routes have no parameters. ProjectModule.ApiMap, by contrast, holds
            /// project-scoped map routes.
            /// </summary>
            public static class ApiMap
            {
                public const string WKT_STRING = "map/wktString";
                public const string REHABLEGEND = "map/rehablegend";
                public const string CUSTOMIZATION = "map/customization";
                public const string NODE_CLEVERSCANS = "map/node_cleverscans";
            }
            #endregion

            #region Api MergeProject

            /// <summary>
            /// Merge routes. All take an unconstrained company and project except MERGE_PROJECTS.
            /// </summary>
            public static class ApiMerger
            {
                public const string GET_PROJECT_DETAILS =
                    "merge/companies/{companyId}/projects/{projectId}/details";

                public const string MERGE_PROJECTS =
                    "merge/projects";

                /// <summary>
                /// Here ongoing comes before the company segment, while the other merge routes
                /// start with merge/companies.
                /// </summary>
                public const string MERGE_ONGOING =
                    "merge/ongoing/companies/{companyId}/projects/{projectId}";
                
                public const string SAVE_MERGE_CONFLICTS =
                    "merge/companies/{companyId}/projects/{projectId}/saveMergeConflicts";
            }
            #endregion

            #region Api MetaDatabase

            /// <summary>
            /// Mixes the prefixes Elastic/, map/ and meta/. META_MAP_CUSTOMIZATION shares map/ with
            /// Route.ApiMap.CUSTOMIZATION.
            /// </summary>
            public static class ApiMetaDatabase
            {
                public const string SUGGESTIONS = "Elastic/Suggestions";
                public const string AVAILABLE_KEYWORDS = "Elastic/Keywords";
                public const string GET_MAP_DATA = "Elastic/GetMapData";
                public const string META_MAP_CUSTOMIZATION = "map/meta_customization";

                public const string META_FILTER_PRESETS = "meta/filters";
                /// <summary>
                /// META_FILTER_PRESETS plus one {filterId} segment.
                /// </summary>
                public const string META_FILTER_PRESET_DELETE = "meta/filters/{filterId}";
            }

            #endregion

            #region Api Notifications

            public static class ApiNotifications
            {
                public const string GET_NOTIFICATIONS = "Notifications/Get";
                public const string GET_ALL_NOTIFICATIONS = "Notifications/GetAll";
                /// <summary>
                /// The only route here with a parameter. It is constrained to Guid, and the Delete
                /// verb appears as a path segment.
                /// </summary>
                public const string DELETE_NOTIFICATION = "Notifications/{id:guid}/Delete";
                public const string PUT_NOTIFICATION = "Notifications/Post";
            }
            #endregion

            #region Api payment

            /// <summary>
            /// Placeholders are declared first and spliced into the routes by constant
            /// interpolation, so they are also what a caller replaces when building a link. For
            /// example, INVOICE expands to payment/invoice/{orderId}.
            /// </summary>
            public static class ApiPayment
            {
                /// <summary>
                /// These braces are route-parameter text, not interpolation. INVOICE reaches them
                /// through the hole {ORDER_ID_PLACEHOLDER}.
                /// </summary>
                public const string ORDER_ID_PLACEHOLDER = "{orderId}";
                public const string PAYMENT_ID_PLACEHOLDER = "{paymentId}";
                public const string INVOICE = $"payment/invoice/{ORDER_ID_PLACEHOLDER}";
                /// <summary>
                /// SUCCESS and CANCEL share PAYMENT_ID_PLACEHOLDER and differ only in their middle
                /// segment.
                /// </summary>
                public const string SUCCESS = $"payment/success/{PAYMENT_ID_PLACEHOLDER}";
                public const string CANCEL = $"payment/cancel/{PAYMENT_ID_PLACEHOLDER}";
            }
            #endregion

            #region Api Payment Agreement

            /// <summary>
            /// Same pattern as ApiPayment with a single placeholder. SUCCESS becomes
            /// payment-agreement/success/{subscriptionId}.
            /// </summary>
            public static class PaymentAgreement
            {
                public const string SUBSCRIPTION_ID_PLACEHOLDER = "{subscriptionId}";
                public const string SUCCESS = $"payment-agreement/success/{SUBSCRIPTION_ID_PLACEHOLDER}";
                public const string CANCEL = $"payment-agreement/cancel/{SUBSCRIPTION_ID_PLACEHOLDER}";
            }
            #endregion

            #region Api Projects

            /// <summary>
            /// Project routes whose parameter is named either projectId or webProjectIdOrProjectId.
            /// The name bound by each route must match the parameter name of the method that
            /// handles it.
            /// </summary>
            public static class ApiProjects
            {
                public const string PROJECTS = "Projects";
                public const string PROJECTS_SEARCH = "Projects/Search";
                public const string PROJECT_SUB = "Projects/{projectId}/SubProjects";
                public const string PROJECTS_LOGS = "ProjectsLogs";
                /// <summary>
                /// The parameter has no constraint, so any single segment binds to
                /// webProjectIdOrProjectId. Telling an id of one kind from the other is left to the
                /// code that receives it.
                /// </summary>
                public const string PROJECT = "Projects/{webProjectIdOrProjectId}";
                public const string PROJECT_DOWNLOAD_INFO = "Projects/{projectId}/DownloadInfo";
                public const string PROJECT_DETAILS = "Projects/{projectId}/Details";
                public const string PROJECT_FILES_LEGACY = "Projects/{projectId}/Files";
                public const string PROJECT_FILES_STREAM = "Projects/{projectId}/FilesStream";
                public const string PROJECT_PICTURES = "Projects/{projectId}/Pictures";
                public const string PROJECT_SEWERELEMENT_PICTURES = "Projects/{projectId}/Inspections/{inspectionId}/Pictures";
                public const string PROJECT_SEWERELEMENT_OBSERVATIONS = "Projects/{projectId}/SewerElements/{elementId}/Observations";
                /// <summary>
                /// Uses webProjectIdOrProjectId like PROJECT, while the neighbouring inspection
                /// routes use projectId.
                /// </summary>
                public const string PROJECT_INSPECTION_OBSERVATIONS = "Projects/{webProjectIdOrProjectId}/Inspections/{inspectionId}/Observations";
                public const string PROJECT_INSPECTION = "Projects/{projectId}/Inspections/{inspectionId}";
                /// <summary>
                /// The parameter is named elementId here, where the routes around it use
                /// inspectionId.
                /// </summary>
                public const string PROJECT_INSPECTION_SECTIONLATERALNODE = "Projects/{projectId}/Inspections/{elementId}/SectionLateralNodeDetails";                
                public const string PROJECT_INSPECTION_JOBPOSITIONS = "Projects/{projectId}/Inspections/{inspectionId}/JobPositions";

                /// <summary>
                /// Ends with a slash, as does PROJECT_FILES_VX_STREAM. Most other routes in this
                /// class do not.
                /// </summary>
                public const string PROJECT_FILES_VX_LEGACY = "Projects/{projectId}/VxFiles/";
                public const string PROJECT_FILES_VX_STREAM = "Projects/{projectId}/VxFilesStream/";
                /// <summary>
                /// filter is required and currentPath optional, one segment each, so a nested
                /// current path containing slashes does not fit.
                /// </summary>
                public const string PROJECT_FILES_BY_FILTER = "Projects/{projectId}/FilesFilter/{filter}/{currentPath?}";
                public const string PROJECT_FILES_BY_FILTER_STREAM = "Projects/{projectId}/FilesFilterStream/{filter}/{currentPath?}";
                public const string PROJECT_ADD_FILES = "Projects/{projectId}/UploadFiles/Add";

                public const string PROJECT_DOWNLOADED_LOG = "Projects/{projectId}/LogDownloaded";

                public const string PROJECT_LAST_MODIFIED_DATE = "Projects/{projectId}/LastModifiedDate";

                /// <summary>
                /// Three unconstrained ids in a row. Their position in the path is the only thing
                /// that binds each value to its name.
                /// </summary>
                public const string LINK_TO_PROJECT_LOGS = "Projects/{companyId}/{projectId}/{webProjectId}/LinkToLogs";
                /// <summary>
                /// Both ids are constrained to Guid.
                /// </summary>
                public const string PROJECT_LINK_FOR_GUEST = "Projects/{projectId:guid}/links/{linkId:guid}";
                /// <summary>
                /// A catch-all, so the custom link text may itself contain slashes.
                /// </summary>
                public const string PROJECT_LINK_FOR_GUEST_CUSTOM = "Projects/links/{**projectUrl}";


                #region Legacy project
                /// <summary>
                /// The {**path} catch-all takes every remaining segment, so a nested folder path
                /// binds as one value.
                /// </summary>
                public const string LEGACY_PROJECT_FILES = "Projects/{projectId}/Files/{**path}";
                public const string LEGACY_PROJECT_PROJECTLINKS = "Projects/{projectId}/ProjectLinks";
                public const string LEGACY_PROJECT_PROJECTLINK = "Projects/{projectId}/ProjectLink/{projectLinkId}";
                public const string LEGACY_PROJECT_PROJECTLINKURL_AFTERUPLOADING = "Projects/{projectId}/ProjectLinkUrlAfterUploading";

                public const string PROJECT_SENDEMAIL = "Projects/{projectId}/SendEmail";

                public const string PROJECT_PROJECTHISTORY = "Projects/{projectId}/ProjectHistory";

                public const string PROJECT_IS_PROJECTLINK_UNIQUE = "Projects/{projectId}/IsProjectLinkUnique";

                public const string PROJECT_DOWNLOAD_LINK = "Projects/{projectId}/DownloadLink";

                public const string PROJECT_EXPORT_DOWNLOAD_LINK = "Projects/{projectId}/ExportDownloadLink";

                public const string PROJECT_UPLOAD_COMPANY_VALVARIA_SERVICE = "Projects/companywincanservice";

                public const string PROJECT_PREPARE_DB_FOR_DOWNLOAD = "Projects/{projectId}/PrepareDbForDownload";

                /// <summary>
                /// PROJECT_PREPARE_DB_FOR_DOWNLOAD plus /Progress.
                /// </summary>
                public const string PROJECT_PREPARE_DB_FOR_DOWNLOAD_PROGRESS =
                    "Projects/{projectId}/PrepareDbForDownload/Progress";

                public const string PROJECT_UPDATE_PROJECTION = "Projects/{projectId}/UpdateProjection";
                public const string PROJECT_UPDATE_JIRA_TASK_URL = "Projects/{projectId}/UpdateJiraTaskUrl";
                public const string PROJECT_DELETE_BACKUP = "Projects/{projectId}/DeleteBackup";
                public const string PROJECT_RESTORE_BACKUP = "Projects/{projectId}/RestoreBackup";
                public const string PROJECT_UPDATE_USED_SPACE = "Projects/{projectId}/UpdateUsedSpace";
                #endregion

                /// <summary>
                /// The Quickview routes share Projects/{projectId}/Quickview. surveyId adds a
                /// second parameter for the picture and video lists.
                /// </summary>
                public const string QUICKVIEW_PROJECT_PICTURES = "Projects/{projectId}/Quickview/{surveyId}/Pictures";
                public const string QUICKVIEW_PROJECT_VIDEOS = "Projects/{projectId}/Quickview/{surveyId}/Videos";
                public const string QUICKVIEW_PROJECT = "Projects/{projectId}/Quickview";
                public const string QUICKVIEW_PROJECT_SURVEYS = "Projects/{projectId}/Quickview/Surveys";
                public const string QUICKVIEW_PROJECT_MANHOLES = "Projects/{projectId}/Quickview/Manholes";
                
                public const string QUICKVIEW_PROJECT_GET_ALL_MEDIA =  "Projects/{projectId}/Quickview/Media/Download";
                /// <summary>
                /// fileName is a single segment, so a file name containing a slash cannot be
                /// addressed through this route.
                /// </summary>
                public const string QUICKVIEW_PROJECT_GET_MEDIA_ITEM =  "Projects/{projectId}/Quickview/Media/{fileName}/Download";
                
                public const string SIMPLE_PROJECT_PICTURES = "Projects/{projectId}/Simple/Pictures";
                public const string SIMPLE_PROJECT_VIDEOS = "Projects/{projectId}/Simple/Videos";

                #region Sync service

                /// <summary>
                /// Has no project id, so the route addresses all projects at once.
                /// </summary>
                public const string SYNC_METADATA_OF_ALL_PROJECTS = "Projects/SyncMetadata";

                #endregion
            }
            #endregion

            #region Api SubAccount

            /// <summary>
            /// CREATE, SAVE and SUB_ACCOUNTS take no id. The rest address a sub-account through an
            /// unconstrained {companyId}.
            /// </summary>
            public static class ApiSubAccount
            {
                public const string CREATE = "subaccount/create";
                public const string SAVE = "subaccount/save";
                public const string SUB_ACCOUNTS = "subaccounts";
                public const string DISCONNECT = "subaccount/{companyId}/disconnect";
                /// <summary>
                /// Two unconstrained parameters: companyId, then userId.
                /// </summary>
                public const string ASSIGN_USER = "subaccount/{companyId}/user/{userId}";
                public const string USERS = "subaccount/{companyId}/users";
                public const string ENTER = "subaccount/{companyId}/enter";
                public const string UPDATE_ALLOW_BRANDING = "subaccount/{companyId}/allowbranding";
            }
            #endregion

            #region Api Support

            public static class ApiSupport
            {
                public const string StartAccessSession = "accessSession/start";
                public const string CloseAccessSession = "accessSession/close";
            }
            #endregion

            #region Api System

            public static class ApiSystem
            {
                public const string SYSTEM_SIGNED_URL = "System/signed-url";
            }
            #endregion

            #region Api System Installation

            public static class ApiSystemInstallation
            {
                public const string CHECK = "system-installation/check";
                public const string INSTALL = "system-installation/install";
            }
            #endregion

            #region Api System Settings

            public static class ApiSystemSettings
            {
                public const string USER_AGENT_RESTRICTIONS = "System/Restrictions";
                /// <summary>
                /// {id} has no constraint, and the Delete action is written as a path segment after
                /// it.
                /// </summary>
                public const string REMOVE_USER_AGENT_RESTRICTION = "System/Restrictions/{id}/Delete";
            }
            #endregion

            #region Api Theme

            /// <summary>
            /// theme/reset is a static route one segment longer than THEME.
            /// </summary>
            public static class ApiTheme
            {
                public const string THEME = "theme";
                public const string THEME_RESET = "theme/reset";
            }
            #endregion

            #region Api Token

            public static class ApiToken
            {
                public const string InitSession = "token/init";
            }
            #endregion

            #region Api Upload Project

            /// <summary>
            /// The status routes address a project by an unconstrained {projectId}.
            /// PRESIGNED_CREDENTIALS_DOWNLOAD lives under DownloadProject/ even though it is kept
            /// in this class.
            /// </summary>
            public static class ApiUploadProject
            {
                public const string INIT_UPLOAD = "UploadProject/Init";
                public const string FILES_UPLOADED = "UploadProject/Uploaded";
                public const string CANCEL_UPLOAD = "UploadProject/Cancel";
                public const string WEBPROJECT_STATUS = "UploadProject/{projectId}/Status";
                public const string WEBPROJECT_STATUS_FAIL = "UploadProject/{projectId}/Fail";
                /// <summary>
                /// WEBPROJECT_STATUS_FAIL and this route differ only in the Set prefix on the last
                /// segment.
                /// </summary>
                public const string WEBPROJECT_SET_STATUS_FAIL = "UploadProject/{projectId}/SetFail";
                public const string WEBPROJECT_STATUSES = "UploadProject/Statuses";
                public const string PRESIGNED_CREDENTIALS = "UploadProject/PresignedCredentials";
                public const string PRESIGNED_CREDENTIALS_DOWNLOAD = "DownloadProject/PresignedCredentials";
                public const string PROJECT_SIGNED_URL = "UploadProject/signed-url";
                /// <summary>
                /// PROJECT_SIGNED_URL plus one literal segment. The document variant below has the
                /// same shape.
                /// </summary>
                public const string PROJECT_SIGNED_URL_IMAGE = "UploadProject/signed-url/image";
                public const string PROJECT_SIGNED_URL_DOCUMENT = "UploadProject/signed-url/document";
            }
            #endregion
            #region Api User Project

            /// <summary>
            /// UNASSIGN_UPLOADERS takes webProjectId in the first parameter position, where the
            /// other two routes take userId.
            /// </summary>
            public static class ApiUserProject
            {
                public const string USER_PROJECTS = "UserProject/{userId}/Projects";
                public const string USER_PROJECT = "UserProject/{userId}/Projects/{projectId}";
                public const string UNASSIGN_UPLOADERS = "UserProject/{webProjectId}/UnassignUploaders";
            }
            #endregion
            #region Api UserSetting

            public static class ApiUserSetting
            {
                public const string SETTING = "UserSettings";
                public const string NOTIFICATIONS_SETTINGS = "UserNotificationsSettings";
                public const string SETTING_MODEL = "UserSettingModel";
                public const string LOW_SPACE_NOTIFICATION = "UserLowSpaceNotification";
                public const string LOW_SPACE_NOTIFICATION_LOG = "UserLowSpaceNotification/Log";
                /// <summary>
                /// {type} is the only parameter, and the route does not restrict its values.
                /// </summary>
                public const string COMPLETE_GUIDED_TOUR = "GuidedTourCompleted/{type}";
                /// <summary>
                /// Places the literal segments userId and autoAiScanType in front of each
                /// parameter.
                /// </summary>
                public const string AUTO_AI_SCAN_SETTING = "UserSettings/userId/{userId}/autoAiScanType/{type}";
            }
            #endregion

            #region Api User Token

            public static class ApiUserToken
            {
                public const string CreateUserToken = "apiUserToken/create";
                public const string GetUserTokens = "apiUserToken/list";
                /// <summary>
                /// userTokenId has no constraint. This route and GetUserTokenToCopy differ only in
                /// the final segment.
                /// </summary>
                public const string InvalidateUserToken = "apiUserToken/{userTokenId}/invalidate";
                public const string GetUserTokenToCopy = "apiUserToken/{userTokenId}/copy";
            }
            #endregion

            #region Api Users

            /// <summary>
            /// Literal current routes and {userId} routes sit side by side. In ASP.NET Core routing
            /// a literal segment takes precedence over a parameter in the same position, so
            /// Users/current is never captured as a user id.
            /// </summary>
            public static class ApiUsers
            {
                public const string CURRENT = "Users/current";
                public const string CURRENT_DETAILS = "Users/current/details";
                public const string CURRENT_PHOTO = "Users/current/Photo";
                public const string USERS = "Users";
                public const string USER = "Users/{userId}";
                public const string USER_ROLES = "Users/{userId}/Roles";

                /// <summary>
                /// Lowercase photo here, against Photo in CURRENT_PHOTO. ASP.NET Core route
                /// matching ignores case, so either spelling matches.
                /// </summary>
                public const string USER_PHOTO = "Users/{userId}/photo";

                public const string USER_DETAILS = "Users/{userId}/Details";
                public const string COMPANY_USERS_FORCE_2FA = "Users/current/Company/2fa";
                public const string COMPANY_LOGO = "Users/current/Company/Logo";
                public const string USER_CHECK_TWO_STEP_AUTHENTICATION = "Users/CheckTwoStepAuthentication";
                public const string USER_CHECK_TOKEN = "Users/CheckToken";
                public const string USER_COUNTRY = "Users/current/Country";
            }
            #endregion

            #region Api Web Assets

            public static class ApiWebAssets
            {
                public const string UserSettings = "Assets/UserSettings";
                /// <summary>
                /// {language?} is optional, so Assets/Translations with no language also matches.
                /// </summary>
                public const string Translations = "Assets/Translations/{language?}";
            }
            #endregion

            #region Api Web Projects Group

            /// <summary>
            /// Group link routes keyed by {projectGroupId}. The first lives under Projects/ and the
            /// rest under ProjectGroupLinks/.
            /// </summary>
            public static class ApiWebProjectsGroup
            {
                public const string GROUP_PROJECT_LINKS = "Projects/{projectGroupId}/ProjectGroupLinks";
                public const string GROUP_PROJECT_LINK_ADD = "ProjectGroupLinks/{projectGroupId}/Add";
                public const string GROUP_PROJECT_LINK_UPDATE = "ProjectGroupLinks/{projectGroupId}/Update";
                public const string GROUP_PROJECT_LINK_REMOVE = "ProjectGroupLinks/{projectGroupId}/Remove/{linkId}";
                public const string GROUP_PROJECT_LINK_SEND_EMAIL = "ProjectGroupLinks/{projectGroupId}/SendEmail";
                /// <summary>
                /// A catch-all, so the custom group URL may contain slashes.
                /// </summary>
                public const string LINK_FOR_GUEST_CUSTOM = "ProjectGroup/{**projectGroupUrl}";
                /// <summary>
                /// A client-side hash route, not a server route. Everything after # is a fragment,
                /// which browsers do not send to the server, and the {**projectGroupUrl} text is
                /// left for the caller to replace.
                /// </summary>
                public const string LINK_FOR_GUEST_CUSTOM_ANGULAR = "#/app/guest-project-group/{**projectGroupUrl}";
            }
            #endregion

            #region Api WorkerNotifications

            /// <summary>
            /// Two routes per kind, a receive route and a dead-letter receive route, each in a
            /// current form and a legacy form that use different casing.
            /// </summary>
            public static class ApiWorkerNotifications
            {
                public const string WORKER_NOTIFICATIONS = "WorkerNotifications/Receive";
                public const string WORKER_FAILED_NOTIFICATIONS = "WorkerNotifications/Dead/Receive";
                public const string LEGACY_WORKER_NOTIFICATIONS = "legacy/workerNotifications/receive";
                public const string LEGACY_WORKER_FAILED_NOTIFICATIONS = "legacy/workerNotifications/dead/receive";
            }
            #endregion

            #region Legacy job connector

            /// <summary>
            /// LEGACY_PREFIX is the common start of every other constant here, but each is written
            /// out in full rather than built from it. Changing the prefix therefore means editing
            /// every line.
            /// </summary>
            public static class LegacyJobConnector
            {
                public const string LEGACY_PREFIX = "legacy/jobConnector";
                public const string CANCEL_UPLOAD = "legacy/jobConnector/uploadProject/cancel";
                public const string COMPLETE_UPLOAD = "legacy/jobConnector/uploadProject/complete";
                public const string RESTORE_PROJECT = "legacy/jobConnector/uploadProject/restore";
                public const string UPDATE_USED_SPACE = "legacy/jobConnector/uploadProject/updateUsedSpace";
                public const string LOG_PROJECT_IMPORTED = "legacy/jobConnector/uploadProject/logImported";
                public const string LOG_PROJECT_CREATED = "legacy/jobConnector/uploadProject/logCreated";
                public const string LOG_PROJECT_UPLOADED = "legacy/jobConnector/uploadProject/logUploaded";
                public const string SEND_PROJECT_UPLOAD_RESULT_EMAIL = "legacy/jobConnector/uploadProject/sendEmail";
                /// <summary>
                /// Sits directly under the prefix, not under uploadProject/ like the others.
                /// </summary>
                public const string LOG_USED_SPACE = "legacy/jobConnector/logUsedSpace";
            }
            #endregion

            #region MaintenancePlan

            public static class Maintenances
            {
                public const string MAINTENANCES = "maintenances";
                public const string MAINTENANCES_ADD = "maintenances/add";
                /// <summary>
                /// {id} has no constraint, and edit and delete appear as literal segments after it.
                /// </summary>
                public const string MAINTENANCES_EDIT = "maintenances/{id}/edit";
                public const string MAINTENANCES_DELETE = "maintenances/{id}/delete";
                public const string MAINTENANCES_ATTACHMENT = "maintenances/attachments";
            }
            #endregion

            #region ManholeReconstruction

            /// <summary>
            /// Reconstruction routes, all under
            /// reconstruction/companies/{companyId}/projects/{projectId}/. This is a different
            /// class from Const.ManholeReconstruction, which holds file names.
            /// </summary>
            public static class ManholeReconstruction
            {
                /// <summary>
                /// Scoped to a single node through {nodeId}. Every other route here works at
                /// project level or through {jobId}.
                /// </summary>
                public const string RunReconstructionJob =
                    "reconstruction/companies/{companyId}/projects/{projectId}/node/{nodeId}/init";

                public const string NotifyReconstructionCompleted =
                    "reconstruction/companies/{companyId}/projects/{projectId}/job/{jobId}/completed";

                public const string GetReconstructedNodes =
                    "reconstruction/companies/{companyId}/projects/{projectId}/nodes";

                public const string GetReconstructionJobs =
                    "reconstruction/companies/{companyId}/projects/{projectId}/manholeReconstructionJobs";

                public const string GetRulersCalibration =
                    "reconstruction/companies/{companyId}/projects/{projectId}/rulersCalibration";

                public const string SaveRulersCalibration =
                    "reconstruction/companies/{companyId}/projects/{projectId}/saveRulersCalibration";

                public const string GetObservations =
                    "reconstruction/companies/{companyId}/projects/{projectId}/observations";

                public const string SaveObservations =
                    "reconstruction/companies/{companyId}/projects/{projectId}/saveObservations";

                public const string RescaleModel =
                    "reconstruction/companies/{companyId}/projects/{projectId}/rescaleModel";
            }
            #endregion

            #region NodeParts
            /// <summary>
            /// There are two completion routes; the second inserts a v2 segment right after
            /// partsDetection.
            /// </summary>
            public static class NodePartsDetection
            {
                public const string RunNodePartsDetectionJob =
                    "partsDetection/companies/{companyId}/projects/{projectId}/runPartsDetectionJob";

                public const string NotifyDetectionCompleted =
                    "partsDetection/companies/{companyId}/projects/{projectId}/job/{jobId}/completed";

                public const string NotifyDetectionV2Completed =
                    "partsDetection/v2/companies/{companyId}/projects/{projectId}/job/{jobId}/completed";

                /// <summary>
                /// The only route here scoped to one node.
                /// </summary>
                public const string GetDetectedParts =
                    "partsDetection/companies/{companyId}/projects/{projectId}/node/{nodeId}/parts";

                public const string GetNodesForDetection =
                    "partsDetection/companies/{companyId}/projects/{projectId}/nodes";
            }
            #endregion

            #region Panoramo

            public static class Panoramo
            {
                public const string RunPanoramoJob =
                    "panoramo/companies/{companyId}/projects/{projectId}/init";
                /// <summary>
                /// The convert routes differ only in their last segment, convertAll versus
                /// convertAllOverwrite.
                /// </summary>
                public const string ConvertAllPanoramoObservations =
                    "panoramo/companies/{companyId}/projects/{projectId}/convertAll";
                public const string ConvertAllPanoramoObservationsOverwrite =
                    "panoramo/companies/{companyId}/projects/{projectId}/convertAllOverwrite";

                public const string NotifyPanoramoJobCompleted =
                    "panoramo/companies/{companyId}/projects/{projectId}/job/{jobId}/completed";

                /// <summary>
                /// observationId and view are both unconstrained. GetPanoramoFilesLegacy is this
                /// template plus /legacy.
                /// </summary>
                public const string GetPanoramoFiles =
                    "panoramo/companies/{companyId}/projects/{projectId}/observationId/{observationId}/view/{view}";
                public const string GetPanoramoFilesLegacy =
                    "panoramo/companies/{companyId}/projects/{projectId}/observationId/{observationId}/view/{view}/legacy";
                /// <summary>
                /// The last segment, aiScanJobs, has the same name as in the AI routes but sits
                /// under panoramo/.
                /// </summary>
                public const string GetPanoramoJobs = 
                    "panoramo/companies/{companyId}/projects/{projectId}/aiScanJobs";
            }
            #endregion

            #region TextEditor
            public static class OtherModule
            {
                public static class ApiTextEditor
                {
                    public const string Import = "other/textEditor/import";
                }
            }
            #endregion

            #region Module API

            /// <summary>
            /// Project-scoped module routes, most of them starting with
            /// companies/{companyId}/projects/{projectId}/ written out in full. The Company and
            /// Project constants hold those prefixes, but none of the nested classes builds on
            /// them.
            /// </summary>
            public static class ProjectModule
            {
                /// <summary>
                /// Mixed-case three-letter type codes. SewerElementType uses upper case for the
                /// same three kinds, so an ordinal comparison such as Sec against SEC never
                /// matches.
                /// </summary>
                public const string SectionType = "Sec";
                public const string LateralType = "Lat";
                public const string NodeType = "Nod";
                
                /// <summary>
                /// Ends in a slash so that a suffix can follow directly. Project below extends it
                /// by the project segment.
                /// </summary>
                public const string Company = "companies/{companyId}/";
                public const string Project = "companies/{companyId}/projects/{projectId}/";

                /// <summary>
                /// All routes share companies/{companyId}/projects/{projectId}/advancedFilter/. The
                /// three report routes differ only in sections, laterals or nodes.
                /// </summary>
                public static class ApiAdvancedFilter
                {
                    public const string AdvancedFilter =
                        "companies/{companyId}/projects/{projectId}/advancedFilter/";
                    public const string GetSectionsReport =
                        "companies/{companyId}/projects/{projectId}/advancedFilter/sections/report";
                    public const string GetLateralsReport =
                        "companies/{companyId}/projects/{projectId}/advancedFilter/laterals/report";
                    public const string GetNodesReport =
                        "companies/{companyId}/projects/{projectId}/advancedFilter/nodes/report";
                    public const string GetAutocomplete =
                        "companies/{companyId}/projects/{projectId}/advancedFilter/autocomplete";
                    /// <summary>
                    /// Both this route's presets/{type} and DeleteUserFilterPreset's
                    /// presets/{presetId} take one segment after presets.
                    /// </summary>
                    public const string GetUserFilterPresets =
                        "companies/{companyId}/projects/{projectId}/advancedFilter/presets/{type}";
                    public const string SaveUserFilterPreset =
                        "companies/{companyId}/projects/{projectId}/advancedFilter/presets";
                    public const string DeleteUserFilterPreset =
                        "companies/{companyId}/projects/{projectId}/advancedFilter/presets/{presetId}";
                }

                public static class ApiComplexJob
                {
                    public const string UserActionResult =
                        "companies/{companyId}/projects/{projectId}/complexJob/userAction";
                }

                public static class ApiCustomFeatures
                {
                    /// <summary>
                    /// Not scoped to a company or project.
                    /// </summary>
                    public const string FindSection = "customfeature/findsection";
                }

                public static class ApiDataExchange
                {
                    /// <summary>
                    /// Ends in a slash, as does CheckMiraculixStandard.
                    /// </summary>
                    public const string Export =
                        "companies/{companyId}/projects/{projectId}/export/";
                    public const string CheckMiraculixStandard =
                        "companies/{companyId}/projects/{projectId}/import/checkMiraculix/";
                }

                /// <summary>
                /// Composes routes from two private fragments through constant interpolation.
                /// SewerElementDocuments and GetSewerElementDocuments expand to the same text:
                /// companies/{companyId}/projects/{projectId}/sewerElement/{sewerElementId}/{sewerElementType}/documents/.
                /// </summary>
                public static class ApiDocument
                {

                    private const string Document =
                        "documents/";
                    /// <summary>
                    /// sewerElementType is a free segment. Type codes such as Sec or NOD are not
                    /// enforced by the route.
                    /// </summary>
                    private const string SewerElement =
                        "sewerElement/{sewerElementId}/{sewerElementType}/";

                    /// <summary>
                    /// The doubled braces keep {companyId} and {projectId} as route parameters
                    /// while {Document} is interpolated. The result is
                    /// companies/{companyId}/projects/{projectId}/documents/.
                    /// </summary>
                    public const string Documents =
                        $"companies/{{companyId}}/projects/{{projectId}}/{Document}";

                    public const string SewerElementDocuments =
                        $"companies/{{companyId}}/projects/{{projectId}}/{SewerElement}{Document}";
                    public const string GetSewerElementDocuments =
                        $"companies/{{companyId}}/projects/{{projectId}}/{SewerElement}{Document}";
                }

                /// <summary>
                /// Login and CheckToken are not scoped to a project; GetAssets is.
                /// </summary>
                public static class ApiFlyability
                {
                    public const string Login = "flyability/login";
                    public const string CheckToken = "flyability/checkToken";
                    public const string GetAssets = "companies/{companyId}/projects/{projectId}/flyability/assets";
                }

                /// <summary>
                /// Each resource has a plain form, a view/{view} form and a last/ form. last is a
                /// literal segment, so it outranks {jobId} in the same position and jobs/last is
                /// never bound as a job id.
                /// </summary>
                public static class ApiJobs
                {
                    public const string Jobs =
                        "companies/{companyId}/projects/{projectId}/jobs/";
                    public const string JobsView =
                        "companies/{companyId}/projects/{projectId}/jobs/view/{view}";
                    public const string Job =
                        "companies/{companyId}/projects/{projectId}/jobs/{jobId}/";
                    public const string JobAssignedInspections =
                        "companies/{companyId}/projects/{projectId}/jobs/{jobId}/inspections";
                    public const string DeleteJob =
                        "companies/{companyId}/projects/{projectId}/jobs/{jobId}/delete";
                    public const string DefaultJob =
                        "companies/{companyId}/projects/{projectId}/jobs/{jobId}/default";
                    public const string JobView =
                        "companies/{companyId}/projects/{projectId}/jobs/{jobId}/view/{view}";
                    public const string JobLast =
                        "companies/{companyId}/projects/{projectId}/jobs/last/";
                    public const string JobLastView =
                        "companies/{companyId}/projects/{projectId}/jobs/last/view/{view}";

                }
                /// <summary>
                /// Laid out like ApiNode and ApiSection: lateral, inspection and observation routes
                /// nested by path, each with view/{view}, last/ and batch forms.
                /// </summary>
                public static class ApiLateral
                {
                    public const string Laterals =
                        "companies/{companyId}/projects/{projectId}/laterals/";
                    public const string LateralsView =
                        "companies/{companyId}/projects/{projectId}/laterals/view/{view}";
                    public const string Lateral =
                        "companies/{companyId}/projects/{projectId}/laterals/{lateralId}/";
                    public const string LateralPosition =
                        "companies/{companyId}/projects/{projectId}/laterals/{lateralId}/position";
                    public const string LateralView =
                        "companies/{companyId}/projects/{projectId}/laterals/{lateralId}/view/{view}";
                    public const string LateralLast =
                        "companies/{companyId}/projects/{projectId}/laterals/last/";
                    public const string LateralLastView =
                        "companies/{companyId}/projects/{projectId}/laterals/last/view/{view}";
                    /// <summary>
                    /// batch is literal, so at laterals/batch it outranks {lateralId} in routing
                    /// precedence.
                    /// </summary>
                    public const string LateralsBatchAction =
                        "companies/{companyId}/projects/{projectId}/laterals/batch";
                    public const string Inspections =
                        "companies/{companyId}/projects/{projectId}/laterals/{lateralId}/inspections/";
                    public const string InspectionsView =
                        "companies/{companyId}/projects/{projectId}/laterals/{lateralId}/inspections/view/{view}";
                    public const string Inspection =
                        "companies/{companyId}/projects/{projectId}/laterals/{lateralId}/inspections/{inspectionId}/";
                    public const string InspectionView =
                        "companies/{companyId}/projects/{projectId}/laterals/{lateralId}/inspections/{inspectionId}/view/{view}";
                    public const string InspectionType =
                        "companies/{companyId}/projects/{projectId}/laterals/{lateralId}/inspections/{inspectionId}/type/{type}";
                    public const string InspectionLast =
                        "companies/{companyId}/projects/{projectId}/laterals/{lateralId}/inspections/last/";
                    public const string InspectionLastView =
                        "companies/{companyId}/projects/{projectId}/laterals/{lateralId}/inspections/last/view/{view}";
                    /// <summary>
                    /// Both the lateral and the inspection are the literal last, so this route
                    /// resolves without any id at all.
                    /// </summary>
                    public const string InspectionLastLateralLastView =
                        "companies/{companyId}/projects/{projectId}/laterals/last/inspections/last/view/{view}";
                    public const string InspectionViewQuickAccess =
                        "companies/{companyId}/projects/{projectId}/laterals/{lateralId}/inspections/{inspectionId}/view/{view}/quickAccess";
                    public const string InspectionsInLaterals =
                        "companies/{companyId}/projects/{projectId}/laterals/inspections";
                    /// <summary>
                    /// A full path beginning with /api/. In ASP.NET Core attribute routing a
                    /// template starting with a slash is not combined with a controller-level
                    /// prefix, unlike the relative templates around it.
                    /// </summary>
                    public const string ObservationsGrid =
                    "/api/companies/{companyId}/projects/{projectId}/laterals/inspections/{inspectionId}/observations";
                    public const string Observations =
                        "companies/{companyId}/projects/{projectId}/laterals/{lateralId}/inspections/{inspectionId}/observations/";
                    public const string ObservationsBatchAction =
                        "companies/{companyId}/projects/{projectId}/laterals/{lateralId}/inspections/{inspectionId}/observations/batch";
                    public const string ObservationsView =
                        "companies/{companyId}/projects/{projectId}/laterals/{lateralId}/inspections/{inspectionId}/observations/view/{view}";
                    public const string Observation =
                        "companies/{companyId}/projects/{projectId}/laterals/{lateralId}/inspections/{inspectionId}/observations/{observationId}/";
                    public const string ObservationView =
                        "companies/{companyId}/projects/{projectId}/laterals/{lateralId}/inspections/{inspectionId}/observations/{observationId}/view/{view}";
                    public const string ObservationViewQuickAccess =
                        "companies/{companyId}/projects/{projectId}/laterals/{lateralId}/inspections/{inspectionId}/observations/{observationId}/view/{view}/quickAccess";
                    /// <summary>
                    /// {type} selects the media kind. ObservationMediaFile is this template plus
                    /// /bucket.
                    /// </summary>
                    public const string ObservationMedia =
                        "companies/{companyId}/projects/{projectId}/laterals/{lateralId}/inspections/{inspectionId}/observations/{observationId}/media/{type}";
                    public const string ObservationMediaFile =
                        "companies/{companyId}/projects/{projectId}/laterals/{lateralId}/inspections/{inspectionId}/observations/{observationId}/media/{type}/bucket";
                    public const string Statistics =
                        "companies/{companyId}/projects/{projectId}/laterals/{lateralId}/inspections/{inspectionId}/statistics/";
                    public const string StatisticsGrid =
                        "companies/{companyId}/projects/{projectId}/laterals/{lateralId}/inspections/{inspectionId}/statistics/grid/{view}";
                    /// <summary>
                    /// Shares the inspection's observations/ stem with Observations, ending in a
                    /// literal segment where the others put {observationId}.
                    /// </summary>
                    public const string ContinuousDefects =
                        "companies/{companyId}/projects/{projectId}/laterals/{lateralId}/inspections/{inspectionId}/observations/continous-defects";
                    /// <summary>
                    /// inspections comes directly after laterals, with no lateralId, as in
                    /// ObservationsGrid.
                    /// </summary>
                    public const string VideoDistanceMapping = "companies/{companyId}/projects/{projectId}/laterals/inspections/{inspectionId}/video/distance";
                }
                /// <summary>
                /// Map shape routes: Shapes extends Map, and each kind extends Shapes. All of them
                /// end in a slash.
                /// </summary>
                public static class ApiMap
                {
                    public const string Map =
                        "companies/{companyId}/projects/{projectId}/map/";
                    public const string Shapes =
                        "companies/{companyId}/projects/{projectId}/map/shapes/";
                    public const string Sections =
                        "companies/{companyId}/projects/{projectId}/map/shapes/sections/";
                    public const string Laterals =
                        "companies/{companyId}/projects/{projectId}/map/shapes/laterals/";
                    public const string Nodes =
                        "companies/{companyId}/projects/{projectId}/map/shapes/nodes/";
                    public const string Connections =
                        "companies/{companyId}/projects/{projectId}/map/shapes/connections/";
                    public const string Observations =
                        "companies/{companyId}/projects/{projectId}/map/shapes/observations/";
                    public const string RepairsLines =
                        "companies/{companyId}/projects/{projectId}/map/shapes/repairsLines/";
                    public const string RepairsPoints =
                        "companies/{companyId}/projects/{projectId}/map/shapes/repairsPoints/";
                }

                public static class ApiMeasurements
                {
                    public static class Inclination
                    {
                        /// <summary>
                        /// Begins with measurements/ in front of the company segment, unlike the
                        /// other module routes.
                        /// </summary>
                        public const string GetInclination =
                            "measurements/companies/{companyId}/projects/{projectId}/inspections/{inspectionId}/inclination";
                    }
                }

                public static class ApiMeta
                {
                    public static class ApiEquipments
                    {
                        public const string Equipments =
                           "companies/{companyId}/projects/{projectId}/meta/equipments";
                        /// <summary>
                        /// equipmentsview is a single segment, not equipments/view.
                        /// </summary>
                        public const string EquipmentsView =
                            "companies/{companyId}/projects/{projectId}/meta/equipmentsview/{view}";
                        public const string Equipment =
                            "companies/{companyId}/projects/{projectId}/meta/equipments{equipmentId}/";
                        public const string EquipmentView =
                            "companies/{companyId}/projects/{projectId}/meta/equipments{equipmentId}/view/{view}";
                    }
                    public static class ApiOperators
                    {
                        public const string Operators =
                            "companies/{companyId}/projects/{projectId}/meta/operators";
                        /// <summary>
                        /// operatorsview is likewise one joined segment.
                        /// </summary>
                        public const string OperatorsView =
                            "companies/{companyId}/projects/{projectId}/meta/operatorsview/{view}";
                    }
                }
                /// <summary>
                /// Besides inspections and observations, nodes have parts and entries, and the
                /// project has defaultParts outside any single node.
                /// </summary>
                public static class ApiNode
                {
                    public const string Nodes =
                        "companies/{companyId}/projects/{projectId}/nodes/";
                    public const string NodesView =
                        "companies/{companyId}/projects/{projectId}/nodes/view/{view}";
                    public const string Node =
                        "companies/{companyId}/projects/{projectId}/nodes/{nodeId}/";
                    public const string NodePosition =
                        "companies/{companyId}/projects/{projectId}/nodes/{nodeId}/position";
                    public const string NodeView =
                        "companies/{companyId}/projects/{projectId}/nodes/{nodeId}/view/{view}";
                    public const string NodeLast =
                        "companies/{companyId}/projects/{projectId}/nodes/last/";
                    public const string NodeLastView =
                        "companies/{companyId}/projects/{projectId}/nodes/last/view/{view}";
                    public const string NodesBatchAction =
                        "companies/{companyId}/projects/{projectId}/nodes/batch";
                    /// <summary>
                    /// A literal segment with no node id. Like batch and last, it outranks {nodeId}
                    /// in the same position.
                    /// </summary>
                    public const string ValidateNodeToDelete =
                        "companies/{companyId}/projects/{projectId}/nodes/validateToDelete";
                    public const string Inspections =
                        "companies/{companyId}/projects/{projectId}/nodes/{nodeId}/inspections/";
                    public const string InspectionsView =
                        "companies/{companyId}/projects/{projectId}/nodes/{nodeId}/inspections/view/{view}";
                    public const string Inspection =
                        "companies/{companyId}/projects/{projectId}/nodes/{nodeId}/inspections/{inspectionId}/";
                    public const string InspectionView =
                        "companies/{companyId}/projects/{projectId}/nodes/{nodeId}/inspections/{inspectionId}/view/{view}";
                    public const string InspectionType =
                        "companies/{companyId}/projects/{projectId}/nodes/{nodeId}/inspections/{inspectionId}/type/{type}";
                    public const string InspectionLast =
                        "companies/{companyId}/projects/{projectId}/nodes/{nodeId}/inspections/last/";
                    public const string InspectionLastView =
                        "companies/{companyId}/projects/{projectId}/nodes/{nodeId}/inspections/last/view/{view}";
                    public const string InspectionLastNodeLastView =
                        "companies/{companyId}/projects/{projectId}/nodes/last/inspections/last/view/{view}";
                    public const string InspectionsInNodes =
                        "companies/{companyId}/projects/{projectId}/nodes/inspections";
                    public const string Parts =
                        "companies/{companyId}/projects/{projectId}/nodes/{nodeId}/parts/";
                    public const string PartsView =
                        "companies/{companyId}/projects/{projectId}/nodes/{nodeId}/parts/view/{view}";
                    public const string Part =
                        "companies/{companyId}/projects/{projectId}/nodes/{nodeId}/parts/{partId}/";
                    public const string PartView =
                        "companies/{companyId}/projects/{projectId}/nodes/{nodeId}/parts/{partId}/view/{view}";
                    public const string PartsBatchAction =
                        "companies/{companyId}/projects/{projectId}/nodes/{nodeId}/parts/batch";
                    /// <summary>
                    /// Project-level, not under nodes/{nodeId}.
                    /// </summary>
                    public const string DefaultParts =
                        "companies/{companyId}/projects/{projectId}/defaultParts/";
                    public const string DefaultPart =
                        "companies/{companyId}/projects/{projectId}/defaultParts/{partId}/";
                    /// <summary>
                    /// applyToAll is literal and sits where DefaultPart puts {partId}, so it takes
                    /// precedence over a part id.
                    /// </summary>
                    public const string ApplyDefaultPartsPreset =
                        "companies/{companyId}/projects/{projectId}/defaultParts/applyToAll";
                    public const string DefaultPartsBatchAction =
                        "companies/{companyId}/projects/{projectId}/defaultParts/batch";
                    public const string Entries =
                        "companies/{companyId}/projects/{projectId}/nodes/{nodeId}/entries/";
                    public const string EntriesView =
                        "companies/{companyId}/projects/{projectId}/nodes/{nodeId}/entries/view/{view}";
                    public const string Entry =
                        "companies/{companyId}/projects/{projectId}/nodes/{nodeId}/entries/{entryId}/";
                    public const string EntryView =
                        "companies/{companyId}/projects/{projectId}/nodes/{nodeId}/entries/{entryId}/view/{view}";
                    public const string EntriesBatchAction =
                        "companies/{companyId}/projects/{projectId}/nodes/{nodeId}/entries/batch";
                    /// <summary>
                    /// The same leading /api/ form as the ObservationsGrid routes in ApiLateral and
                    /// ApiSection.
                    /// </summary>
                    public const string ObservationsGrid =
                    "/api/companies/{companyId}/projects/{projectId}/nodes/inspections/{inspectionId}/observations";
                    public const string Observations =
                        "companies/{companyId}/projects/{projectId}/nodes/{nodeId}/inspections/{inspectionId}/observations/";
                    public const string ObservationsBatchAction =
                        "companies/{companyId}/projects/{projectId}/nodes/{nodeId}/inspections/{inspectionId}/observations/batch";
                    public const string ObservationsView =
                        "companies/{companyId}/projects/{projectId}/nodes/{nodeId}/inspections/{inspectionId}/observations/view/{view}";
                    public const string Observation =
                        "companies/{companyId}/projects/{projectId}/nodes/{nodeId}/inspections/{inspectionId}/observations/{observationId}/";
                    public const string ObservationView =
                        "companies/{companyId}/projects/{projectId}/nodes/{nodeId}/inspections/{inspectionId}/observations/{observationId}/view/{view}";
                    public const string ObservationMedia =
                        "companies/{companyId}/projects/{projectId}/nodes/{nodeId}/inspections/{inspectionId}/observations/{observationId}/media/{type}";
                    public const string ObservationMediaFile =
                        "companies/{companyId}/projects/{projectId}/nodes/{nodeId}/inspections/{inspectionId}/observations/{observationId}/media/{type}/bucket";
                    public const string Statistics =
                        "companies/{companyId}/projects/{projectId}/nodes/{nodeId}/inspections/{inspectionId}/statistics/";
                    public const string StatisticsGrid =
                        "companies/{companyId}/projects/{projectId}/nodes/{nodeId}/inspections/{inspectionId}/statistics/grid/{view}";
                    public const string ContinuousDefects =
                        "companies/{companyId}/projects/{projectId}/nodes/{nodeId}/inspections/{inspectionId}/observations/continous-defects";
                    public const string VideoDistanceMapping =
                        "companies/{companyId}/projects/{projectId}/nodes/inspections/{inspectionId}/video/distance";
                }

                /// <summary>
                /// Builds every public route by concatenating private fragments. For example,
                /// NodeObservationsBatchValidation is
                /// companies/{companyId}/projects/{projectId}/assetValidation/node, then
                /// /inspections/{inspectionId}/observation, then /batch.
                /// </summary>
                public static class ApiObjectEditValidation
                {
                    /// <summary>
                    /// Starts with a slash because the element routes it is appended to end in a
                    /// word, not a slash.
                    /// </summary>
                    private const string Inspection = "/inspections/{inspectionId}";
                    /// <summary>
                    /// Singular observation, while the module routes use observations/.
                    /// </summary>
                    private const string Observation = Inspection + "/observation";
                    private const string Batch = "/batch";

                    /// <summary>
                    /// Private and ends in a slash, so the five element routes append a bare word.
                    /// </summary>
                    private const string Validation = "companies/{companyId}/projects/{projectId}/assetValidation/";
                    public const string SectionValidation = Validation + "section";
                    public const string LateralValidation = Validation + "lateral";
                    public const string NodeValidation = Validation + "node";
                    public const string NodePartsValidation = Validation + "nodeParts";
                    public const string NodeEntryValidation = Validation + "nodeEntry";
                    /// <summary>
                    /// Expands to
                    /// companies/{companyId}/projects/{projectId}/assetValidation/section/inspections/{inspectionId}/observation.
                    /// </summary>
                    public const string SectionObservationValidation = SectionValidation + Observation;
                    public const string LateralObservationValidation = LateralValidation + Observation;
                    public const string NodeObservationValidation = NodeValidation + Observation;

                   
                    /// <summary>
                    /// Batch adds /batch, so this route is
                    /// companies/{companyId}/projects/{projectId}/assetValidation/nodeParts/batch.
                    /// </summary>
                    public const string NodePartsBatchValidation = NodePartsValidation + Batch;
                    public const string NodeEntriesBatchValidation = NodeEntryValidation + Batch;
                    public const string SectionObservationsBatchValidation = 
                        SectionObservationValidation + Batch;
                    public const string LateralObservationsBatchValidation = 
                        LateralObservationValidation + Batch;
                    public const string NodeObservationsBatchValidation = 
                        NodeObservationValidation + Batch;

                }

                /// <summary>
                /// Covers project participants, company-wide participants under
                /// company-participants/, and the default contractor. The literal segments
                /// synchronize, export, import, clone, default-contractor and customers sit where
                /// {participantId} goes and take precedence over it.
                /// </summary>
                public static class ApiParticipants
                {
                    public const string Participants =
                        "companies/{companyId}/projects/{projectId}/participants/";
                    public const string ParticipantsSynchronize =
                        "companies/{companyId}/projects/{projectId}/participants/synchronize/";
                    public const string ParticipantsExport =
                        "companies/{companyId}/projects/{projectId}/participants/export/";
                    public const string ParticipantsImport =
                        "companies/{companyId}/projects/{projectId}/participants/import/";
                    public const string ParticipantsView =
                        "companies/{companyId}/projects/{projectId}/participants/view/{view}";
                    public const string Participant =
                        "companies/{companyId}/projects/{projectId}/participants/{participantId}/";
                    /// <summary>
                    /// Binds both participantId and jobId. The literal jobId segment is a name in
                    /// the path, and the braces that follow hold the value.
                    /// </summary>
                    public const string ParticipantAssign =
                        "companies/{companyId}/projects/{projectId}/participants/{participantId}/jobId/{jobId}/assign";
                    public const string ParticipantClone =
                        "companies/{companyId}/projects/{projectId}/participants/clone/";
                    public const string ParticipantView =
                        "companies/{companyId}/projects/{projectId}/participants/{participantId}/view/{view}";
                    public const string GlobalParticipants =
                        "companies/{companyId}/projects/{projectId}/company-participants/";
                    public const string GlobalParticipant =
                        "companies/{companyId}/projects/{projectId}/company-participants/{participantId}/";
                    public const string GlobalParticipantsView =
                        "companies/{companyId}/projects/{projectId}/company-participants/view/{view}";
                    public const string DefaultContractor =
                        "companies/{companyId}/projects/{projectId}/participants/default-contractor/";
                    /// <summary>
                    /// DefaultContractor plus one {participantId} segment.
                    /// </summary>
                    public const string SetDefaultContractor =
                        "companies/{companyId}/projects/{projectId}/participants/default-contractor/{participantId}/";
                    public const string Customers =
                        "companies/{companyId}/projects/{projectId}/participants/customers/";
                }
                /// <summary>
                /// CreateProject and UniqueProjectName work at company level; every other route
                /// here is per project.
                /// </summary>
                public static class ApiProject
                {
                    /// <summary>
                    /// create is literal where other routes have {projectId}, and the path is one
                    /// segment shorter than the per-project routes, so it never collides with them.
                    /// </summary>
                    public const string CreateProject =
                        "companies/{companyId}/projects/create";
                    public const string CreateProjectProgress =
                        "companies/{companyId}/projects/{projectId}/progress";
                    public const string EditProjectDetails =
                        "companies/{companyId}/projects/{projectId}/edit";
                    public const string GetProjectDetails =
                        "companies/{companyId}/projects/{projectId}/details";
                    public const string GetProjectLocale =
                        "companies/{companyId}/projects/{projectId}/locale";
                    public const string RenameProject =
                        "companies/{companyId}/projects/{projectId}/rename";
                    public const string DeleteProjectPictures =
                        "companies/{companyId}/projects/{projectId}/pictures";
                    public const string ProjectExist =
                        "companies/{companyId}/projects/{projectId}/exists";
                    public const string ConvertProject =
                        "companies/{companyId}/projects/{projectId}/convert";
                    public const string ConvertLFDProject =
                        "companies/{companyId}/projects/{projectId}/convertToLfd";
                    public const string ConvertSewerLinkProject =
                        "companies/{companyId}/projects/{projectId}/convertSewerLink";
                    public const string UniqueProjectName =
                        "companies/{companyId}/generateUniqueProjectName";
                    /// <summary>
                    /// {progressIndicator} sits before the literal update. UpdateAllProjectProgress
                    /// leaves it out.
                    /// </summary>
                    public const string UpdateProjectProgress =
                        "companies/{companyId}/projects/{projectId}/project-progress/{progressIndicator}/update";
                    public const string UpdateAllProjectProgress =
                        "companies/{companyId}/projects/{projectId}/project-progress/update";
                    public const string EstimateFilteredProjectSize =
                        "companies/{companyId}/projects/{projectId}/estimate-filtered-project-size";
                }

                public static class ApiProjectCopyLink
                {
                    public const string CopyProjectLinks =
                        "companies/{companyId}/projects/{projectId}/copyLinks";
                    public const string CopyProjectLink =
                        "companies/{companyId}/projects/{projectId}/copyLinks/{projectCopyLinkId}";
                }

                public static class ApiProjectLink
                {
                    /// <summary>
                    /// The list route uses projectLinks, while the single-link route below uses the
                    /// singular projectLink followed by {projectLinkId}.
                    /// </summary>
                    public const string ProjectLinks =
                        "companies/{companyId}/projects/{projectId}/projectLinks";
                    public const string ProjectLink =
                        "companies/{companyId}/projects/{projectId}/projectLink/{projectLinkId}";
                    public const string ProjectLinkUrlAfterUploading =
                        "companies/{companyId}/projects/{projectId}/projectLinkUrlAfterUploading";
                }
                public static class ApiProjectTools
                {
                    public const string ProjectTools =
                        "companies/{companyId}/projects/{projectId}/tools/";
                    public const string SearchAndReplace =
                        "companies/{companyId}/projects/{projectId}/tools/searchAndReplace";
                    /// <summary>
                    /// Three parameters beyond company and project: userId, templateId and view,
                    /// each preceded by a literal segment of the same name.
                    /// </summary>
                    public const string SearchAndReplacePreset =
                        "companies/{companyId}/projects/{projectId}/tools/searchAndReplace/preset/userId/{userId}/templateId/{templateId}/view/{view}";
                }

                public static class ApiProjectUploadHistory
                {
                    public const string GetUploadHistory =
                        "companies/{companyId}/projects/{projectId}/uploadHistory";
                    /// <summary>
                    /// Not scoped to a company or project; only the upload history id is in the
                    /// path.
                    /// </summary>
                    public const string UploadFailed =
                        "uploadHistory/{uploadHistoryId}/failed";
                }

                public static class ApiRegenerate
                {
                    public const string StartRegenerate =
                        "companies/{companyId}/projects/{projectId}/regenerate/";
                }
                /// <summary>
                /// Routes built from the private Renaming prefix. For example, Patterns is
                /// companies/{companyId}/projects/{projectId}/renaming/patterns/.
                /// </summary>
                public static class ApiRenaming
                {
                    private const string Renaming =
                        "companies/{companyId}/projects/{projectId}/renaming/";

                    public const string Patterns =
                        $"{Renaming}patterns/";
                    public const string Rename =
                        $"{Renaming}rename/";
                    public const string RenameInProgress =
                        $"{Renaming}inprogress/";
                    /// <summary>
                    /// One level deeper than the others: renaming/transcoding/inprogress/.
                    /// </summary>
                    public const string TranscodingInProgress =
                        $"{Renaming}transcoding/inprogress/";
                }

                public static class ApiReporting
                {
                    /// <summary>
                    /// progress is a literal segment after reporting. Reporting below ends in a
                    /// slash instead.
                    /// </summary>
                    public const string ReportingProgress =
                        "companies/{companyId}/projects/{projectId}/reporting/progress";

                    public const string Reporting =
                        "companies/{companyId}/projects/{projectId}/reporting/";
                }
                public static class ApiScoring
                {
                    /// <summary>
                    /// Same progress and base pair as ApiReporting, under scoring/.
                    /// </summary>
                    public const string ScoringProjectProgress =
                        "companies/{companyId}/projects/{projectId}/scoring/progress";
                    public const string ScoringProject =
                        "companies/{companyId}/projects/{projectId}/scoring/";
                }
                /// <summary>
                /// Laid out like ApiLateral, with section ids in place of lateral ids.
                /// </summary>
                public static class ApiSection
                {
                    public const string Sections =
                        "companies/{companyId}/projects/{projectId}/sections/";
                    public const string SectionsView =
                        "companies/{companyId}/projects/{projectId}/sections/view/{view}";
                    public const string Section =
                        "companies/{companyId}/projects/{projectId}/sections/{sectionId}/";
                    /// <summary>
                    /// Position is capitalised here, which does not matter because ASP.NET Core
                    /// route matching ignores case.
                    /// </summary>
                    public const string SectionPosition =
                        "companies/{companyId}/projects/{projectId}/sections/{sectionId}/Position";
                    public const string SectionView =
                        "companies/{companyId}/projects/{projectId}/sections/{sectionId}/view/{view}";
                    public const string SectionLast =
                        "companies/{companyId}/projects/{projectId}/sections/last/";
                    public const string SectionLastView =
                        "companies/{companyId}/projects/{projectId}/sections/last/view/{view}";
                    public const string SectionsBatchAction =
                        "companies/{companyId}/projects/{projectId}/sections/batch";
                    public const string Inspections =
                        "companies/{companyId}/projects/{projectId}/sections/{sectionId}/inspections/";
                    public const string InspectionsView =
                        "companies/{companyId}/projects/{projectId}/sections/{sectionId}/inspections/view/{view}";
                    public const string Inspection =
                        "companies/{companyId}/projects/{projectId}/sections/{sectionId}/inspections/{inspectionId}/";
                    public const string InspectionView =
                        "companies/{companyId}/projects/{projectId}/sections/{sectionId}/inspections/{inspectionId}/view/{view}";
                    public const string InspectionType =
                        "companies/{companyId}/projects/{projectId}/sections/{sectionId}/inspections/{inspectionId}/type/{type}";
                    public const string InspectionViewQuickAccess =
                        "companies/{companyId}/projects/{projectId}/sections/{sectionId}/inspections/{inspectionId}/view/{view}/quickAccess";
                    public const string InspectionLast =
                        "companies/{companyId}/projects/{projectId}/sections/{sectionId}/inspections/last/";
                    public const string InspectionLastView =
                        "companies/{companyId}/projects/{projectId}/sections/{sectionId}/inspections/last/view/{view}";
                    public const string InspectionLastSectionLastView =
                        "companies/{companyId}/projects/{projectId}/sections/last/inspections/last/view/{view}";
                    public const string InspectionsInSections =
                        "companies/{companyId}/projects/{projectId}/sections/inspections";
                    /// <summary>
                    /// The same absolute /api/ form as the other ObservationsGrid routes.
                    /// </summary>
                    public const string ObservationsGrid =
                        "/api/companies/{companyId}/projects/{projectId}/sections/inspections/{inspectionId}/observations";
                    public const string Observations =
                        "companies/{companyId}/projects/{projectId}/sections/{sectionId}/inspections/{inspectionId}/observations/";
                    public const string ObservationsBatchAction =
                        "companies/{companyId}/projects/{projectId}/sections/{sectionId}/inspections/{inspectionId}/observations/batch";
                    public const string Observation =
                        "companies/{companyId}/projects/{projectId}/sections/{sectionId}/inspections/{inspectionId}/observations/{observationId}/";
                    public const string ObservationViewQuickAccess =
                        "companies/{companyId}/projects/{projectId}/sections/{sectionId}/inspections/{inspectionId}/observations/{observationId}/view/{view}/quickAccess";
                    public const string ObservationMedia =
                        "companies/{companyId}/projects/{projectId}/sections/{sectionId}/inspections/{inspectionId}/observations/{observationId}/media/{type}";
                    public const string ObservationMediaFile =
                        "companies/{companyId}/projects/{projectId}/sections/{sectionId}/inspections/{inspectionId}/observations/{observationId}/media/{type}/bucket";
                    public const string Statistics =
                        "companies/{companyId}/projects/{projectId}/sections/{sectionId}/inspections/{inspectionId}/statistics/";
                    public const string StatisticsGrid =
                        "companies/{companyId}/projects/{projectId}/sections/{sectionId}/inspections/{inspectionId}/statistics/grid/{view}";
                    public const string ContinuousDefects =
                        "companies/{companyId}/projects/{projectId}/sections/{sectionId}/inspections/{inspectionId}/observations/continous-defects";
                    public const string VideoDistanceMapping = "companies/{companyId}/projects/{projectId}/sections/inspections/{inspectionId}/video/distance";
                }

                /// <summary>
                /// Distinct from Route.ApiStorage. Inside ProjectModule, an unqualified ApiStorage
                /// means this class.
                /// </summary>
                public static class ApiStorage
                {
                    /// <summary>
                    /// The parameter is named webProjectId here but projectId in the next route.
                    /// </summary>
                    public const string ProjectMediaFile =
                        "companies/{companyId}/projects/{webProjectId}/storage/mediaFile";

                    public const string SafeProjectFileName =
                        "companies/{companyId}/projects/{projectId}/storage/safeName";
                }

                public static class ApiUserTemplates
                {
                    public const string ProjectHasCustomTemplates =
                        "companies/{companyId}/projects/{projectId}/userTemplates/any";
                }

                public static class ApiUserTopCode
                {

                    /// <summary>
                    /// Neither top code route is scoped to a company or project.
                    /// </summary>
                    public const string GetTopCodes =
                        "topCodes/all";
                    public const string SaveTopCode =
                        "topCodes/save";
                }

                /// <summary>
                /// Only GetValidationRulesets builds on the Validation prefix. The project routes
                /// write validation/ inside their own full paths.
                /// </summary>
                public static class ApiValidation
                {
                    public const string Validation =
                    "validation/";
                    /// <summary>
                    /// Expands to validation/rulesets/{catalogId}.
                    /// </summary>
                    public const string GetValidationRulesets =
                            $"{Validation}rulesets/{{catalogId}}";
                    public const string ValidateProject =
                        "companies/{companyId}/projects/{projectId}/validation/start";
                    public const string GetValidationResult =
                        "companies/{companyId}/projects/{projectId}/validation/result";
                    public const string GetDataExchangeValidationResult =
                        "companies/{companyId}/projects/{projectId}/validation/dataExchange/result";
                    public const string DownloadValidationResult =
                        "companies/{companyId}/projects/{projectId}/validation/download";
                }
            }


            #endregion

            #region TemplateCatalog

            public static class TemplateCatalogModule
            {
                /// <summary>
                /// templates/ routes address a template by {templateId}, and catalogs/ routes
                /// address a catalog by {catalogId}. The literal segments countries, languages and
                /// cleaningAvailable outrank {templateId} in the same position.
                /// </summary>
                public static class ApiCatalogs
                {
                    public const string GetTemplate = "templates/{templateId}";
                    public const string GetCountries = "templates/countries";
                    public const string GetLanguages = "templates/languages";
                    public const string GetNodePartList = "templates/{templateId}/nodeParts";
                    /// <summary>
                    /// webProjectId is optional and last, so the check also matches without a
                    /// project.
                    /// </summary>
                    public const string CheckViewAvailable = "templates/{templateId}/view/{viewName}/available/{webProjectId?}";
                    public const string GetFilterFields = "templates/{templateId}/filterFields/{type}";
                    public const string GetProjectStandards = "templates";
                    public const string GetProjectStandardView = "templates/{templateId}/view/{viewName}";
                    public const string GetProjectCleaningViewsAvailable = "templates/cleaningAvailable";
                    public const string GetProjectStandardGrid = "templates/{templateId}/grid/{viewName}";
                    public const string GetObservationCatalog = "catalogs/{catalogId}/observations";
                    public const string ScoringRange = "catalogs/{catalogId}/scoringRange";
                    public const string GetObservationCodeByMeta = "catalogs/{catalogId}/obsCodeByMeta";
                    public const string GetMetaCodeByObservationCode = "catalogs/{catalogId}/metaCodeByObservationCode";
                    public const string GetTopCodes = "catalogs/{catalogId}/topCodes";
                    public const string GetCatalogDetails = "catalogs/{catalogId}/details";
                }

                /// <summary>
                /// Routes built from the private Prefix. GetCustomTemplates and AddCustomTemplate
                /// have the same path, so anything that tells them apart must be attached to the
                /// routes themselves.
                /// </summary>
                public static class ApiCustomTemplate
                {
                    private const string Prefix = "companies/{companyId}/templates";

                    public const string GetCustomTemplates = Prefix;
                    public const string AddCustomTemplate = Prefix;
                    public const string CustomTemplate = $"{Prefix}/{{templateId}}";

                    public const string AssignCustomTemplateToProject =
                        $"{Prefix}/{{templateId}}/assign";

                    /// <summary>
                    /// Expands to companies/{companyId}/templates/projects/{projectId}/unassign.
                    /// The literal projects segment sits where CustomTemplate puts {templateId} and
                    /// outranks it.
                    /// </summary>
                    public const string UnassignCustomTemplateFromProject =
                        $"{Prefix}/projects/{{projectId}}/unassign";

                    /// <summary>
                    /// Not built from Prefix; its path runs through projects/ rather than
                    /// templates/.
                    /// </summary>
                    public const string GetProjectCustomTemplate =
                        "companies/{companyId}/projects/{projectId}/customTemplate/{type}";
                }
            }
            #endregion

            #region Usage logs

            public static class UsageLogs
            {
                public const string GET_AVAILABLE_OPTIONS = "UsageLog/Options";
                public const string GET_LOG_DATA = "UsageLog/GetUsageData";
                public const string EXPORT_LOG_DATA = "UsageLog/ExportToCsv";
            }
            #endregion

            #region API GENERAL USE

            /// <summary>
            /// Guest, download and zip link paths, plus client-side hash routes beginning with
            /// #/app/. The hash part is a fragment, which browsers do not send to the server.
            /// </summary>
            public static class Project
            {
                public const string GET_DOWNLOAD_TOOL = "Project/downloadTool";
                /// <summary>
                /// Both ids must be Guids or the template does not match.
                /// </summary>
                public const string LINK_FOR_GUEST = "Project/{projectId:guid}/{linkId:guid}";
                public const string LINK_FOR_GUEST_CHECK = "Project/{projectId:guid}/{linkId:guid}/check";
                /// <summary>
                /// A single segment only, unlike the catch-all in
                /// ApiProjects.PROJECT_LINK_FOR_GUEST_CUSTOM, so a custom URL containing a slash
                /// does not fit here.
                /// </summary>
                public const string LINK_FOR_GUEST_CUSTOM = "Project/{projectUrl}";
                /// <summary>
                /// projectId comes before companyId, the reverse of most routes in this file.
                /// </summary>
                public const string LINK_FOR_ZIP = "Zip/{projectId}/{companyId}";
                public const string LINK_FOR_EXPORT_ZIP = "ExportZip/{projectId}/{companyId}";
                /// <summary>
                /// LINK_FOR_ZIP plus a literal DbOnly segment.
                /// </summary>
                public const string LINK_FOR_ZIP_DB_ONLY = "Zip/{projectId}/{companyId}/DbOnly";
                public const string LINK_FOR_ZIP_LIGTH_VIEWER = "LightViewer/{projectId}/{companyId}";
                /// <summary>
                /// The escaped braces leave {webProjectId:guid} in the text, constraint included.
                /// Code filling it in must replace that whole token.
                /// </summary>
                public const string LINK_DIRECT = $"#/app/project/{{webProjectId:guid}}";
                public const string LINK_FOR_GUEST_ANGULAR = $"#/app/guest-project/{{projectId:guid}}/{{linkId:guid}}";
                public const string LINK_FOR_GUEST_CUSTOM_ANGULAR = $"#/app/guest-project/{{projectUrl}}";
                public const string LEGACY_PROJECT = "project";
            }
            #endregion

            #region Webdav

            /// <summary>
            /// Obsolete is applied to the class, so every reference to any of its constants is
            /// flagged, not only those named OBSOLETE_.
            /// </summary>
            [Obsolete]
            public static class WebDav
            {
                /// <summary>
                /// Shares storage/company_logo/{companyId:guid} with the footer constant below,
                /// which adds a timestamp segment.
                /// </summary>
                public const string OBSOLETE_VALVARIA_WEBDAV_COMPANY_LOGO = "storage/company_logo/{companyId:guid}";
                public const string OBSOLETE_VALVARIA_WEBDAV_EMAIL_FOOTER_COMPANY_LOGO =
                    "storage/company_logo/{companyId:guid}/{timestamp}";
                public const string VALVARIA_WEBDAV_EMAIL_FOOTER_COMPANY_LOGO =
                    "storage/email_footer_company_logo/{companyId:guid}/{timestamp}";
                public const string VALVARIA_WEBDAV_EMAIL_HEADER_COMPANY_LOGO =
                    "storage/email_header_company_logo/{companyId:guid}/{timestamp}";
            }

            #endregion Webdav
        }
        #endregion

        #region ENUM

#pragma warning disable S1939 // Values should not be uselessly qualified
        

        /// <summary>
        /// Explicit values: 0, 1 and 2 for the non-valid states, then 10 for Valid. Casting any
        /// other int, such as 5, still yields a CompanyLicenseStatus, but one equal to none of the
        /// named members.
        /// </summary>
        public enum CompanyLicenseStatus : int
        {
            /// <summary>
            /// Zero is also default(CompanyLicenseStatus), so an unset field reads as NotExisting.
            /// </summary>
            NotExisting = 0,
            Disabled = 1,
            Expired = 2,
            Valid = 10
        }
        #endregion

        #region Continuous defects

        /// <summary>
        /// Markers 1, 5 and 9 as plain ints rather than an enum. Any int is accepted wherever they
        /// are used, and the values 2 to 4 and 6 to 8 have no name here.
        /// </summary>
        public static class ContinuousDefectCode
        {
            public const int Start = 1;
            public const int Change = 5;
            public const int Finish = 9;
        }
        #endregion

        #region Filter

        public static class Filter
        {
            /// <summary>
            /// The two markers are wrapped in percent signs and differ only in the word between
            /// them.
            /// </summary>
            public const string PredefinedEmptyFilterValue = "%empty_filter_value%";
            public const string PredefinedAllFilterValue = "%all_filter_value%";
        }

        #endregion Filter

        #region API

        public static class Api
        {
            /// <summary>
            /// In a .NET custom format string the quoted T is literal and an uppercase Z is not a
            /// specifier, so it is also copied literally. The output always ends in Z whatever the
            /// value's Kind, and fractional seconds are dropped. Convert to UTC first, because a
            /// local time would be printed with a Z it does not have.
            /// </summary>
            public const string DATE_FORMAT = "yyyy-MM-dd'T'HH:mm:ssZ";
        }
        #endregion

        #region CLAIMS

        /// <summary>
        /// Claim type names. Whatever issues a claim and whatever later looks it up must use the
        /// same string, so changing a value here cuts off claims already issued under the old one.
        /// </summary>
        public static class Claim
        {
            public const string LICENSE_STATUS = "LicenseStatus";
            public const string LICENSE_IS_CUSTOM_THEME = "LicenseIsCustomTheme";
            public const string LICENSE_IS_LANES_FEATURE = "LicenseIsLanesFeature";
            public const string LICENSE_IS_SUB_ACCOUNT_FEATURE = "LicenseIsSubAccountFeature";
            public const string LICENSE_IS_EDIT_MODE_FEATURE = "LicenseIsEditModeFeature";
            public const string PROJECT_ACCESS_TOKEN = "ProjectAccessToken";
            public const string PROJECT_ID = "ProjectId";
            public const string WEB_PROJECT_ID = "WebProjectId";
            public const string PROJECT_GROUP_ID = "ProjectGroupId";
            public const string FIRST_NAME = "FirstName";
            public const string LAST_NAME = "LastName";
            public const string COMPANY_ID = "CompanyId";
            public const string COMPANY_BUCKET = "CompanyBucket";
            public const string SYS_ADMIN_LOGGED_AS_COMPANY = "SysAdminLoggedAsCompany";
            public const string IS_MASTER_ACCOUNT = "IsCompanyMasterAccount";
            public const string EMAIL = "UserEmail";
            public const string WINCANSERVICE_SECRET_KEY = "ValvaRiaServiceSecretKey";
            public const string BLOCKED = "blocked";
            /// <summary>
            /// A full URI used as a claim type instead of a short name. It is compared as one whole
            /// string like the others.
            /// </summary>
            public const string IDENTITY_PROVIDER = "http://schemas.microsoft.com/accesscontrolservice/2010/07/claims/identityprovider";
            public const string IDENTITY_TOKEN = "IdentityToken";
            public const string USER_LANGUAGE = "UserLanguage";
        }
        #endregion

        #region STORAGE

        /// <summary>
        /// Relative folder names and file suffixes for stored files. Some end with a slash and some
        /// do not: PICTURE_DIR is Picture/, but SECTION_VIDEO_DIR is Video/Sec. Each use has to add
        /// any separator itself.
        /// </summary>
        public static class Storage
        {
            public const string TEMPORARY_DIRECTORY = "Temp";
            public const string TEMPORARY_TAG = "upload-temp";
            /// <summary>
            /// Begins with a dot, like the two extensions below, so it can be appended to a name
            /// directly.
            /// </summary>
            public const string TRANSCODING_FLAG = ".transcoding";
            public const string VIDEO_META_FILE_EXTENSION = ".meta";
            public const string PICTURE_EXTENSION = ".jpg";
            public const string PICTURE_DIR = "Picture/";
            public const string VIDEO_DIR = "Video/";
            /// <summary>
            /// Starts with the same text as VIDEO_DIR but is written out rather than built from it.
            /// </summary>
            public const string SECTION_VIDEO_DIR = "Video/Sec";
            /// <summary>
            /// Same folder as ValvariaFileSystemItemTypes.ProjectDocumentsFolderPath, which ends with
            /// '/' while this one does not.
            /// </summary>
            public const string DOCU_DIR = "Misc/Docu";
            /// <summary>
            /// Ends in a slash and shares Module/AI/ with ManholeReconstruction.BaseAssetsPath.
            /// </summary>
            public const string POLYGON_PICTURE_DIR = "Module/AI/Polygons/";

            /// <summary>
            /// Distinct from Const.ExternalApi. Inside Storage, an unqualified ExternalApi refers
            /// to this class.
            /// </summary>
            public static class ExternalApi
            {
                public const string TEMPORARY_UPLOAD_DIRECTORY = "external-api-upload";
                public const string UPLOAD_INFO_FILE = ".uploadinfo";
            }
        }
        #endregion

        #region ManholeReconstruction

        /// <summary>
        /// File names for reconstruction output under BaseAssetsPath. Route.ManholeReconstruction,
        /// by contrast, holds the HTTP routes.
        /// </summary>
        public static class ManholeReconstruction
        {
            /// <summary>
            /// Ends in a slash so that a file name can be appended directly.
            /// </summary>
            public const string BaseAssetsPath = "Module/AI/ManholeReconstruction/";
            public const string UnfoldedViewFileName = "unfolded.jpg";
            public const string MaterialFileName = "material_0.mtl";
            public const string ScanExtension = ".obj";
            public const string UnfoldedCoordsMappingFile = "unfolded_mapping.coords";
        }
        #endregion

        #region UPLOAD

        public static class Upload
        {
            public const string PICTURE_TYPE = "Picture";
        }
        #endregion

        #region Kibana

        public static class Kibana
        {
            /// <summary>
            /// A composite format string for string.Format. {0} fills the data view id; {1} and {2}
            /// fill the project and company ids in the first match; {3} fills the alternative
            /// projectId and webProjectIdOrProjectId match. The pattern contains no other braces,
            /// so it needs no escaping, and its spaces and quotes are already percent-encoded as
            /// %20 and %22. The inserted values are not encoded by the pattern, and the time window
            /// is always the last seven days, newest first.
            /// </summary>
            public const string ProjectLogsUrlPattern = @"discover#/?_g=(filters:!(),refreshInterval:(pause:!t,value:0),time:(from:now-7d,to:now))&_a=(columns:!(Prop.UserName,Message),dataSource:(dataViewId:'{0}',type:dataView),filters:!(),grid:(columns:(Prop.UserName:(width:194))),interval:auto,query:(language:kuery,query:'((Prop.ProjectInfo.ProjectId%20:%20%22{1}%22%20OR%20Prop.projectId:%20%22{1}%22)%20AND%20(Prop.ProjectInfo.CompanyId:%20%22{2}%22%20OR%20Prop.companyId:%20%22{2}%22))%20OR%20%20Prop.projectId:%20%22{3}%22%20OR%20%20Prop.webProjectIdOrProjectId:%20%22{3}%22'),sort:!(!('@timestamp',desc)))";
        }
        #endregion

        #region VX Files

        public static class VxFiles
        {
            /// <summary>
            /// Ends in a slash, like the other Module/ storage paths.
            /// </summary>
            public const string CleverScanModule = "Module/CleverScan/";
        }
        #endregion

        #region Flyability
        /// <summary>
        /// Names used with an external service: a cache key prefix, endpoint paths and file type
        /// names.
        /// </summary>
        public static class Flyability
        {
            /// <summary>
            /// Shadows Const.Cache inside this class, so an unqualified Cache there means this one.
            /// </summary>
            public static class Cache
            {
                /// <summary>
                /// Ends in an underscore so that an identifier can be appended.
                /// </summary>
                public const string RefreshTokenPrefix = "FlyabilityRefreshToken_";
            }
            /// <summary>
            /// Paths begin with a slash and have no host. The private prefixes are declared after
            /// the constants that use them, which C# allows because constant values do not depend
            /// on declaration order.
            /// </summary>
            public static class Endpoints
            {
                /// <summary>
                /// Expands to /realms/default/protocol/openid-connect/token.
                /// </summary>
                public const string AuthToken = AuthPrefix + "/protocol/openid-connect/token";
                public const string ListOrganizations = ApiPrefix + "/organizations";
                /// <summary>
                /// Expands to /v1/organizations/{organizationId}/assets. The braces are plain text
                /// in a constant and are left for the caller to replace.
                /// </summary>
                public const string ListOrganizationAssets = ApiPrefix + "/organizations/{organizationId}/assets";
                public const string ListAssetInspections = ApiPrefix + "/assets/{assetId}/inspections";
                public const string ListInspectionFlights = ApiPrefix + "/inspections/{inspectionId}/flights";
                public const string ListFlightFiles = ApiPrefix + "/flights/{flightId}/files";
                public const string ListFlightMaps = ApiPrefix + "/flights/{flightId}/maps";
                public const string ListFlightMapFiles = ApiPrefix + "/flights/{flightId}/maps/{mapId}/files";
                public const string ListFlightSnapshots = ApiPrefix + "/flights/{flightId}/snapshots";
                public const string ListAssetPois = ApiPrefix + "/assets/{assetId}/pois";
                public const string ListPoiTags = ApiPrefix + "/pois/{poiId}/tags";
                public const string ListSnapshotTags = ApiPrefix + "/snapshots/{snapshotId}/tags";
                public const string ListSnapshotFiles = ApiPrefix + "/snapshots/{snapshotId}/files";
                /// <summary>
                /// Expands to /v1/files/{fileId}/url.
                /// </summary>
                public const string GetFileUrl = ApiPrefix + "/files/{fileId}/url";

                private const string AuthPrefix = "/realms/default";
                private const string ApiPrefix = "/v1";
            }

            /// <summary>
            /// Each value equals its identifier through nameof, so renaming a constant also changes
            /// the string it holds.
            /// </summary>
            public static class FileTypes
            {
                public const string Video = nameof(Video);
                public const string Video4K = nameof(Video4K);
                public const string VideoHD = nameof(VideoHD);
                public const string VideoSD = nameof(VideoSD);
                public const string Datamap = nameof(Datamap);
                public const string Flyaware = nameof(Flyaware);
                public const string Trajectory = nameof(Trajectory);
                public const string OriginalRgb = nameof(OriginalRgb);
                public const string ResultingImage = nameof(ResultingImage);
            }
        }
        #endregion




        #region Import

        /// <summary>
        /// nameof values again: Unknown is the text Unknown, and renaming a member changes every
        /// value stored or compared under it.
        /// </summary>
        public static class ImportType
        {
            public const string Unknown = nameof(Unknown);
            public const string Miraculix = nameof(Miraculix);
            public const string Quickview = nameof(Quickview);
            public const string DataExchange = nameof(DataExchange);
            public const string Flyability = nameof(Flyability);
        }
        #endregion
        #region System logo

        /// <summary>
        /// Default image paths and composite format strings. The {0} formats take an identifier
        /// through string.Format, so PHOTO_USER_FORMAT with 42 gives user-42.png.
        /// ANONYMOUS_LOGO_FILENAME_FORMAT and BACKGROUND_IMAGE_FILENAME_FORMAT have no placeholder
        /// and come out of string.Format unchanged.
        /// </summary>
        public static class SystemLogo
        {
            /// <summary>
            /// The three defaults are relative paths under assets/img, all in webp format.
            /// </summary>
            public const string DEFAULT_ANONYMOUS_LOGO = "assets/img/ValvaRiaWebLogo_small.webp";
            public const string DEFAULT_BACKGROUND_IMAGE = "assets/img/ValvaRia_Login_Background.webp";
            public const string DEFAULT_NO_PROJECT_DATA_LOGO = "assets/img/data_or_video_unavailable.webp";
            public const string PHOTO_USER_FORMAT = "user-{0}.png";
            public const string EMAIL_FOOTER_LOGO_FILENAME_FORMAT = "company-{0}.png";
            public const string EMAIL_HEADER_LOGO_FILENAME_FORMAT = "company-email-header-{0}.png";
            public const string ANONYMOUS_LOGO_FILENAME_FORMAT = "anonymous-valvaria-logo.png";
            public const string BACKGROUND_IMAGE_FILENAME_FORMAT = "background-image.png";
            public const string LOGGED_USER_LOGO_FILENAME_FORMAT = "logged-user-logo-{0}.png";
            /// <summary>
            /// The only format here that produces a .jpg; the others produce .png.
            /// </summary>
            public const string DEFAULT_REPORTING_COVER_PHOTO_FILENAME_FORMAT = "cover-page-logo-{0}.jpg";
            public const string NO_PROJECT_DATA_LOGO_FILENAME_FORMAT = "no-project-data-logo-{0}.png";
            public const string UPLOAD_LOGO_DIRECTORY = "Upload";
        }
        #endregion

        #region Theme
        /// <summary>
        /// CSS custom property names. The two leading dashes are part of each name, so a stylesheet
        /// reference such as var(--color-primary) must include them.
        /// </summary>
        public static class ThemeKeys
        {
            public const string ColorButton1 = "--color-button-1";
            public const string ColorButton2 = "--color-button-2";
            public const string ColorButtonHover1 = "--color-button-hover-1";
            public const string ColorButtonHover2 = "--color-button-hover-2";
            public const string ColorButtonText = "--color-button-text";

            public const string ColorInputRequiredBorder = "--color-input-required-border";
            public const string ColorInputRequiredBackground = "--color-input-required-background";
            public const string ColorInputReadonlyBorder = "--color-input-readonly-border";
            public const string ColorInputReadonlyBackground = "--color-input-readonly-background";
            public const string ColorInputBorderFocus = "--color-input-border-focus";
            public const string ColorInputBackgroundFocus = "--color-input-background-focus";

            public const string ColorPrimary = "--color-primary";
            public const string ColorSelected = "--color-selected";
            public const string ColorProgress1 = "--color-progress-1";
            public const string ColorProgress2 = "--color-progress-2";
            public const string ColorCheckbox = "--color-checkbox";
            public const string ColorHeader1 = "--color-header-1";
            public const string ColorHeader2 = "--color-header-2";
            public const string ColorHeaderText = "--color-header-text";
            public const string ColorFilterButton = "--color-filter-button";
            public const string ColorFilterDropdown = "--color-filter-dropdown";
        }
        #endregion

        #region View

        /// <summary>
        /// View identifiers. The _inspection forms are the base view name plus a suffix.
        /// </summary>
        public static class View
        {
            public const string SECTION_LATERAL_VIEW = "detail_s";
            public const string SECTION_LATERAL_INSPECTION_VIEW = "detail_s_inspection";
            public const string NODE_VIEW = "detail_n";
            public const string NODE_INSPECTION_VIEW = "detail_n_inspection";
            public const string OPERATOR_VIEW = "detail_operator";
            public const string PROJECT_VIEW = "detail_p";
            public const string JOB_VIEW = "detail_job";
        }
        #endregion

        #region JOBS

        /// <summary>
        /// Each value comes from nameof, so each string is exactly its identifier. Renaming a
        /// constant quietly changes the value any stored job name is compared with.
        /// </summary>
        public static class KnownJobs
        {
            public const string ProjectCreationJob = nameof(ProjectCreationJob);
            public const string PublishProjectJob = nameof(PublishProjectJob);
            public const string UpdateGisDataJob = nameof(UpdateGisDataJob);
            public const string DataExchangeImportJob = nameof(DataExchangeImportJob);
            public const string DataExchangeExportJob = nameof(DataExchangeExportJob);
            public const string PublishProjectMetaDataJob = nameof(PublishProjectMetaDataJob);
            public const string SetProjectReadyJob = nameof(SetProjectReadyJob);
            public const string PublishProjectElementMetaDataJob = nameof(PublishProjectElementMetaDataJob);
            public const string UpdateProjectJob = nameof(UpdateProjectJob);
            public const string UpdateSystemDatabaseJob = nameof(UpdateSystemDatabaseJob);
            public const string GenerateProjectDatabaseJob = nameof(GenerateProjectDatabaseJob);
            public const string ScoringJob = nameof(ScoringJob);
            public const string ValidationJob = nameof(ValidationJob);
            public const string ReportingJob = nameof(ReportingJob);
            public const string ComplexJob = nameof(ComplexJob);
            public const string MergeJob = nameof(MergeJob);
            public const string RenamingJob = nameof(RenamingJob);
            public const string FlyabilityImportJob = nameof(FlyabilityImportJob);
            public const string MediaRenamingJob = nameof(MediaRenamingJob);
            /// <summary>
            /// The only name in the list without the Job suffix.
            /// </summary>
            public const string CreateInspectionsFromVideos = nameof(CreateInspectionsFromVideos);
        }
        #endregion

        #region Roles

        /// <summary>
        /// SYSTEM_ADMINISTRATOR, COMPANY_ADMINISTRATOR and VX_OPERATOR have the same text as in
        /// Role, so a check using either class matches the same role. SERVICE_DESK and
        /// Role.WEB_SERVICE_DESK are different strings.
        /// </summary>
        public static class EnterpriseRole
        {
            public const string SYSTEM_ADMINISTRATOR = "SYSTEM_ADMINISTRATOR";
            public const string COMPANY_ADMINISTRATOR = "COMPANY_ADMINISTRATOR";
            public const string ENTERPRISE_PLANNER = "ENTERPRISE_PLANNER";
            public const string VX_OPERATOR = "VX_OPERATOR";
            public const string CLEANER = "CLEANER";
            public const string SERVICE_DESK = "SERVICE_DESK";
        }

        public static class Role
        {
            public const string SYSTEM_ADMINISTRATOR = "SYSTEM_ADMINISTRATOR";
            public const string COMPANY_ADMINISTRATOR = "COMPANY_ADMINISTRATOR";
            public const string COMPANY_OPERATOR = "COMPANY_OPERATOR";
            public const string COMPANY_OPERATOR_ALL_PROJECTS = "COMPANY_OPERATOR_ALL_PROJECTS";
            public const string VX_OPERATOR = "VX_OPERATOR";
            public const string FULL_USER = "FULL_USER";
            public const string END_USER = "END_USER";
            public const string END_USER_DOWNLOAD = "END_USER_DOWNLOAD";
            public const string GUEST = "GUEST";
            public const string AI_WORKER = "AI_WORKER";
            public const string EXTERNAL_PARTNER_API = "EXTERNAL_PARTNER_API";
            public const string EXTERNAL_PARTNER_READONLY_API = "EXTERNAL_PARTNER_READONLY_API";
            public const string CODER = "CODER";
            public const string WEB_SERVICE_DESK = "WEB_SERVICE_DESK";

            /// <summary>
            /// Comma-separated role lists in the form accepted by the Roles property of ASP.NET
            /// Core's Authorize attribute. No spaces are inserted between names.
            /// </summary>
            public const string ONLY_ADMINS = $"{SYSTEM_ADMINISTRATOR},{COMPANY_ADMINISTRATOR}";
            public const string COMPANY_OPERATORS = $"{COMPANY_OPERATOR},{COMPANY_OPERATOR_ALL_PROJECTS}";

            /// <summary>
            /// Thirteen roles: every single role declared above except WEB_SERVICE_DESK. A role
            /// added above is not in ALL until it is appended here.
            /// </summary>
            public const string ALL =
                $"{SYSTEM_ADMINISTRATOR},{COMPANY_ADMINISTRATOR},{COMPANY_OPERATOR},{COMPANY_OPERATOR_ALL_PROJECTS}," +
                $"{VX_OPERATOR},{FULL_USER},{END_USER},{END_USER_DOWNLOAD},{CODER},{GUEST},{EXTERNAL_PARTNER_API},{EXTERNAL_PARTNER_READONLY_API},{AI_WORKER}";

            /// <summary>
            /// Ten roles: ALL without the two EXTERNAL_PARTNER roles and without AI_WORKER.
            /// </summary>
            public const string ALL_EXCEPT_EXTERNAL_API =
                $"{SYSTEM_ADMINISTRATOR},{COMPANY_ADMINISTRATOR},{COMPANY_OPERATOR},{COMPANY_OPERATOR_ALL_PROJECTS}," +
                $"{VX_OPERATOR},{FULL_USER},{END_USER},{END_USER_DOWNLOAD},{CODER},{GUEST}";

            /// <summary>
            /// Nine roles: ALL_EXCEPT_EXTERNAL_API without GUEST.
            /// </summary>
            public const string ALL_EXCEPT_GUEST =
                $"{SYSTEM_ADMINISTRATOR},{COMPANY_ADMINISTRATOR},{COMPANY_OPERATOR},{COMPANY_OPERATOR_ALL_PROJECTS}," +
                $"{VX_OPERATOR},{FULL_USER},{END_USER},{END_USER_DOWNLOAD},{CODER}";

            /// <summary>
            /// Nine roles: ALL_EXCEPT_EXTERNAL_API without VX_OPERATOR, with GUEST and CODER listed
            /// in swapped order. The order does not change which roles the list contains.
            /// </summary>
            public const string ALL_EXCEPT_VX_OPERATOR =
                $"{SYSTEM_ADMINISTRATOR},{COMPANY_ADMINISTRATOR},{COMPANY_OPERATOR},{COMPANY_OPERATOR_ALL_PROJECTS}," +
                $"{FULL_USER},{END_USER},{END_USER_DOWNLOAD},{GUEST},{CODER}";
            /// <summary>
            /// Three roles, each of which is also in every ALL list above.
            /// </summary>
            public const string END_USERS = $"{FULL_USER},{END_USER},{END_USER_DOWNLOAD}";
        }
        #endregion

        #region Password

        public static class Password
        {
            /// <summary>
            /// Four lookaheads require at least one ASCII upper-case letter, one ASCII lower-case
            /// letter, one digit, and one character outside a-z, A-Z and 0-9; .{4,} then requires
            /// four or more characters. Ab1! passes, while Abcd1 fails because it has no symbol. A
            /// non-ASCII letter such as é counts as the symbol.
            /// </summary>
            public const string PasswordStrengthPattern = @"^(?=.*?[A-Z])(?=.*?[a-z])(?=.*?[0-9])(?=.*?[^a-zA-Z0-9]).{4,}$";
        }
        #endregion

        #region SewerElementType

        /// <summary>
        /// Upper-case codes. ProjectModule's Sec, Lat and Nod differ from these in case.
        /// </summary>
        public static class SewerElementType
        {
            public const string Node = "NOD";
            public const string Section = "SEC";
            public const string Lateral = "LAT";
        }
        #endregion

        #region VALVARIA FILE SYSTEM

        /// <summary>
        /// Display type names and the path separator. The two folder paths are static readonly
        /// rather than const because they interpolate a char, and constant interpolation accepts
        /// only constant strings.
        /// </summary>
        public static class ValvariaFileSystemItemTypes
        {
            public const string Folder = "Folder";
            public const string File = "File";
            /// <summary>
            /// Parent folder contains a space, unlike the other two names.
            /// </summary>
            public const string Parent = "Parent folder";
            public const char EncodedDelimiter = '/';
            /// <summary>
            /// Evaluates to Misc/Docu/, a subfolder of ProjectMiscFolderPath.
            /// </summary>
            public static readonly string ProjectDocumentsFolderPath = $"Misc{EncodedDelimiter}Docu{EncodedDelimiter}";
            public static readonly string ProjectMiscFolderPath = $"Misc{EncodedDelimiter}";
        }

        /// <summary>
        /// The numbers fix the order Parent, Folder, File as 0, 1, 2, so sorting by this enum puts
        /// the parent entry first. The member names match the strings above, except that Parent's
        /// display text is Parent folder.
        /// </summary>
        public enum ValvariaFileSystemItemEnum : int
        {
            Parent = 0,
            Folder = 1,
            File = 2
        }
        #endregion
    }
}
