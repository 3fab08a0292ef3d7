/*
 * Game-context UI component that holds a base ID, a name and a life count.
 */
using Entitas;

[Game]
public class UI_DropItemComponent : IComponent
{
    public int BaseID;
    public string Name;
    public double lifeCount;
}
