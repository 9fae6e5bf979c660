/*
 * Assembles the whole playable world in code: the menu's persistent managers come first, then,
 * after a scene load, the interface, managers, player, enemy pool, food, traps, decorations and
 * walking food. Each piece is a new GameObject with its components and fields filled. Two
 * Engine.Awake calls split the build, so the menu objects are woken before the chosen mode is set,
 * and the game objects are woken once all of them exist. Small private helpers (Make, Add, Child,
 * Inactive, Text, Many) do the object creation. SteerPlayer is a separate per-frame driver that
 * writes the joystick the Player reads, steering towards food and away from worms.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using WalkingFood;
using Weapons;

/// <summary>
/// The engine's part: builds in code what the menu and game scenes hold (objects, tags, prefabs and
/// inspector values), in script execution order, with blank placeholders for art.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// Ten enemies are built. GameConstants.GameMode_CountBot asks for 9, 5 or 7 depending on the
    /// mode, so even the largest, Survive, fits in the pool.
    /// </summary>
    public const int ENEMY_POOL = 10;

    /// <summary>
    /// The menu's persistent objects, the mode chosen as the main menu does, then the game scene.
    /// </summary>
    public static void Build(GameMode.eGameMode mode)
    {
        Engine.Clear();
        Add<GameMode>("GameMode");
        WeaponsManager weapons = Add<WeaponsManager>("WeaponsManager");
        // Three weapon types, each given three empty meshes.
        foreach (WeaponsManager.eType type in new[] { WeaponsManager.eType.Gloves, WeaponsManager.eType.Gun, WeaponsManager.eType.Stick })
        {
            weapons.Guns.Add(new WeaponEntity { Type = type, Mesh = new[] { new Mesh(), new Mesh(), new Mesh() } });
        }
        Add<EnemyWeapons>("EnemyWeapons");
        // The menu objects are woken here, before GameMode.Link is used on the next line.
        Engine.Awake();
        GameMode.Link.SetGameMode(mode);

        Engine.LoadScene();
        BuildInterface();
        // GameModeManager is added after BuildInterface, which keeps GI_Menu ahead of it.
        Add<GameModeManager>("GameModeManager");
        AudioManager audio = Add<AudioManager>("AudioManager");
        // AudioManager.playEatSound plays EatSound through Source, so both fields are set here.
        audio.Source = audio.gameObject.AddComponent<AudioSource>();
        audio.EatSound = new AudioClip();
        EffectsManager effects = Add<EffectsManager>("EffectsManager");
        // Effect pools start inactive: three each for eating, death and monster damage, and one
        // for grenades. Monster asks for the Death and MonsterDamage kinds.
        effects.EatFood = Many(3, i => Inactive("EatEffect").AddComponent<ParticleSystem>());
        effects.Death = Many(3, i => Inactive("DeathEffect"));
        effects.MonsterDamage = Many(3, i => Inactive("DamageEffect"));
        effects.GrenadeExplosion = Many(1, i => Inactive("GrenadeEffect"));
        // Three maps, named Map0 to Map2 from Many's index.
        Add<MapManager>("MapManager").GameMap = Many(3, i => new GameObject("Map" + i)).ToArray();

        MakeMonster<Player>("Player", "Player");
        for (int i = 0; i < ENEMY_POOL; i++)
        {
            // Enemy.Awake fetches FindObjectsInArea and registers itself with it, so this
            // component must be on the object before the enemy wakes. The Enemy tag is what
            // Program counts bots by.
            MakeMonster<Enemy>("Enemy" + i, "Enemy").gameObject.AddComponent<FindObjectsInArea>();
        }
        Add<EnemyManager>("EnemyManager");
        BuildFood();
        BuildTraps();
        Add<DeathBallManager>("DeathBallManager");
        BuildDecorations();
        BuildWalkingFood();
        Add<PlayerQuest>("PlayerQuest");
        // A 2x1x2 trigger box at x 20, well inside the field radius of 40.
        Make("QuestPlatform", "QuestPlatform", new Vector3(2, 1, 2)).AddComponent<QuestPlatform>().transform.position = new Vector3(20, 0, 0);
        Add<GameManager>("GameManager");
        // Wakes the game-scene objects made since the first call.
        Engine.Awake();
    }

    /// <summary>
    /// Fills the fields GI_Menu reads. Its panels start inactive until GI_Menu shows them,
    /// DeathText receives the damage reason, and Joystick is the component that Player reads and
    /// SteerPlayer writes.
    /// </summary>
    private static void BuildInterface()
    {
        GI_Menu menu = Add<GI_Menu>("GI_Menu");
        menu.EndGame = new GI_Menu.Panel { Object = Inactive("EndGame"), Text = Text("EndGameText") };
        menu.ScavengerRecoverMenu = new GI_Menu.Panel { Object = Inactive("ScavengerRecover"), Text = Text("RecoverText") };
        menu.UI = new GI_Menu.cUI
        {
            EndGamePanel = new GI_Menu.cEndGamePanel
            {
                txtDeathText = Text("DeathText"),
                objRecoverButton = new GameObject("RecoverButton"),
                objDoubleDNAButton = new GameObject("DoubleDNAButton"),
                objSaveDNAButton = new GameObject("SaveDNAButton")
            },
            Joystick = Add<Joystick>("Joystick"),
            txtRoundDNA = Text("RoundDNA"),
            txtTimer = Text("Timer"),
            txtEndRoundGotDNA = Text("EndRoundGotDNA")
        };
    }

    /// <summary>
    /// Builds a monster with a 1.5x2x1.5 collider, an Animator for its animation controller, and a
    /// status bar. The nickname TextMesh sits on the bar itself, while the icon and health fill sit
    /// on child objects. StatusBar is assigned here because Monster.Awake calls
    /// StatusBar.StartLoad.
    /// </summary>
    private static T MakeMonster<T>(string name, string tag) where T : Monster, new()
    {
        GameObject obj = Make(name, tag, new Vector3(1.5f, 2, 1.5f));
        obj.AddComponent<Animator>();
        GameObject bar = Child("StatusBar", obj);
        StatusBar3D statusBar = bar.AddComponent<StatusBar3D>();
        statusBar.Icon = Child("Icon", bar).AddComponent<SpriteRenderer>();
        statusBar.NickName = bar.AddComponent<TextMesh>();
        statusBar.HealthBarFill = Child("HealthBar", bar).AddComponent<FillSpriteRenderer>();
        T monster = obj.AddComponent<T>();
        monster.StatusBar = statusBar;
        return monster;
    }

    /// <summary>
    /// The Food prefab gives 1 DNA and 1 HP, and each of the three mesh prefabs gets an empty mesh.
    /// poolFood holds 20 MonsterRemains foods, the list SteerPlayer searches.
    /// </summary>
    private static void BuildFood()
    {
        FoodManager food = Add<FoodManager>("FoodManager");
        food.FoodPrefab = FoodPrefab("Food", 1, 1);
        food.poolMeshStandartFood = Many(3, i => Engine.Prefab(new GameObject("FoodMesh" + i)).AddComponent<MeshFilter>()).ToArray();
        foreach (MeshFilter filter in food.poolMeshStandartFood)
        {
            filter.sharedMesh = new Mesh();
        }
        Make("FoodContainer", "FoodContainer");
        Make("CemeteryFoodContainer", "CemeteryFoodContainer");
        food.poolFood = Many(20, i =>
        {
            Food remains = Make("MonsterRemains", "Untagged", new Vector3(1, 1, 1)).AddComponent<Food>();
            remains.FoodType = FoodManager.fType.MonsterRemains;
            remains.gameObject.AddComponent<MoveObjectOnArc>().curve = Arc();
            return remains;
        });
    }

    /// <summary>
    /// Builds a food object with a unit collider, a mesh filter, arc motion and the given DNA and
    /// HP, then returns what Engine.Prefab makes of it. Callers add their own components to the
    /// returned object.
    /// </summary>
    private static GameObject FoodPrefab(string name, int dna, int hp)
    {
        GameObject obj = Make(name, "Untagged", new Vector3(1, 1, 1));
        obj.AddComponent<MeshFilter>();
        obj.AddComponent<MoveObjectOnArc>().curve = Arc();
        Food food = obj.AddComponent<Food>();
        food.AddsDNA = dna;
        food.AddsHP = hp;
        return Engine.Prefab(obj);
    }

    /// <summary>
    /// The value is 0 at time 0, peaks at 2 at time 0.55 and returns to 0 at time 1.15.
    /// </summary>
    private static AnimationCurve Arc()
    {
        return new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.55f, 2f), new Keyframe(1.15f, 0));
    }

    private static void BuildTraps()
    {
        // Three worms. Monster.OnTriggerEnter sets the Eat trigger on a worm's Animator, and the
        // AnimatorWorm behaviour on that state reports back to TrapFirework. SteerPlayer finds
        // worms by the Trap_Worm tag.
        for (int i = 0; i < 3; i++)
        {
            GameObject worm = Make("Worm", "Trap_Worm", new Vector3(3, 2, 3));
            worm.AddComponent<TrapFirework>();
            worm.AddComponent<Animator>().AddBehaviour("Eat", new AnimatorWorm());
        }
        // Count and square size per kind; for example, two cemeteries 12 wide and four death balls
        // 3 wide.
        Traps<TrapGigantCrab>("Trap_GigantCrab", 2, 2);
        Traps<TrapBuffRock>("Trap_BuffRock", 2, 2);
        Traps<TrapDeathBall>("Trap_DeathBall", 4, 3);
        Traps<TrapDeceleration>("Trap_Deceleration", 2, 4);
        Traps<TrapDebuffDamage>("Trap_DebuffDamage", 2, 12);
        Traps<TrapMonsterHeal>("Trap_MonsterHeal", 2, 4);
        // TrapsManager is added only after every trap object exists.
        Add<TrapsManager>("TrapsManager");
    }

    /// <summary>
    /// Each trap's name equals its tag, and its collider measures size by 2 by size.
    /// </summary>
    private static void Traps<T>(string tag, int count, float size) where T : MonoBehaviour, new()
    {
        for (int i = 0; i < count; i++)
        {
            Make(tag, tag, new Vector3(size, 2, size)).AddComponent<T>();
        }
    }

    /// <summary>
    /// Two prefabs of each kind: grass with no collider, stones tagged Obstacle at 2x2x2, and
    /// barrels tagged Physics at 1x1x1.
    /// </summary>
    private static void BuildDecorations()
    {
        Decorations decorations = Add<Decorations>("Decorations");
        decorations.MeshNoCollision = Many(2, i => Engine.Prefab(new GameObject("Grass"))).ToArray();
        decorations.MeshObstacle = Many(2, i => Engine.Prefab(Make("Stone", "Obstacle", new Vector3(2, 2, 2)))).ToArray();
        decorations.MeshPhysics = Many(2, i => Engine.Prefab(Make("Barrel", "Physics", new Vector3(1, 1, 1)))).ToArray();
    }

    /// <summary>
    /// Runners give 3 DNA and 3 HP with 6 in play; beetles give 2 and 2 with 8 in play. Each
    /// Container string matches the name and tag of an object made at the end of this method.
    /// </summary>
    private static void BuildWalkingFood()
    {
        WalkingFoodManager walking = Add<WalkingFoodManager>("WalkingFoodManager");
        GameObject runner = FoodPrefab("Runner", 3, 3);
        runner.AddComponent<Runner>();
        GameObject beetle = FoodPrefab("Beetle", 2, 2);
        beetle.AddComponent<Beetle>();
        walking.FoodType.Add(new WalkingFoodManager.cFoodType { Container = "RunnersContainer", Object = runner, Count = 6 });
        walking.FoodType.Add(new WalkingFoodManager.cFoodType { Container = "BeetlesContainer", Object = beetle, Count = 8 });
        Make("RunnersContainer", "RunnersContainer");
        Make("BeetlesContainer", "BeetlesContainer");
    }

    /// <summary>
    /// The player's finger: holds the joystick towards the nearest food, and away from the worms
    /// close by, while the round is played.
    /// </summary>
    public static void SteerPlayer()
    {
        Player player = GameManager.Link.player;
        // Takes the nearest active entry of poolFood by straight-line distance, or null when none
        // is active.
        Food nearest = FoodManager.Link.poolFood
            .Where(f => f.gameObject.activeSelf)
            .OrderBy(f => Vector3.Distance(f.GetPosition(), player.transform.position))
            .FirstOrDefault();
        // Without food, or outside the Game status, the joystick keeps whatever it was last set
        // to.
        if (nearest == null || GameManager.Link.GetGameStatus() != GameManager.eGameStatus.Game)
        {
            return;
        }
        // Starts from a unit vector towards the food. Each worm then adds a horizontal push away
        // from itself, weighted by 6 minus its distance, so worms 6 or more away add nothing. For
        // example, with food along +x and a worm 2 ahead on +x, (1,0,0) plus (-1,0,0) times 4
        // gives (-3,0,0), and the player turns back.
        Vector3 way = (nearest.GetPosition() - player.transform.position).normalized;
        foreach (GameObject worm in GameObject.FindGameObjectsWithTag("Trap_Worm"))
        {
            Vector3 away = player.transform.position - worm.transform.position;
            away.y = 0;
            way = way + away.normalized * System.Math.Max(0, 6 - away.magnitude);
        }
        // Only x and z reach the joystick, as Horizontal and Vertical.
        way = way.normalized;
        GI_Menu.Link.UI.Joystick.Horizontal = way.x;
        GI_Menu.Link.UI.Joystick.Vertical = way.z;
    }

    /// <summary>
    /// A collider is added only when colliderSize.x is positive, so the default zero vector leaves
    /// the object without one.
    /// </summary>
    private static GameObject Make(string name, string tag = "Untagged", Vector3 colliderSize = default(Vector3))
    {
        GameObject obj = new GameObject(name) { tag = tag };
        if (colliderSize.x > 0)
        {
            obj.AddComponent<Collider>().size = colliderSize;
        }
        return obj;
    }

    private static T Add<T>(string name) where T : MonoBehaviour, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    private static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    /// <summary>
    /// The object is made and then deactivated; GI_Menu.Panel.Show turns such objects back on.
    /// </summary>
    private static GameObject Inactive(string name)
    {
        GameObject obj = new GameObject(name);
        obj.SetActive(false);
        return obj;
    }

    private static Text Text(string name)
    {
        return new GameObject(name).AddComponent<Text>();
    }

    /// <summary>
    /// ToList runs make at once, for indices 0 to count-1 in order, so the objects exist on return.
    /// For example, count 3 calls make(0), make(1) and make(2).
    /// </summary>
    private static List<T> Many<T>(int count, System.Func<int, T> make)
    {
        return Enumerable.Range(0, count).Select(make).ToList();
    }
}
