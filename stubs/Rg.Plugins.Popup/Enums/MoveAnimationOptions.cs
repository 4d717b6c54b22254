// Stand-in for the Rg.Plugins.Popup package (not served here): the sides a popup moves in from and
// out to (ScaleAnimation PositionIn/PositionOut in 009 ProgressPopUp.xaml).
namespace Rg.Plugins.Popup.Enums
{
    public enum MoveAnimationOptions
    {
        Center,
        Left,
        Right,
        Top,
        Bottom
    }
}
