using System.Data.Entity.Core.Objects;
using TORLATIX.ValvaRia;

namespace TORLATIX.ValvaRia.Data.EF
{
    public partial class WCUSEREntities
    {
        /// <summary>
        /// Saves and accepts the pending changes (a context is saved several times, e.g. while an
        /// observation is entered). With updateTriggers the program is also told what was added and
        /// changed (its change messages); without, the save is silent.
        /// </summary>
        public int SaveChanges(bool updateTriggers)
        {
            return updateTriggers ? this.SaveAndSendMessages() : SaveChanges(SaveOptions.DetectChangesBeforeSave | SaveOptions.AcceptAllChangesAfterSave);
        }
    }
}
