using Entitas;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Each frame, sets sprite animation and horizontal flip from each sprite entity's facing and
/// movement state.
/// </summary>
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
        foreach (var entitie in entities)
        {
            if (entitie.hasDirection == false || entitie.isSprite == false || entitie.hasView == false)
                continue;
            // Entities whose GameObject has been destroyed are dropped so later systems don't use
            // them.
            if(entitie.view.gameObject == null)
            {
                entitie.Remove();
                continue;
            }

            SpriteAnimation anim = entitie.view.gameObject.GetComponent<SpriteAnimation>();
            AnimationType animType = anim.GetTypeToAngle(entitie.direction.value);
            
            // Idle entities and ones that have reached their normal-move end stand, facing their
            // direction.
            if ((entitie.isAddMove || entitie.hasFixedTargetMove) == false && entitie.hasAttack == false)
            {
                anim.ChangeAnimation(animType, 5);
                anim.ChangeStand();
            }
            else if(entitie.hasFixedTargetMove && entitie.fixedTargetMove.moveType == MoveType.NormalMove)
            {
                anim.ChangeAnimation(animType, 5);
                anim.ChangeStand();
            }
            else
            {

                // Left-facing is drawn by mirroring on x. The scale is only flipped when its sign
                // is wrong, so it doesn't toggle every frame.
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

                // While attacking the sprite stands, because only the flip changes during an
                // attack.
                if (entitie.hasAttack)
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
