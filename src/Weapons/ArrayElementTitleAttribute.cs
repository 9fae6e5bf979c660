using UnityEngine;

namespace Weapons
{
	/// <summary>
	/// Names each element of a list in the inspector by the value of the field it names.
	/// </summary>
	public class ArrayElementTitleAttribute : PropertyAttribute
	{
		public string VarName;

		public ArrayElementTitleAttribute(string varName)
		{
			VarName = varName;
		}
	}
}
