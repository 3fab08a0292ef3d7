/*
 * Builds the Entitas matchers that select GameEntity instances by component. Four static helpers
 * forward to Matcher<GameEntity>.AllOf and AnyOf to compose conditions, and each of the 52
 * properties yields a matcher for a single GameComponentsLookup index. Each property builds its
 * matcher on first read, copies GameComponentsLookup.componentNames onto it and stores it in a
 * private static field, so later reads get the same object. GameContext.controlEntity reads
 * Control this way. Because the fields are static, one cache serves every context in the process.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

public sealed class GameMatcher {

    /// <summary>
    /// Matches entities that own every listed component index. For example,
    /// AllOf(GameComponentsLookup.Position, GameComponentsLookup.Speed) leaves out an entity that
    /// has Position but no Speed. The result carries no componentNames, unlike the cached
    /// properties below.
    /// </summary>
    public static Entitas.IAllOfMatcher<GameEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<GameEntity>.AllOf(indices);
    }

    /// <summary>
    /// Merges the indices of the given matchers into one all-of condition. Callers can write
    /// AllOf(GameMatcher.Position, GameMatcher.Speed) with the cached properties instead of raw
    /// index numbers.
    /// </summary>
    public static Entitas.IAllOfMatcher<GameEntity> AllOf(params Entitas.IMatcher<GameEntity>[] matchers) {
        return Entitas.Matcher<GameEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Matches an entity that holds at least one of the listed indices. An entity with none of them
    /// stays out of any group built from this matcher.
    /// </summary>
    public static Entitas.IAnyOfMatcher<GameEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<GameEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Any-of form built from existing matchers. AnyOf(GameMatcher.SkillOption_Slow,
    /// GameMatcher.SkillOption_Stun) matches an entity that carries only Stun.
    /// </summary>
    public static Entitas.IAnyOfMatcher<GameEntity> AnyOf(params Entitas.IMatcher<GameEntity>[] matchers) {
        return Entitas.Matcher<GameEntity>.AnyOf(matchers);
    }

    /// <summary>
    /// Null until AddMove is first read; after that it holds the one matcher that every later read
    /// returns.
    /// </summary>
    static Entitas.IMatcher<GameEntity> _matcherAddMove;

    /// <summary>
    /// On the first read the field is null, so an all-of matcher over the single AddMove index is
    /// built, named and stored. On the second read the null check fails and the stored instance
    /// comes back without a new allocation.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> AddMove {
        get {
            if (_matcherAddMove == null) {
                // The cast to the concrete Matcher<GameEntity> is needed because componentNames is
                // set on the class and is not reachable through the interface type that AllOf
                // returns.
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.AddMove);
                // With the names attached, the matcher's text output lists component names instead
                // of bare index numbers, which helps when inspecting groups while debugging.
                matcher.componentNames = GameComponentsLookup.componentNames;
                // The field is assigned only after the names are set, so a read that finds it
                // non-null gets a matcher with names already attached.
                _matcherAddMove = matcher;
            }

            return _matcherAddMove;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAggros;

    /// <summary>
    /// Follows the same lazy pattern, keyed by GameComponentsLookup.Aggros. The index comes from
    /// the lookup table, so reordering components there changes what this selects without any edit
    /// here.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Aggros {
        get {
            if (_matcherAggros == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Aggros);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAggros = matcher;
            }

            return _matcherAggros;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAIBattle;

    /// <summary>
    /// Selects entities that own the AIBattle component. The matcher has one index and no any-of or
    /// none-of part, so extra components on an entity never remove it from the match.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> AIBattle {
        get {
            if (_matcherAIBattle == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.AIBattle);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAIBattle = matcher;
            }

            return _matcherAIBattle;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAIMove;

    /// <summary>
    /// Returns the cached AIMove matcher. Passing it to the context's GetGroup yields the group of
    /// entities that currently carry AIMove.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> AIMove {
        get {
            if (_matcherAIMove == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.AIMove);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAIMove = matcher;
            }

            return _matcherAIMove;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAsyncPosition;

    /// <summary>
    /// Built from GameComponentsLookup.AsyncPosition alone, so it is independent of the Position
    /// matcher. An entity with only Position does not match here.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> AsyncPosition {
        get {
            if (_matcherAsyncPosition == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.AsyncPosition);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAsyncPosition = matcher;
            }

            return _matcherAsyncPosition;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAttack;

    /// <summary>
    /// Lazily creates the Attack matcher. The null check in this getter is what keeps a new matcher
    /// from being allocated on each read.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Attack {
        get {
            if (_matcherAttack == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Attack);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAttack = matcher;
            }

            return _matcherAttack;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCharacterStat;

    /// <summary>
    /// Single-component condition on CharacterStat. Combine it with other properties through
    /// AllOf(params IMatcher[]) when a system needs entities that have several components at once.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> CharacterStat {
        get {
            if (_matcherCharacterStat == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.CharacterStat);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCharacterStat = matcher;
            }

            return _matcherCharacterStat;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCharacterType;

    /// <summary>
    /// Caches the CharacterType matcher in _matcherCharacterType. Reading the property from several
    /// systems shares one instance instead of building one per caller.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> CharacterType {
        get {
            if (_matcherCharacterType == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.CharacterType);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCharacterType = matcher;
            }

            return _matcherCharacterType;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherChildPositionSync;

    /// <summary>
    /// Matches entities carrying ChildPositionSync by its lookup index. The componentNames array it
    /// receives is the same one every other property here uses.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ChildPositionSync {
        get {
            if (_matcherChildPositionSync == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.ChildPositionSync);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherChildPositionSync = matcher;
            }

            return _matcherChildPositionSync;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherControl;

    /// <summary>
    /// GameContext.controlEntity and isControl query the group built from this matcher and apply
    /// GetSingleEntity to it. The set matched here is therefore exactly what those members count,
    /// and at most one entity is expected.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Control {
        get {
            if (_matcherControl == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Control);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherControl = matcher;
            }

            return _matcherControl;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCoroutine;

    /// <summary>
    /// Lazy matcher for the Coroutine index. The first caller pays for building it, and every later
    /// caller reuses the stored object.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Coroutine {
        get {
            if (_matcherCoroutine == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Coroutine);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCoroutine = matcher;
            }

            return _matcherCoroutine;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherDieCharacter;

    /// <summary>
    /// Selects entities holding DieCharacter. Pair it with AllOf and another property to narrow the
    /// match, for example to entities that also have a View.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> DieCharacter {
        get {
            if (_matcherDieCharacter == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.DieCharacter);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherDieCharacter = matcher;
            }

            return _matcherDieCharacter;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherDirection;

    /// <summary>
    /// Matcher over the Direction index alone. It says nothing about Position or Speed, so an
    /// entity can match with Direction set and nothing else.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Direction {
        get {
            if (_matcherDirection == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Direction);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherDirection = matcher;
            }

            return _matcherDirection;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherDropInfo;

    /// <summary>
    /// Caches the DropInfo matcher. Its componentNames reference points at the shared lookup array
    /// rather than a private copy built here.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> DropInfo {
        get {
            if (_matcherDropInfo == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.DropInfo);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherDropInfo = matcher;
            }

            return _matcherDropInfo;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherEntityID;

    /// <summary>
    /// Single-index matcher for EntityID. As with the others, the returned object is shared, so
    /// callers should treat it as read-only.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> EntityID {
        get {
            if (_matcherEntityID == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.EntityID);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherEntityID = matcher;
            }

            return _matcherEntityID;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherFixedTargetMove;

    /// <summary>
    /// Builds the FixedTargetMove matcher on demand from GameComponentsLookup.FixedTargetMove and
    /// keeps it in the static field above.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> FixedTargetMove {
        get {
            if (_matcherFixedTargetMove == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.FixedTargetMove);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherFixedTargetMove = matcher;
            }

            return _matcherFixedTargetMove;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherGameObject;

    /// <summary>
    /// Matcher for the GameObject component index. Inside GameMatcher, the bare name GameObject
    /// refers to this property.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> GameObject {
        get {
            if (_matcherGameObject == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.GameObject);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherGameObject = matcher;
            }

            return _matcherGameObject;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherHitCharacter;

    /// <summary>
    /// Selects entities with HitCharacter. The cached instance lets repeated group lookups in a
    /// frame skip matcher construction.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> HitCharacter {
        get {
            if (_matcherHitCharacter == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.HitCharacter);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherHitCharacter = matcher;
            }

            return _matcherHitCharacter;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherMonsterZenDelay;

    /// <summary>
    /// Single-component matcher for MonsterZenDelay, created lazily on first access and shared
    /// afterwards.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> MonsterZenDelay {
        get {
            if (_matcherMonsterZenDelay == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.MonsterZenDelay);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherMonsterZenDelay = matcher;
            }

            return _matcherMonsterZenDelay;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherObject;

    /// <summary>
    /// Inside GameMatcher the name Object resolves to this property. Code added to this class that
    /// means the System.Object type must use the object keyword or qualify the name.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Object {
        get {
            if (_matcherObject == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Object);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherObject = matcher;
            }

            return _matcherObject;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherOrderLayer;

    /// <summary>
    /// Matches the OrderLayer index. Like every property here, it tests presence only, not the
    /// component's stored values.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> OrderLayer {
        get {
            if (_matcherOrderLayer == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.OrderLayer);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherOrderLayer = matcher;
            }

            return _matcherOrderLayer;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPosition;

    /// <summary>
    /// Position matcher. It is separate from AsyncPosition and ChildPositionSync; each tests only
    /// its own index.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Position {
        get {
            if (_matcherPosition == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Position);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPosition = matcher;
            }

            return _matcherPosition;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherReserveDestroy;

    /// <summary>
    /// Selects entities that carry ReserveDestroy. An entity that gains this component joins groups
    /// built from it, and one that loses it leaves them.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ReserveDestroy {
        get {
            if (_matcherReserveDestroy == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.ReserveDestroy);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherReserveDestroy = matcher;
            }

            return _matcherReserveDestroy;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherResource;

    /// <summary>
    /// Lazily built matcher for the Resource index, reused on every later read.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Resource {
        get {
            if (_matcherResource == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Resource);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherResource = matcher;
            }

            return _matcherResource;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSkill;

    /// <summary>
    /// Matches Skill only. An entity with SkillList but without Skill does not match, since each
    /// property tests exactly one index.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Skill {
        get {
            if (_matcherSkill == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Skill);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSkill = matcher;
            }

            return _matcherSkill;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSkillList;

    /// <summary>
    /// Matcher for SkillList. Use AllOf(GameMatcher.Skill, GameMatcher.SkillList) when both must be
    /// present.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> SkillList {
        get {
            if (_matcherSkillList == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.SkillList);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSkillList = matcher;
            }

            return _matcherSkillList;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSkillOption_Accel;

    /// <summary>
    /// First of the SkillOption matchers. Each one is an independent single-index condition, so an
    /// entity with several options matches several of them.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> SkillOption_Accel {
        get {
            if (_matcherSkillOption_Accel == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.SkillOption_Accel);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSkillOption_Accel = matcher;
            }

            return _matcherSkillOption_Accel;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSkillOption_BloodSucking;

    /// <summary>
    /// Cached matcher for SkillOption_BloodSucking, built from its lookup index the first time it
    /// is read.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> SkillOption_BloodSucking {
        get {
            if (_matcherSkillOption_BloodSucking == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.SkillOption_BloodSucking);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSkillOption_BloodSucking = matcher;
            }

            return _matcherSkillOption_BloodSucking;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSkillOption_Breed;

    /// <summary>
    /// Selects entities that carry SkillOption_Breed. To catch any option out of a set, pass
    /// several of these properties to AnyOf instead.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> SkillOption_Breed {
        get {
            if (_matcherSkillOption_Breed == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.SkillOption_Breed);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSkillOption_Breed = matcher;
            }

            return _matcherSkillOption_Breed;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSkillOption_Circle;

    /// <summary>
    /// Lazy matcher for SkillOption_Circle, named with the shared componentNames so its text output
    /// reads as the component name.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> SkillOption_Circle {
        get {
            if (_matcherSkillOption_Circle == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.SkillOption_Circle);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSkillOption_Circle = matcher;
            }

            return _matcherSkillOption_Circle;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSkillOption_Follow;

    /// <summary>
    /// Matcher for SkillOption_Follow. It does not require TargetID or any other component
    /// alongside it.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> SkillOption_Follow {
        get {
            if (_matcherSkillOption_Follow == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.SkillOption_Follow);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSkillOption_Follow = matcher;
            }

            return _matcherSkillOption_Follow;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSkillOption_Fracture;

    /// <summary>
    /// SkillOption_Fracture matcher, created once and returned from the static field on every later
    /// read.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> SkillOption_Fracture {
        get {
            if (_matcherSkillOption_Fracture == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.SkillOption_Fracture);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSkillOption_Fracture = matcher;
            }

            return _matcherSkillOption_Fracture;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSkillOption_Multiple;

    /// <summary>
    /// Single-index matcher for SkillOption_Multiple, following the same build, name and cache
    /// steps as the rest.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> SkillOption_Multiple {
        get {
            if (_matcherSkillOption_Multiple == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.SkillOption_Multiple);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSkillOption_Multiple = matcher;
            }

            return _matcherSkillOption_Multiple;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSkillOption_Oblivion;

    /// <summary>
    /// Selects entities with SkillOption_Oblivion. Because the cache is static, every context that
    /// reads it shares the instance.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> SkillOption_Oblivion {
        get {
            if (_matcherSkillOption_Oblivion == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.SkillOption_Oblivion);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSkillOption_Oblivion = matcher;
            }

            return _matcherSkillOption_Oblivion;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSkillOption_SizeUp;

    /// <summary>
    /// Cached matcher for SkillOption_SizeUp over one component index.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> SkillOption_SizeUp {
        get {
            if (_matcherSkillOption_SizeUp == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.SkillOption_SizeUp);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSkillOption_SizeUp = matcher;
            }

            return _matcherSkillOption_SizeUp;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSkillOption_Slow;

    /// <summary>
    /// SkillOption_Slow matcher. AnyOf(SkillOption_Slow, SkillOption_Stun) matches an entity that
    /// has either one.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> SkillOption_Slow {
        get {
            if (_matcherSkillOption_Slow == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.SkillOption_Slow);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSkillOption_Slow = matcher;
            }

            return _matcherSkillOption_Slow;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSkillOption_Stun;

    /// <summary>
    /// Last of the SkillOption matchers. It is built lazily from
    /// GameComponentsLookup.SkillOption_Stun.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> SkillOption_Stun {
        get {
            if (_matcherSkillOption_Stun == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.SkillOption_Stun);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSkillOption_Stun = matcher;
            }

            return _matcherSkillOption_Stun;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSpeed;

    /// <summary>
    /// Matches the Speed index. Combine it with Position through AllOf to select entities that have
    /// both components.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Speed {
        get {
            if (_matcherSpeed == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Speed);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSpeed = matcher;
            }

            return _matcherSpeed;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSprite;

    /// <summary>
    /// Lazy matcher for Sprite. Entities lacking the component stay out of any group built from it.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Sprite {
        get {
            if (_matcherSprite == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Sprite);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSprite = matcher;
            }

            return _matcherSprite;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSummonBase;

    /// <summary>
    /// Selects entities that carry SummonBase, built once from the lookup index and then reused.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> SummonBase {
        get {
            if (_matcherSummonBase == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.SummonBase);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSummonBase = matcher;
            }

            return _matcherSummonBase;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherTargetID;

    /// <summary>
    /// Matcher for TargetID. It only checks that the component is present, not which target the
    /// component refers to.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> TargetID {
        get {
            if (_matcherTargetID == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.TargetID);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherTargetID = matcher;
            }

            return _matcherTargetID;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherUI_CharacterName;

    /// <summary>
    /// First of the UI_ matchers. Each one is an ordinary single-component condition in the same
    /// context as the gameplay components.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> UI_CharacterName {
        get {
            if (_matcherUI_CharacterName == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.UI_CharacterName);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherUI_CharacterName = matcher;
            }

            return _matcherUI_CharacterName;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherUI_CoolTimeBar;

    /// <summary>
    /// Cached matcher for UI_CoolTimeBar, built on first read.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> UI_CoolTimeBar {
        get {
            if (_matcherUI_CoolTimeBar == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.UI_CoolTimeBar);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherUI_CoolTimeBar = matcher;
            }

            return _matcherUI_CoolTimeBar;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherUI_DamageMetter;

    /// <summary>
    /// Matcher for UI_DamageMetter, using the property name exactly as the lookup defines it.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> UI_DamageMetter {
        get {
            if (_matcherUI_DamageMetter == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.UI_DamageMetter);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherUI_DamageMetter = matcher;
            }

            return _matcherUI_DamageMetter;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherUI_DamageState;

    /// <summary>
    /// Selects entities carrying UI_DamageState; it is independent of UI_DamageMetter above.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> UI_DamageState {
        get {
            if (_matcherUI_DamageState == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.UI_DamageState);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherUI_DamageState = matcher;
            }

            return _matcherUI_DamageState;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherUI_DropItem;

    /// <summary>
    /// Lazy single-index matcher for UI_DropItem. It does not involve the DropInfo matcher.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> UI_DropItem {
        get {
            if (_matcherUI_DropItem == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.UI_DropItem);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherUI_DropItem = matcher;
            }

            return _matcherUI_DropItem;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherUI_HPBar;

    /// <summary>
    /// Matcher for UI_HPBar, cached in _matcherUI_HPBar after the first read.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> UI_HPBar {
        get {
            if (_matcherUI_HPBar == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.UI_HPBar);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherUI_HPBar = matcher;
            }

            return _matcherUI_HPBar;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherUI_StageNoti;

    /// <summary>
    /// Selects entities with UI_StageNoti, built from its lookup index and then reused.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> UI_StageNoti {
        get {
            if (_matcherUI_StageNoti == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.UI_StageNoti);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherUI_StageNoti = matcher;
            }

            return _matcherUI_StageNoti;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherUI_TostMessage;

    /// <summary>
    /// Matcher for UI_TostMessage, using the name as the lookup defines it.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> UI_TostMessage {
        get {
            if (_matcherUI_TostMessage == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.UI_TostMessage);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherUI_TostMessage = matcher;
            }

            return _matcherUI_TostMessage;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherUseSkillIndex;

    /// <summary>
    /// Cached UseSkillIndex matcher. It tests only for the component, not the index value stored in
    /// it.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> UseSkillIndex {
        get {
            if (_matcherUseSkillIndex == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.UseSkillIndex);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherUseSkillIndex = matcher;
            }

            return _matcherUseSkillIndex;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherView;

    /// <summary>
    /// Matcher for the View index. Pair it with other properties through AllOf when a system needs
    /// entities that have both a view and gameplay data.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> View {
        get {
            if (_matcherView == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.View);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherView = matcher;
            }

            return _matcherView;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherWeaponStat;

    /// <summary>
    /// Last property in the class, the WeaponStat matcher. It follows the same build-on-first-read,
    /// name and cache steps as every property above.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> WeaponStat {
        get {
            if (_matcherWeaponStat == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.WeaponStat);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherWeaponStat = matcher;
            }

            return _matcherWeaponStat;
        }
    }
}
