/*
 * Relative paths for user, company, token and single sign-on calls. Entries that end in a {0}
 * query value are composite-format templates that need exactly one argument inserted before use.
 * The rest are used as they stand.
 */
namespace Web.CommonModels;

public static class CommonLoginEndpoints
{
    public const string ResetPassword = "common/user/reset";
    public const string Register = "common/user/registration";
    public const string Login = "common/user/login";
    public const string Logout = "common/user/logout";
    public const string LoginGuest = "common/user/guest-token";
    public const string GetUser = "common/user/application-user?userId={0}";
    public const string UsersList = "common/user/application-user/list";
    public const string AddUser = "common/user/to-confirm";
    public const string UpdateUser = "common/user/application-user";
    /// <summary>
    /// Falls under info/ rather than common/, as does GetStatus.
    /// </summary>
    public const string CheckToken = "info/token";
    public const string GetStatus = "info/Status/Get";
    public const string GetIdentityUser = "common/user?userId={0}";
    public const string GetIdentityUserByEmail = "common/user/email?email={0}";
    public const string UpdateIdentityUser = "common/user";
    public const string GetUserByName = "common/user/application-user-by-alias?alias={0}";
    /// <summary>
    /// Identical text to GetUser, so nothing in the path tells the two apart.
    /// </summary>
    public const string DeleteUser = "common/user/application-user?userId={0}";
    /// <summary>
    /// Always asks for deleted companies as well, because includeDeleted=true is fixed in the
    /// template.
    /// </summary>
    public const string GetCompany = "common/company?id={0}&includeDeleted=true";
    public const string UpdateCompany = "common/company";
    public const string GetCompaniesList = "common/company/list";
    public const string GetCompaniesListFilter = "common/company/filter";
    public const string GetCompaniesByParent = "common/company/subaccounts?id={0}";
    public const string CreateCompany = "common/company/registration";
    public const string GetCompanyByRegistrationToken = "common/company/registration-token?token={0}";
    public const string GetCompanyByEmail = "common/company/email?email={0}";
    /// <summary>
    /// Same text as CreateCompany, so both resolve to one path.
    /// </summary>
    public const string RegisterCompany = "common/company/registration";
    public const string DeleteCompany = "common/company?id={0}";
    public const string RemindPassword = "common/user/remind";
    public const string ImpersonateAdmin = "common/user/access-token";
    public const string LoginApplicationUser = "common/user/token";
    public const string SsoSettings = "common/company/sso/settings";
    /// <summary>
    /// Same path as SsoSettings, plus a companyId query slot.
    /// </summary>
    public const string GetSsoSettings = "common/company/sso/settings?companyId={0}";
    public const string SsoCheckName = "common/company/sso/checkname";
    /// <summary>
    /// A single segment with no common/ prefix and no placeholder.
    /// </summary>
    public const string LegacyToken = "Token";
}
