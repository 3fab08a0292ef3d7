/*
 * Chooses each sprite entity's animation on every call from its direction and movement state. Idle
 * entities, and those on NormalMove, play their direction's animation and then switch to standing.
 * Moving or attacking entities are mirrored on X to face left or right and then show either the
 * walk animation or the stand pose. Entities whose GameObject has been destroyed are removed here.
 */
using Entitas;
using UnityEngine;
using System.Collections.Generic;

public class System_Sprite : IExecuteSystem
{
    private readonly GameContext game;
    public System_Sprite(Contexts contexts)
    {
        game = contexts.game;
    }
    
    public void Execute()
    {
        GameEntity[] entities = game.GetEntities();
        foreach (var entity in entities)
        {
            if (entity.hasDirection == false || entity.isSprite == false || entity.hasView == false)
                continue;
            if(entity.view.gameObject == null)
            {
                entity.Remove();
                continue;
            }

            SpriteAnimation anim = entity.view.gameObject.GetComponent<SpriteAnimation>();
            AnimationType animType = anim.GetTypeToAngle(entity.direction.value);
            
            if ((entity.isAddMove || entity.hasFixedTargetMove) == false && entity.hasAttack == false)
            {
                anim.ChangeAnimation(animType, 5);
                anim.ChangeStand();
            }
            else if(entity.hasFixedTargetMove && entity.fixedTargetMove.moveType == MoveType.NormalMove)
            {
                anim.ChangeAnimation(animType, 5);
                anim.ChangeStand();
            }
            else
            {

                // Facing left needs a negative X scale and every other direction a positive one.
                // The scale is flipped only when its sign is wrong, so repeated calls leave it
                // unchanged.
                if (animType == AnimationType.Character_Left)
                {
                    var Idlescale = anim.transform.localScale;
                    if (Idlescale.x > 0f)
                    {
                        Idlescale.x *= -1;
                        anim.transform.localScale = Idlescale;
                    }
                }
                else
                {
                    var Idlescale = anim.transform.localScale;
                    if (Idlescale.x < 0f)
                    {
                        Idlescale.x *= -1;
                        anim.transform.localScale = Idlescale;
                    }
                }

                if (entity.hasAttack)
                {
                    anim.ChangeStand();
                }
                else
                {
                    anim.ChangeAnimation(animType, 5);
                }
            }
        }
    }
}
