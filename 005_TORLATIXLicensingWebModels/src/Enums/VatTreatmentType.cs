/*
 * Three VAT treatment categories (UK, EU and outside the EU), implicitly numbered 0 to 2.
 */
namespace TORLATIX.Licensing.WebModels.Enums
{
    public enum VatTreatmentType
    {
        Uk,
        Eu,
        NonEu
    }
}
