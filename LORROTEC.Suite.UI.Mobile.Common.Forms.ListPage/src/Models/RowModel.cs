/*
 * Builds the display text for one list row from an element object, filling up to three labelled
 * lines only when the element's exact type is OpMeter. Labels come from the localized resource
 * manager, and the visibility flags and HeightFrame depend on which lines end up non-empty. The
 * edit icon depends on CanEdit, and tapping edit runs EditItemClick, which raises EditMeterEvent
 * with the wrapped element so a subscriber can handle the edit.
 */
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using System.Windows.Input;
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.ListPage.Models
{
    internal class RowModel
    {
        public RowModel(object element, bool CanEdit = true)
        {
            // With a null element the constructor returns before anything is set, so CanEdit stays
            // false, no edit icon is shown and EditItemClick stays null.
            if(element == null)
                return;
            ElementObject = element;
            this.CanEdit = CanEdit;
            // The comparison is on the exact type, so a subclass of OpMeter matches no branch and
            // leaves all three rows null.
            if(ElementObject.GetType() == typeof(OpMeter))
            {
                // Meter types 1 and 3 add a unit to the capacity line and turn CanEdit on when a
                // device is attached; every other type gets the plain capacity and keeps the
                // CanEdit passed in.
                if(((OpMeter)ElementObject).ID_METER_TYPE == 1 || ((OpMeter)ElementObject).ID_METER_TYPE == 3)
                {
                    if(((OpMeter)ElementObject) != null && ((OpMeter)ElementObject).MeterSerialNbr != null) FirstRow = string.Format("{0}: {1}", TranslateExtension.ResourceManager.GetString("Tank"), ((OpMeter)ElementObject).MeterSerialNbr);
                    if(((OpMeter)ElementObject) != null)
                    {
                        if(((OpMeter)ElementObject).TankCapacity.HasValue)
                        {
                            // The unit comes from the first DataList entry with IdDataType 2005; a
                            // missing entry or unit yields an empty string, and the capacity is
                            // then shown without a unit.
                            var unitName = ((OpMeter)ElementObject).DataList.Find(q => q.IdDataType == 2005)?.Unit?.Name ?? string.Empty;
                            if(string.IsNullOrEmpty(unitName))
                                SecondRow = string.Format("{0}: {1}", TranslateExtension.ResourceManager.GetString("TankCapacityShort"), ((OpMeter)ElementObject).TankCapacity);
                            else
                                SecondRow = string.Format("{0}: {1} {2}", TranslateExtension.ResourceManager.GetString("TankCapacityShort"), ((OpMeter)ElementObject).TankCapacity, unitName);
                        }
                    }
                    if(((OpMeter)ElementObject) != null && ((OpMeter)ElementObject).CurrentDevice != null)
                    {
                        ThirdRow = string.Format("{0}: {1}", TranslateExtension.ResourceManager.GetString("Device"), ((OpMeter)ElementObject).CurrentDevice.ToString());
                        // Overrides a CanEdit value of false from the caller whenever a device is
                        // present.
                        this.CanEdit = true;
                    }
                }
                else
                {
                    if(((OpMeter)ElementObject) != null && ((OpMeter)ElementObject).MeterSerialNbr != null) FirstRow = string.Format("{0}: {1}", TranslateExtension.ResourceManager.GetString("Tank"), ((OpMeter)ElementObject).MeterSerialNbr);
                    if(((OpMeter)ElementObject) != null)
                    {
                        if(((OpMeter)ElementObject).TankCapacity.HasValue)
                        {
                            SecondRow = string.Format("{0}: {1}", TranslateExtension.ResourceManager.GetString("TankCapacityShort"), ((OpMeter)ElementObject).TankCapacity);
                        }
                    }
                    if(((OpMeter)ElementObject) != null && ((OpMeter)ElementObject).CurrentDevice != null)
                    {
                        ThirdRow = string.Format("{0}: {1}", TranslateExtension.ResourceManager.GetString("Device"), ((OpMeter)ElementObject).CurrentDevice.ToString());
                    }
                }
            }

            EditItemClick = new Command(() => EditMeter());
        }

        public string FirstRow { get; set; }
        public string SecondRow { get; set; }
        public bool SecondRowVisible
        {
            get
            {
                if(string.IsNullOrEmpty(SecondRow))
                    return false;
                return true;
            }
        }
        public string ThirdRow { get; set; }
        public bool ThirdRowVisible
        {
            get
            {
                if(string.IsNullOrEmpty(ThirdRow))
                    return false;
                return true;
            }
        }

        public object ElementObject { get; set; }

        public ImageSource EditIco
        {
            get
            {
                if(CanEdit)
                    return StyleManager.GetImageSource("pancil.png", global::LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums.ResourceType.ListPage, true);
                else
                    return null;
            }
        }

        public bool CanEdit { get; set; }

        public ICommand EditItemClick { get; }

        public void EditMeter()
        {
            // The event is raised only when a handler is subscribed, and the handler receives the
            // raw element rather than this row.
            if(EditMeterEvent != null)
                EditMeterEvent(ElementObject);
        }

        public delegate void MyEventHandler(object source);
        public event MyEventHandler EditMeterEvent;

        public double HeightFrame
        {
            get
            {
                // The first line takes 26 and each visible extra line adds 24, so with only
                // SecondRow set the frame is 50, and with both extra lines it is 74.
                double result = 26;
                if(SecondRowVisible)
                    result += 24;
                if(ThirdRowVisible)
                    result += 24;
                return result;
            }
        }

    }
}
