/*
 * Holds the localized texts shared by common views. Each one is looked up through Translation.Txt
 * with three values: this class's full name as the section, an entry key, and an English fallback
 * text.
 */
using TORLATIX.Core;

namespace Valvaria.Merger.App.Features.Common;

public static class CommonViewsTranslations
{
	/// <summary>
	/// Matches the section name that is written out literally in every lookup below.
	/// </summary>
	private const string CLASS_NAME = "Valvaria.Merger.App.Features.Common.CommonViewsTranslations";

	/// <summary>
	/// Static readonly fields are filled once, when the class is first used, so each text stays
	/// fixed for the rest of the process.
	/// </summary>
	public static readonly string AddRemoteDatabaseProjectText = Translation.Txt("Valvaria.Merger.App.Features.Common.CommonViewsTranslations", "AddRemoteDatabaseProjectText", "Add remote database project");

	public static readonly string AddPresentTooltip = Translation.Txt("Valvaria.Merger.App.Features.Common.CommonViewsTranslations", "AddPresentTooltip", "Add present");

	public static readonly string SavePresentTooltip = Translation.Txt("Valvaria.Merger.App.Features.Common.CommonViewsTranslations", "SavePresentTooltip", "Save present");

	public static readonly string DeletePresentTooltip = Translation.Txt("Valvaria.Merger.App.Features.Common.CommonViewsTranslations", "DeletePresentTooltip", "Delete present");

	public static readonly string TestConnectionText = Translation.Txt("Valvaria.Merger.App.Features.Common.CommonViewsTranslations", "TestConnectionText", "Test connection");

	public static readonly string FailedConnectDatabaseText = Translation.Txt("Valvaria.Merger.App.Features.Common.CommonViewsTranslations", "FailedConnectDatabaseText", "Failed to connect to database server:");

	public static readonly string CommonViewsPresetText = Translation.Txt("Valvaria.Merger.App.Features.Common.CommonViewsTranslations", "CommonViewsPresetText", "Preset:");

	/// <summary>
	/// The lookup key here is ServerAddressHintNew2, not the field name. The database, user name
	/// and password hints likewise use keys ending in New, so renaming a field does not change
	/// which entry is read.
	/// </summary>
	public static readonly string ServerAddressHint = Translation.Txt("Valvaria.Merger.App.Features.Common.CommonViewsTranslations", "ServerAddressHintNew2", "Server name, for example: localhost");

	public static readonly string ServiceNameHint = Translation.Txt("Valvaria.Merger.App.Features.Common.CommonViewsTranslations", "ServiceNameHint", "Service/Server instance name, for example: SQLEXPRESS");

	public static readonly string DatabaseHint = Translation.Txt("Valvaria.Merger.App.Features.Common.CommonViewsTranslations", "DatabaseHintNew", "Project's database name");

	public static readonly string UserNameHint = Translation.Txt("Valvaria.Merger.App.Features.Common.CommonViewsTranslations", "UserNameHintNew", "Username (optional)");

	/// <summary>
	/// The user name and password hints mark both fields as optional in their fallback text.
	/// </summary>
	public static readonly string PasswordHint = Translation.Txt("Valvaria.Merger.App.Features.Common.CommonViewsTranslations", "PasswordHintNew", "Password (optional)");

	public static readonly string DatabaseText = Translation.Txt("Valvaria.Merger.App.Features.Common.CommonViewsTranslations", "DatabaseText", "Database:");

	public static readonly string OKText = Translation.Txt("Valvaria.Merger.App.Features.Common.CommonViewsTranslations", "OKText", "OK");

	/// <summary>
	/// Carries no colon; PaginationViewModel appends a colon and a space when it shows this text.
	/// </summary>
	public static readonly string ItemsPerPageText = Translation.Txt("Valvaria.Merger.App.Features.Common.CommonViewsTranslations", "ItemsPerPageText", "Rows per page");
}
