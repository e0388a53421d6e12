/*
 * Models a named element with a count and a list of sPosition entries keyed by barInd. Elements
 * sort by name and positions by barInd through IComparable. IsOnList looks up an entry by barInd
 * and can add to its count.
 */
using System;
using System.Collections.Generic;

namespace SteelBlocks
{
    public class sElement: IComparable
    {
        public string name { get; set; }
        public int count { get; set; }
        public List<sPosition> Profiles = new List<sPosition>();

        public int CompareTo(object obj)
        {
            if(obj is sElement)
            {
                sElement temp = (sElement)obj;
                // Culture-sensitive comparison of names; a null name on this element
                // throws.
                return name.CompareTo(temp.name);
            }
            else
                throw new ArgumentException("Object is not a sElement");
        }

        /// <summary>
        /// Adds ile to the count of the first position whose barInd equals ind and returns true. If
        /// no position matches, it returns false and no new entry is created here. For example,
        /// {barInd 3, count 2} with IsOnList(3, 5) ends at count 7.
        /// </summary>
        public bool IsOnList(int ind, int ile)
        {
            foreach(sPosition pos in Profiles)
            {
                if(pos.barInd == ind)
                {
                    pos.count = pos.count + ile;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs the same search but leaves every count unchanged.
        /// </summary>
        public bool IsOnList(int ind)
        {
            foreach (sPosition pos in Profiles)
            {
                if (pos.barInd == ind)
                {

                    return true;
                }
            }
            return false;
        }
    }

    public class sPosition: IComparable
    {
        public int barInd;
        public int count;
        public int CompareTo(object obj)
        {
            if (obj is sPosition)
            {
                sPosition temp = (sPosition)obj;
                // Sorting Profiles therefore orders positions by ascending bar index.
                return barInd.CompareTo(temp.barInd);
            }
            else
                throw new ArgumentException("Object is not a sPosition");
        }
    }







}
