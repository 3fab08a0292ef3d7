/*
 * Drives the lobby UI each frame: shows current gold, resets every panel when a tap lands outside
 * any UI graphic, and on Escape closes open panels or else shows the quit panel. The quit button
 * saves account data before exiting.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class TouchManager : MonoBehaviour
{
	GraphicRaycaster gr;
	PointerEventData ped;

	public GameObject QuitPanel;
	public GameObject EquipPanel;
	public GameObject StagePanel;
	public GameObject JobPanel;
	public GameObject SkillPanel;
	public GameObject RunePanel;

	public Text gold;

	public SkillManagerNew skill;
	public EquipmentManager equip;
	public StageManager stage;
	public JobUpgradeManager job;
	public RuneManager rune;

	public void QuitButton()
	{
		System_PlayerInit.g_AccountInfo.Save();
		Application.Quit();
	}

	void Start()
	{
		// One pointer event is reused; only its position changes per click.
		ped = new PointerEventData(null);
		GameObject canvas_object = GameObject.FindGameObjectWithTag("Canvas");
		// Needs a canvas tagged Canvas with a GraphicRaycaster, or later raycasts hit a null
		// reference.
		gr = canvas_object.GetComponent<GraphicRaycaster>();
	}

	void Update()
	{
		gold.text = "GOLD: " + System_PlayerInit.g_AccountInfo.moneyInfo.Gold.ToString();

		if (Input.GetMouseButtonDown(0))
		{
			bool isUIClick = false;

			ped.position = Input.mousePosition;
			List<RaycastResult> result = new List<RaycastResult>();
			gr.Raycast(ped, result);

			// Any hit on a UI graphic means the tap belongs to the UI, so panels stay as they are.
			if (result.Count != 0)
			{
				isUIClick = true;
			}

			if (isUIClick)
			{
				return;
			}
			
			Debug.Log("No UI");
			QuitPanel.SetActive(false);
			// Same reset sequence as the Escape branch below; keep both in step when adding
			// panels.
			equip.EquipButton(true);
			stage.StageButton(true);
			job.JobButton(true);
			rune.RuneButton(true);
			skill.SkillButton(true);
		}

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Debug.Log("Back Button");

			if (QuitPanel.activeSelf || EquipPanel.activeSelf || StagePanel.activeSelf || JobPanel.activeSelf || SkillPanel.activeSelf || RunePanel.activeSelf)
			{
				QuitPanel.SetActive(false);
				equip.EquipButton(true);
				stage.StageButton(true);
				job.JobButton(true);
				rune.RuneButton(true);
				skill.SkillButton(true);
			}
			else
			{
				QuitPanel.SetActive(true);
			}
		}

		if (Application.platform == RuntimePlatform.Android)
		{

		}
	}
}
