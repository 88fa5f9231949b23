/*
 * Creates an IWCv2DataContext, or an IWCv2DataSet for one model type, from connection info for the
 * project, project meta and global meta databases plus a logger passed with each call. T must
 * derive from DataModelBase and have a parameterless constructor.
 */
using Microsoft.Extensions.Logging;
using CalveFen.Api.FeatureInterfaces.Types;
using CalveFen.Data;
using CalveFen.Data.Interfaces;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Api.DataServices.Helpers.Interfaces;

public interface IDataContextHelper
{
    IWCv2DataContext CreateDataContext(
        DataConnectionInfo projectDbConnectionInfo,
        DataConnectionInfo projectMetaDbConnectionInfo,
        DataConnectionInfo globalMetaDbConnectionInfo,
        ILogger logger);

    IWCv2DataSet<T> GetDataSet<T>(
        DataConnectionInfo projectDbConnectionInfo,
        DataConnectionInfo projectMetaDbConnectionInfo,
        DataConnectionInfo globalMetaDbConnectionInfo,
        ILogger logger) where T : DataModelBase, new();
}
