/*
 * Declares what a page provides: a handler for messaging-center messages with their arguments, its
 * bottom buttons, and a step that loads its resources.
 */
using System;
using Xamarin.Forms;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;


namespace LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces
{
    public interface IBasePage
    {
        Action<IMessagingCenter, object[]> OnMessageReceived();
        BottomButton[] GetBottomButtonList();
        void LoadPageResources();
    }
}
