namespace GGraphics
{
    /// <summary>
    /// Rectangle given by its corner X0, Y0, its height h and its width b.
    /// </summary>
    public class CRectangle
    {
        public double X0, Y0, h, b;
    }
}
