/*
 * Supplies the project view with grid rows of global equipment, operators, participants, work
 * groups and work processes, and writes edits and soft deletes for them back. Reads go through the
 * RPC data service. Each request carries the connection info of all three databases plus the
 * wanted property names. RetrieveDataViewItems collects the streamed chunks synchronously before
 * they are wrapped into row models. Writes go straight to the global meta database through the
 * generic Delete and AddOrUpdate helpers. The usage checks query the project user database
 * instead.
 */
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Equipment;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.RpcImplementation;
using CalveFen.Data.Model.Global;
using CalveFen.Rpc.ClientNet48;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Threading.Tasks;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Operator;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Participant;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.WorkGroup;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.WorkProcess;
using CalveFen.Api.FeatureInterfaces.Data;
using CalveFen.Api.FeatureInterfaces.Services;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView
{
    public class WCv2ViewModelDataProvider : IViewModelDataProvider
    {
        /// <summary>
        /// Project database: the only one the usage checks query, and its connection info is sent
        /// with every view request.
        /// </summary>
        private readonly UserDatabase _userDb;
        /// <summary>
        /// Used only to supply connection info for view requests.
        /// </summary>
        private readonly MetaDatabase _metaDb;
        /// <summary>
        /// Target of every write and of GetGlobalMetaEntityObject, and also sent as connection
        /// info.
        /// </summary>
        private readonly MetaDatabase _globalMetaDb;

        /// <summary>
        /// Resolved from the RPC client singleton on each access rather than stored.
        /// </summary>
        private static IApiDataService _dataService => ValvaRiaRpcClient.Instance.GetDataService();

        /// <summary>
        /// Initiates an asynchronous server call and retrieves the data view items.
        /// The method awaits all chunks before returning the aggregated list.
        /// The method never returns null. If the response has no data, the method returns an empty list.
        /// There is a blocking method call inside, so it should be used to obtain data in UI methods only.
        /// </summary>
        /// <param name="getItemsFunc">Specify which method should be called to retrieve the specific table list.
        ///                            Typically its GetXXX() from the response object.</param>
        private static List<T> RetrieveDataViewItems<T, TResponse>(
            IAsyncEnumerable<TResponse> asyncEnumerable,
            Func<TResponse, List<T>> getItemsFunc)
        {
            // Running the loop on the thread pool means its continuations do not need the calling
            // thread, which GetResult blocks until the whole stream is read. An exception from the
            // stream is rethrown here by GetResult.
            return Task.Run(async () =>
            {
                var wholeResponse = new List<T>();
                await foreach (var chunk in asyncEnumerable)
                {
                    var tableItems = getItemsFunc(chunk);
                    // Null or empty chunks are skipped. For example, chunks holding 3 items, null
                    // and 2 items give one list of 5.
                    if (tableItems != null && tableItems.Any())
                    {
                        wholeResponse.AddRange(tableItems);
                    }
                }

                return wholeResponse;
            }).GetAwaiter().GetResult();
        }

        public WCv2ViewModelDataProvider(UserDatabase userDb, MetaDatabase metaDb, MetaDatabase globalMetaDb)
        {
            _userDb = userDb;
            _metaDb = metaDb;
            _globalMetaDb = globalMetaDb;
        }

        public bool AreEquipmentsUsedInProject(IEnumerable<Guid> ids)
        {
            // Null or empty input answers false without opening the database.
            if (ids == null || !ids.Any())
            {
                return false;
            }

            // The cast to Guid? matches the nullable REF columns. The set also collapses duplicate
            // ids.
            var idsToCheck = ids.Cast<Guid?>().ToHashSet(); // Performance optimization for .Contains()
            return _userDb.ExecuteFunc(context =>
            {
                // Only rows whose deleted stamp is null count. The tables are checked in order
                // SECINSP, NODINSP, JOB, and each later query runs only if nothing was found yet.
                var isUsed = context.SECINSP.Any(t => idsToCheck.Contains(t.INS_Equipment_REF) && t.INS_Deleted == null);
                if (!isUsed)
                {
                    isUsed = context.NODINSP.Any(t => idsToCheck.Contains(t.INS_Equipment_REF) && t.INS_Deleted == null);
                }

                if (!isUsed)
                {
                    isUsed = context.JOB.Any(t => idsToCheck.Contains(t.JOB_Equipment_REF) && t.JOB_Deleted == null);
                }

                return isUsed;
            });
        }

        public bool AreOperatorsUsedInProject(IEnumerable<Guid> ids)
        {
            // Same rules as the equipment check, applied to the operator reference columns of the
            // same three tables.
            if (ids == null || !ids.Any())
            {
                return false;
            }

            var idsToCheck = ids.Cast<Guid?>().ToHashSet(); // Performance optimization for .Contains()
            return _userDb.ExecuteFunc(context =>
            {
                var isUsed = context.SECINSP.Any(t => idsToCheck.Contains(t.INS_Operator_REF) && t.INS_Deleted == null);
                if (!isUsed)
                {
                    isUsed = context.NODINSP.Any(t => idsToCheck.Contains(t.INS_Operator_REF) && t.INS_Deleted == null);
                }

                if (!isUsed)
                {
                    isUsed = context.JOB.Any(t => idsToCheck.Contains(t.JOB_Operator_REF) && t.JOB_Deleted == null);
                }

                return isUsed;
            });
        }

        #region Project Data Management

        public IList<EquipmentRowModel> GetEquipments(IEnumerable<string> propertyNames)
        {
            // propertyNames must not be null, because CreateDataGetViewItemsRequest calls ToArray
            // on it. The t?.Items selector tolerates a null chunk.
            return RetrieveDataViewItems(_dataService.GlobalEquipmentViewItemsAsync(CreateDataGetViewItemsRequest(propertyNames)), t => t?.Items)
                .Select(t => new EquipmentRowModel(t)).ToList();
        }

        public void DeleteGlobalEquipments(IEnumerable<Guid> ids)
        {
            if (ids?.Any() == true)
            {
                // One timestamp is taken for the whole batch, so all rows deleted together carry
                // the same deletion time. Rows are marked, not removed.
                var timestamp = DateTime.Now;

                Delete<EQUIPMENT>(_globalMetaDb, t => ids.Contains(t.EQ_PK), t => t.EQ_Deleted = timestamp);
            }
        }

        public void UpdateGlobalEquipment(Guid id, Dictionary<string, object> modifications)
        {
            // Null or empty modifications do nothing. Otherwise the row with this id is updated,
            // or a new one is created if none matches.
            if (modifications != null && modifications.Any())
            {
                AddOrUpdate<EQUIPMENT>(_globalMetaDb, t => t.EQ_PK == id, modifications);
            }
        }

        public IList<OperatorRowModel> GetOperators(IEnumerable<string> propertyNames)
        {
            return RetrieveDataViewItems(_dataService.GlobalOperatorViewItemsAsync(CreateDataGetViewItemsRequest(propertyNames)), t => t?.Items)
                .Select(t => new OperatorRowModel(t)).ToList();
        }

        public void DeleteGlobalOperators(IEnumerable<Guid> ids)
        {
            if (ids?.Any() == true)
            {
                var timestamp = DateTime.Now;

                Delete<OPERATOR>(_globalMetaDb, t => ids.Contains(t.OP_PK), t => t.OP_Deleted = timestamp);
            }
        }

        public void UpdateGlobalOperator(Guid id, Dictionary<string, object> modifications)
        {
            if (modifications != null && modifications.Any())
            {
                AddOrUpdate<OPERATOR>(_globalMetaDb, t => t.OP_PK == id, modifications);
            }
        }

        public IList<ParticipantRowModel> GetParticipants(IEnumerable<string> propertyNames)
        {
            return RetrieveDataViewItems(_dataService.GlobalParticipantViewItemsAsync(CreateDataGetViewItemsRequest(propertyNames)), t => t?.Items)
                .Select(t => new ParticipantRowModel(t)).ToList();
        }

        public void DeleteGlobalParticipants(IEnumerable<Guid> ids)
        {
            if (ids?.Any() == true)
            {
                var timestamp = DateTime.Now;

                Delete<PARTICIPANT>(_globalMetaDb, t => ids.Contains(t.P_PK), t => t.P_Deleted = timestamp);
            }
        }

        public void UpdateGlobalParticipant(Guid id, Dictionary<string, object> modifications)
        {
            if (modifications != null && modifications.Any())
            {
                AddOrUpdate<PARTICIPANT>(_globalMetaDb, t => t.P_PK == id, modifications);
            }
        }

        public IList<WorkGroupRowModel> GetWorkGroups(IEnumerable<string> propertyNames)
        {
            return RetrieveDataViewItems(_dataService.GlobalWorkGroupViewItemsAsync(CreateDataGetViewItemsRequest(propertyNames)), t => t?.Items)
                .Select(t => new WorkGroupRowModel(t)).ToList();
        }

        public void DeleteGlobalWorkGroups(IEnumerable<Guid> ids)
        {
            if (ids?.Any() == true)
            {
                var timestamp = DateTime.Now;

                Delete<WORKGROUP>(_globalMetaDb, t => ids.Contains(t.WG_PK), t => t.WG_Deleted = timestamp);
            }
        }

        public void UpdateGlobalWorkGroup(Guid id, Dictionary<string, object> modifications)
        {
            if (modifications != null && modifications.Any())
            {
                AddOrUpdate<WORKGROUP>(_globalMetaDb, t => t.WG_PK == id, modifications);
            }
        }

        public IList<WorkProcessRowModel> GetWorkProcesss(IEnumerable<string> propertyNames)
        {
            return RetrieveDataViewItems(_dataService.GlobalWorkProcessViewItemsAsync(CreateDataGetViewItemsRequest(propertyNames)), t => t?.Items)
                .Select(t => new WorkProcessRowModel(t)).ToList();
        }

        public void DeleteGlobalWorkProcesss(IEnumerable<Guid> ids)
        {
            if (ids?.Any() == true)
            {
                var timestamp = DateTime.Now;

                Delete<WORKPROC>(_globalMetaDb, t => ids.Contains(t.WP_PK), t => t.WP_Deleted = timestamp);
            }
        }

        public void UpdateGlobalWorkProcess(Guid id, Dictionary<string, object> modifications)
        {
            if (modifications != null && modifications.Any())
            {
                AddOrUpdate<WORKPROC>(_globalMetaDb, t => t.WP_PK == id, modifications);
            }
        }

        /// <summary>
        /// Property names are copied to an array here, so later changes to the caller's sequence do
        /// not affect the request.
        /// </summary>
        private DataGetViewItemsRequest CreateDataGetViewItemsRequest(IEnumerable<string> propertyNames)
        {
            return new DataGetViewItemsRequest()
            {
                ProjectDbConnectionInfo = _userDb.Connector.Connector.Information.ToApiConnectionInfo(),
                ProjectMetaDbConnectionInfo = _metaDb.Connector.Connector.Information.ToApiConnectionInfo(),
                GlobalMetaDbConnectionInfo = _globalMetaDb.Connector.Connector.Information.ToApiConnectionInfo(),
                PropertyNames = propertyNames.ToArray(),
            };
        }

        private static void Delete<T>(MetaDatabase metaDb, Func<T, bool> predicate, Action<T> deletedTimestamp)
            where T : EntityObject
        {
            // The predicate is a delegate, so matching happens on entities as they are enumerated
            // from the object set.
            metaDb.ExecuteAction(context =>
            {
                // ToList materializes the matches before the action mutates them. With no matches
                // nothing is changed before the save.
                context.CreateObjectSet<T>().Where(predicate).ToList().ForEach(deletedTimestamp);
                context.SaveChanges(true);
            });
        }

        /// <summary>
        /// Each dictionary key is a property name passed to SetValue with its value.
        /// </summary>
        private static void AddOrUpdate<T>(MetaDatabase metaDb, Func<T, bool> predicate, Dictionary<string, object> modifications)
            where T : EntityObject
        {
            metaDb.ExecuteAction(context =>
            {
                var set = context.CreateObjectSet<T>();
                // Only the first match is updated if several satisfy the predicate.
                var item = set.FirstOrDefault(predicate);
                var alreadyInDb = item != null;
                if (!alreadyInDb)
                {
                    // The id in the caller's predicate is not written to a new object. Only the
                    // keys present in modifications are set, so any key value must come from
                    // there.
                    item = set.CreateObject();
                }

                foreach (var pair in modifications)
                {
                    item.SetValue(pair.Key, pair.Value);
                }

                // The new object is added only after all values are set, so it enters the set
                // fully populated.
                if (!alreadyInDb)
                {
                    set.AddObject(item);
                }

                context.SaveChanges(false);
            });
        }
        #endregion
        #region Analyze / DB Integrity
        public T GetGlobalMetaEntityObject<T>(Func<T, bool> predicate) where T : EntityObject
        {
            // Returns null when nothing matches, since T is a reference type.
            return _globalMetaDb.ExecuteFunc(context => context.CreateObjectSet<T>().FirstOrDefault(predicate));
        }
        #endregion
        #region Default-Participant Management
        public void SetDefaultGlobalParticipant(Guid participantId)
        {
            // Keeps at most one default per participant type. For example, if p1 is the default of
            // type A and p2 of type A is chosen, p1 is cleared and p2 set, while defaults of other
            // types stay as they are. An unknown id changes nothing and saves nothing.
            _globalMetaDb.ExecuteAction(context =>
            {
                var newDefaultParticipant = context.PARTICIPANT.FirstOrDefault(p => p.P_PK == participantId);
                if (newDefaultParticipant != null)
                {
                    foreach (var p in context.PARTICIPANT.Where(p => p.P_Type == newDefaultParticipant.P_Type && p.P_IsDefault == true))
                    {
                        p.P_IsDefault = false;
                    }

                    newDefaultParticipant.P_IsDefault = true;
                    context.SaveChanges(false);
                }
            });
        }
        #endregion
    }
}
