/*
 * Drives the setup form end to end against a Display object, checking several things in turn: that
 * picked colours reach their picture boxes and the demo label, that the custom colour array
 * outlives a restart, that brightness changes reach the display, and that logo files are accepted
 * or refused by size. A second run with a type-13 display checks that Set writes the chosen
 * background and brightness to it. Each App is disposed before the next is made, so the restart
 * check reads state from a new form.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace VFD_Setup.Tests
{
    public class ColourTests
    {
        /// <summary>
        /// OnClick is protected on Control, so it is found with NonPublic and Instance flags and
        /// invoked on the named PictureBox as a user click would. The colour string goes to Run as
        /// its second argument.
        /// </summary>
        static System.Collections.Generic.List<string> Click(App app, string box, string colour)
        {
            return app.Run(() => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(app.Get<PictureBox>(box), new object[] { EventArgs.Empty }), colour);
        }

        [Fact]
        public void ColoursAreChosenAndKeptBrightnessIsSentAndALogoFileIsPicked()
        {
            // The display starts with brightness 20, so the later values 30 and 80 can only come
            // from the form.
            using (Display display = new Display("brightness=20"))
            {
                int[] saved;
                using (App app = new App())
                {
                    app.RD();
                    app.Pick("Model_CB", "LD-591");
                    // An empty result means that Get_Bt produced no strings in App's result for
                    // this model.
                    Assert.Empty(app.Press(app.Get<Button>("Get_Bt")));
                    app.Press(app.Get<Button>("BT_avd"));

                    Color before = app.Do(() => app.Get<PictureBox>("PB_FontColor").BackColor);
                    Click(app, "PB_FontColor", "3");
                    Color font = app.Do(() => app.Get<PictureBox>("PB_FontColor").BackColor);
                    Assert.NotEqual(before, font);
                    Assert.Equal(font, app.Do(() => app.Get<Label>("LB_fontColorDemo").ForeColor));
                    Click(app, "PB_FontbgColor", "10");
                    Color background = app.Do(() => app.Get<PictureBox>("PB_FontbgColor").BackColor);
                    Assert.Equal(background, app.Do(() => app.Get<Label>("LB_fontColorDemo").BackColor));
                    // This is a copy, so later changes to the form's array cannot alter what is
                    // compared against the restarted form below.
                    saved = app.Do(() => (int[])app.Get<int[]>("customFTColorarry").Clone());
                    // ToWin32 packs a colour as 0x00BBGGRR, so pure red (255,0,0) gives 255. The
                    // array must hold the background in that packed form.
                    Assert.Contains(ColorTranslator.ToWin32(background), saved);

                    app.Pick("CB_Brightness", "30%");
                    // The assertion needs Await to return "30", the value the 30% pick sends
                    // without the % sign.
                    Assert.Equal("30", display.Await("brightness", "30"));
                    // Setting SelectedItem directly, rather than through Pick, lets the test
                    // capture the one message that 80% shows.
                    Assert.Equal(new[] { "Brightness set as 80%\r\n for a little while..." }, app.Run(() => app.Get<ComboBox>("CB_Brightness").SelectedItem = "80%"));
                    Assert.Equal("80", display.Await("brightness", "80"));

                    // A logo file of at most 1 MiB enables its update button; a larger one does not.
                    string small = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
                    // Random names keep the two files apart from each other and from earlier runs.
                    string large = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
                    File.WriteAllBytes(small, new byte[1000]);
                    // 1048577 is 1 MiB (1048576) plus one byte, which is the smallest size over
                    // the limit. The 1000-byte file is well under it.
                    File.WriteAllBytes(large, new byte[1048577]);
                    // The path is passed with the button press, and no message is expected for a
                    // file under the limit.
                    Assert.Empty(app.Press(app.Get<Button>("BT_logofileLoad"), small));
                    Assert.Equal(small, app.Text("TB_logofilePath"));
                    Assert.True(app.Do(() => app.Get<Button>("BT_logofileUpdate").Enabled));
                    // A file over the limit gives exactly one message and turns the update button
                    // off again.
                    Assert.Single(app.Press(app.Get<Button>("BT_logofileLoad"), large));
                    Assert.False(app.Do(() => app.Get<Button>("BT_logofileUpdate").Enabled));
                }
                // The custom colours come back after a restart.
                using (App app = new App())
                    Assert.Equal(saved, app.Do(() => app.Get<int[]>("customFTColorarry")));

                // A type-13 display: its colour page opens from its button, and Set stores the picks.
                display["type"] = "13";
                // These values are set before the new App is made, so it reads type 13 and
                // brightness 50 from the start.
                display["brightness"] = "50";
                using (App app = new App())
                {
                    app.RD();
                    app.Pick("Model_CB", "LED-32DM");
                    Assert.Empty(app.Press(app.Get<Button>("Get_Bt")));
                    app.Press(app.Get<Button>("BT_avd"));
                    // A type-13 display must still show the font colour box after BT_avd.
                    Assert.True(app.Do(() => app.Get<PictureBox>("PB_FontColor").Visible));
                    Click(app, "PB_FontbgColor", "10");
                    Color background = app.Do(() => app.Get<PictureBox>("PB_FontbgColor").BackColor);
                    app.Pick("CB_Brightness", "60%");
                    Assert.Equal(new[] { "設定完成!" }, app.Press(app.Get<Button>("Set_Bt")));
                    // The display stores bgcolor as decimal "R,G,B", so blue would be "0,0,255".
                    Assert.Equal(background.R + "," + background.G + "," + background.B, display["bgcolor"]);
                    // The 60% pick reaches the display only through Set, because the display
                    // started this phase at 50.
                    Assert.Equal("60", display["brightness"]);
                }
            }
        }
    }
}
