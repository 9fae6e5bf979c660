/*
 * Holds the visuals and per-level parameters of each weapon type, kept as a single instance that
 * persists across scenes. Each remote-settings update rebuilds every type's parameter array, one
 * slot per mesh, from remote keys named after the type. It also refreshes the two improvement
 * coefficients. GetWeapons lists one entry per mesh for a type index, and GenerateRandomWeapon
 * hands off to the enemy weapon picker using the menu player's level.
 */
using System.Collections.Generic;
using UnityEngine;
using Helpers;
using Random = UnityEngine.Random;

namespace Weapons
{
	[System.Serializable]
	public class WeaponEntity
	{
		public WeaponsManager.eType Type;
		public Mesh[] Mesh;
		public GameObject Particles;
		public Sprite[] Sprite;
		public WeaponParams[] Params;
	}

	public class WeaponsManager : MonoBehaviour
	{
		public enum eType
		{
			Gloves,
			Gun,
			Stick
		}

		[ArrayElementTitle("Type")]
		public List<WeaponEntity> Guns = new List<WeaponEntity>();

		public float ImproveCoef = 1.05f;
		public float ImproveNormalCoef = 1f;

		public static WeaponsManager Link { get; private set; }

		private void Awake()
		{
			// A later copy, for example after a scene reload, destroys itself so the first
			// instance and its Guns data persist.
			if (Link)
			{
				DestroyImmediate(gameObject);
				return;
			}

			Link = this;
			DontDestroyOnLoad(gameObject);
		}

		// Start is called before the first frame update
		void Start()
		{
			HandleRemoteUpdate();

			RemoteSettings.Updated += HandleRemoteUpdate;
		}

		private void HandleRemoteUpdate()
		{
			for (int i = 0; i < Guns.Count; i++)
			{
				// Index i is cast to eType for the key names, so the list order must follow the
				// enum: index 0 reads Gloves_Damage, Gloves_Cost and so on.
				Guns[i].Params = new WeaponParams[Guns[i].Mesh.Length];
				for (int j = 0; j < Guns[i].Mesh.Length; ++j)
				{
					// New objects are made on each update, so a level with no remote value keeps
					// the WeaponParams defaults rather than an older value.
					Guns[i].Params[j] = new WeaponParams();
				}

				float[] damage = Helper.ReadDataFromStringToFloat(RemoteSettings.GetString(((eType)i).ToString() + "_Damage"));
				// Values past the mesh count have no weapon level and are skipped.
				for (int j = 0; j < damage.Length && j < Guns[i].Params.Length; ++j)
				{
					Guns[i].Params[j].Damage = damage[j];
				}

				int[] values = Helper.ReadDataFromStringToInt(RemoteSettings.GetString(((eType)i).ToString() + "_Cost"));
				for (int j = 0; j < values.Length && j < Guns[i].Params.Length; ++j)
				{
					Guns[i].Params[j].Cost = values[j];
				}

				values = Helper.ReadDataFromStringToInt(RemoteSettings.GetString(((eType)i).ToString() + "_ImpactOnMaxHealth"));
				for (int j = 0; j < values.Length && j < Guns[i].Params.Length; ++j)
				{
					Guns[i].Params[j].ImpactOnMaxHealth = values[j];
				}

				values = Helper.ReadDataFromStringToInt(RemoteSettings.GetString(((eType)i).ToString() + "_ImpactOnSpeed"));
				for (int j = 0; j < values.Length && j < Guns[i].Params.Length; ++j)
				{
					Guns[i].Params[j].ImpactOnSpeed = values[j];
				}

				values = Helper.ReadDataFromStringToInt(RemoteSettings.GetString(((eType)i).ToString() + "_ImpactOnDamage"));
				for (int j = 0; j < values.Length && j < Guns[i].Params.Length; ++j)
				{
					Guns[i].Params[j].ImpactOnDamage = values[j];
				}
			}

			// GetFloat returns the passed current value when the key is absent, so the inspector
			// value stays as the fallback.
			ImproveCoef = RemoteSettings.GetFloat("Weapons_ImpactFormulaCoef", ImproveCoef);
			ImproveNormalCoef = RemoteSettings.GetFloat("Weapons_ImpactNormalizedCoef", ImproveNormalCoef);
		}

		public List<IDrumElement> GetWeapons(int Type)
		{
			List<IDrumElement> arr = new List<IDrumElement>();

			for (int i = 0; i < Guns[Type].Mesh.Length; i++)
			{
				arr.Add(new WeaponType((eType)Type, i));
			}

			return arr;
		}

		public static WeaponType GenerateRandomWeapon()
		{
			return EnemyWeapons.Link.GetRandomWeapon(MI_Menu.Link.player.Level, true);
		}
    }
}
