using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Harness;

/// <summary>
/// The rules, branches and error paths the jobs rest on, through the game's own classes.
/// </summary>
public class RuleTests
{
    static GameEntity Goblin() => Harness.Units(CharacterType.Monster).First(m => m.characterStat.LoaderID == 902);

    /// <summary>
    /// Puts a one-hit skill of the given side on the target and runs System_Skill once; returns the target's HP loss.
    /// </summary>
    static double Hit(GameEntity caster, GameEntity target, CharacterType side, int physical, int magical, int bloodSucking = 0)
    {
        Contexts contexts = new Contexts();
        System_Skill system = new System_Skill(contexts);
        GameEntity skill = EntityGenerator.AddEntity(contexts.game);
        skill.AddSkill(caster.GetID(), false, physical, magical, false, 0, 0, 0, 0, 5, -1);
        skill.AddCharacterType(side);
        skill.AddPosition(target.position.value);
        if (bloodSucking > 0) skill.AddSkillOption_BloodSucking(bloodSucking);
        double before = target.characterStat.MinHP;
        system.Execute();
        return before - target.characterStat.MinHP;
    }

    /// <summary>
    /// Auto battle: the next skill is drawn by weighted Frequency from a pool (2:1 each round of three), a skill of
    /// Frequency 0 is never drawn, and with every Frequency 0 nothing is drawn.
    /// </summary>
    [Fact]
    public void SkillDrawFollowsFrequency()
    {
        Harness.Fresh();
        Contexts contexts = new Contexts();
        System_AIBattle ai = new System_AIBattle(contexts);
        GameEntity goblin = EntityModel.MonsterEntityModel(EntityGenerator.AddEntity(contexts.game), InGameDataManager.GetMonsterInfo(902, 10, 10));
        GameEntity target = EntityModel.MonsterEntityModel(EntityGenerator.AddEntity(contexts.game), InGameDataManager.GetMonsterInfo(901, 11, 10));
        List<SkillListInfo> skills = goblin.skillList.SkillList;
        List<int> Draw(int count) => Enumerable.Range(0, count).Select(_ =>
        {
            ai.AddAttack(goblin, target);
            if (!goblin.hasUseSkillIndex) return -1;
            int index = goblin.useSkillIndex.UseSkillIndex;
            goblin.RemoveUseSkillIndex();
            return index;
        }).ToList();

        for (int round = 0; round < 10; round++)
            Assert.Equal(new[] { 0, 0, 1 }, Draw(3).OrderBy(i => i));
        skills[1].Frequency = 0;
        Assert.All(Draw(6), i => Assert.Equal(0, i));
        skills[0].Frequency = 0;
        skills[0].decFrequency = 0;
        Assert.Equal(new[] { -1, -1 }, Draw(2));
    }

    /// <summary>
    /// Skills: damage after defence is taken part by part, never below 0, and less for higher defence.
    /// </summary>
    [Fact]
    public void DamageIsLoweredByDefencePartByPart()
    {
        Harness.Fresh();
        Harness.InGame();
        GameEntity knight = Party()[2], goblin = Goblin();

        Assert.Equal(33, Hit(knight, goblin, CharacterType.Player, 30, 5));
        goblin.characterStat.MagicalDefense = 50;
        Assert.Equal(29, Hit(knight, goblin, CharacterType.Player, 30, 5));
        goblin.characterStat.PysicalDefense = 10;
        Assert.Equal(20, Hit(knight, goblin, CharacterType.Player, 30, 5));
        goblin.characterStat.PysicalDefense = 40;
        Assert.Equal(0, Hit(knight, goblin, CharacterType.Player, 30, 5));
        Assert.Equal(0, CommonMathLogic.DefenseDamageConvert(5, 30, 50, 40));
    }

    /// <summary>
    /// Skills: a heal and a life-steal raise HP by their amount, but never above MaxHP.
    /// </summary>
    [Fact]
    public void HealAndLifeStealStopAtMaxHP()
    {
        Harness.Fresh();
        Harness.InGame();
        GameEntity wizard = Party()[0], knight = Party()[2], goblin = Goblin();
        CharacterStatComponent stat = knight.characterStat;

        stat.MinHP = stat.MaxHP - 100;
        Assert.Equal(-50, Hit(wizard, knight, CharacterType.Monster, -50, 0));
        stat.MinHP = stat.MaxHP - 10;
        Hit(wizard, knight, CharacterType.Monster, -50, 0);
        Assert.Equal(stat.MaxHP, stat.MinHP);

        stat.MinHP = stat.MaxHP - 100;
        Assert.Equal(29, Hit(knight, goblin, CharacterType.Player, 30, 0, 50));
        Assert.Equal(stat.MaxHP - 85.5, stat.MinHP);
        stat.MinHP = stat.MaxHP - 5;
        Hit(knight, goblin, CharacterType.Player, 30, 0, 100);
        Assert.Equal(stat.MaxHP, stat.MinHP);
    }

    /// <summary>
    /// Skills and movement: Stun, Oblivion, Slow and Fracture each wear off after their own time (0.1 s a frame),
    /// not before.
    /// </summary>
    [Fact]
    public void DebuffsExpireAfterTheirTime()
    {
        Harness.Fresh();
        Harness.InGame();
        GameEntity wizard = Party()[0];
        wizard.AddSkillOption_Stun(1);
        wizard.AddSkillOption_Oblivion(2);
        wizard.AddSkillOption_Slow(10, 3);
        wizard.AddSkillOption_Fracture(4);

        Harness.Frames(8);
        Assert.True(wizard.hasSkillOption_Stun && wizard.hasSkillOption_Oblivion && wizard.hasSkillOption_Slow && wizard.hasSkillOption_Fracture);
        Harness.Frames(4);
        Assert.False(wizard.hasSkillOption_Stun);
        Assert.True(wizard.hasSkillOption_Oblivion);
        Harness.Frames(10);
        Assert.False(wizard.hasSkillOption_Oblivion);
        Assert.True(wizard.hasSkillOption_Slow);
        Harness.Frames(10);
        Assert.False(wizard.hasSkillOption_Slow);
        Assert.True(wizard.hasSkillOption_Fracture);
        Harness.Frames(10);
        Assert.False(wizard.hasSkillOption_Fracture);
    }

    /// <summary>
    /// Waves: one WaveClear can raise several levels (the job's deltas times the levels, skill-tree skills added or
    /// levelled), experience shrinks by 20% a level above the wave's proper level.
    /// </summary>
    [Fact]
    public void WaveClearRaisesSeveralLevelsAtOnce()
    {
        Harness.Fresh();
        Harness.InGame();
        PlayerCharacterInfo wizard = Account.UseCharacters[0], archer = Account.UseCharacters[1], knight = Account.UseCharacters[2];
        wizard.Stat.Exp = 550;
        archer.Stat.Level = 3;
        archer.Stat.Exp = 300;

        System_PlayerInit.WaveClear();
        Harness.Frames(1);
        Assert.Equal(new[] { 4, 3, 2 }, Account.UseCharacters.Select(u => u.Stat.Level));
        Assert.Equal(360, archer.Stat.Exp);
        CharacterStatComponent seen = Party()[0].characterStat;
        Assert.Equal((260, 11, 5, 26.0), ((int)seen.MaxHP, seen.Wis, seen.Dex, seen.MagicalDamage));
        Assert.Equal(new[] { 2, 2, 1 }, wizard.skills.SkillList.Select(s => s.SkillLevel));
        Assert.Equal(1, knight.skills.SkillList.Single(s => s.SkillID == 3013).SkillLevel);
        Assert.Contains("Lv4 Wizard", Harness.Labels());
    }

    /// <summary>
    /// Kills and drops: each item of a drop group drops by its own per-mille chance (0 never, 1000 always).
    /// </summary>
    [Fact]
    public void DropRollFollowsEachChance()
    {
        Harness.Fresh(7);
        DropItemGroup group = new DropItemGroup
        {
            Items = new List<DropItem>
            {
                new DropItem { ItemID = 1, Amount = 1, DropProb = 0 },
                new DropItem { ItemID = 2, Amount = 1, DropProb = 1000 },
                new DropItem { ItemID = 3, Amount = 1, DropProb = 250 },
            }
        };

        List<int> dropped = Enumerable.Range(0, 2000).SelectMany(_ => group.GetDropItem().Select(i => i.ItemID)).ToList();
        Assert.Equal(0, dropped.Count(id => id == 1));
        Assert.Equal(2000, dropped.Count(id => id == 2));
        Assert.InRange(dropped.Count(id => id == 3), 400, 600);
    }

    /// <summary>
    /// Movement and tap to move: A* on the loaded Map_01 goes around the wall at x=45 in steps of one tile without
    /// cutting a wall corner; a wall tile or a tile off the map has no path.
    /// </summary>
    [Fact]
    public void PathGoesAroundWallsAndNotIntoThem()
    {
        Harness.Fresh();
        Harness.InGame();
        Vector2 Point(int x, int y) => new Vector2(x * 16, y * 16);

        List<Vector2> path = MoveLogic.GetPath(Point(44, 47), Point(46, 47)).Select(n => new Vector2(n.X, n.Y)).ToList();
        Assert.Equal(Point(44, 47), path.First());
        Assert.Equal(Point(46, 47), path.Last());
        Assert.All(path, p => Assert.False(MoveLogic.IsWallTile(p, 16)));
        Assert.Contains(path, p => p.y <= 39 * 16 || p.y >= 55 * 16);
        for (int i = 1; i < path.Count; i++)
        {
            Vector2 a = path[i - 1], b = path[i];
            Assert.InRange(System.Math.Max(System.Math.Abs(b.x - a.x), System.Math.Abs(b.y - a.y)), 16, 16);
            Assert.False(MoveLogic.IsWallTile(new Vector2(a.x, b.y), 16) || MoveLogic.IsWallTile(new Vector2(b.x, a.y), 16));
        }
        Assert.Null(MoveLogic.GetPath(Point(44, 47), Point(45, 47)));
        Assert.Null(MoveLogic.GetPath(Point(44, 47), Point(60, 47)));
    }

    /// <summary>
    /// Job change: the party is put back in base-job order (Wis, Dex, Str) and a pending skill pick is dropped.
    /// </summary>
    [Fact]
    public void JobChangeRestoresBaseJobOrder()
    {
        Harness.Fresh();
        Harness.InGame();
        PlayerCharacterInfo archer = Account.UseCharacters[1];
        Account.UseCharacters.RemoveAt(1);
        Account.UseCharacters.Insert(0, archer);
        GameEntity knight = Party()[2];
        if (!knight.hasUseSkillIndex) knight.AddUseSkillIndex(1);

        Account.JobChange(knight.GetID(), 311, 3011);
        Assert.Equal(new[] { "Wizard", "Archer", "Paladin" }, Account.UseCharacters.Select(u => u.JobName));
        Assert.Equal(knight.GetID(), Account.UseCharacters[2].EntityID);
        Assert.False(knight.hasUseSkillIndex);
    }
}
