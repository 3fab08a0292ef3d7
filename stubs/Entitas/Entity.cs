// Stand-in for the Entitas ECS's Entity: a component array indexed by the context's lookup, with per-index component
// pools shared in the context. Adding a present component or removing an absent one throws.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Entitas
{
    public class Entity : IEntity
    {
        IComponent[] components;
        Stack<IComponent>[] componentPools;

        /// <summary>
        /// Tells the context which index changed, and whether it was a replace of a present component.
        /// </summary>
        Action<Entity, int, bool> onChanged;
        Action<Entity> onDestroyed;

        public int creationIndex { get; private set; }
        public bool isEnabled { get; private set; }
        public int totalComponents { get { return components.Length; } }

        internal void Initialize(int creationIndex, Stack<IComponent>[] componentPools, Action<Entity, int, bool> onChanged, Action<Entity> onDestroyed)
        {
            this.creationIndex = creationIndex;
            this.componentPools = componentPools;
            this.onChanged = onChanged;
            this.onDestroyed = onDestroyed;
            components = new IComponent[componentPools.Length];
            isEnabled = true;
        }

        public bool HasComponent(int index)
        {
            return components[index] != null;
        }

        public IComponent GetComponent(int index)
        {
            return components[index];
        }

        public int[] GetComponentIndices()
        {
            return Enumerable.Range(0, components.Length).Where(HasComponent).ToArray();
        }

        public void AddComponent(int index, IComponent component)
        {
            if (HasComponent(index))
                throw new InvalidOperationException("Entity " + creationIndex + " already has component " + index);
            components[index] = component;
            onChanged(this, index, false);
        }

        /// <summary>
        /// The removed component goes back into its pool.
        /// </summary>
        public void RemoveComponent(int index)
        {
            if (!HasComponent(index))
                throw new InvalidOperationException("Entity " + creationIndex + " has no component " + index);
            IComponent removed = components[index];
            components[index] = null;
            onChanged(this, index, false);
            componentPools[index].Push(removed);
        }

        /// <summary>
        /// Adds the component when absent; otherwise swaps it in and puts the old one back into its pool.
        /// </summary>
        public void ReplaceComponent(int index, IComponent component)
        {
            IComponent previous = components[index];
            if (previous == null)
            {
                AddComponent(index, component);
                return;
            }
            components[index] = component;
            onChanged(this, index, true);
            if (previous != component)
                componentPools[index].Push(previous);
        }

        public Stack<IComponent> GetComponentPool(int index)
        {
            return componentPools[index];
        }

        public IComponent CreateComponent(int index, Type type)
        {
            Stack<IComponent> pool = componentPools[index];
            return pool.Count > 0 ? pool.Pop() : (IComponent)Activator.CreateInstance(type);
        }

        public T CreateComponent<T>(int index) where T : new()
        {
            Stack<IComponent> pool = componentPools[index];
            return pool.Count > 0 ? (T)pool.Pop() : new T();
        }

        /// <summary>
        /// Removes every component (the groups follow), disables the entity and takes it out of its context.
        /// </summary>
        public void Destroy()
        {
            foreach (int index in GetComponentIndices())
                RemoveComponent(index);
            isEnabled = false;
            onDestroyed(this);
        }
    }
}
