using System.Collections.Generic;
using System.ComponentModel;
using CADConstruction;
using RobotReinToScimitar.Languages;
using RobotReinToScimitar.Model;

namespace RobotReinToScimitar.ViewModel
{
    /// <summary>
    /// Reads panels or bars from Robot on a BackgroundWorker and keeps what was read.
    /// </summary>
    internal class MainViewModel : INotifyPropertyChanged
    {
        private RobotModel robot = new RobotModel();
        private string status = Lang.sReady;
        private bool isWorking;

        public List<ScimitarCADNode> Nodes = new List<ScimitarCADNode>();
        public List<ScimitarCADElement> Elements = new List<ScimitarCADElement>();
        public List<ScimitarCADPanel> Panels = new List<ScimitarCADPanel>();
        public List<ScimitarCADBeam> Beams = new List<ScimitarCADBeam>();

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// ULS cases of the bars' calculation, as Robot's list text.
        /// </summary>
        public string Cases { get; set; } = "1";

        public string Status
        {
            get { return status; }
            set { status = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Status))); }
        }

        public bool IsWorking
        {
            get { return isWorking; }
            set { isWorking = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsWorking))); }
        }

        public void Get(GCommand command)
        {
            if (!robot.ConnectToRobot())
            {
                Status = Lang.sNoOpenRobot;
                return;
            }
            string selection = "";
            if (!robot.GetSelectionFromRobot(ref selection, command == GCommand.panels ? roboSelectionMode.panele : roboSelectionMode.prety))
            {
                Status = Lang.sNoSelection;
                robot.DisConnectRobot();
                return;
            }

            Nodes.Clear(); Elements.Clear(); Panels.Clear(); Beams.Clear();
            Status = Lang.sWorking;
            IsWorking = true;
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (s, e) => e.Result = command == GCommand.panels
                ? robot.GetPanelsRein(selection, worker, Nodes, Elements, Panels)
                : robot.GetBeamsRein(selection, Cases, worker, Beams);
            worker.RunWorkerCompleted += (s, e) =>
            {
                IsWorking = false;
                if (e.Error != null || !(bool)e.Result)
                    Status = Lang.sErrorResults;
                else if (command == GCommand.panels)
                    Status = Lang.sDone + " " + Lang.sNode + ": " + Nodes.Count + ", " + Lang.sElements + ": " + Elements.Count + ", " + Lang.sSurface + ": " + Panels.Count;
                else
                    Status = Lang.sDone + " " + Lang.sBeams + ": " + Beams.Count;
                robot.DisConnectRobot();
            };
            worker.RunWorkerAsync();
        }
    }
}
