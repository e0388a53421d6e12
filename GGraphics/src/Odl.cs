/*
 * Declares a plain 2D node tagged with a position relative to some region, the direction and side
 * enums, and a distance breakdown between two SNodes.
 */
using System;
using System.Windows;

namespace GGraphics
{
    public class FNode
    {
        public double X, Y;
        public PointPosition pp = PointPosition.Unknown;
    }
    public enum PointPosition { Left, LeftBottom, LeftTop, Right, RightBottom, RightTop, Bottom, Top, Inside, Unknown}

    public enum direction { X, Y, Z};
    public enum side { None, X, Y, Center, XYLine};

    public class oDL
    {
        public double dLx;
        public double dLy;
        public double dLz;
        public double dL;
        public double dLxy;

        /// <summary>
        /// Same computation as oPointDL but on SNode coordinates. dLxy is the length projected on
        /// the XY plane, and dL is the full 3D length.
        /// </summary>
        public oDL(SNode nod1, SNode nod2)
        {
            this.dLx = Math.Sqrt(Math.Pow(nod2.X - nod1.X, 2));
            this.dLy = Math.Sqrt(Math.Pow(nod2.Y - nod1.Y, 2));
            this.dLz = Math.Sqrt(Math.Pow(nod2.Z - nod1.Z, 2));
            this.dLxy = Math.Sqrt(Math.Pow(this.dLx, 2) + Math.Pow(this.dLy, 2));
            this.dL = Math.Sqrt(Math.Pow(this.dLx, 2) + Math.Pow(this.dLy, 2) + Math.Pow(this.dLz, 2));
        }
    }
}
