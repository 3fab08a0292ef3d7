/*
 * Attribute that marks component classes for code generation into the Game context.
 */
using Entitas.CodeGeneration.Attributes;

public sealed class GameAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {

    public GameAttribute() : base("Game") {
    }
}
