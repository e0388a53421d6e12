/*
 * Drives a running Robot application through its RobotOM COM interface to pull selections, panel
 * finite-element topology, per-node panel results and required beam reinforcement into ScimitarCAD
 * lists. ConnectToRobot must succeed first: it creates the application object and caches the
 * project's structure, node server and bar server in fields that the other methods read.
 * GetSelectionFromRobot reads the current selection as text. The extraction methods take a
 * selection string, write into caller-supplied lists and return a bool saying whether they ran to
 * completion. DisConnectRobot gives control back to the user and clears the application reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Media.Media3D;

namespace RobotReinToScimitar.Model
{
    // ReSharper disable once InconsistentNaming
    internal class RobotModel
    {
        public double suma;

        // ReSharper disable once InconsistentNaming
        private RobotOM.IRobotApplication app;

        // ReSharper disable once InconsistentNaming
        private RobotOM.RobotStructure Structure;

        // ReSharper disable once InconsistentNaming
        private RobotOM.RobotNodeServer Nodes;

        // ReSharper disable once InconsistentNaming
        private RobotOM.IRobotBarServer Bars;

        // ReSharper disable once InconsistentNaming
        private RobotOM.IRobotBar bar;

        // ReSharper disable once InconsistentNaming
        private RobotOM.IRobotLabel SectionLabel;

        // ReSharper disable once InconsistentNaming
        private RobotOM.RobotSelection RoboSelection;

        public ArrayList Wezly = new ArrayList();

        private int caseNr;

        private RobotOM.IRobotSimpleCase isc;
        private RobotOM.IRobotSimpleCase isc2;

        private ArrayList WallWindows = new ArrayList();

        private double ka;

        public double tol = 0.02;
        public direction axe;
        public int ind;
        public int Axeind;
        private bool bDivideArc = true;

        /// <summary>
        /// Creates the application object from its COM class id and caches the structure, node
        /// server and bar server only when a project is active. Without an active project it
        /// switches the application to interactive and returns false, leaving Structure, Nodes and
        /// Bars unset, so the methods that read them must not be called then.
        /// </summary>
        public bool ConnectToRobot()
        {
            var StructureAppType = Type.GetTypeFromCLSID(new
                Guid("F7870790-CDE5-11D1-8FF1-00A02447BAAE"));

            app = (RobotOM.IRobotApplication) Activator.CreateInstance(StructureAppType);

            if (app.Project.IsActive == 0)
            {
                Interactive(1);

                return false;
            }

            // We can start working on the Robot application object.
            Structure = app.Project.Structure;
            
            Nodes = Structure.Nodes;
            Bars = Structure.Bars;

            return true;
        }
        
        /// <summary>
        /// Hands the application back to the user as interactive, focused, user-controlled and
        /// visible, and redraws the view before dropping the reference. Refresh goes through app,
        /// so it has to run before app is set to null; afterwards IsConnected reports false.
        /// </summary>
        public void DisConnectRobot()
        {
            app.Interactive = 1;
            app.Window.Activate();
            app.UserControl = true;
            app.Visible = 1;
            Refresh();
            app = null;
        }

        /// <summary>
        /// True whenever an application object is held, including after a ConnectToRobot call that
        /// returned false because no project was active, since app is assigned before that check.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                if (app != null) return true;
                return false;
            }
        }

        public void Interactive(int allow)
        {
            app.Interactive = allow;
        }

        public void Refresh()
        {
            app.Project.ViewMngr.Refresh();
        }

        /// <summary>
        /// Fills selection with the text form of the current selection for the chosen object kind.
        /// When that text is empty it returns false and leaves selection untouched. The kontury
        /// mode joins the panel and geometry texts into one string before trimming.
        /// </summary>
        public bool GetSelectionFromRobot(ref string selection, roboSelectionMode typ)
        {
            if (typ == roboSelectionMode.kontury)
            {
                RoboSelection = Structure.Selections.Get(RobotOM.IRobotObjectType.I_OT_PANEL);
                var panele = RoboSelection.ToText();
                RoboSelection = Structure.Selections.Get(RobotOM.IRobotObjectType.I_OT_GEOMETRY);
                var geometria = RoboSelection.ToText();
                var s = panele + geometria;
                if (s.Length == 0)
                    return false;
                // Drops the first character and the last two, so a ten-character text keeps
                // characters 1 to 7. A non-empty text shorter than three characters makes
                // Substring throw.
                selection = s.Substring(1, s.Length - 3);
                return true;
            }

            // A mode matched by none of these checks leaves RoboSelection holding whatever an
            // earlier call stored.
            if (typ == roboSelectionMode.wezly)
                RoboSelection = Structure.Selections.Get(RobotOM.IRobotObjectType.I_OT_NODE);
            if (typ == roboSelectionMode.prety)
                RoboSelection = Structure.Selections.Get(RobotOM.IRobotObjectType.I_OT_BAR);
            if (typ == roboSelectionMode.panele)
                RoboSelection = Structure.Selections.Get(RobotOM.IRobotObjectType.I_OT_PANEL);
            if (typ == roboSelectionMode.geometria)
                RoboSelection = Structure.Selections.Get(RobotOM.IRobotObjectType.I_OT_GEOMETRY);
            if (typ == roboSelectionMode.obiekty)
                RoboSelection = Structure.Selections.Get(RobotOM.IRobotObjectType.I_OT_OBJECT);
            var s2 = RoboSelection.ToText();
            if (s2.Length == 0)
                return false;
            selection = s2.Substring(1, s2.Length - 3);
            return true;
        }

        /// <summary>
        /// Makes three passes over the panels named by selection. It copies each panel's contour
        /// points into Panels, then queries element connectivity for those panels' finite elements
        /// in case 1 into FEAElements, then queries per-node panel results into nodes and sorts
        /// them. It returns false only when the third pass throws; by then Panels and FEAElements
        /// are filled and nodes may hold a partial set. Exceptions in the earlier passes propagate
        /// to the caller.
        /// </summary>
        public bool GetPanelsRein(string selection, BackgroundWorker BW, List<CADConstruction.ScimitarCADNode> nodes,
            List<CADConstruction.ScimitarCADElement> FEAElements, List<CADConstruction.ScimitarCADPanel> Panels)
        {
            var r1 = Structure.Selections.Get(RobotOM.IRobotObjectType.I_OT_PANEL);
            var fel = Structure.Selections.Create(RobotOM.IRobotObjectType.I_OT_FINITE_ELEMENT);
            var cas = app.Project.Structure.Selections.Create(RobotOM.IRobotObjectType.I_OT_CASE);
            // The case selection holds only case 1, so the element query reads that case alone.
            cas.AddText("1");

            r1.FromText(selection);
            var panelObjects = Structure.Objects.GetMany(r1);
            var fels = "";

            for (var i = 1; i <= panelObjects.Count; i++)
            {
                var panel = (RobotOM.RobotObjObject) panelObjects.Get(i);
                // Joins every panel's finite-element list into one space-separated text, so a
                // single selection built from it covers all elements.
                fels += " " + panel.FiniteElems;
                var scpanel = new CADConstruction.ScimitarCADPanel();
                scpanel.Nr = panel.Number;
                var roboPoints = (RobotOM.RobotGeoPoint3DCollection) panel.Main.ModelPoints;

                // The count comes from ModelPoints, the collection the points are read from.
                var roboPointsCount = roboPoints.Count;
                // These collections are 1-based, so the loop runs from 1 to Count inclusive.
                for (var j = 1; j <= roboPointsCount; j++)
                {
                    var roboPoint = (RobotOM.RobotGeoPoint3D) roboPoints.Get(j);
                    scpanel.Points.Add(new Point3D {X = roboPoint.X, Y = roboPoint.Y, Z = roboPoint.Z});
                }

                Panels.Add(scpanel);
            }

            fel.FromText(fels);

            // element nodes and panel numbers from FE
            var query = (RobotOM.RobotResultQueryParams) app.CmpntFactory.Create(RobotOM.IRobotComponentType
                .I_CT_RESULT_QUERY_PARAMS);
            var Rows = (RobotOM.RobotResultRowSet) Activator.CreateInstance(Type
                .GetTypeFromCLSID(new Guid("{F335E413-5241-418C-9421-A4D1B545F923}")));

            // The row reader below looks each value up by these same id numbers, so the ids set
            // here and those read must match.
            query.ResultIds.SetSize(5);
            query.ResultIds.Set(1, 564); 
            query.ResultIds.Set(2, 565); 
            query.ResultIds.Set(3, 566); 
            query.ResultIds.Set(4, 567); 
            query.ResultIds.Set(5, 1252);

            query.Selection.Set(RobotOM.IRobotObjectType.I_OT_FINITE_ELEMENT, fel);
            query.Selection.Set(RobotOM.IRobotObjectType.I_OT_CASE, cas);

            query.SetParam(RobotOM.IRobotResultParamType.I_RPT_MULTI_THREADS, true);
            query.SetParam(RobotOM.IRobotResultParamType.I_RPT_THREAD_COUNT, 8);
            query.SetParam(RobotOM.IRobotResultParamType.I_RPT_SMOOTHING,
                RobotOM.IRobotFeResultSmoothing.I_FRS_IN_ELEMENT_CENTER);

            // Starts as MORE_AVAILABLE so the loop runs at least once. Each Query call fills Rows
            // with the next batch until it reports DONE.
            var type = RobotOM.IRobotResultQueryReturnType.I_RQRT_MORE_AVAILABLE;

            while (type != RobotOM.IRobotResultQueryReturnType.I_RQRT_DONE)
            {
                type = app.Project.Structure.Results.Query(query, Rows);

                var isRowentry = Rows.MoveFirst(); // move to first row
                // loop through rows until all are visited 
                while (isRowentry)
                {
                    var row = Rows.CurrentRow;
                    var pnum = (double) row.GetValue(1252);
                    var el = new CADConstruction.ScimitarCADElement {panel_num = Convert.ToInt32(pnum)};

                    // Rows without id 566 are skipped. Rows with 566 but not 567 become three-node
                    // elements with Nodes[3] set to 0; the rest become four-node elements. Node
                    // numbers come back as doubles and are converted to int.
                    if (row.IsAvailable(566))
                    {
                        if (row.IsAvailable(567))
                        {
                            el.Nodes[0] = Convert.ToInt32(row.GetValue(564));
                            el.Nodes[1] = Convert.ToInt32(row.GetValue(565));
                            el.Nodes[2] = Convert.ToInt32(row.GetValue(566));
                            el.Nodes[3] = Convert.ToInt32(row.GetValue(567));
                            el.ileNodes = 4;
                        }
                        else
                        {
                            el.Nodes[0] = Convert.ToInt32(row.GetValue(564));
                            el.Nodes[1] = Convert.ToInt32(row.GetValue(565));
                            el.Nodes[2] = Convert.ToInt32(row.GetValue(566));
                            el.Nodes[3] = 0;
                            el.ileNodes = 3;
                        }
                        FEAElements.Add(el);
                    }

                    isRowentry = Rows.MoveNext();
                }

                Rows.Clear();

            }// end while


            query.Reset();

            // wyniki w wezlach
            query.Reset();
            // After Reset the query is rebuilt for the panel selection r1 itself rather than its
            // elements; the case selection from the first query is not set again.
            query.Selection.Set(RobotOM.IRobotObjectType.I_OT_PANEL, r1);
            query.SetParam(RobotOM.IRobotResultParamType.I_RPT_ELEMENT, 11);
            query.SetParam(RobotOM.IRobotResultParamType.I_RPT_NODE, 3);
            query.SetParam(RobotOM.IRobotResultParamType.I_RPT_PANEL, 2);
            query.SetParam(RobotOM.IRobotResultParamType.I_RPT_RESULT_POINT_COORDINATES, 31);
            // The row reader fetches values by slot position through Rows.ResultIds, so reordering
            // these Set calls changes which field each value fills. Only slots 1 to 7 are read.
            query.ResultIds.SetSize(8);
            query.ResultIds.Set( 1, 581);
            query.ResultIds.Set( 2, 582);
            query.ResultIds.Set( 3, 583);
            query.ResultIds.Set( 4, 584);
            query.ResultIds.Set( 5, 0);
            query.ResultIds.Set( 6, 1);
            query.ResultIds.Set( 7, 2);
            type = RobotOM.IRobotResultQueryReturnType.I_RQRT_MORE_AVAILABLE;
            Rows = (RobotOM.RobotResultRowSet)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("{F335E413-5241-418C-9421-A4D1B545F923}")));
            try
            {
                while (type != RobotOM.IRobotResultQueryReturnType.I_RQRT_DONE)
                {
                    type = app.Project.Structure.Results.Query(query, Rows);

                    var isRowentry = Rows.MoveFirst(); // move to first row
                                                       // loop through rows until all are visited 
                    while (isRowentry)
                    {
                        var row = Rows.CurrentRow;
                        var nd = new CADConstruction.ScimitarCADNode();
                        nd.PanelNumber = row.GetParam(RobotOM.IRobotResultParamType.I_RPT_PANEL);
                        nd.nr = row.GetParam(RobotOM.IRobotResultParamType.I_RPT_NODE);
                        // Slots 3 and 4 fill the D pair and slots 1 and 2 the G pair. Each value
                        // is scaled by 10000 and rounded to three decimals, so 0.000123456 becomes
                        // 1.23456 and then 1.235.
                        nd.faxD = Math.Round((double)row.GetValue(Rows.ResultIds.Get(3))*10000,3);
                        nd.fayD = Math.Round((double)row.GetValue(Rows.ResultIds.Get(4))*10000,3);
                        nd.faxG = Math.Round((double)row.GetValue(Rows.ResultIds.Get(1))*10000,3);
                        nd.fayG = Math.Round((double)row.GetValue(Rows.ResultIds.Get(2))*10000,3);
                        // Slots 5 to 7 give the result point's X, Y and Z, unscaled.
                        nd.Wsp.X = (double)row.GetValue(Rows.ResultIds.Get(5));
                        nd.Wsp.Y = (double)row.GetValue(Rows.ResultIds.Get(6));
                        nd.Wsp.Z = (double)row.GetValue(Rows.ResultIds.Get(7));
                        nodes.Add(nd);
                        isRowentry = Rows.MoveNext();
                    }
                    Rows.Clear();
                }// end while
            }
            catch
                {
                    return false;
                    
                }
            
            query.Reset();
            // The order comes from the node type's default comparison.
            nodes.Sort();
            return true;
        }

        /// <summary>
        /// Copies the coordinates of node nr into point. Point3D is a struct, so ref is what lets
        /// the caller see the change.
        /// </summary>
        public void GetCoords(ref Point3D point, int nr)
        {
            var n=(RobotOM.RobotNode)Nodes.Get(nr);
           point.X=n.X; 
            point.Y=n.Y; 
            point.Z=n.Z;
        }

        /// <summary>
        /// Runs the member required-reinforcement calculation for the bars in beamselection under
        /// the ULS cases given in cases. It then reads results at seven calculation points for each
        /// member into one ScimitarCADBeam per member. When Calculate reports failure it returns
        /// false and adds nothing. A member whose res result is not available still gets a beam
        /// entry, with empty lists.
        /// </summary>
        public bool GetBeamsRein(string beamselection, string cases, BackgroundWorker BW,
            List<CADConstruction.ScimitarCADBeam> beams)
        {
            var roboReinConcrid=app.Project.ConcrReinfEngine;
            var mr = roboReinConcrid.MemberRequiredReinf;
            var roboreincrmrparams = mr.Params;
            // Asks for a fixed count of points per member. The read loop below runs j from 1 to 7,
            // so both counts must stay equal.
            roboreincrmrparams.BeamPointsType = RobotOM.IRConcrBeamCalcPointDefinitionType.I_CBCPDT_POINT_COUNT;
            roboreincrmrparams.BeamPointsValue = 7;//jakas liczba
            roboreincrmrparams.CasesULS.FromText(cases);
            var members=roboreincrmrparams.Members;
            members.FromText(beamselection);
            var check=mr.Calculate();
            if (!check)
            {
                return false;
            }

            var res = 1160;
            var res1 = 1918;
            var res2 = 919;
            var res3 = 920;
            var res4 = 1150;
           app.Project.ConcrReinfEngine.MemberRequiredReinf.GetCalculatedMembers();
           app.Project.Structure.Results.Any.ResultId = res;
           var memberObjects = Structure.Objects.GetMany(members);
           // members and memberObjects are both read 1-based. Each object's number serves as the
           // beam name and selects the bar whose results are read.
           for (var i = 1; i <= members.Count; i++)
                {
                var beam=new CADConstruction.ScimitarCADBeam();
                var n = ((RobotOM.RobotObjObject)memberObjects.Get(i)).Number;
                beam.Name = n.ToString();
                // Results.Any works as one cursor: bar, calculation point and result id are each
                // set before the ResultValue read that depends on them, so the order of these
                // assignments matters.
                app.Project.Structure.Results.Any.Bar = n;
                app.Project.Structure.Results.Any.ResultId = res;
                if (app.Project.Structure.Results.Any.Available)
                {
                    for (var j = 1; j <= 7; j++) //reaktancje i napr w probkowanych punktach
                    {
                        app.Project.Structure.Results.Any.CalcPoint = j;
                        app.Project.Structure.Results.Any.ResultId = res1;
                        _ = app.Project.Structure.Results.Any.ResultValue;
                        app.Project.Structure.Results.Any.ResultId = res2;
                        var as1 = app.Project.Structure.Results.Any.ResultValue;
                        app.Project.Structure.Results.Any.ResultId = res3;
                        var as2 = app.Project.Structure.Results.Any.ResultValue;
                        app.Project.Structure.Results.Any.ResultId = res4;
                        var st = app.Project.Structure.Results.Any.ResultValue;
                        // Each list gains one value per calculation point, so for an available
                        // member every list ends with seven entries.
                        beam.as1.Add(as1);
                        beam.as2.Add(as2);
                        beam.st.Add(st);
                    }
                }
                beams.Add(beam);
            }

            return true;
        }


    }
}
