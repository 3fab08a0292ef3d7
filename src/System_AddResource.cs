/*
 * Reacts to entities that gain a Resource component and creates their GameObject. Pooled objects
 * are popped from ObjectPool by name, and other prefabs load from Resources under Prefabs. World
 * objects are instantiated and placed at the entity's position, UI entities are cloned under the
 * UIRoot object with NGUI, and the result is stored in a View component.
 */
using System.Collections.Generic;
using UnityEngine;
using Entitas;
using UnityEngine.UI;
using System;

public class System_AddResource : ReactiveSystem<GameEntity>
{
    readonly GameContext game;

    public System_AddResource(Contexts contexts) : base(contexts.game)
    {
        game = contexts.game;
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasResource;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.Resource);
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var entity in entities)
        {
            GameObject newObj = null;

            if (entity.resource.isPoolObject)
            {
                newObj = Singleton<ObjectPool>.Instance.PopFromPool(entity.resource.name, null);

            }
            else
            {
                string path = "Prefabs/" + entity.resource.name;
                newObj = Resources.Load<GameObject>(path);
            }

            GameObject instanceObj = newObj;

            try
            {
                // Only non-UI, non-pooled prefabs are cloned here; pooled objects are used as
                // popped, and UI prefabs are cloned by AddChild below. Exceptions are only logged.
                if (!EntityModel.isUI(entity) && !entity.resource.isPoolObject)
                {
                    instanceObj = GameObject.Instantiate<GameObject>(newObj);

                    if(entity.resource.subNumber != 0)
                    {
                        // Tile_01 variants pick their sprite through TileChangeScript, which is
                        // then removed from the clone.
                        if(entity.resource.prefab == Prefab.Tile_01)
                        {
                            TileChangeScript tileChangeScript = instanceObj.GetComponent<TileChangeScript>();
                            tileChangeScript.OnSpriteChange(entity.resource.subNumber);
                            GameObject.Destroy(tileChangeScript);
                        }
                    }
                }
            }
            catch (Exception)
            {
                Debug.Log("Cannot instantiate " + entity.resource.name + "/Sub : " + entity.resource.subNumber);
            }
            if (entity.hasPosition)
            {
                if (EntityModel.isUI(entity))
                {
                    GameObject UIRoot =  GameObject.FindGameObjectWithTag("UIRoot");
                    Vector2 EntityPosition = entity.position.value;
                    if (entity.hasUI_DropItem)
                    {
                        // Set on the loaded prefab before AddChild clones it, so the clone carries
                        // the name.
                        UISprite DropItem = newObj.GetComponent<UISprite>();
                        DropItem.spriteName = entity.uI_DropItem.Name;
                    }

                    instanceObj = NGUITools.AddChild(UIRoot, newObj);
                    instanceObj.transform.position = new Vector3(EntityPosition.x, EntityPosition.y, 0);
                }
                else
                {
                    PositionComponent position = entity.position;
                    // A world object that failed to load removes the entity, which then gets no
                    // View.
                    if (instanceObj == null)
                    {
                        entity.Remove();
                        continue;
                    }

                    instanceObj.transform.position = new Vector3(position.value.x, position.value.y, 0);
                    if(entity.hasSkillOption_SizeUp)
                    {
                        // Size is added to the current scale: 1 plus 20 gives 21.
                        Vector3 changeScale =  instanceObj.transform.localScale;
                        changeScale.x += (float)entity.skillOption_SizeUp.Size;
                        changeScale.y += (float)entity.skillOption_SizeUp.Size;

                        instanceObj.transform.localScale = changeScale;
                    }
                }
            }

            // Pooled objects are activated here, and the pool flag is stored in View.
            if (entity.resource.isPoolObject)
            {
                instanceObj.SetActive(true);
            }
            entity.AddView(entity.resource.isPoolObject, instanceObj);
        }
    }
}
