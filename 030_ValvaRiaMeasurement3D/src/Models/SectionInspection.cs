namespace ValvaRia.Measurement3D.Models
{
    using System;

    /// <summary>
    /// Records one inspection of a section. SectionPk links it to its Section.
    /// </summary>
    public class SectionInspection
    {
        /// <summary>
        /// Unique primary key.
        /// </summary>
        public Guid PK { get; set; }

        /// <summary>
        /// Primary key of section.
        /// </summary>
        public Guid SectionPk { get; set; }

        /// <summary>
        /// Inspection direction. Null if not defined.
        /// </summary>
        public int? InspectionDirection { get; set; }

        /// <summary>
        /// Start date of inspection. Null if not defined.
        /// </summary>
        public DateTime? StartDate { get; set; }
        
        /// <summary>
        /// Otherwise also known as lost.
        /// </summary>
        public bool IsAbandoned { get; set; }
    }
}
