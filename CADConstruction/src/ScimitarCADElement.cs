namespace CADConstruction
{
    public class ScimitarCADElement
    {
        public int panel_num;
        public int[] Nodes = new int[4]; //numery wezlow, 0 na czwartym miejscu dla trojkata
        public int ileNodes;
    }
}
