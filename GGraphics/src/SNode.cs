/*
 * Numbered 3D node that orders only by nr, so sorting SNodes ignores coordinates.
 */
using System;
using System.Windows;

namespace GGraphics
{
    public class SNode : IComparable
    {
        public int nr;
        public double X, Y, Z;

        /// <summary>
        /// Comparing with null or a non-SNode throws ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is SNode)
            {
                SNode b = (SNode)obj;
                return nr.CompareTo(b.nr);
            }
            else
            {
                throw new ArgumentException("Object is not a Node");
            }
        }
    }
}
