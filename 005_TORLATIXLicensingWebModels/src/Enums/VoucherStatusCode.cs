/*
 * Voucher state, with UnUsed as 0 and Used as 1 by default numbering.
 */
namespace TORLATIX.Licensing.WebModels.Enums
{
    public enum VoucherStatusCode
    {
        UnUsed,
        Used
    }
}
