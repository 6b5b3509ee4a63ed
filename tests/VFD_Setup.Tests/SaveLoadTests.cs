using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VFD_Setup.Tests
{
    public class SaveLoadTests
    {
        static string Temp(string name)
        {
            return Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + name);
        }

        [Fact]
        public void SavedSettingsLoadIntoAFreshWindow()
        {
            string file = Temp(".txt");
            string message = string.Concat("Saved line".PadRight(20).Select(c => ((int)c).ToString("X2")));
            using (new Display("baud=2|0:115200|1:57600|2:19200|3:9600", "standby=1,900", "scroll1=1", "msg1=" + message))
            {
                using (App app = new App())
                {
                    Assert.Empty(app.Press(app.Get<Button>("Get_Bt")));
                    Assert.Empty(app.Press(app.Get<Button>("Save_Bt"), file));
                }
                using (App app = new App())
                {
                    Assert.Empty(app.Press(app.Get<Button>("Load_Bt"), file));
                    Assert.Equal(new[] { "115200", "57600", "19200", "9600" }, app.Do(() => app.Get<ComboBox>("CB_Basic01").Items.Cast<string>().ToArray()));
                    Assert.Equal("19200", app.Text("CB_Basic01"));
                    Assert.Equal("PC437 USA", app.Text("CB_Basic04"));
                    Assert.Equal("15 min", app.Text("CB_Basic06"));
                    Assert.Equal("Saved line", app.Text("TX_Msg01").Trim());
                    Assert.True(app.Do(() => app.Get<CheckBox>("Scroll_CK1").Checked));
                    Assert.True(app.Do(() => app.Get<Button>("Get_Bt").Enabled));
                }
            }
        }

        [Fact]
        public void ADroppedSettingsFileIsAppliedAndABrokenOneShowsTheFormatMessage()
        {
            string good = Temp(".xml"), broken = Temp(".xml");
            File.WriteAllText(good, "0,ADM2x12S-U1,1,0,0,1,0,2,True,False,0RowDropped textRowSecond\r\n"
                + "115200,9600\t2x20\tNo Support\tPC437,PC850\tESC/POS\tOff,1 min,5 min\r\nRow0\t0,3,\t1,\t0,\t0,2,\t1,\r\n");
            File.WriteAllText(broken, "0,ADM2x12S-U1,1\r\nonly one list\r\n");
            using (App app = new App())
            {
                Assert.Empty(app.Drop(good));
                Assert.Equal("9600", app.Text("CB_Basic01"));
                Assert.Equal("PC850", app.Text("CB_Basic04"));
                Assert.Equal("5 min", app.Text("CB_Basic06"));
                Assert.Equal("Dropped text", app.Text("TX_Msg01").Trim());
                Assert.Equal(new[] { "所選擇的檔案格式不符或有內容錯誤，重新選擇檔案" }, app.Drop(broken));
                Assert.True(app.Do(() => app.Get<Button>("Get_Bt").Enabled));
            }
        }

        [Fact]
        public void ABatchRunsItsLinesAndAFailingStepStopsOnlyThatBatch()
        {
            string batch = Temp(".txt");
            File.WriteAllText(batch, "B S\nP 100\nB G\n");
            using (Display display = new Display())
            using (App app = new App())
            {
                Button Find(string text) => app.Do(() => app.Form.Controls.Find("myButton", true).Cast<Button>().FirstOrDefault(b => b.Text == text));
                Assert.Empty(app.Press(app.Get<Button>("Get_Bt")));
                Assert.Empty(app.Drop(batch));

                display["refuse"] = "5A5AF003";
                int before = display.Log.Length;
                Assert.Equal(new[] { "設定失敗!", "Completed!" }, app.Press(Find("Click Me")));
                Assert.DoesNotContain("1A-24-62-01", display.Log.Skip(before));

                display["refuse"] = "";
                before = display.Log.Length;
                Assert.Equal(new[] { "Completed!" }, app.Press(Find("Click Me")));
                string[] ran = display.Log.Skip(before).ToArray();
                Assert.Contains("5A-5A-F0-05", ran);
                Assert.True(System.Array.IndexOf(ran, "1A-24-62-01") > System.Array.IndexOf(ran, "5A-5A-F0-05"));

                app.Press(Find("Action"));
                Assert.Empty(app.Do(() => app.Form.Controls.Find("myButton", true)));
            }
        }
    }
}
