/*
 * Hands out a cross-standards service; CrossStandardsServiceProvider builds one from JSON.
 */
using TORLATIX.ValvaRia.Template.CrossStandards.Service;

namespace TORLATIX.ValvaRia.Template.CrossStandards
{
    public interface ICrossStandardsServiceProvider
    {
        ICrossStandardsService CreateCrossStandardsService();
    }
}
