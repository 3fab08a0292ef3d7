/*
 * Enums selecting an AI character's movement pattern and battle behaviour.
 */
using UnityEngine;

//enum = AI 사고 구조
public enum AIMoveType
{
    AI_FollowMove,
    AI_FreeMove,
    AI_AvoidRandomMove,
    AI_RangeMove,
    AI_LeanearRangeMove
}

public enum AIBattleType
{
    AI_None,
    AI_Offensive
}
