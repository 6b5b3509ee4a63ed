/*
 * Tests cover the media page. Pictures and videos are added with the add button: its file dialog
 * is answered with a path, and the setup form it opens is handled by a callback. The tests then
 * check the converted files under "(temp)" beside the program and the rows of mediaList. The
 * download test checks what the simulated display stores, its playlist and the messages shown.
 * Helpers raise protected On* methods through reflection to act like the user, run ffmpeg and
 * ffprobe, and keep each source file in a folder of its own.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace VFD_Setup.Tests
{
    public class MediaTests
    {
        /// <summary>
        /// Converted files go into a subfolder named after the source file. Adding the same name
        /// again uses numbered subfolders 1, 2 and so on inside it.
        /// </summary>
        static readonly string Converted = Path.Combine(Application.StartupPath, "(temp)");

        // The forms run ffmpeg.exe beside the program, here the test host: the build's link is made there too.
        static MediaTests()
        {
            // ln -sf replaces any existing link, so every run recreates it. The static constructor
            // runs once, before the class is first used.
            Command("ln", "-sf /usr/bin/ffmpeg \"" + Path.Combine(Application.StartupPath, "ffmpeg.exe") + "\"");
        }

        /// <summary>Raises a control's event as the user's mouse or keys do.</summary>
        static void On(Control control, string name, EventArgs e)
        {
            // The method is looked up by its exact parameter type, the runtime type of e. For
            // example, On(box, "MouseDown", MouseEventArgs) calls OnMouseDown. Without such an
            // overload GetMethod returns null and the Invoke throws.
            typeof(Control).GetMethod("On" + name, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        static void Scroll(App app, ScrollBar bar, int value)
        {
            // Value is set and OnScroll raised in one UI-thread call, because setting Value alone
            // raises no Scroll event.
            app.Do(() => { bar.Value = value; typeof(ScrollBar).GetMethod("OnScroll", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(bar, new object[] { new ScrollEventArgs(ScrollEventType.EndScroll, value) }); });
        }

        static void Drag(App app, Control box, int x, int y, int dx, int dy)
        {
            // The drag presses the left button at (x, y), moves twice to (x + dx, y + dy) and
            // releases there.
            app.Do(() =>
            {
                box.Refresh();
                On(box, "MouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
                On(box, "MouseMove", new MouseEventArgs(MouseButtons.Left, 0, x + dx, y + dy, 0));
                On(box, "MouseMove", new MouseEventArgs(MouseButtons.Left, 0, x + dx, y + dy, 0));
                On(box, "MouseUp", new MouseEventArgs(MouseButtons.Left, 1, x + dx, y + dy, 0));
            });
        }

        /// <summary>
        /// A new file in a folder of its own, which Add removes: Mono's file dialog hangs when it
        /// is closed while it makes thumbnails (in the folder it opens in, the last one used), or
        /// in a folder that holds pipes, as the temp folder does.
        /// </summary>
        static string Source(string name, string extension)
        {
            // A GUID-named folder under vfd-media holds just this one file.
            string folder = Path.Combine(Path.GetTempPath(), "vfd-media", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, name + extension);
        }

        static void Add(App app, string file, Action<Form> dialog)
        {
            app.Press(app.Get<Button>("Bt_mediaAddbtn"), file, dialog: dialog);
            // Deleting the source folder after the press leaves only the converted copy under
            // Converted.
            Directory.Delete(Path.GetDirectoryName(file), true);
        }

        /// <summary>A picture whose top half is red and bottom half blue.</summary>
        static string Picture(int width, int height, string name = null)
        {
            // The name becomes the Converted subfolder, so passing the same name again checks the
            // numbered folders.
            string path = Source(name ?? Guid.NewGuid().ToString("N"), ".jpg");
            using (Bitmap bmp = new Bitmap(width, height))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.FillRectangle(Brushes.Red, 0, 0, width, height / 2);
                // height - height / 2 covers the odd row of an odd height.
                g.FillRectangle(Brushes.Blue, 0, height / 2, width, height - height / 2);
                bmp.Save(path, ImageFormat.Jpeg);
            }
            return path;
        }

        /// <summary>Runs a program and returns what it printed.</summary>
        static string Command(string program, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(info))
            {
                // Output is read to the end before WaitForExit, so a full pipe cannot stall the
                // program.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output.Trim();
            }
        }

        /// <summary>
        /// The bounds are loose because JPEG compression shifts colours.
        /// </summary>
        static bool Red(Color c) { return c.R > 200 && c.B < 80; }
        static bool Blue(Color c) { return c.B > 200 && c.R < 80; }

        static string[] Row(App app, int index)
        {
            // From the asserts, the columns are index, relative path, duration, size in bytes and
            // status.
            return app.Do(() => app.Get<ListView>("mediaList").Items[index].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray());
        }

        /// <summary>Adds a picture, confirmed in the picture setup as it opens.</summary>
        static void AddPicture(App app, string picture)
        {
            // The picture setup is confirmed at once, with its defaults.
            Add(app, picture, form => app.Do(() => App.Field<Button>(form, "BTN_conv").PerformClick()));
        }

        [Fact]
        public void PictureSetupShowsEachModeAndScrollAndAddsTheJpeg()
        {
            using (new Display())
            using (App app = new App())
            {
                app.Press(app.Get<Button>("Bt_tdGraphic"));
                string picture = Picture(1920, 1080), name = Path.GetFileNameWithoutExtension(picture);
                Bitmap shown = null;
                Add(app, picture, form =>
                {
                    F_PictureConfigForm setup = (F_PictureConfigForm)form;
                    ComboBox mode = App.Field<ComboBox>(setup, "CB_convertType");
                    ScrollBar down = App.Field<ScrollBar>(setup, "VSB_picVscroll"), across = App.Field<ScrollBar>(setup, "HSB_picHScroll");
                    Color Pixel(int x, int y) => app.Do(() => setup.returnPicture.GetPixel(x, y));
                    int[] Range() => app.Do(() => new[] { across.Maximum, down.Maximum });

                    // The setup's frame is 1280x480.
                    Assert.Equal(new Size(1280, 480), app.Do(() => setup.returnPicture.Size));
                    // No change: the picture is cut out where the scroll bars stand.
                    Assert.Equal(new[] { 640, 600 }, Range());
                    Assert.True(Red(Pixel(0, 0)));
                    Scroll(app, down, 600);
                    // Scrolled down by 600, the top row is picture row 600, past the red half that
                    // ends at 540.
                    Assert.True(Blue(Pixel(0, 0)));
                    // Resize: the whole picture in the frame.
                    app.Do(() => mode.SelectedIndex = 1);
                    Assert.Equal(new[] { 0, 0 }, Range());
                    Assert.True(Red(Pixel(640, 10)) && Blue(Pixel(640, 470)));
                    // Width fit: 1280x720 scrolls down by 240.
                    app.Do(() => mode.SelectedIndex = 2);
                    // Width fit scales by 1280/1920, giving 1080 × 2/3 = 720 rows, so 720 - 480 =
                    // 240 remain to scroll.
                    Assert.Equal(new[] { 0, 240 }, Range());
                    // Height fit: 853x480, centred between black sides.
                    app.Do(() => mode.SelectedIndex = 3);
                    Assert.Equal(new[] { 0, 0 }, Range());
                    Color side = Pixel(100, 10);
                    // Height fit scales by 480/1080, giving 1920 × 4/9 ≈ 853 columns. That leaves
                    // about 213 black columns on each side, so x = 100 is black and x = 640 red.
                    Assert.True(side.R < 40 && side.B < 40 && Red(Pixel(640, 10)));
                    // A copy is kept to compare with the saved file after the form has closed.
                    shown = app.Do(() => new Bitmap(setup.returnPicture));
                    app.Do(() => App.Field<Button>(setup, "BTN_conv").PerformClick());
                });
                string file = Path.Combine(Converted, name, "switch.jpg");
                // The row shows index 1, the path with a backslash, duration 7, the file's byte
                // count and Waiting.
                Assert.Equal(new[] { "1", name + "\\switch.jpg", "7", new FileInfo(file).Length.ToString(), "Waiting" }, Row(app, 0));
                using (Bitmap saved = new Bitmap(file))
                {
                    Assert.Equal(ImageFormat.Jpeg.Guid, saved.RawFormat.Guid);
                    Assert.Equal(shown.Size, saved.Size);
                    Assert.True(Red(saved.GetPixel(640, 10)) && Blue(saved.GetPixel(640, 470)));
                }

                // The M108 display takes 1280x400; the same picture again goes to a numbered folder.
                app.RD();
                app.Pick("Model_CB", "M108");
                // The same name again, now with the M108 model, goes to subfolder 1 at 1280x400.
                AddPicture(app, Picture(1920, 1080, name));
                string second = Path.Combine(Converted, name, "1", "switch.jpg");
                Assert.Equal(name + "\\1\\switch.jpg", Row(app, 1)[1]);
                using (Bitmap saved = new Bitmap(second))
                    Assert.Equal(new Size(1280, 400), saved.Size);
                // A row is deleted with no port chosen.
                app.Do(() => { app.Get<ComboBox>("COMselect_CB").SelectedIndex = -1; app.Get<ListView>("mediaList").Items[1].Selected = true; });
                app.Press(app.Get<Button>("Bt_mediaDelbtn"));
                Assert.False(File.Exists(second));
                app.Press(app.Get<Button>("Bt_mediaClearbtn"));
                // Clear removes every remaining converted file.
                Assert.False(File.Exists(file) || File.Exists(second));
            }
        }

        [Fact]
        public void VideoSetupShowsAFrameSeeksCropsAndConverts()
        {
            string name = Guid.NewGuid().ToString("N");
            string Clip(string size = "640x360")
            {
                string made = Source(name, ".mp4");
                // lavfi makes 1.5 s of red and 1.5 s of blue and concatenates them, so the 3 s
                // clip is blue at 2 s. Every clip uses the same name, so later conversions go to
                // numbered folders.
                Command("ffmpeg", "-y -loglevel error -f lavfi -i color=c=red:s=" + size + ":d=1.5 -f lavfi -i color=c=blue:s=" + size + ":d=1.5 -filter_complex [0][1]concat -pix_fmt yuv420p " + made);
                return made;
            }
            string video = Clip();
            using (new Display())
            using (App app = new App())
            {
                app.Press(app.Get<Button>("Bt_tdGraphic"));
                int[] crop = null;
                Form setup = null;
                Add(app, video, form =>
                {
                    setup = form;
                    string Text(string control) => app.Do(() => App.Field<Control>(form, control).Text);
                    Color Centre() => app.Do(() => App.Field<Bitmap>(form, "oBitmap").GetPixel(320, 180));
                    // Waits up to 20 s for the form to show the video's width before checking
                    // anything.
                    for (int i = 0; i < 200 && Text("LB_videoW") != "640"; i++) Thread.Sleep(100);

                    // The first frame, then the one two seconds in.
                    Assert.Equal("360", Text("LB_videoH"));
                    Assert.True(Red(Centre()));
                    // Scrolling to 2 moves to the frame two seconds in.
                    Scroll(app, App.Field<ScrollBar>(form, "HSB_videoScroll"), 2);
                    Assert.Equal("00:00:02", Text("LB_videoTimespan"));
                    Assert.True(Blue(Centre()));

                    // Crop: the rectangle starts as the whole frame; its corner is dragged in,
                    // then the rectangle is moved right.
                    app.Do(() => App.Field<ComboBox>(form, "CB_convertType").SelectedIndex = 4);
                    Assert.Equal(new[] { "640", "360" }, new[] { Text("TB_RectW"), Text("TB_RectH") });
                    PictureBox box = App.Field<PictureBox>(form, "PB_videoShow");
                    Size size = app.Do(() => box.Size);
                    // Dragging the bottom-right corner in by a quarter, then the rectangle right
                    // by an eighth, should give about 640 × 3/4 = 480 by 360 × 3/4 = 270 at X ≈
                    // 80. The ranges allow ±10 for rounding.
                    Drag(app, box, size.Width - 5, size.Height - 5, -size.Width / 4, -size.Height / 4);
                    Drag(app, box, 20, 20, size.Width / 8, 0);
                    crop = new[] { "TB_RectW", "TB_RectH", "TB_rectPX", "TB_rectPY" }.Select(c => int.Parse(Text(c))).ToArray();
                    Assert.InRange(crop[0], 470, 490);
                    Assert.InRange(crop[1], 260, 280);
                    Assert.InRange(crop[2], 70, 90);
                    Assert.Equal(Text("LB_videoOutputW"), crop[0].ToString());
                    app.Do(() => App.Field<Button>(form, "BTN_conv").PerformClick());
                });
                string file = Path.Combine(Converted, name, "output.jpg");
                Assert.Equal(new[] { "1", name + "\\output.jpg", "3", new FileInfo(file).Length.ToString(), "Waiting" }, Row(app, 0));
                // pbComplete is read after the form has closed and must be positive.
                Assert.True(App.Field<int>(setup, "pbComplete") > 0);
                // The output must have the crop size rounded down to even. For example, a width of
                // 481 becomes 480.
                Assert.Equal(crop[0] / 2 * 2 + "," + crop[1] / 2 * 2, Command("ffprobe", "-v error -show_entries stream=width,height -of csv=p=0 \"" + file + "\""));

                // Height 480 keeps the aspect ratio with an even width.
                Add(app, Clip(), form =>
                {
                    for (int i = 0; i < 200 && app.Do(() => App.Field<Control>(form, "LB_videoW").Text) != "640"; i++) Thread.Sleep(100);
                    app.Do(() => App.Field<ComboBox>(form, "CB_convertType").SelectedIndex = 3);
                    app.Do(() => App.Field<Button>(form, "BTN_conv").PerformClick());
                });
                // Height 480 scales 640x360 by 4/3, giving a width of 853.3; the expected even
                // width is 854.
                Assert.Equal("854,480", Command("ffprobe", "-v error -show_entries stream=width,height -of csv=p=0 \"" + Path.Combine(Converted, name, "1", "output.jpg") + "\""));

                // Proportional: a full-HD video shrinks to fit 1280x480 and keeps its shape.
                Add(app, Clip("1920x1080"), form =>
                {
                    for (int i = 0; i < 200 && app.Do(() => App.Field<Control>(form, "LB_videoW").Text) != "1920"; i++) Thread.Sleep(100);
                    app.Do(() => App.Field<ComboBox>(form, "CB_convertType").SelectedIndex = 0);
                    app.Do(() => App.Field<Button>(form, "BTN_conv").PerformClick());
                });
                // Fitting 1920x1080 into 1280x480 scales by 480/1080 to about 853 wide; 852 is
                // expected here.
                Assert.Equal("852,480", Command("ffprobe", "-v error -show_entries stream=width,height -of csv=p=0 \"" + Path.Combine(Converted, name, "2", "output.jpg") + "\""));
                app.Press(app.Get<Button>("Bt_mediaClearbtn"));
            }
        }

        [Fact]
        public void DownloadSendsTheListEditsDeletesAndReportsARefusedFile()
        {
            // The display starts as type 13 with brightness 40, read by the Get below.
            using (Display display = new Display("type=13", "brightness=40"))
            using (App app = new App())
            {
                ListView list = app.Get<ListView>("mediaList");
                TextBox duration = app.Get<TextBox>("TX_duration");
                Button download = app.Get<Button>("Bt_mediaDwnBtn");
                app.RD();
                app.Pick("Model_CB", "LED-32DM");
                app.Press(app.Get<Button>("Get_Bt"));
                app.Press(app.Get<Button>("Bt_tdGraphic"));
                AddPicture(app, Picture(1280, 480));
                // The hyphens in this name are replaced with underscores in the display's file
                // name below.
                AddPicture(app, Picture(640, 480, "with-hyphen-" + Guid.NewGuid().ToString("N")));
                string[] names = { Row(app, 0)[1], Row(app, 1)[1] };

                // The second row's duration: digits only, Enter keeps it; emptied, it becomes 7.
                app.Do(() => list.Items[1].Selected = true);
                Assert.True(app.Do(() => duration.Enabled));
                app.Do(() =>
                {
                    duration.Text = "";
                    foreach (char c in "1x2\r")
                    {
                        // Each character raises KeyPress. Unhandled characters other than Enter
                        // are appended as a text box would append them, so the rejected 'x' is
                        // dropped and "12" is kept.
                        KeyPressEventArgs key = new KeyPressEventArgs(c);
                        On(duration, "KeyPress", key);
                        if (!key.Handled && c != '\r') duration.AppendText(c.ToString());
                    }
                });
                Assert.Equal("12", Row(app, 1)[2]);
                // An emptied duration with Back released becomes 7.
                app.Do(() => { duration.Text = ""; On(duration, "KeyUp", new KeyEventArgs(Keys.Back)); });
                Assert.Equal("7", app.Do(() => duration.Text));

                // Press waits until Get is enabled again, which marks the download's end.
                Func<bool> finished = () => app.Get<Button>("Get_Bt").Enabled;
                Assert.Equal(new[] { "VFD2700" }, app.Press(download, until: finished));
                for (int i = 0; i < 2; i++)
                    Assert.Equal(File.ReadAllBytes(Path.Combine(Converted, names[i])), File.ReadAllBytes(Path.Combine(display.Folder, "_ota0" + names[i].Replace('\\', '_').Replace('-', '_'))));
                // The playlist holds a header and a line for each row: index, path, "#" duration
                // and "-" size.
                Assert.Equal(new[] { "MediaID,FileName,FileSize,FilePath", "1:" + names[0] + "#7-" + Row(app, 0)[3], "2:" + names[1] + "#12-" + Row(app, 1)[3] },
                    File.ReadAllLines(Path.Combine(display.Folder, "_pl1.bin")));
                // After syncing, both rows' status column leaves Waiting for the synced text.
                Assert.Equal(new[] { "已同步", "已同步" }, new[] { Row(app, 0)[4], Row(app, 1)[4] });
                Assert.Equal("1", display["msgtype"]);

                // Nothing new: nothing is sent.
                app.Do(() => app.Get<CheckBox>("CB_mediaoverwriteCheck").Checked = true);
                // The upload count before the press proves the unchanged list sends no file.
                int uploads = display.Log.Count(c => c == "1D-49-B0-02");
                Assert.Equal(new[] { "파일 리스트가 변경되지 않았습니다." }, app.Press(download, until: finished));
                Assert.Equal(uploads, display.Log.Count(c => c == "1D-49-B0-02"));

                // A deleted row leaves the window and then the display.
                app.Do(() => list.Items[0].Selected = true);
                app.Press(app.Get<Button>("Bt_mediaDelbtn"));
                // Deleting a row removes its converted file at once; the display keeps its copy
                // until the next download.
                Assert.False(File.Exists(Path.Combine(Converted, names[0])));
                Assert.Equal(new[] { "传输完成你可以制作新的播放列表" }, app.Press(download, until: finished));
                // Only backslashes are replaced here, because the first name has no hyphen.
                Assert.False(File.Exists(Path.Combine(display.Folder, "_ota0" + names[0].Replace('\\', '_'))));
                // The playlist is now the header and the remaining row.
                Assert.Equal(2, File.ReadAllLines(Path.Combine(display.Folder, "_pl1.bin")).Length);

                // A file the display refuses is reported, and the list stays unsent.
                display["refuse"] = "1D49B002";
                AddPicture(app, Picture(1280, 480));
                // The refused upload shows this message, and the playlist on the display keeps its
                // two lines.
                Assert.Equal(new[] { "网络不稳定传输超时或返回错误注意PC节电" }, app.Press(download, until: finished));
                Assert.Equal(2, File.ReadAllLines(Path.Combine(display.Folder, "_pl1.bin")).Length);

                app.Press(app.Get<Button>("Bt_mediaClearbtn"));
                Assert.Equal(0, app.Do(() => list.Items.Count));
                // Clear empties the list and removes the remaining converted file.
                Assert.False(File.Exists(Path.Combine(Converted, names[1])));
            }
        }
    }
}
