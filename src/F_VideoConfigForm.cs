/*
 * Previews one frame of a video and converts the video to mp4 with ffmpeg, either scaled to fit a
 * 1280x480 target or cropped to a user-drawn rectangle. On load, FFmpeg.NET reads the metadata
 * while a hidden ffmpeg.exe run writes one frame to a temporary jpg, which becomes oBitmap.
 * convertType_select scales oBitmap into the raw 24bpp bytes of cloneImage, and refreshPic centres
 * those bytes in the fixed 1280x480 drawBmp shown by PB_videoShow. In crop mode the four text
 * boxes hold the crop rectangle in source pixels: the mouse handlers drag or resize it and
 * drawRect paints it scaled to the picture box. The convert button starts StartConverting, whose
 * engine events update the progress bar through Invoke and then close the dialog with a result or
 * re-enable the controls.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Drawing.Imaging;
using System.Threading;
using System.Management;

using FFmpeg.NET;
using FFmpeg.NET.Enums;
using FFmpeg.NET.Events;

namespace VFD_Setup
{
    public partial class F_VideoConfigForm : Form
    {
        //property
        //video信息
        public string inputfilePath { get; set; }
        /// <summary>
        /// Target path handed to OutputFile; OnError deletes the file there, and so does OnComplete
        /// when the result is over the size limit.
        /// </summary>
        public string outputfilePath { get; set; }

        public string fileName { get; set; }

        /// <summary>
        /// Source frame size parsed from the metadata at load; result_check caps typed crop sizes
        /// with these, and both stay 0 until load has parsed them.
        /// </summary>
        int videoWidth { get; set; }
        int videoHeight { get; set; }


        /// <summary>
        /// Set by OnProgress to the text of the total duration in seconds up to the first '.', e.g.
        /// 125.48 becomes "125".
        /// </summary>
        public string returnTotalDuration { get; set; }
        /// <summary>
        /// Set by OnComplete only when the output stays within the size limit, together with
        /// returnOutputLength (the byte count as text).
        /// </summary>
        public string returnOutputName { get; set; }
        public string returnOutputLength { get; set; }

        /// <summary>
        /// Ratio of source size to preview size, used only inside convertType_select to derive
        /// scaleSize; crop mode sets it to 0.
        /// </summary>
        private double scaleRate;

        /// <summary>
        /// Pixel size of the scaled preview held in cloneImage; set by convertType_select and read
        /// by refreshPic to lay out rows.
        /// </summary>
        private int WBitmap;
        private int HBitmap;

        /// <summary>
        /// Source offset into cloneImage for refreshPic; refreshPic resets both to 0, so the copy
        /// starts at the top-left corner.
        /// </summary>
        private int showX;
        private int showY;
        /// <summary>
        /// Padding bytes at the end of each cloneImage row: stride minus width*3. E.g. width 853
        /// gives 2559 bytes of pixels, a stride of 2560 (rounded to a multiple of 4), so 1 byte is
        /// skipped.
        /// </summary>
        private int skipstride;

        /// <summary>
        /// Pixels per percent of the progress bar: its width 739 / 100 = 7.39, so 50 percent fills
        /// 369 pixels.
        /// </summary>
        private double pbUnit;
        private int pbWIDTH;
        private int pbHEIGHT;
        private int pbComplete;

        /// <summary>
        /// Progress bar surface; g draws on it and performStep redraws the same bmp at each step.
        /// </summary>
        private Bitmap bmp;
        /// <summary>
        /// Latest extracted frame at source resolution; crop coordinates, drag limits and the
        /// stretch factors are all in its pixel units.
        /// </summary>
        private Bitmap oBitmap;
        /// <summary>
        /// Fixed 1280x480 preview surface that refreshPic fills and PB_videoShow stretches to its
        /// own size.
        /// </summary>
        private Bitmap drawBmp;
        private Graphics g;

        /// <summary>
        /// Raw 24bpp bytes of one 1280x480 preview; the buffer is made in the constructor at
        /// 1280*480*3 = 1843200 bytes.
        /// </summary>
        private byte[] frameBuffer;
        /// <summary>
        /// Rows of the scaled frame as LockBits returned them, padding included, rebuilt on every
        /// convertType_select.
        /// </summary>
        private byte[] cloneImage;

        /// <summary>
        /// True only while the convert mode is the crop mode (index 4); drawRect and
        /// videoShow_MouseMove do nothing crop-related without it.
        /// </summary>
        private bool cropFlag;

        /// <summary>
        /// Crop rectangle corners in picture-box pixels, recomputed by drawRect on each paint;
        /// MouseOverRectangleCheck hit-tests against the last painted values.
        /// </summary>
        private int cursorX1;
        private int cursorY1;
        private int cursorX2;
        private int cursorY2;
        /// <summary>
        /// Picture-box position of the first press; drag deltas are measured from it.
        /// </summary>
        private int mouseDownX;
        private int mouseDownY;
        /// <summary>
        /// Pending drag delta in source pixels, clamped in videoShow_MouseMove, drawn by drawRect
        /// and added to the text boxes by videoShow_MouseUp.
        /// </summary>
        private int mouseMovedX;
        private int mouseMovedY;

        /// <summary>
        /// Hit-test result: 0 outside, 1 inside the rectangle (move), 2 on the bottom-right handle
        /// (resize).
        /// </summary>
        private int MouseOverRectangle;
        /// <summary>
        /// mouseDown marks an active drag and is set only in videoShow_MouseMove; mouseUp records
        /// whether the button has been released since the last press.
        /// </summary>
        private bool mouseDown;
        private bool mouseUp;
        /// <summary>
        /// Lets the first crop-mode paint place the rectangle at the origin and select the left
        /// position.
        /// </summary>
        private bool once;
        /// <summary>
        /// Source pixels per picture-box pixel; e.g. a 1920 wide frame in the 494 pixel box gives
        /// about 3.887.
        /// </summary>
        float stretchX;
        float stretchY;

        /// <summary>
        /// Double-click detection state: a press clears isFirstClick and starts doubleClickTimer,
        /// and a second press inside doubleClickRectangle before the system double-click time sets
        /// isDoubleClick.
        /// </summary>
        private bool isFirstClick = true;
        private bool isDoubleClick;
        private int milliseconds;
        private System.Windows.Forms.Timer doubleClickTimer;
        private System.Drawing.Rectangle doubleClickRectangle;


        public F_VideoConfigForm(string path, string name, string outPath, Point startP)
        {
            InitializeComponent();
            //video信息
            this.inputfilePath = path;
            this.fileName = name;
            this.outputfilePath = outPath;
            this.Location = startP;
            this.videoWidth = 0;
            this.videoHeight = 0;

            // ProgressBar_init reads PB_progressbar's size, so it must run after
            // InitializeComponent.
            this.ProgressBar_init();

            frameBuffer = new byte[1843200];
            drawBmp = new Bitmap(1280, 480);
            mouseDown = false;
            mouseUp = true;
            MouseOverRectangle = 0;
            once = true;

            // Ticks every 100 ms; doubleClickTimer_Tick adds the interval to milliseconds until
            // the system double-click time is reached.
            doubleClickTimer = new System.Windows.Forms.Timer();
            doubleClickRectangle = new Rectangle();
            doubleClickTimer.Interval = 100;
            doubleClickTimer.Tick += new EventHandler(doubleClickTimer_Tick);
        }

        /// <summary>
        /// Reads the mode and the crop box values; sizes below 176x128 are refused only in crop
        /// mode, and in the other modes the crop values are read but not used by the ffmpeg
        /// arguments.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            int videoConverType = CB_convertType.SelectedIndex;

            int cropWidth = Convert.ToInt32(TB_RectW.Text);
            if (cropWidth < 176 && videoConverType == 4)
            {
                MessageBox.Show("裁剪寬度不可小於176!", "錯誤", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            int cropHeight = Convert.ToInt32(TB_RectH.Text);
            if (cropHeight < 128 && videoConverType == 4)
            {
                MessageBox.Show("裁剪高度不可小於128!", "錯誤", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            int rectX = Convert.ToInt32(TB_rectPX.Text);
            int rectY = Convert.ToInt32(TB_rectPY.Text);

            // Locks the settings while the conversion runs; OnError, or StartConverting when the
            // input file is missing, re-enables them.
            GB_cropArea.Enabled = false;
            BTN_conv.Enabled = false;
            CB_convertType.Enabled = false;
            PB_videoShow.Enabled = false;
            // The task is discarded, so this handler returns at once and the outcome arrives
            // through the engine events.
            _ = StartConverting(inputfilePath, outputfilePath, videoConverType, cropWidth, cropHeight, rectX, rectY);
        }

        /// <summary>
        /// Sets the crop origin for left (0), centre (1) or right (2) from the current crop size
        /// and oBitmap, then redraws the preview. When the frame fits in 1280x480 and the crop
        /// equals the whole frame, the origin is 0,0.
        /// </summary>
        private void CB_CropRectPosition_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (((ComboBox)sender).SelectedIndex)
            {
                case 0:
                    if (oBitmap.Width <= 1280 && oBitmap.Height <= 480
                        && Convert.ToInt32(TB_RectW.Text) == oBitmap.Width && Convert.ToInt32(TB_RectH.Text) == oBitmap.Height)
                    {
                        TB_rectPX.Text = "0";
                        TB_rectPY.Text = "0";
                        break;
                    }
                    // Left: X is 0 and Y centres the crop; e.g. a 1080 high frame with a 480 crop
                    // gives 540 - 240 = 300.
                    TB_rectPX.Text = "0";
                    if ((oBitmap.Height / 2) - Convert.ToInt32(TB_RectH.Text) / 2 > 0)
                    {
                        TB_rectPY.Text = Convert.ToString((oBitmap.Height / 2) - Convert.ToInt32(TB_RectH.Text) / 2);
                    }
                    else
                    {
                        TB_rectPY.Text = Convert.ToString((oBitmap.Height - Convert.ToInt32(TB_RectH.Text)) / 2);
                    }
                    break;

                case 1:
                    if (oBitmap.Width <= 1280 && oBitmap.Height <= 480
                        && Convert.ToInt32(TB_RectW.Text) == oBitmap.Width && Convert.ToInt32(TB_RectH.Text) == oBitmap.Height)
                    {
                        TB_rectPX.Text = "0";
                        TB_rectPY.Text = "0";
                        break;
                    }
                    // Unlike the tests in the other cases, these use the fixed 640 and 240, so the
                    // first branch needs a frame at least 1282 wide; e.g. 1920 wide with a 1280
                    // crop gives X = 960 - 640 = 320.
                    if ((oBitmap.Width / 2) - 640 > 0)
                    {
                        TB_rectPX.Text = Convert.ToString((oBitmap.Width / 2) - Convert.ToInt32(TB_RectW.Text) / 2);
                    }
                    else
                    {
                        TB_rectPX.Text = Convert.ToString((oBitmap.Width - Convert.ToInt32(TB_RectW.Text)) / 2);
                    }
                    if ((oBitmap.Height / 2) - 240 > 0)
                    {
                        TB_rectPY.Text = Convert.ToString((oBitmap.Height / 2) - Convert.ToInt32(TB_RectH.Text) / 2);
                    }
                    else
                    {
                        TB_rectPY.Text = Convert.ToString((oBitmap.Height - Convert.ToInt32(TB_RectH.Text)) / 2);
                    }

                    break;
                case 2:
                    if (oBitmap.Width <= 1280 && oBitmap.Height <= 480
                        && Convert.ToInt32(TB_RectW.Text) == oBitmap.Width && Convert.ToInt32(TB_RectH.Text) == oBitmap.Height)
                    {
                        TB_rectPX.Text = "0";
                        TB_rectPY.Text = "0";
                        break;
                    }
                    // Right: X puts the crop's right edge on the frame's, e.g. 1920 - 1280 = 640.
                    TB_rectPX.Text = Convert.ToString(oBitmap.Width - Convert.ToInt32(TB_RectW.Text));
                    if ((oBitmap.Height / 2) - Convert.ToInt32(TB_RectH.Text) / 2 > 0)
                    {
                        TB_rectPY.Text = Convert.ToString((oBitmap.Height / 2) - Convert.ToInt32(TB_RectH.Text) / 2);
                    }
                    else
                    {
                        TB_rectPY.Text = Convert.ToString((oBitmap.Height - Convert.ToInt32(TB_RectH.Text)) / 2);
                    }
                    break;
            }
            refreshPic();
        }

        /// <summary>
        /// Draws the 0 percent bar into a new bitmap and shows it; g stays open for performStep.
        /// </summary>
        void ProgressBar_init()
        {
            pbWIDTH = PB_progressbar.Width;
            pbHEIGHT = PB_progressbar.Height;
            pbUnit = pbWIDTH / 100.0d;
            pbComplete = 0;

            bmp = new Bitmap(pbWIDTH, pbHEIGHT);

            g = Graphics.FromImage(bmp);
            g.Clear(Color.LightSeaGreen);
            g.FillRectangle(Brushes.DarkSeaGreen, new Rectangle(0, 0, (int)(pbComplete * pbUnit), pbHEIGHT));

            string percentageDisplay = @"%";
            // The text starts at pbWIDTH/2 - 120, e.g. 739/2 - 120 = 249 pixels in.
            g.DrawString("執行中..." + percentageDisplay + pbComplete.ToString() , new Font("Microsoft JhengHei UI", 16), Brushes.Black, new PointF(pbWIDTH/2-120, 3));
            PB_progressbar.Image = bmp;
        }

        /// <summary>
        /// Redraws the bar at the given percent; it touches controls, so OnProgress calls it
        /// through Invoke from the engine's events.
        /// </summary>
        private void performStep(int percent)
        {
            pbComplete = percent;
            g.Dispose();
            g = Graphics.FromImage(bmp);
            g.Clear(Color.LightSeaGreen);
            g.FillRectangle(Brushes.DarkSeaGreen, new Rectangle(0, 0, (int)(pbComplete * pbUnit), pbHEIGHT));

            string percentageDisplay = @"%";
            using (Font font = new Font("Microsoft JhengHei UI", 16))
                g.DrawString("轉檔中..." + percentageDisplay + pbComplete.ToString(), font, Brushes.Black, new PointF(pbWIDTH / 2 - 120, 3));
            PB_progressbar.Image = bmp;
            // Each call disposes the previous Graphics before it makes a new one from bmp; past 100
            // percent the new one is disposed at once as well.
            if (pbComplete > 100)
            {
                g.Dispose();
            }
        }

        /// <summary>
        /// Runs when the form loads: gets the duration and frame size, extracts the first frame,
        /// then picks mode 0, which builds the preview. The window closes if ffmpeg.exe is missing.
        /// </summary>
        private async void videoConfingForminit_load(object sender, EventArgs e)
        {
            this.Text = "檔案:" + this.fileName;

            var ffmpegPath = Application.StartupPath + "\\ffmpeg.exe";
            var ffmpeg = new Engine(ffmpegPath);
            var inputFile = new InputFile(inputfilePath);
            var metaData = await ffmpeg.GetMetaDataAsync(inputFile);

            double videoDuration = metaData.Duration.TotalSeconds;
            // The scroll bar counts whole seconds; the duration is truncated, so 125.9 s gives a
            // maximum of 125.
            this.HSB_videoScroll.Maximum = (int)videoDuration;

            TimeSpan videoTime = new TimeSpan(0, 0, 0);
            LB_videoTimespan.Text = videoTime.ToString();

            System.Random rnd = new Random();
            // A random temporary file name for the extracted frame, deleted once it has been read.
            var thumbnail = Path.Combine(Path.GetTempPath(), "vfdtool" + rnd.Next().ToString() + ".jpg");

            Process process = new Process();
            if (File.Exists(ffmpegPath))
            {
                process.StartInfo.WorkingDirectory = Path.GetDirectoryName(Application.StartupPath);
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                process.StartInfo.FileName = ffmpegPath;
                // -ss before -i seeks in the input and -vframes 1 writes a single image; the
                // TimeSpan prints as hh:mm:ss.
                process.StartInfo.Arguments = "-ss "+videoTime + " -i \"" + this.inputfilePath + "\" -f image2 -vframes 1 \""+thumbnail +  "\" ";
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.ErrorDialog = true;

                //創建new thread設定FileName路徑並執行 
                process.Start();

                //等時間
                process.WaitForExit(3000);

                // The wait above is capped at 3 seconds; if no image exists by then, oBitmap is
                // not set here.
                process.Close();

            }
            else
            {
                System.Windows.Forms.MessageBox.Show("檔案轉檔程式遺失!", "檢舉遺失", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }
            

            // FrameSize text such as "1920x1080" splits into width 1920 and height 1080.
            var outputFrameSize = metaData.VideoData.FrameSize.Split('x');
            if (outputFrameSize != null)
            {
                this.videoWidth = Convert.ToInt32(outputFrameSize[0]);
                this.videoHeight = Convert.ToInt32(outputFrameSize[1]);

                if (File.Exists(thumbnail))
                {
                    Bitmap objBitmap = new Bitmap(thumbnail);
                    if (objBitmap != null)
                    {
                        // The copy decouples oBitmap from the file-backed bitmap, which holds the
                        // file open, so the temporary file can be deleted after Dispose.
                        this.oBitmap = new Bitmap(objBitmap);
                        objBitmap.Dispose();
                        if (File.Exists(thumbnail)) File.Delete(thumbnail);
                    }
                    objBitmap = null;
                }

                LB_videoTimespan.Text = videoTime.ToString();
            }

            // Setting the index raises SelectedIndexChanged, so convertType_select runs here;
            // oBitmap must already hold the frame.
            CB_convertType.SelectedIndex = 0;
            LB_videoW.Text = this.videoWidth.ToString();
            LB_videoH.Text = this.videoHeight.ToString();

            ffmpeg = null;
        }

        /// <summary>
        /// Picks the preview size for the chosen mode, fills the output labels, then resamples
        /// oBitmap to that size and keeps its raw bytes in cloneImage for refreshPic.
        /// </summary>
        private void convertType_select(object sender, EventArgs e)
        {
            Size scaleSize = new Size();
            cropFlag = false;
            switch (CB_convertType.SelectedIndex)
            {
                case 0://原尺寸轉按比例 scale
                    LB_videoOutputH.Text = oBitmap.Height.ToString();
                    LB_videoOutputW.Text = oBitmap.Width.ToString();

                    // Scales by whichever side overshoots more, then rescales by the other if it
                    // still does not fit. E.g. 1920x1080: 640 > 600, rate 1.5 gives 1280x720; 720
                    // > 480, so rate 2.25 gives 853x480.
                    if ((oBitmap.Width - 1280) > (oBitmap.Height - 480))
                    {
                        this.scaleRate = (oBitmap.Width) / 1280.0d;

                        scaleSize.Width = (int)(oBitmap.Width / this.scaleRate);
                        scaleSize.Height = (int)(oBitmap.Height / this.scaleRate);
                        if (scaleSize.Height > 480)
                        {
                            this.scaleRate = (oBitmap.Height) / 480.0d;
                            scaleSize.Width = (int)(oBitmap.Width / this.scaleRate);
                            scaleSize.Height = (int)(oBitmap.Height / this.scaleRate);
                        }
                    }
                    else
                    {
                        this.scaleRate = (oBitmap.Height) / 480.0d;

                        scaleSize.Width = (int)(oBitmap.Width / this.scaleRate);
                        scaleSize.Height = (int)(oBitmap.Height / this.scaleRate);
                        if (scaleSize.Width > 1280)
                        {
                            this.scaleRate = (oBitmap.Width) / 1280.0d;
                            scaleSize.Width = (int)(oBitmap.Width / this.scaleRate);
                            scaleSize.Height = (int)(oBitmap.Height / this.scaleRate);
                        }
                    }
                    
                    GB_cropArea.Enabled = false;
                    break;

                // Stretches to exactly 1280x480, ignoring the aspect ratio.
                case 1://原尺寸轉1280x480 scale
                    scaleSize.Width = 1280;
                    scaleSize.Height = 480;

                    LB_videoOutputH.Text = scaleSize.Height.ToString();
                    LB_videoOutputW.Text = scaleSize.Width.ToString();

                    GB_cropArea.Enabled = false;
                    break;

                case 2://原尺寸轉1280x自動 scale
                    scaleSize.Width = 1280;
                    // E.g. 1920x1080 gives 1080 / 1.5 = 720; the labels show 1280x720, but the
                    // preview is then refitted to 853x480.
                    scaleSize.Height = (int)(oBitmap.Height/ ((double)oBitmap.Width / 1280.0d));

                    LB_videoOutputH.Text = scaleSize.Height.ToString();
                    LB_videoOutputW.Text = scaleSize.Width.ToString();
                    if (scaleSize.Height > 480)
                    {
                        this.scaleRate = (oBitmap.Height) / 480.0d;
                        scaleSize.Width = (int)(oBitmap.Width / this.scaleRate);
                        scaleSize.Height = (int)(oBitmap.Height / this.scaleRate);
                    }

                    GB_cropArea.Enabled = false;
                    break;

                case 3://原尺寸轉自動x480 scale
                    // E.g. 1920x1080 gives 1920 / 2.25 = 853, so 853x480; wider results are
                    // refitted to a width of 1280.
                    scaleSize.Width = (int)(oBitmap.Width / ((double)oBitmap.Height / 480.0d));
                    scaleSize.Height = 480;

                    LB_videoOutputH.Text = scaleSize.Height.ToString();
                    LB_videoOutputW.Text = scaleSize.Width.ToString();

                    if (scaleSize.Width > 1280)
                    {
                        this.scaleRate = (oBitmap.Width) / 1280.0d;
                        scaleSize.Width = (int)(oBitmap.Width / this.scaleRate);
                        scaleSize.Height = (int)(oBitmap.Height / this.scaleRate);
                    }

                    GB_cropArea.Enabled = false;
                    break;

                // The preview fills all of 1280x480 so that picture-box pixels map straight onto
                // source pixels. The labels show the source size capped at 1280 and 480, e.g.
                // 640x360 stays 640x360.
                case 4://裁切
                    cropFlag = true;
                    GB_cropArea.Enabled = true;

                    if (oBitmap.Width < 1280)
                        LB_videoOutputW.Text = oBitmap.Width.ToString();
                    else
                        LB_videoOutputW.Text = "1280";
                    if (oBitmap.Height < 480)
                        LB_videoOutputH.Text = oBitmap.Height.ToString();
                    else
                        LB_videoOutputH.Text = "480";

                    scaleSize.Width = 1280;
                    scaleSize.Height = 480;

                    // Only a box still at "0" gets the default, so a crop entered earlier survives
                    // a change of mode.
                    if (TB_RectH.Text == "0")
                        TB_RectH.Text = LB_videoOutputH.Text;
                    if (TB_RectW.Text == "0")
                        TB_RectW.Text = LB_videoOutputW.Text;
                    this.scaleRate = 0;
                    break;
            }
            // Resamples the frame to scaleSize; a 1280x480 result fills drawBmp, smaller ones are
            // centred by refreshPic.
            Bitmap objBitmap = new Bitmap(oBitmap, scaleSize);

            // Locking as Format24bppRgb gives 3 bytes per pixel, which refreshPic's offsets
            // assume.
            BitmapData lockBitmap = objBitmap.LockBits(new Rectangle(0, 0,
              objBitmap.Width, objBitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            this.WBitmap = lockBitmap.Width;
            this.HBitmap = lockBitmap.Height;

            Int32 stride = lockBitmap.Stride;

            cloneImage = new Byte[stride * HBitmap];
            this.skipstride = stride - (WBitmap * 3);

            // Copies the whole locked block, row padding included; skipstride lets refreshPic step
            // over it.
            System.Runtime.InteropServices.Marshal.Copy(lockBitmap.Scan0, cloneImage, 0, cloneImage.Length);

            objBitmap.UnlockBits(lockBitmap);
            objBitmap.Dispose();

            refreshPic();
        }

        /// <summary>
        /// Once the system double-click time has passed, ends detection; a confirmed double click
        /// cancels any drag, and the state is reset for the next press.
        /// </summary>
        private void doubleClickTimer_Tick(object sender, EventArgs e)
        {
            milliseconds += doubleClickTimer.Interval;
            if (milliseconds >= SystemInformation.DoubleClickTime)
            {
                doubleClickTimer.Stop();
                if (isDoubleClick)
                {
                    mouseDown = false;
                }
                isFirstClick = true;
                isDoubleClick = false;
                milliseconds = 0;
            }
        }

        /// <summary>
        /// A first press records the point, hit-tests the rectangle and starts the timer; the drag
        /// itself begins only when the mouse moves with the button still held.
        /// </summary>
        private void videoShow_MouseDown(object sender, MouseEventArgs e)
        {
            mouseUp = false;
            if (isFirstClick)
            {
                mouseDownX = e.X;
                mouseDownY = e.Y;
                MouseOverRectangleCheck(e.X, e.Y);
                isFirstClick = false;
                // The system double-click area centred on the press; a second press counts only
                // inside it.
                doubleClickRectangle = new Rectangle(e.X - SystemInformation.DoubleClickSize.Width / 2,
                    e.Y - SystemInformation.DoubleClickSize.Height / 2, SystemInformation.DoubleClickSize.Width, SystemInformation.DoubleClickSize.Height);
                Invalidate();
                doubleClickTimer.Start();
            }
            else
            {
                if (doubleClickRectangle.Contains(e.Location) && milliseconds < SystemInformation.DoubleClickTime)
                {
                    isDoubleClick = true;
                }
            }
        }

        /// <summary>
        /// Commits the dragged delta to the text boxes, moving the origin (1) or growing the size
        /// (2), then ends the drag.
        /// </summary>
        private void videoShow_MouseUp(object sender, MouseEventArgs e)
        {
            if (mouseDown)
            {
                if (MouseOverRectangle == 1)
                {
                    // The box MaxLength of 4 keeps values at most 9999, within the Int16 range
                    // used for these conversions.
                    TB_rectPX.Text = (Convert.ToInt16(TB_rectPX.Text) + mouseMovedX).ToString();
                    TB_rectPY.Text = (Convert.ToInt16(TB_rectPY.Text) + mouseMovedY).ToString();
                }
                else if (MouseOverRectangle == 2)
                {
                    TB_RectW.Text = (Convert.ToInt16(TB_RectW.Text) + mouseMovedX).ToString();
                    TB_RectH.Text = (Convert.ToInt16(TB_RectH.Text) + mouseMovedY).ToString();
                    LB_videoOutputW.Text = TB_RectW.Text;
                    LB_videoOutputH.Text = TB_RectH.Text;
                }
            }

            // The delta is committed only while mouseDown is set; the flags are cleared afterwards
            // either way.
            mouseUp = true;
            mouseDown = false;
        }

        /// <summary>
        /// Paints the crop rectangle in crop mode by dividing source coordinates by the stretch
        /// factors. E.g. a 1920x1080 frame in the 494x194 box, crop 1280x480 at 320,300, draws at
        /// 82,53 with size 329x86.
        /// </summary>
        private void drawRect(object sender, PaintEventArgs e)
        {
            if (cropFlag)
            {
                // The factors use oBitmap against the box; this matches the picture only because
                // crop mode stretches the preview over all of drawBmp.
                this.stretchX = (float)oBitmap.Width / (float)PB_videoShow.Size.Width;
                this.stretchY = (float)oBitmap.Height / (float)PB_videoShow.Size.Height;


                // The first crop paint puts the corners at the origin, and selecting the left
                // position raises the position handler, which fills the origin boxes and refreshes
                // the preview.
                if (once)
                {
                    cursorX1 = 0;
                    cursorY1 = 0;
                    cursorX2 = (int)(Convert.ToInt16(TB_RectW.Text) / this.stretchX) - 5;
                    cursorY2 = (int)(Convert.ToInt16(TB_RectH.Text) / this.stretchY) - 5;
                    once = false;
                    CB_CropRectPosition.SelectedIndex = 0;
                }
                else
                {
                    // The bottom-right corner sits 5 pixels inside, e.g. 82 + 329 - 5 = 406, which
                    // centres the resize handle used by MouseOverRectangleCheck.
                    cursorX1 = (int)(Convert.ToInt16(TB_rectPX.Text) / this.stretchX);
                    cursorY1 = (int)(Convert.ToInt16(TB_rectPY.Text) / this.stretchY);
                    cursorX2 = (int)(Convert.ToInt16(TB_rectPX.Text) / this.stretchX) + (int)(Convert.ToInt16(TB_RectW.Text) / this.stretchX) - 5;
                    cursorY2 = (int)(Convert.ToInt16(TB_rectPY.Text) / this.stretchY) + (int)(Convert.ToInt16(TB_RectH.Text) / this.stretchY) - 5;
                }
                var pen = new Pen(Color.White, 2);
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                // During a drag the preview adds the pending delta, to the origin when moving and
                // to the size when resizing.
                if (mouseDown && MouseOverRectangle == 1)
                    e.Graphics.DrawRectangle(pen, new Rectangle(
                        (int)((Convert.ToInt16(TB_rectPX.Text) + mouseMovedX) / this.stretchX),
                        (int)((Convert.ToInt16(TB_rectPY.Text) + mouseMovedY) / this.stretchY),
                        (int)(Convert.ToInt16(TB_RectW.Text) / this.stretchX),
                        (int)(Convert.ToInt16(TB_RectH.Text) / this.stretchY)
                        ));
                else if (mouseDown && MouseOverRectangle == 2)
                    e.Graphics.DrawRectangle(pen, new Rectangle(
                        (int)(Convert.ToInt16(TB_rectPX.Text) / this.stretchX),
                        (int)(Convert.ToInt16(TB_rectPY.Text) / this.stretchY),
                        (int)((Convert.ToInt16(TB_RectW.Text) + mouseMovedX) / this.stretchX),
                        (int)((Convert.ToInt16(TB_RectH.Text) + mouseMovedY) / this.stretchY)
                        ));
                else
                    e.Graphics.DrawRectangle(pen, new Rectangle(
                        (int)(Convert.ToInt16(TB_rectPX.Text) / this.stretchX),
                        (int)(Convert.ToInt16(TB_rectPY.Text) / this.stretchY),
                        (int)(Convert.ToInt16(TB_RectW.Text) / this.stretchX),
                        (int)(Convert.ToInt16(TB_RectH.Text) / this.stretchY)
                        ));
                pen.Dispose();
            }
        }

        /// <summary>
        /// Sets MouseOverRectangle for a picture-box point; the handle is tested first, so a point
        /// near the corner resizes even though it is also inside the rectangle.
        /// </summary>
        private void MouseOverRectangleCheck(int x, int y)
        {
            int Rectradius = 5;

            // A 10x10 square centred on the bottom-right corner.
            Rectangle handleRect = new Rectangle(cursorX2 - Rectradius,
                cursorY2 - Rectradius, 2 * Rectradius, 2 * Rectradius);

            Rectangle cropRect = new Rectangle(cursorX1, cursorY1,
                                Math.Abs(cursorX2 - cursorX1), Math.Abs(cursorY2 - cursorY1));

            // The rectangle uses the absolute width and height, so it stays valid even if the
            // corners cross.
            if (handleRect.Contains(x, y))
            {
                MouseOverRectangle = 2;
            }
            else if (cropRect.Contains(x, y))
            {
                MouseOverRectangle = 1;
            }
            else
            {
                MouseOverRectangle = 0;
            }
        }

        /// <summary>
        /// In crop mode, moving during double-click detection starts a drag if the button is still
        /// down; while dragging it computes a clamped delta, otherwise it sets the cursor from a
        /// hit-test.
        /// </summary>
        private void videoShow_MouseMove(object sender, MouseEventArgs e)
        {
            if (cropFlag)
            {
                // Moving cancels double-click detection, so a press followed by motion counts as a
                // drag.
                if (doubleClickTimer.Enabled)
                {
                    doubleClickTimer.Stop();
                    if (!mouseUp)
                    {
                        mouseDown = true;
                    }
                    isFirstClick = true;
                    isDoubleClick = false;
                    milliseconds = 0;
                }
                if (mouseDown)
                {
                    if (MouseOverRectangle == 1)
                    {
                        // Move: the delta is clamped so the origin stays at 0 or above and the
                        // rectangle stays inside oBitmap. E.g. 1920 wide, X 320, width 1280, a 100
                        // pixel drag right becomes 388 source pixels, capped to 1920 - 1280 - 320
                        // = 320.
                        if ((int)((e.X - mouseDownX) * this.stretchX) + Convert.ToInt16(TB_rectPX.Text) > 0)
                        {
                            mouseMovedX = (int)((e.X - mouseDownX) * this.stretchX);
                        }
                        else
                        {
                            mouseMovedX = - (Convert.ToInt16(TB_rectPX.Text));
                        }
                        if (mouseMovedX + Convert.ToInt16(TB_rectPX.Text) + Convert.ToInt16(TB_RectW.Text) > oBitmap.Width)
                        {
                            mouseMovedX = oBitmap.Width - Convert.ToInt16(TB_RectW.Text) - Convert.ToInt16(TB_rectPX.Text);
                        }

                        if ((int)((e.Y - mouseDownY) * this.stretchY) + Convert.ToInt16(TB_rectPY.Text) > 0)
                        {
                            mouseMovedY = (int)((e.Y - mouseDownY) * this.stretchY);
                        }
                        else
                        {
                            mouseMovedY =  - (Convert.ToInt16(TB_rectPY.Text));
                        }
                        if (mouseMovedY + Convert.ToInt16(TB_rectPY.Text) + Convert.ToInt16(TB_RectH.Text) > oBitmap.Height)
                        {
                            mouseMovedY = oBitmap.Height - Convert.ToInt16(TB_RectH.Text) - Convert.ToInt16(TB_rectPY.Text);
                        }
                    }
                    else if (MouseOverRectangle == 2)
                    {
                        // Resize: the width delta is capped by 1280 and by the frame's right edge,
                        // and the 176 minimum is applied last, so it wins over the others.
                        if ((int)((e.X - mouseDownX) * this.stretchX) + Convert.ToInt16(TB_RectW.Text) > 0)
                        {
                            mouseMovedX = (int)((e.X - mouseDownX) * this.stretchX);
                        }
                        else
                        {
                            mouseMovedX = -(Convert.ToInt16(TB_RectW.Text));
                        }
                        if (mouseMovedX + Convert.ToInt16(TB_RectW.Text) > 1280)
                        {
                            mouseMovedX = 1280 - Convert.ToInt16(TB_RectW.Text);
                        }
                        if (mouseMovedX + Convert.ToInt16(TB_RectW.Text) + Convert.ToInt16(TB_rectPX.Text) > oBitmap.Width)
                        {
                            mouseMovedX = oBitmap.Width - Convert.ToInt16(TB_RectW.Text) - Convert.ToInt16(TB_rectPX.Text);
                        }
                        // The height below is limited the same way, by 480, the frame bottom and a
                        // 128 minimum.
                        if (mouseMovedX + Convert.ToInt16(TB_RectW.Text) < 176)
                        {
                            mouseMovedX = 176 - Convert.ToInt16(TB_RectW.Text);
                        }

                        if ((int)((e.Y - mouseDownY) * this.stretchY) + Convert.ToInt16(TB_RectH.Text) > 0)
                        {
                            mouseMovedY = (int)((e.Y - mouseDownY) * this.stretchY);
                        }
                        else
                        {
                            mouseMovedY = -(Convert.ToInt16(TB_RectH.Text));
                        }
                        if (mouseMovedY + Convert.ToInt16(TB_RectH.Text) > 480)
                        {
                            mouseMovedY = 480 - Convert.ToInt16(TB_RectH.Text);
                        }
                        if (mouseMovedY + Convert.ToInt16(TB_RectH.Text) + Convert.ToInt16(TB_rectPY.Text) > oBitmap.Height)
                        {
                            mouseMovedY = oBitmap.Height - Convert.ToInt16(TB_RectH.Text) - Convert.ToInt16(TB_rectPY.Text);
                        }
                        if (mouseMovedY + Convert.ToInt16(TB_RectH.Text) < 128)
                        {
                            mouseMovedY = 128 - Convert.ToInt16(TB_RectH.Text);
                        }
                    }
                }
                else
                {
                    // Without a drag, only the cursor shape changes to show move or resize.
                    MouseOverRectangleCheck(e.X, e.Y);
                    switch (MouseOverRectangle)
                    {
                        case 1:
                            Cursor.Current = Cursors.Hand;
                            break;

                        case 2:
                            Cursor.Current = Cursors.SizeNESW;
                            break;

                        default:
                            Cursor.Current = Cursors.Default;
                            break;
                    }
                }
                // Repaints the picture box so drawRect shows the rectangle with the new delta.
                PB_videoShow.Invalidate();
            }
            else
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Copies the scaled frame into drawBmp, centred horizontally, aligned to the top, with
        /// black elsewhere, and shows it.
        /// </summary>
        private void refreshPic()
        {
            showX = 0;
            showY = 0;
            BitmapData lockBitmap = drawBmp.LockBits(new Rectangle(0, 0,
                drawBmp.Width, drawBmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            int displayWidth;
            int displayHeight;
            int skipBlackside;

            // Clears the whole buffer so areas not covered by the current frame are black.
            for (int i = 0; i < frameBuffer.Length; i++) frameBuffer[i] = 0;

            if (WBitmap < 1280)
            {
                displayWidth = WBitmap;
            }
            else
            {
                displayWidth = 1280;
            }
            if (HBitmap < 480)
            {
                displayHeight = HBitmap;
            }
            else
            {
                displayHeight = 480;
            }

            // E.g. a preview 853 wide gives (1280 - 853) / 2 = 213 black pixels on the left.
            if (displayWidth == 1280)
                skipBlackside = 0;
            else
                skipBlackside = (1280 - WBitmap) / 2;

            
            for (int height = 0; height < displayHeight; height++)
            {
                // The source row uses the padded cloneImage stride and the target row is 1280*3 =
                // 3840 bytes. E.g. width 853: row h is read at 2560*h and written at 639 + 3840*h,
                // 2559 bytes each.
                Buffer.BlockCopy(cloneImage, ((WBitmap * 3) + skipstride) * (height + showY) + (3 * showX), frameBuffer, (skipBlackside * 3) + 1280 * 3 * height, displayWidth * 3);
            }
            // 3840 bytes is a multiple of 4, so drawBmp rows have no padding and the flat buffer
            // maps onto it directly.
            System.Runtime.InteropServices.Marshal.Copy(frameBuffer, 0, lockBitmap.Scan0, frameBuffer.Length);

            // Unlock the bits
            drawBmp.UnlockBits(lockBitmap);

            PB_videoShow.Image = drawBmp;
        }

        /// <summary>
        /// Lets only digits and control keys into a crop box, and clears a lone "0" first, so
        /// typing 5 yields "5" rather than "05".
        /// </summary>
        private void area_filter(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
            else
            {
                TextBox textBox = (TextBox)sender;

                //進入0的判斷
                if (textBox.Text == "0")
                {
                    // Control keys such as backspace also clear the "0"; result_check puts it back
                    // on key up if the box is left empty.
                    textBox.Text = "";
                }
            }
        }

        /// <summary>
        /// On key up, puts an empty box back to 0, caps the width and height boxes and mirrors them
        /// into the output labels, then repaints the rectangle.
        /// </summary>
        private void result_check(object sender, KeyEventArgs e)
        {
            TextBox textBox = (TextBox)sender;

            //當為空時補0
            if (textBox.TextLength == 0)
            {
                textBox.Text = "0";
            }

            // TabIndex 12 is TB_RectW and 14 is TB_RectH; the width is capped by the source width,
            // then 1280, e.g. 2000 on a 1920 source becomes 1920 and then 1280. The origin boxes
            // are not capped here.
            if (textBox.TabIndex == 12)
            {
                int c = Convert.ToInt32(textBox.Text);
                if (c > this.videoWidth)
                {
                    textBox.Text = this.videoWidth.ToString();
                }
                if (Convert.ToInt32(textBox.Text) > 1280)
                    textBox.Text = "1280";
                LB_videoOutputW.Text = textBox.Text;
            }

            if (textBox.TabIndex == 14)
            {
                int c = Convert.ToInt32(textBox.Text);
                if (c > this.videoHeight)
                {
                    textBox.Text = this.videoHeight.ToString();
                }
                if (Convert.ToInt32(textBox.Text) > 480)
                    textBox.Text = "480";
                LB_videoOutputH.Text = textBox.Text;
            }

            PB_videoShow.Invalidate();
        }

        /// <summary>
        /// Converts to mp4 with ffmpeg filters chosen by mode, reporting through the engine events;
        /// the crop values are in source pixels.
        /// </summary>
        public async Task StartConverting(string inputfilePath, string outputfilePath, int videoConverType, int cropWidth, int cropHeight, int rectX, int rectY)
        {
            Console.WriteLine("Converting Start");

            // The controls are restored here, the crop group only in crop mode, since no engine
            // event will follow.
            if (!File.Exists(inputfilePath))
            {
                GB_cropArea.Enabled = cropFlag;
                BTN_conv.Enabled = true;
                CB_convertType.Enabled = true;
                PB_videoShow.Enabled = true;
                return;
            }
            // Replaces the initial bar text with the conversion text at 0 percent.
            performStep(0);

            var inputFile = new InputFile(inputfilePath);
            var outFile = new OutputFile(outputfilePath);

            var ffmpegPath = Application.StartupPath + "\\ffmpeg.exe";
            // A new engine per conversion, so the handlers below are attached once to it.
            var ffmpeg = new Engine(ffmpegPath);
            var conversionOptions = new ConversionOptions
            {
                VideoCodecProfile = VideoCodecProfile.Default,
                VideoFormat = VideoFormat.mp4,
                VideoSize = VideoSize.Default,
            };

            if(videoConverType == 0)
            {
                // Mode 0 shrinks the video to fit 1280x480, keeping the aspect ratio with even sides
                // as the encoder needs, and does not enlarge small videos. The commas are escaped
                // for the ffmpeg filter parser.
                conversionOptions.ExtraArguments = " -vf scale=\"min(1280\\, iw):min(480\\, ih):force_original_aspect_ratio=decrease:force_divisible_by=2\" -sws_flags lanczos";
            }
            else if(videoConverType == 1)
            {
                // Exactly 1280x480, stretched regardless of aspect ratio.
                conversionOptions.ExtraArguments = " -vf scale=1280:480 -sws_flags lanczos";
            }
            else if (videoConverType == 2)
            {
                // -2 lets ffmpeg derive the other side from the aspect ratio, rounded to an even
                // size as the encoder needs. Unlike the preview, nothing caps the derived height
                // at 480 here.
                conversionOptions.ExtraArguments = " -vf scale=1280:-2 -sws_flags lanczos";
            }
            else if (videoConverType == 3)
            {
                // Height 480 with an even width derived from the aspect ratio; nothing caps that
                // width at 1280.
                conversionOptions.ExtraArguments = " -vf scale=-2:480 -sws_flags lanczos";
            }
            else
            {
                // crop=w:h:x:y cuts the rectangle without scaling, so the output has the crop's
                // size, e.g. 1280:480:320:300.
                conversionOptions.ExtraArguments = " -filter:v \"crop="
                    + cropWidth
                    + ":" + cropHeight
                    + ":" + rectX
                    + ":" + rectY
                    + "\" -sws_flags lanczos";
            }

            // These handlers drive the progress bar and finish the dialog; the progress,
            // completion and error handlers marshal to the UI thread with Invoke.
            ffmpeg.Progress += new EventHandler<ConversionProgressEventArgs>(OnProgress);
            ffmpeg.Data += new EventHandler<ConversionDataEventArgs>(OnData);
            ffmpeg.Error += new EventHandler<ConversionErrorEventArgs>(OnError);
            ffmpeg.Complete += new EventHandler<ConversionCompleteEventArgs>(OnComplete);


            Console.WriteLine(inputFile.FileInfo.Name);
            await ffmpeg.ConvertAsync(inputFile, outFile, conversionOptions);
            ffmpeg = null;
        }

        #region Engine Event Handling
        private void OnProgress(object sender, ConversionProgressEventArgs e)
        {
            returnTotalDuration=(e.TotalDuration.TotalSeconds.ToString().Split('.'))[0];
            // Elapsed over total duration as a whole percent, e.g. 30 s of 120 s gives 25.
            var percentage = (int)(e.ProcessedDuration.TotalSeconds / e.TotalDuration.TotalSeconds*100);
            Invoke(new MethodInvoker(() => performStep(percentage)));
        }
        
        private void OnData(object sender, ConversionDataEventArgs e)
        {
            var i = (InputFile)e.Input;
            var o = (OutputFile)e.Output;
        }

        /// <summary>
        /// Extracts and shows the frame at the scrolled second once scrolling ends, which avoids
        /// one ffmpeg run per scroll step.
        /// </summary>
        private void videoIndexChange(object sender, ScrollEventArgs e)
        {
            // Scroll values are whole seconds, so the TimeSpan passed to -ss is hh:mm:ss.
            if (e.Type == ScrollEventType.EndScroll)
            {
                var ffmpegPath = Application.StartupPath + "\\ffmpeg.exe";

                TimeSpan videoTime = new TimeSpan(0, 0, e.NewValue);
                LB_videoTimespan.Text = videoTime.ToString();


                // Same extraction as at load; if ffmpeg.exe is missing, no message is shown and
                // the old frame stays.
                System.Random rnd = new Random();
                var thumbnail = Path.Combine(Path.GetTempPath(), "vfdtool" + rnd.Next().ToString() + ".jpg");

                Process process = new Process();
                if (File.Exists(ffmpegPath))
                {
                    process.StartInfo.WorkingDirectory = Path.GetDirectoryName(Application.StartupPath);
                    process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    process.StartInfo.FileName = ffmpegPath;
                    process.StartInfo.Arguments = "-ss " + videoTime + " -i \"" + this.inputfilePath + "\" -f image2 -vframes 1 \"" + thumbnail + "\" ";
                    process.StartInfo.UseShellExecute = false;
                    process.StartInfo.CreateNoWindow = true;
                    process.StartInfo.ErrorDialog = true;

                    //創建new thread設定FileName路徑並執行 
                    process.Start();

                    //等時間
                    process.WaitForExit(3000);

                    process.Close();

                }

                if (File.Exists(thumbnail))
                {
                    using (Bitmap objBitmap = new Bitmap(thumbnail))
                    {
                        if (objBitmap != null)
                        {
                            // The previous frame is disposed before the new copy replaces it.
                            if (this.oBitmap != null) this.oBitmap.Dispose();
                            this.oBitmap = new Bitmap(objBitmap);
                            objBitmap.Dispose();
                            if (File.Exists(thumbnail)) File.Delete(thumbnail);
                        }
                    }
                }
                // Rebuilds the preview for the current mode; convertType_select does not use its
                // arguments.
                convertType_select(null, null);
            }
        }


        /// <summary>
        /// When ffmpeg finishes, the dialog closes with OK and the output name and length, or with
        /// Abort after deleting an output larger than the limit.
        /// </summary>
        private void OnComplete(object sender, ConversionCompleteEventArgs e)
        {
            var input = ((InputFile)e.Input).FileInfo.Name;
            var outFile = ((OutputFile)e.Output);
            Console.WriteLine("Conversion complete! Input: {0}\tOutput: {1}",input,outFile.FileInfo.Name);

            Invoke(new MethodInvoker(() => //try and get UI thread
            {
                this.Enabled = true;

                // 134217728 bytes is 128 * 1024 * 1024, i.e. 128 MB.
                if (outFile.FileInfo.Length > 134217728L)
                {
                    if (File.Exists(outFile.FileInfo.FullName)) File.Delete(outFile.FileInfo.FullName);
                    System.Windows.Forms.MessageBox.Show("輸出檔案大於128MB");
                    this.DialogResult = System.Windows.Forms.DialogResult.Abort;
                    this.Close();
                }
                else
                {
                    this.returnOutputName = outFile.FileInfo.Name;
                    this.returnOutputLength = outFile.FileInfo.Length.ToString();
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
            }));
        }

        /// <summary>
        /// Logs the failure, deletes any partial output, shows the message and re-enables the
        /// controls.
        /// </summary>
        private void OnError(object sender, ConversionErrorEventArgs e)
        {
            var input = ((InputFile)e.Input).FileInfo.Name;
            var outFile = ((OutputFile)e.Output);
            Console.WriteLine(
                "Error!\nInput: {0}\tOutput: {1}\tExitCode: {2}\tException: {3}",
                input,
                outFile.FileInfo.Name,
                e.Exception.ExitCode,
                e.Exception.InnerException
            );
            // The partial file is removed before the message so a failed conversion leaves no
            // output behind.
            if (File.Exists(outFile.FileInfo.FullName)) File.Delete(outFile.FileInfo.FullName);
            System.Windows.Forms.MessageBox.Show("轉換異常!"+ e.Exception.Message);
            // The crop group is re-enabled here whatever the mode, unlike the missing-input path
            // in StartConverting.
            Invoke(new MethodInvoker(() => //try and get UI thread
            {
                this.Enabled = true;

                GB_cropArea.Enabled = true;
                BTN_conv.Enabled = true;
                CB_convertType.Enabled = true;
                PB_videoShow.Enabled = true;
            }));
        }

        #endregion
    }
}
