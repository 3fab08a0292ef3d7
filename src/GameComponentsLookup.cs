/// <summary>
/// Maps each Game component to a fixed integer index and keeps two parallel tables, names and
/// types, in exactly the order of those indices. An index such as Position = 21 selects both
/// componentNames[21], "Position", and componentTypes[21], PositionComponent. The three lists stay
/// consistent only when an entry is inserted, removed or moved in all of them at once.
/// TotalComponents is the size a context uses for its per-entity component storage, in the same way
/// InputContext passes InputComponentsLookup.TotalComponents to its base.
/// </summary>
public static class GameComponentsLookup {

    /// <summary>
    /// Indices run from 0 to 51 without gaps. A new constant shifts every later one and needs an
    /// entry at the same position in both arrays.
    /// </summary>
    public const int AddMove = 0;
    public const int Aggros = 1;
    public const int AIBattle = 2;
    public const int AIMove = 3;
    public const int AsyncPosition = 4;
    public const int Attack = 5;
    public const int CharacterStat = 6;
    public const int CharacterType = 7;
    public const int ChildPositionSync = 8;
    public const int Control = 9;
    public const int Coroutine = 10;
    public const int DieCharacter = 11;
    public const int Direction = 12;
    public const int DropInfo = 13;
    public const int EntityID = 14;
    public const int FixedTargetMove = 15;
    public const int GameObject = 16;
    public const int HitCharacter = 17;
    public const int MonsterZenDelay = 18;
    public const int Object = 19;
    public const int OrderLayer = 20;
    public const int Position = 21;
    public const int ReserveDestroy = 22;
    public const int Resource = 23;
    public const int Skill = 24;
    public const int SkillList = 25;
    /// <summary>
    /// The SkillOption_ block, indices 26 to 36, holds eleven entries. Their types mix names with
    /// and without the Component suffix, for example SkillOption_Accel beside
    /// SkillOption_BreedComponent, so the type list cannot be built from the names by appending a
    /// suffix.
    /// </summary>
    public const int SkillOption_Accel = 26;
    public const int SkillOption_BloodSucking = 27;
    public const int SkillOption_Breed = 28;
    public const int SkillOption_Circle = 29;
    public const int SkillOption_Follow = 30;
    public const int SkillOption_Fracture = 31;
    public const int SkillOption_Multiple = 32;
    public const int SkillOption_Oblivion = 33;
    public const int SkillOption_SizeUp = 34;
    public const int SkillOption_Slow = 35;
    public const int SkillOption_Stun = 36;
    public const int Speed = 37;
    public const int Sprite = 38;
    public const int SummonBase = 39;
    public const int TargetID = 40;
    public const int UI_CharacterName = 41;
    public const int UI_CoolTimeBar = 42;
    public const int UI_DamageMetter = 43;
    public const int UI_DamageState = 44;
    public const int UI_DropItem = 45;
    public const int UI_HPBar = 46;
    public const int UI_StageNoti = 47;
    public const int UI_TostMessage = 48;
    public const int UseSkillIndex = 49;
    public const int View = 50;
    public const int WeaponStat = 51;

    /// <summary>
    /// Must equal the number of index constants and the length of both arrays, 52 here. A context
    /// given a smaller value would have no storage slot for the highest indices, such as WeaponStat
    /// = 51.
    /// </summary>
    public const int TotalComponents = 52;

    /// <summary>
    /// Display names by index, for use where only an int index is at hand, for example when a
    /// matcher prints its component set.
    /// </summary>
    public static readonly string[] componentNames = {
        "AddMove",
        "Aggros",
        "AIBattle",
        "AIMove",
        "AsyncPosition",
        "Attack",
        "CharacterStat",
        "CharacterType",
        "ChildPositionSync",
        "Control",
        "Coroutine",
        "DieCharacter",
        "Direction",
        "DropInfo",
        "EntityID",
        "FixedTargetMove",
        "GameObject",
        "HitCharacter",
        "MonsterZenDelay",
        "Object",
        "OrderLayer",
        "Position",
        "ReserveDestroy",
        "Resource",
        "Skill",
        "SkillList",
        "SkillOption_Accel",
        "SkillOption_BloodSucking",
        "SkillOption_Breed",
        "SkillOption_Circle",
        "SkillOption_Follow",
        "SkillOption_Fracture",
        "SkillOption_Multiple",
        "SkillOption_Oblivion",
        "SkillOption_SizeUp",
        "SkillOption_Slow",
        "SkillOption_Stun",
        "Speed",
        "Sprite",
        "SummonBase",
        "TargetID",
        "UI_CharacterName",
        "UI_CoolTimeBar",
        "UI_DamageMetter",
        "UI_DamageState",
        "UI_DropItem",
        "UI_HPBar",
        "UI_StageNoti",
        "UI_TostMessage",
        "UseSkillIndex",
        "View",
        "WeaponStat"
    };

    /// <summary>
    /// Concrete component class for each index, which a context hands to Entitas.ContextInfo
    /// together with the names. AsyncPosition at index 4 and the other types without the suffix are
    /// used as they stand.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(AddMoveComponent),
        typeof(AggrosComponent),
        typeof(AIBattleComponent),
        typeof(AIMoveComponent),
        typeof(AsyncPosition),
        typeof(AttackComponent),
        typeof(CharacterStatComponent),
        typeof(CharacterTypeComponent),
        typeof(ChildPositionSyncComponent),
        typeof(ControlComponent),
        typeof(CoroutineComponent),
        typeof(DieCharacterComponent),
        typeof(DirectionComponent),
        typeof(DropInfoComponent),
        typeof(EntityIDComponent),
        typeof(FixedTargetMoveComponent),
        typeof(GameObjectComponent),
        typeof(HitCharacterComponent),
        typeof(MonsterZenDelayComponent),
        typeof(ObjectComponent),
        typeof(OrderLayerComponent),
        typeof(PositionComponent),
        typeof(ReserveDestroyComponent),
        typeof(ResourceComponent),
        typeof(SkillComponent),
        typeof(SkillListComponent),
        typeof(SkillOption_Accel),
        typeof(SkillOption_BloodSucking),
        typeof(SkillOption_BreedComponent),
        typeof(SkillOption_CircleComponent),
        typeof(SkillOption_Follow),
        typeof(SkillOption_Fracture),
        typeof(SkillOption_MultipleComponent),
        typeof(SkillOption_Oblivion),
        typeof(SkillOption_SizeUp),
        typeof(SkillOption_Slow),
        typeof(SkillOption_Stun),
        typeof(SpeedComponent),
        typeof(SpriteComponent),
        typeof(SummonBaseComponent),
        typeof(TargetIDComponent),
        typeof(UI_CharacterNameComponent),
        typeof(UI_CoolTimeBarComponent),
        typeof(UI_DamageMetterComponent),
        typeof(UI_DamageStateComponent),
        typeof(UI_DropItemComponent),
        typeof(UI_HPBarComponent),
        typeof(UI_StageNotiComponent),
        typeof(UI_TostMessageComponent),
        typeof(UseSkillIndexComponent),
        typeof(ViewComponent),
        typeof(WeaponStatComponent)
    };
}
