// Jobs J13-J17, the start of an installation work order (Jalsarel plugin 017, steps 0-1 and the tank
// list's additional steps), on the stand-in Android screen against the replacement DBCollector server:
// jan.kowalski has two work orders at two installation sites (111 Station Zaspa with tanks T-1111,
// which carries ALEVEL 70019011, and T-1112; 112 Station Przymorze), both near the GPS position given.
using System.IO;
using System.Linq;
using Xunit;

namespace LORROTEC.Suite.Tests.Jobs
{
    public class InstallationStartJobTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture server;

        public InstallationStartJobTests(ServerFixture server) => this.server = server;

        /// <summary>Logged in, the Installation tile tapped: the location selection with its markers.</summary>
        private Screen AtLocationSelection()
        {
            var app = new Screen(server, Directory.CreateTempSubdirectory("lorrotec-inst-").FullName,
                ("LORROTEC_GPS_POSITION", "54.3910,18.5912"));
            app.LogIn("jan.kowalski", "tech123");
            app.WaitFor("Installation");
            app.Tap("Installation");
            app.WaitFor("marker   Station Zaspa");
            return app;
        }

        private Screen AtTankList()
        {
            Screen app = AtLocationSelection();
            app.Tap("Station Zaspa");
            app.Tap("[Continue]");
            app.WaitFor("T-1112");
            return app;
        }

        /// <summary>The number of the tank's row on the screen shown last.</summary>
        private static int Row(Screen app, string tank)
        {
            string all = app.Output;
            string row = all.Substring(all.LastIndexOf("=== ")).Split('\n').First(l => l.Contains(" row ") && l.Contains(tank + " "));
            return int.Parse(row.Trim().Split(' ')[0]);
        }

        /// <summary>Taps the edit icon shown under the tank's row of the list.</summary>
        private static void TapEditIcon(Screen app, string tank)
        {
            app.Send("tap " + (Row(app, tank) + 1));
            app.WaitFor("[EditOptionsMeterMenuPage]");
        }

        [Fact]
        public void J13_two_work_orders_at_two_sites_start_on_the_location_selection()
        {
            using Screen app = AtLocationSelection();
            app.WaitFor("marker   Station Przymorze");
            Assert.Contains("[Continue] (disabled)", app.Output.Substring(app.Output.LastIndexOf("=== ")));
        }

        [Fact]
        public void J14_a_marker_in_the_gps_radius_selects_the_work_order_and_continues_to_its_tanks()
        {
            using Screen app = AtLocationSelection();
            app.Tap("Station Zaspa");
            app.Tap("[Continue]");
            app.WaitFor("[MeterListPage]");
            app.WaitFor("Device: ALEVEL: 70019011");
            Assert.Contains("Device: ALEVEL: 70019011", app.Output.Split('\n').Last(l => l.Contains("Tank: T-1111")));
        }

        [Fact]
        public void J15_next_without_a_tank_asks_for_one_then_the_chosen_tank_goes_to_the_first_photo()
        {
            using Screen app = AtTankList();
            app.Tap("[Continue]");
            app.WaitFor("Select item from list");
            app.Send("answer OK");
            app.WaitFor("[MeterListPage]");
            // Selecting a row changes nothing on the screen.
            app.Send("tap " + Row(app, "T-1112"));
            app.WaitFor("(no change)");
            app.Tap("[Continue]");
            app.WaitFor("[TakePhotoPage]");
        }

        [Fact]
        public void J16_edit_tank_saves_to_the_list_and_add_tank_goes_on_with_the_new_tank()
        {
            using Screen app = AtTankList();
            TapEditIcon(app, "T-1112");
            app.Tap("[Edit tank]");
            app.WaitFor("\"T-1112\" (METER_SERIAL_NBR)");
            app.Type("(METER_SERIAL_NBR)", "T-1112-B");
            app.Tap("[Continue]");
            app.WaitFor("[MeterListPage]");
            app.WaitFor("Tank: T-1112-B");
            app.Tap("[Add tank]");
            app.WaitFor("\"\" (METER_SERIAL_NBR)");
            app.Type("(METER_SERIAL_NBR)", "T-NEW-1");
            app.Tap("[Continue]");
            app.WaitFor("[TakePhotoPage]");
        }

        [Fact]
        public void J17_removing_the_installed_alevel_goes_on_to_install_on_that_tank()
        {
            using Screen app = AtTankList();
            TapEditIcon(app, "T-1111");
            app.Tap("[Remove alevel]");
            app.WaitFor("[RemoveAlevelPage]");
            app.Tap("[Yes]");
            app.WaitFor("Want continue installation");
            app.Send("answer No");
            app.WaitFor("[TakePhotoPage]");
        }
    }
}
