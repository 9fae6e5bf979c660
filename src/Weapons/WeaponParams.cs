namespace Weapons
{
	/// <summary>
	/// What a weapon of one level does; the values come from remote settings.
	/// </summary>
	[System.Serializable]
	public class WeaponParams
	{
		public float Damage;
		public int Cost;
		public int ImpactOnMaxHealth;
		public int ImpactOnSpeed;
		public int ImpactOnDamage;
	}
}
