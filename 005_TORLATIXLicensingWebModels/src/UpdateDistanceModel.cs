/*
 * Two payloads that each pair a company id with a used amount stored as a long: one for distance
 * and one for project size.
 */
using System;

namespace TORLATIX.Licensing.WebModels
{
    public class UpdateDistanceModel
    {
        public Guid CompanyId { get; set; }
        public long UsedDistance { get; set; }
    }

    public class UpdateProjectSizeModel
    {
        public Guid CompanyId { get; set; }
        public long UsedSize { get; set; }
    }

}
