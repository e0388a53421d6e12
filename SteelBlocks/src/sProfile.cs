/*
 * Holds the name, number and dimensions of a steel section or sheet, derives half-sizes and a
 * sheet mass from them, and can be copied, ordered by nr and written to or read from a binary
 * stream. Load must read the values in the same order that Save writes them, or every later field
 * is misread.
 */
using System;
using System.IO;

namespace SteelBlocks
{
    public class sProfile : ICloneable, IComparable
    {
        string _sectionName = "no name";
        public bool IsProfile = true;

        public sProfile()
        {
        }

        public string Name
        {
            get { return _sectionName; }
            set { _sectionName = value; }
        }
        public int nr { get; set; }
        public double dl { get; set; }
        public double m { get; set; }
        public string Stal { get; set; }
        public double t { get; set; }
        public double bl { get; set; }
        public double h { get; set; }
        public double angle { get; set; }
        public double rotation { get; set; }
        public bool   bOrient { get; set; }

        public double GetProfilCenterDim()
        {
            return bl * 0.5;
        }

        public double GetProfilCenterHight()
        {
            return h * 0.5;
        }

        /// <summary>
        /// Multiplies t by bl by 0.00785 and overwrites any earlier m; for example t = 10 and bl =
        /// 100 give m = 7.85.
        /// </summary>
        public void CalcSheetMass()
        {
            m = t * bl * 0.00785;
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Orders profiles by nr alone; a null or a non-sProfile argument falls through to the
        /// throw.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is sProfile)
            {
                sProfile s = (sProfile)obj;
                return nr.CompareTo(s.nr);
            }

            throw new ArgumentException("Object is not a sProfile");
        }

        /// <summary>
        /// Writes eight values in a fixed order; Stal must be set first, since
        /// BinaryWriter.Write(string) rejects null.
        /// </summary>
        public void Save(BinaryWriter writer)
        {
            writer.Write(Name);
            writer.Write(Stal);
            writer.Write(nr);
            writer.Write(dl);
            writer.Write(m);
            writer.Write(bl);
            writer.Write(t);
            writer.Write(IsProfile);
        }

        public void Load(BinaryReader reader, double version)
        {
            Name   = reader.ReadString();
            Stal   = reader.ReadString();
            nr     = reader.ReadInt32();
            dl     = reader.ReadDouble();
            m      = reader.ReadDouble();
            bl     = reader.ReadDouble();
            t      = reader.ReadDouble();
            IsProfile = reader.ReadBoolean();
        }
    }
}
