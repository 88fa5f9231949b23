using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia
{
    /// <summary>
    /// Saves an object context and tells the program what was added and changed: one
    /// Messages.NewBusinessObject per added entity and one Messages.BusinessObjectChanged per
    /// modified entity, spread after the save succeeded.
    /// </summary>
    public static class ObjectContextChangeHandlingExtensions
    {
        /// <summary>A message that waits until its save has gone through.</summary>
        public class ChangeMessage
        {
            public Messages Message { get; set; }

            public object Entity { get; set; }
        }

        /// <summary>
        /// Collects the messages for the pending changes; must run before SaveChanges, which
        /// accepts the changes and forgets their states.
        /// </summary>
        public static List<ChangeMessage> PrepareChangeMessages(this ObjectContext context)
        {
            ObjectStateManager states = context.ObjectStateManager;
            return states.GetObjectStateEntries(EntityState.Added).Where(e => !e.IsRelationship && e.Entity != null)
                .Select(e => new ChangeMessage { Message = Messages.NewBusinessObject, Entity = e.Entity })
                .Concat(states.GetObjectStateEntries(EntityState.Modified).Where(e => !e.IsRelationship && e.Entity != null)
                    .Select(e => new ChangeMessage { Message = Messages.BusinessObjectChanged, Entity = e.Entity }))
                .ToList();
        }

        /// <summary>Spreads the collected messages in their order, each with its entity.</summary>
        public static void SpreadMessages(IEnumerable<ChangeMessage> messages, object sender)
        {
            foreach (ChangeMessage message in messages.ToList())
            {
                Messaging.SpreadMessage(sender, message.Message, message.Entity);
            }
        }

        /// <summary>
        /// Saves the context and then spreads the messages of what the save wrote; a failing save
        /// throws and sends nothing.
        /// </summary>
        public static int SaveAndSendMessages(this ObjectContext context)
        {
            List<ChangeMessage> messages = context.PrepareChangeMessages();
            int written = context.SaveChanges();
            SpreadMessages(messages, context);
            return written;
        }
    }
}
