using System;

namespace SporeAI
{
    public static class Delegates
    {
        /// <summary>
        /// A goal was eaten or hidden; the monster is who took it, null when unknown.
        /// </summary>
        public static Action<IGoalObject, Monster> OnGoalWasDestroyed = delegate { };
    }
}
