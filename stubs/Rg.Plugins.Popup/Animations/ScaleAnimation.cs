// Stand-in for the Rg.Plugins.Popup package (not served here): ScaleAnimation, as set in
// 009 ProgressPopUp.xaml (PositionIn, PositionOut, ScaleIn, ScaleOut, DurationIn, EasingIn).
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Interfaces.Animations;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Animations
{
    /// <summary>
    /// Scales the popup from ScaleIn while moving it in from PositionIn, and scales it to ScaleOut
    /// while moving it out to PositionOut.
    /// </summary>
    public class ScaleAnimation : IPopupAnimation
    {
        public MoveAnimationOptions PositionIn { get; set; }

        public MoveAnimationOptions PositionOut { get; set; }

        public double ScaleIn { get; set; } = 0.8;

        public double ScaleOut { get; set; } = 0.8;

        /// <summary>
        /// Milliseconds.
        /// </summary>
        public uint DurationIn { get; set; } = 200;

        public Easing EasingIn { get; set; } = Easing.SinOut;
    }
}
