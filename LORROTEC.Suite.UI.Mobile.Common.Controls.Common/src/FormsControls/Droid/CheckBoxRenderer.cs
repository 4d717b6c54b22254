namespace LORROTEC.Suite.UI.Mobile.Common.Controls.FormsControls.Droid
{
    /// <summary>
    /// Called by the Android head at start-up so that the control assembly is loaded before the
    /// first page. The CheckBox draws itself with Xamarin.Forms views (a label and a tap gesture),
    /// so there is no native renderer to register here; a platform renderer would belong to the
    /// Android head, which this assembly does not build against.
    /// </summary>
    public static class CheckBoxRenderer
    {
        public static void Init()
        {
        }
    }
}
