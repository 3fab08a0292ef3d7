/*
 * Game-context UI component that holds a message string and a double life count.
 */
using Entitas;

[Game]
public class UI_TostMessageComponent : IComponent
{
    public string msg;
    public double lifeCount;
}
