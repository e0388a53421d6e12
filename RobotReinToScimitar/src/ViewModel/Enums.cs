/*
 * Declares enums for command kinds and view settings in the view model.
 */
namespace RobotReinToScimitar.ViewModel
{
    public enum GCommand { panels, bars, foot };
    public enum ViewSet { xy, zx, zy, D3, loc };
}
