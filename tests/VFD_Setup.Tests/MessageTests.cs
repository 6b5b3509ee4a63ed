/*
 * Drives the settings window against a Display seeded with option lists, and checks how a message
 * line is kept both as text and as one hex cell per character. Each Display string holds a key,
 * the selected index and then index:label options, so "baud=0|0:115200|1:9600 BAUD RATE" starts on
 * 115200. The tests press buttons through app and read controls back through app.Do or app.Text.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VFD_Setup.Tests
{
    public class MessageTests
    {
        [Fact]
        public void DefaultReadsThenSelectsTheModelsDefaultsAndAModelRelaysTheCells()
        {
            // Option indices need not start at zero: cmdmode offers only indices 1 and 2, and the
            // default is expected to land on label 2, "P9990 mode".
            using (Display display = new Display("baud=0|0:115200|1:9600 BAUD RATE", "cmdmode=1|1:ESC/POS|2:P9990 mode"))
            using (App app = new App())
            {
                Assert.Empty(app.Press(app.Get<Button>("SetDef_Bt")));
                Assert.Contains("1A-24-62-01", display.Log);
                Assert.Equal("9600 BAUD RATE", app.Text("CB_Basic01"));
                Assert.Equal("P9990 mode", app.Text("CB_Basic05"));
                // The default first line is cut at 20 characters, and "This is a demo progr" is
                // exactly 20 long.
                Assert.Equal("This is a demo progr", app.Text("TX_Msg01"));
                Assert.Equal("PLEASE WAIT", app.Text("TX_Msg02").TrimEnd());
                Assert.True(app.Do(() => app.Get<CheckBox>("Scroll_CK1").Checked && app.Get<CheckBox>("Scroll_CK2").Checked));

                app.RD();
                app.Pick("Model_CB", "LM760CP");
                // For LM760CP the cell holds four hex digits, where the default model's cells hold
                // two.
                Assert.Equal("0054", app.Text("MsgL1_01"));
                Assert.Empty(app.Press(app.Get<Button>("SetDef_Bt")));
                Assert.Equal("PC860 Portuguese", app.Text("CB_Basic04"));
                Assert.Equal("START", app.Text("TX_Msg4_01"));
                Assert.Equal("PLEASE WAIT", app.Text("TX_Msg4_02"));
            }
        }

        [Fact]
        public void MessageTextAndHexCellsFollowEachOtherInTheChosenCodePage()
        {
            using (Display display = new Display("codepage=0|0:PC437 USA|16:WPC1252|17:CP915"))
            using (App app = new App())
            {
                // Joins the first n cells of the first line with spaces, for example "41 82 20"
                // for "Aé" followed by padding.
                string Cells(int n) => app.Do(() => string.Join(" ", app.Get<TextBox[]>("MsgL1").Take(n).Select(c => c.Text)));
                app.Type("TX_Msg01", "Aé");
                // Under PC437, A is 41 and é is 82, and the third cell holds a padding space, 20.
                Assert.Equal("41 82 20", Cells(3));
                // Changing a cell rebuilds the text, so the value 43 appends a C.
                app.Do(() => app.Get<TextBox>("MsgL1_03").Text = "43");
                Assert.Equal("AéC", app.Text("TX_Msg01").TrimEnd());

                // Reading first fills the code page list with the Display's entries, which include
                // 16:WPC1252.
                Assert.Empty(app.Press(app.Get<Button>("Get_Bt")));
                app.Pick("CB_Basic04", "WPC1252");
                Assert.Equal("1252", app.Text("Acp_TB"));
                app.Type("TX_Msg01", "Aé");
                // The same é now encodes as E9 under page 1252.
                Assert.Equal("41 E9 20", Cells(3));

                // A short cell is padded when the text is rebuilt, and then no longer hex: "00".
                app.Do(() => app.Get<TextBox>("MsgL1_03").Text = "4");
                app.Do(() => app.Get<TextBox>("MsgL1_04").Text = "44");
                Assert.Equal("00", app.Text("MsgL1_03"));
                Assert.Equal("A", app.Text("TX_Msg01").Substring(0, 1));

                // The second line's cells past 20 show only while it scrolls.
                app.Press(app.Get<Button>("Bt_Msg01"));
                app.Do(() => app.Get<CheckBox>("Scroll_CK2").Checked = false);
                Assert.False(app.Do(() => app.Get<TextBox>("MsgL2_21").Visible));
                app.Do(() => app.Get<CheckBox>("Scroll_CK2").Checked = true);
                Assert.True(app.Do(() => app.Get<TextBox>("MsgL2_21").Visible));

                // The LED-16D folds page 915 to a byte a character: Š (01 60) wraps to 00.
                app.Pick("CB_Basic04", "CP915");
                app.RD();
                app.Pick("Model_CB", "LED-16D");
                app.Type("TX_Msg01", "AŠ");
                Assert.Equal("41 00 20", Cells(3));
            }
        }
    }
}
