using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Helpers
{
    public static class Helper
    {
        /// <summary>
        /// Uniform over the round field, at height y.
        /// </summary>
        public static Vector3 GetRandomPointOnGameField(float y)
        {
            float angle = Random.Range(0f, 2f * (float)Math.PI);
            float distance = GameConstants.FieldRadius * (float)Math.Sqrt(Random.Range(0f, 1f));
            return new Vector3(distance * (float)Math.Cos(angle), y, distance * (float)Math.Sin(angle));
        }

        /// <summary>
        /// A random horizontal unit direction; the object is turned to face it.
        /// </summary>
        public static Vector3 GetRandomDirection(Transform obj)
        {
            float yaw = Random.Range(0f, 360f);
            obj.eulerAngles = new Vector3(obj.eulerAngles.x, yaw, obj.eulerAngles.z);
            return new Vector3((float)Math.Sin(yaw * Math.PI / 180), 0, (float)Math.Cos(yaw * Math.PI / 180));
        }

        /// <summary>
        /// "1,2,3" from remote settings; an empty or missing value gives an empty array.
        /// </summary>
        public static int[] ReadDataFromStringToInt(string data)
        {
            return ReadDataFromStringToFloat(data).Select(value => (int)value).ToArray();
        }

        public static float[] ReadDataFromStringToFloat(string data)
        {
            if (string.IsNullOrEmpty(data))
            {
                return new float[0];
            }

            return data.Split(',').Select(value => float.Parse(value, CultureInfo.InvariantCulture)).ToArray();
        }
    }
}
