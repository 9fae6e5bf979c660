/*
 * Singleton that builds and serves the food pools. Start reads the standard and per-cemetery
 * amounts from remote settings and instantiates that many food objects into tagged containers. It
 * then creates the three pool lists, spawns every standard food and hides the monster remains. The
 * Get methods fill each typed list lazily from poolFood and reuse it once it holds anything. The
 * Spawn methods take inactive entries from those lists to place cemetery food or monster remains.
 */
using System.Collections.Generic;
using UnityEngine;

public class FoodManager : MonoBehaviour {

    public enum fType { Standart, MonsterRemains, Cemetery }
    public List<Food> poolFood;
    public MeshFilter[] poolMeshStandartFood;
    public GameObject FoodPrefab;

    [System.NonSerialized]
    internal List<GameObject> PoolStandartFood;
    [System.NonSerialized]
    internal List<GameObject> PoolMonsterRemains;
    [System.NonSerialized]
    internal List<GameObject> PoolCemeteryFood;

    private int _countFood = 250;
    private int _countCemeteryFood = 10;

    public static FoodManager Link { get; private set; }

    void Awake()
    {
        Link = this;
    }

    void Start()
    {
        // These reads always replace the field defaults. When the keys are missing they fall back
        // to 90 and 10, not 250 and 10.
        _countFood = RemoteSettings.GetInt("AmountOfFood", 90);
        _countCemeteryFood = RemoteSettings.GetInt("AmountOfCemeteryFoodOnOneCem", 10);
        //предварительно заполняем пул элементами еды

        if (poolFood == null)
        {
            poolFood = new List<Food>();
        }

        CreateFood();
        CreateCemeteryFood();

        // The lists are created after all food exists and before the spawn and hide calls.
        // GetMonsterRemainsFood does not check for null, and the other getters return null until
        // this runs.
        PoolStandartFood = new List<GameObject>();
        PoolMonsterRemains = new List<GameObject>();
        PoolCemeteryFood = new List<GameObject>();

        spawnAllStandartFood();
        hideAllMonsterRemains();
    }

    #region Creating
    void CreateFood()
    {
        Transform foodContainer = GameObject.FindGameObjectWithTag("FoodContainer").transform;
        for (int i = 0; i < _countFood; i++)
        {
            // Standard food keeps whatever FoodType the prefab sets. Items already in an
            // inspector-filled poolFood stay in the list.
            GameObject _food = Instantiate(FoodPrefab, new Vector3(-100, 0, 0), new Quaternion(0, 0, 0, 0));
            _food.transform.SetParent(foodContainer);
            poolFood.Add(_food.GetComponent<Food>());
        }
    }

    void CreateCemeteryFood()
    {
        Transform foodContainer = GameObject.FindGameObjectWithTag("CemeteryFoodContainer").transform;
        // One batch is made per debuff damage trap: 10 per cemetery with 3 traps makes 30 objects,
        // all created inactive.
        for (int i = 0; i < (_countCemeteryFood * TrapsManager.Link.PoolDebuffDamage.Count) ; i++)
        {
            GameObject _food = Instantiate(FoodPrefab, new Vector3(-100, 0, 0), new Quaternion(0, 0, 0, 0));
            _food.transform.SetParent(foodContainer);
            Food food = _food.GetComponent<Food>();
            food.FoodType = fType.Cemetery;
            poolFood.Add(food);
            food.SetRandomMesh();
            _food.SetActive(false);
        }
    }
    #endregion

    #region Spawn
    void spawnAllStandartFood()
    {
        if (poolFood.Count < 1)
        {
            return;
        }

        foreach (Food _item in poolFood)
        {
            if (_item == null)
            {
                continue;
            }

            if (_item.FoodType != fType.Standart)
            {
                continue;
            }

            _item.Spawn();
        }
    }

    void hideAllMonsterRemains()
    {
        foreach (GameObject _item in GetMonsterRemainsFood())
        {
            _item.SetActive(false);
        }
    }
    #endregion

    #region GetPool
    internal List<GameObject> GetStandartFood()
    {
        if (PoolStandartFood == null)
        {
            return null;
        }

        // A non-empty list is returned as it is, so food added to poolFood later is not picked up.
        // An empty list is rebuilt on each call.
        if (PoolStandartFood != null && PoolStandartFood.Count > 0)
        {
            return PoolStandartFood;
        }

        foreach (Food _item in poolFood)
        {
            if (_item.FoodType != fType.Standart)
            {
                continue;
            }

            PoolStandartFood.Add(_item.gameObject);
        }

        return PoolStandartFood;
    }

    internal List<GameObject> GetCemeteryFood()
    {
        if (PoolCemeteryFood == null)
        {
            return null;
        }

        if (PoolCemeteryFood != null && PoolCemeteryFood.Count > 0)
        {
            return PoolCemeteryFood;
        }

        foreach (Food _item in poolFood)
        {
            if (_item.FoodType != fType.Cemetery)
            {
                continue;
            }

            PoolCemeteryFood.Add(_item.gameObject);
        }

        return PoolCemeteryFood;
    }

    internal List<GameObject> GetMonsterRemainsFood()
    {
        if (PoolMonsterRemains != null && PoolMonsterRemains.Count > 0)
        {
            return PoolMonsterRemains;
        }

        foreach (Food _item in poolFood)
        {
            if (_item.FoodType != fType.MonsterRemains)
            {
                continue;
            }

            PoolMonsterRemains.Add(_item.gameObject);
        }

        return PoolMonsterRemains;
    }
    #endregion

    internal void SpawnStandartFood(GameObject objFood)
    {
        Food food = objFood.GetComponent<Food>();
        if (food == null)
        {
            return;
        }

        food.Spawn();
    }

    internal void SpawnCemeteryFood(TrapDebuffDamage cemetery)
    {
        foreach (GameObject _item in GetCemeteryFood())
        {
            if (_item.activeSelf)
            {
                continue;
            }

            // A cemetery stops receiving food once its zone list holds the per-cemetery amount.
            if (cemetery.FoodInZone.Count >= _countCemeteryFood)
            {
                break;
            }

            // Offsets on x and z are drawn separately, so food lands in a square. A collider
            // radius of 6 places food within 4 units of the center on each axis, at the item's own
            // height.
            float radius = cemetery.ColliderRadius.x - 2;
            _item.transform.position = new Vector3(cemetery.transform.position.x + Random.Range(-radius, radius), _item.transform.position.y, cemetery.transform.position.z + Random.Range(-radius, radius));
            _item.SetActive(true);
            cemetery.FoodInZone.Add(_item.GetComponent<Food>());
        }
    }

    internal void SpawnMonsterRemains(Vector3 position, int monsterLevel,bool isAnimate = false)
    {
        foreach (GameObject _item in GetMonsterRemainsFood())
        {
            if (_item.activeSelf)
            {
                continue;
            }

            var food = _item.GetComponent<Food>();
            // Spawn runs first, so its random placement is then overwritten by the given position.
            // HP and DNA become 10 plus the level, so level 3 gives 13 and 13.
            food.Spawn();
            _item.SetActive(true);
            _item.transform.position = position;
            food.AddsHP = 10 + monsterLevel;
            food.AddsDNA = 10 + monsterLevel;

            if (isAnimate)
            {
                _item.GetComponent<MoveObjectOnArc>().Move();
            }
            // Only the first inactive item is used; if all are active, nothing spawns.
            break;
        }
    }
}
