/// <summary>
/// Entity of the Game context, with the members the Entitas code generator writes for each
/// component of GameComponentsLookup: data components get an accessor, hasX, AddX, ReplaceX and
/// RemoveX; flag components (no fields) get an isX property.
/// </summary>
public sealed partial class GameEntity : Entitas.Entity {

    /// <summary>
    /// Flag components carry no data, so one shared instance serves every entity whenever
    /// the pool is empty.
    /// </summary>
    static readonly AddMoveComponent addMoveComponent = new AddMoveComponent();

    /// <summary>
    /// Reading it only checks whether the component is present. Setting the value the entity
    /// already has does nothing, so writing isAddMove = true twice is harmless, whereas AddX on an
    /// entity that already holds X makes Entitas throw. Only a change from false to true or from
    /// true to false reaches the add or remove below.
    /// </summary>
    public bool isAddMove {
        get { return HasComponent(GameComponentsLookup.AddMove); }
        set {
            if (value != isAddMove) {
                int index = GameComponentsLookup.AddMove;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // The pool holds instances that RemoveComponent gave back earlier, and for a
                    // flag that may be the shared static instance itself. Either one serves,
                    // because a flag has no fields that could carry old data. The static fallback
                    // is used only while the pool is empty, so switching the flag on and off again
                    // allocates nothing.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : addMoveComponent;

                    // Entitas refuses to add components to a destroyed entity, so setting a flag
                    // to true after Remove throws instead of reviving the entity.
                    AddComponent(index, component);
                } else {
                    // The removed instance goes back to this index's pool, where the next true
                    // setter pops it.
                    RemoveComponent(GameComponentsLookup.AddMove);
                }
            }
        }
    }

    /// <summary>
    /// Entitas' GetComponent throws when the entity lacks the component, so guard the read with
    /// hasAggros. The instance returned is the live one: assigning its fields changes the entity at
    /// once but raises no replaced event, while ReplaceAggros does raise one.
    /// </summary>
    public AggrosComponent aggros { get { return (AggrosComponent)GetComponent(GameComponentsLookup.Aggros); } }
    public bool hasAggros { get { return HasComponent(GameComponentsLookup.Aggros); } }

    /// <summary>
    /// CreateComponent takes a used instance from the index's pool when one is there, so every
    /// field must be assigned here. A field added to AggrosComponent but left out of this list
    /// would keep whatever value the pooled instance last had. Calling AddAggros on an entity that
    /// already has Aggros throws; ReplaceAggros changes it.
    /// </summary>
    public void AddAggros(double newRange, double newMaxValue, double newValue) {
        int index = GameComponentsLookup.Aggros;
        var component = (AggrosComponent)CreateComponent(index, typeof(AggrosComponent));
        component.Range = newRange;
        component.MaxValue = newMaxValue;
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not Aggros is present: it adds the component when it is absent, and
    /// otherwise swaps in the new instance, returns the old one to the pool and raises the replaced
    /// event. A reference to the old aggros taken before the call may later be handed to another
    /// entity, so do not keep it.
    /// </summary>
    public void ReplaceAggros(double newRange, double newMaxValue, double newValue) {
        int index = GameComponentsLookup.Aggros;
        var component = (AggrosComponent)CreateComponent(index, typeof(AggrosComponent));
        component.Range = newRange;
        component.MaxValue = newMaxValue;
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws when the entity has no Aggros, so check hasAggros first. The removed instance returns
    /// to the pool, and any reference still held to it may be reused by another entity.
    /// </summary>
    public void RemoveAggros() {
        RemoveComponent(GameComponentsLookup.Aggros);
    }

    public AIBattleComponent aIBattle { get { return (AIBattleComponent)GetComponent(GameComponentsLookup.AIBattle); } }
    public bool hasAIBattle { get { return HasComponent(GameComponentsLookup.AIBattle); } }

    /// <summary>
    /// The parameters follow the field order of AIBattleComponent. aiLifeTime, aiLifeRunTime and
    /// aiBattleRange are three doubles in a row, so a swapped pair compiles without complaint;
    /// named arguments make such a swap visible.
    /// </summary>
    public void AddAIBattle(AIBattleType newAiBattleType, double newAiLifeTime, double newAiLifeRunTime, double newAiBattleRange, bool newAiMoveTouch) {
        int index = GameComponentsLookup.AIBattle;
        var component = (AIBattleComponent)CreateComponent(index, typeof(AIBattleComponent));
        component.aiBattleType = newAiBattleType;
        component.aiLifeTime = newAiLifeTime;
        component.aiLifeRunTime = newAiLifeRunTime;
        component.aiBattleRange = newAiBattleRange;
        component.aiMoveTouch = newAiMoveTouch;
        AddComponent(index, component);
    }

    /// <summary>
    /// All five values are needed even to change one of them. Passing aIBattle's current fields for
    /// the ones that stay the same works, because C# evaluates the arguments before the swap
    /// returns the old instance to the pool.
    /// </summary>
    public void ReplaceAIBattle(AIBattleType newAiBattleType, double newAiLifeTime, double newAiLifeRunTime, double newAiBattleRange, bool newAiMoveTouch) {
        int index = GameComponentsLookup.AIBattle;
        var component = (AIBattleComponent)CreateComponent(index, typeof(AIBattleComponent));
        component.aiBattleType = newAiBattleType;
        component.aiLifeTime = newAiLifeTime;
        component.aiLifeRunTime = newAiLifeRunTime;
        component.aiBattleRange = newAiBattleRange;
        component.aiMoveTouch = newAiMoveTouch;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws when AIBattle is absent. Removing it gives the instance back to the pool.
    /// </summary>
    public void RemoveAIBattle() {
        RemoveComponent(GameComponentsLookup.AIBattle);
    }

    public AIMoveComponent aIMove { get { return (AIMoveComponent)GetComponent(GameComponentsLookup.AIMove); } }
    public bool hasAIMove { get { return HasComponent(GameComponentsLookup.AIMove); } }

    /// <summary>
    /// AIMoveComponent's four fields are set in the same order as the parameters. aiLifeTime,
    /// aiLifeRunTime and aiMoveRange are all doubles, so only their position tells them apart.
    /// </summary>
    public void AddAIMove(AIMoveType newAiMoveType, double newAiLifeTime, double newAiLifeRunTime, double newAiMoveRange) {
        int index = GameComponentsLookup.AIMove;
        var component = (AIMoveComponent)CreateComponent(index, typeof(AIMoveComponent));
        component.aiMoveType = newAiMoveType;
        component.aiLifeTime = newAiLifeTime;
        component.aiLifeRunTime = newAiLifeRunTime;
        component.aiMoveRange = newAiMoveRange;
        AddComponent(index, component);
    }

    /// <summary>
    /// Changing only the move type still needs the three doubles. Read them from aIMove in the same
    /// call so the current values carry over.
    /// </summary>
    public void ReplaceAIMove(AIMoveType newAiMoveType, double newAiLifeTime, double newAiLifeRunTime, double newAiMoveRange) {
        int index = GameComponentsLookup.AIMove;
        var component = (AIMoveComponent)CreateComponent(index, typeof(AIMoveComponent));
        component.aiMoveType = newAiMoveType;
        component.aiLifeTime = newAiLifeTime;
        component.aiLifeRunTime = newAiLifeRunTime;
        component.aiMoveRange = newAiMoveRange;
        ReplaceComponent(index, component);
    }

    public void RemoveAIMove() {
        RemoveComponent(GameComponentsLookup.AIMove);
    }

    /// <summary>
    /// One instance serves every entity that sets this flag while the pool is empty, as with the
    /// other flags. This works only because the component carries no fields.
    /// </summary>
    static readonly AsyncPosition asyncPositionComponent = new AsyncPosition();

    /// <summary>
    /// CloneEntity copies flags too: it runs MemberwiseClone on each component of the source, so a
    /// clone gets its own AsyncPosition instance rather than the shared static one. The pool can
    /// therefore hold several interchangeable instances of this flag.
    /// </summary>
    public bool isAsyncPosition {
        get { return HasComponent(GameComponentsLookup.AsyncPosition); }
        set {
            if (value != isAsyncPosition) {
                int index = GameComponentsLookup.AsyncPosition;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : asyncPositionComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(GameComponentsLookup.AsyncPosition);
                }
            }
        }
    }

    public AttackComponent attack { get { return (AttackComponent)GetComponent(GameComponentsLookup.Attack); } }
    public bool hasAttack { get { return HasComponent(GameComponentsLookup.Attack); } }

    /// <summary>
    /// AttackLength is an int between two values of other types, so a call with its arguments out
    /// of order fails to compile, except when AttackSpeed is given an int, which C# silently widens
    /// to double.
    /// </summary>
    public void AddAttack(double newAttackSpeed, int newAttackLength, bool newIsWeapon) {
        int index = GameComponentsLookup.Attack;
        var component = (AttackComponent)CreateComponent(index, typeof(AttackComponent));
        component.AttackSpeed = newAttackSpeed;
        component.AttackLength = newAttackLength;
        component.IsWeapon = newIsWeapon;
        AddComponent(index, component);
    }

    /// <summary>
    /// Restarting an attack goes through here rather than AddAttack, which throws if an Attack is
    /// still present. The old AttackComponent goes to the pool.
    /// </summary>
    public void ReplaceAttack(double newAttackSpeed, int newAttackLength, bool newIsWeapon) {
        int index = GameComponentsLookup.Attack;
        var component = (AttackComponent)CreateComponent(index, typeof(AttackComponent));
        component.AttackSpeed = newAttackSpeed;
        component.AttackLength = newAttackLength;
        component.IsWeapon = newIsWeapon;
        ReplaceComponent(index, component);
    }

    public void RemoveAttack() {
        RemoveComponent(GameComponentsLookup.Attack);
    }

    /// <summary>
    /// Program.Screen prints MinHP before MaxHP as the HP pair, each cast to int; for example MinHP
    /// 37.9 and MaxHP 50 print as HP 37/50. Screen uses LoaderID to look up monster info only for
    /// entities whose type is not Player.
    /// </summary>
    public CharacterStatComponent characterStat { get { return (CharacterStatComponent)GetComponent(GameComponentsLookup.CharacterStat); } }
    public bool hasCharacterStat { get { return HasComponent(GameComponentsLookup.CharacterStat); } }

    /// <summary>
    /// Eighteen positional values in the field order of CharacterStatComponent: LoaderID, eleven
    /// doubles from AttackSpeed to MagicalDefense, then six ints from Level to AIMoveOption. Values
    /// of the same type can trade places without a compile error. CommonMathLogic's damage formulas
    /// take Level, Str, Dex and Wis as ints; for example, PysicalDamageConvert(100, 10, 1, 5, 4, 0)
    /// gives 20.
    /// </summary>
    public void AddCharacterStat(int newLoaderID, double newAttackSpeed, double newAttackRange, double newChargeCoolTime, double newMaxAttackCooltime, double newMaxHP, double newMinHP, double newCriticalProb, double newPysicalDamage, double newMagicalDamage, double newPysicalDefense, double newMagicalDefense, int newLevel, int newStr, int newDex, int newWis, int newExp, int newAIMoveOption) {
        int index = GameComponentsLookup.CharacterStat;
        var component = (CharacterStatComponent)CreateComponent(index, typeof(CharacterStatComponent));
        component.LoaderID = newLoaderID;
        component.AttackSpeed = newAttackSpeed;
        component.AttackRange = newAttackRange;
        component.ChargeCoolTime = newChargeCoolTime;
        component.MaxAttackCooltime = newMaxAttackCooltime;
        component.MaxHP = newMaxHP;
        component.MinHP = newMinHP;
        component.CriticalProb = newCriticalProb;
        component.PysicalDamage = newPysicalDamage;
        component.MagicalDamage = newMagicalDamage;
        component.PysicalDefense = newPysicalDefense;
        component.MagicalDefense = newMagicalDefense;
        component.Level = newLevel;
        component.Str = newStr;
        component.Dex = newDex;
        component.Wis = newWis;
        component.Exp = newExp;
        component.AIMoveOption = newAIMoveOption;
        AddComponent(index, component);
    }

    /// <summary>
    /// Changing one stat, such as HP after a hit, still needs all eighteen values; pass the rest
    /// from characterStat in the same call. The replaced instance goes to the pool, so a
    /// CharacterStatComponent reference taken before the call must not be used after it.
    /// </summary>
    public void ReplaceCharacterStat(int newLoaderID, double newAttackSpeed, double newAttackRange, double newChargeCoolTime, double newMaxAttackCooltime, double newMaxHP, double newMinHP, double newCriticalProb, double newPysicalDamage, double newMagicalDamage, double newPysicalDefense, double newMagicalDefense, int newLevel, int newStr, int newDex, int newWis, int newExp, int newAIMoveOption) {
        int index = GameComponentsLookup.CharacterStat;
        var component = (CharacterStatComponent)CreateComponent(index, typeof(CharacterStatComponent));
        component.LoaderID = newLoaderID;
        component.AttackSpeed = newAttackSpeed;
        component.AttackRange = newAttackRange;
        component.ChargeCoolTime = newChargeCoolTime;
        component.MaxAttackCooltime = newMaxAttackCooltime;
        component.MaxHP = newMaxHP;
        component.MinHP = newMinHP;
        component.CriticalProb = newCriticalProb;
        component.PysicalDamage = newPysicalDamage;
        component.MagicalDamage = newMagicalDamage;
        component.PysicalDefense = newPysicalDefense;
        component.MagicalDefense = newMagicalDefense;
        component.Level = newLevel;
        component.Str = newStr;
        component.Dex = newDex;
        component.Wis = newWis;
        component.Exp = newExp;
        component.AIMoveOption = newAIMoveOption;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws when the stat is absent. Program.Screen skips entities without CharacterStat, so
    /// those drop out of the printed screen.
    /// </summary>
    public void RemoveCharacterStat() {
        RemoveComponent(GameComponentsLookup.CharacterStat);
    }

    /// <summary>
    /// Program.Screen treats only CharacterType.Player as a party member and looks it up with
    /// account.GetUseCharacter(GetID()). Every other type, Player_Summon included, falls through to
    /// the monster table by LoaderID. GetCommonCharType is the method that groups summons with
    /// their side.
    /// </summary>
    public CharacterTypeComponent characterType { get { return (CharacterTypeComponent)GetComponent(GameComponentsLookup.CharacterType); } }
    public bool hasCharacterType { get { return HasComponent(GameComponentsLookup.CharacterType); } }

    /// <summary>
    /// The type is stored exactly as given. Summons keep Player_Summon or Monster_Summon here, and
    /// only GetCommonCharType maps them to their side.
    /// </summary>
    public void AddCharacterType(CharacterType newType) {
        int index = GameComponentsLookup.CharacterType;
        var component = (CharacterTypeComponent)CreateComponent(index, typeof(CharacterTypeComponent));
        component.type = newType;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing the type moves the entity to the other branch of any check on characterType.type,
    /// including the name lookup in Program.Screen.
    /// </summary>
    public void ReplaceCharacterType(CharacterType newType) {
        int index = GameComponentsLookup.CharacterType;
        var component = (CharacterTypeComponent)CreateComponent(index, typeof(CharacterTypeComponent));
        component.type = newType;
        ReplaceComponent(index, component);
    }

    public void RemoveCharacterType() {
        RemoveComponent(GameComponentsLookup.CharacterType);
    }

    /// <summary>
    /// BaseID is an EntityGenerator ID, not a reference. After the base entity is removed,
    /// EntityGenerator.GetEntity(BaseID) returns null, and readers must handle that.
    /// </summary>
    public ChildPositionSyncComponent childPositionSync { get { return (ChildPositionSyncComponent)GetComponent(GameComponentsLookup.ChildPositionSync); } }
    public bool hasChildPositionSync { get { return HasComponent(GameComponentsLookup.ChildPositionSync); } }

    /// <summary>
    /// The offsets come Y first, then X. A call written as (id, x, y) compiles and swaps them,
    /// because all three are ints.
    /// </summary>
    public void AddChildPositionSync(int newBaseID, int newOffsetY, int newOffsetX) {
        int index = GameComponentsLookup.ChildPositionSync;
        var component = (ChildPositionSyncComponent)CreateComponent(index, typeof(ChildPositionSyncComponent));
        component.BaseID = newBaseID;
        component.offsetY = newOffsetY;
        component.offsetX = newOffsetX;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing is the way to move the child to another base or offset. Adding a second
    /// ChildPositionSync throws.
    /// </summary>
    public void ReplaceChildPositionSync(int newBaseID, int newOffsetY, int newOffsetX) {
        int index = GameComponentsLookup.ChildPositionSync;
        var component = (ChildPositionSyncComponent)CreateComponent(index, typeof(ChildPositionSyncComponent));
        component.BaseID = newBaseID;
        component.offsetY = newOffsetY;
        component.offsetX = newOffsetX;
        ReplaceComponent(index, component);
    }

    public void RemoveChildPositionSync() {
        RemoveComponent(GameComponentsLookup.ChildPositionSync);
    }

    static readonly ControlComponent controlComponent = new ControlComponent();

    /// <summary>
    /// Like the other flags, it holds no data; only the component's presence counts.
    /// </summary>
    public bool isControl {
        get { return HasComponent(GameComponentsLookup.Control); }
        set {
            if (value != isControl) {
                int index = GameComponentsLookup.Control;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : controlComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(GameComponentsLookup.Control);
                }
            }
        }
    }

    public CoroutineComponent coroutine { get { return (CoroutineComponent)GetComponent(GameComponentsLookup.Coroutine); } }
    public bool hasCoroutine { get { return HasComponent(GameComponentsLookup.Coroutine); } }

    /// <summary>
    /// The component holds the iterator object itself. CloneEntity copies only List and LinkedList
    /// fields, so a cloned entity shares this same IEnumerator with its source, and advancing it
    /// through one entity advances it for both.
    /// </summary>
    public void AddCoroutine(System.Collections.IEnumerator newValue) {
        int index = GameComponentsLookup.Coroutine;
        var component = (CoroutineComponent)CreateComponent(index, typeof(CoroutineComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// The new iterator starts from wherever it was created. Nothing here resets or disposes the
    /// one it replaces.
    /// </summary>
    public void ReplaceCoroutine(System.Collections.IEnumerator newValue) {
        int index = GameComponentsLookup.Coroutine;
        var component = (CoroutineComponent)CreateComponent(index, typeof(CoroutineComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveCoroutine() {
        RemoveComponent(GameComponentsLookup.Coroutine);
    }

    static readonly DieCharacterComponent dieCharacterComponent = new DieCharacterComponent();

    /// <summary>
    /// Setting the flag does not take the entity out of EntityGenerator.entites. Program.Screen
    /// still lists such an entity and marks it "(down)" until Remove runs.
    /// </summary>
    public bool isDieCharacter {
        get { return HasComponent(GameComponentsLookup.DieCharacter); }
        set {
            if (value != isDieCharacter) {
                int index = GameComponentsLookup.DieCharacter;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : dieCharacterComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(GameComponentsLookup.DieCharacter);
                }
            }
        }
    }

    public DirectionComponent direction { get { return (DirectionComponent)GetComponent(GameComponentsLookup.Direction); } }
    public bool hasDirection { get { return HasComponent(GameComponentsLookup.Direction); } }

    /// <summary>
    /// The angle is in degrees, in CommonMathLogic's convention. For example, GetAngle from (0,0)
    /// to (0,-1) is Atan2(-1,0) = -90, which becomes 270, and GetAngleToVector(270) turns it back
    /// into about (0,-1).
    /// </summary>
    public void AddDirection(float newValue) {
        int index = GameComponentsLookup.Direction;
        var component = (DirectionComponent)CreateComponent(index, typeof(DirectionComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Facing changes go through here. Assigning direction.value directly changes the same field
    /// but raises no replaced event.
    /// </summary>
    public void ReplaceDirection(float newValue) {
        int index = GameComponentsLookup.Direction;
        var component = (DirectionComponent)CreateComponent(index, typeof(DirectionComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveDirection() {
        RemoveComponent(GameComponentsLookup.Direction);
    }

    public DropInfoComponent dropInfo { get { return (DropInfoComponent)GetComponent(GameComponentsLookup.DropInfo); } }
    public bool hasDropInfo { get { return HasComponent(GameComponentsLookup.DropInfo); } }

    /// <summary>
    /// DropIndex selects the DropItemGroup whose DropIndex matches. Its GetDropItem then rolls
    /// Random.Range(0, 1000), which is 0 to 999, once for each item. A DropProb of 250 drops about
    /// one time in four, 0 never drops, and 1000 or more always drops.
    /// </summary>
    public void AddDropInfo(int newDropIndex) {
        int index = GameComponentsLookup.DropInfo;
        var component = (DropInfoComponent)CreateComponent(index, typeof(DropInfoComponent));
        component.DropIndex = newDropIndex;
        AddComponent(index, component);
    }

    public void ReplaceDropInfo(int newDropIndex) {
        int index = GameComponentsLookup.DropInfo;
        var component = (DropInfoComponent)CreateComponent(index, typeof(DropInfoComponent));
        component.DropIndex = newDropIndex;
        ReplaceComponent(index, component);
    }

    public void RemoveDropInfo() {
        RemoveComponent(GameComponentsLookup.DropInfo);
    }

    public EntityIDComponent entityID { get { return (EntityIDComponent)GetComponent(GameComponentsLookup.EntityID); } }
    public bool hasEntityID { get { return HasComponent(GameComponentsLookup.EntityID); } }

    /// <summary>
    /// EntityGenerator.AddEntity calls this right after CreateEntity and uses the same ID as the
    /// key in entites. The first entity gets 1, the third gets 3, and an ID is never handed out
    /// twice.
    /// </summary>
    public void AddEntityID(int newID) {
        int index = GameComponentsLookup.EntityID;
        var component = (EntityIDComponent)CreateComponent(index, typeof(EntityIDComponent));
        component.ID = newID;
        AddComponent(index, component);
    }

    /// <summary>
    /// The entites dictionary keeps the key it was given at creation, and Remove deletes by the
    /// current entityID.ID. If the ID changes, Remove takes out the wrong key and the entity's
    /// entry stays behind.
    /// </summary>
    public void ReplaceEntityID(int newID) {
        int index = GameComponentsLookup.EntityID;
        var component = (EntityIDComponent)CreateComponent(index, typeof(EntityIDComponent));
        component.ID = newID;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Remove unregisters an entity only while it has EntityID. Without it, the entity's entry in
    /// EntityGenerator.entites outlives it, and GetEntity still answers null there only because the
    /// entity is disabled.
    /// </summary>
    public void RemoveEntityID() {
        RemoveComponent(GameComponentsLookup.EntityID);
    }

    public FixedTargetMoveComponent fixedTargetMove { get { return (FixedTargetMoveComponent)GetComponent(GameComponentsLookup.FixedTargetMove); } }
    public bool hasFixedTargetMove { get { return HasComponent(GameComponentsLookup.FixedTargetMove); } }

    /// <summary>
    /// The path list is stored as given, not copied, so whoever passes it in and this component
    /// share it. CloneEntity is the step that copies it: it builds a new LinkedList from the old
    /// one, so clone and source can consume their paths separately while sharing the MyPathNode
    /// items. target is a Vector2 struct and is copied by value.
    /// </summary>
    public void AddFixedTargetMove(MoveType newMoveType, System.Collections.Generic.LinkedList<MyPathNode> newPath, UnityEngine.Vector2 newTarget) {
        int index = GameComponentsLookup.FixedTargetMove;
        var component = (FixedTargetMoveComponent)CreateComponent(index, typeof(FixedTargetMoveComponent));
        component.moveType = newMoveType;
        component.path = newPath;
        component.target = newTarget;
        AddComponent(index, component);
    }

    /// <summary>
    /// Giving a moving entity a new path goes through here. AddFixedTargetMove would throw while
    /// the old move component is still present.
    /// </summary>
    public void ReplaceFixedTargetMove(MoveType newMoveType, System.Collections.Generic.LinkedList<MyPathNode> newPath, UnityEngine.Vector2 newTarget) {
        int index = GameComponentsLookup.FixedTargetMove;
        var component = (FixedTargetMoveComponent)CreateComponent(index, typeof(FixedTargetMoveComponent));
        component.moveType = newMoveType;
        component.path = newPath;
        component.target = newTarget;
        ReplaceComponent(index, component);
    }

    public void RemoveFixedTargetMove() {
        RemoveComponent(GameComponentsLookup.FixedTargetMove);
    }

    static readonly GameObjectComponent gameObjectComponent = new GameObjectComponent();

    /// <summary>
    /// A flag of its own, apart from the View component that holds an actual GameObject.
    /// </summary>
    public bool isGameObject {
        get { return HasComponent(GameComponentsLookup.GameObject); }
        set {
            if (value != isGameObject) {
                int index = GameComponentsLookup.GameObject;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : gameObjectComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(GameComponentsLookup.GameObject);
                }
            }
        }
    }

    public HitCharacterComponent hitCharacter { get { return (HitCharacterComponent)GetComponent(GameComponentsLookup.HitCharacter); } }
    public bool hasHitCharacter { get { return HasComponent(GameComponentsLookup.HitCharacter); } }

    /// <summary>
    /// life and addColor are both doubles, in that order, so swapping them at a call compiles.
    /// </summary>
    public void AddHitCharacter(double newLife, double newAddColor) {
        int index = GameComponentsLookup.HitCharacter;
        var component = (HitCharacterComponent)CreateComponent(index, typeof(HitCharacterComponent));
        component.life = newLife;
        component.addColor = newAddColor;
        AddComponent(index, component);
    }

    /// <summary>
    /// Restarting the hit effect overwrites both values with fresh ones; nothing is added to the
    /// old life.
    /// </summary>
    public void ReplaceHitCharacter(double newLife, double newAddColor) {
        int index = GameComponentsLookup.HitCharacter;
        var component = (HitCharacterComponent)CreateComponent(index, typeof(HitCharacterComponent));
        component.life = newLife;
        component.addColor = newAddColor;
        ReplaceComponent(index, component);
    }

    public void RemoveHitCharacter() {
        RemoveComponent(GameComponentsLookup.HitCharacter);
    }

    static readonly MonsterZenDelayComponent monsterZenDelayComponent = new MonsterZenDelayComponent();

    /// <summary>
    /// Presence alone carries the meaning. The setter makes switching it on twice, or off twice,
    /// harmless.
    /// </summary>
    public bool isMonsterZenDelay {
        get { return HasComponent(GameComponentsLookup.MonsterZenDelay); }
        set {
            if (value != isMonsterZenDelay) {
                int index = GameComponentsLookup.MonsterZenDelay;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : monsterZenDelayComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(GameComponentsLookup.MonsterZenDelay);
                }
            }
        }
    }

    static readonly ObjectComponent objectComponent = new ObjectComponent();

    /// <summary>
    /// The flag is independent of the other flags. Setting isObject does not set or clear any of
    /// them.
    /// </summary>
    public bool isObject {
        get { return HasComponent(GameComponentsLookup.Object); }
        set {
            if (value != isObject) {
                int index = GameComponentsLookup.Object;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : objectComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(GameComponentsLookup.Object);
                }
            }
        }
    }

    static readonly OrderLayerComponent orderLayerComponent = new OrderLayerComponent();

    /// <summary>
    /// Switching it on pops a pooled instance or falls back to the shared one; either works, since
    /// the flag carries no fields.
    /// </summary>
    public bool isOrderLayer {
        get { return HasComponent(GameComponentsLookup.OrderLayer); }
        set {
            if (value != isOrderLayer) {
                int index = GameComponentsLookup.OrderLayer;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : orderLayerComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(GameComponentsLookup.OrderLayer);
                }
            }
        }
    }

    public PositionComponent position { get { return (PositionComponent)GetComponent(GameComponentsLookup.Position); } }
    public bool hasPosition { get { return HasComponent(GameComponentsLookup.Position); } }

    /// <summary>
    /// Positions are world units. Program.Screen turns them into tiles as floor(v / 16 + 0.5): for
    /// example, (816, 808) gives tile (51, 51), because 816/16 + 0.5 = 51.5 and 808/16 + 0.5 = 51.
    /// The 02_InGame camera sits at 51 * 16 = 816 on both axes, so that tile is at the centre of
    /// the screen.
    /// </summary>
    public void AddPosition(UnityEngine.Vector2 newValue) {
        int index = GameComponentsLookup.Position;
        var component = (PositionComponent)CreateComponent(index, typeof(PositionComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Vector2 is a struct, so the value is copied; changing the caller's variable afterwards does
    /// not move the entity. Writing position.value.x on the live component does move it, but
    /// without the replaced event this call raises.
    /// </summary>
    public void ReplacePosition(UnityEngine.Vector2 newValue) {
        int index = GameComponentsLookup.Position;
        var component = (PositionComponent)CreateComponent(index, typeof(PositionComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// After this, Program.Screen no longer lists the entity, since it skips entities without
    /// Position.
    /// </summary>
    public void RemovePosition() {
        RemoveComponent(GameComponentsLookup.Position);
    }

    public ReserveDestroyComponent reserveDestroy { get { return (ReserveDestroyComponent)GetComponent(GameComponentsLookup.ReserveDestroy); } }
    public bool hasReserveDestroy { get { return HasComponent(GameComponentsLookup.ReserveDestroy); } }

    /// <summary>
    /// Time is a float, while most of the timers in other components are doubles.
    /// </summary>
    public void AddReserveDestroy(float newTime) {
        int index = GameComponentsLookup.ReserveDestroy;
        var component = (ReserveDestroyComponent)CreateComponent(index, typeof(ReserveDestroyComponent));
        component.Time = newTime;
        AddComponent(index, component);
    }

    /// <summary>
    /// Re-arming the timer replaces it with the new value; the time left on the old one is lost.
    /// </summary>
    public void ReplaceReserveDestroy(float newTime) {
        int index = GameComponentsLookup.ReserveDestroy;
        var component = (ReserveDestroyComponent)CreateComponent(index, typeof(ReserveDestroyComponent));
        component.Time = newTime;
        ReplaceComponent(index, component);
    }

    public void RemoveReserveDestroy() {
        RemoveComponent(GameComponentsLookup.ReserveDestroy);
    }

    public ResourceComponent resource { get { return (ResourceComponent)GetComponent(GameComponentsLookup.Resource); } }
    public bool hasResource { get { return HasComponent(GameComponentsLookup.Resource); } }

    /// <summary>
    /// isPoolObject comes first, then the prefab, then subNumber. Only the View component's flag of
    /// the same name is read by Remove.
    /// </summary>
    public void AddResource(bool newIsPoolObject, Prefab newPrefab, int newSubNumber) {
        int index = GameComponentsLookup.Resource;
        var component = (ResourceComponent)CreateComponent(index, typeof(ResourceComponent));
        component.isPoolObject = newIsPoolObject;
        component.prefab = newPrefab;
        component.subNumber = newSubNumber;
        AddComponent(index, component);
    }

    public void ReplaceResource(bool newIsPoolObject, Prefab newPrefab, int newSubNumber) {
        int index = GameComponentsLookup.Resource;
        var component = (ResourceComponent)CreateComponent(index, typeof(ResourceComponent));
        component.isPoolObject = newIsPoolObject;
        component.prefab = newPrefab;
        component.subNumber = newSubNumber;
        ReplaceComponent(index, component);
    }

    public void RemoveResource() {
        RemoveComponent(GameComponentsLookup.Resource);
    }

    public SkillComponent skill { get { return (SkillComponent)GetComponent(GameComponentsLookup.Skill); } }
    public bool hasSkill { get { return HasComponent(GameComponentsLookup.Skill); } }

    /// <summary>
    /// Eleven positional values. The ints PysicalDamage and MagicalDamage, and the int and double
    /// pairs after them, can be mixed up silently, since an int argument also widens into a double
    /// parameter. Damage here is an int, the type CommonMathLogic's converters return. For example,
    /// DefenseDamageConvert(30, 20, 10, 25) gives max(0, 20) + max(0, -5) = 20.
    /// </summary>
    public void AddSkill(int newBaseID, bool newIsMoveSkill, int newPysicalDamage, int newMagicalDamage, bool newIsCritical, double newDestroyLifeCount, int newMaxDestroyLifeCount, double newTickCount, int newMaxTickCount, int newHitRange, int newHitCreateSkillID) {
        int index = GameComponentsLookup.Skill;
        var component = (SkillComponent)CreateComponent(index, typeof(SkillComponent));
        component.baseID = newBaseID;
        component.isMoveSkill = newIsMoveSkill;
        component.PysicalDamage = newPysicalDamage;
        component.MagicalDamage = newMagicalDamage;
        component.IsCritical = newIsCritical;
        component.destroyLifeCount = newDestroyLifeCount;
        component.MaxDestroyLifeCount = newMaxDestroyLifeCount;
        component.tickCount = newTickCount;
        component.MaxTickCount = newMaxTickCount;
        component.HitRange = newHitRange;
        component.HitCreateSkillID = newHitCreateSkillID;
        AddComponent(index, component);
    }

    /// <summary>
    /// Changing one counter, such as tickCount, still needs all eleven values; pass the rest from
    /// skill in the same call.
    /// </summary>
    public void ReplaceSkill(int newBaseID, bool newIsMoveSkill, int newPysicalDamage, int newMagicalDamage, bool newIsCritical, double newDestroyLifeCount, int newMaxDestroyLifeCount, double newTickCount, int newMaxTickCount, int newHitRange, int newHitCreateSkillID) {
        int index = GameComponentsLookup.Skill;
        var component = (SkillComponent)CreateComponent(index, typeof(SkillComponent));
        component.baseID = newBaseID;
        component.isMoveSkill = newIsMoveSkill;
        component.PysicalDamage = newPysicalDamage;
        component.MagicalDamage = newMagicalDamage;
        component.IsCritical = newIsCritical;
        component.destroyLifeCount = newDestroyLifeCount;
        component.MaxDestroyLifeCount = newMaxDestroyLifeCount;
        component.tickCount = newTickCount;
        component.MaxTickCount = newMaxTickCount;
        component.HitRange = newHitRange;
        component.HitCreateSkillID = newHitCreateSkillID;
        ReplaceComponent(index, component);
    }

    public void RemoveSkill() {
        RemoveComponent(GameComponentsLookup.Skill);
    }

    public SkillListComponent skillList { get { return (SkillListComponent)GetComponent(GameComponentsLookup.SkillList); } }
    public bool hasSkillList { get { return HasComponent(GameComponentsLookup.SkillList); } }

    /// <summary>
    /// The list is stored as given. CloneEntity gives a clone its own List holding the same
    /// SkillListInfo items: adding to or removing from one entity's list leaves the other
    /// unchanged, but editing an item shows in both.
    /// </summary>
    public void AddSkillList(System.Collections.Generic.List<SkillListInfo> newSkillList) {
        int index = GameComponentsLookup.SkillList;
        var component = (SkillListComponent)CreateComponent(index, typeof(SkillListComponent));
        component.SkillList = newSkillList;
        AddComponent(index, component);
    }

    public void ReplaceSkillList(System.Collections.Generic.List<SkillListInfo> newSkillList) {
        int index = GameComponentsLookup.SkillList;
        var component = (SkillListComponent)CreateComponent(index, typeof(SkillListComponent));
        component.SkillList = newSkillList;
        ReplaceComponent(index, component);
    }

    public void RemoveSkillList() {
        RemoveComponent(GameComponentsLookup.SkillList);
    }

    /// <summary>
    /// Each SkillOption_ component is optional on an entity, and its accessor throws when the
    /// component is absent, so check the matching hasSkillOption_ first.
    /// </summary>
    public SkillOption_Accel skillOption_Accel { get { return (SkillOption_Accel)GetComponent(GameComponentsLookup.SkillOption_Accel); } }
    public bool hasSkillOption_Accel { get { return HasComponent(GameComponentsLookup.SkillOption_Accel); } }

    public void AddSkillOption_Accel(double newSpeed) {
        int index = GameComponentsLookup.SkillOption_Accel;
        var component = (SkillOption_Accel)CreateComponent(index, typeof(SkillOption_Accel));
        component.speed = newSpeed;
        AddComponent(index, component);
    }

    public void ReplaceSkillOption_Accel(double newSpeed) {
        int index = GameComponentsLookup.SkillOption_Accel;
        var component = (SkillOption_Accel)CreateComponent(index, typeof(SkillOption_Accel));
        component.speed = newSpeed;
        ReplaceComponent(index, component);
    }

    public void RemoveSkillOption_Accel() {
        RemoveComponent(GameComponentsLookup.SkillOption_Accel);
    }

    public SkillOption_BloodSucking skillOption_BloodSucking { get { return (SkillOption_BloodSucking)GetComponent(GameComponentsLookup.SkillOption_BloodSucking); } }
    public bool hasSkillOption_BloodSucking { get { return HasComponent(GameComponentsLookup.SkillOption_BloodSucking); } }

    /// <summary>
    /// Percent is a double and is stored as given; nothing here limits it to a range.
    /// </summary>
    public void AddSkillOption_BloodSucking(double newPercent) {
        int index = GameComponentsLookup.SkillOption_BloodSucking;
        var component = (SkillOption_BloodSucking)CreateComponent(index, typeof(SkillOption_BloodSucking));
        component.Percent = newPercent;
        AddComponent(index, component);
    }

    public void ReplaceSkillOption_BloodSucking(double newPercent) {
        int index = GameComponentsLookup.SkillOption_BloodSucking;
        var component = (SkillOption_BloodSucking)CreateComponent(index, typeof(SkillOption_BloodSucking));
        component.Percent = newPercent;
        ReplaceComponent(index, component);
    }

    public void RemoveSkillOption_BloodSucking() {
        RemoveComponent(GameComponentsLookup.SkillOption_BloodSucking);
    }

    public SkillOption_BreedComponent skillOption_Breed { get { return (SkillOption_BreedComponent)GetComponent(GameComponentsLookup.SkillOption_Breed); } }
    public bool hasSkillOption_Breed { get { return HasComponent(GameComponentsLookup.SkillOption_Breed); } }

    /// <summary>
    /// A count, stored unchanged; zero or a negative number is not rejected here.
    /// </summary>
    public void AddSkillOption_Breed(int newBreedCount) {
        int index = GameComponentsLookup.SkillOption_Breed;
        var component = (SkillOption_BreedComponent)CreateComponent(index, typeof(SkillOption_BreedComponent));
        component.BreedCount = newBreedCount;
        AddComponent(index, component);
    }

    public void ReplaceSkillOption_Breed(int newBreedCount) {
        int index = GameComponentsLookup.SkillOption_Breed;
        var component = (SkillOption_BreedComponent)CreateComponent(index, typeof(SkillOption_BreedComponent));
        component.BreedCount = newBreedCount;
        ReplaceComponent(index, component);
    }

    public void RemoveSkillOption_Breed() {
        RemoveComponent(GameComponentsLookup.SkillOption_Breed);
    }

    public SkillOption_CircleComponent skillOption_Circle { get { return (SkillOption_CircleComponent)GetComponent(GameComponentsLookup.SkillOption_Circle); } }
    public bool hasSkillOption_Circle { get { return HasComponent(GameComponentsLookup.SkillOption_Circle); } }

    public void AddSkillOption_Circle(int newCircleCount) {
        int index = GameComponentsLookup.SkillOption_Circle;
        var component = (SkillOption_CircleComponent)CreateComponent(index, typeof(SkillOption_CircleComponent));
        component.CircleCount = newCircleCount;
        AddComponent(index, component);
    }

    public void ReplaceSkillOption_Circle(int newCircleCount) {
        int index = GameComponentsLookup.SkillOption_Circle;
        var component = (SkillOption_CircleComponent)CreateComponent(index, typeof(SkillOption_CircleComponent));
        component.CircleCount = newCircleCount;
        ReplaceComponent(index, component);
    }

    public void RemoveSkillOption_Circle() {
        RemoveComponent(GameComponentsLookup.SkillOption_Circle);
    }

    public SkillOption_Follow skillOption_Follow { get { return (SkillOption_Follow)GetComponent(GameComponentsLookup.SkillOption_Follow); } }
    public bool hasSkillOption_Follow { get { return HasComponent(GameComponentsLookup.SkillOption_Follow); } }

    /// <summary>
    /// AngleSpeed comes before RangeValue, and both are ints, so swapping them at a call compiles.
    /// </summary>
    public void AddSkillOption_Follow(int newAngleSpeed, int newRangeValue) {
        int index = GameComponentsLookup.SkillOption_Follow;
        var component = (SkillOption_Follow)CreateComponent(index, typeof(SkillOption_Follow));
        component.AngleSpeed = newAngleSpeed;
        component.RangeValue = newRangeValue;
        AddComponent(index, component);
    }

    public void ReplaceSkillOption_Follow(int newAngleSpeed, int newRangeValue) {
        int index = GameComponentsLookup.SkillOption_Follow;
        var component = (SkillOption_Follow)CreateComponent(index, typeof(SkillOption_Follow));
        component.AngleSpeed = newAngleSpeed;
        component.RangeValue = newRangeValue;
        ReplaceComponent(index, component);
    }

    public void RemoveSkillOption_Follow() {
        RemoveComponent(GameComponentsLookup.SkillOption_Follow);
    }

    public SkillOption_Fracture skillOption_Fracture { get { return (SkillOption_Fracture)GetComponent(GameComponentsLookup.SkillOption_Fracture); } }
    public bool hasSkillOption_Fracture { get { return HasComponent(GameComponentsLookup.SkillOption_Fracture); } }

    /// <summary>
    /// Fracture, Oblivion and Stun each carry a single double Time and have the same shape, so they
    /// differ only in which component index they use.
    /// </summary>
    public void AddSkillOption_Fracture(double newTime) {
        int index = GameComponentsLookup.SkillOption_Fracture;
        var component = (SkillOption_Fracture)CreateComponent(index, typeof(SkillOption_Fracture));
        component.Time = newTime;
        AddComponent(index, component);
    }

    public void ReplaceSkillOption_Fracture(double newTime) {
        int index = GameComponentsLookup.SkillOption_Fracture;
        var component = (SkillOption_Fracture)CreateComponent(index, typeof(SkillOption_Fracture));
        component.Time = newTime;
        ReplaceComponent(index, component);
    }

    public void RemoveSkillOption_Fracture() {
        RemoveComponent(GameComponentsLookup.SkillOption_Fracture);
    }

    public SkillOption_MultipleComponent skillOption_Multiple { get { return (SkillOption_MultipleComponent)GetComponent(GameComponentsLookup.SkillOption_Multiple); } }
    public bool hasSkillOption_Multiple { get { return HasComponent(GameComponentsLookup.SkillOption_Multiple); } }

    /// <summary>
    /// MultipleCount is stored as given. Like the other count options, it goes through
    /// CreateComponent, so it always overwrites any pooled value.
    /// </summary>
    public void AddSkillOption_Multiple(int newMultipleCount) {
        int index = GameComponentsLookup.SkillOption_Multiple;
        var component = (SkillOption_MultipleComponent)CreateComponent(index, typeof(SkillOption_MultipleComponent));
        component.MultipleCount = newMultipleCount;
        AddComponent(index, component);
    }

    public void ReplaceSkillOption_Multiple(int newMultipleCount) {
        int index = GameComponentsLookup.SkillOption_Multiple;
        var component = (SkillOption_MultipleComponent)CreateComponent(index, typeof(SkillOption_MultipleComponent));
        component.MultipleCount = newMultipleCount;
        ReplaceComponent(index, component);
    }

    public void RemoveSkillOption_Multiple() {
        RemoveComponent(GameComponentsLookup.SkillOption_Multiple);
    }

    public SkillOption_Oblivion skillOption_Oblivion { get { return (SkillOption_Oblivion)GetComponent(GameComponentsLookup.SkillOption_Oblivion); } }
    public bool hasSkillOption_Oblivion { get { return HasComponent(GameComponentsLookup.SkillOption_Oblivion); } }

    public void AddSkillOption_Oblivion(double newTime) {
        int index = GameComponentsLookup.SkillOption_Oblivion;
        var component = (SkillOption_Oblivion)CreateComponent(index, typeof(SkillOption_Oblivion));
        component.Time = newTime;
        AddComponent(index, component);
    }

    public void ReplaceSkillOption_Oblivion(double newTime) {
        int index = GameComponentsLookup.SkillOption_Oblivion;
        var component = (SkillOption_Oblivion)CreateComponent(index, typeof(SkillOption_Oblivion));
        component.Time = newTime;
        ReplaceComponent(index, component);
    }

    public void RemoveSkillOption_Oblivion() {
        RemoveComponent(GameComponentsLookup.SkillOption_Oblivion);
    }

    public SkillOption_SizeUp skillOption_SizeUp { get { return (SkillOption_SizeUp)GetComponent(GameComponentsLookup.SkillOption_SizeUp); } }
    public bool hasSkillOption_SizeUp { get { return HasComponent(GameComponentsLookup.SkillOption_SizeUp); } }

    /// <summary>
    /// Size is a double, stored unchanged.
    /// </summary>
    public void AddSkillOption_SizeUp(double newSize) {
        int index = GameComponentsLookup.SkillOption_SizeUp;
        var component = (SkillOption_SizeUp)CreateComponent(index, typeof(SkillOption_SizeUp));
        component.Size = newSize;
        AddComponent(index, component);
    }

    public void ReplaceSkillOption_SizeUp(double newSize) {
        int index = GameComponentsLookup.SkillOption_SizeUp;
        var component = (SkillOption_SizeUp)CreateComponent(index, typeof(SkillOption_SizeUp));
        component.Size = newSize;
        ReplaceComponent(index, component);
    }

    public void RemoveSkillOption_SizeUp() {
        RemoveComponent(GameComponentsLookup.SkillOption_SizeUp);
    }

    public SkillOption_Slow skillOption_Slow { get { return (SkillOption_Slow)GetComponent(GameComponentsLookup.SkillOption_Slow); } }
    public bool hasSkillOption_Slow { get { return HasComponent(GameComponentsLookup.SkillOption_Slow); } }

    /// <summary>
    /// Speed comes before Time, both doubles. A call with them swapped compiles and gives a slow
    /// with the wrong strength and length.
    /// </summary>
    public void AddSkillOption_Slow(double newSpeed, double newTime) {
        int index = GameComponentsLookup.SkillOption_Slow;
        var component = (SkillOption_Slow)CreateComponent(index, typeof(SkillOption_Slow));
        component.Speed = newSpeed;
        component.Time = newTime;
        AddComponent(index, component);
    }

    public void ReplaceSkillOption_Slow(double newSpeed, double newTime) {
        int index = GameComponentsLookup.SkillOption_Slow;
        var component = (SkillOption_Slow)CreateComponent(index, typeof(SkillOption_Slow));
        component.Speed = newSpeed;
        component.Time = newTime;
        ReplaceComponent(index, component);
    }

    public void RemoveSkillOption_Slow() {
        RemoveComponent(GameComponentsLookup.SkillOption_Slow);
    }

    public SkillOption_Stun skillOption_Stun { get { return (SkillOption_Stun)GetComponent(GameComponentsLookup.SkillOption_Stun); } }
    public bool hasSkillOption_Stun { get { return HasComponent(GameComponentsLookup.SkillOption_Stun); } }

    /// <summary>
    /// Re-stunning an entity that is already stunned needs ReplaceSkillOption_Stun; adding a second
    /// Stun throws.
    /// </summary>
    public void AddSkillOption_Stun(double newTime) {
        int index = GameComponentsLookup.SkillOption_Stun;
        var component = (SkillOption_Stun)CreateComponent(index, typeof(SkillOption_Stun));
        component.Time = newTime;
        AddComponent(index, component);
    }

    public void ReplaceSkillOption_Stun(double newTime) {
        int index = GameComponentsLookup.SkillOption_Stun;
        var component = (SkillOption_Stun)CreateComponent(index, typeof(SkillOption_Stun));
        component.Time = newTime;
        ReplaceComponent(index, component);
    }

    public void RemoveSkillOption_Stun() {
        RemoveComponent(GameComponentsLookup.SkillOption_Stun);
    }

    public SpeedComponent speed { get { return (SpeedComponent)GetComponent(GameComponentsLookup.Speed); } }
    public bool hasSpeed { get { return HasComponent(GameComponentsLookup.Speed); } }

    /// <summary>
    /// Speed is a float; the AI and skill values elsewhere are doubles, so copying one of those
    /// into it needs a cast.
    /// </summary>
    public void AddSpeed(float newSpeed) {
        int index = GameComponentsLookup.Speed;
        var component = (SpeedComponent)CreateComponent(index, typeof(SpeedComponent));
        component.speed = newSpeed;
        AddComponent(index, component);
    }

    public void ReplaceSpeed(float newSpeed) {
        int index = GameComponentsLookup.Speed;
        var component = (SpeedComponent)CreateComponent(index, typeof(SpeedComponent));
        component.speed = newSpeed;
        ReplaceComponent(index, component);
    }

    public void RemoveSpeed() {
        RemoveComponent(GameComponentsLookup.Speed);
    }

    static readonly SpriteComponent spriteComponent = new SpriteComponent();

    /// <summary>
    /// Presence alone is read; there is nothing to set on the instance.
    /// </summary>
    public bool isSprite {
        get { return HasComponent(GameComponentsLookup.Sprite); }
        set {
            if (value != isSprite) {
                int index = GameComponentsLookup.Sprite;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : spriteComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(GameComponentsLookup.Sprite);
                }
            }
        }
    }

    public SummonBaseComponent summonBase { get { return (SummonBaseComponent)GetComponent(GameComponentsLookup.SummonBase); } }
    public bool hasSummonBase { get { return HasComponent(GameComponentsLookup.SummonBase); } }

    /// <summary>
    /// BaseID names another entity by its EntityGenerator ID. Once that entity is removed,
    /// GetEntity returns null for it.
    /// </summary>
    public void AddSummonBase(int newBaseID) {
        int index = GameComponentsLookup.SummonBase;
        var component = (SummonBaseComponent)CreateComponent(index, typeof(SummonBaseComponent));
        component.BaseID = newBaseID;
        AddComponent(index, component);
    }

    public void ReplaceSummonBase(int newBaseID) {
        int index = GameComponentsLookup.SummonBase;
        var component = (SummonBaseComponent)CreateComponent(index, typeof(SummonBaseComponent));
        component.BaseID = newBaseID;
        ReplaceComponent(index, component);
    }

    public void RemoveSummonBase() {
        RemoveComponent(GameComponentsLookup.SummonBase);
    }

    public TargetIDComponent targetID { get { return (TargetIDComponent)GetComponent(GameComponentsLookup.TargetID); } }
    public bool hasTargetID { get { return HasComponent(GameComponentsLookup.TargetID); } }

    /// <summary>
    /// EntityGenerator starts its IDs at 1, so 0 never names an entity, and GetEntity(0) returns
    /// null. An ID whose entity was removed gives null as well.
    /// </summary>
    public void AddTargetID(int newID) {
        int index = GameComponentsLookup.TargetID;
        var component = (TargetIDComponent)CreateComponent(index, typeof(TargetIDComponent));
        component.ID = newID;
        AddComponent(index, component);
    }

    public void ReplaceTargetID(int newID) {
        int index = GameComponentsLookup.TargetID;
        var component = (TargetIDComponent)CreateComponent(index, typeof(TargetIDComponent));
        component.ID = newID;
        ReplaceComponent(index, component);
    }

    public void RemoveTargetID() {
        RemoveComponent(GameComponentsLookup.TargetID);
    }

    public UI_CharacterNameComponent uI_CharacterName { get { return (UI_CharacterNameComponent)GetComponent(GameComponentsLookup.UI_CharacterName); } }
    public bool hasUI_CharacterName { get { return HasComponent(GameComponentsLookup.UI_CharacterName); } }

    /// <summary>
    /// BaseID is the ID of the entity the name belongs to, and Name is stored as given, null
    /// included.
    /// </summary>
    public void AddUI_CharacterName(int newBaseID, string newName) {
        int index = GameComponentsLookup.UI_CharacterName;
        var component = (UI_CharacterNameComponent)CreateComponent(index, typeof(UI_CharacterNameComponent));
        component.BaseID = newBaseID;
        component.Name = newName;
        AddComponent(index, component);
    }

    public void ReplaceUI_CharacterName(int newBaseID, string newName) {
        int index = GameComponentsLookup.UI_CharacterName;
        var component = (UI_CharacterNameComponent)CreateComponent(index, typeof(UI_CharacterNameComponent));
        component.BaseID = newBaseID;
        component.Name = newName;
        ReplaceComponent(index, component);
    }

    public void RemoveUI_CharacterName() {
        RemoveComponent(GameComponentsLookup.UI_CharacterName);
    }

    public UI_CoolTimeBarComponent uI_CoolTimeBar { get { return (UI_CoolTimeBarComponent)GetComponent(GameComponentsLookup.UI_CoolTimeBar); } }
    public bool hasUI_CoolTimeBar { get { return HasComponent(GameComponentsLookup.UI_CoolTimeBar); } }

    /// <summary>
    /// Percent is an int, so any fraction is rounded or truncated before it gets here.
    /// </summary>
    public void AddUI_CoolTimeBar(int newBaseID, int newPercent) {
        int index = GameComponentsLookup.UI_CoolTimeBar;
        var component = (UI_CoolTimeBarComponent)CreateComponent(index, typeof(UI_CoolTimeBarComponent));
        component.BaseID = newBaseID;
        component.Percent = newPercent;
        AddComponent(index, component);
    }

    public void ReplaceUI_CoolTimeBar(int newBaseID, int newPercent) {
        int index = GameComponentsLookup.UI_CoolTimeBar;
        var component = (UI_CoolTimeBarComponent)CreateComponent(index, typeof(UI_CoolTimeBarComponent));
        component.BaseID = newBaseID;
        component.Percent = newPercent;
        ReplaceComponent(index, component);
    }

    public void RemoveUI_CoolTimeBar() {
        RemoveComponent(GameComponentsLookup.UI_CoolTimeBar);
    }

    public UI_DamageMetterComponent uI_DamageMetter { get { return (UI_DamageMetterComponent)GetComponent(GameComponentsLookup.UI_DamageMetter); } }
    public bool hasUI_DamageMetter { get { return HasComponent(GameComponentsLookup.UI_DamageMetter); } }

    /// <summary>
    /// Damage is an int and may be negative. For example, HealConvert(5, 7) returns -12, the sign
    /// these formulas give to a heal.
    /// </summary>
    public void AddUI_DamageMetter(int newDamage, double newLifeCount) {
        int index = GameComponentsLookup.UI_DamageMetter;
        var component = (UI_DamageMetterComponent)CreateComponent(index, typeof(UI_DamageMetterComponent));
        component.Damage = newDamage;
        component.lifeCount = newLifeCount;
        AddComponent(index, component);
    }

    public void ReplaceUI_DamageMetter(int newDamage, double newLifeCount) {
        int index = GameComponentsLookup.UI_DamageMetter;
        var component = (UI_DamageMetterComponent)CreateComponent(index, typeof(UI_DamageMetterComponent));
        component.Damage = newDamage;
        component.lifeCount = newLifeCount;
        ReplaceComponent(index, component);
    }

    public void RemoveUI_DamageMetter() {
        RemoveComponent(GameComponentsLookup.UI_DamageMetter);
    }

    public UI_DamageStateComponent uI_DamageState { get { return (UI_DamageStateComponent)GetComponent(GameComponentsLookup.UI_DamageState); } }
    public bool hasUI_DamageState { get { return HasComponent(GameComponentsLookup.UI_DamageState); } }

    /// <summary>
    /// Msg, Speed and lifeCount are all set each time. A pooled instance never shows an older
    /// message.
    /// </summary>
    public void AddUI_DamageState(string newMsg, double newSpeed, double newLifeCount) {
        int index = GameComponentsLookup.UI_DamageState;
        var component = (UI_DamageStateComponent)CreateComponent(index, typeof(UI_DamageStateComponent));
        component.Msg = newMsg;
        component.Speed = newSpeed;
        component.lifeCount = newLifeCount;
        AddComponent(index, component);
    }

    public void ReplaceUI_DamageState(string newMsg, double newSpeed, double newLifeCount) {
        int index = GameComponentsLookup.UI_DamageState;
        var component = (UI_DamageStateComponent)CreateComponent(index, typeof(UI_DamageStateComponent));
        component.Msg = newMsg;
        component.Speed = newSpeed;
        component.lifeCount = newLifeCount;
        ReplaceComponent(index, component);
    }

    public void RemoveUI_DamageState() {
        RemoveComponent(GameComponentsLookup.UI_DamageState);
    }

    public UI_DropItemComponent uI_DropItem { get { return (UI_DropItemComponent)GetComponent(GameComponentsLookup.UI_DropItem); } }
    public bool hasUI_DropItem { get { return HasComponent(GameComponentsLookup.UI_DropItem); } }

    /// <summary>
    /// BaseID, Name and lifeCount follow the field order. Name is not checked for null or empty
    /// here.
    /// </summary>
    public void AddUI_DropItem(int newBaseID, string newName, double newLifeCount) {
        int index = GameComponentsLookup.UI_DropItem;
        var component = (UI_DropItemComponent)CreateComponent(index, typeof(UI_DropItemComponent));
        component.BaseID = newBaseID;
        component.Name = newName;
        component.lifeCount = newLifeCount;
        AddComponent(index, component);
    }

    public void ReplaceUI_DropItem(int newBaseID, string newName, double newLifeCount) {
        int index = GameComponentsLookup.UI_DropItem;
        var component = (UI_DropItemComponent)CreateComponent(index, typeof(UI_DropItemComponent));
        component.BaseID = newBaseID;
        component.Name = newName;
        component.lifeCount = newLifeCount;
        ReplaceComponent(index, component);
    }

    public void RemoveUI_DropItem() {
        RemoveComponent(GameComponentsLookup.UI_DropItem);
    }

    public UI_HPBarComponent uI_HPBar { get { return (UI_HPBarComponent)GetComponent(GameComponentsLookup.UI_HPBar); } }
    public bool hasUI_HPBar { get { return HasComponent(GameComponentsLookup.UI_HPBar); } }

    /// <summary>
    /// Percent is an int. For MinHP 37.9 of MaxHP 50 the share is 75.8 percent, which becomes 75 if
    /// truncated or 76 if rounded.
    /// </summary>
    public void AddUI_HPBar(int newBaseID, int newPercent) {
        int index = GameComponentsLookup.UI_HPBar;
        var component = (UI_HPBarComponent)CreateComponent(index, typeof(UI_HPBarComponent));
        component.BaseID = newBaseID;
        component.Percent = newPercent;
        AddComponent(index, component);
    }

    public void ReplaceUI_HPBar(int newBaseID, int newPercent) {
        int index = GameComponentsLookup.UI_HPBar;
        var component = (UI_HPBarComponent)CreateComponent(index, typeof(UI_HPBarComponent));
        component.BaseID = newBaseID;
        component.Percent = newPercent;
        ReplaceComponent(index, component);
    }

    public void RemoveUI_HPBar() {
        RemoveComponent(GameComponentsLookup.UI_HPBar);
    }

    public UI_StageNotiComponent uI_StageNoti { get { return (UI_StageNotiComponent)GetComponent(GameComponentsLookup.UI_StageNoti); } }
    public bool hasUI_StageNoti { get { return HasComponent(GameComponentsLookup.UI_StageNoti); } }

    /// <summary>
    /// Both noti and lifeCount are replaced together; to change one, pass the other's current
    /// value.
    /// </summary>
    public void AddUI_StageNoti(string newNoti, double newLifeCount) {
        int index = GameComponentsLookup.UI_StageNoti;
        var component = (UI_StageNotiComponent)CreateComponent(index, typeof(UI_StageNotiComponent));
        component.noti = newNoti;
        component.lifeCount = newLifeCount;
        AddComponent(index, component);
    }

    public void ReplaceUI_StageNoti(string newNoti, double newLifeCount) {
        int index = GameComponentsLookup.UI_StageNoti;
        var component = (UI_StageNotiComponent)CreateComponent(index, typeof(UI_StageNotiComponent));
        component.noti = newNoti;
        component.lifeCount = newLifeCount;
        ReplaceComponent(index, component);
    }

    public void RemoveUI_StageNoti() {
        RemoveComponent(GameComponentsLookup.UI_StageNoti);
    }

    public UI_TostMessageComponent uI_TostMessage { get { return (UI_TostMessageComponent)GetComponent(GameComponentsLookup.UI_TostMessage); } }
    public bool hasUI_TostMessage { get { return HasComponent(GameComponentsLookup.UI_TostMessage); } }

    /// <summary>
    /// msg and lifeCount are set in the same order as the fields of UI_TostMessageComponent.
    /// </summary>
    public void AddUI_TostMessage(string newMsg, double newLifeCount) {
        int index = GameComponentsLookup.UI_TostMessage;
        var component = (UI_TostMessageComponent)CreateComponent(index, typeof(UI_TostMessageComponent));
        component.msg = newMsg;
        component.lifeCount = newLifeCount;
        AddComponent(index, component);
    }

    public void ReplaceUI_TostMessage(string newMsg, double newLifeCount) {
        int index = GameComponentsLookup.UI_TostMessage;
        var component = (UI_TostMessageComponent)CreateComponent(index, typeof(UI_TostMessageComponent));
        component.msg = newMsg;
        component.lifeCount = newLifeCount;
        ReplaceComponent(index, component);
    }

    public void RemoveUI_TostMessage() {
        RemoveComponent(GameComponentsLookup.UI_TostMessage);
    }

    public UseSkillIndexComponent useSkillIndex { get { return (UseSkillIndexComponent)GetComponent(GameComponentsLookup.UseSkillIndex); } }
    public bool hasUseSkillIndex { get { return HasComponent(GameComponentsLookup.UseSkillIndex); } }

    /// <summary>
    /// An int that picks a skill; nothing here checks it against the length of any skill list.
    /// </summary>
    public void AddUseSkillIndex(int newUseSkillIndex) {
        int index = GameComponentsLookup.UseSkillIndex;
        var component = (UseSkillIndexComponent)CreateComponent(index, typeof(UseSkillIndexComponent));
        component.UseSkillIndex = newUseSkillIndex;
        AddComponent(index, component);
    }

    public void ReplaceUseSkillIndex(int newUseSkillIndex) {
        int index = GameComponentsLookup.UseSkillIndex;
        var component = (UseSkillIndexComponent)CreateComponent(index, typeof(UseSkillIndexComponent));
        component.UseSkillIndex = newUseSkillIndex;
        ReplaceComponent(index, component);
    }

    public void RemoveUseSkillIndex() {
        RemoveComponent(GameComponentsLookup.UseSkillIndex);
    }

    /// <summary>
    /// CloneEntity skips View, so cloning never makes two entities share a GameObject, and Remove
    /// on a clone never pools or destroys its source's object.
    /// </summary>
    public ViewComponent view { get { return (ViewComponent)GetComponent(GameComponentsLookup.View); } }
    public bool hasView { get { return HasComponent(GameComponentsLookup.View); } }

    /// <summary>
    /// isPoolObject decides Remove's path: true pushes gameObject back to ObjectPool, false
    /// destroys it. The flag must match where the object came from.
    /// </summary>
    public void AddView(bool newIsPoolObject, UnityEngine.GameObject newGameObject) {
        int index = GameComponentsLookup.View;
        var component = (ViewComponent)CreateComponent(index, typeof(ViewComponent));
        component.isPoolObject = newIsPoolObject;
        component.gameObject = newGameObject;
        AddComponent(index, component);
    }

    /// <summary>
    /// The old ViewComponent goes to the pool, but its GameObject is neither pooled nor destroyed
    /// here. Only Remove disposes of a view, and only of the one the entity holds at that moment.
    /// </summary>
    public void ReplaceView(bool newIsPoolObject, UnityEngine.GameObject newGameObject) {
        int index = GameComponentsLookup.View;
        var component = (ViewComponent)CreateComponent(index, typeof(ViewComponent));
        component.isPoolObject = newIsPoolObject;
        component.gameObject = newGameObject;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// This also leaves the GameObject in place. After it, Remove skips the view step for this
    /// entity.
    /// </summary>
    public void RemoveView() {
        RemoveComponent(GameComponentsLookup.View);
    }

    public WeaponStatComponent weaponStat { get { return (WeaponStatComponent)GetComponent(GameComponentsLookup.WeaponStat); } }
    public bool hasWeaponStat { get { return HasComponent(GameComponentsLookup.WeaponStat); } }

    /// <summary>
    /// MaxAttackCooltime is an int here, while CharacterStatComponent's field of that name is a
    /// double. AttackCooltime is a double.
    /// </summary>
    public void AddWeaponStat(int newWeaponID, int newMaxAttackCooltime, double newAttackCooltime, int newAttackRange) {
        int index = GameComponentsLookup.WeaponStat;
        var component = (WeaponStatComponent)CreateComponent(index, typeof(WeaponStatComponent));
        component.WeaponID = newWeaponID;
        component.MaxAttackCooltime = newMaxAttackCooltime;
        component.AttackCooltime = newAttackCooltime;
        component.AttackRange = newAttackRange;
        AddComponent(index, component);
    }

    /// <summary>
    /// A weapon swap replaces all four values at once; none of the old cooltime carries over unless
    /// it is passed in.
    /// </summary>
    public void ReplaceWeaponStat(int newWeaponID, int newMaxAttackCooltime, double newAttackCooltime, int newAttackRange) {
        int index = GameComponentsLookup.WeaponStat;
        var component = (WeaponStatComponent)CreateComponent(index, typeof(WeaponStatComponent));
        component.WeaponID = newWeaponID;
        component.MaxAttackCooltime = newMaxAttackCooltime;
        component.AttackCooltime = newAttackCooltime;
        component.AttackRange = newAttackRange;
        ReplaceComponent(index, component);
    }

    public void RemoveWeaponStat() {
        RemoveComponent(GameComponentsLookup.WeaponStat);
    }

    /// <summary>
    /// The ID EntityGenerator gave this entity.
    /// </summary>
    public int GetID() {
        // Reading entityID throws for an entity without EntityID, such as a map tile.
        // Program.Screen calls this only for entities taken from EntityGenerator.entites, and each
        // of those got an ID.
        return entityID.ID;
    }

    /// <summary>
    /// Takes the entity out of EntityGenerator, returns a pooled view to the pool or destroys the
    /// view's GameObject, then destroys the entity. Entities without EntityID (map tiles) work too.
    /// </summary>
    public void Remove() {
        // Unregistering comes first because Destroy removes every component, and after it the ID
        // could no longer be read to find the dictionary key.
        if (hasEntityID) {
            EntityGenerator.entites.Remove(entityID.ID);
        }
        // The view step must come before Destroy as well. Destroy drops the View component, and
        // with it the only reference to the GameObject, which would then stay in the scene.
        if (hasView) {
            // Pooled objects are handed back to ObjectPool for reuse instead of being destroyed.
            if (view.isPoolObject) {
                Singleton<ObjectPool>.Instance.PushToPool(view.gameObject);
            } else {
                UnityEngine.Object.Destroy(view.gameObject);
            }
        }
        // Entitas' Destroy throws for an entity that is no longer enabled, so Remove must run only
        // once for each entity. After it, GetEntity returns null for this ID, because the
        // dictionary entry is gone.
        Destroy();
    }
}
