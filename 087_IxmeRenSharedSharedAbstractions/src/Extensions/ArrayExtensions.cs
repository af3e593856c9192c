/*
 * Visits every index tuple of an array of any rank and calls the action with the array and the
 * current index vector. A private walker counts its position like an odometer, with dimension 0
 * changing fastest, and ForEach calls the action before each step, so the walk starts at all
 * zeros.
 */
using System;

namespace IxmeRen.Shared.SharedAbstractions.Extensions
{
    public static class ArrayExtensions
    {
        // https://codereview.stackexchange.com/a/201523
        private class ArrayTraverse
        {
            public int[] Position;
            private int[] maxLengths;

            public ArrayTraverse(Array array)
            {
                maxLengths = new int[array.Rank];
                for (int i = 0; i < array.Rank; ++i)
                {
                    maxLengths[i] = array.GetLength(i) - 1;
                }

                Position = new int[array.Rank];
            }

            /// <summary>
            /// Increments the first dimension that is below its maximum and resets the lower ones
            /// to 0; for a 2x3 array, [1,0] becomes [0,1]. It returns false once every dimension is
            /// at its maximum.
            /// </summary>
            public bool Step()
            {
                for (int i = 0; i < Position.Length; ++i)
                {
                    if (Position[i] < maxLengths[i])
                    {
                        Position[i]++;
                        for (int j = 0; j < i; j++)
                        {
                            Position[j] = 0;
                        }

                        return true;
                    }
                }

                return false;
            }
        }

        public static void ForEach(this Array array, Action<Array, int[]> action)
        {
            // An array with any zero-length dimension has no element at [0,…], so the action is
            // never called.
            if (array.LongLength == 0)
            {
                return;
            }

            ArrayTraverse walker = new ArrayTraverse(array);
            do
            {
                // The same Position array is passed on every call and changes in place, so callers
                // must copy it to keep an index.
                action(array, walker.Position);
            } while (walker.Step());
        }
    }
}
