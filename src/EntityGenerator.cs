using Entitas;
using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Creates Game entities with an EntityID and keeps them by that ID, so components can refer to
/// other entities by integer.
/// </summary>
public static class EntityGenerator
{
    public static Dictionary<int, GameEntity> entites = new Dictionary<int, GameEntity>();

    /// <summary>
    /// The last ID given out; IDs start at 1 and are never reused.
    /// </summary>
    static int lastID = 0;

    static MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

    public static GameEntity AddEntity(GameContext context)
    {
        GameEntity entity = context.CreateEntity();
        lastID++;
        entity.AddEntityID(lastID);
        entites.Add(lastID, entity);
        return entity;
    }

    /// <summary>
    /// Null when the ID is not registered or its entity is already destroyed.
    /// </summary>
    public static GameEntity GetEntity(int id)
    {
        GameEntity entity;
        if (entites.TryGetValue(id, out entity) && entity.isEnabled) return entity;
        return null;
    }

    /// <summary>
    /// A new entity with its own ID and its own copies of every component of source except View
    /// and EntityID. Lists in the components are copied too; their items are shared.
    /// </summary>
    public static GameEntity CloneEntity(GameContext context, GameEntity source)
    {
        GameEntity entity = AddEntity(context);
        foreach (int index in source.GetComponentIndices())
        {
            if (index == GameComponentsLookup.View || index == GameComponentsLookup.EntityID) continue;

            IComponent component = (IComponent)memberwiseClone.Invoke(source.GetComponent(index), null);
            foreach (FieldInfo field in component.GetType().GetFields())
            {
                object value = field.GetValue(component);
                if (value == null || !field.FieldType.IsGenericType) continue;
                Type definition = field.FieldType.GetGenericTypeDefinition();
                if (definition == typeof(List<>) || definition == typeof(LinkedList<>))
                {
                    field.SetValue(component, Activator.CreateInstance(field.FieldType, value));
                }
            }
            entity.AddComponent(index, component);
        }
        return entity;
    }
}
