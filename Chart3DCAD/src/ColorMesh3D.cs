using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace Chart3DCAD
{
  /// <summary>
  /// Triangle mesh with one colour a vertex, as GetMeshesGMB fills it for a view to draw.
  /// </summary>
  public class ColorMesh3D
  {
    public Point3D[] points;
    public Color[] colors;
    public Triangle3D[] triangles;

    public void SetSize(int nVertNo, int nTriNo)
    {
      points = new Point3D[nVertNo];
      colors = new Color[nVertNo];
      triangles = new Triangle3D[nTriNo];
    }

    public void SetPoint(int nI, Point3D pt)
    {
      points[nI] = pt;
    }

    public void SetColor(int nI, Color color)
    {
      colors[nI] = color;
    }

    public void SetTriangle(int nI, int m0, int m1, int m2)
    {
      triangles[nI] = new Triangle3D(m0, m1, m2);
    }
  }
}
