/*
 * Produces IDataServiceHelper instances and takes no arguments to do so.
 */
namespace CalveFen.Api.DataServices.Helpers.Interfaces;

public interface IDataServiceHelperFactory
{
    IDataServiceHelper Create();
}
