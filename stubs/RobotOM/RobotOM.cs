// Stand-in for Robot's COM interop assembly (namespace RobotOM). Robot is a host program that
// isn't here: these are only the interfaces and enums that RobotReinToScimitar calls, with no
// behaviour, so that the program builds. On Windows the interop from Robot's installation
// replaces this project.
namespace RobotOM
{
    public enum IRobotObjectType { I_OT_NODE, I_OT_BAR, I_OT_CASE, I_OT_PANEL, I_OT_FINITE_ELEMENT, I_OT_GEOMETRY, I_OT_OBJECT }
    public enum IRobotComponentType { I_CT_RESULT_QUERY_PARAMS }
    public enum IRobotResultParamType { I_RPT_MULTI_THREADS, I_RPT_THREAD_COUNT, I_RPT_SMOOTHING, I_RPT_ELEMENT, I_RPT_NODE, I_RPT_PANEL, I_RPT_RESULT_POINT_COORDINATES }
    public enum IRobotFeResultSmoothing { I_FRS_IN_ELEMENT_CENTER }
    public enum IRobotResultQueryReturnType { I_RQRT_DONE, I_RQRT_MORE_AVAILABLE }
    public enum IRConcrBeamCalcPointDefinitionType { I_CBCPDT_POINT_COUNT }

    public interface IRobotApplication
    {
        IRobotProject Project { get; }
        int Interactive { get; set; }
        int Visible { get; set; }
        bool UserControl { get; set; }
        IRobotWindow Window { get; }
        IRobotComponentFactory CmpntFactory { get; }
    }

    public interface IRobotWindow { void Activate(); }
    public interface IRobotComponentFactory { object Create(IRobotComponentType type); }
    public interface IRobotViewMngr { void Refresh(); }

    public interface IRobotProject
    {
        int IsActive { get; }
        RobotStructure Structure { get; }
        IRobotViewMngr ViewMngr { get; }
        IRobotConcrReinfEngine ConcrReinfEngine { get; }
    }

    public interface RobotStructure
    {
        RobotNodeServer Nodes { get; }
        IRobotBarServer Bars { get; }
        IRobotSelectionFactory Selections { get; }
        IRobotObjObjectServer Objects { get; }
        IRobotResultServer Results { get; }
    }

    public interface RobotNodeServer { object Get(int number); }
    public interface RobotNode { double X { get; } double Y { get; } double Z { get; } }
    public interface IRobotBarServer { }
    public interface IRobotBar { }
    public interface IRobotLabel { }
    public interface IRobotSimpleCase { }

    public interface IRobotSelectionFactory
    {
        RobotSelection Get(IRobotObjectType type);
        RobotSelection Create(IRobotObjectType type);
    }

    public interface RobotSelection
    {
        int Count { get; }
        string ToText();
        void FromText(string text);
        void AddText(string text);
    }

    public interface IRobotObjObjectServer { IRobotDataCollection GetMany(RobotSelection selection); }
    public interface IRobotDataCollection { int Count { get; } object Get(int index); }

    public interface RobotObjObject
    {
        int Number { get; }
        string FiniteElems { get; }
        IRobotObjPart Main { get; }
    }

    public interface IRobotObjPart
    {
        object ModelPoints { get; }
    }

    public interface RobotGeoPoint3DCollection { int Count { get; } object Get(int index); }
    public interface RobotGeoPoint3D { double X { get; } double Y { get; } double Z { get; } }

    public interface IRobotResultServer
    {
        IRobotResultQueryReturnType Query(RobotResultQueryParams query, RobotResultRowSet rows);
        IRobotResultAny Any { get; }
    }

    public interface IRobotResultAny
    {
        int ResultId { get; set; }
        int Bar { get; set; }
        int CalcPoint { get; set; }
        bool Available { get; }
        double ResultValue { get; }
    }

    public interface RobotResultQueryParams
    {
        IRobotNumbersArray ResultIds { get; }
        IRobotSelectionSet Selection { get; }
        void SetParam(IRobotResultParamType type, object value);
        void Reset();
    }

    public interface IRobotNumbersArray
    {
        void SetSize(int size);
        void Set(int index, int value);
        int Get(int index);
    }

    public interface IRobotSelectionSet { void Set(IRobotObjectType type, RobotSelection selection); }

    public interface RobotResultRowSet
    {
        IRobotNumbersArray ResultIds { get; }
        RobotResultRow CurrentRow { get; }
        bool MoveFirst();
        bool MoveNext();
        void Clear();
    }

    public interface RobotResultRow
    {
        bool IsAvailable(int resultId);
        dynamic GetValue(int resultId);
        dynamic GetParam(IRobotResultParamType type);
    }

    public interface IRobotConcrReinfEngine { IRobotMemberRequiredReinf MemberRequiredReinf { get; } }

    public interface IRobotMemberRequiredReinf
    {
        IRobotMemberRequiredReinfParams Params { get; }
        bool Calculate();
        RobotSelection GetCalculatedMembers();
    }

    public interface IRobotMemberRequiredReinfParams
    {
        IRConcrBeamCalcPointDefinitionType BeamPointsType { get; set; }
        double BeamPointsValue { get; set; }
        RobotSelection CasesULS { get; }
        RobotSelection Members { get; }
    }
}
