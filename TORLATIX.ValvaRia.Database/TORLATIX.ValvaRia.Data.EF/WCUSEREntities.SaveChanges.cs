using System.Data.Entity.Core.Objects;
using TORLATIX.ValvaRia;

namespace TORLATIX.ValvaRia.Data.EF
{
    public partial class WCUSEREntities
    {
        /// <summary>
        /// Saves the pending changes. With updateTriggers the changes are accepted and the program
        /// is told what was added and changed (its change messages); without, the save is silent
        /// and the changes stay tracked, as ObjectContext.SaveChanges(false) leaves them.
        /// </summary>
        public int SaveChanges(bool updateTriggers)
        {
            return updateTriggers ? this.SaveAndSendMessages() : SaveChanges(SaveOptions.DetectChangesBeforeSave);
        }
    }
}
