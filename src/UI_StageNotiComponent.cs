/*
 * Game-context UI component that holds a notification string and a double life count.
 */
using Entitas;

[Game]
public class UI_StageNotiComponent : IComponent
{
    public string noti;
    public double lifeCount;
}
