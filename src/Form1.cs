/*
 * Sets up and drives a Windows Forms window for configuring display devices over a serial port or
 * Ethernet. The constructor fills model and port lists, builds the message-box arrays and resets
 * to defaults. Dropped files are routed by extension. A .xml file is loaded as settings. A .txt
 * file becomes a list of batch commands that ButtonClick replays by calling the same click
 * handlers the buttons use, stopping when bError is set. AllEnabled locks the controls around long
 * operations, RDmodeset shows or hides extra controls according to _RDmode, and SelectCom picks a
 * COM entry from the parallel port arrays.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Reflection.Emit;
using System.Linq;
using System.Diagnostics;
using System.IO.Ports;
using System.IO;
using System.Media;
using System.Data;
using System.CodeDom;

namespace VFD_Setup
{
    public partial class Form1 : Form
    {
        int CodePage = 437;
        int paste = 0;
        int move = 0;

        bool bDownload = false;
        bool bAdvMode = false;
        bool bBluetooth = false;
        int iMsgL = 2;
        bool first = true;
        bool blink;
        bool ReverseDisplay = true;
        bool bError = false;
        bool badvError = false;
        string sComPort = string.Empty;
        string otherSet = string.Empty;
        string reMsg1 = string.Empty;
        string reMsg2 = string.Empty;
        string sStatus = string.Empty;
        string Settingfile = string.Empty;

        int[] iBaudRateList = null;
        int[] iScreenModeList = null;
        int[] iUpsideDown = new int[1];
        int[] iInterCharList = null;
        int[] iCodePageList = null;
        int[] iCommandModeList = null;
        int[] AdvancedSupportFlags = new int[8];
        int[] bAdvSet00 = new int[8];

        string[] DevicesModel = { "ADM2x12S-U1", "ADM2x12S-U2", "ADM2x16S-U1", "ADM2x16S-U2", "ADM2x20S-U1", "ADM2x20S-U2",
                                  "ADM2x24S-U1", "ADM2x24S-U2", "ADM2x12SLP-U1", "ADM2x12SLP-U2", "ADM2x16SLP-U1", "ADM2x16SLP-U2",
                                  "ADM2x20SLP-U1", "ADM2x20SLP-U2", "ADM2x24SLP-U1", "ADM2x24SLP-U2",
                                  "LED-16D", "LED-32DMK", "LED-32DM", "LED-32DK", "LED-32D", "LM780CP", "LM760CP", "LM750CP", "LM741CP",
                                  "LM740CPN", "LM740CP", "LM736", "LM730CP", "LM720CP", "LM710CP", "LM7101CP", "LG7101CP", "LCM700", "LMxx700",
                                  "Mx-Pro", "LS2", "FontModel2", "LM-761", "LD-300", "LD-591T", "LD-591", "M108",
                                  "KH101T", "KH102T_AB", "KH102T", "KH104T_AB", "KH104T", "KH194T_AB", "KH332I", "KH336I", "KH376I", "KH400H",
                                  "LD-310", "LD-380", "LD-580", "LD230", "LD342", "LD384", "7SEG/8", "P125_LCD", "TD-820",
                                  "VFD40BD", "VFD40B", "VFD41RD", "VFD41R", "數量可變" };

        //客戶專屬baudrate
        string[] sADBaudList = new string[] { };
        string[] sADBaudList_L = new string[] { "115200", "57600", "19200", "9600", "4800", "2400", "1200", "300" };
        string[] sADBaudList_N = new string[] { "115200", "57600", "19200" };

        string[] sBaudRateList = null;
        string[] sScreenModeList = null;
        string[] sCommandModeList = null;
        string[] sStandbyMode = null;
        string[] sUpsideDown = new string[] { "Normal", "Upside down" };

        int Current_CodePage_Set = 0;
        int Firmware_type_Number = 0;
        int _Firmware_type = 0;
        bool _RDmode = false;

        int[] _sInterCharList = null;
        int[] _sCodePageList = null;
        string[] CommandLines = null;

        string[] rePortName = null;
        string[] reCOMport = null;
        string[] rePortPV = null;
        string[] rePortSN = null;

        int[] LM930_CodePage_List = null;

        /// <summary>
        /// GreyBitmap is called from a field initializer, which C# allows only for a static method,
        /// so it cannot depend on instance state.
        /// </summary>
        Bitmap SourceBitmap = GreyBitmap(320, 32);
        Bitmap oBitmap;
        byte[] BWcode = new byte[1280];
        byte[] BWShow = new byte[10240];
        int WBitmap;
        int HBitmap;
        bool[] SlotOccupied = new bool[128];

        int iRDmode1 = 0;
        int iRDmode2 = 0;

        long TD820DownloadTotalSize = 0;

        CustomProgressBar myprogressbar = new CustomProgressBar();

        bool lockbgwork = true;

        DataTable devicedt = new DataTable("DeviceKind");

        /// <summary>
        /// The path is built once, when the form is created, under the folder of the running
        /// executable.
        /// </summary>
        string playlistFile = Application.StartupPath + "\\bin\\playlist.json";
        #region 成員
        int SB_HORZ = 0;
        int SB_VERT = 1;
        #endregion
        #region 函數
        /// <summary>
        /// InitializeComponent has to run first, because everything after it uses controls created
        /// by the designer code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Form1(string value = "")
        {
            InitializeComponent();
            #region 共用變數宣告-所有
            iBaudRateList = new int[] { 0, 1, 2 };
            iScreenModeList = new int[] { 0 };
            iInterCharList = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17 };
            iCodePageList = new int[] { 0, 1, 2, 3, 4, 5, 16, 17, 18, 19, 47, 49, 51, 52 };
            iCommandModeList = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
            #endregion
            #region LM730型號 自動塞入制式型號
            // Five identical combo boxes are placed in GB_LM730 at x = 15 + i * 100 (15, 115 …
            // 415) and y = 30. Each one starts on item i, so by default they show the first five
            // entries of the list.
            for (int i = 0; i < 5; i++)
            {
                System.Windows.Forms.ComboBox iComboBox = new System.Windows.Forms.ComboBox();
                iComboBox.BackColor = System.Drawing.Color.White;
                iComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                iComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                iComboBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                iComboBox.ForeColor = System.Drawing.Color.FromArgb(51, 102, 153);
                iComboBox.FormattingEnabled = true;
                iComboBox.Items.AddRange(new object[] {
                    "LM100",
                    "LM200_1",
                    "LM200_2",
                    "LM300_1",
                    "LM300_2",
                    "LM400_1",
                    "LM400_2",
                    "LM500_1",
                    "LM500_2",
                    "LM600_1",
                    "LM600_2",
                    "LM760",
                    "LM栒華_1",
                    "LM栒華_2",
                    "LM圣丰田1_1",
                    "LM圣丰田1_2",
                    "LM圣丰田2_1",
                    "LM圣丰田2_2",
                    "LM希世比_1",
                    "LM希世比_2",
                    "LM瑞昱_1",
                    "LM瑞昱_2",
                    "LM萬恒_1",
                    "LM萬恒_2",
                    "ValvaRix",
                    "TD820(P571)",
                    "TD820(P572)",
                    "TD820(P573)",
                    "TD820(P574)",
                    "TD820(P575)"
            });
                iComboBox.Location = new System.Drawing.Point(15 + i * 100, 30);
                iComboBox.Margin = new System.Windows.Forms.Padding(6);
                iComboBox.Name = "LM_CB" + i.ToString();
                iComboBox.Size = new System.Drawing.Size(85, 23);
                // Tag keeps each box's position, so a shared handler can tell the boxes apart
                // without parsing the name.
                iComboBox.Tag = i;
                iComboBox.SelectedIndex = i;
                GB_LM730.Controls.Add(iComboBox);
            }
            #endregion
            // The value depends only on whether the running executable's module name contains a
            // '~'. Renaming the file changes which mode the form starts in.
            RDmode = Process.GetCurrentProcess().MainModule.ModuleName.Contains("~");

            // MsgL1 groups 20 text boxes and MsgL2 groups 40, so other code can index message
            // characters by position instead of by control name.
            MsgL1 = new TextBox[] {
                MsgL1_01 ,  MsgL1_02 ,  MsgL1_03 ,  MsgL1_04 ,  MsgL1_05 ,  MsgL1_06 ,  MsgL1_07 ,  MsgL1_08 ,  MsgL1_09 ,  MsgL1_10,
                MsgL1_11 ,  MsgL1_12 ,  MsgL1_13 ,  MsgL1_14 ,  MsgL1_15 ,  MsgL1_16 ,  MsgL1_17 ,  MsgL1_18 ,  MsgL1_19 ,  MsgL1_20
            };

            MsgL2 = new TextBox[] {
                MsgL2_01 , MsgL2_02 , MsgL2_03 , MsgL2_04 , MsgL2_05 , MsgL2_06 , MsgL2_07 , MsgL2_08 , MsgL2_09 , MsgL2_10 ,
                MsgL2_11 , MsgL2_12 , MsgL2_13 , MsgL2_14 , MsgL2_15 , MsgL2_16 , MsgL2_17 , MsgL2_18 , MsgL2_19 , MsgL2_20,
                MsgL2_21 , MsgL2_22 , MsgL2_23 , MsgL2_24 , MsgL2_25 , MsgL2_26 , MsgL2_27 , MsgL2_28 , MsgL2_29 , MsgL2_30 ,
                MsgL2_31 , MsgL2_32 , MsgL2_33 , MsgL2_34 , MsgL2_35 , MsgL2_36 , MsgL2_37 , MsgL2_38 , MsgL2_39 , MsgL2_40
            };

            Model_CB.Items.AddRange(DevicesModel);

            // The chained assignment sets five combo boxes to index 0. Each one needs at least one
            // item, otherwise setting the index throws ArgumentOutOfRangeException.
            Model_CB.SelectedIndex = Baudselect_CB.SelectedIndex = CB_fix.SelectedIndex = CB_ImageSetting01.SelectedIndex = CB_IScroll01.SelectedIndex = 0;

            textBox05.Text = Model_CB.SelectedItem.ToString();
            // The drop-down handler is called directly, with null arguments, so the port list is
            // filled before the user ever opens it.
            COMselect_CB_DropDown(null, null);
            SetDef(0);
            this.AllowDrop = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Form1_Load(object sender, EventArgs e)
        {
            // ColorSet is a comma-separated string, and each part is converted to an int (for
            // example "255,0,128" gives {255, 0, 128}). An empty setting or any non-numeric part
            // makes Convert.ToInt32 throw FormatException during load.
            customFTColorarry = Properties.Settings.Default.ColorSet.Split(',').Select(n => Convert.ToInt32(n)).ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Form1Close(object sender, EventArgs e)
        {
            Close();
            // Environment.Exit ends the whole process even if Close was cancelled or other threads
            // are still running.
            Environment.Exit(Environment.ExitCode);
        }
        #endregion
        #region 拖拉指令
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Form1_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops get an effect. For any other data the effect stays None, so DragDrop
            // is not raised.
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false)) e.Effect = DragDropEffects.All;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Form1_DragDrop(object sender, DragEventArgs e)
        {
            // Several files can be dropped together and are handled in order. The extension checks
            // are case-sensitive, so a name ending in ".XML" matches nothing and is ignored.
            String[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            for (int i = 0; i < files.Length; i++)
            {
                string name = files[i];
                if (name.EndsWith(".bio") || name.EndsWith(".oxi"))//ISP檔或離線檔設定
                {
                    // Bt_Basic_Click is run with Bt_ISP as the sender, the same way the batch 'I'
                    // command does, before the file path is placed in textBox9.
                    Bt_Basic_Click(Bt_ISP, null);
                    textBox9.Text = name; continue;
                }
                if (name.EndsWith(".xml"))
                {
                    // The controls are disabled while the file is read and parsed, and they are
                    // enabled again whether test2set accepts the content or not.
                    AllEnabled(false);
                    bDownload = false;
                    // The path is stored even when reading or parsing fails, so Settingfile may
                    // point to a rejected file.
                    try
                    {
                        string csv = File.ReadAllText(name);
                        if (!test2set(csv, "")) MessageBox.Show("所選擇的檔案格式不符或有內容錯誤，重新選擇檔案");
                    }
                    catch { MessageBox.Show("所選擇的檔案格式不符或有內容錯誤，重新選擇檔案"); }
                    Settingfile = name;
                    AllEnabled(true); continue;
                }
                if (name.EndsWith(".txt"))
                {
                    // Both buttons are named "myButton", which is how ButtonClick and ButtonClick2
                    // find them later. Every dropped .txt file adds another pair.
                    Button bt = new Button() { BackColor = Color.White, Name = "myButton", Text = "Click Me", Size = new Size(300, 300), Location = new System.Drawing.Point(100, 100) };
                    bt.Click += HandleButtonClick;
                    Controls.Add(bt);
                    bt.BringToFront();
                    Button bt2 = new Button() { BackColor = Color.White, Name = "myButton", Text = "Action", Size = new Size(100, 100), Location = new System.Drawing.Point(400, 200) };
                    bt2.Click += HandleButtonClick2;
                    Controls.Add(bt2);
                    bt2.BringToFront();
                    string cmd = File.ReadAllText(name);
                    string[] line = new string[] { Environment.NewLine };
                    // Lines are split only on Environment.NewLine and blank lines are dropped. If
                    // several .txt files are dropped, the last one replaces CommandLines.
                    CommandLines = cmd.Split(line, StringSplitOptions.RemoveEmptyEntries);
                    continue;
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ButtonClick2()
        {
            // Controls.Find searches every nested child, so all buttons named "myButton" are
            // collected wherever they sit. Each one is then disposed.
            Control[] controlsToRemove = Controls.Find("myButton", true);
            for (int i = 0; i < controlsToRemove.Length; i++)
            {
                panel3.Controls.Remove(controlsToRemove[i]);
                controlsToRemove[i].Dispose();
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ButtonClick()
        {
            // If several "Click Me" buttons exist, each one is disabled, but only the index of the
            // last one is remembered for re-enabling.
            Control[] batchButtons = Controls.Find("myButton", true);
            int clickMeIndex = 0;
            for (int i = 0; i < batchButtons.Length; i++)
            {
                if (batchButtons[i].Text == "Click Me")
                {
                    batchButtons[i].Enabled = false;
                    clickMeIndex = i;
                }
            }
            try
            {
                // CommandLines is null until a .txt file has been dropped, and the resulting
                // exception is shown by the catch below.
                bError = false;
                for (int i = 0; i < CommandLines.Length; i++)
                {
                    // bError is checked before each command, so an error raised by the previous
                    // step stops the batch; each batch starts clear.
                    if (bError) break;
                    // Each line is routed by its first character, and 'B' lines by their third
                    // character, so a line shorter than three characters throws and ends the whole
                    // batch through the catch below.
                    switch (CommandLines[i][0])
                    {
                        case 'B':
                            // For example, "B_G" runs Get_Bt_Click and "B_S" runs Set_Bt_Click.
                            // 'D', 'E' and 'H' are accepted but do nothing, and any other third
                            // character is ignored the same way.
                            switch (CommandLines[i][2])
                            {
                                case 'G':
                                    Get_Bt_Click(null, null);
                                    break;
                                case 'I':
                                    // The same Bt_Basic_Click call with Bt_ISP as the sender, as
                                    // in the drop handler, comes before the ISP download.
                                    Bt_Basic_Click(Bt_ISP, null);
                                    DownISP_Bt_Click(null, null);
                                    break;
                                case 'C':
                                    DownCW_Bt_Click(null, null);
                                    break;
                                case 'F':
                                    DownFont_Bt_Click(null, null);
                                    break;
                                case 'S':
                                    Set_Bt_Click(null, null);
                                    break;
                                case 'L':
                                    // The batch calls Load_Bt_Click with a null sender, while the
                                    // Ctrl+L shortcut passes Load_Bt. Any logic in the handler
                                    // that depends on the sender therefore behaves differently
                                    // between the two.
                                    Load_Bt_Click(null, null);
                                    break;
                                case 'D':
                                    break;
                                case 'E':
                                    break;
                                case 'H':
                                    break;
                            }
                            break;
                        case 'P':
                            // The whole line, leading 'P' included, is given to
                            // SetupHelpers.ToInt, and the result is the pause in milliseconds. The
                            // pause blocks the UI thread. Lines starting with any other character
                            // are skipped.
                            Thread.Sleep(SetupHelpers.ToInt(CommandLines[i]));
                            break;
                    }
                }
                System.GC.Collect();
                MessageBox.Show("Completed!");
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
            finally {
                // The "Click Me" button is enabled again even when the batch fails; if none was
                // found, clickMeIndex stays 0 and the inner catch absorbs an empty array.
                try {
                    batchButtons[clickMeIndex].Enabled = true;
                }
                catch { }
            }
        }
        #endregion
        #region 視窗拖拉放事件和快速鍵功能綁定
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            // The form receives keys typed into focused child controls only while KeyPreview is
            // true, and RDmodeset ties KeyPreview to _RDmode.
            if (e.Control)
            {
                if (e.KeyCode == Keys.S) Save_Bt_Click(null, null);
                else if (e.KeyCode == Keys.L) Load_Bt_Click(Load_Bt, null);
                else if (e.KeyCode == Keys.Q) Form1Close(null, null);
                else if (e.KeyCode == Keys.W) Form1Close(null, null);
            }
        }

        #endregion
        #region 控制項設定
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RDmodeset()
        {
            // Each chained line shows the listed controls when _RDmode is true and hides them
            // otherwise, so a single call brings the whole window in line with the current mode.
            CK_Auto_C_F.Visible = DownCW_CK.Visible = Acp_TB.Visible = Bt_aSet.Visible = Bt_CMD.Visible = _RDmode;

            label11.Visible = Model_CB.Visible = label14.Visible = menuStrip1.Visible = _RDmode;
            Bt_GRead.Visible = CB_fix.Visible =
            KeyPreview = _RDmode;
            panel2.Visible = _RDmode;
            panel3.Location = new System.Drawing.Point(5, 30);
            // The COM menu's port items depend on RD mode, so the next refresh builds the list anew.
            sComPort = string.Empty;

            // The baud list is always rebuilt from sADBaudList_L, whatever the mode, and index 0
            // selects "115200".
            sADBaudList = sADBaudList_L;
            Baudselect_CB.Items.Clear();
            Baudselect_CB.Items.AddRange(sADBaudList);
            Baudselect_CB.SelectedIndex = 0;

            // MsgL1 is null until the constructor builds the array, so the check keeps a call made
            // before that point from throwing.
            if (MsgL1 != null) MsgL1[0].Text = string.Empty;
            if (_RDmode && !Text.Contains("(Read Display)")) Text = Text + "~";
        }

        //固定功能開關
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AllEnabled(bool state)
        {
            // Application.DoEvents lets the new enabled state repaint before the caller starts
            // long blocking work on the UI thread.
            Save_Bt.Enabled = Load_Bt.Enabled = Get_Bt.Enabled = Set_Bt.Enabled = SetDef_Bt.Enabled = Model_CB.Enabled = Baudselect_CB.Enabled = state; Application.DoEvents();
            //連線相關控制項功能開關設定
            Bt_Basic.Enabled = Bt_Msg01.Enabled = Bt_Msg02.Enabled = Bt_ISP.Enabled = Bt_Text.Enabled = Bt_aSet.Enabled = Bt_CMD.Enabled = Bt_Graphic.Enabled = Bt_tdGraphic.Enabled = BT_avd.Enabled = state; Application.DoEvents();
            //其他控制項功能開關設定
            panel1.Enabled = state;
            // COMselect_CB is toggled only when Ethernet is unchecked, so in Ethernet mode it
            // keeps whatever state it already had.
            Ethernet_Check.Enabled = state; if (!Ethernet_Check.Checked) COMselect_CB.Enabled = state;
            // The File and Advanced menus are always re-enabled, even when state is false.
            File_TSM.Enabled = Adv_TSM.Enabled = true; Application.DoEvents();
        }

        //偵測COM可用項目
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectCom(string sAssign = "")
        {
            // rePortPV, reCOMport and rePortName are read as parallel arrays with the same index,
            // and all must be filled before this runs. With no argument, the first entry other
            // than "Default" wins. With an argument, only an exact match counts.
            int iSelect = -1;
            if (sAssign == "")
            {
                for (int i = 0; i < rePortPV.Length; i++)
                    if (rePortPV[i] != "Default") { iSelect = i; break; }
            }
            else
            {
                for (int i = 0; i < rePortPV.Length; i++)
                    if (rePortPV[i] == sAssign) { iSelect = i; break; }
            }
            // When no listed port qualifies, each port is opened at 9600 baud and the first one
            // holding DSR is chosen; if none does, the first entry is selected.
            if (iSelect == -1)
            {
                CSerial wCSerial = new CSerial();
                for (int i = 0; i < reCOMport.Length; i++)
                {
                    try
                    {
                        // Entries whose name ends with the U+0007 character are not probed. A port
                        // that fails to open is skipped through the catch, and the finally block
                        // closes the reused CSerial after every attempt, including the one that
                        // breaks out.
                        if (rePortName[i][rePortName[i].Length - 1] == '\u0007') continue;
                        wCSerial.Open(reCOMport[i], 9600);
                        if (wCSerial.DsrHolding) { iSelect = i; break; }
                    }
                    catch { continue; }
                    finally { wCSerial.Close(); }
                }
            }
            // Math.Max turns -1 into 0. For example, when every entry is "Default" and no port
            // holds DSR, the first entry is selected. An empty combo box would make this
            // assignment throw.
            COMselect_CB.SelectedIndex = Math.Max(iSelect, 0);
        }
        #endregion
    }
}
