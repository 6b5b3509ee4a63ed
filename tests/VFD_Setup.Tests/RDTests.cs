/*
 * Checks the advanced controls that appear after app.RD() and the flag and USB identity settings
 * they read and write. Display values are set through its constructor strings and read back
 * through its indexer after a write. Setting a "refuse" value is expected to make the next write
 * report "Fail".
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VFD_Setup.Tests
{
    public class RDTests
    {
        [Fact]
        public void RDModeShowsTheAdvancedControlsAndReadsAndWritesTheFlags()
        {
            using (Display display = new Display("adv=5,255"))
            using (App app = new App())
            {
                bool Visible(string name) => app.Do(() => app.Get<Control>(name).Visible);
                Assert.False(Visible("menuStrip1"));
                app.RD();
                Assert.True(Visible("menuStrip1") && Visible("Model_CB") && Visible("Bt_aSet") && Visible("Bt_CMD"));
                Assert.True(app.Do(() => app.Form.KeyPreview));
                // The COM menu lists the ports once R&D mode is on, and a click ticks one.
                app.Do(() => app.Get<ToolStripMenuItem>("TSMI_Refresh").PerformClick());
                ToolStripMenuItem port = app.Do(() => app.Get<ToolStripMenuItem>("TSMI_COM").DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Text.StartsWith(Display.Port + " ")));
                app.Do(() => port.PerformClick());
                Assert.True(app.Do(() => port.Checked));

                // Get reads adv=5,255, and 5 is binary 101, so the first and third boxes are
                // ticked and the second is not.
                Assert.Empty(app.Press(app.Get<Button>("Get_Bt")));
                Assert.True(Visible("groupBox4"));
                Assert.Equal(new[] { true, false, true }, app.Do(() => new[] { app.Get<CheckBox>("CK_SP01").Checked, app.Get<CheckBox>("CK_SP02").Checked, app.Get<CheckBox>("CK_SP03").Checked }));
                app.Do(() => app.Get<CheckBox>("CK_SP02").Checked = true);
                app.Press(app.Get<Button>("Set_Bt"));
                // Ticking the second box adds 2 to the flags, so 5 + 2 = 7, and the 255 after the
                // comma is written back unchanged.
                Assert.Equal("7,255", display["adv"]);

                app.RD();
                // After a second app.RD() call the test expects the menu strip and the model list
                // to be hidden again.
                Assert.False(Visible("menuStrip1") || Visible("Model_CB"));
            }
        }

        [Fact]
        public void UsbIdentityDefaultsAreWrittenAndReadBackAndARefusedFieldFails()
        {
            using (Display display = new Display())
            using (App app = new App())
            {
                app.RD();
                app.Press(app.Get<Button>("Bt_aSet"));
                // button6 is expected to fill the identity boxes, for example "USB Serial
                // Converter-F" in textBox03.
                app.Press(app.Get<Button>("button6"));
                Assert.Equal("USB Serial Converter-F", app.Text("textBox03"));
                app.Do(() =>
                {
                    // These five ticks match the five values checked next: vid, pid, desc, name
                    // and serial.
                    foreach (string box in new[] { "checkBox01", "checkBox02", "checkBox03", "checkBox05", "checkBox08" }) app.Get<CheckBox>(box).Checked = true;
                });
                Assert.Empty(app.Press(app.Get<Button>("button2")));
                Assert.Equal(new[] { "0B4D", "112D", "USB Serial Converter-F", "ADM2x12S-U1", "00000000" },
                    new[] { display["vid"], display["pid"], display["desc"], display["name"], display["serial"] });

                // Clearing the box shows that the next Get fills it from the Display instead of
                // leaving the earlier text in place.
                app.Do(() => app.Get<TextBox>("textBox03").Text = "");
                Assert.Empty(app.Press(app.Get<Button>("Get_Bt")));
                Assert.Equal("USB Serial Converter-F", app.Text("textBox03"));
                Assert.Equal("00000000", app.Text("textBox08"));

                display["refuse"] = "5A5AF011";
                app.Press(app.Get<Button>("Bt_aSet"));
                // With the Display refusing, the write reports a single "Fail" text.
                Assert.Equal(new[] { "Fail" }, app.Press(app.Get<Button>("button2")));

                // A VID of fewer than four characters fails, and the window is enabled again.
                app.Do(() => app.Get<TextBox>("textBox01").Text = "B4D");
                Assert.Equal(new[] { "Fail" }, app.Press(app.Get<Button>("button2")));
                Assert.True(app.Do(() => app.Get<Button>("Get_Bt").Enabled));
            }
        }
    }
}
