/*
 * Declares an axis enum with X, Y, Z and a selection-mode enum.
 */
using RobotOM;


namespace RobotReinToScimitar.Model
{
    public enum direction { X, Y, Z };
    public enum roboSelectionMode { wezly, prety, panele, obiekty, geometria, obciazenia, kontury };
}
