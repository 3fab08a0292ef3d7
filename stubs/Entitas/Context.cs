// Stand-in for the Entitas ECS's Context: creates entities, keeps them, and keeps one group per matcher current
// on every add, remove and replace of a component.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Entitas
{
    public class Context<TEntity> : IContext<TEntity> where TEntity : Entity
    {
        readonly Func<TEntity> entityFactory;
        readonly Stack<IComponent>[] componentPools;
        readonly HashSet<TEntity> entities = new HashSet<TEntity>();
        readonly Dictionary<IMatcher<TEntity>, Group<TEntity>> groups = new Dictionary<IMatcher<TEntity>, Group<TEntity>>();

        /// <summary>
        /// The groups whose matcher names each component index.
        /// </summary>
        readonly List<Group<TEntity>>[] groupsForIndex;
        int creationIndex;

        public ContextInfo contextInfo { get; private set; }

        /// <summary>
        /// The reference counter factory is not used: the stand-in keeps no counts.
        /// </summary>
        public Context(int totalComponents, int startCreationIndex, ContextInfo contextInfo, Func<IEntity, IAERC> aercFactory, Func<TEntity> entityFactory)
        {
            this.contextInfo = contextInfo;
            this.entityFactory = entityFactory;
            creationIndex = startCreationIndex;
            componentPools = new Stack<IComponent>[totalComponents];
            groupsForIndex = new List<Group<TEntity>>[totalComponents];
            for (int i = 0; i < totalComponents; i++)
            {
                componentPools[i] = new Stack<IComponent>();
                groupsForIndex[i] = new List<Group<TEntity>>();
            }
        }

        public int count { get { return entities.Count; } }

        public TEntity CreateEntity()
        {
            TEntity entity = entityFactory();
            entity.Initialize(creationIndex++, componentPools, ComponentChanged, e => entities.Remove((TEntity)e));
            entities.Add(entity);
            return entity;
        }

        public TEntity[] GetEntities()
        {
            return entities.ToArray();
        }

        /// <summary>
        /// The same group for equal matchers; a new group starts with the entities that match now.
        /// </summary>
        public IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher)
        {
            if (!groups.TryGetValue(matcher, out Group<TEntity> group))
            {
                group = new Group<TEntity>(matcher);
                foreach (TEntity entity in entities)
                    group.HandleEntity(entity, false);
                foreach (int index in matcher.indices)
                    groupsForIndex[index].Add(group);
                groups[matcher] = group;
            }
            return group;
        }

        void ComponentChanged(Entity entity, int index, bool replaced)
        {
            foreach (Group<TEntity> group in groupsForIndex[index])
                group.HandleEntity((TEntity)entity, replaced);
        }
    }
}
