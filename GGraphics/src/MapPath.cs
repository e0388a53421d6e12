/*
 * Holds fixed sets of four points with four matching values, and computes per-axis and total
 * distances between two 3D points.
 */
using System;
using System.Windows;

namespace GGraphics
{
    public class MapPath
    {
        public Point[] punkty = new Point[4];
        public Double[] sily = new Double[4];

        /// <summary>
        /// Array.CopyTo throws if a source array is longer than 4. A shorter one leaves the
        /// remaining slots at their defaults.
        /// </summary>
        public MapPath(Point[] punkty, Double[] sily)
        {
            punkty.CopyTo(this.punkty, 0);
            sily.CopyTo(this.sily, 0);
        }

        public MapPath(Point p1, Point p2, Point p3, Point p4, Double s1, Double s2, Double s3 , Double s4)
        {
            punkty[0] = p1;
            punkty[1] = p2;
            punkty[2] = p3;
            punkty[3] = p4;
            sily[0] = s1;
            sily[1] = s2;
            sily[2] = s3;
            sily[3] = s4;
        }
    }

    public class oPointDL
    {
        public Double dLx;
        public Double dLy;
        public Double dLz;
        public Double dL;
        public Double dLxy;

        /// <summary>
        /// Sqrt of a square is the absolute difference. Example: (0,0,0) to (3,-4,12) gives dLx 3,
        /// dLy 4, dLz 12, dLxy 5, dL 13.
        /// </summary>
        public oPointDL(System.Windows.Media.Media3D.Point3D nod1, System.Windows.Media.Media3D.Point3D nod2)
        {
            this.dLx = Math.Sqrt(Math.Pow(nod2.X - nod1.X, 2));
            this.dLy = Math.Sqrt(Math.Pow(nod2.Y - nod1.Y, 2));
            this.dLz = Math.Sqrt(Math.Pow(nod2.Z - nod1.Z, 2));
            this.dLxy = Math.Sqrt(Math.Pow(this.dLx, 2) + Math.Pow(this.dLy, 2));
            this.dL = Math.Sqrt(Math.Pow(this.dLx, 2) + Math.Pow(this.dLy, 2) + Math.Pow(this.dLz, 2));
        }
    }
}
