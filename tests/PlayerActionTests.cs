using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Harness;

/// <summary>
/// What the player does: stage loads, taps, job changes, the account, saves, the UI and the map view.
/// </summary>
public class PlayerActionTests
{
    static void Click(float x, float y)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Input.Press(0);
        Harness.Frames(1);
    }

    static void Key(KeyCode key)
    {
        Input.Press(key);
        Harness.Frames(1);
    }

    /// <summary>
    /// The live object of the map made from that prefab at the tile (x, y).
    /// </summary>
    static GameObject MapObject(string prefab, int x, int y)
    {
        return Host.LiveObjects.First(o => o.name.StartsWith(prefab)
            && o.transform.position.x == x * 16 && o.transform.position.y == y * 16);
    }

    /// <summary>StageLoad refuses a stage no living character has the level for; otherwise saves and loads step by step.</summary>
    [Fact]
    public void StageLoadIsRefusedBelowNeedLevelAndElseLoadsOneStepAFrame()
    {
        string dir = Harness.Fresh();
        Harness.InGame();
        Account.UseCharacters[0].Stat.Level = 2; // stage 1 needs level 2: only a fallen character has it
        Account.UseCharacters[0].RezenTime = 500;
        System_PlayerInit.StageLoad(1);
        Assert.False(Account.StageNumber == 1 || System_PlayerInit.IsStageLoading() || File.Exists(dir + "/AccountInfo.json"));

        Account.UseCharacters[0].RezenTime = 0;
        System_PlayerInit.StageLoad(1);
        Assert.True(File.Exists(dir + "/AccountInfo.json"));
        GameObject oldTile = MapObject("Tile_01", 50, 50);
        var steps = new List<StageLoadStep>();
        while (System_PlayerInit.IsStageLoading())
        {
            Harness.Frames(1);
            steps.Add(System_PlayerInit.PlayerLoad);
            Assert.Equal(System_PlayerInit.IsStageLoading(), LoadingManager.IsLoading);
        }
        Assert.Equal(Enumerable.Range(1, 7).Cast<StageLoadStep>(), steps); // PlayerRemove to End, one a frame
        Assert.DoesNotContain(oldTile, Host.LiveObjects); // Map_02, with its wall along row 45
        Assert.True(MoveLogic.IsWallTile(new Vector2(50 * 16, 45 * 16), 16));
        Assert.True(Harness.Units(CharacterType.Player).Count == 3 && System_CreateMonster.monsters.Count > 0);

        Account.UseCharacters[0].Stat.Level = 2; // the same stage again keeps the map
        System_PlayerInit.StageLoad(1);
        GameObject tile = MapObject("Tile_01", 50, 50);
        Assert.True(Harness.FramesUntil(() => !System_PlayerInit.IsStageLoading()));
        Assert.Contains(tile, Host.LiveObjects);
    }

    /// <summary>With auto moving off a click walks the selected character around the wall; a click on a wall does nothing.</summary>
    [Fact]
    public void TapWalksTheSelectedCharacterAlongAPathAndIgnoresWalls()
    {
        Harness.Fresh();
        Harness.InGame();
        Account.AutoChange();
        GameEntity wizard = EntityGenerator.GetEntity(System_PlayerInit.GetSelectPlayer());
        Assert.True(wizard.aIBattle.aiMoveTouch);

        // Camera at world (816,816), screen centre (320,480): tile (x,y) is at screen (16x - 496, 16y - 336).
        Click(16 * 45 - 496, 16 * 50 - 336);
        Harness.Frames(5);
        Assert.Equal(new Vector2(50, 50), Tile(wizard));

        Click(16 * 43 - 496, 16 * 50 - 336);
        Assert.True(wizard.hasFixedTargetMove);
        Assert.True(Harness.FramesUntil(() =>
        {
            Assert.False(MoveLogic.IsWallTile(wizard.position.value, 16));
            return !wizard.hasFixedTargetMove;
        }, 400));
        Assert.Equal(new Vector2(43, 50), Tile(wizard));
    }

    /// <summary>JobChange turns the Knight into a Paladin on the same entity, keeps the chosen skill and the party order, returns the equipment.</summary>
    [Fact]
    public void JobChangeMakesThePaladinOnTheSameEntity()
    {
        Harness.Fresh();
        Harness.InGame();
        int id = Account.UseCharacters[2].EntityID;
        Account.UseCharacters[2].EquipInfo.Add(new EquipmentCommon { ID = 5001, Str = 3 });
        Account.UseCharacters.Reverse(); // JobChange puts the party back in base-job order
        GameEntity knight = EntityGenerator.GetEntity(id);
        if (knight.hasUseSkillIndex) knight.RemoveUseSkillIndex(); // no skill drawn, as while no enemy is in sight

        Account.JobChange(id, 311, 3011);
        GameEntity paladin = EntityGenerator.GetEntity(id);
        Assert.Equal(new[] { 101, 201, 311 }, Account.UseCharacters.Select(u => u.JobID));
        Assert.Equal(id, Account.UseCharacters[2].EntityID);
        Assert.Equal(311, paladin.characterStat.LoaderID);
        Assert.Equal(350, paladin.characterStat.MaxHP);
        Assert.Equal(new[] { 3111, 3011 }, paladin.skillList.SkillList.Select(s => s.SkillID));
        Assert.Contains(5001, Account.EquipIDs);
        Assert.Empty(Account.UseCharacters[2].EquipInfo);

        Assert.True(Harness.FramesUntil(() => !System_PlayerInit.IsStageLoading()));
        Harness.Frames(1);
        GameEntity shown = EntityGenerator.GetEntity(Account.UseCharacters[2].EntityID);
        Assert.StartsWith("Player_311", shown.view.gameObject.name);
        Assert.Equal(new[] { 3111, 3011 }, shown.skillList.SkillList.Select(s => s.SkillID));
    }

    /// <summary>The inventory counts, first-stage marks, living characters, selection and the equipment and rune sums of a target.</summary>
    [Fact]
    public void AccountKeepsInventorySelectionAndStatSums()
    {
        Harness.Fresh();
        Harness.InGame();
        Assert.True(Account.InventoryAdd("Rune", 1, 2) && Account.InventoryAdd("Rune", 1, -1));
        Assert.Equal(1, Account.CacheInventory.ItemInfos["Rune_1"]);
        Assert.True(Account.InventoryAdd("Rune", 1, -1));
        Assert.False(Account.InventoryAdd("Rune", 1, -1) || Account.InventoryAdd("Rune", 1, 0));
        Assert.Empty(Account.CacheInventory.ItemInfos);
        Assert.False(Account.IsFirstStage(7));
        Assert.True(Account.IsFirstStage(7));

        Account.UseCharacters[0].RezenTime = 500;
        Assert.Equal(new[] { 201, 301 }, Account.LiveCharacters().Select(u => u.JobID));
        Account.SetActiveCharacterArrayIndex(2);
        int knight = Account.UseCharacters[2].EntityID, wizard = Account.UseCharacters[0].EntityID;
        Assert.Equal((knight, 2), (Account.GetActiveCharacterID(), Account.GetActiveCharacterArrayIndex()));
        Assert.Equal("Knight", Account.GetSelectCharacterName());

        Account.UseCharacters[2].EquipInfo.Add(new EquipmentCommon { Str = 3, PhysicalDamage = 4 });
        Assert.Equal(4, Account.GetEquipmentTotalAddStat(knight).PhysicalDamage);
        Assert.Equal(0, Account.GetEquipmentTotalAddStat(wizard).PhysicalDamage);
        // Knight: Drain Slash (BloodSucking, Fracture) and Whirlwind (Follow, SizeUp, Oblivion), one Str each.
        Assert.Equal((5, 0), (Account.GetRuneTotalAddStat(knight).Str, Account.GetRuneTotalAddStat(knight).Wis));
        // Wizard: Fire Bolt (Pursue, Accel) and Seed Orb (Breed, Multiple), one Wis each.
        Assert.Equal((0, 4), (Account.GetRuneTotalAddStat(wizard).Str, Account.GetRuneTotalAddStat(wizard).Wis));
        Assert.Equal(0, Account.GetRuneTotalAddStat(-1).Str);
    }

    /// <summary>Save writes the current stats; the next start loads them, the title goes to 02_InGame and the party comes back with full HP.</summary>
    [Fact]
    public void SavedAccountIsLoadedAtTheNextStartWithFullHP()
    {
        string dir = Harness.Fresh();
        Harness.InGame();
        GameEntity knight = EntityGenerator.GetEntity(Account.UseCharacters[2].EntityID);
        knight.characterStat.Level = 3;
        knight.characterStat.MinHP = 50;
        Account.Save();
        Assert.Equal(50, InGameDataManager.AccountInfoLoad().UseCharacters[2].Stat.MinHP);

        Harness.Fresh();
        Application.persistentDataPath = dir;
        System_PlayerInit.g_AccountInfo = InGameDataManager.AccountInfoLoad();
        Scenes.Load("01_Title");
        Harness.Frames(1);
        Assert.Equal("02_InGame", SceneManager.requestedScene);
        Scenes.Load("02_InGame");
        Harness.Frames(1);
        List<GameEntity> party = Account.UseCharacters.Select(u => EntityGenerator.GetEntity(u.EntityID)).ToList();
        Assert.Equal(new[] { 101, 201, 301 }, party.Select(e => e.characterStat.LoaderID));
        Assert.Equal(3, party[2].characterStat.Level);
        Assert.All(party, e => Assert.Equal(e.characterStat.MaxHP, e.characterStat.MinHP));
    }

    /// <summary>The gold label, taps on and off the UI, the back key and the quit button.</summary>
    [Fact]
    public void TouchManagerClosesPanelsOnTapsOutsideAndOnTheBackKey()
    {
        string dir = Harness.Fresh();
        Harness.InGame();
        TouchManager touch = Host.LiveObjects.Select(o => o.GetComponent<TouchManager>()).First(t => t != null);
        Account.moneyInfo.Gold = 25;
        Harness.Frames(1);
        Assert.Equal("GOLD: 25", touch.gold.text);

        touch.stage.StageButton(false);
        touch.job.JobButton(false);
        touch.job.JobButton(false);
        Assert.True(touch.StagePanel.activeSelf && !touch.JobPanel.activeSelf);
        Click(300, 500);
        Assert.True(touch.StagePanel.activeSelf);
        Click(20, 20);
        Assert.False(touch.StagePanel.activeSelf);

        Key(KeyCode.Escape);
        Assert.True(touch.QuitPanel.activeSelf);
        touch.rune.RuneButton(false);
        Key(KeyCode.Escape);
        Assert.False(touch.QuitPanel.activeSelf || touch.RunePanel.activeSelf);

        touch.QuitButton();
        Assert.True(Application.quitRequested && File.Exists(dir + "/AccountInfo.json"));
    }

    /// <summary>Only the map around the selected character is shown, refreshed once it has moved 50 units.</summary>
    [Fact]
    public void MapShowsOnlyTheWindowAroundTheSelectedCharacter()
    {
        Harness.Fresh();
        Harness.InGame();
        Account.AutoChange(); // the Wizard stands still at tile (50,50)
        Harness.Frames(1);
        // 11 tiles to either side: from x 50 the tiles 39 to 55 (the map's last) are shown.
        Assert.True(MapObject("Tile_01", 39, 50).activeSelf && MapObject("Object_", 47, 47).activeSelf);
        Assert.False(MapObject("Tile_01", 38, 50).activeSelf || MapObject("Object_", 8, 40).activeSelf);

        GameEntity wizard = EntityGenerator.GetEntity(System_PlayerInit.GetSelectPlayer());
        wizard.ReplacePosition(new Vector2(47 * 16, 50 * 16)); // 48 units: no refresh yet
        Harness.Frames(1);
        Assert.False(MapObject("Tile_01", 36, 50).activeSelf);
        wizard.ReplacePosition(new Vector2(40 * 16, 50 * 16));
        Harness.Frames(1);
        Assert.True(MapObject("Tile_01", 36, 50).activeSelf);
        Assert.False(MapObject("Tile_01", 52, 50).activeSelf);

        // A map 56 wide and 60 high: its rows are 56 tiles long.
        string grid = string.Concat(Enumerable.Repeat("0,", 56 * 60 + 1));
        File.WriteAllText(Path.Combine(System.AppContext.BaseDirectory, "Resources", "Map", "Map_Tall.txt"), "56,60," + grid + grid + grid);
        System_CreateMap.loadMapName = "Map_Tall";
        System_CreateMap.isReload = true;
        Harness.Frames(1);
        wizard.ReplacePosition(new Vector2(50 * 16, 50 * 16));
        Harness.Frames(1);
        Assert.True(MapObject("Tile_01", 50, 58).activeSelf && MapObject("Tile_01", 39, 37).activeSelf);
        Assert.False(MapObject("Tile_01", 50, 36).activeSelf || MapObject("Tile_01", 38, 50).activeSelf);
    }

    /// <summary>A selection turns camera focusing on until every party view carries a CameraVisibleManager.</summary>
    [Fact]
    public void CameraFocusingEndsOnceThePartyViewsAreThere()
    {
        Harness.Fresh();
        Harness.InGame();
        Assert.True(System_PlayerInit.isCameraFocusing);
        Harness.Frames(1);
        Assert.False(System_PlayerInit.isCameraFocusing);

        GameObject knightView = EntityGenerator.GetEntity(Account.UseCharacters[2].EntityID).view.gameObject;
        Object.Destroy(knightView.GetComponent<CameraVisibleManager>());
        int archer = Account.UseCharacters[1].EntityID;
        System_PlayerInit.SetSelectPlayer(archer);
        Harness.Frames(2);
        Assert.True(System_PlayerInit.isCameraFocusing);
        Assert.Equal(archer, System_PlayerInit.GetSelectPlayer());
        knightView.AddComponent<CameraVisibleManager>();
        Harness.Frames(1);
        Assert.False(System_PlayerInit.isCameraFocusing);
        System_PlayerInit.SetSelectPlayer(-5);
        Assert.False(System_PlayerInit.isCameraFocusing);
        Assert.Equal(archer, System_PlayerInit.GetSelectPlayer());
    }
}
