/*
 * Tests cover the Get button. A simulated Display is started with key=value settings, and some are
 * changed through its indexer between presses. Get is then pressed and the window's controls are
 * compared with what the display held. List settings are written "selected|index:name|…", and
 * messages are hex text made by Display.Hex, optionally in a named encoding. Each section switches
 * the display type and model to reach another reading path. The last test uses socat to make a
 * port that opens but never answers.
 */
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VFD_Setup.Tests
{
    public class GetTests
    {
        [Fact]
        public void GetShowsWhatTheDisplayHoldsForEachType()
        {
            // baud "2|…" selects index 2, so CB_Basic01 shows 19200. codepage selects 16, WPC1252.
            // standby "1,600" is shown as "10 min". The messages are padded to 20 and 40
            // characters, and the asserts trim them.
            using (Display display = new Display("type=0", "name=ADM2x20S-U1", "firmware=1234", "baud=2|0:115200|1:57600|2:19200|3:9600",
                "codepage=16|0:PC437|2:PC850|16:WPC1252", "standby=1,600", "scroll1=1", "msg1=" + Display.Hex("Hello".PadRight(20)), "msg2=" + Display.Hex("World".PadRight(40))))
            using (App app = new App())
            {
                Button get = app.Get<Button>("Get_Bt");
                // Both local functions read the control on the UI thread through app.Do.
                string Text(string box) => app.Do(() => app.Get<Control>(box).Text);
                bool Checked(string box) => app.Do(() => app.Get<CheckBox>(box).Checked);

                Assert.Empty(app.Press(get));
                Assert.Equal("ADM2x20S-U1", Text("textBox05"));
                Assert.Equal("1234", Text("textBox06"));
                Assert.Equal("19200", Text("CB_Basic01"));
                Assert.Equal("WPC1252", Text("CB_Basic04"));
                Assert.Equal("10 min", Text("CB_Basic06"));
                Assert.Equal("Hello", Text("TX_Msg01").Trim());
                Assert.Equal("World", Text("TX_Msg02").Trim());
                Assert.True(Checked("Scroll_CK1"));

                // The second press reads again. The baud selection is now index 0, 115200, and
                // only msg1 changes.
                display["baud"] = "0|0:115200|1:57600|2:19200|3:9600";
                display["msg1"] = Display.Hex("Changed".PadRight(20));
                Assert.Empty(app.Press(get));
                Assert.Equal("115200", Text("CB_Basic01"));
                Assert.Equal("Changed", Text("TX_Msg01").Trim());

                // Four-line messages, message type, colours and brightness (type 13).
                display["type"] = "13";
                display["msgtype"] = "1";
                display["msg3"] = Display.Hex("Third line", "utf-16");
                display["scroll3"] = "1";
                display["fontcolor"] = "255,128,0";
                display["brightness"] = "40";
                // The message line and model are set before Get, because they pick how this type
                // is read.
                app.Do(() => { app.Get<TextBox>("MsgL1_01").Text = "R&D"; app.Get<ComboBox>("Model_CB").SelectedItem = "LED-32DM"; });
                Assert.Empty(app.Press(get));
                Assert.Equal("Third line", Text("TX_Msg4_03"));
                Assert.True(Checked("Scroll4_CK3"));
                Assert.Equal("Use iAVD_01", Text("CB_Basic07"));
                // fontcolor "255,128,0" is read as red, green and blue.
                Assert.Equal(System.Drawing.Color.FromArgb(255, 128, 0), app.Do(() => app.Get<PictureBox>("PB_FontColor").BackColor));
                Assert.Equal("40%", Text("CB_Brightness"));

                // The settings block of the GetSetting_LM930 family (type 11).
                display["type"] = "11";
                display["msg1"] = Display.Hex("Block one");
                display["mount"] = "1";
                app.Do(() => app.Get<ComboBox>("Model_CB").SelectedItem = "LED-32DK");
                Assert.Empty(app.Press(get));
                Assert.Equal("Block one", Text("TX_Msg01").Trim('\0', ' '));
                Assert.Equal("Upward", Text("CB_Basic07"));
                // Log entries are hyphen-joined hex bytes. The test only requires this exact
                // exchange to occur.
                Assert.Contains("1A-24-62-72-00-00", display.Log);

                // A CD525 is told by its device name (type 7), and its lists are read.
                display["type"] = "7";
                display["baud"] = "3|0:115200|1:57600|2:19200|3:9600";
                Assert.Empty(app.Press(get));
                // With type 7 the name shows CD525, although the name setting still holds
                // ADM2x20S-U1.
                Assert.Equal("CD525", Text("textBox05"));
                Assert.Equal("9600", Text("CB_Basic01"));

                // An HP220 (type 1: its description does not end in AA) sends one settings block.
                display["type"] = "1";
                display["msg1"] = Display.Hex("Block".PadRight(20));
                display["scroll1"] = "0";
                Assert.Empty(app.Press(get));
                Assert.Equal("Block", Text("TX_Msg01").Trim());
                Assert.False(Checked("Scroll_CK1"));
                // The baud stays 9600 from the type 7 section, since that setting was not changed.
                Assert.Equal("9600", Text("CB_Basic01"));

                // An LD380 (type 8) reads its settings as digits and its lines in UTF-16BE.
                display["type"] = "8";
                display["msg1"] = Display.Hex("LD380 line", "utf-16BE");
                Assert.Empty(app.Press(get));
                Assert.Equal("LD380 line", Text("TX_Msg4_01"));
                Assert.Equal("9600", Text("CB_Basic01"));
                // An LCM (type 4) names its code page by value, from the list read by 1D 49 70.
                display["type"] = "4";
                display["msg1"] = Display.Hex("LCM line");
                Assert.Empty(app.Press(get));
                // The selected code page 16 is WPC1252, shown with a CP prefix for this type.
                Assert.Equal("CPWPC1252", Text("CB_Basic04"));
                Assert.Equal("LCM line", Text("TX_Msg01").Trim('\0', ' '));

                // An LD (type 5) reads its 157-byte block.
                display["type"] = "5";
                display["scroll2"] = "1";
                Assert.Empty(app.Press(get));
                Assert.True(Checked("Scroll_CK2"));
                // msg1 was not changed, so TX_Msg01 still holds the LCM line.
                Assert.Equal("LCM line", Text("TX_Msg01").Trim('\0', ' '));

                // An LD250 (type 14) shows only the entries it knows: the code page follows the
                // first reply byte, and a list left empty leaves the rest to be read.
                display["type"] = "14";
                display["ld250codepage"] = "1|0:ANSI|1:PC850|244:ASCII";
                display["ld250cmdmode"] = "1|1:ESC/POS";
                display["msg1"] = Display.Hex("LD250 line", "utf-16");
                Assert.Empty(app.Press(get));
                // ld250codepage selects 1, yet ANSI, the name at index 0, is expected.
                Assert.Equal("ANSI", Text("CB_Basic04"));
                Assert.Equal("LD250 line", Text("TX_Msg4_01"));
            }
        }

        [Fact]
        public void GetFirstUpdatesAnLM730BDisplay()
        {
            // The lm730b setting makes the display need an update before Get can proceed.
            using (Display display = new Display("lm730b=1"))
            using (App app = new App())
            {
                app.Press(app.Get<Button>("Get_Bt"));
                string[] log = display.Log;
                Assert.Contains("1D-49-88-4C-41-42-41-55-4C-41-42-41-55", log);
                // Exactly 344 "01-55-AA" exchanges are required, and a "05-55-AA" must come after
                // the last of them, which checks the order.
                Assert.Equal(344, log.Count(l => l == "01-55-AA"));
                Assert.True(System.Array.IndexOf(log, "05-55-AA") > System.Array.LastIndexOf(log, "01-55-AA"));
                // The flash from 0x2800 to 0x18000 must hold zeros, so the expected buffer is
                // 0x18000 zero bytes.
                FirmwareTests.Flashed(display, new byte[0x18000], 0x2800, 0x18000);
            }
        }

        [Fact]
        public void GetWithoutADisplayShowsItsFailureAndReenablesTheWindow()
        {
            // socat makes a pseudo-terminal linked at Display.Port whose other end runs sleep 600,
            // so the port can be opened but nothing ever replies.
            Process silent = Process.Start(new ProcessStartInfo("socat", "PTY,link=" + Display.Port + ",raw,echo=0 EXEC:'sleep 600'") { UseShellExecute = false });
            try
            {
                // One second lets the link appear before the app starts and lists its ports.
                System.Threading.Thread.Sleep(1000);
                using (App app = new App())
                {
                    ComboBox baud = app.Get<ComboBox>("CB_Basic01");
                    object[] before = app.Do(() => baud.Items.Cast<object>().ToArray());
                    // The app picked the silent port; its entry starts with the port path and a
                    // space.
                    Assert.StartsWith(Display.Port + " ", app.Do(() => app.Get<ComboBox>("COMselect_CB").Text));
                    Assert.Equal(new[] { "Please Check VFD_Setup.ini" }, app.Press(app.Get<Button>("Get_Bt")));
                    // After the failure both Get and Set are enabled again, and the baud list is
                    // left as it was before.
                    Assert.True(app.Do(() => app.Get<Button>("Get_Bt").Enabled && app.Get<Button>("Set_Bt").Enabled));
                    Assert.Equal(before, app.Do(() => baud.Items.Cast<object>().ToArray()));
                }
            }
            finally
            {
                // Killing socat and deleting the link frees Display.Port for later tests.
                silent.Kill();
                silent.WaitForExit();
                System.IO.File.Delete(Display.Port);
            }
        }
    }
}
