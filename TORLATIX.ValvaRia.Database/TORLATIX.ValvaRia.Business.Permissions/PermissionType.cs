namespace TORLATIX.ValvaRia.Business.Permissions
{
	/// <summary>
	/// The rights a program user can hold; each gates one group of commands or edits.
	/// </summary>
	public enum PermissionType
	{
		Edit,
		WriteDelete,
		EditGlobalMetaData,
		UpdateCatalogueData,
		WorkOrderProcedure,
		WorkOrderGroup,
		ValvaRiaDataAdministrationRead,
		ValvaRiaData_ProjectAddExisting,
		ValvaRiaDataTemplateEditor,
		ValvaRiaDataCatalogEditor,
		ValvaRiaContentReadAndPopulate,
		ReportDesignerPrintLayout,
		AradexCreateAdd
	}
}
