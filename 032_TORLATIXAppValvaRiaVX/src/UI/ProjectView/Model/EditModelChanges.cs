/*
 * Collects entity objects waiting to be saved, split into metadata-database objects and
 * user-database objects, each sorted into Added, Modified or Deleted. Single objects are filed
 * through Add with flags, and another collector's contents can be merged in. Changes gathered in
 * several places can then end up in one instance.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model
{
    public class EditModelChanges
    {
        /// <summary>
        /// Each dictionary starts with exactly these three keys, so indexing any other EntityState
        /// throws KeyNotFoundException.
        /// </summary>
        public Dictionary<EntityState, List<EntityObject>> MetaDBObjects { set; get; } = new Dictionary<EntityState, List<EntityObject>>()
        {
            { EntityState.Modified, new List<EntityObject>() },
            { EntityState.Added, new List<EntityObject>() },
            { EntityState.Deleted ,new List<EntityObject>() }
        };
        public Dictionary<EntityState, List<EntityObject>> UserDBObjects { set; get; } = new Dictionary<EntityState, List<EntityObject>>()
        {
            { EntityState.Modified, new List<EntityObject>() },
            { EntityState.Added, new List<EntityObject>() },
            { EntityState.Deleted ,new List<EntityObject>() }
        };

        /// <summary>
        /// isNew takes precedence over isDeleted: an object flagged as both is filed as Added, and
        /// an object with neither flag goes to Modified.
        /// </summary>
        public void Add(EntityObject entityObject, bool isMetaDBObject, bool isNew, bool isDeleted)
        {
            var changeDetail = isMetaDBObject ? MetaDBObjects : UserDBObjects;
            if (isNew)
            {
                changeDetail[EntityState.Added].Add(entityObject);
            }
            else if (isDeleted)
            {
                changeDetail[EntityState.Deleted].Add(entityObject);
            }
            else
            {
                changeDetail[EntityState.Modified].Add(entityObject);
            }
        }
        
        public void Add(EditModelChanges other)
        {
            MetaDBObjects[EntityState.Added].AddRange(other.MetaDBObjects[EntityState.Added]);
            // Added and Deleted are appended with duplicates kept, but Modified is merged through
            // Union. Union drops items that EntityObjectComparer judges equal and keeps the first
            // one seen, so [A,B] merged with [B,C] gives [A,B,C]. The Modified list is replaced by
            // a new instance, so a reference held to the old list no longer sees later additions.
            MetaDBObjects[EntityState.Modified] = MetaDBObjects[EntityState.Modified].Union(other.MetaDBObjects[EntityState.Modified], new EntityObjectComparer()).ToList();
            MetaDBObjects[EntityState.Deleted].AddRange(other.MetaDBObjects[EntityState.Deleted]);

            UserDBObjects[EntityState.Added].AddRange(other.UserDBObjects[EntityState.Added]);
            UserDBObjects[EntityState.Modified] = UserDBObjects[EntityState.Modified].Union(other.UserDBObjects[EntityState.Modified], new EntityObjectComparer()).ToList();
            UserDBObjects[EntityState.Deleted].AddRange(other.UserDBObjects[EntityState.Deleted]);
        }
    }
}
