using System.Collections.Generic;
using UnityEngine;

namespace game
{
    public static class ListExtensions
    {
        /// <summary>
        /// Puts the list in a random order (Fisher-Yates).
        /// </summary>
        public static void Shuffle<T>(this IList<T> list)
        {
            for (int i = list.Count - 1; i > 0; --i)
            {
                int j = Random.Range(0, i + 1);
                T swap = list[i];
                list[i] = list[j];
                list[j] = swap;
            }
        }
    }
}
