// Generated: the WCMETA model's relationships, declared for EF's attribute-based type loading.
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.ValvaRia.Data.EF;

