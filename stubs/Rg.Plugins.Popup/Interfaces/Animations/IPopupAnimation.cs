// Stand-in for the Rg.Plugins.Popup package (not served here): the type of PopupPage.Animation.
namespace Rg.Plugins.Popup.Interfaces.Animations
{
    /// <summary>
    /// An animation that brings a popup in and takes it out.
    /// </summary>
    public interface IPopupAnimation
    {
    }
}
