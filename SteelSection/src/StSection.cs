/*
 * Describes one steel cross-section. The three-argument constructor maps a family code to a shape
 * and calls GetDT. GetDT reads every row of the named SQLite table through DataBase.sConnection
 * and copies the row whose NAME_CAD equals Name into the public property fields. Re and Rm give
 * yield and tensile strength for the current or a given grade, stepping down as thickness t grows,
 * and Nazwa gives the grade's text. SaveCADData and LoadCADData write and read a fixed subset of
 * fields in one order, so the two must change together.
 */
using System;
using System.Data.SQLite;
using System.IO;
using AnalysisData;
using System.Data;

namespace SteelSection
{
  /// <summary>
  /// Each member is handled in the switches of Re, Rm and Nazwa; a member added here without
  /// matching cases gets Re and Rm of 1 and the name "błąd".
  /// </summary>
  public enum oznaczenie
  {
    S235JR, S235J0, S235J2, S275JR, S275J0, S275J2, S355JR, S355J0, S355J2, S355K2, S450J0
  }
  
  public class StSection: GSection
  {
    
    /// <summary>
    /// Filled by GetDT, which disposes the adapter and resets it to null at its end, while the data
    /// set and table keep the last loaded rows.
    /// </summary>
    private SQLiteDataAdapter m_oDataAdapter = null;
    private DataSet m_oDataSet = null;
    private DataTable m_oDataTable = null;

    /// <summary>
    /// Table name that GetDT queries; only the three-argument constructor sets it.
    /// </summary>
    private String table = "";

    /// <summary>
    /// GetDT fills WEIGHT, AX, AY, AZ, D, BF, TW, TF, RA, RI, IX, IY, IZ, IOMEGA, VY, VPY, VZ and
    /// VPZ; the other fields here are not assigned in this class.
    /// </summary>
    public double AX;
    public double AY;
    public double AZ;
    public double IX;
    public double IY;
    public double IZ;
    public double VY;
    public double VPY;
    public double VZ;
    public double VPZ;
    public double SURFACE;
    public double WEIGHT;
    public double D;
    public double BF;
    public double TW;
    public double TF;
    public double RA;
    public double RI;
    public double S;
    public double ZY;
    public double ZZ;
    public double WX;
    public double WY;
    public double WZ;
    public double GAMMA;
    public double IOMEGA;
    public double LENGHT;
    public double BF2;
    public double TF2;

    private normy norma = normy.EN;
    private shapeFamily sh = shapeFamily.IPE;
    public SimpleShape shtype = SimpleShape.HSS;
    public oznaczenie stal = oznaczenie.S355JR;
    public jezyk lang = jezyk.Polski;
    /// <summary>
    /// Static and shared by all instances: DataBase.sConnection combines these two into the data
    /// source path on each query, so a change affects every later lookup.
    /// </summary>
    public static string InstallationPath = @"c:\DorveLix Scimitar";
    public static string DatabaseFileName = @"SteelSectionsPL.s3db";

    public StSection(shapeFamily shape, String Name) {
      this.shape = shape;
      this.Name = Name;
    }

    /// <summary>
    /// GetDT's result is discarded, so a Name with no matching row leaves the property fields at 0;
    /// database exceptions propagate out of this constructor.
    /// </summary>
    public StSection(String table, String family, String Name) {
      this.shape = FamilyToShape(family);
      this.Name = Name;
      this.table = table;
      GetDT();
    }

    public StSection() {
    }

    public String Name { get; set; }

    public ElementMaterial Material { get { return ElementMaterial.Stal; } }

    public double E { get { return 210E9; } }

    /// <summary>
    /// Shear modulus from E and a Poisson's ratio of 0.3: 210E9 / (2 · (1 + 0.3)) = 210E9 / 2.6 =
    /// 80.769...E9.
    /// </summary>
    public double G {get { return 80.769230769230762E9; }}

    /// <summary>
    /// A, H, B and M are read-only aliases: A is AX, H is D, B is BF and M is WEIGHT.
    /// </summary>
    public double A{get { return AX; }}

    public double Iy{get { return IY; }}

    public double Iz{get { return IZ; }}

    public double H{get { return D; }}

    public double B{get { return BF; }}

    public double M{ get { return WEIGHT; }}

    public oznaczenie Steel
    {
      get { return stal; }
      set { this.stal = value; }
    }

    public shapeFamily shape
    {
      get { return sh; }
      set { sh = value; }
    }

    public int Re(Double t)
    {
      return this.Re(this.stal, t);
    }

    public int Rm(Double t)
    {
      return this.Rm(this.stal, t);
    }

    /// <summary>
    /// Each threshold ends in .1, so a whole-number thickness at a band limit stays in the lower
    /// band. For S355JR, t = 16 gives 355 and t = 20 gives 345. A t at or above the last limit
    /// (400.1, or 150.1 for S450J0) matches no branch, and the method returns 1.
    /// </summary>
    public int Re(oznaczenie ozn, Double t)
    {
      int Re = 1;
      switch (ozn)
      {
        case oznaczenie.S235J0:
        case oznaczenie.S235J2:
        case oznaczenie.S235JR:
          if (t < 16.1) Re = 235;
          else if (t < 40.1) Re = 225;
          else if (t < 100.1) Re = 215;
          else if (t < 150.1) Re = 195;
          else if (t < 200.1) Re = 185;
          else if (t < 250.1) Re = 175;
          else if (t < 400.1) Re = 165;
          break;

        case oznaczenie.S275J0:
        case oznaczenie.S275J2:
        case oznaczenie.S275JR:
          if (t < 16.1) Re = 275;
          else if (t < 40.1) Re = 265;
          else if (t < 63.1) Re = 255;
          else if (t < 80.1) Re = 245;
          else if (t < 100.1) Re = 235;
          else if (t < 150.1) Re = 225;
          else if (t < 200.1) Re = 215;
          else if (t < 250.1) Re = 205;
          else if (t < 400.1) Re = 195;
          break;
        
        case oznaczenie.S355J0:
        case oznaczenie.S355J2:
        case oznaczenie.S355JR:
        case oznaczenie.S355K2:
          if (t < 16.1) Re = 355;
          else if (t < 40.1) Re = 345;
          else if (t < 63.1) Re = 335;
          else if (t < 80.1) Re = 325;
          else if (t < 100.1) Re = 315;
          else if (t < 150.1) Re = 295;
          else if (t < 200.1) Re = 285;
          else if (t < 250.1) Re = 275;
          else if (t < 400.1) Re = 265;
          break;

        case oznaczenie.S450J0:
          if (t < 16.1) Re = 450;
          else if (t < 40.1) Re = 430;
          else if (t < 63.1) Re = 410;
          else if (t < 80.1) Re = 390;
          else if (t < 150.1) Re = 380;
          break;
      }
      return Re;
    }

    /// <summary>
    /// Uses the same banding as Re. For S275 and S355 grades the first band is strictly below 3, so
    /// for S275JR t = 2.5 gives 430 but t = 3 gives 410. Past the last limit the method returns 1.
    /// </summary>
    public int Rm(oznaczenie ozn, Double t)
    {
      int Rm = 1;
      switch (ozn)
      {
        case oznaczenie.S235J0:
        case oznaczenie.S235J2:
        case oznaczenie.S235JR:
          if (t < 100.1) Rm = 360;
          else if (t < 150.1) Rm = 350;
          else if (t < 250.1) Rm = 340;
          else if (t < 400.1) Rm = 330;
          break;

        case oznaczenie.S275J0:
        case oznaczenie.S275J2:
        case oznaczenie.S275JR:
          if (t < 3) Rm = 430;
          else if (t < 100.1) Rm = 410;
          else if (t < 150.1) Rm = 400;
          else if (t < 400.1) Rm = 380;
          break;

        case oznaczenie.S355J0:
        case oznaczenie.S355J2:
        case oznaczenie.S355JR:
        case oznaczenie.S355K2:
          if (t < 3) Rm = 510;
          else if (t < 100.1) Rm = 470;
          else if (t < 400.1) Rm = 450;
          break;

        case oznaczenie.S450J0:
          if (t < 100.1) Rm = 550;
          else if (t < 150.1) Rm = 530;
          break;
      }
      return Rm;
    }

    public String Nazwa()
    {
      return this.Nazwa(this.Steel);
    }

    /// <summary>
    /// An oznaczenie value outside the declared members, such as a cast integer, falls through the
    /// switch and returns the default "błąd".
    /// </summary>
    public String Nazwa(oznaczenie ozn)
    {
      String Nazwa = "błąd";
      switch (ozn)
      {
        case oznaczenie.S235JR:
          Nazwa = "S235JR";
          break;

        case oznaczenie.S235J0:
          Nazwa = "S235J0";
          break;

        case oznaczenie.S235J2:
          Nazwa = "S235J2";
          break;

        case oznaczenie.S275JR:
          Nazwa = "S275JR";
          break;

        case oznaczenie.S275J0:
          Nazwa = "S275J0";
          break;

        case oznaczenie.S275J2:
          Nazwa = "S275J2";
          break;

        case oznaczenie.S355JR:
          Nazwa = "S355JR";
          break;

        case oznaczenie.S355J0:
          Nazwa = "S355J0";
          break;

        case oznaczenie.S355J2:
          Nazwa = "S355J2";
          break;

        case oznaczenie.S355K2:
          Nazwa = "S355K2";
          break;

        case oznaczenie.S450J0:
          Nazwa = "S450J0";
          break;
      }
      return Nazwa;
    }

    /// <summary>
    /// Maps a database family code to a shapeFamily by exact, case-sensitive comparison. Codes "C"
    /// and "UAP" give UNS, the same as the starting value, while any code not listed, including
    /// null, gives INV. Both "RO" and "RS" give RO.
    /// </summary>
    public static shapeFamily FamilyToShape(string family)
    {
      shapeFamily sh = shapeFamily.UNS;
      if (family == "C" || family == "UAP") sh = shapeFamily.UNS;
      else if (family == "CE") sh  = shapeFamily.UAE;
      else if (family == "AHBP" || family == "AHEB" || family == "HEB" || family == "HEC" ||
              family == "HD" || family == "HL" || family == "HLA" || family == "HLAA" || family == "HLB" ||
              family == "HLM" || family == "HLR" || family == "HP") sh = shapeFamily.HEB;
      else if (family == "HE" || family == "HEAA" || family == "HEA") sh = shapeFamily.HEA;
      else if (family == "HEM") sh = shapeFamily.HEM;
      else if (family == "HKS") sh = shapeFamily.HKW;
      else if (family == "IKS") sh = shapeFamily.IKW;
      else if (family == "IKSH") sh = shapeFamily.IKWH;
      else if (family == "IN" || family == "AIN" || family == "AINP") sh = shapeFamily.INP;
      else if (family == "IPE" || family == "AIPE" || family == "IPEA" || family == "AIEP" || family == "IPEO" || family == "IPEV") sh = shapeFamily.IPE;
      else if (family == "IPBP") sh = shapeFamily.IPBP;
      else if (family == "IPBS") sh = shapeFamily.IPBS;
      else if (family == "T" || family == "TB" || family == "IT" || family == "HEBT" || family == "IPET") sh = shapeFamily.IT;
      else if (family == "LN" || family == "LNR" ) sh = shapeFamily.LN;
      else if (family == "LR" || family == "LRR") sh = shapeFamily.LR;
      else if (family == "PO") sh = shapeFamily.PO;
      else if (family == "RK") sh = shapeFamily.RK;
      else if (family == "RP") sh = shapeFamily.RP;
      else if (family == "RO") sh = shapeFamily.RO;
      else if (family == "RS") sh = shapeFamily.RO;
      else if (family == "CPZ") sh = shapeFamily.CPZ; 
      else sh = shapeFamily.INV;
      return sh;
    }
 
    /// <summary>
    /// Reads the entire table and scans it linearly, stopping at the first row whose NAME_CAD text
    /// equals Name. Returns false with the fields untouched when no row matches.
    /// </summary>
    public bool GetDT()
    {
      bool bRetVal = false;
      using SQLiteConnection oConnection = new SQLiteConnection(DataBase.sConnection);
      using SQLiteCommand oCommand = oConnection.CreateCommand();
      oCommand.CommandText = "SELECT * FROM " + DataBase.QuoteIdentifier(this.table);
      m_oDataAdapter = new SQLiteDataAdapter(oCommand.CommandText, oConnection);
      SQLiteCommandBuilder oCommandBuilder = new SQLiteCommandBuilder(m_oDataAdapter);
      m_oDataSet = new DataSet();
      m_oDataAdapter.Fill(m_oDataSet);
      m_oDataTable = m_oDataSet.Tables[0];
      foreach (DataRow dr in m_oDataTable.Rows)
      {
        if (dr["NAME_CAD"].ToString() == this.Name)
        {
          // Each column read here must hold a floating-point value, because unboxing with (double)
          // throws InvalidCastException for any other stored type, including DBNull.
          WEIGHT = (double)dr["MASS"];
          AX = (double)dr["SX"];
          AY = (double)dr["SY"];
          AZ = (double)dr["SZ"];
          // Column names differ from field names: H goes to D, B to BF, EA to TW, ES to TF and RS
          // to RI.
          D = (double)dr["H"];
          BF = (double)dr["B"];
          TW = (double)dr["EA"];
          TF = (double)dr["ES"];
          RA = (double)dr["RA"];
          RI = (double)dr["RS"];
          IX = (double)dr["IX"];
          IY = (double)dr["IY"];
          IZ = (double)dr["IZ"];
          IOMEGA = (double)dr["IOMEGA"];
          VY = (double)dr["VY"];
          VPY = (double)dr["VPY"];
          VZ = (double)dr["VZ"];
          VPZ = (double)dr["VPZ"];
          bRetVal = true;
          break;
        }
      }
      // Releases the adapter; the connection and command are disposed by their using declarations
      // when the method returns.
      if (m_oDataAdapter != null) { m_oDataAdapter.Dispose(); m_oDataAdapter = null; }
      return bRetVal;
    }

    /// <summary>
    /// Writes Name, the shape as Int32, then seven doubles. LoadCADData reads them back in exactly
    /// this order, so a change to one needs the same change to the other.
    /// </summary>
    public void SaveCADData(BinaryWriter o)
    {
      o.Write(this.Name);
      o.Write((int)this.shape);
      o.Write(this.D);
      o.Write(this.BF);
      o.Write(this.TW);
      o.Write(this.TF);
      o.Write(this.RA);
      o.Write(this.RI);
      o.Write(this.WEIGHT);
    }
   
    /// <summary>
    /// Restores only the fields SaveCADData writes. The shape integer is cast back without a range
    /// check, so the stream must come from SaveCADData.
    /// </summary>
    public void LoadCADData(BinaryReader reader, double version)
    {
      this.Name = reader.ReadString();
      this.shape = (shapeFamily)reader.ReadInt32();
      this.D = reader.ReadDouble();
      this.BF = reader.ReadDouble();
      this.TW = reader.ReadDouble();
      this.TF = reader.ReadDouble();
      this.RA = reader.ReadDouble();
      this.RI = reader.ReadDouble();
      this.WEIGHT = reader.ReadDouble();
    }
  }
}
