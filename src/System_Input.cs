/*
 * Turns a held or pressed left mouse button into A* movement for the selected player character.
 * When a character is active and a main camera exists, the cursor is converted to world space each
 * frame and a path is requested from the player's position. A found path becomes an AStarMove
 * FixedTargetMove, which System_Move then follows node by node. Clicks are ignored while
 * auto-moving or while an A* move is still running; any other fixed move is replaced by the new
 * path.
 */
using Entitas;
using UnityEngine;

public class System_Input : IInitializeSystem, IExecuteSystem
{
    private readonly GameContext _gameContext;
    private readonly InputContext _context;
    private InputEntity _inputEntity;
    GameEntity _player;

    public System_Input(Contexts contexts)
    {
        _gameContext = contexts.game;
        _context = contexts.input;
        _player = null;
    }

    public void Initialize()
    {
        // Setting the unique input flag creates the input entity, which is then cached.
        _context.isInput = true;
        _inputEntity = _context.inputEntity;
    }

    public void Execute()
    {
        if (System_PlayerInit.g_AccountInfo.IsActiveCharacters())
        {
            if (Camera.main == null)
            {
                return;
            }

            var player = EntityGenerator.GetEntity(System_PlayerInit.GetSelectPlayer());
            _player = player;

            Vector2 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if (Input.GetMouseButton(0) || Input.GetMouseButtonDown(0))
            {
                if(System_PlayerInit.g_AccountInfo.IsAutoMoving)
                {
                    return;
                }

                if (_player.hasFixedTargetMove)
                {
                    if(_player.fixedTargetMove.moveType == MoveType.AStarMove)
                    {
                        return;
                    }

                    _player.RemoveFixedTargetMove();
                }

                // If no path is found, the click leaves the player with no fixed move, since any
                // earlier non-A* move was already removed.
                var path = MoveLogic.GetPath(_player.position.value, pos);
                if(path != null)
                {
                    _player.AddFixedTargetMove(MoveType.AStarMove, path, pos);
                }
                
                return;
            }
        }
    }

    void SetMoveComponent(float x, float y)
    {
        // Atan2 yields the degree angle that System_AddMove turns back into a unit vector; e.g.
        // (0, 1) gives 90.
        float angle = Mathf.Atan2(y, x) * Mathf.Rad2Deg;
        _player.direction.value = angle;
        if(!_player.isAddMove)
        {
            _player.isAddMove = true;
        }
    }

    void CancelMove()
    {
        if(_player.isAddMove)
        {
            _player.isAddMove = false;
        }
    }
}
