/*
 * Game-context UI component that holds an integer damage amount and a double life count.
 */
using Entitas;

[Game]
public class UI_DamageMetterComponent : IComponent
{
    public int Damage;
    public double lifeCount;
}
