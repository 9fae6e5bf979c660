using UnityEngine;

namespace WalkingFood
{
    /// <summary>
    /// A runner of a group of beetles; WalkingFoodManager sets the group and the heading.
    /// </summary>
    public class Beetle : Runner
    {
        public int GroupID;

        public void SetActualDirection(Vector3 direction)
        {
            Direction = direction;
        }
    }
}
