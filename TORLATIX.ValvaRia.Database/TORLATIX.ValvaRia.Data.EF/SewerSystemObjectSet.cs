using System;
using System.Linq;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// The sewer system's objects of a project, nodes and sections together, found by key.
    /// </summary>
    public class SewerSystemObjectSet
    {
        private readonly WCUSEREntities _context;

        internal SewerSystemObjectSet(WCUSEREntities context)
        {
            _context = context;
        }

        /// <summary>
        /// The node or section with that key, with its user columns read from the database now;
        /// null when neither table holds it.
        /// </summary>
        public ISewerObject Find(Guid key)
        {
            NODE node = _context.NODE.FirstOrDefault(n => n.OBJ_PK == key);
            if (node != null)
            {
                node.UserColumns = SewerObjectColumns.ReadUserColumns(_context, "NODE", typeof(NODE), key);
                return node;
            }

            SECTION section = _context.SECTION.FirstOrDefault(s => s.OBJ_PK == key);
            if (section != null)
            {
                section.UserColumns = SewerObjectColumns.ReadUserColumns(_context, "SECTION", typeof(SECTION), key);
                return section;
            }

            return null;
        }
    }
}
