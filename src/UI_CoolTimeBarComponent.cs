/*
 * Game-context UI component that pairs a base entity ID with an integer percent value.
 */
using Entitas;

[Game]
public class UI_CoolTimeBarComponent : IComponent
{
    public int BaseID;
    public int Percent;
}
