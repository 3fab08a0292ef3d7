using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// The game keeps static state: the tests run one at a time, each from a fresh state.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Puts the game's static state back to a new start with its own save folder, and runs frames as play does.
/// </summary>
public static class Harness
{
    public static AccountInfo Account => System_PlayerInit.g_AccountInfo;

    public static GameEntity[] Party() => Account.UseCharacters.Select(u => EntityGenerator.GetEntity(u.EntityID)).ToArray();

    public static Vector2 Tile(GameEntity e) => MoveLogic.MinMaxVector(e.position.value);

    public static string Fresh(int seed = 1)
    {
        Host.DestroyAll();
        string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Application.persistentDataPath = dir;
        Application.quitRequested = false;
        SceneManager.requestedScene = null;
        Input.ClearFrame();
        EntityGenerator.entites.Clear();
        System_CreateMonster.monsters.Clear();
        System_CreateMonster.isReward = false;
        System_CreateMonster.isRewardGet = true;
        System_CreateMonster.isReload = false;
        System_Skill.skills.Clear();
        System_CreateMap.loadMapName = string.Empty;
        System_CreateMap.isReload = false;
        System_PlayerInit.PlayerLoad = StageLoadStep.End;
        System_PlayerInit.isCameraFocusing = false;
        System_PlayerInit.g_AccountInfo = InGameDataManager.AccountInfoLoad();
        LoadingManager.IsLoading = false;
        UnityEngine.Random.InitState(seed);
        return dir;
    }

    /// <summary>
    /// 02_InGame as the title hands on to it (the title records the start character), after its first frame.
    /// </summary>
    public static void InGame()
    {
        System_PlayerInit.g_AccountInfo.SetStartCharacterName(InGameDataManager.PlayerLoad()[0].Name);
        Scenes.Load("02_InGame");
        Frames(1);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Host.RunFrame();
            Input.ClearFrame();
        }
    }

    /// <summary>
    /// Runs frames until the condition holds; false when it never does.
    /// </summary>
    public static bool FramesUntil(Func<bool> condition, int max = 1000)
    {
        for (int i = 0; i < max; i++)
        {
            if (condition()) return true;
            Frames(1);
        }
        return condition();
    }

    public static List<GameEntity> Units(CharacterType type)
    {
        return EntityGenerator.entites.Values
            .Where(e => e.isEnabled && e.hasCharacterType && e.characterType.type == type && e.hasCharacterStat).ToList();
    }

    /// <summary>
    /// The texts of the active labels under the UIRoot.
    /// </summary>
    public static List<string> Labels()
    {
        GameObject uiRoot = GameObject.FindGameObjectWithTag("UIRoot");
        return Host.LiveObjects
            .Where(o => o.activeInHierarchy && o.transform.parent == uiRoot.transform && o.GetComponent<UILabel>() != null)
            .Select(o => o.GetComponent<UILabel>().text).ToList();
    }
}
