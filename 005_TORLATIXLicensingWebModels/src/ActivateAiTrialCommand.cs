/*
 * Request data naming a company, an optional imperial-units flag that stays null when not sent,
 * and a country.
 */
using System;

namespace TORLATIX.Licensing.WebModels
{
    public class ActivateAiTrialCommand
    {
        public Guid CompanyId { get; set; }
        public bool? UseImperialSystem { get; set; }
        public string Country { get; set; }
    }
}
