/*
 * Keeps operator, equipment and related metadata consistent between a project's local meta
 * database and a global meta database. Local duplicate cleanup keeps one row per key, rewrites
 * every reference to the other rows in both local databases with raw SQL, and then deletes those
 * rows. Global cleanup only marks extra and soft-deleted entities for deletion and saves once. The
 * sync methods drive MetaSynchronizer in each direction, and the WP–WG link pass depends on the
 * WORKPROC and WORKGROUP arrays copied just before it. Background sync pulls global to local,
 * prunes participants that JOBPX does not reference, then pushes local to global and restores
 * participant defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using System.Data.Entity.Core.Objects;
using TORLATIX.ValvaRia.Database;
using System.Data.SqlClient;
using System.Data;
using TORLATIX.ValvaRia.LOGIC;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    /// <summary>
    /// Every public method works on the handles captured by the constructor; only the paths that
    /// call GetLocalMeta open their own local meta connection.
    /// </summary>
    public class MetaCommonObjectsSynchronizer
    {
        private readonly WCProject m_localWCProject;
        /// <summary>
        /// Both local handles are read from the project once, at construction, so later changes to
        /// the project's UserDatabase are not seen here.
        /// </summary>
        private readonly UserDatabase m_localUser;
        private readonly MetaDatabase m_localMeta;
        private readonly MetaDatabase m_globalMeta;
        /// <summary>
        /// KEY: název tabulky, VALUE: název sloupce s PK OPERATORa
        /// </summary>
        private static List<KeyValuePair<string, string>> GetTableFieldsMetaOperator()
        {
            // Meta-database columns holding an OPERATOR PK; RemoveDuplicatesOnLocal rewrites each
            // of them against m_localMeta before deleting duplicate operators. A new list is built
            // on every call.
            return new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string, string> ("EQUIPMENT"   , "EQ_Responsible_REF"),
                new KeyValuePair<string, string> ("WORKGROUP"   , "WG_Operator_REF"   ),
                new KeyValuePair<string, string> ("SINGLEMETHOD", "SM_Operator_REF"    ),
                new KeyValuePair<string, string> ("WGOPX"       , "WGOPX_Operator_FK"  )
            };
        }
        /// <summary>
        /// KEY: název tabulky, VALUE: název sloupce s PK OPERATORa
        /// </summary>
        private static List<KeyValuePair<string, string>> GetTableFieldsUserOperator()
        {
            // User-database columns holding an OPERATOR PK, run against m_localUser. A table is
            // listed once per column, e.g. SECINSP twice, so both its operator and present
            // references get remapped.
            return new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string, string> ("SECINSP"   , "INS_Operator_REF"   ),
                new KeyValuePair<string, string> ("SECINSP"   , "INS_Present_REF"    ),
                new KeyValuePair<string, string> ("NODINSP"   , "INS_Operator_REF"   ),
                new KeyValuePair<string, string> ("NODINSP"   , "INS_Present_REF"    ),
                new KeyValuePair<string, string> ("JOB"       , "JOB_Operator_REF"   ),
                new KeyValuePair<string, string> ("JOBPOS"    , "POS_Operator_REF"   ),
                new KeyValuePair<string, string> ("JOBPOS"    , "POS_Present_REF"    ),
                new KeyValuePair<string, string> ("JOBINVPOS" , "POS_Operator_REF"   ),
                new KeyValuePair<string, string> ("JOBINVPOS" , "POS_Present_REF"    ),
                new KeyValuePair<string, string> ("JOBREPPOS" , "POS_Operator_REF"   ),
                new KeyValuePair<string, string> ("JOBREPPOS" , "POS_Present_REF"    ),
                new KeyValuePair<string, string> ("JOBPOSCOST", "COST_Operator_REF"  ),
                new KeyValuePair<string, string> ("JOBINVCOST", "COST_Operator_REF"  ),
                new KeyValuePair<string, string> ("JOBREPCOST", "COST_Operator_REF"  ),
                new KeyValuePair<string, string> ("SECREP"    , "REP_Operator_REF"   ),
                new KeyValuePair<string, string> ("NODREP"    , "REP_Operator_REF"   )
            };
        }
        /// <summary>
        /// KEY: název tabulky, VALUE: název sloupce s PK EQUIPMENTu
        /// </summary>
        private static List<KeyValuePair<string, string>> GetTableFieldsMetaEquipment()
        {
            // Meta-database columns holding an EQUIPMENT PK, including EQUIPMENT's own
            // EQ_Equipment_REF, so self-references to a removed duplicate are redirected too.
            return new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string, string> ("EQUIPMENT"   , "EQ_Equipment_REF"),
                new KeyValuePair<string, string> ("WORKGROUP"   , "WG_Equipment_REF"),
                new KeyValuePair<string, string> ("SINGLEMETHOD", "SM_Equipment_REF"),
                new KeyValuePair<string, string> ("WGEQX"       , "WGEQX_Equipment_FK")
            };
        }
        /// <summary>
        /// KEY: název tabulky, VALUE: název sloupce s PK EQUIPMENTu
        /// </summary>
        private static List<KeyValuePair<string, string>> GetTableFieldsUserEquipment()
        {
            // User-database columns holding an EQUIPMENT PK, applied after the duplicate EQUIPMENT
            // rows are deleted from the meta database.
            return new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string, string> ("SECINSP"   , "INS_Camera_REF"   ),
                new KeyValuePair<string, string> ("SECINSP"   , "INS_Equipment_REF"    ),
                new KeyValuePair<string, string> ("NODINSP"   , "INS_Camera_REF"   ),
                new KeyValuePair<string, string> ("NODINSP"   , "INS_Equipment_REF"    ),
                new KeyValuePair<string, string> ("SECMES"     , "MES_Equipment_REF"   ),
                new KeyValuePair<string, string> ("NODMES"     , "MES_Equipment_REF"  ),
                new KeyValuePair<string, string> ("JOB"       , "JOB_Camera_REF"   ),
                new KeyValuePair<string, string> ("JOBPOS"    , "POS_Camera_REF"   ),
                new KeyValuePair<string, string> ("JOBPOS"    , "POS_Equipment_REF"    ),
                new KeyValuePair<string, string> ("JOBINVPOS" , "POS_Camera_REF"   ),
                new KeyValuePair<string, string> ("JOBINVPOS" , "POS_Equipment_REF"    ),
                new KeyValuePair<string, string> ("JOBREPPOS" , "POS_Camera_REF"   ),
                new KeyValuePair<string, string> ("JOBREPPOS" , "POS_Equipment_REF"    ),
                new KeyValuePair<string, string> ("JOBPOSCOST", "COST_Equipment_REF"  ),
                new KeyValuePair<string, string> ("JOBINVCOST", "COST_Equipment_REF"  ),
                new KeyValuePair<string, string> ("JOBREPCOST", "COST_Equipment_REF"  ),
                new KeyValuePair<string, string> ("SECREP"    , "REP_Equipment_REF"   ),
                new KeyValuePair<string, string> ("NODREP"    , "REP_Equipment_REF"   )
            };
        }

        /// <summary>
        /// localWcProject.UserDatabase and its MetaDatabase are dereferenced here, so both must
        /// already be set or construction throws a NullReferenceException.
        /// </summary>
        public MetaCommonObjectsSynchronizer(WCProject localWcProject, MetaDatabase globalMeta)
        {
            m_localWCProject = localWcProject;
            m_localUser = m_localWCProject.UserDatabase;
            m_localMeta = m_localWCProject.UserDatabase.MetaDatabase;
            m_globalMeta = globalMeta;
        }

        /// <summary>
        /// Works in two independent passes, operators then equipment, each run against the shared
        /// m_localMeta and m_localUser contexts.
        /// </summary>
        public void RemoveDuplicatesOnLocal()
        {
            // Only live rows with a non-empty key take part; ToArray pulls the pairs into memory
            // so the grouping is done client-side.
            var operatorKeys = m_localMeta.Entity.OPERATOR
                .Where(t => t.OP_Deleted == null && t.OP_Key != null && t.OP_Key != "")
                .Select(t => new { key = t.OP_Key, id = t.OP_PK })
                .ToArray()
                .GroupBy(t => t.key);
            foreach (var operatorKey in operatorKeys)
            {
                // There is no OrderBy, so which PK ends up first, and survives, depends on the
                // order in which the database returns the rows.
                string[] deletedPKs = operatorKey.Select(t => t.id.ToString()).ToArray();
                // A key held by a single row has nothing to merge and is skipped.
                if (deletedPKs.Length > 1)
                {                    
                    string replacementPK = deletedPKs[0];

                    // For a group with PKs a, b, c the survivor is a and dPKs becomes 'b','c',
                    // i.e. every PK except index 0, ready for an IN list.
                    string dPKs = "'" + string.Join("','", deletedPKs, 1, deletedPKs.Length - 1) + "'";                    

                    foreach (var tableField in GetTableFieldsMetaOperator())
                    {
                        // The NOT IS NULL test limits the update to rows that actually reference
                        // an operator.
                        string sql = String.Format(@"UPDATE {0} SET {1} = '{2}' WHERE NOT {1} IS NULL AND {1} IN ({3})"
                            , tableField.Key, tableField.Value, replacementPK, dPKs);
                        // References are redirected before the DELETE below so no meta row is left
                        // pointing at a removed operator.
                        m_localMeta.Entity.ExecuteStoreCommand(sql);
                    }

                    {
                        string sql = String.Format(@"DELETE FROM OPERATOR WHERE OP_PK IN ({0})"
                            , dPKs);
                        m_localMeta.Entity.ExecuteStoreCommand(sql);
                    }

                    // User-database references are redirected after the meta delete; they live in
                    // a separate database, so the order here does not affect meta consistency.
                    foreach (var tableField in GetTableFieldsUserOperator())
                    {
                        string sql = String.Format(@"UPDATE {0} SET {1} = '{2}' WHERE NOT {1} IS NULL AND {1} IN ({3})"
                            , tableField.Key, tableField.Value, replacementPK, dPKs);
                        m_localUser.Entity.ExecuteStoreCommand(sql);
                    }                    
                }
            }

            // Same merge as for operators: the first PK of each key group survives, and all other
            // PKs are remapped and deleted.
            var equipmentKeys = m_localMeta.Entity.EQUIPMENT
                .Where(t => t.EQ_Deleted == null && t.EQ_Key != null && t.EQ_Key != "")
                .Select(t => new { key = t.EQ_Key, id = t.EQ_PK })
                .ToArray()
                .GroupBy(t => t.key);
            foreach (var equipmentKey in equipmentKeys)
            {
                string[] deletedPKs = equipmentKey.Select(t => t.id.ToString()).ToArray();
                if (deletedPKs.Length > 1)
                {
                    string replacementPK = deletedPKs[0];

                    string dPKs = "'" + string.Join("','", deletedPKs, 1, deletedPKs.Length - 1) + "'";

                    foreach (var tableField in GetTableFieldsMetaEquipment())
                    {
                        string sql = String.Format(@"UPDATE {0} SET {1} = '{2}' WHERE NOT {1} IS NULL AND {1} IN ({3})"
                            , tableField.Key, tableField.Value, replacementPK, dPKs);
                        m_localMeta.Entity.ExecuteStoreCommand(sql);
                    }

                    {
                        string sql = String.Format(@"DELETE FROM EQUIPMENT WHERE EQ_PK IN ({0})"
                            , dPKs);
                        m_localMeta.Entity.ExecuteStoreCommand(sql);
                    }

                    foreach (var tableField in GetTableFieldsUserEquipment())
                    {
                        string sql = String.Format(@"UPDATE {0} SET {1} = '{2}' WHERE NOT {1} IS NULL AND {1} IN ({3})"
                            , tableField.Key, tableField.Value, replacementPK, dPKs);
                        m_localUser.Entity.ExecuteStoreCommand(sql);
                    }
                }
            }
        }

        /// <summary>
        /// Opens a fresh local meta connection; if GetLocalMeta returns null, nothing is
        /// synchronized. Each matcher treats a global row as already present locally when a local
        /// row has the same key.
        /// </summary>
        public void AutoSyncGlobalToLocalMeta()
        {
            using (MetaSynchronizer synchronizer = new MetaSynchronizer())
            {
                MetaDatabase localMeta = GetLocalMeta();
                if(localMeta != null)
                {
                    synchronizer.LocalMetaDatabase = localMeta;
                    synchronizer.GlobalMetaDatabase = m_globalMeta;

                    // Equipment and operators go first; WORKPROC and WORKGROUP capture their
                    // copied rows for the link pass that follows.
                    synchronizer.Synchronize<EQUIPMENT>(SynchronizeDirection.GlobalToLocal, (equipment, equipments) => equipments.Any(f => f.EQ_Key == equipment.EQ_Key), out _);
                    synchronizer.Synchronize<OPERATOR>(SynchronizeDirection.GlobalToLocal, (op, ops) => ops.Any(f => f.OP_Key == op.OP_Key), out _);
                    synchronizer.Synchronize<WORKPROC>(SynchronizeDirection.GlobalToLocal, (wp, wps) => wps.Any(f => f.WP_Key == wp.WP_Key), out WORKPROC[] _wpsCopied);
                    synchronizer.Synchronize<WORKGROUP>(SynchronizeDirection.GlobalToLocal, (wg, wgs) => wgs.Any(f => f.WG_Key == wg.WG_Key), out WORKGROUP[] _wgsCopied);
                    // The matcher returns true for any link whose WP or WG was not copied in this
                    // run, so only links between a copied WP and a copied WG go through. Both REF
                    // values must be non-null, because .Value is read on each.
                    synchronizer.Synchronize<WGWPX>(SynchronizeDirection.GlobalToLocal, (x, xs) => !_wpsCopied.Select(r => r.WP_PK).Contains(x.WWX_WorkProc_REF.Value) || !_wgsCopied.Select(r => r.WG_PK).Contains(x.WWX_WorkGroup_REF.Value), out _); // Synchronizujeme pouze vazby WP - WG, které se v dané synchronizaci spárovaly s kopírovaným WP a WG
                }
            }
        }

        /// <summary>
        /// Unlike the local cleanup, no references are rewritten here; deletions are only marked in
        /// the object context until the single SaveChanges call at the end.
        /// </summary>
        public void RemoveDuplicatesOnGlobal()
        {
            // Duplicates are chosen among live rows only, then every soft-deleted row is marked
            // too, so a key group keeps just its first live row.
            DeletedDuplicates<OPERATOR, string>(m_globalMeta.Entity.OPERATOR, t => t.OP_Key, t => (t.OP_Key != null && t.OP_Key != "" && !t.OP_Deleted.HasValue));
            DeletedMarkedObjects(m_globalMeta.Entity.OPERATOR, t => t.OP_Deleted.HasValue);

            DeletedDuplicates<EQUIPMENT, string>(m_globalMeta.Entity.EQUIPMENT, t => t.EQ_Key, t => (t.EQ_Key != null && t.EQ_Key != "" && !t.EQ_Deleted.HasValue));
            DeletedMarkedObjects(m_globalMeta.Entity.EQUIPMENT, t => t.EQ_Deleted.HasValue);

            m_globalMeta.Entity.SaveChanges(false);
        }

        /// <summary>
        /// The predicate is a Func, not an Expression, so Where and GroupBy run through LINQ to
        /// Objects over the whole set. GroupBy keeps source order within each group, so the first
        /// row of each key is kept.
        /// </summary>
        private void DeletedDuplicates<T, TKey>(ObjectSet<T> os, Func<T, TKey> groupBy, Func<T, bool> predicate = null) where T : System.Data.Entity.Core.Objects.DataClasses.EntityObject
        {
            IEnumerable<IGrouping<TKey, T>> duplicates;
            if (predicate == null)
                duplicates = os.GroupBy(groupBy);
            else
                duplicates = os.Where(predicate).GroupBy(groupBy);

            foreach (var duplicated in duplicates)
            {
                T[] ds = duplicated.ToArray();

                // from index 1 because index 0 is original
                for (int i = 1; i < ds.Length; i++)
                {
                    // DeleteObject only marks the entity; nothing reaches the database until
                    // SaveChanges.
                    os.DeleteObject(ds[i]);
                }
            }
        }

        /// <summary>
        /// The matches are copied into an array before any are marked, so the loop does not
        /// enumerate the query while it is being changed.
        /// </summary>
        private void DeletedMarkedObjects<T>(ObjectSet<T> os, Func<T, bool> predicate) where T : System.Data.Entity.Core.Objects.DataClasses.EntityObject
        {
            foreach (var item in os.Where(predicate).ToArray())
            {
                os.DeleteObject(item);
            }
        }

        /// <summary>
        /// Uses the already open m_localUser and m_localMeta contexts and does not pull global
        /// changes first, unlike AutoSyncInBackground.
        /// </summary>
        public void AutoSyncLocalMetaToGlobal()
        {
            RemoveUnassignedParticipantsFromLocalMeta(isolatedContexts: false); // User context is already opened so pass isolatedContexts false
            AutoSyncLocalMetaToGlobalPrivate(isolatedContexts: false); // User context is already opened so pass isolatedContexts false
        }

        public void AutoSyncInBackground()
        {            
            // priorita na Globalni metadata protoze jsou bezne block pro editaci -> proto se provadi pred synchronizaci na LM
            AutoSyncGlobalToLocalMeta();
            // With isolatedContexts true, pruning opens and disposes its own local meta and
            // queries the user database through ExecuteFunc instead of the shared context.
            RemoveUnassignedParticipantsFromLocalMeta(isolatedContexts: true);            
            AutoSyncLocalMetaToGlobalPrivate(isolatedContexts: true);
        }

        /// <summary>
        /// Pushes local rows up in an order where participants, equipment, operators, work procs
        /// and work groups come before the link tables that refer to them. Participants match on
        /// both P_Name1 and P_Responsible.
        /// </summary>
        private void AutoSyncLocalMetaToGlobalPrivate(bool isolatedContexts)
        {
            using (MetaSynchronizer synchronizer = new MetaSynchronizer())
            {
                MetaDatabase localMeta = GetLocalMeta();
                if (localMeta != null)
                {                    
                    synchronizer.LocalMetaDatabase = localMeta;
                    synchronizer.GlobalMetaDatabase = m_globalMeta;

                    synchronizer.Synchronize<PARTICIPANT>(SynchronizeDirection.LocalToGlobal, (participant, participants) => participants.Any(f => f.P_Name1 == participant.P_Name1 && f.P_Responsible == participant.P_Responsible), out _);
                    synchronizer.Synchronize<EQUIPMENT>(SynchronizeDirection.LocalToGlobal, (equipment, equipments) => equipments.Any(f => f.EQ_Key == equipment.EQ_Key), out _);
                    synchronizer.Synchronize<OPERATOR>(SynchronizeDirection.LocalToGlobal, (op, ops) => ops.Any(f => f.OP_Key == op.OP_Key), out _);
                    synchronizer.Synchronize<WORKPROC>(SynchronizeDirection.LocalToGlobal, (wp, wps) => wps.Any(f => f.WP_Key == wp.WP_Key), out WORKPROC[] _wpsCopied);
                    synchronizer.Synchronize<WORKGROUP>(SynchronizeDirection.LocalToGlobal, (wg, wgs) => wgs.Any(f => f.WG_Key == wg.WG_Key), out WORKGROUP[] _wgsCopied);
                    // The same copied-only rule as in the global-to-local pass: a link is pushed
                    // only when both its WP and its WG were copied in this run.
                    synchronizer.Synchronize<WGWPX>(SynchronizeDirection.LocalToGlobal, (x, xs) => !_wpsCopied.Select(r => r.WP_PK).Contains(x.WWX_WorkProc_REF.Value) || !_wgsCopied.Select(r => r.WG_PK).Contains(x.WWX_WorkGroup_REF.Value), out _); // Synchronizujeme pouze vazby WP - WG, které se v dané synchronizaci spárovaly s kopírovaným WP a WG
                    // The WGOPX and WGEQX link tables are synchronized with no matcher supplied.
                    synchronizer.Synchronize<WGOPX>(SynchronizeDirection.LocalToGlobal, null, out _);
                    synchronizer.Synchronize<WGEQX>(SynchronizeDirection.LocalToGlobal, null, out _);
                }
                // Kopírovat loga partnerů do lokální složky
                new ParticipantLogo(synchronizer.LocalMetaDatabase).CopyLocalParticipantsLogosToMiscLogoFolder(m_localWCProject.Directory.MiscLogoPath, copyOnlyIfParticipantsLogoFileDoesNotExist: false);
                new ParticipantLogo(synchronizer.LocalMetaDatabase).CopyLocalParticipantsLogosToMiscLogoFolder(m_localWCProject.Directory.MiscLogoPath, copyOnlyIfParticipantsLogoFileDoesNotExist: true);

                // All participant defaults are cleared first, so that after
                // RestoreAssignedParticipant only the participants assigned in the current
                // inspection are defaults again.
                ParticipantDefault participantDefaults = new ParticipantDefault(synchronizer.LocalMetaDatabase);
                participantDefaults.ClearDefaultForAllParticipants();

                if (isolatedContexts)
                {
                    // Obnovit defaultní měřící stanici i uživatele v rámci aktuální inspekce v lokální databázi.
                    m_localUser.ExecuteAction(ctx =>
                    {
                        // Inside ExecuteAction the restore uses the context passed in, not
                        // m_localUser.Entity.
                        participantDefaults.RestoreAssignedParticipant(m_globalMeta, ctx);
                    });
                }
                else
                {
                    // Obnovit defaultní měřící stanici i uživatele v rámci aktuální inspekce v lokální databázi.
                    participantDefaults.RestoreAssignedParticipant(m_globalMeta, m_localUser);
                }
            }
        }

        /// <summary>
        /// Collects every participant PK referenced by JOBPX and deletes each local PARTICIPANT not
        /// in that list, along with its logo file. With an empty JOBPX, all local participants are
        /// removed.
        /// </summary>
        private void RemoveUnassignedParticipantsFromLocalMeta(bool isolatedContexts)
        {
            List<Guid> assignedParticipantsPks;
            if (isolatedContexts)
            {
                assignedParticipantsPks = m_localUser.ExecuteFunc(ctx =>
                    ctx.JOBPX.Where(j => j.JPX_Participant_REF != null).Select(j => j.JPX_Participant_REF.Value).ToList());
                if (assignedParticipantsPks == null)
                {
                    // User context doesn't contain table JOBPX. In other words user database is older version. 
                    return;
                }
            }
            else
            {
                // Shared-context path: reads through m_localUser.Entity directly, with no check
                // for an older schema.
                assignedParticipantsPks = m_localUser.Entity.JOBPX
                    .Where(j => j.JPX_Participant_REF != null)
                    .Select(j => j.JPX_Participant_REF.Value)
                    .ToList();
            }
            // Only the isolated path opens its own MetaDatabase, which the finally block disposes;
            // the shared m_localMeta is left open for the caller.
            MetaDatabase metaDatabase = (isolatedContexts) ? GetLocalMeta() : m_localMeta;
            try
            {
                // A Contains call on a List is translated into a SQL IN, so the filtering runs in
                // the database.
                var participantsToRemove = metaDatabase.Entity.PARTICIPANT.Where(p => assignedParticipantsPks.Contains(p.P_PK) == false).ToList();
                // Remove unused logos
                var participantLogo = new ParticipantLogo(metaDatabase);
                // Logo files are removed before the rows are marked and committed, because the
                // logo helper still needs the participant objects.
                participantLogo.RemoveLocalManyParticipantsLogos(participantsToRemove, m_localWCProject.Directory.MiscLogoPath);
                // Remove unassigned participants
                participantsToRemove.ForEach(p => metaDatabase.Entity.DeleteObject(p));
                // Persists the deletions; if this throws, the finally block still disposes an
                // isolated connection.
                metaDatabase.Commit();
            }
            finally
            {
                if (isolatedContexts)
                {
                    metaDatabase.Dispose();
                }
            }
        }

        /// <summary>
        /// Every call returns a new MetaDatabase, and the caller owns it.
        /// </summary>
        private MetaDatabase GetLocalMeta()
        {
            return new MetaDatabase(DataConnectorProvider.GetLocalMetaConnector(m_localWCProject), false);
        }
    }
}
