// Stand-in for the Entitas ECS's Systems (a list of systems run in order) and ReactiveSystem (runs on the entities
// its collector gathered since the last run).
using System.Collections.Generic;
using System.Linq;

namespace Entitas
{
    public class Systems : IInitializeSystem, IExecuteSystem
    {
        readonly List<ISystem> systems = new List<ISystem>();

        public Systems Add(ISystem system)
        {
            systems.Add(system);
            return this;
        }

        public void Initialize()
        {
            foreach (ISystem system in systems)
                if (system is IInitializeSystem initializeSystem)
                    initializeSystem.Initialize();
        }

        public void Execute()
        {
            foreach (ISystem system in systems)
                if (system is IExecuteSystem executeSystem)
                    executeSystem.Execute();
        }
    }

    public abstract class ReactiveSystem<TEntity> : IExecuteSystem where TEntity : Entity
    {
        readonly ICollector<TEntity> collector;

        protected ReactiveSystem(IContext<TEntity> context)
        {
            collector = GetTrigger(context);
        }

        protected abstract ICollector<TEntity> GetTrigger(IContext<TEntity> context);

        protected abstract bool Filter(TEntity entity);

        protected abstract void Execute(List<TEntity> entities);

        /// <summary>
        /// Takes the collected entities that are still enabled and pass Filter, and runs Execute on them if any.
        /// </summary>
        public void Execute()
        {
            List<TEntity> entities = collector.collectedEntities.Where(e => e.isEnabled && Filter(e)).ToList();
            collector.ClearCollectedEntities();
            if (entities.Count > 0)
                Execute(entities);
        }
    }
}
