using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TORLATIX.Core_WIN.UI.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Extensions
{
    public static class AutoCompleteEditorExtensions
    {
        /// <summary>The source of a section reference editor: the keys of the project's sections (not deleted) the predicate takes, in key order.</summary>
        public static Func<IEnumerable<string>> SetSectionUpdateHandler(this AutoCompleteEditor editor, Expression<Func<SECTION, bool>> predicate)
        {
            return () => WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
                context.SECTION.Where(s => s.OBJ_Deleted == null).Where(predicate).Select(s => s.OBJ_Key).OrderBy(k => k).ToList());
        }
    }
}
