using UnityEngine;

namespace Weapons
{
	public class EnemyWeapons : MonoBehaviour
	{
		public static EnemyWeapons Link { get; private set; }

		void Awake()
		{
			Link = this;
		}

		/// <summary>
		/// A weapon of a random type whose level suits the monster's level (level 1 gets weapon
		/// level 0); with canBeLower the weapon level is random up to that.
		/// </summary>
		public WeaponType GetRandomWeapon(int level, bool canBeLower)
		{
			int type = Random.Range(0, WeaponsManager.Link.Guns.Count);
			int suited = System.Math.Clamp(level - 1, 0, WeaponsManager.Link.Guns[type].Mesh.Length - 1);
			return new WeaponType(WeaponsManager.Link.Guns[type].Type, canBeLower ? Random.Range(0, suited + 1) : suited);
		}
	}
}
