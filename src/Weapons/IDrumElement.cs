namespace Weapons
{
	/// <summary>
	/// An element the weapon drum of the menu can show.
	/// </summary>
	public interface IDrumElement
	{
	}
}
