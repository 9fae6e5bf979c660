/*
 * Gathers the scene's trap components into typed pools by tag in Awake and spawns them in Start.
 * GameManager reuses three of these pools with SpawnAllTrap to respawn traps when the player
 * recovers. Seven pools are loaded, but Start spawns only six; the death-ball pool is loaded and
 * not spawned here. The Is* helpers classify an object by its tag string alone, using the same
 * tags that fill the pools.
 */
using System.Collections.Generic;
using UnityEngine;

/*______________________________________________________
КЛАСС : TrapsManager
Предупреждение: класс написан по паттерну singleton
_______________________________________________________*/
public class TrapsManager : MonoBehaviour
{
    public const int MIN_DISTANCE_TRAP_FROM_PLAYER = 10;
    public const int MIN_DISTANCE_TRAP_FROM_CENTER = 10;

    /*______________________________________________________
    Баф / Дебаф секция
    _______________________________________________________*/
    public List<TrapFirework> PoolGigantWorms = new List<TrapFirework>  ();

    public List<TrapGigantCrab> PoolGigantCrab = new List<TrapGigantCrab>();

    public List<TrapBuffRock> PoolBuffRocks = new List<TrapBuffRock>();

    public List<TrapDeathBall> PoolDeathBall = new List<TrapDeathBall>();

    public List<TrapDeceleration> PoolDeceleration = new List<TrapDeceleration>();

    public List<TrapDebuffDamage> PoolDebuffDamage = new List<TrapDebuffDamage>();

    public List<TrapMonsterHeal> PoolMonsterHeal = new List<TrapMonsterHeal>();

    /*______________________________________________________
    singleton ссылка
    _______________________________________________________*/
    public static TrapsManager Link { get; private set; }

    /*------------------------------------------------------
    METHOD : старт
    ------------------------------------------------------*/
    void Awake ()
    {
        //singleton ссылка
        Link = this;

        //Загружаем объекты мышей
        PoolGigantWorms = this.LoadPoolTrap<TrapFirework>("Trap_Worm");
        //Загружаем объекты жуков
        PoolGigantCrab = this.LoadPoolTrap<TrapGigantCrab>("Trap_GigantCrab");
        //Загружаем объекты баф ролей
        PoolBuffRocks = this.LoadPoolTrap<TrapBuffRock>("Trap_BuffRock");
        //Загружаем объекты BallDeath
        PoolDeathBall = this.LoadPoolTrap<TrapDeathBall>("Trap_DeathBall");
        //Загружаем объекты дебафа замедления
        PoolDeceleration = this.LoadPoolTrap<TrapDeceleration>("Trap_Deceleration");
        // debuff damage
        PoolDebuffDamage = this.LoadPoolTrap<TrapDebuffDamage>("Trap_DebuffDamage");
        // monsters' regen
        PoolMonsterHeal = this.LoadPoolTrap<TrapMonsterHeal>("Trap_MonsterHeal");
    }

    /*------------------------------------------------------
    METHOD : запускаем другие процессы
    ------------------------------------------------------*/
    void Start()
    {
        //Создаем ловушки в начале игры мышами
        this.SpawnAllTrap<TrapFirework>(PoolGigantWorms);

        //Создаем ловушки в начале игры жуками
        this.SpawnAllTrap<TrapGigantCrab>(PoolGigantCrab);

        //Создаем ловушки в начале игры бафами
        this.SpawnAllTrap<TrapBuffRock>(PoolBuffRocks);

        //Создаем баф замедления
        this.SpawnAllTrap<TrapDeceleration>(PoolDeceleration);

        //Создаем базу дебафа урона
        this.SpawnAllTrap<TrapDebuffDamage>(PoolDebuffDamage);

        //Создаем базу лечения мобов
        this.SpawnAllTrap<TrapMonsterHeal>(PoolMonsterHeal);
    }

    /*------------------------------------------------------
    METHOD : загружаем объекты ловушек - мыши/жуки/баф роли
    ------------------------------------------------------*/
    private List<T> LoadPoolTrap<T>(string trapTag)
    {
        // FindGameObjectsWithTag finds only active objects, so inactive traps are not pooled. With
        // no match the pool is empty.
        GameObject[] poolTrap = GameObject.FindGameObjectsWithTag(trapTag);

        return this.FillPoolTrapObject<T>(poolTrap);
    }

    /*------------------------------------------------------
    METHOD : заполняем пулл
    ------------------------------------------------------*/
    private List<T> FillPoolTrapObject<T> (GameObject[] sourcePool)
    {
        List<T> resultPool = new List<T>();
        foreach(GameObject obj in sourcePool)
        {
            // The list gets one entry per tagged object, in the order found. Each object must
            // carry a T component for its entry to be usable.
            T trap = obj.GetComponent<T>();
            resultPool.Add(trap);
        }
        return resultPool;
    }

    /*------------------------------------------------------
    METHOD : метод спавнит все ловушки/мышь/жуки/бафы 
    ------------------------------------------------------*/
    public void SpawnAllTrap<T>(List<T> poolTrap)
    {
        // Spawns in list order, and an empty pool does nothing. Recovery calls this again on the
        // same pools.
        foreach(T item in poolTrap)
        {
            // T is unconstrained, so every item must implement ITrap at runtime. A wrong type
            // fails here with InvalidCastException rather than at compile time.
            ITrap trap = (ITrap)item;
            trap.Spawn();
        }
    }

    /*------------------------------------------------------
    METHOD : метод проверяет бафы
    ------------------------------------------------------*/
    public bool IsBuffRock (GameObject obj)
    {
        // The result depends only on the tag string, not on membership in any pool.
        if (obj.tag == "Trap_BuffRock")
        {
            return true;
        }
        return false;
    }

    public bool IsMonsterHeal(GameObject obj)
    {
        // Matches the tag loaded into PoolMonsterHeal.
        if(obj.tag== "Trap_MonsterHeal")
        {
            return true;
        }
        return false;
    }

    public bool IsDebuffDamage (GameObject obj)
    {
        // Matches the tag loaded into PoolDebuffDamage.
        if (obj.tag == "Trap_DebuffDamage")
        {
            return true;
        }
        return false;
    }

    /*------------------------------------------------------
    METHOD : метод проверяет мышь
    ------------------------------------------------------*/
    public bool IsDeathTrap (GameObject obj)
    {
        // Matches the tag used to fill PoolGigantWorms, whose entries are TrapFirework components.
        if (obj.tag == "Trap_Worm")
        {
            return true;
        }
        return false;
    }
}
