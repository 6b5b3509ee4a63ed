/*
 * Drives the setup window against a simulated display. The Display object is seeded with setting
 * strings. The App presses Get to load them into the controls, changes controls, presses Set, and
 * then checks the values the display stored for each firmware type. Each Press returns the message
 * boxes it raised, so an empty array means no message, and a one-item array holds the completion
 * or failure text. A second window opened after Set must read the same values back, which proves
 * Set wrote them to the display and did not only change the controls.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VFD_Setup.Tests
{
    public class SetTests
    {
        /// <summary>
        /// Completion text for the first display type. It begins with the shorter text that Set
        /// returns later for types 13, 11, 7, 1 and 5.
        /// </summary>
        const string Done0 = "設定完成! 需重新Reset模組方可顯示!";

        [Fact]
        public void SetWritesTheChosenSettingsOfEachTypeAndGetReadsThemBack()
        {
            // A list setting holds the selected index followed by index:label pairs, so here baud
            // index 0 is 115200 and code page index 0 is PC437.
            using (Display display = new Display("baud=0|0:115200|1:57600|3:9600", "codepage=0|0:PC437|16:WPC1252"))
            {
                using (App app = new App())
                {
                    // Get runs first so the combo boxes hold the display's lists before Pick
                    // chooses from them.
                    Assert.Empty(app.Press(app.Get<Button>("Get_Bt")));
                    app.Pick("CB_Basic01", "9600");
                    app.Pick("CB_Basic04", "WPC1252");
                    app.Pick("CB_Basic06", "5 min");
                    app.Type("TX_Msg01", "Set by test");
                    app.Do(() => app.Get<CheckBox>("Scroll_CK1").Checked = true);
                    Assert.Equal(new[] { Done0 }, app.Press(app.Get<Button>("Set_Bt")));
                }
                // Picking 9600 changes only the leading index, to 3, which is its key in the list;
                // the pairs stay as seeded.
                Assert.Equal("3|0:115200|1:57600|3:9600", display["baud"]);
                // Five minutes is stored as 300 after the leading field.
                Assert.Equal("1,300", display["standby"]);
                // Line text is stored as the hex of the text padded with spaces to 20 characters.
                Assert.Equal(Display.Hex("Set by test".PadRight(20)), display["msg1"]);
                using (App app = new App())
                {
                    Assert.Empty(app.Press(app.Get<Button>("Get_Bt")));
                    Assert.Equal("9600", app.Text("CB_Basic01"));
                    Assert.Equal("WPC1252", app.Text("CB_Basic04"));
                    Assert.Equal("5 min", app.Text("CB_Basic06"));
                    Assert.Equal("Set by test", app.Text("TX_Msg01").Trim());
                    Assert.True(app.Do(() => app.Get<CheckBox>("Scroll_CK1").Checked));

                    // Four-line messages, colours, message type and brightness (type 13).
                    display["type"] = "13";
                    // The type and brightness are set on the display before the model change and
                    // the new Get, so the window reads them in the four-line layout.
                    display["brightness"] = "30";
                    app.RD();
                    app.Pick("Model_CB", "LED-32DM");
                    Assert.Empty(app.Press(app.Get<Button>("Get_Bt")));
                    app.Do(() =>
                    {
                        app.Get<TextBox>("TX_Msg4_02").Text = "Second line";
                        app.Get<CheckBox>("Scroll4_CK2").Checked = true;
                        app.Get<PictureBox>("PB_FontbgColor").BackColor = System.Drawing.Color.FromArgb(0, 0, 128);
                        app.Get<ComboBox>("CB_Basic07").SelectedIndex = 1;
                    });
                    app.Pick("CB_Brightness", "50%");
                    Assert.Equal(new[] { "設定完成!" }, app.Press(app.Get<Button>("Set_Bt")));
                    // Four-line models store each line as UTF-16 hex without padding.
                    Assert.Equal(Display.Hex("Second line", "utf-16"), display["msg2"]);
                    Assert.Equal("1", display["scroll2"]);
                    // The background colour is stored as the red, green and blue parts of the
                    // picture box colour.
                    Assert.Equal("0,0,128", display["bgcolor"]);
                    // Message type keeps selected index 1, and brightness keeps the percentage
                    // without its sign.
                    Assert.Equal("1", display["msgtype"]);
                    Assert.Equal("50", display["brightness"]);

                    // The settings block of the GetSetting_LM930 family (type 11).
                    display["type"] = "11";
                    app.Pick("Model_CB", "LED-32DK");
                    Assert.Empty(app.Press(app.Get<Button>("Get_Bt")));
                    app.Type("TX_Msg01", "Block text");
                    app.Pick("CB_Basic07", "Upward");
                    Assert.Equal(new[] { "設定完成!" }, app.Press(app.Get<Button>("Set_Bt")));
                    // Only the start is checked because this block form stores more than the typed
                    // text; the read-back below likewise compares only the first ten characters.
                    Assert.StartsWith(Display.Hex("Block text"), display["msg1"]);
                    // Choosing Upward in CB_Basic07 is stored as mount 1.
                    Assert.Equal("1", display["mount"]);
                    Assert.Empty(app.Press(app.Get<Button>("Get_Bt")));
                    Assert.Equal("Block text", app.Text("TX_Msg01").Substring(0, 10));
                }
            }
        }

        [Fact]
        public void SetStoresWhatTheOtherFirmwareTypesSend()
        {
            // msg3 is preloaded, so the first Get must show it in the third four-line box.
            using (Display display = new Display("type=7", "msg3=" + Display.Hex("Third")))
            using (App app = new App())
            {
                // A CD525 (type 7) sends each of its four lines after 5A 5A F0 21.
                Assert.Empty(app.Press(app.Get<Button>("Get_Bt")));
                Assert.Equal("Third", app.Text("TX_Msg4_03"));
                app.Do(() => app.Get<TextBox>("TX_Msg4_03").Text = "New third");
                Assert.Equal(new[] { "設定完成!" }, app.Press(app.Get<Button>("Set_Bt")));
                Assert.Equal(Display.Hex("New third"), display["msg3"]);
                // Blanking the box before Get proves the text comes back from the display.
                app.Do(() => app.Get<TextBox>("TX_Msg4_03").Text = "");
                Assert.Empty(app.Press(app.Get<Button>("Get_Bt")));
                Assert.Equal("New third", app.Text("TX_Msg4_03"));

                // The HP220 family (type 1) answers its start with 4B, then takes the frame.
                display["type"] = "1";
                Assert.Empty(app.Press(app.Get<Button>("Get_Bt")));
                Assert.Equal(new[] { "設定完成!" }, app.Press(app.Get<Button>("Set_Bt")));
                // The settings frame written for type 1 must be exactly 129 bytes long.
                Assert.Equal(129, new System.IO.FileInfo(System.IO.Path.Combine(display.Folder, "settings.bin")).Length);

                // An LD (type 5) sends one frame of decimal numbers and its lines.
                display["type"] = "5";
                Assert.Empty(app.Press(app.Get<Button>("Get_Bt")));
                app.Pick("CB_Basic01", "9600");
                app.Type("TX_Msg01", "LD frame");
                Assert.Equal(new[] { "設定完成!" }, app.Press(app.Get<Button>("Set_Bt")));
                // Only the index is checked; 9600 again becomes 3.
                Assert.StartsWith("3|", display["baud"]);
                // The LD frame pads line text to 20 characters, as the first type does.
                Assert.Equal(Display.Hex("LD frame".PadRight(20)), display["msg1"]);
            }
        }

        [Fact]
        public void SetThatTheDisplayRefusesEndsInTheFailureMessage()
        {
            // The display rejects the Set frame with the given reply.
            using (Display display = new Display("refuse=5A5AF003"))
            using (App app = new App())
            {
                Assert.Empty(app.Press(app.Get<Button>("Get_Bt")));
                Assert.Equal(new[] { "設定失敗!" }, app.Press(app.Get<Button>("Set_Bt")));
                // Set_Bt is enabled again after the failure.
                Assert.True(app.Do(() => app.Get<Button>("Set_Bt").Enabled));
            }
        }
    }
}
