using System;

namespace TORLATIX.ValvaRia.Data.EF
{
    public partial class PROJECT
    {
        /// <summary>The project key (PRJ_PK).</summary>
        public Guid PrimaryKey => PRJ_PK;
    }
}
