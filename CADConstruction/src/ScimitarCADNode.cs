/*
 * Mutable node record holding a 3D point, panel membership, an edge flag and two groups of
 * derivative values; nodes sort by nr and clone field by field.
 */
using System;
using System.Windows.Media.Media3D;

namespace CADConstruction
{
    public class ScimitarCADNode : IComparable, ICloneable
    {
        public int CompareTo(object obj)
        {
            if (obj is ScimitarCADNode)
            {
                ScimitarCADNode temp = (ScimitarCADNode)obj;
                // Ordering uses only nr, so nodes with equal nr compare as 0 whatever their other
                // fields hold.
                return this.nr.CompareTo(temp.nr);
            }
            else
                throw new ArgumentException("Object is not a Node");

        }
        public object Clone()
        {
            // Every field is a value type, Point3D included, so the copy shares no state with the
            // original.
            return this.MemberwiseClone();
        }

        
        public int nr;
        public int PanelNumber;
        public int PanelIndex;
        public bool IsOnEdge = false;
        public Point3D Wsp = new Point3D(); //Punkt

        //Pochodne
        public double faxD, pfaxD, fayD, pfayD; //D-prawa
        public double faxG, pfaxG, fayG, pfayG; //G-lewa
    }
}
