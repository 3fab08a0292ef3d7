using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Harness;

/// <summary>
/// The title, the battle and the waves, through the scenes and systems as the game joins them.
/// </summary>
public class BattleTests
{
    static GameEntity[] Monsters() => System_CreateMonster.monsters.Select(EntityGenerator.GetEntity).ToArray();

    static SpriteRenderer Sprite(GameEntity e) => e.view.gameObject.GetComponent<SpriteRenderer>();

    /// <summary>
    /// The unit's HP bar, cooldown bar and name label (with the prefab of its colour) are on screen.
    /// </summary>
    static void AssertBarsAndName(GameEntity unit, Prefab namePrefab, string name)
    {
        var ui = EntityGenerator.entites.Values.Where(e => e.hasView && e.view.gameObject != null).ToList();
        Assert.Single(ui, e => e.hasUI_HPBar && e.uI_HPBar.BaseID == unit.GetID());
        Assert.Single(ui, e => e.hasUI_CoolTimeBar && e.uI_CoolTimeBar.BaseID == unit.GetID());
        GameEntity label = Assert.Single(ui, e => e.hasUI_CharacterName && e.uI_CharacterName.BaseID == unit.GetID());
        Assert.Equal(namePrefab, label.resource.prefab);
        Assert.Equal("Lv" + unit.characterStat.Level + " " + name, label.view.gameObject.GetComponent<UILabel>().text);
    }

    /// <summary>
    /// Every unit is off the walls and its view is at its position, sorted by its y; true for FramesUntil.
    /// </summary>
    static bool AssertUnitsDrawnOffWalls()
    {
        foreach (GameEntity u in EntityGenerator.entites.Values.Where(e => e.hasCharacterStat && e.hasView))
        {
            Assert.False(MoveLogic.IsWallTile(u.position.value, 16));
            Assert.Equal(u.position.value, (Vector2)u.view.gameObject.transform.position);
            Assert.Equal(-Mathf.FloorToInt(u.position.value.y), Sprite(u).sortingOrder);
        }
        return true;
    }

    /// <summary>The title opens 10_Opening without a save, 02_InGame with one, and stays on a failure.</summary>
    [Fact]
    public void TitleOpensTheOpeningOrTheGame()
    {
        string dir = Harness.Fresh();
        Scenes.Load("01_Title");
        Harness.Frames(1);
        Assert.Equal("Wizard", Account.GetStartCharacterName());
        Assert.Equal("10_Opening", SceneManager.requestedScene);

        Account.Save();
        EntityGenerator.AddEntity(new Contexts().game);
        SceneManager.requestedScene = null;
        Scenes.Load("01_Title");
        Harness.Frames(1);
        Assert.Empty(EntityGenerator.entites);
        Assert.Equal("02_InGame", SceneManager.requestedScene);

        // An empty save (a write cut short) loads as no account, which the title's Start trips over.
        File.WriteAllText(Path.Combine(dir, "AccountInfo.json"), "");
        System_PlayerInit.g_AccountInfo = InGameDataManager.AccountInfoLoad();
        SceneManager.requestedScene = LobbyDebug.debugText = null;
        Scenes.Load("01_Title");
        Harness.Frames(1);
        Assert.NotNull(LobbyDebug.debugText);
        Assert.Null(SceneManager.requestedScene);
        Assert.NotNull(GameObject.Find("Title"));
    }

    /// <summary>The party at (50,50)..(52,52) with bars and names, first selected; wave 0; story once.</summary>
    [Fact]
    public void InGameStartPlacesThePartyAndTheFirstWave()
    {
        Harness.Fresh();
        Harness.InGame();
        GameEntity[] party = Party();
        Assert.Equal(new[] { 101, 201, 301 }, Account.UseCharacters.Select(u => u.JobID));
        for (int i = 0; i < 3; i++)
        {
            Assert.Equal(new Vector2(50 + i, 50 + i), Tile(party[i]));
            AssertBarsAndName(party[i], Prefab.CharName_White, Account.UseCharacters[i].JobName);
        }
        Assert.Equal(party[0].GetID(), Account.GetActiveCharacterID());
        GameEntity[] monsters = Monsters();
        Assert.Equal(new[] { 901, 902 }, monsters.Select(m => m.characterStat.LoaderID));
        Assert.Equal(new[] { new Vector2(54, 54), new Vector2(55, 50) }, monsters.Select(Tile));
        AssertBarsAndName(monsters[0], Prefab.CharName_Red, "Slime");
        AssertBarsAndName(monsters[1], Prefab.CharName_Red, "Goblin");

        System_PlayerInit.StageSelect();
        Assert.True(Harness.FramesUntil(() => !System_PlayerInit.IsStageLoading()));
        Assert.Single(Harness.Labels(), l => l.StartsWith("Knight: Monsters are near the village."));
    }

    /// <summary>Units charge to the CoolTime, then cast with charge effect and name; Stun stops it.</summary>
    [Fact]
    public void AutoBattleChargesThenCastsAndStunStopsAttacks()
    {
        Harness.Fresh();
        Harness.InGame();
        GameEntity[] party = Party();
        int[] ids = party.Select(p => p.GetID()).ToArray();
        party[2].AddSkillOption_Stun(1000);
        var labels = new HashSet<string>();
        int firstCast = -1;
        bool charged = false;
        for (int frame = 2; frame <= 60; frame++) // frame 1 was InGame's
        {
            Harness.Frames(1);
            labels.UnionWith(Harness.Labels());
            charged |= Host.LiveObjects.Any(o => o.activeInHierarchy && (o.name == "Blue_01" || o.name == "Yellow_01"));
            if (firstCast < 0 && System_Skill.skills.Any(s => s.hasSkill && ids.Contains(s.skill.baseID)))
                firstCast = frame;
            // A charge effect sits 6 left of and 1 below its caster.
            foreach (GameEntity effect in EntityGenerator.entites.Values.Where(e => e.hasChildPositionSync && e.hasResource && (e.resource.name == "Blue_01" || e.resource.name == "Yellow_01")))
            {
                Vector2 caster = EntityGenerator.GetEntity(effect.childPositionSync.BaseID).position.value;
                Assert.Equal((caster.x - 6, caster.y - 1), (effect.position.value.x, effect.position.value.y));
            }
        }
        // No cast before 2 s of charge and the 0.5 s attack countdown.
        Assert.InRange(firstCast, 26, 60);
        Assert.True(charged);
        Assert.Contains(labels, l => l == "Fire Bolt" || l == "Seed Orb" || l == "Healing Light");
        Assert.Contains(labels, l => l == "Frost Arrow" || l == "Arrow Rain" || l == "Spirit Slime");
        Assert.DoesNotContain(labels, l => l == "Drain Slash" || l == "Whirlwind" || l == "Shield Bash");
        Assert.All(Monsters(), m => Assert.Contains(m.targetID.ID, ids));

        // Equipment attack speed shortens each countdown but leaves the character's AttackSpeed as it is.
        Account.UseCharacters[1].EquipInfo.Add(new EquipmentCommon { AttackSpeed = 10 });
        Harness.Frames(60);
        Assert.Equal(0.5, party[1].characterStat.AttackSpeed);
    }

    /// <summary>Hits land less defence, with a number and a flash that fades; a heal raises an ally.</summary>
    [Fact]
    public void SkillsDamageAfterDefenceFlashAndHeal()
    {
        Harness.Fresh();
        Harness.InGame();
        GameEntity[] party = Party();
        GameEntity[] monsters = Monsters();
        // Only the Wizard acts: the other two and the monsters are stunned.
        foreach (GameEntity e in party.Skip(1).Concat(monsters)) e.AddSkillOption_Stun(1000);
        party[1].characterStat.MinHP = party[2].characterStat.MinHP = 100;
        Assert.True(Harness.FramesUntil(() => monsters.Any(m => m.characterStat.MinHP < m.characterStat.MaxHP)));
        GameEntity hit = monsters.First(m => m.characterStat.MinHP < m.characterStat.MaxHP);
        int dealt = (int)(hit.characterStat.MaxHP - hit.characterStat.MinHP);
        // Fire Bolt 30, its Fire Burst 15 and Seed Orb 24 (of 20 + Lv 1 + Wis 5 + 4 from the runes in the
        // sockets of its skills), less the monster's magical defence 1.
        Assert.Contains(dealt, new[] { 29, 14, 23 });
        Assert.Contains(dealt.ToString(), Harness.Labels());
        Assert.Equal(0.4f, Sprite(hit).color.g);
        Assert.True(Harness.FramesUntil(() => Sprite(hit).color.g == 1f && Sprite(hit).color.b == 1f, 30));
        // Healing Light: 60 % of 30 = 18, on the nearest ally.
        Assert.True(Harness.FramesUntil(() => party[1].characterStat.MinHP + party[2].characterStat.MinHP > 200));
        Assert.Equal(218, party[1].characterStat.MinHP + party[2].characterStat.MinHP);
    }

    /// <summary>Moves stop at walls or go round them, views follow sorted by y; stunned units stay.</summary>
    [Fact]
    public void MovementStopsAtWallsAndGoesRoundThem()
    {
        Harness.Fresh();
        Harness.InGame();
        GameEntity[] units = Party().Concat(Monsters()).ToArray();
        GameEntity wizard = units[0];
        foreach (GameEntity u in units.Skip(1)) u.AddSkillOption_Stun(1000);
        Account.AutoChange();
        Harness.Frames(15);
        Vector2[] stunned = units.Skip(1).Select(u => u.position.value).ToArray();

        Vector2 west = MoveLogic.TilePositionVector(new Vector2(40, 50));
        wizard.ReplaceFixedTargetMove(MoveType.CollisionLinearMove, null, west);
        Assert.True(Harness.FramesUntil(
            () => AssertUnitsDrawnOffWalls() && wizard.fixedTargetMove.moveType == MoveType.Collision, 100));
        Assert.Equal(new Vector2(46, 50), Tile(wizard));
        wizard.ReplaceFixedTargetMove(MoveType.AStarMove, MoveLogic.GetPath(wizard.position.value, west), west);
        Assert.True(Harness.FramesUntil(() => AssertUnitsDrawnOffWalls() && Tile(wizard).Equals(new Vector2(40, 50))));
        Assert.Equal(stunned, units.Skip(1).Select(u => u.position.value));
    }

    /// <summary>A killed Goblin leaves map and list, drops a sword and a rune; toasts, tutorials once.</summary>
    [Fact]
    public void KilledMonsterIsRemovedAndDrops()
    {
        Harness.Fresh();
        Harness.InGame();
        GameEntity goblin = Monsters()[1];
        int id = goblin.GetID();
        GameObject view = goblin.view.gameObject;
        Assert.True(Harness.FramesUntil(() => !goblin.isEnabled));
        Assert.DoesNotContain(id, System_CreateMonster.monsters);
        Assert.True(view == null);
        Assert.Equal(new[] { 5001 }, Account.EquipIDs);
        Assert.Equal(1, Account.CacheInventory.ItemInfos["Stun_1"]);
        Assert.Contains("Iron Sword x 1 DROP!!", Harness.Labels());
        Assert.Contains("Stun Rune x 1 DROP!!", Harness.Labels());
        Assert.True(Harness.FramesUntil(() => Account.EquipIDs.Count == 2));
        Assert.Single(Harness.Labels(), l => l.StartsWith("새로운 장비를 얻었어요"));
        Assert.Single(Harness.Labels(), l => l.StartsWith("새로운 룬을 얻었어요"));
    }

    /// <summary>A member below 0 HP fades and waits; with none alive a tutorial and a stage reload.</summary>
    [Fact]
    public void DeadPartyFadesAndTheStageReloads()
    {
        Harness.Fresh();
        Harness.InGame();
        GameEntity[] party = Party();
        // Stunned, the party kills nothing; a member dies at the next hit, which takes it below 0.
        foreach (GameEntity e in party)
        {
            e.AddSkillOption_Stun(1000);
            e.characterStat.MinHP = 0;
        }
        Assert.True(Harness.FramesUntil(() => party.Any(p => p.isDieCharacter)));
        GameEntity dead = party.First(p => p.isDieCharacter);
        Assert.Equal(0.2f, Sprite(dead).color.a);
        Assert.Equal(500, Account.GetUseCharacter(dead.GetID()).RezenTime);
        Assert.True(Harness.FramesUntil(() => System_PlayerInit.IsStageLoading()));
        Assert.Contains("모험이 어렵다면 조금 낮은 스테이지에서 경험을 쌓아보세요.", Harness.Labels());
        Assert.True(Harness.FramesUntil(() => !System_PlayerInit.IsStageLoading()));
        Assert.Equal(3, Account.LiveCharacters().Count);
        Assert.All(Party(), p => Assert.Equal(p.characterStat.MaxHP, p.characterStat.MinHP));
        Assert.Equal(0, Account.WaveNumber);
    }

    /// <summary>Wave clears give exp, levels, next wave; last wave: StageMax, heal, save; then ending.</summary>
    [Fact]
    public void WavesGiveLevelsAndTheLastWaveClearsTheStage()
    {
        Harness.Fresh();
        Harness.InGame();
        Assert.True(Harness.FramesUntil(() => Account.WaveNumber == 1));
        Assert.Equal(new[] { 100, 100, 100 }, Account.UseCharacters.Select(u => u.Stat.Exp));
        Assert.Equal(new[] { 2, 2, 2 }, Party().Select(p => p.characterStat.Level));
        Assert.Equal(new[] { 220.0, 242, 330 }, Party().Select(p => p.characterStat.MaxHP));
        Assert.Contains("Wizard 2 LEVEL UP.", Harness.Labels());
        Assert.Contains(Account.UseCharacters[2].skills.SkillList, s => s.SkillID == 3013 && s.SkillLevel == 1);
        Harness.Frames(1);
        Assert.Equal(new[] { 901, 902 }, Monsters().Select(m => m.characterStat.LoaderID));
        Assert.Equal(new[] { new Vector2(53, 55), new Vector2(55, 52) }, Monsters().Select(Tile));

        Assert.True(Harness.FramesUntil(() => Account.StageMax == 1));
        Assert.Equal(0, Account.WaveNumber);
        Assert.Equal(new[] { 180, 180, 180 }, Account.UseCharacters.Select(u => u.Stat.Exp));
        Assert.Equal(new[] { new Vector2(50, 50), new Vector2(51, 50), new Vector2(52, 50) }, Party().Select(Tile));
        Assert.All(Party(), p => Assert.Equal(p.characterStat.MaxHP, p.characterStat.MinHP));
        Assert.Equal(1, InGameDataManager.AccountInfoLoad().StageMax);

        System_PlayerInit.StageLoad(1);
        Assert.True(Harness.FramesUntil(() => SceneManager.requestedScene == "11_Ending"));
        AccountInfo saved = InGameDataManager.AccountInfoLoad();
        Assert.Equal(3, saved.UseCharacters[0].Stat.Level);
        Assert.Equal(2, saved.UseCharacters[0].skills.SkillList.Single(s => s.SkillID == 1011).SkillLevel);
    }
}
