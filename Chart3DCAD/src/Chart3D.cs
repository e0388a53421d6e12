namespace Chart3DCAD
{
  /// <summary>
  /// Base of the charts: the vertex buffer that their SetPoint methods write.
  /// </summary>
  public class Chart3D
  {
    protected Vertex3D[] m_vertices;

    /// <summary>
    /// Allocates room for nSize vertices; earlier vertices are dropped.
    /// </summary>
    public void SetSize(int nSize)
    {
      m_vertices = new Vertex3D[nSize];
    }
  }
}
