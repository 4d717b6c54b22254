// Jobs J18 (the four photo steps), J19 (original dial value), J20 (barcode scan of the ALEVEL serial)
// and J21 (helper-image steps) of the installation work order (Jalsarel plugin 017), run on the
// stand-in Android screen against the replacement DBCollector server (ServerFixture) and its seed:
// piotr.wisniewski has one work order at one location with one tank without a probe, so the
// Installation tile opens the first photo step (J13 auto-skip). The camera stand-in hands on a PNG
// picture file, the scanner stand-in decodes a barcode picture made with ZXing.Net (Installer).
using Xunit;

namespace LORROTEC.Suite.Tests.Jobs
{
    public class InstallationStepsJobTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture server;

        public InstallationStepsJobTests(ServerFixture server) => this.server = server;

        private Screen AtFirstPhoto() => Installer.Start(server.DBCollectorUrl);

        private static void TakePhoto(Screen app, string nextLabel) => Installer.TakePhoto(app, nextLabel);

        /// <summary>From the first photo through the tank photos and the dial to the barcode step.</summary>
        private Screen AtBarcode()
        {
            var app = AtFirstPhoto();
            TakePhoto(app, "label    Plaque d'identification");
            TakePhoto(app, "label    Sans plaque d'identification");
            TakePhoto(app, "[SingleDataTypeDeafultForm]");
            app.Type("(Entrez le numéro d'origine )", "42");
            app.Tap("[Continue]");
            app.WaitFor("[BarcodeScannerPage]");
            return app;
        }

        [Fact]
        public void J18_photo_step_asks_for_a_photo_first_then_the_camera_moves_on()
        {
            // A photo over 1 MiB: the page has it made smaller (019 ImageResizer) before it moves on.
            using var app = Installer.Start(server.DBCollectorUrl, photoSide: 700);
            app.Tap("[Continue]");
            app.WaitFor("Take a photo first.");
            app.Send("answer OK");
            TakePhoto(app, "label    Plaque d'identification");
            // The timer started at step 2 shows in the navigation bar (remaining/limit, 30 min seeded).
            app.WaitFor("/30:00");
            app.WaitFor("label    Time left for the task");
        }

        [Fact]
        public void J19_original_dial_is_required_then_moves_to_the_scan()
        {
            using var app = AtFirstPhoto();
            TakePhoto(app, "label    Plaque d'identification");
            TakePhoto(app, "label    Sans plaque d'identification");
            TakePhoto(app, "[SingleDataTypeDeafultForm]");
            app.Tap("[Continue]");
            app.WaitFor("A value is required.");
            app.Send("answer OK");
            app.Type("(Entrez le numéro d'origine )", "42");
            app.Tap("[Continue]");
            app.WaitFor("[BarcodeScannerPage]");
        }

        [Fact]
        public void J20_unknown_serial_is_refused_and_the_scanned_probe_is_taken()
        {
            using var app = AtBarcode();
            app.Type("(Serial number)", "70039999");
            app.Tap("[Continue]");
            app.WaitFor("This device does not exist.");
            app.Send("answer OK");
            app.Tap("image    (picture)");
            app.WaitFor("\"70039001\"");
            app.Tap("[Continue]");
            app.WaitFor("label    Installer le niveau");
        }

        [Fact]
        public void J21_helper_steps_and_the_probe_photo_lead_to_signal_detection()
        {
            using var app = AtBarcode();
            app.Type("(Serial number)", "70039001");
            app.Tap("[Continue]");
            app.WaitFor("label    Installer le niveau");
            app.Tap("[Continue]");
            app.WaitFor("label    Prenez une photo du niveau dans la cuve");
            TakePhoto(app, "label    Retirez cet aimant de la cuve");
            app.WaitFor("label    ALEVEL 70039001");
            app.Tap("[Continue]");
            app.WaitFor("label    Transmission");
            app.Tap("[Continue]");
            app.WaitFor("[DetectionSignal]");
            app.WaitFor("Device SN: 70039001");
        }
    }
}
