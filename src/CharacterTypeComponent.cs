using Entitas;
using UnityEngine;

/// <summary>
/// Which side the entity belongs to; skills carry their caster's type.
/// </summary>
[Game]
public class CharacterTypeComponent : IComponent
{
    public CharacterType type;

    /// <summary>
    /// Summons count as their owner's side: Player_Summon gives Player, Monster_Summon gives Monster.
    /// </summary>
    public CharacterType GetCommonCharType()
    {
        if (type == CharacterType.Player_Summon) return (CharacterType.Player);
        if (type == CharacterType.Monster_Summon) return (CharacterType.Monster);
        return (type);
    }
}
