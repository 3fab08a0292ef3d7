using Entitas.CodeGeneration.Attributes;

/// <summary>
/// The attribute marks component classes as belonging to the Input context.
/// </summary>
public sealed class InputAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {

    public InputAttribute() : base("Input") {
    }
}
