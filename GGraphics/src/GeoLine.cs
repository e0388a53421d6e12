/*
 * Holds a segment as 2D endpoints (with optional 3D copies, color, a value and arc fields), caches
 * slope and intercept for evaluating it as y = a·x + b, and serializes it. The constructors that
 * take endpoints, and Load, call calcAB, which is what keeps Y and X in step with the endpoints.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.IO;

namespace GGraphics
{
    public class GeoLine
    {
        /// <summary>
        /// Slope a and intercept b, filled only by calcAB; both stay 0 until a non-vertical pair of
        /// endpoints has been set.
        /// </summary>
        private double a = 0, b = 0;
        
        public Point p1, p2;
        public Point3D WP, WK;
        public int Color;
        public double value; //inny parametr, np. cecha pretu, smiesi itp

        public double arc2dRadius = 0;
        public double arc2dStartAngle = 0;
        public double arc2dEndAngle = 0;
        public Point3D Center;

        public GeoLine   ()
        {
            Color = 0;
        }

        public GeoLine   (Point p1, Point p2, int Color)
        {
            this.p1 = p1;
            this.p2 = p2;
            this.Color = Color;
            calcAB();
        }

        public GeoLine(Point3D p1, Point3D p2)
        {
            this.WP = p1;
            this.WK = p2;
            this.p1.X = p1.X;
            this.p1.Y = p1.Y;
            this.p2.X = p2.X;
            this.p2.Y = p2.Y;
            calcAB();
        }

        public GeoLine(Point3D p1, Point3D p2, int Color) : this(p1, p2)
        {
            this.Color = Color;
        }

        public GeoLine   (Point p1, Point p2)
        {
            this.p1 = p1;
            this.p2 = p2;
            calcAB();
        }

        /// <summary>
        /// Uses the cached a and b, so it goes stale if p1 or p2 change outside the constructors
        /// and Load.
        /// </summary>
        public double Y (double x)
        {
            return a*x + b;
        }

        /// <summary>
        /// Inverts y = a·x + b; a horizontal or not-yet-computed line (a == 0) yields 0 rather than
        /// dividing by zero. Example: a=2, b=1, y=5 gives x=2.
        /// </summary>
        public double X (double y)
        {
            if (a != 0)
                return (y-b)/a;
            else
                return 0;
        }

        /// <summary>
        /// For p1=(0,1), p2=(2,5) this gives a=2, b=1; when the X coordinates are equal it leaves a
        /// and b as they were.
        /// </summary>
        private void calcAB ()
        {
            if (p2.X != p1.X)
            {
                a = (p2.Y - p1.Y)/( p2.X - p1.X);
                b = p1.Y - a*p1.X;
            }
        }

        /// <summary>
        /// Uses a fixed tolerance of 10 on the X difference, so nearly vertical lines also count as
        /// vertical.
        /// </summary>
        public bool IsVert
        {
            get {
                double eps = 10;
                return ( Math.Abs(p1.X - p2.X) < eps );
            }
        }

        /// <summary>
        /// Copies p1 and WP.Z aside first because p1 and WP are overwritten before p2 and WK are
        /// filled. The cached a and b are not recomputed, which leaves them unchanged for the same
        /// line.
        /// </summary>
        public void Reverse ()
        {
            Point pb = new Point();
            pb.X = p1.X;
            pb.Y = p1.Y;
            double Z = WP.Z;

            p1.X = p2.X;
            p1.Y = p2.Y;
            WP.X = WK.X;
            WP.Y = WK.Y;
            WP.Z = WK.Z;

            p2.X = pb.X;
            p2.Y = pb.Y;
            WK.X = pb.X;
            WK.Y = pb.Y;
            WK.Z = Z;
        }

        public void Save(BinaryWriter writer)
        {
            this.Save(writer, new Point(0, 0));
        }

        /// <summary>
        /// Endpoints are stored relative to InPt, so Load returns them relative to that origin
        /// without adding it back. The three arc values are always written.
        /// </summary>
        public void Save(BinaryWriter writer, Point InPt)
        {
            writer.Write(this.p1.X - InPt.X);
            writer.Write(this.p1.Y - InPt.Y);
            writer.Write(this.p2.X - InPt.X);
            writer.Write(this.p2.Y - InPt.Y);
            writer.Write(this.Color);
            writer.Write(this.value);

            writer.Write(arc2dRadius);
            writer.Write(arc2dStartAngle);
            writer.Write(arc2dEndAngle);
        }

        /// <summary>
        /// The arc values are read only when version is 1, so the version passed must match how the
        /// stream was written, or later reads go out of step.
        /// </summary>
        public void Load(BinaryReader reader, int version = 0)
        {
            this.p1.X = reader.ReadDouble();
            this.p1.Y = reader.ReadDouble();
            this.p2.X = reader.ReadDouble();
            this.p2.Y = reader.ReadDouble();
            this.Color = reader.ReadInt32();
            this.value = reader.ReadDouble();

            if (version == 1)
            {
                this.arc2dRadius = reader.ReadDouble();
                this.arc2dStartAngle = reader.ReadDouble();
                this.arc2dEndAngle = reader.ReadDouble();
            }
            calcAB();
        }
    
        /// <summary>
        /// Truncates each averaged coordinate to an integer. Example: (1,2) and (2,3) give (1,2),
        /// not (1.5,2.5).
        /// </summary>
        public System.Windows.Point MidPoint(System.Windows.Point nod1, System.Windows.Point nod2)
        {
            return new Point((Int32)(0.5 * (nod1.X + nod2.X)), (Int32)(0.5 * (nod1.Y + nod2.Y)));
        }
    }
}
