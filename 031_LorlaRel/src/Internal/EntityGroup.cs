/*
 * Collects entities under an integer Id. Entities is created in the constructor so AddEntity can
 * append at once, and Value is left for callers to set.
 */
using LorlaRel.NDK;
using System;
using LorlaRel.RTL;

namespace Internal
{
    internal class EntityGroup
    {
        public System.Int32 Id;
        public System.Int32 Value;
        public TList<Entity> Entities;
        public EntityGroup( System.Int32 id )
        {
            Id = id;
            Entities = new LorlaRel.RTL.TList<Entity>();
        }

        public void AddEntity(Entity entity)
        {
            Entities.Add(entity);
        }
    }
}
