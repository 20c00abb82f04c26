// Replacement for the .NET RIA Services client's entities (System.Windows.Ria): validation through the
// DataAnnotations of each property, change notification, and links resolved among the entities that
// were loaded into the same container.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;

namespace System.Windows.Ria
{
    [DataContract]
    public abstract class Entity : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        internal EntityContainer EntityContainer { get; set; }

        /// <summary>
        /// Computes the primary key value.
        /// </summary>
        public abstract object GetIdentity();

        /// <summary>
        /// Applies the property's DataAnnotations to the value.
        /// </summary>
        /// <exception cref="ValidationException">The value breaks one of the rules.</exception>
        protected void ValidateProperty(string propertyName, object value)
        {
            Validator.ValidateProperty(value, new ValidationContext(this, null, null) { MemberName = propertyName });
        }

        /// <summary>
        /// Called before a data member changes; nothing is submitted, so no original value is kept.
        /// </summary>
        protected void RaiseDataMemberChanging(string propertyName)
        {
        }

        protected void RaiseDataMemberChanged(string propertyName)
        {
            this.RaisePropertyChanged(propertyName);
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// The entity at the other end of a foreign key: the one set last, else the loaded one that the filter finds.
    /// </summary>
    public sealed class EntityRef<TEntity> where TEntity : Entity
    {
        private readonly Entity _parent;
        private readonly Func<TEntity, bool> _filter;
        private TEntity _entity;
        private bool _isSet;

        /// <summary>
        /// memberName is not kept, so the other end is found by the filter alone; RIA Services uses
        /// the member name to read the association's metadata.
        /// </summary>
        public EntityRef(Entity parent, string memberName, Func<TEntity, bool> entityPredicate)
        {
            this._parent = parent;
            this._filter = entityPredicate;
        }

        public TEntity Entity
        {
            get
            {
                if (this._isSet || this._parent.EntityContainer == null)
                {
                    return this._entity;
                }
                return this._parent.EntityContainer.GetEntitySet<TEntity>().FirstOrDefault(this._filter);
            }
            set
            {
                this._entity = value;
                this._isSet = true;
            }
        }
    }

    /// <summary>
    /// The entities whose foreign key is this entity: the loaded ones and the added ones that the filter keeps.
    /// </summary>
    public sealed class EntityCollection<TEntity> : IEnumerable<TEntity> where TEntity : Entity
    {
        private readonly Entity _parent;
        private readonly Func<TEntity, bool> _filter;
        private readonly Action<TEntity> _attach;
        private readonly Action<TEntity> _detach;
        private readonly List<TEntity> _added = new List<TEntity>();

        /// <summary>
        /// memberName is ignored here too; only the filter picks the entities.
        /// </summary>
        public EntityCollection(Entity parent, string memberName, Func<TEntity, bool> entityPredicate, Action<TEntity> attachAction, Action<TEntity> detachAction)
        {
            this._parent = parent;
            this._filter = entityPredicate;
            this._attach = attachAction;
            this._detach = detachAction;
        }

        public void Add(TEntity entity)
        {
            if (!this.Contains(entity))
            {
                this._added.Add(entity);
                this._attach(entity);
            }
        }

        public void Remove(TEntity entity)
        {
            if (this.Contains(entity))
            {
                this._added.Remove(entity);
                this._detach(entity);
            }
        }

        public IEnumerator<TEntity> GetEnumerator()
        {
            IEnumerable<TEntity> entities = this._parent.EntityContainer == null ? this._added : this._parent.EntityContainer.GetEntitySet<TEntity>().Concat(this._added);
            return entities.Where(this._filter).Distinct().ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
