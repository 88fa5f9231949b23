/*
 * Gathers all the record lists of one data set, each list tagged with the name of its records,
 * together with the code tables and two single values. The constructor creates empty lists for
 * most members, so callers can add records to those lists at once.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.Models.Hansen;
using TORLATIX.ValvaRia.DataExchange.Models.Hansen.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Models.Hansen.Entities
{
    public class HansenStandardModel
    {
        /// <summary>
        /// NewLaterals, Operators, Infos and ReturnInfos are not created here and stay null until
        /// assigned, so check them before adding to them.
        /// </summary>
        public HansenStandardModel()
        {
            Sections = new List<SectionHansen>();
            Laterals = new List<SectionHansen>();
            CodeTables = new CodeLookupCollection();

            SectionsExtended = new List<SectionExtendedHansen>();
            NewSections = new List<NewSectionExtendedHansen>();
            SectionObservations = new List<SectionObservationHansen>();
            NewSectionObservations = new List<NewSectionObservationHansen>();
            ObservationMediaFiles = new List<MediaHansen>();
        }

        /// <summary>
        /// Sections and Laterals carry the same CCTVFLEX tag and the same element type; nothing
        /// here decides which record goes into which list.
        /// </summary>
        [DataExchangeName("CCTVFLEX")]
        public List<SectionHansen> Sections { get; set; }

        [DataExchangeName("SRCESCTV")]
        public List<SectionExtendedHansen> SectionsExtended { get; set; }

        /// <summary>
        /// NewSections and NewLaterals likewise share the NEWSCTV tag.
        /// </summary>
        [DataExchangeName("NEWSCTV")]
        public List<NewSectionExtendedHansen> NewSections { get; set; }

        [DataExchangeName("CCTVFLEX")]
        public List< SectionHansen> Laterals { get; set; }

        [DataExchangeName("NEWSCTV")]
        public List<NewSectionExtendedHansen> NewLaterals { get; set; }


        [DataExchangeName("SRCESMFO")]
        public List<SectionObservationHansen> SectionObservations { get; set; }

        [DataExchangeName("NEWSMFO")]
        public List<NewSectionObservationHansen> NewSectionObservations { get; set; }

        [DataExchangeName("SRCEIMAG")]
        public List<MediaHansen> ObservationMediaFiles { get; set; }

        [DataExchangeName("OPERATOR")]
        public List<Operator> Operators { get; set; }

        [DataExchangeName("INFO")]
        public List<HansenInfo> Infos { get; set; }

        [DataExchangeName("RETURNINFO")]
        public List<HansenReturnInfo> ReturnInfos { get; set; }

        /// <summary>
        /// This is the only collection member without a DataExchangeName; tables are read by name
        /// through CodeLookupCollection.GetList.
        /// </summary>
        public CodeLookupCollection CodeTables { get; set; }

        /// <summary>
        /// Identifies the project number for which the CCTVFLEx file was created.
        /// </summary>
        [DataExchangeName("PROJECT")]
        public string? ProjectNumber { get; set; }

        [DataExchangeName("COUNTRY")]
        public string? Country { get; set; }
    }
}
