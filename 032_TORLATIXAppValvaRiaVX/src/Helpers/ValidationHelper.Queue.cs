using System.Linq;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX.Helpers
{
    internal static partial class ValidationHelper
    {
        /// <summary>After the rule file changed, every row of the open project forms waits for validation again.</summary>
        public static void RefreshValidationQueueOnAllTabs()
        {
            foreach (FormBase form in OpenForms())
                foreach (var row in form.Rows)
                    MarkToRevalidate(row);
        }

        /// <summary>
        /// The background validation is the validation pane's, which is not part of this program: the
        /// open forms draw their grids again, so the rows waiting for validation show "?".
        /// </summary>
        public static void StartBackgroundValidation()
        {
            foreach (FormBase form in OpenForms())
                form.GetMainObjectGridContainer().Grid.Invalidate();
        }

        private static FormBase[] OpenForms()
        {
            WCProject project = WCProject.CurrentProject;
            return project == null ? new FormBase[0] : new[] { project.SectionForm, project.LSForm, project.NodeForm }.OfType<FormBase>().Distinct().ToArray();
        }
    }
}
