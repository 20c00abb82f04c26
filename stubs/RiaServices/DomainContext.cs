// Replacement for the .NET RIA Services client's DomainContext (System.Windows.Ria): queries of a domain
// service, loaded through its DomainClient and merged into the context's entity sets.
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Ria.Services;

namespace System.Windows.Ria
{
    public abstract class DomainContext
    {
        private readonly DomainClient _domainClient;
        private EntityContainer _entityContainer;

        protected DomainContext(DomainClient domainClient)
        {
            this._domainClient = domainClient;
        }

        public EntityContainer EntityContainer
        {
            get
            {
                if (this._entityContainer == null)
                {
                    this._entityContainer = this.CreateEntityContainer();
                }
                return this._entityContainer;
            }
        }

        /// <summary>
        /// Loads the query's entities. Returns at once; Completed is raised on the SynchronizationContext
        /// of this call, after the entities are merged into their set, or after the load failed, and then
        /// the error is thrown there.
        /// </summary>
        public LoadOperation Load<TEntity>(EntityQuery<TEntity> query) where TEntity : Entity
        {
            LoadOperation operation = new LoadOperation();
            SynchronizationContext context = SynchronizationContext.Current ?? new SynchronizationContext();
            this._domainClient.Query<TEntity>(query.QueryName).ContinueWith(task => context.Post(state => this.Complete(operation, task, query.QueryName), null));
            return operation;
        }

        protected abstract EntityContainer CreateEntityContainer();

        /// <summary>
        /// Validates the parameters of a query method; the queries of the contexts here take none.
        /// </summary>
        protected void ValidateMethod(string methodName, IDictionary<string, object> parameters)
        {
        }

        protected EntityQuery<TEntity> CreateQuery<TEntity>(string queryName, IDictionary<string, object> parameters, bool hasSideEffects, bool isComposable) where TEntity : Entity
        {
            return new EntityQuery<TEntity>(queryName);
        }

        private void Complete<TEntity>(LoadOperation operation, Task<IEnumerable<TEntity>> task, string queryName) where TEntity : Entity
        {
            if (task.IsFaulted)
            {
                Exception cause = task.Exception.GetBaseException();
                operation.Error = new InvalidOperationException("Load operation failed for query '" + queryName + "'. " + cause.Message, cause);
            }
            else
            {
                operation.AllEntities = task.Result.Select(this.EntityContainer.GetEntitySet<TEntity>().Merge).ToList();
            }
            operation.RaiseCompleted();
            if (operation.Error != null)
            {
                throw operation.Error;
            }
        }
    }

    public sealed class EntityQuery<TEntity> where TEntity : Entity
    {
        internal EntityQuery(string queryName)
        {
            this.QueryName = queryName;
        }

        public string QueryName { get; private set; }
    }

    public sealed class LoadOperation
    {
        internal LoadOperation()
        {
            this.AllEntities = new Entity[0];
        }

        public event EventHandler Completed;

        public IEnumerable<Entity> AllEntities { get; internal set; }

        public Exception Error { get; internal set; }

        internal void RaiseCompleted()
        {
            if (this.Completed != null)
            {
                this.Completed(this, EventArgs.Empty);
            }
        }
    }

    public sealed class ChangeSetEntry
    {
    }
}
