/*
 * Moves and refreshes the world-space UI entities that follow characters or float away after hits:
 * damage numbers, status text, HP and cooldown bars, drop notices and name labels. Each kind has
 * its own group and method, and Execute runs them in a fixed order once per call. Bars, drop
 * notices and names find their owner through a BaseID, snap to an offset from its position, and
 * remove themselves when the owner is gone. Floating texts and drop notices count a lifeCount down
 * by 0.1 per call and remove themselves below 0. Each method returns false only when it removed
 * the entity.
 */
using Entitas;
using UnityEngine;
using System.Collections.Generic;

public class System_UI : IExecuteSystem
{
	private readonly IGroup<GameEntity> ui_damageMetter;
    private readonly IGroup<GameEntity> ui_damageState;
    private readonly IGroup<GameEntity> ui_hpBar;
    private readonly IGroup<GameEntity> ui_coolTimeBar;
    private readonly IGroup<GameEntity> ui_DropItem;
    private readonly IGroup<GameEntity> ui_CharacterName;

    public System_UI(Contexts contexts)
    {
        ui_damageState = contexts.game.GetGroup(GameMatcher.UI_DamageState);
        ui_damageMetter = contexts.game.GetGroup(GameMatcher.UI_DamageMetter);
        ui_hpBar = contexts.game.GetGroup(GameMatcher.UI_HPBar);
        ui_coolTimeBar = contexts.game.GetGroup(GameMatcher.UI_CoolTimeBar);
        ui_DropItem = contexts.game.GetGroup(GameMatcher.UI_DropItem);
        ui_CharacterName = contexts.game.GetGroup(GameMatcher.UI_CharacterName);
    }

    /// <summary>
    /// Unlike the bar methods, a drop notice without a position or a live view is left in place
    /// rather than removed. It rises as its lifeCount falls: y is the owner's y plus 20 plus (5 -
    /// lifeCount) * 4, so a lifeCount of 5 sits 20 above the owner and 0 sits 40 above.
    /// </summary>
    public bool DropItem(GameEntity entity)
    {
        if (entity.hasPosition == false)
        {
            return true;
        }
        if (entity.hasView == false || entity.view.gameObject == null)
        {
            return true;
        }
        
        if (entity.hasUI_DropItem)
        {
            int BaseID = entity.uI_DropItem.BaseID;
            GameEntity baseEntity = EntityGenerator.GetEntity(BaseID);
            if (baseEntity == null)
            {
                //player was dead
                entity.Remove();
                return false;
            }
            // An owner without a position is treated as dead for now; the notice stays but is
            // neither moved nor counted down.
            if (baseEntity.hasPosition == false)
            {
                //player is die
                return true;
            }

            entity.uI_DropItem.lifeCount -= 0.1;
            if (entity.uI_DropItem.lifeCount < 0)
            {
                entity.Remove();
                return false;
            }
            entity.position.value = baseEntity.position.value;
            entity.position.value.y += (float)(5 - entity.uI_DropItem.lifeCount) * 4.0f;
            entity.position.value.y += 20f;
            
        }
        return true;
    }
    /// <summary>
    /// A bar that loses its position or view, or whose GameObject is destroyed, is removed;
    /// otherwise it follows its owner at 12 up and 9 left.
    /// </summary>
    public bool HPBar(GameEntity entity)
    {
        if (entity.hasPosition == false)
        {
            entity.Remove();
            return false;
        }
        if (entity.hasView == false)
        {
            entity.Remove();
            return false;
        }
        if (entity.view.gameObject == null)
        {
            entity.Remove();
            return false;
        }
        if (entity.hasUI_HPBar)
        {
            int BaseID = entity.uI_HPBar.BaseID;
            GameEntity baseEntity = EntityGenerator.GetEntity(BaseID);
            if (baseEntity == null)
            {
                //player was dead
                entity.Remove();
                return false;
            }
            // An owner without a position leaves the bar in place, with neither its fill nor its
            // position updated.
            if (baseEntity.hasPosition == false)
            {
                //player is die
                return true;
            }

            // The percent is clamped to 0..100, and the Foreground child's X scale is set to
            // percent/1000. For example, 750 of 1000 HP gives 75 and a scale of 0.075.
            double curHP = baseEntity.characterStat.MinHP;
            double maxHP = baseEntity.characterStat.MaxHP;
            int percent = (int)(curHP / maxHP * 100.0);
            if (percent > 100) percent = 100;
            if (percent < 0) percent = 0;
            // The cached Percent skips the Find call and the scale write on calls where the value
            // has not changed.
            if (entity.uI_HPBar.Percent != percent)
            {
                GameObject ForeGround = entity.view.gameObject.transform.Find("Foreground").gameObject;
                var ForeScale = ForeGround.transform.localScale;
                ForeGround.transform.localScale = new Vector3(percent / 1000.0f, ForeScale.y);
                entity.uI_HPBar.Percent = percent;
            }
            entity.position.value = baseEntity.position.value;
            entity.position.value.y += 12;
            entity.position.value.x -= 9;

        }
        return true;
    }
    /// <summary>
    /// Works like HPBar but fills with ChargeCoolTime over a fixed maximum of 200: a charge of 50
    /// gives 25 percent and a scale of 0.025. The bar sits 10.2 up and 9 left of its owner.
    /// </summary>
    public bool CoolTimeBar(GameEntity entity)
    {
        if (entity.hasPosition == false)
        {
            entity.Remove();
            return false;
        }
        if (entity.hasView == false)
        {
            entity.Remove();
            return false;
        }
        if (entity.view.gameObject == null)
        {
            entity.Remove();
            return false;
        }
        if (entity.hasUI_CoolTimeBar)
        {
            int BaseID = entity.uI_CoolTimeBar.BaseID;
            GameEntity baseEntity = EntityGenerator.GetEntity(BaseID);
            if (baseEntity == null)
            {
                //player was dead
                entity.Remove();
                return false;
            }
            if (baseEntity.hasPosition == false)
            {
                //player is die
                return true;
            }

            double curCoolTime = baseEntity.characterStat.ChargeCoolTime;
            int maxCoolTime = 200;

            int percent = (int)(curCoolTime / maxCoolTime * 100.0);

            if (percent > 100) percent = 100;
            if (percent < 0) percent = 0;
            if (entity.uI_CoolTimeBar.Percent != percent)
            {
                GameObject ForeGround = entity.view.gameObject.transform.Find("Foreground").gameObject;
                var ForeScale = ForeGround.transform.localScale;
                ForeGround.transform.localScale = new Vector3(percent / 1000.0f, ForeScale.y);
                entity.uI_CoolTimeBar.Percent = percent;
            }
            entity.position.value = baseEntity.position.value;
            entity.position.value.y += 10.2f;
            entity.position.value.x -= 9;

        }
        return true;
    }
    /// <summary>
    /// Writes "Lv", the level and the name from player or monster data into the label on every
    /// call. Owners without a CharacterType, or with no data found, keep the old text and are not
    /// moved. Types other than Player and Monster keep their text but still follow the owner at 16
    /// up and 2 left.
    /// </summary>
    public bool CharacterName(GameEntity entity)
    {
        if (entity.hasPosition == false)
        {
            entity.Remove();
            return false;
        }
        if (entity.hasView == false)
        {
            entity.Remove();
            return false;
        }
        if (entity.view.gameObject == null)
        {
            entity.Remove();
            return false;
        }
        if (entity.hasUI_CharacterName)
        {
            int BaseID = entity.uI_CharacterName.BaseID;
            GameEntity baseEntity = EntityGenerator.GetEntity(BaseID);
            if (baseEntity == null)
            {
                //player was dead
                entity.Remove();
                return false;
            }
            if (baseEntity.hasPosition == false)
            {
                //player is die
                return true;
            }

            int lv = baseEntity.characterStat.Level;
            int loaderID = baseEntity.characterStat.LoaderID;

            if(baseEntity.hasCharacterType == false)
            {
                return true;
            }

            UILabel label = entity.view.gameObject.GetComponent<UILabel>();
            if(baseEntity.characterType.type == CharacterType.Player)
            {
                var loader = InGameDataManager.GetPlayerInfo(loaderID);
                if (loader == null)
                {
                    return true;
                }

                label.text = "Lv" + lv + " " + loader.Name;
            }
            if (baseEntity.characterType.type == CharacterType.Monster)
            {
                var loader = InGameDataManager.GetMonsterInfo(loaderID,0,0);
                if (loader == null)
                {
                    return true;
                }

                label.text = "Lv" + lv + " " + loader.Name;

            }
            entity.position.value = baseEntity.position.value;
            entity.position.value.y += 16;
            entity.position.value.x -= 2;
        }
        return true;
    }
    /// <summary>
    /// The number's text is refreshed on every call. The number shifts by -(3 - lifeCount) * 1.2
    /// while lifeCount is 1 or more, then by the positive amount below 1: a lifeCount of 2 gives
    /// -1.2 and 0.5 gives +3.0. Without a view, it still moves and counts down.
    /// </summary>
    public bool DamageMetter(GameEntity entity)
    {
        if (entity.hasPosition == false)
        {
            return true;
        }
        if (entity.hasUI_DamageMetter)
        {
            if (entity.hasView)
            {
                if (entity.view.gameObject == null)
                {
                    return true;
                }
                UILabel label = entity.view.gameObject.GetComponent<UILabel>();
                label.text = entity.uI_DamageMetter.Damage.ToString();
            }
            double addPosition = -((3 - entity.uI_DamageMetter.lifeCount) * 1.2);
            if(entity.uI_DamageMetter.lifeCount < 1)
            {
                addPosition = -addPosition;
            }
            entity.position.value.y += (float)addPosition;
            entity.uI_DamageMetter.lifeCount -= 0.1;
            if (entity.uI_DamageMetter.lifeCount < 0)
            {
                entity.Remove();
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Each call moves the text up by Speed and right by 1, or up by 1 when Speed is 0. Its label
    /// alpha drops by 0.02 per call, so the text fades while its lifeCount runs out.
    /// </summary>
    public bool DamageState(GameEntity entity)
    {
        if (entity.hasPosition == false)
        {
            return true;
        }
        if (entity.hasUI_DamageState)
        {
            if (entity.hasView)
            {
                if (entity.view.gameObject == null)
                {
                    return true;
                }
                UILabel label = entity.view.gameObject.GetComponent<UILabel>();
                label.text = entity.uI_DamageState.Msg;
            }
            if(entity.uI_DamageState.Speed != 0)
            {
                entity.position.value.y += (float)entity.uI_DamageState.Speed;
                entity.position.value.x += 1;
            }
            else entity.position.value.y += 1;
            entity.uI_DamageState.lifeCount -= 0.1;

            if(entity.hasView)
            {
                UILabel uILabel = entity.view.gameObject.GetComponent<UILabel>();
                if (uILabel != null)
                {
                    Color color = uILabel.color;
                    color.a -= 0.02f;
                    uILabel.color = color;
                }
            }
            if (entity.uI_DamageState.lifeCount < 0)
            {
                entity.Remove();
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Floating texts are updated before bars, drop notices and names. Each loop works on a
    /// snapshot array, so removals inside the methods do not disturb iteration.
    /// </summary>
    public void Execute()
	{
		foreach (var entity in ui_damageMetter.GetEntities())
        {
            if (DamageMetter(entity) == false) continue;
        }

        foreach (var entity in ui_damageState.GetEntities())
        {
            if (DamageState(entity) == false) continue;
        }
        foreach (var entity in ui_hpBar.GetEntities())
        {
            if (HPBar(entity) == false) continue;
        }
        foreach (var entity in ui_coolTimeBar.GetEntities())
        {
            if (CoolTimeBar(entity) == false) continue;
        }
        foreach (var entity in ui_DropItem.GetEntities())
        {
            if (DropItem(entity) == false) continue;
        }
        foreach (var entity in ui_CharacterName.GetEntities())
        {
            if (CharacterName(entity) == false) continue;
        }

    }
}
