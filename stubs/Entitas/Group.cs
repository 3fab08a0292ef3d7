// Stand-in for the Entitas ECS's Group: the entities of a context that match a matcher, kept current by the context.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Entitas
{
    public interface IGroup<TEntity> where TEntity : Entity
    {
        int count { get; }
        TEntity[] GetEntities();
        TEntity GetSingleEntity();
    }

    public class Group<TEntity> : IGroup<TEntity> where TEntity : Entity
    {
        readonly IMatcher<TEntity> matcher;
        readonly HashSet<TEntity> entities = new HashSet<TEntity>();

        /// <summary>
        /// Raised when an entity enters the group, and when a component of the matcher is replaced on a member.
        /// </summary>
        internal event Action<TEntity> OnEntityAdded;

        public Group(IMatcher<TEntity> matcher)
        {
            this.matcher = matcher;
        }

        public int count { get { return entities.Count; } }

        /// <summary>
        /// A snapshot: changing the group while looping over it is safe.
        /// </summary>
        public TEntity[] GetEntities()
        {
            return entities.ToArray();
        }

        /// <summary>
        /// Null when the group is empty; throws when it holds more than one entity.
        /// </summary>
        public TEntity GetSingleEntity()
        {
            if (entities.Count > 1)
                throw new InvalidOperationException("The group holds " + entities.Count + " entities, not one");
            return entities.FirstOrDefault();
        }

        internal void HandleEntity(TEntity entity, bool replaced)
        {
            if (matcher.Matches(entity))
            {
                if (entities.Add(entity) || replaced)
                    OnEntityAdded?.Invoke(entity);
            }
            else
                entities.Remove(entity);
        }
    }
}
