/*
 * Pairs a number and a count with an element label, and can be shallow-copied or ordered by that
 * label.
 */
using System;

namespace SteelBlocks
{
    public class sRange
    {
        public int nr;
        public int count;
        public String element = "Marka";

        public sRange() {}

        /// <summary>
        /// A range built from a number starts with count 1.
        /// </summary>
        public sRange(int nr)
        {
            this.nr = nr;
            this.count = 1;
        }

        // Implement the Clone method.
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Compares element text only, so ranges with equal element compare as 0 whatever their nr.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is sRange)
            {
                sRange s = (sRange)obj;
                return this.element.CompareTo(s.element);
            }

            throw new ArgumentException("Object is not a sRange");
        }
    }
}
