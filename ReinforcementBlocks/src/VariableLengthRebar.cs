/*
 * Flag plus start, end and step values for a variable-length rebar.
 */
namespace ReinforcementBlocks
{
    public class VariableLengthRebar
    {
        public bool isVariable;
        public double start;
        public double end;
        public double step;
    }
}
