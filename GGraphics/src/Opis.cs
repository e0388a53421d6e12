/*
 * Describes a text label placed at a 2D point, a 3D point or both, with display flags, color and
 * style switches.
 */
using System.Windows;

namespace GGraphics
{
    public class Opis
    {
        public Point wsp;
        public System.Windows.Media.Media3D.Point3D wsp3d;
        public string text;
        /// <summary>
        /// Four independent display flags, all on by default, alongside the single overall flag
        /// bdispl.
        /// </summary>
        public bool[] Displ = { true, true, true, true };
        public bool bdispl;
        public int Color;
        public double AbsVal = 0;
        public bool IsBold = false;
        public bool IsRotated = false;
        public bool IsSpecial = false;

        //Constructors
        public Opis(Point wsp, string text)
        {
            this.wsp = wsp;
            this.text = text;
            this.bdispl = true;
            this.Color = 1;
        }

        public Opis(System.Windows.Media.Media3D.Point3D wsp3d, string text)
        {
            this.wsp3d = wsp3d;
            this.text = text;
            this.bdispl = true;
            this.Color = 1;
        }

        public Opis(System.Windows.Media.Media3D.Point3D wsp3d, Point wsp, string text)
        {
            this.wsp3d = wsp3d;
            this.wsp = wsp;
            this.text = text;
            this.bdispl = true;
            this.Color = 1;
        }

        public Opis(Point wsp, string text, int Color)
        {
            this.Color = Color;
            this.wsp = wsp;
            this.text = text;
            this.bdispl = true;
        }

        public Opis(System.Windows.Media.Media3D.Point3D wsp3d, Point wsp, string text, int Color)
        {
            this.Color = Color;
            this.wsp3d = wsp3d;
            this.wsp = wsp;
            this.text = text;
            this.bdispl = true;
        }

        /// <summary>
        /// Integer coordinates are stored in the double-based wsp. The 3D position stays at the
        /// origin.
        /// </summary>
        public Opis(int X, int Y, string text)
        {
            this.wsp.X = X;
            this.wsp.Y = Y;
            this.text = text;
            this.bdispl = true;
            this.Color = 1;
        }

    }
}
