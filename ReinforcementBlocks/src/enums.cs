/*
 * Enumerations for reinforcement options: bend types, bend views, mesh types, text placement, bond
 * condition, length calculation method, hook angle and design standard.
 */
namespace ReinforcementBlocks
{
    /// <summary>
    /// Enums used to describe the reinforcement properties
    /// </summary>
    public enum BendingOption
    {
        fiHook,
        fi10,
        fi15,
        fi20,
        fiG,
        fiUser
    }
    public enum BendingViewOption
    {
        auto,
        side,
        top,
        bottom,
        none
    }
    public enum MeshType
    {
        XD, XU, YD, YU, XYD, XYU
    }
    public enum TextLocation
    {
        Up,
        Down,
        Left,
        Right
    }
    public enum condition
    {
        good,
        poor
    }
    public enum lenghtCalcMethod
    {
        sum,
        BS
    }
    /// <summary>
    /// Hook values are signed: magnitude 1, 2 or 3 pairs with 90, 135 or 180 in the names, and a
    /// negative value is the minus variant, with none at zero.
    /// </summary>
    public enum rhook
    {
        minush180 = -3,
        minush135 = -2,
        minush90 = -1,
        none =0,
        h90 = 1,
        h135 = 2,
        h180=3
    }
    public enum standard
    {
        eurocode,
        bs,
        ejg,
        user
    }
}
