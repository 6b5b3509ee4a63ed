/*
 * Tests drive the firmware page of the app against a simulated display. Each test builds a
 * temporary image file, loads it with the load button or by dropping it, presses burn, and
 * compares the message boxes that Press returns with the confirmation and result texts. The
 * display writes what it received into files under its Folder, and Flashed polls one of those
 * files and compares a byte range of it. Accepted images are checked by what lands in flash.
 * Refused images, and a display set to refuse an update, are checked by the messages and by the
 * file that is never written.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace VFD_Setup.Tests
{
    public class FirmwareTests
    {
        /// <summary>
        /// The burn shows these message boxes in order: the confirmation first, then the success or
        /// failure text. They must match the app character for character, wording included.
        /// </summary>
        const string Sure = "Are you sure to burn ISP firmware?", Done = "The Firmware is upgraded ostopayan. !", Failed = "Firmware upgrade error. !";

        /// <summary>A made image of the given size, no block of it blank, with text at places.</summary>
        static string Image(int size, params object[] placed)
        {
            // The Random is seeded with the size, so an image of a given size always has the same
            // bytes.
            byte[] image = new byte[size];
            new Random(size).NextBytes(image);
            // ORing 1 into every byte makes each byte odd and never zero, so no region of the
            // image is all zeros.
            for (int i = 0; i < image.Length; i++) image[i] |= 1;
            for (int i = 0; i < placed.Length; i += 2) Encoding.ASCII.GetBytes((string)placed[i + 1]).CopyTo(image, (int)placed[i]);
            // A new GUID name per call keeps images apart. The files are left in the temp folder.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".bin");
            File.WriteAllBytes(file, image);
            return file;
        }

        /// <summary>The display writes what it was flashed once it is idle.</summary>
        public static void Flashed(Display display, byte[] image, int from, int to)
        {
            string path = Path.Combine(display.Folder, "flash.bin");
            // Polls up to 50 times at 100 ms, about five seconds, until flash.bin exists and its
            // slice [from, to) matches. Skip/Take gives a shorter slice when the file is short, so
            // a short file keeps the loop waiting and then fails the Assert below.
            for (int i = 0; i < 50 && !(File.Exists(path) && File.ReadAllBytes(path).Skip(from).Take(to - from).SequenceEqual(image.Skip(from).Take(to - from))); i++) System.Threading.Thread.Sleep(100);
            Assert.Equal(image.Skip(from).Take(to - from), File.ReadAllBytes(path).Skip(from).Take(to - from));
        }

        [Fact]
        public void TheImagePicksItsUpdaterAndTheDisplayHoldsItsBytes()
        {
            using (Display display = new Display())
            using (App app = new App())
            {
                Button burn = app.Get<Button>("DownISP_Bt");
                app.Press(app.Get<Button>("Bt_ISP"));

                // A full 128 KB LM930 image carries its version text at 10240 and its tag at
                // 20000. Only flash from 10240 up to 98304 is compared.
                string lm930 = Image(128 * 1024, 10240, "Firmware  2.06.00.0", 20000, "_LM930");
                app.Press(app.Get<Button>("LoadISP_Bt"), lm930);
                Assert.Equal(lm930, app.Text("textBox9"));
                Assert.Equal(new[] { Sure, Done }, app.Press(burn));
                Flashed(display, File.ReadAllBytes(lm930), 10240, 98304);

                // A partial LM930 image starts with its tag and version, and is flashed at 10240.
                string part = Image(40 * 1024, 0, "Firmware  2.06.00.0", 20000, "_LM930");
                app.Press(app.Get<Button>("LoadISP_Bt"), part);
                Assert.Equal(new[] { Sure, Done }, app.Press(burn));
                // The expected buffer is padded with 10240 zero bytes so the part's offsets line
                // up with where it lands. Comparing 10240 to 10240 + 40960 then covers the whole
                // part.
                Flashed(display, new byte[10240].Concat(File.ReadAllBytes(part)).ToArray(), 10240, 10240 + 40 * 1024);

                string lcm960 = Image(512 * 1024, 1000, "LCM960");
                app.Press(app.Get<Button>("LoadISP_Bt"), lcm960);
                Assert.Equal(new[] { Sure, Done }, app.Press(burn));
                // For a 512 KB image tagged LCM960 at 1000, only flash from 0x4000 (16384) to
                // 0x80000 (524288) is compared.
                Flashed(display, File.ReadAllBytes(lcm960), 0x4000, 0x80000);

                // A 64 KB image with "1000" at 58860 is compared from 4096 to the end at 65536.
                string ld960 = Image(64 * 1024, 58860, "1000");
                app.Press(app.Get<Button>("LoadISP_Bt"), ld960);
                Assert.Equal(new[] { Sure, Done }, app.Press(burn));
                Flashed(display, File.ReadAllBytes(ld960), 4096, 65536);

                // An LD230 image carries its 16 bytes at 64512; the LD220 loader is boosted into.
                string ld230 = Image(64 * 1024);
                byte[] image = File.ReadAllBytes(ld230);
                // The 16 bytes go at 64512, which is 0xFC00. The compared range 0 to 0xFC00 stops
                // just before them.
                new byte[] { 0xC2, 0xB3, 0xC2, 0xB4, 0x75, 0x90, 0x19, 0x75, 0x98, 0x50, 0x90, 0x00, 0x00, 0x75, 0xA8, 0x00 }.CopyTo(image, 64512);
                File.WriteAllBytes(ld230, image);
                app.Press(app.Get<Button>("LoadISP_Bt"), ld230);
                Assert.Equal(new[] { Sure, Done }, app.Press(burn));
                Flashed(display, image, 0, 0xFC00);

                // A 600 KB image with no text anywhere is renamed to .bio and dropped on the
                // window instead of being loaded. It is expected whole in the display's
                // TD_Firmware_ file.
                string td = Image(600 * 1024);
                string dropped = Path.ChangeExtension(td, ".bio");
                File.Move(td, dropped);
                app.Drop(dropped);
                Assert.Equal(dropped, app.Text("textBox9"));
                Assert.Equal(new[] { Sure, Done }, app.Press(burn));
                Assert.Equal(File.ReadAllBytes(dropped), File.ReadAllBytes(Path.Combine(display.Folder, "TD_Firmware_")));
            }
        }

        [Fact]
        public void AType5LD960IsFirstGivenItsOwnLoaders()
        {
            using (Display display = new Display())
            using (App app = new App())
            {
                app.Do(() => app.Get<TextBox>("MsgL1_01").Text = "VFD5");
                app.Press(app.Get<Button>("Bt_ISP"));
                string ld960 = Image(64 * 1024, 58860, "1000");
                app.Press(app.Get<Button>("LoadISP_Bt"), ld960);
                Assert.Equal(new[] { Sure, Done }, app.Press(app.Get<Button>("DownISP_Bt")));
                Assert.Equal(4096, new FileInfo(Path.Combine(display.Folder, "010A07.bin")).Length);
                Flashed(display, File.ReadAllBytes(ld960), 4096, 65536);
            }
        }

        [Fact]
        public void AnImageThatFitsNoUpdaterIsRefusedAndNothingIsBurned()
        {
            using (Display display = new Display())
            using (App app = new App())
            {
                app.Press(app.Get<Button>("Bt_ISP"));
                // Each image departs from an accepted one. The first is full size without the
                // version. The second is a 60 KB partial with both texts. The third is a 40 KB
                // partial without the version. The fourth carries an LM730 tag. The fifth is an
                // untagged 40 KB image.
                foreach (string image in new[]
                {
                    Image(128 * 1024, 20000, "_LM930"),
                    Image(60 * 1024, 0, "Firmware  2.06.00.0", 20000, "_LM930"),
                    Image(40 * 1024, 20000, "_LM930"),
                    Image(64 * 1024, 10240, "Firmware  1.00.00.0", 20000, "LM730"),
                    Image(40 * 1024),
                })
                {
                    app.Press(app.Get<Button>("LoadISP_Bt"), image);
                    // The confirmation is still shown before the refusal text, so the image is
                    // judged only after the user confirms.
                    Assert.Equal(new[] { Sure, "Please select the correct *.bin file. !" }, app.Press(app.Get<Button>("DownISP_Bt")));
                }
                // flash.bin never appears, so none of the refused images put bytes into flash.
                Assert.False(File.Exists(Path.Combine(display.Folder, "flash.bin")));
            }
        }

        [Fact]
        public void ARefusedUpdateEndsInTheFailureMessage()
        {
            // The display is started with a refuse setting. The untagged 600 KB image takes the
            // path that ended in TD_Firmware_ in the first test, and here that file must not be
            // written.
            using (Display display = new Display("refuse=1D49B002"))
            using (App app = new App())
            {
                app.Press(app.Get<Button>("Bt_ISP"));
                app.Press(app.Get<Button>("LoadISP_Bt"), Image(600 * 1024));
                Assert.Equal(new[] { Sure, Failed }, app.Press(app.Get<Button>("DownISP_Bt")));
                Assert.False(File.Exists(Path.Combine(display.Folder, "TD_Firmware_")));
            }
        }
    }
}
