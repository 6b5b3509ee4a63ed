/*
 * Checks the test page and the command console by reading the bytes the simulated display wrote to
 * text.bin. Screen returns only the bytes added since its previous call, tracked in the caller's
 * seen counter, so each assertion sees just the output of the action before it. Hex turns spaced
 * hex text into bytes, Holds looks for a run inside a longer output, and Enter fires a text box's
 * Enter handling. The order of steps matters because code page, row, column and check box choices
 * carry over into later sends.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace VFD_Setup.Tests
{
    public class TestPageTests
    {
        /// <summary>What reached the display's screen since the last call.</summary>
        static byte[] Screen(Display display, ref int seen)
        {
            // The pause gives the display time to write before the file is read. A missing file
            // counts as no output.
            System.Threading.Thread.Sleep(600);
            string path = Path.Combine(display.Folder, "text.bin");
            byte[] all = File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
            // Skipping the seen bytes and then storing the new length makes consecutive calls
            // return slices that do not overlap.
            byte[] added = all.Skip(seen).ToArray();
            seen = all.Length;
            return added;
        }

        static byte[] Hex(string hex)
        {
            // Spaces are removed and each pair of digits becomes one byte, so "1B 40" gives 0x1B,
            // 0x40. An odd last digit is dropped.
            hex = hex.Replace(" ", "");
            return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(2 * i, 2), 16)).ToArray();
        }

        static bool Holds(byte[] data, byte[] run)
        {
            // Tries every start offset. When run is longer than data the range is empty and the
            // result is false.
            return Enumerable.Range(0, Math.Max(0, data.Length - run.Length + 1)).Any(i => data.Skip(i).Take(run.Length).SequenceEqual(run));
        }

        static void Enter(App app, string box)
        {
            // OnKeyDown is protected, so it is called by reflection on the window's thread to run
            // the box's Enter handling the way a real key press would.
            app.Run(() => typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(app.Get<TextBox>(box), new object[] { new KeyEventArgs(Keys.Enter) }));
        }

        [Fact]
        public void TestPageButtonsSendTheirTextAndCodePagePages()
        {
            int seen = 0;
            using (Display display = new Display("codepage=1|0:PC437 USA|16:WPC1252"))
            using (App app = new App())
            {
                app.Press(app.Get<Button>("Bt_Text"));
                // Refreshing reads the code page labels from the display, dropping the leading
                // index and the numbers.
                Assert.Empty(app.Press(app.Get<Button>("Bt_ReCodepage")));
                Assert.Equal(new[] { "PC437 USA", "WPC1252" }, app.Do(() => app.Get<ComboBox>("CB_Codepage").Items.Cast<string>().ToArray()));
                app.Pick("CB_Codepage", "WPC1252");
                app.Do(() => app.Get<TextBox>("Text_T").Text = "Aé");

                app.Press(app.Get<Button>("Bt_Text01"));
                // 41 E9 is "Aé" in WPC1252, and 10 is 16, the number paired with WPC1252 in the
                // display's list.
                Assert.Equal(Hex("1B 40 FF 00 1B 74 10 41 E9 00"), Screen(display, ref seen));
                app.Do(() => { app.Get<CheckBox>("RowCheckBox").Checked = true; app.Get<CheckBox>("BlinkCheckBox").Checked = true; });
                Enter(app, "Text_T");
                // Row and blink wrap the text in 1B 73 01 and 1B 73 00, drop the leading 1B 40 and
                // add 1B 68 01.
                Assert.Equal(Hex("1B 73 01 FF 00 1B 74 10 41 E9 00 1B 73 00 1B 68 01"), Screen(display, ref seen));
                app.Do(() => { app.Get<CheckBox>("RowCheckBox").Checked = false; app.Get<CheckBox>("BlinkCheckBox").Checked = false; app.Get<TextBox>("Text_R").Text = "2"; app.Get<TextBox>("Text_C").Text = "5"; });
                app.Press(app.Get<Button>("Bt_Text02"));
                // Column 5 and row 2 appear as 05 and 02 after the 1B 40 43 04 00 01 01 prefix,
                // and with blink cleared the send ends with 1B 68 00.
                Assert.Equal(Hex("1B 40 43 04 00 01 01 05 02 FF 00 1B 74 10 41 E9 00 1B 68 00"), Screen(display, ref seen));

                // Code page mode selects the page and shows the upper characters row by row, the
                // international sets select theirs and show the lower ones.
                Func<int, string> chars = start => string.Concat(Enumerable.Range(start, 16).Select(b => b.ToString("X2"))) + "20202020";
                app.Press(app.Get<Button>("Bt_Codepage01"));
                Assert.Equal(Hex("1B5B54 1B5B54 1B5B35323B313670 1B24" + chars(0x80) + "1B27" + chars(0x90)), Screen(display, ref seen));
                app.Press(app.Get<Button>("button4"));
                // button4 switches the group to international set mode.
                Assert.Equal("國際字符集", app.Do(() => app.Get<GroupBox>("GB_Codepage").Text));
                app.Pick("CB_InterChar", "Ver.1");
                app.Press(app.Get<Button>("Bt_Codepage01"));
                // Ver.1 shows codes 20 to 3F in two rows of sixteen.
                Assert.Equal(Hex("1B5B54 1B5B35323B3170" + chars(0x20) + chars(0x30)), Screen(display, ref seen));

                app.Press(app.Get<Button>("Bt_Text03"));
                // Only some output is required from Bt_Text03.
                Assert.NotEmpty(Screen(display, ref seen));
                app.Press(app.Get<Button>("Bt_AllText"));
                byte[] all = Screen(display, ref seen);
                // The all-text run must contain the row-and-blink form of one sample and a
                // positioned sample at column 0x14, which is 20.
                Assert.True(Holds(all, Hex("1B 73 01 FF 00 1B 74 10 52 45 44 00 1B 73 00 1B 68 01")));
                Assert.True(Holds(all, Hex("1B 40 43 04 00 01 01 14 02 FF 00 1B 74 10 47 52 4E 00")));
                // Each clear blanks the 40 cells of both rows.
                Assert.True(Holds(all, Hex("1B 68 01" + new string('0', 80) + "1B 40")));
                // The run finishes with a clear, so its last 40 bytes are zero.
                Assert.True(all.Skip(all.Length - 40).All(x => x == 0));

                // With no code page chosen the text goes without a page select.
                app.Do(() => { app.Get<ComboBox>("CB_Codepage").SelectedIndex = -1; app.Get<TextBox>("Text_T").Text = "A"; });
                app.Press(app.Get<Button>("Bt_Text01"));
                // Without a selection no 1B 74 page select is sent, and the text goes between FF
                // 00 and 00.
                Assert.Equal(Hex("FF 00 41 00"), Screen(display, ref seen));
            }
        }

        [Fact]
        public void ConsoleSendsHexOrTextLogsTheReplyAndRepeatsUntilPaused()
        {
            int seen = 0;
            using (Display display = new Display("firmware=2468"))
            using (App app = new App())
            {
                TextBox command = app.Get<TextBox>("TX_CMD"), log = app.Get<TextBox>("Record_TX");
                app.RD();
                app.Press(app.Get<Button>("Bt_CMD"));
                app.Do(() => command.Text = "1a,24 62 15");
                app.Press(app.Get<Button>("SendCmd_Bt"));
                // The command is rewritten as upper-case hex pairs separated by spaces before it
                // is sent.
                Assert.Equal("1A 24 62 15", app.Do(() => command.Text));
                string text = app.Do(() => log.Text);
                Assert.Contains("CMD:1A 24 62 15", text);
                // The display replies with its firmware text 2468 and a zero byte, which is logged
                // both as hex and as a string.
                Assert.Contains("Response-Hex:32 34 36 38 00", text);
                Assert.Contains("String:2468･", text);

                app.Do(() => command.Text = "1B 40");
                Enter(app, "TX_CMD");
                // Enter in the command box sends the command the same way the button does.
                Assert.Equal(Hex("1B 40"), Screen(display, ref seen));

                // Text mode, with no code page given, sends code page 437.
                app.Do(() => { app.Get<CheckBox>("CK_TEXTmode").Checked = true; app.Get<NumericUpDown>("Codepage_num").Text = ""; command.Text = "é"; });
                app.Press(app.Get<Button>("SendCmd_Bt"));
                // é is byte 82 in code page 437.
                Assert.Equal(Hex("82"), Screen(display, ref seen));

                app.Do(() => { app.Get<CheckBox>("CK_Repeatmode").Checked = true; app.Get<NumericUpDown>("RepeatSpeed_num").Text = "100"; command.Text = "A"; });
                // The click must come from another thread because Press only returns once
                // repeating stops. BeginInvoke runs the pause on the window's thread after 1.5
                // seconds.
                var repeat = new System.Threading.Thread(() => { System.Threading.Thread.Sleep(1500); app.Form.BeginInvoke(new Action(() => app.Get<ToolStripMenuItem>("TSMI_Pause").PerformClick())); });
                repeat.Start();
                app.Press(app.Get<Button>("SendCmd_Bt"));
                // Pausing also clears the repeat check box, and more than one byte on screen shows
                // the command was sent repeatedly.
                Assert.False(app.Do(() => app.Get<CheckBox>("CK_Repeatmode").Checked));
                Assert.True(Screen(display, ref seen).Length > 1);

                app.Do(() => app.Get<CheckBox>("CK_TEXTmode").Checked = false);
                app.Press(app.Get<Button>("button5"));
                app.Press(app.Get<Button>("button7"));
                // These two presses together send 1F 0C.
                Assert.Equal(Hex("1F 0C"), Screen(display, ref seen));
                app.Press(app.Get<Button>("button3"));
                // button3 empties the log.
                Assert.Equal("", app.Do(() => log.Text));
            }
        }
    }
}
