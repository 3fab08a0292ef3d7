/*
 * Sets a 640x960 fullscreen resolution, loads player data and stores the first character's name,
 * then clears generated entities and opens the in-game scene when a save file and name exist, or
 * the opening scene otherwise.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleButtonClick : MonoBehaviour
{
	public GameObject startButton;

	void Awake()
	{
		Screen.SetResolution(640, 960, true);
	}

	void Start()
	{
		try
		{
			Loader_PlayerInfo[] DataResult = InGameDataManager.PlayerLoad();
			// An empty result throws here; the catch shows the error text and no scene loads.
			Loader_PlayerInfo StartInfo = DataResult[0];
			System_PlayerInit.g_AccountInfo.SetStartCharacterName(StartInfo.Name);
			if (System.IO.File.Exists(Application.persistentDataPath + "/AccountInfo.json")) //check json is exist
			{
				Debug.Log("Save Exist");
				if (EntityGenerator.entites.Count > 0)
				{
					EntityGenerator.entites.Clear();
				}

				if (!string.IsNullOrEmpty(System_PlayerInit.g_AccountInfo.GetStartCharacterName()))
				{
					SceneManager.LoadSceneAsync("02_InGame");
				}
			}
			else
			{
				Debug.Log("No Save Data");
				if (EntityGenerator.entites.Count > 0)
				{
					EntityGenerator.entites.Clear();
				}
				SceneManager.LoadSceneAsync("10_Opening");
				
			}
		}
		catch (System.Exception E)
		{
			LobbyDebug.debugText = E.ToString();
		}
	}
	// Update is called once per frame
	void Update()
	{
	}
}
