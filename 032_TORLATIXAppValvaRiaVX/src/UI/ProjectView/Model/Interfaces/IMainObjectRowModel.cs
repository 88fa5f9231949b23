/*
 * Row models that report how many inspections and documents they hold.
 */
namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces
{
    public interface IMainObjectRowModel
    {
        int GetInspectionsCount();
        int GetDocumentsCount();
    }
}
