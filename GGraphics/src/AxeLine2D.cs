/*
 * Wraps a GeoLine with a name so a named 2D axis line can be written to and read from a binary
 * stream, line first and then name.
 */
using System.Windows;
using System.Windows.Media.Media3D;
using System.IO;

namespace GGraphics
{
    public class AxeLine2D
    {
        public GeoLine line;
        public string name;

        public AxeLine2D()
        {
            line = new GeoLine();
        }

        public AxeLine2D(Point p1, Point p2, string nazwa)
        {
            line = new GeoLine(p1, p2, 8);
            name = nazwa;
        }

        public void Save(BinaryWriter writer, Point InPt)
        {
            this.line.Save(writer, InPt);
            writer.Write(this.name);
        }

        /// <summary>
        /// Reads in the same order Save writes, so the GeoLine fields must come before the name
        /// string in the stream.
        /// </summary>
        public void Load(BinaryReader reader, int version)
        {
            this.line.Load(reader, version);
            this.name = reader.ReadString();
        }
    }
}
