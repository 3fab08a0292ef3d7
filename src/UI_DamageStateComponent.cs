/*
 * Game-context UI component that holds a message string, a speed and a life count.
 */
using Entitas;

[Game]
public class UI_DamageStateComponent : IComponent
{
    public string Msg;
    public double Speed;
    public double lifeCount;
}
