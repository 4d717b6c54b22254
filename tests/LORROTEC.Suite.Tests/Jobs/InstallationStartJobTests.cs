// Jobs J13-J17, the start of an installation work order (Jalsarel plugin 017, steps 0-1 and the tank
// list's additional steps), on the stand-in Android screen against the replacement DBCollector server:
// jan.kowalski has two work orders at two installation sites (111 Station Zaspa with tanks T-1111,
// which carries ALEVEL 70019011, and T-1112; 112 Station Przymorze), both near the GPS position given.
// J16 goes on through the steps of Installer (InstallationEndJobTests) to send the added tank.
using System.IO;
using System.Linq;
using Xunit;

namespace LORROTEC.Suite.Tests.Jobs
{
    public class InstallationStartJobTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture server;

        public InstallationStartJobTests(ServerFixture server) => this.server = server;

        /// <summary>
        /// Logged in, the Installation tile tapped: the location selection with its markers (on the
        /// class's server unless another is given, with the further settings given).
        /// </summary>
        private Screen AtLocationSelection(ServerFixture on = null, params (string Name, string Value)[] env)
        {
            var app = new Screen(on ?? server, Directory.CreateTempSubdirectory("lorrotec-inst-").FullName,
                env.Append(("LORROTEC_GPS_POSITION", "54.3910,18.5912")).ToArray());
            app.LogIn("jan.kowalski", "tech123");
            app.WaitFor("Installation");
            app.Tap("Installation");
            app.WaitFor("marker   Station Zaspa");
            return app;
        }

        private Screen AtTankList(ServerFixture on = null, params (string Name, string Value)[] env)
        {
            Screen app = AtLocationSelection(on, env);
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

        /// <summary>Continue on the tank form with the serial empty: the form's alert, and the form stays.</summary>
        private static void RefusedAsEmpty(Screen app)
        {
            app.Tap("[Continue]");
            app.WaitFor("+-- alert");
            app.Send("back");
            app.WaitFor("[GenericDataTypeDefultForm]");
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
            app.WaitFor("Select an item from the list.");
            app.Send("answer OK");
            app.WaitFor("[MeterListPage]");
            // Selecting a row changes nothing on the screen.
            app.Send("tap " + Row(app, "T-1112"));
            app.WaitFor("(no change)");
            app.Tap("[Continue]");
            app.WaitFor("[TakePhotoPage]");
        }

        [Fact]
        public void J16_tank_forms_refuse_an_empty_serial_edit_saves_to_the_list_and_the_added_tank_is_installed_and_sent()
        {
            // Sending ends the work order, so this walk has a server of its own.
            const string probe = "70019002";
            using var own = new ServerFixture();
            using Screen app = AtTankList(own, Installer.Devices(Directory.CreateTempSubdirectory("lorrotec-j16-").FullName, probe));
            TapEditIcon(app, "T-1112");
            app.Tap("[Modifier la cuve]");
            // The field is labelled by its data type's description; the serial is required.
            app.WaitFor("\"T-1112\" (Tank serial number)");
            app.Type("(Tank serial number)", "");
            RefusedAsEmpty(app);
            app.Type("(Tank serial number)", "T-1112-B");
            app.Tap("[Continue]");
            app.WaitFor("[MeterListPage]");
            app.WaitFor("Tank: T-1112-B");
            app.Tap("[Add tank]");
            app.WaitFor("\"\" (Tank serial number)");
            RefusedAsEmpty(app);
            app.Type("(Tank serial number)", "T-NEW-1");
            app.Tap("[Continue]");
            app.WaitFor("[TakePhotoPage]");
            // J18-J23: the new tank gets a probe of jan's depository and is sent with the edited one.
            Installer.WalkToSignalDetection(app, probe);
            Installer.SendFrame(own.BaseUrl, 50, serial: probe);
            app.WaitFor("50%");
            app.Tap("[Continue]");
            app.WaitFor("[SummaryIoTInstallation]");
            app.Tap("[Continue]");
            app.WaitFor("L'appareil a été installé correctement");
            // The probe's entry names the new tank by its server id.
            long tank = (long)own.Get("rows/DATA").Single(d => (string)d["VALUE"] == "T-NEW-1")["ID_METER"];
            Assert.Contains(own.Get("rows/LOCATION_EQUIPMENT"), e => (long?)e["ID_METER"] == tank && (long?)e["SERIAL_NBR"] == long.Parse(probe));
            // J23d: the phone's tank list shows both tanks as they were sent.
            app.Tap("[Confirm]");
            app.WaitFor("[ConfigureNextMeter]");
            app.Tap("[Yes]");
            app.WaitFor("Tank: T-NEW-1 | Device: ALEVEL: " + probe);
            Assert.Contains("Tank: T-1112-B |", app.Output.Substring(app.Output.LastIndexOf("=== ")));
        }

        [Fact]
        public void J17_removing_the_installed_alevel_goes_on_to_install_on_that_tank()
        {
            using Screen app = AtTankList();
            TapEditIcon(app, "T-1111");
            app.Tap("[Retirez le niveau avec le cadran]");
            app.WaitFor("[RemoveAlevelPage]");
            app.Tap("[Yes]");
            app.WaitFor("Souhaitez-vous continuer l'installation?");
            app.Send("answer No");
            app.WaitFor("[TakePhotoPage]");
        }
    }
}
