/*
 * Specializes the generic pager for inspection-filtering parent rows, passing the data loader
 * unchanged to the base class.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Valvaria.Merger.App.Features.InspectionFiltering;

namespace Valvaria.Merger.App.Features.Common;

public class InspectionFilteringPagination(Func<Task<List<ParentItemViewModel>>> getData) : PaginationViewModel<ParentItemViewModel>(getData)
{
}
