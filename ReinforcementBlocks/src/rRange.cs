/*
 * Describes one reinforcement range with a static unit factor that scales spacing. Ranges sort by
 * element label, copy through Clone, report steel area from diameter and spacing, and persist with
 * a binary writer and reader.
 */
using System;
using System.IO;

namespace ReinforcementBlocks
{
    public class rRange:IComparable, ICloneable
    {
        public int nr;
        public int count;
        public int diameter = 12;
        /// <summary>
        /// Set from unitFactor when each instance is created, so it is 200 with the default factor
        /// of 1; later changes to unitFactor affect only instances made afterwards.
        /// </summary>
        public double distance = 200 * unitFactor;
        public string typ = "#";
        public string arrangement = "D";
        public string element = "brak";

        public static double unitFactor = 1;

        public rRange()
        {
            
        }
        /// <summary>
        /// Sets count to 2, while distance and element keep their field defaults.
        /// </summary>
        public rRange(int nr, int diameter, string arr)
        {
            this.nr = nr;
            this.diameter = diameter;
            this.typ = "#";
            this.arrangement = arr;
            this.count = 2;
        }

        public Object Clone()
        {
            return new rRange { nr = this.nr, diameter = this.diameter, arrangement = this.arrangement, count = this.count, distance = this.distance, typ = this.typ, element = this.element };
        }

        public int CompareTo(object obj)
        {
            if (obj is rRange)
            {
                rRange otherElement = (rRange)obj;
                return this.element.CompareTo(otherElement.element);
            }
            else
                throw new ArgumentException("Object is not a rRange");
        }

        /// <summary>
        /// Powierzchnia w cm2
        /// </summary>
        /// <returns></returns>
        public double As()
        {
            // Bars per 1000 scaled units, so spacing 200 with factor 1 gives 5; then 0.0025·d²·π
            // is one bar's area, and d=12 gives about 1.131 × 5, rounded to 5.65.
            double ile = 1000 * rRange.unitFactor / distance;
            return Math.Round(0.0025 * this.diameter * this.diameter * Math.PI * ile, 2);
        }
        public void Save(BinaryWriter writer)
        {
            writer.Write(nr);
            writer.Write(typ);
            writer.Write(count);
            writer.Write(diameter);
            writer.Write(distance);
            writer.Write(arrangement);
            writer.Write(element);
        }
        public void Load(BinaryReader reader, double version)
        {
            // Reads fields in the order Save writes them, so a change to one must be mirrored in
            // the other.
            nr = reader.ReadInt32();
            typ = reader.ReadString();
            count = reader.ReadInt32();
            diameter = reader.ReadInt32();
            distance = reader.ReadDouble();
            arrangement = reader.ReadString();
            element = reader.ReadString();
        }
    }
}
