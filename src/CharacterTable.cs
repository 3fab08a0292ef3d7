/*
 * Enums for character kind, movement method, base job, equipment slot, item option and the
 * directional walk and attack animation keys.
 */
using UnityEngine;
using Newtonsoft.Json;

public enum CharacterType
{
    Monster,
    Player,
    Monster_Summon,
    Player_Summon
}

public enum MoveType
{
    Collision,      //Default
    NormalMove,
    AStarMove,      //A* Path Finding 알고리즘 순서 이동
    CollisionLinearMove,
    FollowCircleMove
}

public enum BaseJob
{
    Str,
    Wis,
    Dex
}

public enum EquipType
{
    /// <summary>
    /// EquipType starts at 1, so an unassigned EquipType field holds 0, which matches no named
    /// member.
    /// </summary>
    Armor = 1,
    Ring = 2,
    Helmet = 3,
    Weapon = 4
}

public enum ItemOption
{
    CoolTimeDecrease = 1
}

public enum AnimationType
{
    Character_UP,
    Character_Down,
    Character_Left,
    Character_Right,
    Character_UP_Attack,
    Character_Down_Attack,
    Character_Left_Attack,
    Character_Right_Attack,
    CHARACTERMOVEUP,
    CHARACTERMOVEDOWN,
    CHARACTERMOVELEFT,
    CHARACTERMOVERIGHT
}
