/*
 * Holds a triangle as three public integer indices copied from the constructor's arguments.
 */
namespace Chart3DCAD
{
    public class Triangle3D
    {
        public int n0;
        public int n1;
        public int n2;
        public Triangle3D(int m0, int m1, int m2)
        {
            n0 = m0;
            n1 = m1;
            n2 = m2;
        }

    }
}
