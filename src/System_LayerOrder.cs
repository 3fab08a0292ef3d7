/*
 * Keeps sprite draw order in step with vertical position. Collected entities that hold a resource
 * have their SpriteRenderer's sorting order set to minus their floored y, so sprites lower on
 * screen draw on top.
 */
using UnityEngine;
using Entitas;
using System.Collections.Generic;
using Newtonsoft.Json;

public class System_LayerOrder : ReactiveSystem<GameEntity>
{
    public System_LayerOrder(Contexts contexts) : base(contexts.game)
    {
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasResource;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.OrderLayer, GameMatcher.View, GameMatcher.Position));
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (GameEntity e in entities)
        {
            if (e.view.gameObject == null) continue;
            if (e.hasPosition == false) continue;
            SpriteRenderer spriteRenderer = e.view.gameObject.GetComponent<SpriteRenderer>();
            if (spriteRenderer != null)
                spriteRenderer.sortingOrder = -(Mathf.FloorToInt(e.position.value.y));
        }
    }
}
