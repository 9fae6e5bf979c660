using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
using WalkingFood;
using Helpers;

/*
 * This class manage moving objects like bugs, runners
 *
 */

public class WalkingFoodManager : MonoBehaviour
{
    /// <summary>
    /// Container is a tag used to find the parent transform; Count is how many copies are created
    /// there.
    /// </summary>
    [Serializable]
    public class cFoodType
    {
        public String Container;     // Container
        public GameObject Object;    // Prefab
        public Int32 Count;          // Count for one level
    }

    // Types of walking food
	public List<cFoodType> FoodType = new List<cFoodType> ();

    private List<Beetle> PoolAllBeetles = new List<Beetle>();

    private int CountBeetlesInGroup = 4;

    // Link to singleton
    public static WalkingFoodManager Link { get; private set; }

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake ()
    {		
        // Init
        Link = this;
    }

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start ()
    {
        // For each new level should recreate this
        CreateWalkingFood ();
    }

    /// <summary>
    /// Creates the walking food.
    /// </summary>
    private void CreateWalkingFood ()
    {
        // Remote values are applied before creation, so the counts used below already include
        // them.
        HandleRemoteUpdate();

        // For each type of walking food
        Int32 arrayLength = FoodType.Count;
        for (Int32 i = 0; i < arrayLength; ++i)
        {
            // Shortcut for the container
            Transform containerT = GameObject.FindGameObjectWithTag (FoodType[i].Container).transform;

            // Destroy all old child objects
            Int32 _childsCount = containerT.childCount;
            // Destroy waits until the end of the frame, so the child count and indices stay stable
            // during this loop.
            for (Int32 child = 0; child < _childsCount; ++child)
            {
                // Destroy old object
                Destroy (containerT.GetChild (child).gameObject);
            }

            // Create all new objects
            Int32 objectsCount = FoodType[i].Count;
            for (Int32 j = 0; j < objectsCount; ++j)
            {
                // Prefabs without a Runner component are skipped, so those food types create
                // nothing.
                if (FoodType[i].Object.GetComponent<Runner>() == null)
                {
                    continue;
                }

                // Instantigate object
                GameObject obj = Instantiate (FoodType[i].Object, Helper.GetRandomPointOnGameField(0.2f), FoodType[i].Object.transform.rotation, containerT);

                // The rotation given to Instantiate is overwritten by this reset to zero.
                obj.transform.eulerAngles = Vector3.zero;

                obj.SetActive(true);
                Beetle beetle = obj.GetComponent<Beetle>();
                if (beetle != null)
                {
                    // Integer division splits consecutive beetles into groups: with 4 per group,
                    // indexes 0 to 3 are group 0 and 4 to 7 are group 1.
                    beetle.GroupID = j / CountBeetlesInGroup;
                    PoolAllBeetles.Add(beetle);
					beetle.SetActualDirection(Helper.GetRandomDirection(obj.transform));
                }
            }
        }
    }

    private void OnEnable()
    {
        // Also runs on later remote updates, but the new counts only matter if CreateWalkingFood
        // runs again.
        RemoteSettings.Updated += HandleRemoteUpdate;
    }

    private void OnDisable()
    {
        RemoteSettings.Updated -= HandleRemoteUpdate;
    }

    private void HandleRemoteUpdate()
    {
        int[] array = Helper.ReadDataFromStringToInt(RemoteSettings.GetString("Runners_CommonParams"));
        if (array.Length > 4)
        {
            // The fifth runner value sets the count of the second food type, so the list must have
            // at least two entries.
            FoodType[1].Count = array[4];
        }

        CountBeetlesInGroup = RemoteSettings.GetInt("Beetles_CountInGroup", CountBeetlesInGroup);
    }
}
