/*
 * Models one reinforcement bar. A shape code chooses how the segment lengths A–H, the end hooks
 * and the bending diameter define the bar. The class turns them into a cut length (dl), an overall
 * dimension and a height, taking anchorage, lap and hook lengths from per-diameter tables. The
 * static settings at the top are shared by every instance and choose the table and formula family,
 * so changing one changes the results of all bars. Cut, Extend, SetRebarDimension,
 * SetMaxRebarDimension and RemoveHook edit segments and then call CalcDl before CalcDim.
 * SetDimensionToRebarShape, SetEnding and SetRebarPointsToDimensions only move values and leave dl
 * as it was until CalcDl runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.IO;
using System.Windows.Media.Imaging;
using System.Windows.Media.Effects;


namespace ReinforcementBlocks
{
    /// <summary>
    /// Bars sort by nr through CompareTo. Clone is a shallow MemberwiseClone, so a copy shares the
    /// RebarCodes list and brush references with the original, while its value fields are
    /// independent.
    /// </summary>
    public class rBar : IComparable, ICloneable
    {
        /// <summary>
        /// Shared selector read by Hook, Zaklad, ZakladC, Przesuniecie and the bs branches of
        /// SetDimensionToRebarShape and SetMaxRebarDimension; ejg is the default.
        /// </summary>
        static public standard Standard = standard.ejg;
        /// <summary>
        /// When set, Zaklad takes its value from the Bet table and ignores Standard altogether.
        /// </summary>
        static public bool bAnchor = true;
        /// <summary>
        /// Only the value BS changes CalcDl, choosing the formulas that deduct bend allowances;
        /// every other value gives plain segment sums.
        /// </summary>
        static public lenghtCalcMethod dlMethod = lenghtCalcMethod.sum;
        /// <summary>
        /// Multiplies table values, default lengths and the diameter terms in CalcDl; the shown
        /// code never applies it to the segment lengths A–H.
        /// </summary>
        static public double unitFactor = 1;
        static public bool bUseOverlappingInLenghtCalc = true;
        /// <summary>
        /// Evaluated once when the type is initialised, so assigning unitFactor later does not
        /// rescale this limit; CalcDl compares dl against it to count laps.
        /// </summary>
        static public int maxRebarLenght = (int)(12000 * unitFactor);
        /// <summary>
        /// Multiplier of diameter for the default bending diameter, read by the constructors and by
        /// SetFO for fiG; with diameter 12 it gives FO 240.
        /// </summary>
        static public double rebarBendingFactor = 20;

        #region Dictionaries
        //średnice, dopuszczalne naprężenia
        static public Dictionary<int, int> Bet = new Dictionary<int, int> { { 6, 300 },  { 8, 400 },  { 10, 500 }, { 12, 600 }, { 14, 700 }, { 16, 750 }, { 18, 850 },  { 20, 950 }, { 22, 1200 }, { 25, 1250 }, { 28, 1400 }, { 32, 1500 }, { 40, 1600 } };
        /// <summary>
        /// Each table maps bar diameter to a length. Bet, just above, feeds Zaklad when bAnchor is
        /// set, and BetC feeds ZakladC under the user standard. A diameter missing from a table
        /// falls back to a fixed default in the method that reads it.
        /// </summary>
        static public Dictionary<int, int> BetC = new Dictionary<int, int> { { 6, 350 },  { 8, 470 },  { 10, 580 }, { 12, 700 }, { 14, 820 }, { 16, 930 }, { 18, 1050 }, { 20, 1170 }, { 22, 1290 }, { 25, 1500 }, { 28, 1680 }, { 32, 1870 }, { 40, 2400 } };
        static public Dictionary<int, int> BetZ = new Dictionary<int, int> { { 6, 490 },  { 8, 650 },  { 10, 800 }, { 12, 1000 }, { 14, 1170 }, { 16, 1300 }, { 18, 1460 }, { 20, 1600 }, { 22, 1670 }, { 25, 2000 }, { 28, 2240 }, { 32, 2600 }, { 40, 3200 } };
        //średnice, długość haków
        static public Dictionary<int, int> Hooks = new Dictionary<int, int> { {  6,  60}, {  8,  80}, { 10, 100}, { 12, 120}, {14, 140}, {16, 160}, {18, 180}, { 20, 200}, { 22, 220}, { 25, 250}, { 28, 280}, { 32, 320}, { 40, 400} };
        /// <summary>
        /// Used by Hook instead of Hooks when Standard is bs; from diameter 20 up its values equal
        /// those of Hooks.
        /// </summary>
        static public Dictionary<int, int> Hooks_BS = new Dictionary<int, int> { {  6,  45}, {  8,  60}, { 10,  70}, { 12,  85}, { 14, 105}, {16, 115}, {18, 135}, { 20, 200}, { 22, 220}, { 25, 250}, { 28, 280}, { 32, 320}, { 40, 400} };
        /// <summary>
        /// Read by LoopHook, which CalcDl and GetMaxRebarDimension use for the 180-degree hook
        /// kinds h180 and minush180.
        /// </summary>
        static public Dictionary<int, int> LoopHooks = new Dictionary<int, int> { {  6, 115}, {  8, 150}, { 10, 190}, { 12, 230}, {14, 270}, {16, 305}, {18, 340}, { 20, 440}, { 22, 500}, { 25, 575}, { 28, 650}, { 32, 740}, { 40, 920} };
        /// <summary>
        /// Read by PL; this table and PG150 also list diameter 50, which the other tables do not.
        /// </summary>
        static public Dictionary<int, int> PL150 = new Dictionary<int, int> { {  6, 110}, {  8, 115}, { 10, 130}, { 12, 160}, { 14, 185}, { 16, 210}, { 18, 250}, { 20, 290}, { 22, 330}, { 25, 365}, { 28, 415}, { 32, 465}, { 40, 580}, {50, 725} };
        static public Dictionary<int, int> PG150 = new Dictionary<int, int> { {  6, 110}, {  8, 115}, { 10, 120}, { 12, 125}, { 14, 130}, { 16, 130}, { 18, 160}, { 20, 190}, { 22, 330}, { 25, 240}, { 28, 415}, { 32, 465}, { 40, 380}, {50, 475} };
        #endregion

        #region Variables - wariables
        public double wsp;
        public int nr { get; set; }
        /// <summary>
        /// Cut length. CalcDl overwrites it from the segments, hooks and laps, while the
        /// three-argument constructor and Load store a given value without recomputing it.
        /// </summary>
        public double dl { get; set; }
        /// <summary>
        /// When true, FO ignores _fo and returns hookDiameter(); SetFO sets it only for the fiHook
        /// option, and IsTheSame compares it.
        /// </summary>
        public bool isStirrup;
        public string typ = "#";
        public string Stal { get; set; }
        /// <summary>
        /// Key into every per-diameter table. Changing it through Fi does not recompute _fo, so FO
        /// keeps the value derived from the old diameter until SetFO or the FO setter runs.
        /// </summary>
        public int diameter = 12;
        public bool bEdited;
        /// <summary>
        /// Held in radians; the Angle property converts to and from degrees, and Save writes the
        /// radian value.
        /// </summary>
        public double angle = 0;
        public bool bOrient = false;
        public BendingViewOption bendingViewOption = BendingViewOption.side;
        public string desc = "no poly handle";
        public string notes = "";
        /// <summary>
        /// Shape code that every switch below branches on to decide which segments are fixed and
        /// which one varies; codes without a case fall to defaults that differ per method. Also
        /// exposed as Kod.
        /// </summary>
        public int codeIndex = 0;
        /// <summary>
        /// Segment lengths whose meaning depends on codeIndex; for some codes pairs such as A and C
        /// in code 15, or B and D in code 46, form a sloped leg and its offset, combined through
        /// Pythagoras in CalcDim.
        /// </summary>
        public double A = 0;
        public double B = 0;
        public double C = 0;
        public double D = 0;
        public double E = 0;
        public double F = 0;
        public double G = 0;
        public double H = 0;
        /// <summary>
        /// Per-segment angles, stored in radians and exposed in degrees through AngleA to AngleH;
        /// neither Save nor Reset touches them.
        /// </summary>
        public double angleA = 0;
        public double angleB = 0;
        public double angleC = 0;
        public double angleD = 0;
        public double angleE = 0;
        public double angleF = 0;
        public double angleG = 0;
        public double angleH = 0;
        /// <summary>
        /// Bending diameter for non-stirrup bars, set at construction from diameter *
        /// rebarBendingFactor and replaced through FO or SetFO.
        /// </summary>
        private double _fo = 0;
        /// <summary>
        /// Hook kinds at each end; CalcDl adds Hook() for the 90 and 135 degree kinds and
        /// LoopHook() for the 180 degree kinds.
        /// </summary>
        public rhook leftHook = rhook.none;
        public rhook rightHook = rhook.none;
        /// <summary>
        /// Quantity accumulated by AddQuantity and exposed as text by Count.
        /// </summary>
        private int _count;
        public bool bMonit = true;
        /// <summary>
        /// While false, RowBackground reports yellow instead of the stored brush; ClearQuantity
        /// sets it back to true.
        /// </summary>
        public bool CalcSuccessful = true;
        private System.Windows.Media.Brush _rowBackground = Brushes.White;
        /// <summary>
        /// Instance list of shape codes; because Clone is shallow, a clone shares this same list
        /// object.
        /// </summary>
        public List<int> RebarCodes = new List<int>(new int[] { 0, 1, 11, 12, 13, 14, 15, 21, 23, 24, 25, 26, 27, 28, 29,
                                                                   31, 33, 34, 35, 36, 41, 44, 46, 461, 56, 63, 64, 67, 75, 77, 98, 99 });
        private BitmapImage source;
        public bool bNeedDimensioning = true;
        /// <summary>
        /// Overall dimension of the bar, set by CalcDim or SetDimensionToRebarShape and saved with
        /// the bar.
        /// </summary>
        public double dimension = 0;
        /// <summary>
        /// Height across the shape, filled only by CalcHeight, which Extend calls; it is not saved.
        /// </summary>
        public double height = 0;
        #endregion
        #region Initialization
        /// <summary>
        /// Uses the field initialiser diameter of 12, so _fo starts at 12 * rebarBendingFactor,
        /// which is 240 with the default factor.
        /// </summary>
        public rBar() { Stal = "#"; _fo = diameter * rebarBendingFactor; }
        /// <summary>
        /// Builds a straight bar: A takes the given length, and dl is stored as passed rather than
        /// recomputed by CalcDl.
        /// </summary>
        public rBar(int nr, double dl, int diameter)
        {
            this.nr = nr;
            this.dl = dl;
            this.diameter = diameter;
            this.typ = "#";
            this.Stal = "#";
            this.A = dl;
            this.codeIndex = 0;
            this._fo = diameter * rebarBendingFactor;
        }

        /// <summary>
        /// MemberwiseClone copies value fields and copies reference fields as references, so
        /// RebarCodes and the background brush are shared with the copy.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Alias for codeIndex; setting it does not recompute dl or dimension.
        /// </summary>
        public int Kod
        {
            get
            {
                return codeIndex;
            }
            set
            {
                this.codeIndex = value;
            }
        }

        /// <summary>
        /// For stirrups the bending diameter follows the hook-diameter rule on each read, so a
        /// stored _fo is ignored until isStirrup is cleared.
        /// </summary>
        public double FO
        {
            get
            {
                if (!isStirrup)
                    return _fo;
                else
                    return hookDiameter();
            }
            // Writes _fo even for stirrups; the value only shows through the getter once isStirrup
            // is false.
            set
            {
                this._fo = value;
            }
        }

        /// <summary>
        /// Below diameter 17 the minimum uses 5 diameters, otherwise 8: diameter 16 gives 80 and
        /// diameter 20 gives 160.
        /// </summary>
        public double DFimin()
        {
            if (diameter < 17)
                return 5 * diameter;
            else
                return 8 * diameter;
        }
        #endregion
        #region Setup
        /// <summary>
        /// The angle properties expose degrees while the fields keep radians; setting Angle to 90
        /// stores π/2.
        /// </summary>
        public double Angle
        {
            get { return RadianToDegree(angle); }
            set { angle = DegreeToRadian(value); }
        }
        public double AngleA
        {
            get { return RadianToDegree(angleA); }
            set { angleA = DegreeToRadian(value); }
        }
        public double AngleB
        {
            get { return RadianToDegree(angleB); }
            set { angleB = DegreeToRadian(value); }
        }
        public double AngleC
        {
            get { return RadianToDegree(angleC); }
            set { angleC = DegreeToRadian(value); }
        }
        public double AngleD
        {
            get { return RadianToDegree(angleD); }
            set { angleD = DegreeToRadian(value); }
        }
        public double AngleE
        {
            get { return RadianToDegree(angleE); }
            set { angleE = DegreeToRadian(value); }
        }
        public double AngleF
        {
            get { return RadianToDegree(angleF); }
            set { angleF = DegreeToRadian(value); }
        }
        public double AngleG
        {
            get { return RadianToDegree(angleG); }
            set { angleG = DegreeToRadian(value); }
        }
        public double AngleH
        {
            get { return RadianToDegree(angleH); }
            set { angleH = DegreeToRadian(value); }
        }
        /// <summary>
        /// A zero quantity reads as an empty string; any other value reads as its decimal text.
        /// </summary>
        public string Count
        {
            get
            {
                if (this._count == 0) return "";
                else return this._count.ToString();
            }
        }
        /// <summary>
        /// Adds to the running quantity; a negative argument lowers it.
        /// </summary>
        public void AddQuantity(int ile)
        {
            _count += ile;
        }
        /// <summary>
        /// Resets quantity, success flag and log together, so RowBackground returns to the stored
        /// brush.
        /// </summary>
        public void ClearQuantity()
        {
            this._count = 0;           
            this.CalcSuccessful = true;
            this.Log = "";
        }
        public string Log { get; set; }
        /// <summary>
        /// The getter reports yellow while CalcSuccessful is false and the stored brush otherwise;
        /// the setter only changes the stored brush.
        /// </summary>
        public Brush RowBackground
        {
            get
            {
                if (CalcSuccessful) return _rowBackground;
                else return Brushes.Yellow;
            }
            set
            {
                this._rowBackground = value;
            }
        }
        public int Fi
        {
            get { return diameter; }
            set { diameter = value; }
        }
        /// <summary>
        /// Joins the steel text and the diameter: Stal "#" with diameter 12 gives "#12".
        /// </summary>
        public string typFi
        {
            get
            {
                return this.Stal + this.Fi.ToString();
            }
        }
        /// <summary>
        /// Builds a new RebarShapeImage at scale 0.22 on every read, so each read renders the bar
        /// again.
        /// </summary>
        public BitmapImage Shape
        {
            get
            {
                RebarShapeImage img = new RebarShapeImage(0.22);
                return img.CreateImage(this, null);
            }
        }
        /// <summary>
        /// Exchanges only the hook kinds; the segment values stay in place.
        /// </summary>
        public void SwapHooks()
        {
            rhook h = leftHook;
            leftHook = rightHook;
            rightHook = h;
        }
        /// <summary>
        /// Half of hookDiameter, used by LoopDL.
        /// </summary>
        public double hookRadius
        {
            get
            {
                return 0.5 * hookDiameter();
            }
        }
        /// <summary>
        /// Up to diameter 16 the hook bend uses 4 diameters, above it 7: diameter 12 gives 48 and
        /// diameter 20 gives 140.
        /// </summary>
        public double hookDiameter()
        {
            if (diameter <= 16)
                return 4 * diameter;
            else
                return 7 * diameter;
        }
        /// <summary>
        /// Maps a bending option to FO as a multiple of diameter; an option that matches no branch
        /// leaves _fo unchanged. Example: fi15 with diameter 12 sets FO to 180.
        /// </summary>
        public void SetFO(BendingOption bendingOption)
        {
            // isStirrup is cleared first so that every option except fiHook gives a plain bar.
            // Only the fiHook branch switches FO to the hook-diameter rule.
            isStirrup = false;
            if (bendingOption == BendingOption.fi10)
                FO = diameter * 10;
            else if (bendingOption == BendingOption.fi15)
                FO = diameter * 15;
            else if (bendingOption == BendingOption.fi20)
                FO = diameter * 20;
            else if (bendingOption == BendingOption.fiHook)
            {
                FO = hookDiameter();
                isStirrup = true;
            }
            else if (bendingOption == BendingOption.fiG)
                FO = diameter * rebarBendingFactor;
        }
        /// <summary>
        /// Takes 5 diameters with a floor of 50, then adds the hook radius and one diameter:
        /// diameter 8 gives 50 + 16 + 8 = 74, and diameter 20 gives 100 + 70 + 20 = 190.
        /// </summary>
        public double LoopDL()
        {
            double wartosc = 5 * diameter;
            if (wartosc < 50)
                wartosc = 50;
            return wartosc + hookRadius + diameter;
        }
        #endregion
        #region Long
        /// <summary>
        /// Re-applies the stored dimension by routing it through SetDimensionToRebarShape, so the
        /// variable segment is solved again from the current fixed segments.
        /// </summary>
        public void SetCurrentDimensionToRebarShape()
        {
            SetDimensionToRebarShape(dimension);
        }
        /// <summary>
        /// Refreshes dimension from the current segments before halving it, so the stored dimension
        /// changes as a side effect.
        /// </summary>
        public double GetRebarCenterDim()
        {
            CalcDim();
            return dimension * 0.5;
        }
        /// <summary>
        /// Inverse of CalcDim: it stores dim and solves for the one segment the shape code treats
        /// as variable, keeping the others. It does not call CalcDl, so dl keeps its old value
        /// until that runs. Codes without a case keep their segments but still get the new
        /// dimension.
        /// </summary>
        public void SetDimensionToRebarShape(double dim)
        {
            dimension = dim;
            switch (this.codeIndex)
            {
                case 0:
                case 1:
                    A = dimension;
                    break;
                case 11:
                case 12:
                    // Under the bs standard, codes 11, 12, 63 and 67 put the dimension into B
                    // instead of A.
                    if (Standard == standard.bs)
                        B = dimension;
                    else
                        A = dimension;
                    break;
                case 13:
                    A = dimension;
                    break;
                case 15:
                    // Subtracts the horizontal reach of the sloped leg, sqrt(A² − C²), and rounds
                    // to tens: A = 500, C = 300 and dim = 2000 give B = 1600. A must be at least
                    // C, or Math.Sqrt returns NaN.
                    if (Standard == standard.bs)
                        B = dimension;
                    else
                        B = Math.Round((dimension - Math.Sqrt(A * A - C * C)) / 10) * 10;
                    break;
                case 21:
                    B = dimension;
                    break;
                case 25:
                    // Removes the reach of both sloped ends: A = 500, D = 300, C = 500, E = 400
                    // and dim = 2700 give B = 2700 − 400 − 300 = 2000.
                    B = Math.Round((dimension - Math.Sqrt(A * A - D * D) - Math.Sqrt(C * C - E * E)) / 10) * 10;
                    break;
                case 26:
                    A = Math.Round((dimension - C - Math.Sqrt(B * B - D * D)) / 10) * 10;
                    break;
                case 31:
                    A = dimension;
                    C = dimension;
                    break;
                case 33:
                case 41:
                    C = dimension;
                    break;
                case 44:
                    // Matches CalcDim for code 44 (A + C + E) without rounding, so C can keep a
                    // fractional part.
                    C = dimension - A - E;
                    break;
                case 46:
                    // Code 46 has two equal sloped legs, hence twice sqrt(B² − D²); code 461 below
                    // handles the unequal pairs B/F and D/G.
                    C = Math.Round((dimension - A - E - 2 * Math.Sqrt(B * B - D * D)) / 10) * 10;
                    break;
                case 461:
                    C = Math.Round((dimension - A - E - Math.Sqrt(B * B - F * F) - Math.Sqrt(D * D - G * G)) / 10) * 10;
                    break;
                case 51:
                    A = dimension;
                    break;
                case 63:
                    if (Standard == standard.bs)
                        B = dimension;
                    else
                        A = dimension;
                    break;
                case 67:
                    if (Standard == standard.bs)
                        B = dimension;
                    else
                        A = dimension;
                    break;
                case 99:
                    A = dimension;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Reports how long the variable segment may become within maxSize without changing the
        /// bar: the fixed segments and each end's hook allowance are subtracted. Example with
        /// unitFactor 1, code 11, B = 300 and an h90 left hook on diameter 12 under ejg: 12000 −
        /// 300 − 120 = 11580.
        /// </summary>
        public double GetMaxRebarDimension(int maxSize = 12000)
        {
            // The limit is scaled here, so callers pass it in base units.
            maxSize = (int)(maxSize * unitFactor);
            double dim = maxSize;
            switch (codeIndex)
            {
                case 0:
                case 1:
                    dim = maxSize;
                    break;
                case 11:
                case 12:
                    dim = maxSize - B;
                    break;
                case 15:
                    dim = maxSize - A;
                    break;
                case 21:
                    dim = maxSize - A - C;
                    break;
                case 25:
                    dim = maxSize - A - C;
                    break;
                case 26:
                    dim = maxSize - B - C;
                    break;
                case 31:
                case 41:
                    dim = maxSize - A - B - D - E;
                    break;
                case 44:
                    dim = maxSize - A - E - B - D;
                    break;
                case 46:
                    dim = maxSize - A - E - 2 * B;
                    break;
                case 461:
                    dim = maxSize - A - E - B - D;
                    break;
                case 99:
                    dim = maxSize;
                    break;
                default:
                    break;
            }
            //uwzględnienie haków
            if (leftHook == rhook.h90 || leftHook == rhook.minush90 || leftHook == rhook.h135 || leftHook == rhook.minush135)
                dim -= Hook();
            else if (leftHook == rhook.h180 || leftHook == rhook.minush180)
                dim -= LoopHook();
            // The right end is deducted on its own, so two loop hooks reduce the result by twice
            // LoopHook().
            if (rightHook == rhook.h90 || rightHook == rhook.minush90 || rightHook == rhook.h135 || rightHook == rhook.minush135)
                dim -= Hook();
            else if (rightHook == rhook.h180 || rightHook == rhook.minush180)
                dim -= LoopHook();
            return dim;
        }
        /// <summary>
        /// Sets the variable segment so the segment sum reaches maxSize, then refreshes dl and
        /// dimension. Unlike GetMaxRebarDimension it deducts no hook lengths, and CalcDl then adds
        /// the hooks to dl on top of that sum.
        /// </summary>
        public void SetMaxRebarDimension(int maxSize = 12000)
        {
            maxSize = (int)(maxSize * unitFactor);
            switch (codeIndex)
            {
                case 0:
                case 1:
                    A = maxSize;
                    break;
                case 11:
                case 12:
                    // bs puts the free segment in B and other standards put it in A, in the same
                    // way as SetDimensionToRebarShape.
                    if (Standard == standard.bs)
                        B = maxSize - A;
                    else
                        A = maxSize - B;
                    break;
                case 13:
                    A = maxSize - B - C;
                    break;
                case 15:
                    B = maxSize - A;
                    break;
                case 21:
                case 25:
                    B = maxSize - A - C;
                    break;
                case 26:
                    A = maxSize - B - C;
                    break;
                case 31:
                    C = maxSize - A - B - D;
                    break;
                case 41:
                case 44:
                    C = maxSize - A - B - D - E;
                    break;
                case 46:
                    C = maxSize - A - 2 * B - E;
                    break;
                case 461:
                    C = maxSize - A - B - D - E;
                    break;
                case 99:
                    A = maxSize;
                    break;
                default:
                    break;
            }
            CalcDl();
            CalcDim();
        }
        /// <summary>
        /// Writes l straight into the variable segment, with no Pythagorean or hook correction,
        /// then refreshes dl and dimension; height is not recomputed here.
        /// </summary>
        public void SetRebarDimension(double l)
        {
            switch (codeIndex)
            {
                case 0:
                case 1:
                    A = l;
                    break;
                case 11:
                case 12:
                    A = l;
                    break;
                case 13:
                case 26:
                    A = l;
                    break;
                case 15:
                    B = l;
                    break;
                case 21:
                case 25:
                    B = l;
                    break;
                case 31:
                    C = l;
                    break;
                case 41:
                case 44:
                    C = l;
                    break;
                case 46:
                    C = l;
                    break;
                case 461:
                    C = l;
                    break;
                case 99:
                    A = l;
                    break;
                default:
                    break;
            }
            CalcDl();
            CalcDim();
        }

        /// <summary>
        /// Adds the hook segments to a per-code base count, and codes without a case start at 0.
        /// Example: code 21 with an h90 left hook and an h180 right hook gives 3 + 2 + 4 = 9.
        /// </summary>
        public int GetRebarSegmentsCount()
        {
            int result = 0;
            switch (codeIndex)
            {
                case 0:
                case 1:
                case 67:
                case 77:
                    result = 1;
                    break;
                case 11:
                case 12:
                case 14:
                case 15:
                    result = 2;
                    break;
                case 13:
                case 21:
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                    result = 3;
                    break;
                case 31:
                case 32:
                case 34:
                case 35:
                case 36:
                    result = 4;
                    break;
                case 41:
                case 44:
                case 46:
                case 461:
                    result = 5;
                    break;
                case 51:
                case 56:
                    result = 6;
                    break;
                case 33:
                case 47:
                case 63:
                case 64:
                    result = 7;
                    break;
                default:
                    break;
            }
            result += HookSegmentsCount(leftHook);
            result += HookSegmentsCount(rightHook);

            return result;
        }
        /// <summary>
        /// none adds no segments and both 90-degree kinds add 2; every other kind falls to the
        /// default.
        /// </summary>
        public int HookSegmentsCount(rhook hk)
        {
            int result = 0;
            switch (hk)
            {
                case rhook.none:
                    break;
                case rhook.h90:
                case rhook.minush90:
                    result = 2;
                    break;
                default:    //hook 135 and 180
                    result = 4;
                    break;
            }
            return result;
        }
        /// <summary>
        /// The base is the segment count plus one, but hooks add points differently from segments:
        /// 1 for a 90 or 135 degree kind and 2 for a 180 degree kind. Example: code 11 with two
        /// h180 hooks gives 3 + 2 + 2 = 7. Codes without a case start at 0.
        /// </summary>
        public int GetRebarPointsCount()
        {
            int result = 0;
            switch (codeIndex)
            {
                case 0:
                case 1:
                case 67:
                case 77:
                    result = 2;
                    break;
                case 11:
                case 12:
                case 14:
                case 15:
                    result = 3;
                    break;
                case 13:
                case 21:
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                    result = 4;
                    break;
                case 31:
                case 32:
                case 34:
                case 35:
                case 36:
                    result = 5;
                    break;
                case 41:
                case 44:
                case 46:
                case 461:
                    result = 6;
                    break;
                case 51:
                case 56:
                    result = 7;
                    break;
                case 33:
                case 47:
                case 63:
                case 64:
                    result = 8;
                    break;

            }
            if (rightHook != rhook.none) //schodzi 1 punkt pre haku
            {
                if (rightHook == rhook.h180 || rightHook == rhook.minush180)
                    result += 2;
                else
                    result += 1;
            }
            if (leftHook != rhook.none) //schodzi 1 punkt pre haku
            {
                if (leftHook == rhook.h180 || leftHook == rhook.minush180)
                    result += 2;
                else
                    result += 1;
            }
            return result;
        }
        /// <summary>
        /// Index of the start point within the point list. Each hook shifts it by the same 1 or 2
        /// that GetRebarPointsCount adds, whichever end the hook is on. Example: code 13 with an
        /// h90 left hook gives 2 + 1 = 3.
        /// </summary>
        public int GetRebarStartPointIndex()
        {
            int i = 0;
            switch (codeIndex)
            {
                case 0:
                case 1:
                case 67:
                case 77:
                    i = 0;
                    break;
                case 11:
                case 12:
                case 14:
                case 15:
                case 21:
                case 23:
                    i = 1;
                    break;
                case 13:
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                    i = 2;
                    break;
                case 31:
                case 32:
                case 34:
                case 35:
                case 36:
                    i = 5;
                    break;
                case 41:
                case 44:
                case 46:
                case 461:
                    i = 6;
                    break;
                case 51:
                case 56:
                    i = 7;
                    break;
                case 33:
                case 47:
                case 63:
                case 64:
                    i = 8;
                    break;
                default:
                    break;
            }

            if (rightHook != rhook.none) //schodzi 1 punkt przed haku
            {
                if (rightHook == rhook.h180 || rightHook == rhook.minush180)
                    i += 2;
                else
                    i += 1;
            }
            if (leftHook != rhook.none) //schodzi 1 punkt przed haku
            {
                if (leftHook == rhook.h180 || leftHook == rhook.minush180)
                    i += 2;
                else
                    i += 1;
            }

            return i;
        }
        /// <summary>
        /// Euclidean distance between two points.
        /// </summary>
        private double DL(Point p1, Point p2)
        {
            return Math.Sqrt((p2.X - p1.X) * (p2.X - p1.X) + (p2.Y - p1.Y) * (p2.Y - p1.Y));
        }
        /// <summary>
        /// Perpendicular distance from p3 to the line through p1 and p2, using slope a and
        /// intercept b; p1 and p2 must differ in X, or the slope becomes infinite or NaN.
        /// </summary>
        private double DL(Point p1, Point p2, Point p3)
        {
            double a = (p2.Y - p1.Y) / (p2.X - p1.X);
            double b = p1.Y - p1.X * a;
            return Math.Abs(-p3.Y + a * p3.X + b) / Math.Sqrt(a * a + 1);
        }
        /// <summary>
        /// Math.Atan of the slope gives a value between −π/2 and π/2, so a segment and its reverse
        /// yield the same angle; a vertical segment gives ±π/2 through an infinite slope.
        /// </summary>
        public void SetAngle(Point p1, Point p2)
        {
            this.angle = Math.Atan((p2.Y - p1.Y) / (p2.X - p1.X));//uzyskanie kąta
        }
        /// <summary>
        /// Reads segment lengths back from a drawn polyline. Points must hold as many entries as
        /// the code uses: 2 for codes 0 and 1, 3 for 11, 12, 14 and 15, and 4 for 13, and an empty
        /// list throws on Points[0]. Only codes 0 and 1 also set angle, and dl is not recomputed.
        /// </summary>
        public Point SetRebarPointsToDimensions(List<Point> Points)
        {//zwraca punkt startowy
            Point StartPoint = Points[0];
            switch (this.codeIndex)
            {
                case 0:
                case 1:
                    A = DL(Points[0], Points[1]);
                    SetAngle(Points[0], Points[1]);
                    break;
                case 11:
                case 12:
                    A = DL(Points[0], Points[1]);
                    B = DL(Points[1], Points[2]);
                    break;
                case 13:
                    A = DL(Points[0], Points[1]);
                    B = DL(Points[1], Points[2]);
                    C = DL(Points[2], Points[3]);
                    break;
                case 14:
                    // For codes 14 and 15, one value is the offset of the third point from the
                    // line through the first two, not a segment length.
                    C = DL(Points[0], Points[1]);
                    A = DL(Points[1], Points[2]);
                    B = DL(Points[0], Points[1], Points[2]);
                    break;
                case 15:
                    B = DL(Points[0], Points[1]);
                    A = DL(Points[1], Points[2]);
                    C = DL(Points[0], Points[1], Points[2]);
                    break;
                default:
                    break;
            }
            return StartPoint;
        }
        /// <summary>
        /// Point count per code, with no hook adjustment and a default of 2. Its table differs from
        /// GetRebarPointsCount for some codes: code 67 gives 3 here and 2 there, and code 99 gives
        /// 9 here.
        /// </summary>
        public int GetNumberOfRebarPoints()
        {
            int ile = 2;
            switch (this.codeIndex)
            {
                case 0:
                case 1:
                case 75:
                case 77:
                    ile = 2;
                    break;
                case 11:
                case 12:
                case 14:
                case 15:
                case 67:
                    ile = 3;
                    break;
                case 13:
                case 21:
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                    ile = 4;
                    break;
                case 31:
                case 32:
                case 34:
                case 35:
                case 36:
                    ile = 5;
                    break;
                case 41:
                case 44:
                case 46:
                case 461:
                    ile = 6;
                    break;
                case 51:
                case 98:
                    ile = 7;
                    break;
                case 33:
                case 47:
                case 56:
                case 57:
                case 64:
                    ile = 8;
                    break;
                case 99:
                    ile = 9;
                    break;
                default:
                    break;
            }
            return ile;
        }
        /// <summary>
        /// Rewrites a shape code into a simpler one. Codes 31 and 41 become 13 with A and C
        /// exchanged and D and E cleared, and code 21 becomes 11 with A and B exchanged and C
        /// cleared. Example: code 21 with A = 200, B = 1500, C = 200 becomes code 11 with A = 1500,
        /// B = 200. leftHook and rightHook stay as they are.
        /// </summary>
        public void RemoveHook()
        {
            if (codeIndex == 41 || codeIndex == 31) //hak lewy/prawy  S8 44
            {
                double tmp = A;
                A = C;
                C = tmp;
                codeIndex = 13;
                D = 0;
                E = 0;
            }
            else if (codeIndex == 21) // S3 13 lewy
            {
                double tmp = A;
                A = B;
                B = tmp;
                C = 0;
                codeIndex = 11;
            }
            CalcDl();
            CalcDim();
        }

        /// <summary>
        /// Only the code of bar is read; the segment values shifted here belong to this instance.
        /// Neither dl nor dimension is recomputed.
        /// </summary>
        public void SetEnding(rBar bar)
        {
            switch (bar.codeIndex)
            {
                case 0:
                case 1:
                case 11:
                case 12:
                case 13:
                    codeIndex = 0;
                    break;
                case 15:
                    codeIndex = 0;
                    A = B;
                    B = 0;
                    break;
                case 21:
                    codeIndex = 11;
                    A = B;
                    B = C;
                    break;
                case 31:
                    codeIndex = 11;
                    A = C;
                    B = D;
                    break;
                case 41:
                    codeIndex = 13;
                    A = C;
                    B = D;
                    C = E;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Shortens by anchorage plus offset; with ejg, bAnchor set and diameter 12 that is 600 +
        /// 0.3 * 600 = 780.
        /// </summary>
        public void ShiftCut()
        {
            this.Cut(this.Zaklad() + this.Przesuniecie());
        }
        public void ShiftExtend()
        {
            this.Extend(this.Zaklad() + this.Przesuniecie());
        }
        /// <summary>
        /// Takes dist off the code's variable segment, then refreshes dl and dimension. No lower
        /// limit applies, so a large dist can make the segment negative. Codes without a case keep
        /// their segments.
        /// </summary>
        public void Cut(double dist)
        {
            switch (this.codeIndex)
            {
                case 0:
                case 1:
                case 11:
                case 12:
                case 13:
                case 99:
                    this.A -= dist;
                    break;
                case 15:
                case 21:
                case 25:
                case 26:
                    this.B -= dist;
                    break;
                case 31:
                case 41:
                case 44:
                case 46:
                case 461:
                    this.C -= dist;
                    break;
            }
            this.CalcDl();
            this.CalcDim();
        }
        /// <summary>
        /// Works like Cut in the other direction, and also refreshes height.
        /// </summary>
        public void Extend(double dist)
        {
            switch (this.codeIndex)
            {
                case 0:
                case 1:
                case 11:
                case 12:
                case 13:
                case 99:
                    this.A += dist;
                    break;
                case 15:
                case 21:
                case 25:
                case 26:
                    this.B += dist;
                    break;
                case 31:
                case 41:
                case 44:
                case 46:
                case 461:
                    this.C += dist;
                    break;
            }
            this.CalcDl();
            this.CalcDim();
            this.CalcHeight();
        }
        /// <summary>
        /// Overall dimension from the segments; codes with no case keep the preset 12000 *
        /// unitFactor. Sloped legs contribute their horizontal reach: code 15 with B = 1600, A =
        /// 500, C = 300 gives 1600 + 400 = 2000.
        /// </summary>
        public void CalcDim()
        {
            dimension = 12000 * unitFactor;
            switch (this.codeIndex)
            {
                case 0:
                case 1:
                case 11:
                case 12:
                case 13:
                case 51:
                case 56:
                case 67:
                    dimension = A;
                    break;
                case 15:
                    dimension = B + Math.Sqrt(A * A - C * C);
                    break;
                case 21:
                case 23:
                case 47:
                case 63:
                    dimension = B;
                    break;
                case 24:
                    dimension = A + Math.Sqrt(B * B - D * D);
                    break;
                case 25:
                    dimension = B + Math.Sqrt(C * C - E * E) + Math.Sqrt(A * A - D * D);
                    break;
                case 26:
                case 34:
                case 35:
                    dimension = A + C + Math.Sqrt(B * B - D * D);
                    break;
                case 27:
                case 28:
                    dimension = B + Math.Sqrt(A * A - D * D);
                    break;
                case 29:
                    dimension = System.Math.Max(A, C);
                    break;
                case 14:
                case 31:
                case 32:
                case 33:
                case 41:
                case 64:
                    dimension = C;
                    break;
                case 36:
                    dimension = B + Math.Sqrt(A * A - E * E);
                    break;
                case 44:
                    dimension = A + C + E;
                    break;
                case 46:
                    // Only codes 46 and 461 round the sloped reach to tens, matching the rounding
                    // SetDimensionToRebarShape applies when it solves for C.
                    dimension = C + A + E + Math.Round((2 * Math.Sqrt(B * B - D * D)) / 10) * 10;
                    break;
                case 461:
                    dimension = C + A + E + Math.Round((Math.Sqrt(B * B - F * F) + Math.Sqrt(D * D - G * G)) / 10) * 10;
                    break;
                case 75:
                    dimension = A;
                    break;
                case 98:
                    dimension = A;
                    break;
                case 99:
                    dimension = A;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Returns a per-code offset, often half of the segment that CalcHeight uses as height.
        /// Code 99 reads height itself, so CalcHeight must have run first. Codes without a case,
        /// including 1, return 0.
        /// </summary>
        public double CenterDim()
        {
            double ret = 0;
            switch (this.codeIndex)
            {
                case 0:
                    // A code 0 bar is offset by half its diameter.
                    ret = 0.5 * diameter;
                    break;
                case 11:
                case 12:
                case 13:
                case 14:
                case 33:
                case 51:
                    ret = 0.5 * B;
                    break;
                case 15:
                    ret = 0.5 * C;
                    break;
                case 21:
                    ret = 0.5 * A;
                    break;
                case 23:
                    ret = C;
                    break;
                case 24:
                    ret = D;
                    break;
                case 25:
                    ret = 0.5 * E;
                    break;
                case 26:
                    ret = 0.5 * D;
                    break;
                case 27:
                    ret = 0.5 * D;
                    break;
                case 28:
                    ret = D;
                    break;
                case 31:
                    ret = 0.5 * B;
                    break;
                case 32:
                    ret = B;
                    break;
                case 34:
                    ret = 0.5 * D;
                    break;
                case 35:
                    ret = D;
                    break;
                case 36:
                    ret = 0.5 * C;
                    break;
                case 41:
                case 44:
                    ret = 0.5 * Math.Max(B, D);
                    break;
                case 46:
                    ret = 0.5 * G;
                    break;
                case 461:
                    ret = 0.5 * D;
                    break;
                case 47:
                    ret = 0.5 * A;
                    break;
                case 56:
                    ret = 0.5 * B;
                    break;
                case 63:
                    ret = 0.5 * A;
                    break;
                case 64:
                    ret = B;
                    break;
                case 98:
                    ret = 0.5 * B;
                    break;
                case 99:
                    ret = 0.5 * height;
                    break;
                default:
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Starts from the diameter, so codes without a case, such as 0 and 1, get height =
        /// diameter, while code 99 is set to 0.
        /// </summary>
        public void CalcHeight()
        {
            height = diameter;
            switch (this.codeIndex)
            {
                case 11:
                case 12:
                case 13:
                case 14:
                case 33:
                case 51:
                    height = B;
                    break;
                case 15:
                    height = C;
                    break;
                case 21:
                case 47:
                case 63:
                    height = A;
                    break;
                case 23:
                    height = A + C;
                    break;
                case 24:
                    height = C + D;
                    break;
                case 25:
                    height = E;
                    break;
                case 26:
                    height = D;
                    break;
                case 27:
                    height = D;
                    break;
                case 28:
                    height = C + D;
                    break;
                case 31:
                case 41:
                    height = System.Math.Max(B, D);
                    break;
                case 32:
                    height = B + D;
                    break;
                case 34:
                    height = D;
                    break;
                case 35:
                    height = D + E;
                    break;
                case 36:
                    height = C;
                    break;
                case 44:
                    height = System.Math.Max(B, D);
                    break;
                case 46:
                    height = G;
                    break;
                case 461:
                    height = D;
                    break;
                case 56:
                    height = B;
                    break;
                case 64:
                    height = D;
                    break;
                case 98:
                    height = B;
                    break;
                case 99:
                    height = 0;
                    break;
                default:
                    break;
            }
        }
        public double Lap(string concrete = "C20/25", condition cond = condition.good)
        {
            return 1;
        }
        public string Loop
        {
            get { return LoopHook().ToString(); }
        }
        /// <summary>
        /// Used for 180-degree hooks in CalcDl and GetMaxRebarDimension; diameter 12 with
        /// unitFactor 1 gives 230.
        /// </summary>
        public int LoopHook()
        {
            // A listed diameter takes the table value, scaled by unitFactor and truncated to int;
            // any other keeps the 600 default.
            int result = (int)(600 * unitFactor);
            if (LoopHooks.TryGetValue(this.diameter, out int tableValue))
                result = (int)(tableValue * unitFactor);
            return result;
        }
        public string sHook
        {
            get { return Hook().ToString(); }
        }
        /// <summary>
        /// Hook allowance for the 90 and 135 degree kinds: Hooks_BS under bs and Hooks otherwise,
        /// truncated to int after scaling. Diameter 12 gives 85 under bs and 120 otherwise; an
        /// unlisted diameter gives 600 * unitFactor.
        /// </summary>
        public int Hook()
        {
            int result = (int)(600 * unitFactor);
            if (Standard == standard.bs)
            {
                if (Hooks_BS.TryGetValue(this.diameter, out int bsValue))
                    result = (int)(bsValue * unitFactor);
            }
            else if (Hooks.TryGetValue(this.diameter, out int tableValue))
                result = (int)(tableValue * unitFactor);
            return result;
        }
        /// <summary>
        /// Returns the table value as text: diameter 50 gives 725 at unitFactor 1, and an unlisted
        /// diameter gives 600.
        /// </summary>
        public string PL()
        {
            int result = (int)(600 * unitFactor);
            if (PL150.TryGetValue(this.diameter, out int tableValue))
                result = (int)(tableValue * unitFactor);
            return result.ToString();
        }
        /// <summary>
        /// Same lookup as PL but on PG150, with a fallback of 120.
        /// </summary>
        public string PG()
        {
            int result = (int)(120 * unitFactor);
            if (PG150.TryGetValue(this.diameter, out int tableValue))
                result = (int)(tableValue * unitFactor);
            return result.ToString();
        }
        /// <summary>
        /// Forty-five diameters, rounded, then scaled: diameter 12 gives 540 * unitFactor.
        /// </summary>
        public double ZakladEU()
        {
            return (System.Math.Round(this.Fi * 45.0) * unitFactor);
        }
        /// <summary>
        /// Anchorage length. With bAnchor set, the Bet table wins regardless of Standard, truncated
        /// to int. Otherwise ejg uses its own list for common diameters and 45 diameters for the
        /// rest, bs uses 50 diameters, and any other standard uses ZakladEU. Example: diameter 14
        /// gives 700 with bAnchor and 630 under ejg without it.
        /// </summary>
        public double Zaklad()
        {
            double wartosc = 600 * unitFactor;
            if (bAnchor)
            {
                int val = (int)(600 * unitFactor);
                if (Bet.TryGetValue(this.diameter, out int tableValue))
                    val = (int)(tableValue * unitFactor);
                return val;
            }
            // For the listed diameters these values equal Bet, so only unlisted ones such as 14 or
            // 18 differ between the two paths.
            if (Standard == standard.ejg)
            {
                switch (this.diameter)
                {
                    case 6:
                        wartosc = 300 * unitFactor;
                        break;
                    case 8:
                        wartosc = 400 * unitFactor;
                        break;
                    case 10:
                        wartosc = 500 * unitFactor;
                        break;
                    case 12:
                        wartosc = 600 * unitFactor;
                        break;
                    case 16:
                        wartosc = 750 * unitFactor;
                        break;
                    case 20:
                        wartosc = 950 * unitFactor;
                        break;
                    case 25:
                        wartosc = 1250 * unitFactor;
                        break;
                    case 32:
                        wartosc = 1500 * unitFactor;
                        break;
                    default:
                        wartosc = System.Math.Round(Fi * 45.0) * unitFactor;
                        break;
                }
            }
            else if (Standard == standard.bs)
                wartosc = System.Math.Round(Fi * 50.0) * unitFactor;
            else
                wartosc = ZakladEU();
            return wartosc;
        }
        /// <summary>
        /// Only the user standard reads BetC, truncated to int with 600 as fallback.
        /// </summary>
        public double ZakladC()
        {
            if (Standard == standard.user)
            {
                int val = (int)(600 * unitFactor);
                if (BetC.TryGetValue(this.diameter, out int tableValue))
                    val = (int)(tableValue * unitFactor);
                return val;
            }
            // Every other standard gives 1.5 x ZakladEU. Example: diameter 12 gives 540 * 1.5 =
            // 810 * unitFactor.
            return ZakladEU() * 1.5;
        }
        /// <summary>
        /// Offset added to anchorage by ShiftCut and ShiftExtend. Under the user standard, listed
        /// diameters have fixed values and others take 0.33 of Zaklad; every other standard takes
        /// 0.3 of Zaklad. Example: diameter 14 under user with bAnchor set gives 0.33 * 700 = 231.
        /// </summary>
        public double Przesuniecie()
        {
            double wartosc = 200 * unitFactor;
            if (Standard == standard.user)
            {
                switch (this.diameter)
                {
                    case 6:
                        wartosc = 100 * unitFactor;
                        break;
                    case 8:
                        wartosc = 100 * unitFactor;
                        break;
                    case 10:
                        wartosc = 150 * unitFactor;
                        break;
                    case 12:
                        wartosc = 200 * unitFactor;
                        break;
                    case 16:
                        wartosc = 250 * unitFactor;
                        break;
                    case 20:
                        wartosc = 300 * unitFactor;
                        break;
                    case 25:
                        wartosc = 420 * unitFactor;
                        break;
                    case 32:
                        wartosc = 500 * unitFactor;
                        break;
                    default:
                        wartosc = 0.33 * Zaklad();
                        break;
                }
            }
            else
                wartosc = 0.3 * Zaklad();
            return wartosc;
        }
        public double Chester()
        {
            return 1;
        }
        #endregion
        #region Dl
        /// <summary>
        /// Cut length from the segments of the current code, then hooks, then laps, rounded and
        /// both stored in dl and returned. Under the BS method many codes deduct bend allowances
        /// from FO and the diameter. Example: code 11 with A = 1000, B = 300, FO = 240 and diameter
        /// 12 gives 1300 − 120 − 12 = 1168, against 1300 with plain sums.
        /// </summary>
        public double CalcDl()
        {
            switch (this.codeIndex)
            {
                case 0:
                case 1:
                    dl = A;
                    break;
                case 11:
                    if (dlMethod == lenghtCalcMethod.BS)
                        dl = A + B - 0.5 * FO - diameter * unitFactor;
                    else
                        dl = A + B;
                    break;
                case 12:
                    if (dlMethod == lenghtCalcMethod.BS)
                        dl = A + B - 0.43 * FO - 1.2 * diameter * unitFactor;
                    else
                        dl = A + B;
                    break;
                case 13:
                    if (dlMethod == lenghtCalcMethod.BS)
                        dl = A + 0.57 * B + C - 1.6 * diameter * unitFactor;
                    else
                        dl = A + B + C;
                    break;
                case 14:
                    if (dlMethod == lenghtCalcMethod.BS)
                        dl = A + C;
                    else
                        dl = A + C;
                    break;
                case 15:
                    if (dlMethod == lenghtCalcMethod.BS)
                        dl = A + B;
                    else
                        dl = A + B;
                    break;
                case 21:
                    if (dlMethod == lenghtCalcMethod.BS)
                        dl = A + B + C - FO - 2 * diameter * unitFactor;
                    else
                        dl = A + B + C;
                    break;
                case 22:
                    if (dlMethod == lenghtCalcMethod.BS)
                        dl = A + B + C + D - 1.5 * FO - 3 * diameter * unitFactor;
                    else
                        dl = A + B + C + D;
                    break;
                case 23:
                    if (dlMethod == lenghtCalcMethod.BS)
                        dl = A + B + C - FO - 2 * diameter * unitFactor;
                    else
                        dl = A + B + C;
                    break;
                case 24:
                    dl = A + B + C;
                    break;
                case 25:
                    if (dlMethod == lenghtCalcMethod.BS)
                        dl = A + B + E;
                    else
                        dl = A + B + C;
                    break;
                case 26:
                    dl = A + B + C;
                    break;
                case 27:
                    if (dlMethod == lenghtCalcMethod.BS)
                        dl = A + B + C - 0.5 * FO - diameter * unitFactor;
                    else
                        dl = A + B + C;
                    break;
                case 28:
                    if (dlMethod == lenghtCalcMethod.BS)
                        dl = A + B + C - 0.5 * FO - diameter * unitFactor;
                    else
                        dl = A + B + C;
                    break;
                case 29:
                    if (dlMethod == lenghtCalcMethod.BS)
                        dl = A + B + C;
                    else
                        dl = A + B + C;
                    break;
                case 31:
                    if (dlMethod == lenghtCalcMethod.BS)
                        dl = A + B + C + D - 1.5 * FO - 3 * diameter * unitFactor;
                    else
                        dl = A + B + C + D;
                    break;
                case 32:
                    if (dlMethod == lenghtCalcMethod.BS)
                        dl = A + B + C + D - 1.5 * FO - 3 * diameter * unitFactor;
                    else
                        dl = A + B + C + D;
                    break;
                case 33:
                    if (dlMethod == lenghtCalcMethod.BS)
                        dl = 2 * A + 1.7 * B + 2 * C - 4 * diameter * unitFactor;
                    else
                        dl = 2 * (A + B + C);
                    break;
                case 34:
                    if (dlMethod == lenghtCalcMethod.BS)
                        dl = A + B + C + E - 0.5 * FO - diameter * unitFactor;
                    else
                        dl = A + B + C + E;
                    break;
                case 35:
                    if (dlMethod == lenghtCalcMethod.BS)
                        dl = A + B + C + E - 0.5 * FO - diameter * unitFactor;
                    else
                        dl = A + B + C + E;
                    break;
                case 36:
                    if (dlMethod == lenghtCalcMethod.BS)
                        dl = A + B + C + D - FO - 2 * diameter * unitFactor;
                    else
                        dl = A + B + C + D;
                    break;
                case 41:
                case 44:
                    if (dlMethod == lenghtCalcMethod.BS)
                        dl = A + B + C + D + E - 2 * FO - 4 * diameter * unitFactor;
                    else
                        dl = A + B + C + D + E;
                    break;
                case 46:
                    if (dlMethod == lenghtCalcMethod.BS)
                        dl = A + 2 * B + C + E;
                    else
                        dl = A + B + B + C + E;
                    break;
                case 461:
                    dl = A + B + C + D + E;
                    break;
                case 47:
                    if (dlMethod == lenghtCalcMethod.BS)
                        dl = 2 * A + B + 2 * C + 2 * Hook() - 3 * FO - 6 * diameter * unitFactor;
                    else
                        dl = 2 * A + B + C + D;
                    break;
                case 51:
                    if (dlMethod == lenghtCalcMethod.BS)
                        dl = 2 * (A + B + C) - 2.5 * FO - 5 * diameter * unitFactor;
                    else
                        dl = 2 * (A + B) + C + D;
                    break;
                case 56:
                    if (dlMethod == lenghtCalcMethod.BS)
                        dl = A + B + C + D + 2 * E - 1.5 * FO - 3 * diameter * unitFactor;
                    else
                        dl = A + B + C + D + E + F;
                    break;
                case 63:
                    if (dlMethod == lenghtCalcMethod.BS)
                        dl = 2 * A + 3 * B + C + D - 3 * FO - 6 * diameter * unitFactor;
                    else
                        dl = 2 * A + 3 * B + C + D;
                    break;
                case 64:
                    if (dlMethod == lenghtCalcMethod.BS)
                        dl = A + B + C + 2 * D + E + F - 3 * FO - 6 * diameter * unitFactor;
                    else
                        dl = A + B + C + D + E + F;
                    break;
                case 67:
                    dl = A;
                    break;
                case 75:
                    // Code 75 combines π * A with B, less FO plus a fixed 25 scaled units, and is
                    // rounded before hooks are added.
                    dl = System.Math.Round(System.Math.PI * A - FO + B + 25 * unitFactor);
                    break;
                case 77:
                    // Code 77 multiplies C by 3.142 and by A less one scaled diameter.
                    dl = C * 3.142 * (A - diameter * unitFactor);
                    break;
                case 98:
                    if (dlMethod == lenghtCalcMethod.BS)
                        dl = A + 2 * B + C + D - 2 * FO - 4 * diameter * unitFactor;
                    else
                        dl = A + 2 * B + C + D;
                    break;
                case 99:
                    dl = A + B + C + D + E + F + G + H;
                    break;
            }
            // Each end adds its own hook allowance after the shape formula, so hooks count under
            // both length methods.
            if (leftHook == rhook.h90 || leftHook == rhook.minush90 || leftHook == rhook.h135 || leftHook == rhook.minush135)
                dl += Hook();
            else if (leftHook == rhook.h180 || leftHook == rhook.minush180)
                dl += LoopHook();
            if (rightHook == rhook.h90 || rightHook == rhook.minush90 || rightHook == rhook.h135 || rightHook == rhook.minush135)
                dl += Hook();
            else if (rightHook == rhook.h180 || rightHook == rhook.minush180)
                dl += LoopHook();
            // Lap allowance: a bar longer than maxRebarLenght needs ceil(dl / max) − 1 joints,
            // each Zaklad long. Example: dl 25000 with max 12000 gives ceil(2.08) − 1 = 2 laps, so
            // with Zaklad 600 dl becomes 26200. The joint count is taken before the laps are
            // added.
            if (bUseOverlappingInLenghtCalc && dl > maxRebarLenght)
            {
                double listwy = ((System.Math.Ceiling(dl / maxRebarLenght)) - 1) * Zaklad();
                dl += listwy;
            }
            // Math.Round to a whole number uses banker's rounding, so 1234.5 becomes 1234.
            this.dl = System.Math.Round(dl);
            return this.dl;
        }
        /// <summary>
        /// Orders by nr only; null or any other type throws ArgumentException, since the is test
        /// fails for both.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is rBar)
            {
                rBar temp = (rBar)obj;
                return this.nr.CompareTo(temp.nr);
            }
            throw new System.ArgumentException("Object is not a rBar");
        }
        /// <summary>
        /// Tests whether two bars have the same shape. Code, diameter, typ, isStirrup and FO must
        /// match first. Each code then compares its segments with exact double equality, accepting
        /// a reversed bar where the shape allows it. Codes without a case return false even for
        /// identical bars, and nr, dl and Stal are not compared.
        /// </summary>
        public bool IsTheSame(rBar rebar)
        {
            if (this.codeIndex != rebar.codeIndex
                || this.diameter != rebar.diameter
                || this.typ != rebar.typ
                || this.isStirrup != rebar.isStirrup
                || this.FO != rebar.FO)
                return false;
            bool result = false;
            switch (this.codeIndex)
            {
                case 0:
                case 1:
                case 67:
                    if (this.A != rebar.A)
                        return false;
                    // For these codes the hooks may match in either order, since the bar can be
                    // turned end for end.
                    if (this.leftHook == rebar.leftHook && this.rightHook == rebar.rightHook)
                        result = true;
                    else if (this.leftHook == rebar.rightHook && this.rightHook == rebar.leftHook)
                        result = true;
                    break;
                case 11:
                    // Code 11 also matches when A and B are exchanged together with the hooks: A =
                    // 1000, B = 300 with a left h90 equals A = 300, B = 1000 with a right h90.
                    if (this.A == rebar.A && this.B == rebar.B && this.leftHook == rebar.leftHook && this.rightHook == rebar.rightHook)
                        result = true;
                    else if (this.A == rebar.B && this.B == rebar.A && this.leftHook == rebar.rightHook && this.rightHook == rebar.leftHook)
                        result = true;
                    break;
                case 12:
                    if (this.A == rebar.A && this.B == rebar.B && this.G == rebar.G && this.leftHook == rebar.leftHook && this.rightHook == rebar.rightHook)
                        result = true;
                    else if (this.A == rebar.B && this.B == rebar.A && this.G == rebar.G && this.leftHook == rebar.rightHook && this.rightHook == rebar.leftHook)
                        result = true;
                    break;
                case 13:
                case 21:
                    // Codes 13 and 21 also match reversed, with A and C exchanged and B fixed in
                    // the middle.
                    if (this.A == rebar.A && this.B == rebar.B && this.C == rebar.C && this.leftHook == rebar.leftHook && this.rightHook == rebar.rightHook)
                        result = true;
                    else if (this.A == rebar.C && this.B == rebar.B && this.C == rebar.A && this.leftHook == rebar.rightHook && this.rightHook == rebar.leftHook)
                        result = true;
                    break;
                case 14:
                    if (this.A != rebar.A || this.B != rebar.B || this.C != rebar.C)
                        return false;
                    if (this.leftHook == rebar.leftHook && this.rightHook == rebar.rightHook)
                        result = true;
                    break;
                case 15:
                    if (this.A != rebar.A || this.B != rebar.B || this.C != rebar.C)
                        return false;
                    if (this.leftHook == rebar.leftHook && this.rightHook == rebar.rightHook)
                        result = true;
                    break;
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                case 31:
                case 32:
                case 33:
                case 34:
                case 35:
                case 36:
                case 41:
                case 44:
                case 46:
                case 47:
                case 51:
                case 56:
                case 63:
                case 64:
                case 75:
                case 77:
                case 98:
                case 461:
                    // These codes compare A–G in their given orientation, with no reversed match;
                    // H is not compared.
                    if (this.A != rebar.A || this.B != rebar.B || this.C != rebar.C || this.D != rebar.D || this.E != rebar.E || this.F != rebar.F || this.G != rebar.G)
                        return false;
                    if (this.leftHook == rebar.leftHook && this.rightHook == rebar.rightHook)
                        result = true;
                    break;
                case 99:
                    if (this.A != rebar.A || this.B != rebar.B || this.C != rebar.C || this.D != rebar.D || this.E != rebar.E || this.F != rebar.F || this.G != rebar.G || this.H != rebar.H)
                        return false;
                    if (this.leftHook == rebar.leftHook && this.rightHook == rebar.rightHook)
                        result = true;
                    break;
            }
            return result;
        }
        /// <summary>
        /// With bNoFixed, code 15 bars whose B already reaches dimension are excluded. Every other
        /// bar passes, and every bar passes when bNoFixed is false.
        /// </summary>
        public bool Check(bool bNoFixed = false)
        {
            if (bNoFixed) //Zuzyskaj tylko te prety ktore mozna przemiarowac
            {
                if (this.Kod == 15 && this.B >= this.dimension) //nie przemiarownie C lub nie ma czego obcinac 
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Rounds A–G to whole units, to the nearest rather than upward: Math.Round uses banker's
        /// rounding, so 2.5 becomes 2. H is left as it is.
        /// </summary>
        public void RoundUp()
        {
            this.A = System.Math.Round(this.A, 0);
            this.B = System.Math.Round(this.B, 0);
            this.C = System.Math.Round(this.C, 0);
            this.D = System.Math.Round(this.D, 0);
            this.E = System.Math.Round(this.E, 0);
            this.F = System.Math.Round(this.F, 0);
            this.G = System.Math.Round(this.G, 0);
        }

        /// <summary>
        /// Rounds A–G to the nearest ten by dividing, rounding and multiplying: 125 gives 120 and
        /// 135 gives 140, because midpoints go to the even tens digit.
        /// </summary>
        public void RoundUpTens()
        {
            this.A = System.Math.Round(this.A / 10, 0) * 10;
            this.B = System.Math.Round(this.B / 10, 0) * 10;
            this.C = System.Math.Round(this.C / 10, 0) * 10;
            this.D = System.Math.Round(this.D / 10, 0) * 10;
            this.E = System.Math.Round(this.E / 10, 0) * 10;
            this.F = System.Math.Round(this.F / 10, 0) * 10;
            this.G = System.Math.Round(this.G / 10, 0) * 10;
        }
        /// <summary>
        /// Clears A–G, both hooks and the main angle; H, the per-segment angles, diameter, code and
        /// dl keep their values.
        /// </summary>
        public void Reset()
        {
            this.A = 0;
            this.B = 0;
            this.C = 0;
            this.D = 0;
            this.E = 0;
            this.F = 0;
            this.G = 0;
            this.rightHook = rhook.none;
            this.leftHook = rhook.none;
            this.angle = 0;
        }
        /// <summary>
        /// Writes fields in a fixed order that Load reads back one for one, so any change must be
        /// made in both methods; hooks are written as their int values. H, the per-segment angles,
        /// isStirrup and FO are not written.
        /// </summary>
        public void Save(BinaryWriter writer)
        {
            writer.Write(nr);
            writer.Write(dl);
            writer.Write(typ);
            writer.Write(Stal);
            writer.Write(diameter);
            writer.Write(codeIndex);
            writer.Write(angle);
            writer.Write(A);
            writer.Write(B);
            writer.Write(C);
            writer.Write(D);
            writer.Write(E);
            writer.Write(F);
            writer.Write(G);
            writer.Write((int)leftHook);
            writer.Write((int)rightHook);
            writer.Write(bNeedDimensioning);
            writer.Write(dimension);
            writer.Write(notes);
        }
        /// <summary>
        /// Reads the order Save writes. Files of version 1.7 or below carry no notes, so for them
        /// notes keeps its current value. dl is taken as stored, not recomputed.
        /// </summary>
        public void Load(BinaryReader reader, double version)
        {
            nr = reader.ReadInt32();
            dl = reader.ReadDouble();
            typ = reader.ReadString();
            Stal = reader.ReadString();
            diameter = reader.ReadInt32();
            codeIndex = reader.ReadInt32();
            angle = reader.ReadDouble();
            A = reader.ReadDouble();
            B = reader.ReadDouble();
            C = reader.ReadDouble();
            D = reader.ReadDouble();
            E = reader.ReadDouble();
            F = reader.ReadDouble();
            G = reader.ReadDouble();
            leftHook = (rhook)reader.ReadInt32();
            rightHook = (rhook)reader.ReadInt32();
            bNeedDimensioning = reader.ReadBoolean();
            dimension = reader.ReadDouble();

            if (version> 1.7)
            {
                notes = reader.ReadString();
            }
        }
        /// <summary>
        /// Converts radians to degrees for the angle properties.
        /// </summary>
        private double RadianToDegree(double angle)
        {
            return angle * (180.0 / System.Math.PI);
        }
        private double DegreeToRadian(double angle)
        {
            return angle * System.Math.PI / 180.0;
        }
        #endregion
    }
}
