using System.Collections.Generic;

/// <summary>
/// SkillLevelUpPoint has no initializer, so it stays null until filled.
/// </summary>
public class SkillTree
{
    //스킬 아이디
    public int SkillID;
    //고유 스킬
    public bool Inborn;
    //레벨업 타입
    public List<int> SkillLevelUpPoint;
}
