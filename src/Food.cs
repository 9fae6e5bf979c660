/*
 * A pooled food item that the player or enemies eat on trigger contact. Spawn places it through
 * the inherited SpawnObject, gives it a random yaw, gives standard food a random shared mesh and
 * arms an optional hide timer. When the player eats it, a DNA multiplier is worked out, DNA is
 * credited according to the game mode, and a Scavenger round can end as a win. Enemies gain health
 * instead. Afterwards standard food respawns and other types are deactivated, then goal and eat
 * events are raised.
 */
using UnityEngine;

public class Food : WorldObjectSpawner, IGoalObject {

    public FoodManager.fType FoodType;
    public int AddsDNA = 0;
    public int AddsHP = 0;
    public int HideTime = -1; // disable food after time if time != -1

    /// <summary>
    /// Counts down from HideTime while the object is active. It starts at 0, so if Spawn has not
    /// armed it, the food hides on its first active update.
    /// </summary>
    private float hideTimer = 0;

    public void Spawn()
    {
        SpawnObject(gameObject, WorldObjectSpawner.GetObjectRadius(gameObject));
        gameObject.transform.eulerAngles = new Vector3(0, Random.Range(0, 359), 0);

        SetRandomMesh();

        if(HideTime != -1)
        {
            hideTimer = HideTime;
        }
    }

    public void SetRandomMesh()
    {
        if (FoodType != FoodManager.fType.Standart)
        {
            return;
        }

        // Picks any mesh from the manager's pool, which must not be empty.
        gameObject.GetComponent<MeshFilter>().mesh = FoodManager.Link.poolMeshStandartFood[Random.Range(0, FoodManager.Link.poolMeshStandartFood.Length)].sharedMesh;
    }

    void Update()
    {
        if (HideTime == -1)
        {
            return;
        }

        if (!gameObject.activeSelf)
        {
            return;
        }

        if (hideTimer > 0)
        {
            hideTimer -= Time.deltaTime;
        }
        else
        {
            hideTimer = 0;
            gameObject.SetActive(false);
        }
    }

    void OnTriggerEnter(Collider col)
    {
        #region For Player
        if (col != null && col.tag == "Player")
        {
            Player player = col.GetComponent<Player>();

            // Multiplier is 1 by default, 2 with buff 1, 2 with Double_DNA alone, and 4 with both
            // (2 + 2).
            int multiplyDNA = 1;
            if (player.Buffs.IsBuffActive(1))
            {
                multiplyDNA = 2;
            }

            if (player.Abilities.IsNowUsedAbility(Abilities.eType.Double_DNA))
            {
                if (multiplyDNA > 1)
                {
                    multiplyDNA += 2;
                }
                else
                {
                    multiplyDNA = 2;
                }
            }

            if (GameMode.Link.GetGameMode() == GameMode.eGameMode.Classic)
            {
                // Only Classic mode adds to the player's stored DNA. Every mode adds to the two
                // PlayerPrefs counters.
                player.PlayerData.AddPlayerDNA(AddsDNA * multiplyDNA);
                PlayerPrefs.SetInt("Data_GotDNAperRound", PlayerPrefs.GetInt("Data_GotDNAperRound") + (AddsDNA * multiplyDNA));
                PlayerPrefs.SetInt("Data_AccumDNAforLevel", PlayerPrefs.GetInt("Data_AccumDNAforLevel") + (AddsDNA * multiplyDNA));
            }
            else if (GameMode.Link.GetGameMode() == GameMode.eGameMode.Scavenger)
            {
                var divideDNA = 1;
                if (FoodType == FoodManager.fType.MonsterRemains) //reduce DNA if food type is a monster remains
                {
                    divideDNA = 2;
                }

                // Integer division rounds down: 11 DNA with multiplier 1 from monster remains
                // gives 5.
                PlayerPrefs.SetInt("Data_GotDNAperRound", PlayerPrefs.GetInt("Data_GotDNAperRound") + (AddsDNA * multiplyDNA / divideDNA));
                PlayerPrefs.SetInt("Data_AccumDNAforLevel", PlayerPrefs.GetInt("Data_AccumDNAforLevel") + (AddsDNA * multiplyDNA / divideDNA));
                GameInterfaceDelegates.OnDNAUpdated();
            }
            else
            {
                PlayerPrefs.SetInt("Data_GotDNAperRound", PlayerPrefs.GetInt("Data_GotDNAperRound") + (AddsDNA * multiplyDNA));
                PlayerPrefs.SetInt("Data_AccumDNAforLevel", PlayerPrefs.GetInt("Data_AccumDNAforLevel") + (AddsDNA * multiplyDNA));
                GameInterfaceDelegates.OnDNAUpdated();
            }

            if (GameMode.Link.GetGameMode() == GameMode.eGameMode.Scavenger)
            {
                // The round is won once the round total reaches the threshold. The message shows
                // twice that total, so 220 collected shows 440.
                if (PlayerPrefs.GetInt("Data_GotDNAperRound") >= GameModeManager.Link.ActualNeedMoneyForWinScavengerMode())
                {
                    GameModeManager.Link.OnPlayerWin($"You win! You get {PlayerPrefs.GetInt("Data_GotDNAperRound") * 2} DNA");
                }
            }

            player.AddHealth(AddsHP);

            AudioManager.Link.playEatSound();
            var eatEffect = EffectsManager.Link.GetEatFoodEffect();
            eatEffect.transform.localPosition = new Vector3(transform.localPosition.x, 0.09f, transform.localPosition.z);
            eatEffect.Play();

            if (FoodType == FoodManager.fType.Standart)
            {
                DelegatesManager.OnPlayerEatFood();
            }
        }
        #endregion

        #region For Enemy
        else if (col != null && col.tag == "Enemy")
        {
            Enemy monster = col.GetComponent<Enemy>();
            // A dead enemy returns before the respawn and events below, so the food stays where it
            // is.
            if (monster.MonsterStatus == Monster.eMonsterStatus.Death)
            {
                return;
            }

            monster.AddHealth(AddsHP);
            monster.OnEatFood(col.gameObject);
        }
        #endregion

        else if (col != null && col.tag == "Slider")
        {
            //player has doing some ob objects
        }
        else
        {
            // Any other tag, or a null collider, leaves the food untouched. A Slider contact
            // changes no stats but still reaches the respawn and events below.
            return;
        }

        //respawn food
        RespawnOrHideFood();

        // Both notifications fire for every eater that gets this far, the player included, after
        // the food has been moved or hidden.
        SporeAI.Delegates.OnGoalWasDestroyed(this, null);
        DelegatesManager.OnMonsterEatFood(this);
    }

    void RespawnOrHideFood()
    {
        if (FoodType == FoodManager.fType.Standart)
        {
            Spawn();
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    #region IGoalObject
    public Vector3 GetPosition()
    {
        return transform.position;
    }

    public GameObject GetGameObject()
    {
        return gameObject;
    }
    #endregion
}
