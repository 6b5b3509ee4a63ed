/*
 * Tests cover the logo page. Made black-and-white PNGs are loaded and the 320-pixel-wide preview
 * buffer BWShow is read through reflection, which checks the placement, stretch, reversal,
 * scrolling and threshold. Show, add, delete, download, clear and read-back are then checked
 * against the files and settings the simulated display keeps. The steps share one app window and
 * logo list, so their order matters.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VFD_Setup.Tests
{
    public class LogoTests
    {
        /// <summary>A made picture: the left part black, the rest white.</summary>
        static string Picture(int width, int height, int black)
        {
            // The picture is written as PNG to a uniquely named temp file, which is not deleted.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            using (Bitmap bmp = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    // Columns 0 to black-1 are black and the rest stay white.
                    g.FillRectangle(Brushes.Black, 0, 0, black, height);
                }
                bmp.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            }
            return file;
        }

        /// <summary>The preview's pixel: 0 black, 255 white.</summary>
        static byte Pixel(App app, int x, int y)
        {
            // BWShow is read row by row, 320 bytes per row, so (x, y) is at y * 320 + x.
            return app.Do(() => app.Get<byte[]>("BWShow")[y * 320 + x]);
        }

        [Fact]
        public void LogosArePreviewedShownListedDownloadedAndReadBack()
        {
            using (Display display = new Display())
            using (App app = new App())
            {
                app.RD();
                app.Pick("Model_CB", "LM-761");
                Assert.Empty(app.Press(app.Get<Button>("Get_Bt")));
                app.Press(app.Get<Button>("Bt_Graphic"));

                // A picture narrower than 320 and taller than 32 sits at the left as it is, or is stretched.
                app.Press(app.Get<Button>("Bt_LoadImage"), Picture(100, 50, 50));
                // In Picture(100, 50, 50), x = 10 is black, x = 80 white, and row 31 still lies
                // inside the 50-pixel height, so it is black.
                Assert.Equal(new byte[] { 0, 255, 0 }, new[] { Pixel(app, 10, 5), Pixel(app, 80, 5), Pixel(app, 10, 31) });
                app.Pick("CB_ImageSetting01", "Stretch 320x32");
                // Stretched to 320 across, the black half of 100 pixels becomes 160 pixels, so x =
                // 150 is black and x = 170 white.
                Assert.Equal(new byte[] { 0, 255 }, new[] { Pixel(app, 150, 16), Pixel(app, 170, 16) });
                app.Do(() => app.Get<CheckBox>("CK_ImageReverse").Checked = true);
                // Reverse swaps the same two pixels.
                Assert.Equal(new byte[] { 255, 0 }, new[] { Pixel(app, 150, 16), Pixel(app, 170, 16) });
                app.Do(() => app.Get<CheckBox>("CK_ImageReverse").Checked = false);

                // One taller than 32 scrolls; the threshold turns grey to black or white.
                app.Pick("CB_ImageSetting01", "Original size");
                app.Press(app.Get<Button>("Bt_LoadImage"), Picture(400, 64, 330));
                // A 64-pixel-tall picture in a 32-row window gives a vertical maximum of 64 - 32 =
                // 32.
                Assert.Equal(32, app.Do(() => app.Get<VScrollBar>("vScrollBar1").Maximum));
                app.Do(() => { app.Get<HScrollBar>("hScrollBar1").Value = 80; app.Get<VScrollBar>("vScrollBar1").Value = 32; });
                // Setting Value does not raise Scroll, so the protected OnScroll is invoked
                // through reflection with an EndScroll event.
                app.Run(() => typeof(ScrollBar).GetMethod("OnScroll", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(app.Get<HScrollBar>("hScrollBar1"), new object[] { new ScrollEventArgs(ScrollEventType.EndScroll, 80) }));
                // Scrolled 80 across, preview x = 240 is picture x = 320, inside the 330 black
                // columns, and x = 260 is picture x = 340, which is white.
                Assert.Equal(new byte[] { 0, 255 }, new[] { Pixel(app, 240, 0), Pixel(app, 260, 0) });
                app.Do(() => app.Get<TrackBar>("TB_ImageThreshold").Value = 255);
                app.Run(() => typeof(TrackBar).GetMethod("OnScroll", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(app.Get<TrackBar>("TB_ImageThreshold"), new object[] { EventArgs.Empty }));
                // With the threshold at 255, the white pixel reads black once the TrackBar scroll
                // is raised.
                Assert.Equal(0, Pixel(app, 260, 0));
                app.Press(app.Get<Button>("Bt_ImageThreshold"));
                // After the threshold button, the same pixel is expected white again.
                Assert.Equal(255, Pixel(app, 260, 0));

                // Show sends the 1280 display bytes between its start and end commands.
                app.Press(app.Get<Button>("Bt_ShowImage"));
                // A copy of BWcode is kept, because the later steps compare the display's files
                // against these bytes.
                byte[] shown = app.Do(() => (byte[])app.Get<byte[]>("BWcode").Clone());
                // 600 ms gives the display time to write text.bin.
                System.Threading.Thread.Sleep(600);
                byte[] screen = File.ReadAllBytes(Path.Combine(display.Folder, "text.bin"));
                // The screen file must be the two start bytes, the shown bytes and the four end
                // bytes, nothing more.
                Assert.Equal(new byte[] { 0x1B, 0x70 }.Concat(shown).Concat(new byte[] { 0x1B, 0x5B, 0x53, 0x52 }), screen);

                // Add, delete and add again: the freed slot is reused.
                ListBox list = app.Get<ListBox>("LxB_G");
                string tmp = Path.Combine(app.Do(() => Application.StartupPath), "tmp");
                app.Press(app.Get<Button>("Bt_Gadd"));
                app.Press(app.Get<Button>("Bt_Gadd"));
                app.Do(() => list.SelectedIndex = 0);
                // Two adds make G001 and G002. Deleting the first removes its bitmap under tmp.
                app.Press(app.Get<Button>("Bt_GDelete"));
                Assert.False(File.Exists(Path.Combine(tmp, "G001.bmp")));
                app.Press(app.Get<Button>("Bt_Gadd"));
                // The next add reuses the freed name G001 but is placed after G002 in the list.
                Assert.Equal(new[] { "G002", "G001" }, app.Do(() => list.Items.Cast<string>().ToArray()));

                // Download sends each listed logo and the settings; the display then holds them.
                app.Press(app.Get<Button>("Bt_GDown"));
                // Both logos were added from the same preview, so each display file equals the
                // shown bytes.
                Assert.Equal(shown, File.ReadAllBytes(Path.Combine(display.Folder, "logo1.bin")));
                Assert.Equal(shown, File.ReadAllBytes(Path.Combine(display.Folder, "logo2.bin")));
                Assert.Equal("0,0,2", display["msglogo"]);
                app.Press(app.Get<Button>("Bt_Graphic"));
                app.Press(app.Get<Button>("Bt_GClear"));
                Assert.Empty(app.Do(() => list.Items.Cast<string>().ToArray()));
                // Clear empties the list and removes every G*.bmp from tmp.
                Assert.Empty(Directory.GetFiles(tmp, "G*.bmp"));

                app.Press(app.Get<Button>("Bt_GRead"));
                // Read back lists the display's logos in order G001, G002.
                Assert.Equal(new[] { "G001", "G002" }, app.Do(() => list.Items.Cast<string>().ToArray()));
                app.Do(() => app.Get<ComboBox>("comboBox8").SelectedIndex = 1);
                app.Press(app.Get<Button>("button12"));
                // Selecting index 1 and pressing button12 sets the display's shown setting to 2.
                Assert.Equal("2", display["shown"]);
            }
        }
    }
}
