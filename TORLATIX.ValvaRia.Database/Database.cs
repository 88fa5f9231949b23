using System;
using System.Data;
using System.Data.Entity.Core.Objects;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.Database
{
    /// <summary>
    /// A project, meta or system database opened through its EF6 model. Each database keeps one
    /// object context (Entity); ExecuteFunc/ExecuteAction run their callbacks on it one at a time,
    /// and Commit saves what is pending on it. A simulated database never writes.
    /// </summary>
    public abstract class Database : IDisposable
    {
        protected readonly object SyncRoot = new object();

        protected Database(DataConnector connector, bool simulate)
        {
            Connector = connector ?? throw new ArgumentNullException(nameof(connector));
            Simulate = simulate;
        }

        public DataConnector Connector { get; }

        /// <summary>True when changes are only tracked and never saved (the converter's dry run).</summary>
        public bool Simulate { get; }

        /// <summary>The database's object context, opened on first use.</summary>
        public abstract ObjectContext ObjectContext { get; }

        public DatabaseType GetDatabaseType()
        {
            return Connector.Connector.Information.DatabaseType;
        }

        /// <summary>
        /// Saves the pending changes of the context; with acceptChanges false the tracked changes stay
        /// pending after the save, as ObjectContext.SaveChanges(false) leaves them.
        /// </summary>
        public int Commit(bool acceptChanges = true)
        {
            lock (SyncRoot)
            {
                if (Simulate)
                {
                    return 0;
                }

                return ObjectContext.SaveChanges(acceptChanges ? SaveOptions.AcceptAllChangesAfterSave | SaveOptions.DetectChangesBeforeSave : SaveOptions.DetectChangesBeforeSave);
            }
        }

        /// <summary>
        /// Marks an entity as changed for the next Commit; a detached entity is attached first.
        /// </summary>
        public void Update(object entity)
        {
            lock (SyncRoot)
            {
                AttachIfDetached(entity);
                ObjectContext.ObjectStateManager.ChangeObjectState(entity, System.Data.Entity.EntityState.Modified);
            }
        }

        /// <summary>Removes an entity from the database at the next Commit.</summary>
        public void Delete(object entity)
        {
            lock (SyncRoot)
            {
                AttachIfDetached(entity);
                ObjectContext.DeleteObject(entity);
            }
        }

        private void AttachIfDetached(object entity)
        {
            if (!ObjectContext.ObjectStateManager.TryGetObjectStateEntry(entity, out _))
            {
                ObjectContext.Attach((System.Data.Entity.Core.Objects.DataClasses.IEntityWithKey)entity);
            }
        }

        public abstract void Dispose();

        /// <summary>
        /// Creates the SQLite database of a model from the shipped schema; a relative file of the
        /// connection is placed in databasePath, and the connection string is updated to it.
        /// </summary>
        protected static void CreateSqlite(ConnectionInfo info, string databasePath, string model)
        {
            if (info.DatabaseType != DatabaseType.SQLite)
            {
                throw new NotSupportedException($"Project databases of type {info.DatabaseType} cannot be created here; only SQLite is supported.");
            }

            string fileName = new DataConnector(info).FileName;
            if (!System.IO.Path.IsPathRooted(fileName) && !string.IsNullOrEmpty(databasePath))
            {
                fileName = System.IO.Path.Combine(databasePath, fileName);
                info.ConnectionString = Data.EF.ProjectDatabaseSchema.SqliteConnectionString(fileName);
            }

            Data.EF.ProjectDatabaseSchema.CreateSqliteDatabase(fileName, model);
        }
    }

    /// <summary>A database whose context is the model's typed object context.</summary>
    public abstract class Database<TContext> : Database where TContext : ObjectContext
    {
        private TContext _entity;

        protected Database(DataConnector connector, bool simulate)
            : base(connector, simulate)
        {
        }

        /// <summary>The typed object context of the database, opened on first use.</summary>
        public TContext Entity
        {
            get
            {
                lock (SyncRoot)
                {
                    return _entity ?? (_entity = CreateContext());
                }
            }
        }

        public override ObjectContext ObjectContext => Entity;

        /// <summary>Runs a query or change on the database's context and returns its result.</summary>
        public T ExecuteFunc<T>(Func<TContext, T> func)
        {
            lock (SyncRoot)
            {
                return func(Entity);
            }
        }

        /// <summary>Runs a change or query on the database's context.</summary>
        public void ExecuteAction(Action<TContext> action)
        {
            lock (SyncRoot)
            {
                action(Entity);
            }
        }

        protected abstract TContext CreateContext();

        public override void Dispose()
        {
            lock (SyncRoot)
            {
                _entity?.Dispose();
                _entity = null;
            }
        }
    }
}
