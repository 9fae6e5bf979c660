namespace Weapons
{
	/// <summary>
	/// A weapon by type and level; the level indexes the type's meshes and params.
	/// </summary>
	public class WeaponType : IDrumElement
	{
		public WeaponsManager.eType Type;
		public int Level;

		public WeaponType(WeaponsManager.eType type, int level)
		{
			Type = type;
			Level = level;
		}
	}
}
