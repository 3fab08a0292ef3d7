/// <summary>
/// Skill option codes numbered from 1, so the default value 0 names no option.
/// </summary>
public enum SkillOptionType
{
    Breed = 1,
    Multiple = 2,
    Pursue = 3,
    Circle = 4,
    Accel = 5,
    Stun = 6,
    AddTime = 7,
    Follow = 8,
    Slow = 9,
    Oblivion = 10,
    Fracture = 11,
    BloodSucking = 12,
    SizeUp = 13
}
