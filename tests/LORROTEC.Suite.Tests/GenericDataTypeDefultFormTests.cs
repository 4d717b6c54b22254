// 009 GenericDataTypeDefultForm, the form of the tank add and edit steps (J16), built in-process over
// a logged-in MobileDataProvider: its fields come from the tank's data, Continue hands the tank back.
using System;
using System.Linq;
using System.Threading;
using Android.OS;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Services.Common.Utils;
using LORROTEC.Suite.UI.Business.MobileDataProvider;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Core.Views;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using Xamarin.Forms;
using Xunit;
using Intent = LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Intent;

namespace LORROTEC.Suite.Tests
{
    /// <summary>
    /// The shared collection serialises these tests with the other form tests that use the main
    /// looper and Application.Current.
    /// </summary>
    [Collection(FormsCollection.Name)]
    public class GenericDataTypeDefultFormTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture server;

        public GenericDataTypeDefultFormTests(ServerFixture server)
        {
            this.server = server;
            TestPlatform.Init();
        }

        [Fact]
        public void A_date_field_shows_the_stored_date_and_Continue_hands_back_the_date_picked()
        {
            // Tank add/edit form (J16): a date-class value of the tank is edited like the others.
            var provider = server.LoggedIn("jan.kowalski", "tech123", out _);
            // A date-class data type, which the seed's operator database lacks.
            provider.SQLiteClient.Database.Insert(new SQLiteDB.DATA_TYPE_CLASS { ID_DATA_TYPE_CLASS = OpDataTypeClass.Date, NAME = "Date" });
            // Data type 90001 is editable and date-class, and goes into the provider's local
            // SQLite database, where the form looks up the definitions of the tank's data.
            provider.SQLiteClient.Database.Insert(new SQLiteDB.DATA_TYPE { ID_DATA_TYPE = 90001, NAME = "TANK_LEGALISATION_DATE", ID_DATA_TYPE_CLASS = OpDataTypeClass.Date, ID_UNIT = 1, IS_EDITABLE = true });
            var tank = new OpMeter { IdMeter = 1112 };
            // There is exactly one value of the new type, at index 0, so the form should build
            // exactly one date field.
            tank.DataList.Add(new OpData { IdData = 77, IdMeter = 1112, IdDataType = 90001, Index = 0, Value = new DateTime(2026, 3, 1) });

            // The intent carries everything the form reads: the session, the tank to edit, and the
            // callback for Continue.
            var intent = new Intent();
            intent.AddValue(FieldName.UserSession, new UserSession(Module.SITA2Installation, server.DBCollectorUrl, provider, true));
            intent.AddValue(FieldName.GenericDataTypeDefaultForm_ReferenceValue, tank);
            Intent saved = null;
            // The callback stores the intent the form hands back, so saved stays null unless
            // Continue calls Save.
            intent.AddValue(FieldName.GenericDataTypeDefaultForm_Save, new Delegates.Save(i => saved = i));
            // The form's XAML takes its styles from the app's resources.
            Looper.MainLooper.Send(() => Application.Current ??= new LORROTEC.Suite.UI.Mobile.SITA2Installation.App());
            // Observe runs the lambda on the main looper and returns its value, so the form is
            // built on the UI thread.
            GenericDataTypeDefultForm form = Looper.MainLooper.Observe(() => new GenericDataTypeDefultForm(intent));

            DatePicker picker = null;
            // The field may not exist yet when the constructor returns. The loop tries up to 100
            // times and sleeps 100 ms after each miss, about 10 s in all, and stops as soon as a
            // DatePicker is found.
            for (int wait = 0; picker == null && wait < 100; wait++, Thread.Sleep(100))
                picker = Looper.MainLooper.Observe(() => form.FindByName<StackLayout>("scrolViewContiner").Descendants().OfType<DatePicker>().FirstOrDefault());
            Assert.NotNull(picker);
            Assert.Equal(new DateTime(2026, 3, 1), Looper.MainLooper.Observe(() => picker.Date));

            // Every change to the controls goes through the main looper, like the reads above.
            Looper.MainLooper.Send(() => picker.Date = new DateTime(2026, 4, 15));
            // SendClicked raises the button's Clicked event, the same as a tap.
            Looper.MainLooper.Send(() => ((IButtonController)form.FindByName<Button>("bContinue")).SendClicked());

            // If Continue never called Save, saved is null and this line throws instead of
            // asserting.
            Assert.True(saved.TryGetValue<bool>(FieldName.GenericDataTypeDefaultForm_SaveDataToDB));
            // The tank is handed back under the same key, and Single requires the edited type to
            // appear exactly once.
            var date = saved.TryGetValue<OpMeter>(FieldName.GenericDataTypeDefaultForm_ReferenceValue).DataList.Single(d => d.IdDataType == 90001);
            // OpData.Value is an object, so it is converted before comparing it with the picked
            // date.
            Assert.Equal(new DateTime(2026, 4, 15), Convert.ToDateTime(date.Value));
        }
    }
}
