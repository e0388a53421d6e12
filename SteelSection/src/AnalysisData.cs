namespace AnalysisData
{
  /// <summary>
  /// Common type of the sections used in analysis; nothing calls through it yet.
  /// </summary>
  public interface GSection
  {
  }

  public enum normy { EN }

  public enum shapeFamily { IPE, UNS, UAE, HEB, HEA, HEM, HKW, IKW, IKWH, INP, IPBP, IPBS, IT, LN, LR, PO, RK, RP, RO, CPZ, INV }

  public enum SimpleShape { HSS }

  public enum jezyk { Polski }

  public enum ElementMaterial { Stal }
}
