/*
 * These tests check how traps are placed and what they hold in a Classic or Survive scene, reading
 * TrapsManager's pools. They cover distances from the centre and from the player, the food quota
 * of each cemetery, which death balls Survive turns on, beetle grouping from remote settings,
 * walking food turning back at the field edge, and weapon parameters read from remote lists.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using WalkingFood;
using Weapons;
using Xunit;

public class TrapTests : SceneTest
{
    [Fact]
    public void TrapsStandAwayFromThePlayerAndTheCentre()
    {
        Play(GameMode.eGameMode.Classic);
        TrapsManager traps = TrapsManager.Link;
        IEnumerable<MonoBehaviour> all = traps.PoolGigantWorms.Cast<MonoBehaviour>().Concat(traps.PoolGigantCrab).Concat(traps.PoolBuffRocks)
            .Concat(traps.PoolDeceleration).Concat(traps.PoolDebuffDamage).Concat(traps.PoolMonsterHeal);

        // The six pools together hold 13 traps.
        Assert.Equal(13, all.Count());
        Assert.All(all, trap =>
        {
            // Height is dropped, so only distance across the field is checked.
            Vector3 place = new Vector3(trap.transform.position.x, 0, trap.transform.position.z);
            Assert.True(place.magnitude >= TrapsManager.MIN_DISTANCE_TRAP_FROM_CENTER);
            Assert.True(Vector3.Distance(place, player.transform.position) >= TrapsManager.MIN_DISTANCE_TRAP_FROM_PLAYER);
        });
    }

    [Fact]
    public void ACemeteryHoldsItsQuotaOfFoodInsideItsSquare()
    {
        Play(GameMode.eGameMode.Classic);

        Assert.All(TrapsManager.Link.PoolDebuffDamage, cemetery =>
        {
            Assert.Equal(10, cemetery.FoodInZone.Count);
            Assert.All(cemetery.FoodInZone, food =>
            {
                // Each food must lie inside the cemetery's box, within ColliderRadius of its
                // centre on both x and z.
                Assert.InRange(food.transform.position.x - cemetery.transform.position.x, -cemetery.ColliderRadius.x, cemetery.ColliderRadius.x);
                Assert.InRange(food.transform.position.z - cemetery.transform.position.z, -cemetery.ColliderRadius.z, cemetery.ColliderRadius.z);
            });
        });
    }

    [Theory]
    [InlineData(GameMode.eGameMode.Survive, new[] { 2, 3 })]
    [InlineData(GameMode.eGameMode.Classic, new int[0])]
    public void SurviveTurnsOnTheLastTwoDeathBalls(GameMode.eGameMode mode, int[] on)
    {
        Play(mode);

        List<TrapDeathBall> balls = TrapsManager.Link.PoolDeathBall;
        // Only the listed indices may be active; in Classic the list is empty, so no ball is on.
        Assert.Equal(on, Enumerable.Range(0, balls.Count).Where(i => balls[i].gameObject.activeSelf));
    }

    [Fact]
    public void BeetlesComeInGroupsOfTheRemoteSizeAndCount()
    {
        Play(GameMode.eGameMode.Classic, "Runners_CommonParams=1,2,3,4,5", "Beetles_CountInGroup=2");
        Transform container = GameObject.FindGameObjectWithTag("BeetlesContainer").transform;

        // With groups of two, five beetles get the IDs 0, 0, 1, 1, 2, so the last group holds a
        // single beetle.
        Assert.Equal(new[] { 0, 0, 1, 1, 2 }, Enumerable.Range(0, container.childCount).Select(i => container.GetChild(i).GetComponent<Beetle>().GroupID));
    }

    [Fact]
    public void WalkingFoodTurnsBackAtTheFieldEdge()
    {
        Play(GameMode.eGameMode.Classic);
        Beetle beetle = GameObject.FindGameObjectWithTag("BeetlesContainer").transform.GetChild(0).GetComponent<Beetle>();
        // The beetle starts half a unit inside the edge, heading straight outward.
        beetle.transform.position = new Vector3(GameConstants.FieldRadius - 0.5f, 0, 0);
        beetle.SetActualDirection(new Vector3(1, 0, 0));

        Run(2);

        Assert.True(beetle.transform.position.magnitude <= GameConstants.FieldRadius);
        // Moving more than a unit away while staying inside the field shows that it turned back
        // and did not just stop at the edge.
        Assert.True(Vector3.Distance(beetle.transform.position, new Vector3(GameConstants.FieldRadius - 0.5f, 0, 0)) > 1);
    }

    [Fact]
    public void WeaponParamsFollowTheRemoteListsAndSuitTheLevel()
    {
        Play(GameMode.eGameMode.Classic);
        // The settings are changed after Play, and the weapon parameters read afterwards reflect
        // the new lists.
        SetRemote("Gloves_Damage=1,2,3,4", "Gun_Damage=1.5,2.5", "Gun_Cost=10,20");
        WeaponEntity gun = WeaponsManager.Link.Guns[(int)WeaponsManager.eType.Gun];

        // Gloves get four values but have three parameter sets, so the extra value is dropped.
        Assert.Equal(new[] { 1f, 2f, 3f }, WeaponsManager.Link.Guns[(int)WeaponsManager.eType.Gloves].Params.Select(p => p.Damage));
        // Gun gets two values for three sets, so the third damage and cost are 0.
        Assert.Equal(new[] { 1.5f, 2.5f, 0f }, gun.Params.Select(p => p.Damage));
        Assert.Equal(new[] { 10, 20, 0 }, gun.Params.Select(p => p.Cost));
        Assert.Equal(new[] { 0, 1, 2 }, WeaponsManager.Link.GetWeapons((int)WeaponsManager.eType.Gun).Cast<WeaponType>().Select(w => w.Level));
        // An MI_Menu that holds the player is created before the random weapon is generated.
        new GameObject("MI_Menu").AddComponent<MI_Menu>().player = player;
        Assert.Equal(0, WeaponsManager.GenerateRandomWeapon().Level);
    }
}
