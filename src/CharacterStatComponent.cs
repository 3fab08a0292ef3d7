using Entitas;
using UnityEngine;

/// <summary>
/// Stats of a character; also saved with the account as PlayerCharacterInfo.Stat.
/// </summary>
[Game]
public class CharacterStatComponent : IComponent
{
    public int LoaderID;
    public double AttackSpeed;
    public double AttackRange;
    public double ChargeCoolTime;
    public double MaxAttackCooltime;
    public double MaxHP;
    public double MinHP;
    public double CriticalProb;
    public double PysicalDamage;
    public double MagicalDamage;
    public double PysicalDefense;
    public double MagicalDefense;
    public int Level;
    public int Str;
    public int Dex;
    public int Wis;
    public int Exp;
    public int AIMoveOption;
}
