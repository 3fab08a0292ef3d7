/*
 * Sets up the Game context, which creates and holds GameEntity instances. It also exposes the one
 * entity tagged with the Control component as a unique flag.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System;

public sealed class GameContext : Entitas.Context<GameEntity> {

    public GameEntity controlEntity { get { return GetGroup(GameMatcher.Control).GetSingleEntity(); } }
    public bool isControl {
        get { return controlEntity != null; }
        set {
            var entity = controlEntity;
            // Acts only when the requested state differs from the current one. Setting true twice
            // creates one Control entity, and setting false destroys that whole entity, including
            // any other components on it.
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isControl = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    static System.Func<Entitas.IEntity, Entitas.IAERC> aercFactory = entity => new Entitas.UnsafeAERC();

    /// <summary>
    /// 52 is the total component count and 0 is the first entity creation index.
    /// </summary>
    public GameContext()
        : base(
              52,
              0,
              new Entitas.ContextInfo(
                  "Game",
                  GameComponentsLookup.componentNames,
                  GameComponentsLookup.componentTypes
              ),
              aercFactory,
              () => new GameEntity()
          )
    {
    }
}
