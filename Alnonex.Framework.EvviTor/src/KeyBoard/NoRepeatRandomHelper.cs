/*
 * Hands out indices from a pool of the numbers not yet drawn, picking a random position in it each
 * time; every instance shares one Random.
 */
using System;
using System.Collections.Generic;

namespace Alnonex.Framework.EvviTor.KeyBoard
{
    /// <summary>
    /// Draws the numbers 0..count-1 in random order, each once; TryGetRandomInt returns false when all are drawn.
    /// </summary>
    internal class NoRepeatRandomHelper
    {
        private static readonly Random Static_Random = new Random();

        private readonly List<int> remaining;

        public NoRepeatRandomHelper(int count)
        {
            remaining = new List<int>(count);
            for (int i = 0; i < count; i++)
            {
                remaining.Add(i);
            }
        }

        public bool TryGetRandomInt(out int value)
        {
            if (remaining.Count == 0)
            {
                value = -1;
                return false;
            }
            int pos;
            // Random is not thread-safe and this one is static and shared by all instances, so
            // each draw from it is locked.
            lock (Static_Random)
            {
                pos = Static_Random.Next(remaining.Count);
            }
            value = remaining[pos];
            // Removing the drawn entry shrinks the pool: with count 3, the fourth call finds Count
            // 0 and returns false with -1.
            remaining.RemoveAt(pos);
            return true;
        }
    }
}
