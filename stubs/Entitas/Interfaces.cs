// Stand-in for the Entitas ECS's small interfaces and types: IComponent, IEntity, IAERC with UnsafeAERC, IContext,
// ContextInfo and the system interfaces.
using System;

namespace Entitas
{
    /// <summary>
    /// Marks the component classes.
    /// </summary>
    public interface IComponent
    {
    }

    public interface IEntity
    {
    }

    /// <summary>
    /// Entity reference counting; the stand-in keeps no counts.
    /// </summary>
    public interface IAERC
    {
    }

    public sealed class UnsafeAERC : IAERC
    {
    }

    public interface IContext<TEntity> where TEntity : Entity
    {
        IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher);
    }

    public class ContextInfo
    {
        public readonly string name;
        public readonly string[] componentNames;
        public readonly Type[] componentTypes;

        public ContextInfo(string name, string[] componentNames, Type[] componentTypes)
        {
            this.name = name;
            this.componentNames = componentNames;
            this.componentTypes = componentTypes;
        }
    }

    public interface ISystem
    {
    }

    public interface IInitializeSystem : ISystem
    {
        void Initialize();
    }

    public interface IExecuteSystem : ISystem
    {
        void Execute();
    }
}
