using System.Collections.Generic;

namespace CADConstruction
{
    public class ScimitarCADBeam
    {
        public string Name;
        // One value for each calculation point along the beam.
        public List<double> as1 = new List<double>();
        public List<double> as2 = new List<double>();
        public List<double> st = new List<double>();
    }
}
