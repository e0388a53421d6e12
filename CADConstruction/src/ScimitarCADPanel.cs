using System.Collections.Generic;
using System.Windows.Media.Media3D;

namespace CADConstruction
{
    public class ScimitarCADPanel
    {
        public int Nr;
        public List<Point3D> Points = new List<Point3D>(); //kontur
    }
}
