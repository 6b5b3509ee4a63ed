/*
 * Tests cover the font and code page downloads. Each test presses a download button, expects
 * either no message box (an empty result) or a given one, then waits for the simulated display to
 * store each table as a file named after it and compares the bytes. Some tests create folders
 * beside the program holding files the app reads, and delete them in finally so later tests find
 * none. Counts of entries in display.Log check how often the app exchanged a given sequence with
 * the display, which shows the handshakes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VFD_Setup.Tests
{
    public class FontTests
    {
        /// <summary>
        /// The seed fixes the bytes, so each call with the same seed yields the same data.
        /// </summary>
        static byte[] Random(int size, int seed)
        {
            byte[] data = new byte[size];
            new Random(seed).NextBytes(data);
            return data;
        }

        /// <summary>What the display stored of a table, once it has stored the expected bytes.</summary>
        static void Received(Display display, string table, byte[] expected)
        {
            string path = Path.Combine(display.Folder, table + ".bin");
            // Polls like FirmwareTests.Flashed, about five seconds, but the whole file must equal
            // the expected bytes.
            for (int i = 0; i < 50 && !(File.Exists(path) && File.ReadAllBytes(path).SequenceEqual(expected)); i++) System.Threading.Thread.Sleep(100);
            Assert.Equal(expected, File.ReadAllBytes(path));
        }

        [Fact]
        public void CodePageDownloadSendsTheChosenOrBlankTablesAndTheLM730Image()
        {
            using (Display display = new Display())
            using (App app = new App())
            {
                app.RD();
                app.Pick("Model_CB", "LM720CP");
                app.Press(app.Get<Button>("Bt_ISP"));
                Button download = app.Get<Button>("DownCW_Bt");
                // With no file chosen, blank tables go out: the code page table as 80 blocks of
                // 256 zero bytes, and each of the four CJK tables as 192 blocks of 256.
                Assert.Empty(app.Press(download));
                Received(display, "1CBC", new byte[80 * 256]);
                foreach (string font in new[] { "1CBDF1", "1CBDF2", "1CBDF3", "1CBDF4" }) Received(display, font, new byte[192 * 256]);

                // A chosen code page file, and the CJK tables named by their code pages beside it.
                string folder = Path.Combine(app.Do(() => Application.StartupPath), "125x16x2");
                Directory.CreateDirectory(folder);
                try
                {
                    // The page is 8 random blocks of 256 bytes followed by one all-zero block. The
                    // display is expected to hold only the first 2048 bytes, so the trailing zero
                    // block is not stored.
                    byte[] page = Random(8 * 256, 1).Concat(new byte[256]).ToArray();
                    File.WriteAllBytes(Path.Combine(folder, "page.bin"), page);
                    // The CJK files are named by code page and each uses its own seed, 10 + i, so
                    // a mix-up between tables shows. Index i maps to table 1CBDF(i+1) in this
                    // order.
                    string[] cjk = { "big950.bin", "gb936.bin", "ks949.bin", "jis932.bin" };
                    for (int i = 0; i < 4; i++) File.WriteAllBytes(Path.Combine(folder, cjk[i]), Random(192 * 256, 10 + i));
                    Assert.Empty(app.Press(download, Path.Combine(folder, "page.bin")));
                    Received(display, "1CBC", page.Take(8 * 256).ToArray());
                    for (int i = 0; i < 4; i++) Received(display, "1CBDF" + (i + 1), File.ReadAllBytes(Path.Combine(folder, cjk[i])));
                }
                finally
                {
                    // Removing the folder makes the following download fall back to what the app
                    // does with no such files beside the program.
                    Directory.Delete(folder, true);
                }

                // The LM730 image built from its five code page lists, after a model that hides the button.
                app.Pick("Model_CB", "LM740CP");
                app.Pick("Model_CB", "LM730CP");
                // After LM730CP is picked, its group box must hold five combo boxes.
                Assert.Equal(5, app.Do(() => app.Get<GroupBox>("GB_LM730").Controls.OfType<ComboBox>().Count()));
                Assert.Empty(app.Press(download));
                // With no lists chosen, the LM730 image sent to table 94 is 22 KB of zeros.
                Received(display, "94", new byte[22 * 1024]);
            }
        }

        [Fact]
        public void FontDownloadSendsTheFontForTheModelsPath()
        {
            using (Display display = new Display())
            using (App app = new App())
            {
                app.RD();
                app.Pick("Model_CB", "LM720CP");
                app.Press(app.Get<Button>("Bt_ISP"));
                Assert.Empty(app.Press(app.Get<Button>("DownFont_Bt")));
                // 2097152 bytes is 2 MiB, sent as zeros when no font file exists.
                Received(display, "1D49D0", new byte[2097152]);

                // Mx-Pro and the TD8XX font models reach it by a batch line; Mx-Pro's font comes
                // from the Data folder, then the BIDI table follows.
                string data = Path.Combine(app.Do(() => Application.StartupPath), "Data");
                Directory.CreateDirectory(data);
                string batch = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
                // The batch file holds the single line "B F", dropped onto the window as a file.
                File.WriteAllText(batch, "B F\n");
                try
                {
                    byte[] font = Random(2097152, 3);
                    File.WriteAllBytes(Path.Combine(data, "font.bin"), font);
                    app.Pick("Model_CB", "Mx-Pro");
                    app.Drop(batch);
                    // The run button is found by searching the whole form for controls named
                    // myButton and taking the one whose text is "Click Me".
                    Button run = app.Do(() => app.Form.Controls.Find("myButton", true).Cast<Button>().First(b => b.Text == "Click Me"));
                    Assert.Equal(new[] { "Completed!" }, app.Press(run, Path.Combine(data, "font.bin")));
                    // The 2 MiB font is expected at 0x100000, so the expected buffer is prefixed
                    // with 0x100000 zeros and the slice 0x100000 to 0x300000 is the font itself.
                    FirmwareTests.Flashed(display, new byte[0x100000].Concat(font).ToArray(), 0x100000, 0x300000);
                    Assert.Equal(33, display.Log.Count(l => l == "1D-49-A0-D8"));
                    // 8192 is 2097152 / 256, one entry per 256-byte block of the font. The test
                    // requires 256 more entries of the same kind.
                    Assert.Equal(8192 + 256, display.Log.Count(l => l == "1D-49-A0-02"));

                    app.Pick("Model_CB", "LS2");
                    Assert.Equal(new[] { "Completed!" }, app.Press(run, Path.Combine(data, "font.bin")));
                    // For LS2 the same font is stored whole as SD__FONT_FONT.BIN rather than at a
                    // flash address.
                    Assert.Equal(font, File.ReadAllBytes(Path.Combine(display.Folder, "SD__FONT_FONT.BIN")));

                    // A cancelled file dialog sends nothing and reports nothing, nor is Mx-Pro's BIDI
                    // table sent without its font.
                    int before = display.Log.Length;
                    // Pressing with no file answers the dialog with cancel, yet the run still
                    // reports "Completed!".
                    Assert.Equal(new[] { "Completed!" }, app.Press(run));
                    Assert.Equal(before, display.Log.Length);
                    app.Pick("Model_CB", "Mx-Pro");
                    Assert.Equal(new[] { "Completed!" }, app.Press(run));
                    Assert.Equal(before, display.Log.Length);
                }
                finally
                {
                    Directory.Delete(data, true);
                }
            }
        }

        [Fact]
        public void EachFontPageButtonSendsItsFontOrTables()
        {
            using (Display display = new Display())
            using (App app = new App())
            {
                app.Press(app.Get<Button>("Bt_ISP"));
                // With no files present, button8 stores 62 blocks of zeros as table 1D49E0, and
                // the log shows 31 exchanges for it.
                Assert.Empty(app.Press(app.Get<Button>("button8")));
                Received(display, "1D49E0", new byte[62 * 256]);
                Assert.Equal(31, display.Log.Count(l => l == "1D-49-E0"));

                Assert.Empty(app.Press(app.Get<Button>("button10")));
                // button10 sends the four tables 1D49E1F1 to 1D49E1F4, each 192 blocks of 256 zero
                // bytes.
                foreach (string font in new[] { "1D49E1F1", "1D49E1F2", "1D49E1F3", "1D49E1F4" }) Received(display, font, new byte[192 * 256]);

                Assert.Empty(app.Press(app.Get<Button>("button11")));
                // button11 sends the code page table with 62 blocks and the CJK table with 192.
                Received(display, "1CBC", new byte[62 * 256]);
                Received(display, "1CBDF4", new byte[192 * 256]);

                // A picked code page of an odd number of blocks, more than the bar first allows.
                string folder = Path.Combine(app.Do(() => Application.StartupPath), "CodePages");
                Directory.CreateDirectory(folder);
                try
                {
                    // 121 blocks is an odd count. ORing 1 into each byte leaves no zero byte, so
                    // none of the blocks can be left out as blank.
                    byte[] page = Random(121 * 256, 5).Select(b => (byte)(b | 1)).ToArray();
                    File.WriteAllBytes(Path.Combine(folder, "page.bin"), page);
                    // Checking DownCW_CK makes button11 take the picked file. It is unchecked
                    // afterwards so the later presses run as before.
                    app.Do(() => app.Get<CheckBox>("DownCW_CK").Checked = true);
                    Assert.Empty(app.Press(app.Get<Button>("button11"), Path.Combine(folder, "page.bin")));
                    Received(display, "1CBC", page);
                    app.Do(() => app.Get<CheckBox>("DownCW_CK").Checked = false);
                }
                finally
                {
                    Directory.Delete(folder, true);
                }

                Assert.Empty(app.Press(app.Get<Button>("button9")));
                Received(display, "1D49D0", new byte[2097152]);
                // After the 2 MiB font, label10 is back at IDLE.
                Assert.Equal("IDLE", app.Text("label10"));
            }
        }

        [Fact]
        public void OtherFirmwareTypesShakeHandsBeforeTheirTables()
        {
            using (Display display = new Display())
            using (App app = new App())
            {
                app.RD();
                app.Pick("Model_CB", "LM720CP");
                // Setting MsgL1_01 to "VFD10" selects another firmware type for the downloads that
                // follow.
                app.Do(() => app.Get<TextBox>("MsgL1_01").Text = "VFD10");
                app.Press(app.Get<Button>("Bt_ISP"));
                Assert.Empty(app.Press(app.Get<Button>("DownCW_Bt")));
                Received(display, "1CBC", new byte[80 * 256]);
                Received(display, "1CBDF4", new byte[192 * 256]);
                // Five "5F" entries, one for each table sent: the code page and four CJK tables.
                Assert.Equal(5, display.Log.Count(l => l == "5F"));

                // Code page + CJK: 37 is answered 5F, and each table then waits for a start AA.
                Assert.Empty(app.Press(app.Get<Button>("button11")));
                Received(display, "1CBC", new byte[62 * 256]);
                Received(display, "1CBDF4", new byte[192 * 256]);
                // The log is cumulative. Five "37" entries follow for the five tables of button11.
                Assert.Equal(5, display.Log.Count(l => l == "37"));
            }
        }

        [Fact]
        public void ARefusedHandshakeEndsInTheFailureMessage()
        {
            using (Display display = new Display("refuse=1D49E1F1"))
            using (App app = new App())
            {
                app.Press(app.Get<Button>("Bt_ISP"));
                // The refused table yields this message instead of an empty result, and its table
                // file is never written.
                Assert.Equal(new[] { "Unsupported 1517 FW!" }, app.Press(app.Get<Button>("button10")));
                Assert.False(File.Exists(Path.Combine(display.Folder, "1D49E1F1.bin")));
            }
        }
    }
}
