/*
 * Game-context UI component that pairs a base entity ID with a name string.
 */
using Entitas;

[Game]
public class UI_CharacterNameComponent : IComponent
{
    public int BaseID;
    public string Name;
}
