/*
 * Round-trips settings through files: a save from one window is loaded into a fresh App, either
 * through Load_Bt or by dropping the file onto the window. The first line of a settings file holds
 * the model and the selection indices, followed by the messages joined by "Row". The second line
 * holds tab-separated option lists. A dropped batch file is instead run from a "Click Me" button
 * that the drop adds.
 */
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
            // A fresh GUID in "N" form, 32 hex digits with no dashes, keeps the files of separate
            // tests apart.
            return Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + name);
        }

        [Fact]
        public void SavedSettingsLoadIntoAFreshWindow()
        {
            string file = Temp(".txt");
            // Each character of the line, padded to 20 wide, becomes two hex digits. "S" gives 53
            // and each padding space gives 20, for 40 digits in all.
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
                    // Loading restores the whole baud option list from the file, not only the
                    // chosen entry.
                    Assert.Equal(new[] { "115200", "57600", "19200", "9600" }, app.Do(() => app.Get<ComboBox>("CB_Basic01").Items.Cast<string>().ToArray()));
                    Assert.Equal("19200", app.Text("CB_Basic01"));
                    Assert.Equal("PC437 USA", app.Text("CB_Basic04"));
                    // The standby value 900 is expected to show as "15 min".
                    Assert.Equal("15 min", app.Text("CB_Basic06"));
                    Assert.Equal("Saved line", app.Text("TX_Msg01").Trim());
                    Assert.True(app.Do(() => app.Get<CheckBox>("Scroll_CK1").Checked));
                    Assert.True(app.Do(() => app.Get<Button>("Get_Bt").Enabled));
                }
            }
        }

        [Fact]
        public void AFileWithEmptyMessagesLoadsAndIsSet()
        {
            string file = Temp(".txt");
            using (Display display = new Display("baud=2|0:115200|1:57600|2:19200|3:9600"))
            {
                using (App app = new App())
                {
                    app.RD();
                    app.Pick("Model_CB", "LM760CP");
                    Assert.Empty(app.Press(app.Get<Button>("Get_Bt")));
                    Assert.Empty(app.Press(app.Get<Button>("Save_Bt"), file));
                }
                // Both messages are empty, so the first line ends with the "Row" separator twice
                // and nothing after it.
                Assert.EndsWith("RowRow", File.ReadAllLines(file)[0]);
                // Moving the Display to index 0 shows that Load followed by Set sends the file's
                // index 2, not the value the Display holds.
                display["baud"] = "0|0:115200|1:57600|2:19200|3:9600";
                using (App app = new App())
                {
                    Assert.Empty(app.Press(app.Get<Button>("Load_Bt"), file));
                    Assert.Equal("19200", app.Text("CB_Basic01"));
                    app.Press(app.Get<Button>("Set_Bt"));
                    Assert.StartsWith("2|", display["baud"]);
                }
            }
        }

        [Fact]
        public void AKH336IFileRestoresItsFourLineMessagesPlaylistAndColours()
        {
            string file = Temp(".txt");
            using (new Display())
            {
                using (App app = new App())
                {
                    app.RD();
                    app.Pick("Model_CB", "KH336I");
                    Assert.Empty(app.Press(app.Get<Button>("Get_Bt")));
                    app.Do(() =>
                    {
                        for (int i = 1; i <= 4; i++) app.Get<TextBox>("TX_Msg4_0" + i).Text = "Line " + i;
                        app.Get<CheckBox>("Scroll4_CK3").Checked = true;
                        // The reload checks only the second to fourth columns of this playlist
                        // row. The first and last columns are not compared.
                        app.Get<ListView>("mediaList").Items.Add(new ListViewItem(new[] { "1", "pic\\a.jpg", "7", "100", "Waiting" }));
                        app.Get<PictureBox>("PB_FontColor").BackColor = System.Drawing.Color.FromArgb(255, 0, 0);
                        app.Get<PictureBox>("PB_FontbgColor").BackColor = System.Drawing.Color.FromArgb(0, 0, 255);
                        app.Get<ComboBox>("CB_Brightness").SelectedIndex = 2;
                    });
                    Assert.Empty(app.Press(app.Get<Button>("Save_Bt"), file));
                }
                using (App app = new App())
                {
                    Assert.Empty(app.Press(app.Get<Button>("Load_Bt"), file));
                    Assert.Equal(new[] { "Line 1", "Line 2", "Line 3", "Line 4" }, Enumerable.Range(1, 4).Select(i => app.Text("TX_Msg4_0" + i)).ToArray());
                    // Only the third scroll box was ticked, so the reload must leave the first one
                    // clear.
                    Assert.True(app.Do(() => app.Get<CheckBox>("Scroll4_CK3").Checked && !app.Get<CheckBox>("Scroll4_CK1").Checked));
                    Assert.Equal(new[] { "pic\\a.jpg", "7", "100" }, app.Do(() => app.Get<ListView>("mediaList").Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Take(3).Select(x => x.Text).ToArray()));
                    Assert.Equal(System.Drawing.Color.FromArgb(255, 0, 0).ToArgb(), app.Do(() => app.Get<PictureBox>("PB_FontColor").BackColor.ToArgb()));
                    Assert.Equal(System.Drawing.Color.FromArgb(0, 0, 255).ToArgb(), app.Do(() => app.Get<PictureBox>("PB_FontbgColor").BackColor.ToArgb()));
                    Assert.Equal(2, app.Do(() => app.Get<ComboBox>("CB_Brightness").SelectedIndex));
                }
            }
        }

        [Fact]
        public void ADroppedSettingsFileIsAppliedAndABrokenOneShowsTheFormatMessage()
        {
            string good = Temp(".xml"), broken = Temp(".xml");
            // The first-line indices 1,0,0,1,0,2 select within the six tab-separated lists. The
            // first 1 picks 9600, the 1 for the fourth list picks PC850, and the final 2 picks 5
            // min.
            File.WriteAllText(good, "0,ADM2x12S-U1,1,0,0,1,0,2,True,False,0RowDropped textRowSecond\r\n"
                + "115200,9600\t2x20\tNo Support\tPC437,PC850\tESC/POS\tOff,1 min,5 min\r\nRow0\t0,3,\t1,\t0,\t0,2,\t1,\r\n");
            // This file has no tab-separated lists and no third line, so dropping it is expected
            // to return the format message.
            File.WriteAllText(broken, "0,ADM2x12S-U1,1\r\nonly one list\r\n");
            using (App app = new App())
            {
                Assert.Empty(app.Drop(good));
                Assert.Equal("9600", app.Text("CB_Basic01"));
                Assert.Equal("PC850", app.Text("CB_Basic04"));
                Assert.Equal("5 min", app.Text("CB_Basic06"));
                Assert.Equal("Dropped text", app.Text("TX_Msg01").Trim());
                Assert.Equal(new[] { "所選擇的檔案格式不符或有內容錯誤，重新選擇檔案" }, app.Drop(broken));
                // The read button is enabled again even after a failed load.
                Assert.True(app.Do(() => app.Get<Button>("Get_Bt").Enabled));
            }
        }

        [Fact]
        public void ABatchRunsItsLinesAndAFailingStepStopsOnlyThatBatch()
        {
            string batch = Temp(".txt");
            // The file has three lines, each a letter and an argument. Dropping it is expected to
            // add a "Click Me" button, named myButton, that runs them.
            File.WriteAllText(batch, "B S\nP 100\nB G\n");
            using (Display display = new Display())
            using (App app = new App())
            {
                // Finds the added buttons by their shared name myButton and tells them apart by
                // their text.
                Button Find(string text) => app.Do(() => app.Form.Controls.Find("myButton", true).Cast<Button>().FirstOrDefault(b => b.Text == text));
                Assert.Empty(app.Press(app.Get<Button>("Get_Bt")));
                Assert.Empty(app.Drop(batch));

                display["refuse"] = "5A5AF003";
                int before = display.Log.Length;
                // The refused step reports its failure and the batch still ends with "Completed!",
                // while the command checked next never reaches the Display log.
                Assert.Equal(new[] { "設定失敗!", "Completed!" }, app.Press(Find("Click Me")));
                // Skip(before) limits the check to what this run logged.
                Assert.DoesNotContain("1A-24-62-01", display.Log.Skip(before));

                display["refuse"] = "";
                before = display.Log.Length;
                Assert.Equal(new[] { "Completed!" }, app.Press(Find("Click Me")));
                string[] ran = display.Log.Skip(before).ToArray();
                Assert.Contains("5A-5A-F0-05", ran);
                // Without the refusal both commands are logged, in the order of the batch lines.
                Assert.True(System.Array.IndexOf(ran, "1A-24-62-01") > System.Array.IndexOf(ran, "5A-5A-F0-05"));

                app.Press(Find("Action"));
                // The Action button removes the added button from the window.
                Assert.Empty(app.Do(() => app.Form.Controls.Find("myButton", true)));

                // Load with no settings file loaded yet says so, and the window is enabled again.
                File.WriteAllText(batch, "B L\n");
                Assert.Empty(app.Drop(batch));
                Assert.Equal(new[] { "Unable to open Setting file", "Completed!" }, app.Press(Find("Click Me")));
                Assert.True(app.Do(() => app.Get<Button>("Get_Bt").Enabled));
            }
        }
    }
}
