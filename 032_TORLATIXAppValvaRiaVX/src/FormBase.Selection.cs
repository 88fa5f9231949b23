using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node;

namespace TORLATIX.App.ValvaRia.VX
{
	/// <summary>
	/// What the project forms say about their selection: whether the main grid selects several
	/// objects, the observation lists' selection and the selected node.
	/// </summary>
	public static class FormBaseSelection
	{
		extension(FormBase form)
		{
			/// <summary>Whether the main grid lets the user select several objects at once.</summary>
			public bool IsMultiSelectActive() => form.GetMainObjectGridContainer().Grid.MultiSelect;

			/// <summary>Whether the form's observation list selects several observations; the forms hold no observation list.</summary>
			public bool IsObservationsControlsMultiselectChecked => false;

			/// <summary>The observations selected in the form's observation list; the forms hold no observation list.</summary>
			public IEnumerable<Guid> GetChildObservationControlSelectedIds() => Enumerable.Empty<Guid>();
		}

		extension(NodeForm form)
		{
			/// <summary>The node of the grid's current row; null while none is selected.</summary>
			public NodeRowModel CurrentNodeRow => form.GetMainObjectGridContainer().Grid.CurrentRow?.DataBoundItem as NodeRowModel;
		}
	}
}
