/*
 * Builds the flat vertex list of a triangle-list chart, then turns it into a ColorMesh3D. Each
 * shape method writes a fixed run of vertices starting at a caller-chosen index in the inherited
 * m_vertices array: three consecutive vertices per triangle, all in one colour. The caller passes
 * the index in and advances it by the number of vertices written. GetMeshesGMB then copies the
 * first vertexNr entries into a mesh and groups every three consecutive indices into one triangle,
 * so the run order of each shape decides its triangles.
 */
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System;

namespace Chart3DCAD
{
  /// <summary>
  /// This is a class that is simple special kind of 3D chart
  /// It can be used as a simple 3D chart
  /// </summary>
  public class UniformSurfaceChart3D : Chart3D
  {
    /// <summary>
    /// Unlike the Point3D overloads this one has no upper bound check, so an index at or past
    /// m_vertices.Length throws instead of being ignored; a fresh Vertex3D replaces whatever sat in
    /// the slot, resetting selected and nMinI.
    /// </summary>
    public void SetPoint(int nI, double x, double y, double z, Color color)
    {
      m_vertices[nI] = new Vertex3D();
      m_vertices[nI].x = x;
      m_vertices[nI].y = y;
      m_vertices[nI].z = z;
      m_vertices[nI].color = color;
    }

    /// <summary>
    /// Out-of-range indices at or above the array length are silently dropped, which lets a shape
    /// run past the end without an exception; a negative index still throws.
    /// </summary>
    public void SetPoint(int nI, Point3D pkt, Color color)
    {
      if (nI >= m_vertices.Length) { return; }
      m_vertices[nI] = new Vertex3D();
      m_vertices[nI].x = pkt.X;
      m_vertices[nI].y = pkt.Y;
      m_vertices[nI].z = pkt.Z;
      m_vertices[nI].color = color;
    }

    /// <summary>
    /// Stores the point exactly as given, with no offset applied, and behaves the same as the
    /// Point3D SetPoint overload.
    /// </summary>
    public void SetOffsetPoint(int nI, Point3D pkt, Color color)
    {
      if (nI >= m_vertices.Length) { return; }
      m_vertices[nI] = new Vertex3D();
      m_vertices[nI].x = pkt.X;
      m_vertices[nI].y = pkt.Y;
      m_vertices[nI].z = pkt.Z;
      m_vertices[nI].color = color;
    }

    /// <summary>
    /// The slot must already hold a Vertex3D, otherwise reading it through the null entry throws.
    /// </summary>
    public void SelectPanelPoints(int nI, bool bselection)
    {
      m_vertices[nI].selected = bselection;
    }

    /// <summary>
    /// Writes the same quad as SetGraphLine3D twice: first lifted by 0.0005 times vOrt, then
    /// shifted back by 0.001, so the copies sit 0.001 times vOrt apart, one on each side of the
    /// original plane, with identical winding. Returns 12, the number of vertices used.
    /// </summary>
    public int SetGraphDLine3D(int vert, Point3D start, Point3D end, Vector3D vOrt,
                                      Color color, double width)
    {
      Point3D startShifted, endShifted;
      Vector3D normal = CalculateNormal(start, end, vOrt);
      startShifted = Vector3D.Add(width * normal, start);
      endShifted = Vector3D.Add(width * normal, end);
      start = Vector3D.Add(0.0005 * vOrt, start);
      end = Vector3D.Add(0.0005 * vOrt, end);
      startShifted = Vector3D.Add(0.0005 * vOrt, startShifted);
      endShifted = Vector3D.Add(0.0005 * vOrt, endShifted);
      SetPoint(vert, start, color);
      SetPoint(vert + 1, end, color);
      SetPoint(vert + 2, endShifted, color);
      SetPoint(vert + 3, start, color);
      SetPoint(vert + 4, endShifted, color);
      SetPoint(vert + 5, startShifted, color);
      // The offset is applied to the already-lifted points, so -0.001 leaves them at -0.0005 times
      // vOrt relative to the inputs.
      start = Vector3D.Add(-0.001 * vOrt, start);
      end = Vector3D.Add(-0.001 * vOrt, end);
      startShifted = Vector3D.Add(-0.001 * vOrt, startShifted);
      endShifted = Vector3D.Add(-0.001 * vOrt, endShifted);
      SetPoint(vert + 6, start, color);
      SetPoint(vert + 7, end, color);
      SetPoint(vert + 8, endShifted, color);
      SetPoint(vert + 9, start, color);
      SetPoint(vert + 10, endShifted, color);
      SetPoint(vert + 11, startShifted, color);
      return 12;
    }

    /// <summary>
    /// Emits one quad as two triangles (start, end, endShifted) and (start, endShifted,
    /// startShifted). The offset direction is cross(end - start, vOrt), not normalised, so the real
    /// width is width times the segment length times |vOrt| times the sine between them. Example:
    /// start (0,0,0), end (1,0,0), vOrt (0,0,1), width 0.1 gives normal (0,-1,0) and shifted points
    /// (0,-0.1,0) and (1,-0.1,0). Returns 6.
    /// </summary>
    public int SetGraphLine3D(int vert, Point3D start, Point3D end, Vector3D vOrt,
                                Color color, double width)
    {
      Point3D startShifted, endShifted;
      Vector3D normal = CalculateNormal(start, end, vOrt);
      startShifted = Vector3D.Add(width * normal, start);
      endShifted = Vector3D.Add(width * normal, end);
      SetPoint(vert, start, color);
      SetPoint(vert + 1, end, color);
      SetPoint(vert + 2, endShifted, color);
      SetPoint(vert + 3, start, color);
      SetPoint(vert + 4, endShifted, color);
      SetPoint(vert + 5, startShifted, color);
      return 6;
    }

    /// <summary>
    /// Emits two quads: the first spans the segment and its copy moved by width times vOrt; the
    /// second reaches from start and end to that copy moved further along cross(end - start,
    /// startShifted - end). Neither direction is normalised. Returns 12.
    /// </summary>
    public int SetLGraphLine3D(int vert, Point3D start, Point3D end, Vector3D vOrt,
                                      Color color, double width)
    {
      Point3D startShifted = Vector3D.Add(width * vOrt, start);
      Point3D endShifted = Vector3D.Add(width * vOrt, end);
      Vector3D normal = CalculateNormal(start, end, startShifted);
      Point3D startShifted2 = Vector3D.Add(width * normal, startShifted);
      Point3D endShifted2 = Vector3D.Add(width * normal, endShifted);
      SetPoint(vert, start, color);
      SetPoint(vert + 1, end, color);
      SetPoint(vert + 2, endShifted, color);
      SetPoint(vert + 3, start, color);
      SetPoint(vert + 4, endShifted, color);
      SetPoint(vert + 5, startShifted, color);
      SetPoint(vert + 6, start, color);
      SetPoint(vert + 7, end, color);
      SetPoint(vert + 8, endShifted2, color);
      SetPoint(vert + 9, start, color);
      SetPoint(vert + 10, endShifted2, color);
      SetPoint(vert + 11, startShifted2, color);
      return 12;
    }

    public void SetLine3D(int vert, Point3D start, Point3D end, Color color)
    {
      Vector3D normalPlus = new Vector3D();
      Vector3D normalMinus = new Vector3D();
      Point3D pCenter = new Point3D((start.X + end.X) / 2.0,
            (start.Y + end.Y) / 2.0, (start.Z + end.Z) / 2.0);
      normalPlus = CalculateNormal(start, end, pCenter);
      normalPlus.Normalize();
      double thickness1 = 0.01;
      double thickness2 = 0.01;

      normalPlus = thickness1 * normalPlus;

      Point3D startPlus = Vector3D.Add(normalPlus, start);
      Point3D startMinus = Vector3D.Add(-1.0 * normalPlus, startPlus);

      normalMinus = CalculateNormal(start, end, startPlus);
      normalMinus.Normalize();
      normalMinus = thickness2 * normalMinus;

      Point3D endMinus = Vector3D.Add(-1.0 * normalMinus, startPlus);
      Point3D endPlus = Vector3D.Add(normalMinus, startPlus);
    }

    /// <summary>
    /// Writes a box around the segment start to end as 36 vertices, twelve triangles for six faces,
    /// and returns nothing, so the caller must advance its index by 36 itself. The point k fixes
    /// the box's rotation about the segment; the width and height half-extents are normalised, so
    /// weight and height are true sizes.
    /// </summary>
    public void SetRectangleBar3D(int vert, Point3D start, Point3D end, Point3D k,
                                    double weight, double height, Color color)
    {
      Vector3D normalWidth = new Vector3D();
      Vector3D normalHeight = new Vector3D();
      normalWidth = CalculateNormal(start, end, k);
      normalWidth.Normalize();
      double thickness1 = weight / 2.0;
      double thickness2 = height / 2.0;

      normalWidth = thickness1 * normalWidth;

      Point3D startPlus = Vector3D.Add(normalWidth, start);
      // Here startPlus - end equals (start - end) plus normalWidth, so this cross product equals
      // cross(end - start, normalWidth), which is perpendicular to both the segment and the width
      // direction.
      normalHeight = CalculateNormal(start, end, startPlus);
      normalHeight.Normalize();
      normalHeight = thickness2 * normalHeight;
      startPlus = Vector3D.Add(-1.0 * normalHeight, startPlus);

      // The four corners around start are start ±normalWidth ±normalHeight; for example endMinus
      // is start + normalWidth + normalHeight and endPlus is start - normalWidth - normalHeight.
      // The suffix-2 corners repeat this around end.
      Point3D endMinus = Vector3D.Add(2.0 * normalHeight, startPlus);
      Point3D startMinus = Vector3D.Add(-2.0 * normalWidth, endMinus);
      Point3D endPlus = Vector3D.Add(-2.0 * normalWidth, startPlus);

      Point3D startPlus2 = Vector3D.Add(normalWidth, end);
      startPlus2 = Vector3D.Add(-1.0 * normalHeight, startPlus2);

      Point3D endMinus2 = Vector3D.Add(2.0 * normalHeight, startPlus2);
      Point3D startMinus2 = Vector3D.Add(-2.0 * normalWidth, endMinus2);
      Point3D endPlus2 = Vector3D.Add(-2.0 * normalWidth, startPlus2);

      // Order of the six-vertex groups: the +width side, the -width side, the -height side, the
      // +height side, then the cap at start and the cap at end.
      SetPoint(vert, startPlus, color);
      SetPoint(vert + 1, startPlus2, color);
      SetPoint(vert + 2, endMinus, color);
      SetPoint(vert + 3, endMinus, color);
      SetPoint(vert + 4, startPlus2, color);
      SetPoint(vert + 5, endMinus2, color);
      SetPoint(vert + 6, endPlus, color);
      SetPoint(vert + 7, endPlus2, color);
      SetPoint(vert + 8, startMinus, color);
      SetPoint(vert + 9, startMinus, color);
      SetPoint(vert + 10, endPlus2, color);
      SetPoint(vert + 11, startMinus2, color);
      SetPoint(vert + 12, startPlus, color);
      SetPoint(vert + 13, startPlus2, color);
      SetPoint(vert + 14, endPlus, color);
      SetPoint(vert + 15, endPlus, color);
      SetPoint(vert + 16, startPlus2, color);
      SetPoint(vert + 17, endPlus2, color);
      SetPoint(vert + 18, endMinus, color);
      SetPoint(vert + 19, endMinus2, color);
      SetPoint(vert + 20, startMinus, color);
      SetPoint(vert + 21, startMinus, color);
      SetPoint(vert + 22, endMinus2, color);
      SetPoint(vert + 23, startMinus2, color);
      SetPoint(vert + 24, startPlus, color);
      SetPoint(vert + 25, endMinus, color);
      SetPoint(vert + 26, endPlus, color);
      SetPoint(vert + 27, endPlus, color);
      SetPoint(vert + 28, endMinus, color);
      SetPoint(vert + 29, startMinus, color);
      SetPoint(vert + 30, startPlus2, color);
      SetPoint(vert + 31, endMinus2, color);
      SetPoint(vert + 32, endPlus2, color);
      SetPoint(vert + 33, endPlus2, color);
      SetPoint(vert + 34, endMinus2, color);
      SetPoint(vert + 35, startMinus2, color);
    }

    /// <summary>
    /// No bounds check; the slot must already hold a vertex.
    /// </summary>
    public void SetColor(int nI, Color color)
    {
      m_vertices[nI].color = color;
    }

    public void SetZToAll(double z, int vertexNr)
    {
    }

    /// <summary>
    /// Also records each vertex's own index in nMinI. Triangle j uses vertices 3j, 3j+1 and 3j+2,
    /// so 36 vertices yield triangles 0 to 11. Every slot below vertexNr must be filled, or reading
    /// it throws.
    /// </summary>
    public ColorMesh3D GetMeshesGMB(int vertexNr, int meshSize)
    {
      ColorMesh3D mesh = new ColorMesh3D();
      mesh.SetSize(vertexNr, meshSize);
      for (int i = 0; i < vertexNr; i++)
      {
        Vertex3D ver = m_vertices[i];
        m_vertices[i].nMinI = i;
        mesh.SetPoint(i, new Point3D(ver.x, ver.y, ver.z));
        mesh.SetColor(i, ver.color);
      }
      int j = 0;
      for (int i = 0; i < vertexNr; i = i + 3)
      {
        int nI0 = i;
        int nI1 = i + 1;
        int nI2 = i + 2;
        mesh.SetTriangle(j, nI0, nI1, nI2);
        j++;
      }
      return mesh;
    }

    /* private methods */
    private Vector3D CalculateNormal(Point3D p0, Point3D p1, Point3D p2)
    {
      Vector3D v0 = new Vector3D(p1.X - p0.X, p1.Y - p0.Y, p1.Z - p0.Z);
      Vector3D v1 = new Vector3D(p2.X - p1.X, p2.Y - p1.Y, p2.Z - p1.Z);
      return Vector3D.CrossProduct(v0, v1);
    }

    /// <summary>
    /// Unnormalised cross of the segment direction with v1; zero when v1 is parallel to the
    /// segment.
    /// </summary>
    private Vector3D CalculateNormal(Point3D p0, Point3D p1, Vector3D v1)
    {
      Vector3D v0 = new Vector3D(p1.X - p0.X, p1.Y - p0.Y, p1.Z - p0.Z);
      return Vector3D.CrossProduct(v0, v1);
    }

    /// <summary>
    /// Rotates the point about an axis through center with direction vert; the WPF Quaternion
    /// constructor takes the angle i in degrees.
    /// </summary>
    private Point3D GetRotatedPoint(Point3D rotate, Point3D center, Vector3D vert, double i)
    {
      Matrix3D myMatrix = new Matrix3D();
      Quaternion myQuaternion = new Quaternion(vert, i);
      myMatrix.RotateAt(myQuaternion, center);
      Point3D rotatedPoint = myMatrix.Transform(rotate);
      return rotatedPoint;
    }
  }

  public class Vertex3D
  {
    public Color color;
    public double x;
    public double y;
    public double z;

    /// <summary>
    /// Set to the vertex's own array index by GetMeshesGMB.
    /// </summary>
    public int nMinI;
    public int nMaxI;
    public bool selected = false;
  }
}
