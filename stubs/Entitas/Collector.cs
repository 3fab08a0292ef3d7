// Stand-in for the Entitas ECS's Collector and the context's CreateCollector: gathers the entities that enter a
// group, or have a component of its matcher replaced, until they are taken.
using System.Collections.Generic;

namespace Entitas
{
    public interface ICollector<TEntity> where TEntity : Entity
    {
        IEnumerable<TEntity> collectedEntities { get; }
        void ClearCollectedEntities();
    }

    public class Collector<TEntity> : ICollector<TEntity> where TEntity : Entity
    {
        readonly HashSet<TEntity> collected = new HashSet<TEntity>();

        public Collector(IGroup<TEntity> group)
        {
            ((Group<TEntity>)group).OnEntityAdded += entity => collected.Add(entity);
        }

        public IEnumerable<TEntity> collectedEntities { get { return collected; } }

        public void ClearCollectedEntities()
        {
            collected.Clear();
        }
    }

    public static class ContextExtension
    {
        public static ICollector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context, IMatcher<TEntity> matcher) where TEntity : Entity
        {
            return new Collector<TEntity>(context.GetGroup(matcher));
        }
    }
}
