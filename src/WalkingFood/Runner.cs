using Helpers;
using UnityEngine;

namespace WalkingFood
{
    /// <summary>
    /// Food that walks straight on and turns back inwards at the edge of the field.
    /// </summary>
    public class Runner : MonoBehaviour
    {
        public float Speed = 2f;

        protected Vector3 Direction;

        void Awake()
        {
            Direction = Helper.GetRandomDirection(transform);
        }

        void Update()
        {
            Vector3 next = transform.position + Direction * Speed * Time.deltaTime;
            if (new Vector3(next.x, 0, next.z).magnitude > GameConstants.FieldRadius)
            {
                // Turns to a random heading that points back into the field.
                do
                {
                    Direction = Helper.GetRandomDirection(transform);
                }
                while (Direction.x * next.x + Direction.z * next.z >= 0);
                return;
            }
            transform.position = next;
        }
    }
}
