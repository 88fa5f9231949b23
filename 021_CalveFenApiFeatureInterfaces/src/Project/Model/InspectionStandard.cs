/*
 * Names an inspection standard by Name, Country and Language and holds six optional Guid ids: a
 * catalog and a template for each of section, lateral and node. Each id is a Guid? and stays null
 * when not given.
 */
using System;

namespace CalveFen.Api.FeatureInterfaces.Project.Model
{
    [ApiDataContract]
    public sealed class InspectionStandard
    {
        [ApiDataMember(1)]
        public string Name { get; set; }

        [ApiDataMember(2)]
        public string Country { get; set; }

        [ApiDataMember(3)]
        public string Language { get; set; }

        [ApiDataMember(4)]
        public Guid? SectionCatalogId { get; set; }

        [ApiDataMember(5)]
        public Guid? SectionTemplateId { get; set; }

        [ApiDataMember(6)]
        public Guid? LateralCatalogId { get; set; }

        [ApiDataMember(7)]
        public Guid? LateralTemplateId { get; set; }

        [ApiDataMember(8)]
        public Guid? NodeCatalogId { get; set; }

        [ApiDataMember(9)]
        public Guid? NodeTemplateId { get; set; }
    }
}
