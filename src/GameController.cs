using UnityEngine;

/// <summary>
/// Start of 02_InGame: builds the contexts and every system, initializes them once and runs them
/// each frame.
/// </summary>
public class GameController : MonoBehaviour
{
    /// <summary>
    /// Brightness of the current stage (StageLight / 1000), set when the map loads.
    /// </summary>
    public static float LightValue;

    Feature systems;

    void Start()
    {
        Contexts contexts = new Contexts();

        // Initialize and Execute both run in the order added.
        // The map first: its Initialize builds the MoveLogic grid and tile size that placing the
        // party and the monsters uses. PlayerInit loads the skills before CreateMonster, whose
        // monsters read skill names. Input, AI, skills and movement then change the entities;
        // Common runs the removal timers. AddResource gives the entities and bars made this frame
        // their views before UI, which removes bars without one. Sprite, AsyncMove and LayerOrder
        // last, from the final positions.
        systems = new Feature("Systems");
        systems.Add(new System_CreateMap(contexts));
        systems.Add(new System_PlayerInit(contexts));
        systems.Add(new System_CreateMonster(contexts));
        systems.Add(new System_Input(contexts));
        systems.Add(new System_AIMove(contexts));
        systems.Add(new System_AIBattle(contexts));
        systems.Add(new System_Skill(contexts));
        systems.Add(new System_Move(contexts));
        systems.Add(new System_AddMove(contexts));
        systems.Add(new System_Common(contexts));
        systems.Add(new System_AddResource(contexts));
        systems.Add(new System_UI(contexts));
        systems.Add(new System_Sprite(contexts));
        systems.Add(new System_AsyncMove(contexts));
        systems.Add(new System_LayerOrder(contexts));

        systems.Initialize();
    }

    void Update()
    {
        systems.Execute();
    }
}
