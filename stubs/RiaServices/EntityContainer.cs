// Replacement for the .NET RIA Services client's entity sets (System.Windows.Ria): one set for each
// entity type of a DomainContext, into which loaded entities are merged by key.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace System.Windows.Ria
{
    [Flags]
    public enum EntitySetOperations
    {
        None = 0,
        Add = 1,
        Edit = 2,
        Remove = 4
    }

    public abstract class EntityContainer
    {
        private readonly Dictionary<Type, object> _entitySets = new Dictionary<Type, object>();

        public EntitySet<TEntity> GetEntitySet<TEntity>() where TEntity : Entity
        {
            return (EntitySet<TEntity>)this._entitySets[typeof(TEntity)];
        }

        /// <summary>
        /// Creates the set of an entity type; no client code adds or removes entities, so the operations are not kept.
        /// </summary>
        protected void CreateEntitySet<TEntity>(EntitySetOperations supportedOperations) where TEntity : Entity
        {
            this._entitySets[typeof(TEntity)] = new EntitySet<TEntity>(this);
        }
    }

    public sealed class EntitySet<TEntity> : IEnumerable<TEntity> where TEntity : Entity
    {
        private readonly EntityContainer _container;
        private readonly List<TEntity> _entities = new List<TEntity>();

        internal EntitySet(EntityContainer container)
        {
            this._container = container;
        }

        public IEnumerator<TEntity> GetEnumerator()
        {
            return this._entities.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Adds a loaded entity, unless the set holds one with the same key already.
        /// </summary>
        /// <returns>The entity that the set holds.</returns>
        internal TEntity Merge(TEntity entity)
        {
            TEntity current = this._entities.FirstOrDefault(e => object.Equals(e.GetIdentity(), entity.GetIdentity()));
            if (current != null)
            {
                return current;
            }
            entity.EntityContainer = this._container;
            this._entities.Add(entity);
            return entity;
        }
    }
}
