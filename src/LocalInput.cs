/*
 * Entitas context, entity and matcher for the Input world, whose one component is the Input flag.
 * InputContext finds the entity holding the flag through the cached InputMatcher.Input group.
 * InputEntity adds or removes the flag by its lookup index, and InputContext.isInput turns that
 * into creating or destroying a whole entity.
 */
using UnityEngine;

public sealed class InputContext : Entitas.Context<InputEntity> {

    /// <summary>
    /// Passes a creation index that starts at 0, a reference counter per entity that counts retains
    /// without recording owners, and a factory for new InputEntity instances.
    /// </summary>
    public InputContext()
        : base(
            InputComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "Input",
                InputComponentsLookup.componentNames,
                InputComponentsLookup.componentTypes
            ),
            entity => new Entitas.UnsafeAERC(),
            () => new InputEntity()
        ) {
    }

    /// <summary>
    /// GetSingleEntity returns null when no entity carries Input and throws when two or more do.
    /// </summary>
    public InputEntity inputEntity { get { return GetGroup(InputMatcher.Input).GetSingleEntity(); } }
    public bool isInput {
        get { return inputEntity != null; }
        set {
            var entity = inputEntity;
            // Acts only on a change: setting true while a holder exists, or false while none does,
            // does nothing. Setting false destroys the holder entity, not just its component.
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isInput = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }
}

public sealed class InputEntity : Entitas.Entity {

    static readonly InputComponent inputComponent = new InputComponent();

    public bool isInput {
        get { return HasComponent(InputComponentsLookup.Input); }
        set {
            if (value != isInput) {
                int index = InputComponentsLookup.Input;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Reuses an instance from the pool that RemoveComponent refills, and falls
                    // back to the one shared static instance when the pool is empty.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : inputComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(InputComponentsLookup.Input);
                }
            }
        }
    }
}

public sealed class InputMatcher {

    static Entitas.IMatcher<InputEntity> _matcherInput;

    public static Entitas.IMatcher<InputEntity> Input {
        get {
            // Built once on first access. Setting componentNames lets the matcher print "Input"
            // instead of index 0.
            if (_matcherInput == null) {
                var matcher = (Entitas.Matcher<InputEntity>)Entitas.Matcher<InputEntity>.AllOf(InputComponentsLookup.Input);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherInput = matcher;
            }

            return _matcherInput;
        }
    }

    public static Entitas.IAllOfMatcher<InputEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<InputEntity>.AllOf(indices);
    }

    public static Entitas.IAllOfMatcher<InputEntity> AllOf(params Entitas.IMatcher<InputEntity>[] matchers) {
        return Entitas.Matcher<InputEntity>.AllOf(matchers);
    }

    public static Entitas.IAnyOfMatcher<InputEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<InputEntity>.AnyOf(indices);
    }

    public static Entitas.IAnyOfMatcher<InputEntity> AnyOf(params Entitas.IMatcher<InputEntity>[] matchers) {
        return Entitas.Matcher<InputEntity>.AnyOf(matchers);
    }
}
