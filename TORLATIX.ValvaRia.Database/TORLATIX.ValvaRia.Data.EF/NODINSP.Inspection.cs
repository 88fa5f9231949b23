using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.ValvaRia.Data.EF
{
    public partial class NODINSP : IObjectInspection
    {
    }
}
