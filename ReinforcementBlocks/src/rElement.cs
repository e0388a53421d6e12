using System;
using System.Collections.Generic;

namespace ReinforcementBlocks
{
    /// <summary>
    /// Pojedyncza pozycja (wiersz) na liście prętów strumienia
    /// </summary>
    public class rElement: IComparable
    {
        public string name { get; set; }
        public List<rPosition> Bars = new List<rPosition>();

        public int count { get; set; }

        /// <summary>
        /// Mass divided by Volume, rounded to 2 places, using the unrounded mass. For example,
        /// 125.456 / 0.5 gives 250.91. When Volume is zero or negative it returns 0.01 rather than
        /// 0 or a division result.
        /// </summary>
        public double ratio { get { if (Volume > 0) return Math.Round(_mass / Volume, 2); else return 0.01;  } }

        private double _mass;

        /// <summary>
        /// The getter rounds to 2 places, but the full-precision value is stored and used by ratio.
        /// </summary>
        public double Mass { get { return Math.Round(_mass, 2); } set { _mass = value; } }

        public double Volume { get; set; }

        public int CompareTo(object obj)
        {
            if (obj is rElement)
            {
                rElement otherElement = (rElement)obj;
                // Orders elements by name using culture-sensitive string comparison.
                return this.name.CompareTo(otherElement.name);
            }
            else
                throw new ArgumentException("Object is not a rElement");
        }
        /// <summary>
        /// Sprawdza czy na liście pozycji w strumieniu istnieje pozycja pręta o danym indeksie i dodaje pallety jeżeli istnieje
        /// </summary>
        /// <param name="ind">index pręta od 0</param>
        /// <param name="ile"></param>
        /// <returns>True if element is on the list</returns>
        public bool IsOnList(int ind, int ile)
        {
            ///Find the positions with ind and count + ile
            foreach (rPosition bars in Bars)
            {
                // Only the first position with this bar index gets the count added, and the list
                // is changed in place.
                if (bars.barInd == ind)
                {
                    bars.count += ile;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Check if there is position regarding bar index
        /// </summary>
        /// <param name="ind"></param>
        /// <returns></returns>
        public bool IsOnList(int ind)
        {
            foreach (rPosition bars in Bars)
            {
                if (bars.barInd == ind)
                {
                    return true;
                }
            }
            return false;
        }
    }
    public class rPosition: IComparable
    {
        public int barInd;
        public int count;

        public int CompareTo(object obj)
        {
            if (obj is rPosition)
            {
                rPosition otherRposition = (rPosition)obj;
                // Positions are ordered by bar index alone; count is ignored.
                return this.barInd.CompareTo(otherRposition.barInd);
            }
            else
                throw new ArgumentException("Object is not a rPosition");
        }
    }
}
