/*
 * Copies each viewed entity's logical position onto its GameObject every call, with z fixed at 1.
 * UI entities are first mapped through PositionToUIVector, and entities whose GameObject is gone
 * are skipped.
 */
using UnityEngine;
using Entitas;

public class System_AsyncMove : IExecuteSystem
{
    readonly IGroup<GameEntity> smoothMoveGroup;

    public System_AsyncMove(Contexts contexts)
    {
        smoothMoveGroup = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.View, GameMatcher.Position, GameMatcher.AsyncPosition));
    }

    void IExecuteSystem.Execute()
    {
        var collection = smoothMoveGroup.GetEntities();

        foreach (var e in collection)
        {
            if (e.view.gameObject == null)
                continue;

            if (e.hasPosition == false)
                continue;

            // UI entities get the converted position instead of the raw one.
            if (EntityModel.isUI(e) == true)
            {
                Vector2 uiPos = CommonMathLogic.PositionToUIVector(e.position.value);
                e.view.gameObject.transform.position = new Vector3(uiPos.x, uiPos.y, 1);
            }
            else
            {
                e.view.gameObject.transform.position = new Vector3(e.position.value.x, e.position.value.y, 1);
            }
            
        }

    }
}
