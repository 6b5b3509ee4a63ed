using System.Drawing;
using System.Windows.Forms;

namespace VFD_Setup
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            menuStrip1 = new MenuStrip { Location = new Point(0, 0), Name = "menuStrip1", Size = new Size(1000, 24), TabIndex = 0 };
            File_TSM = new ToolStripMenuItem { Name = "File_TSM", Text = "File" };
            TSMI_Save = new ToolStripMenuItem { Name = "TSMI_Save", ShortcutKeyDisplayString = "Ctrl+S", Text = "Save" };
            TSMI_Load = new ToolStripMenuItem { Name = "TSMI_Load", ShortcutKeyDisplayString = "Ctrl+L", Text = "Load" };
            TSMI_Exit = new ToolStripMenuItem { Name = "TSMI_Exit", ShortcutKeyDisplayString = "Ctrl+Q", Text = "Exit" };
            Adv_TSM = new ToolStripMenuItem { Name = "Adv_TSM", Text = "Advanced" };
            TSMI_COM = new ToolStripMenuItem { Name = "TSMI_COM", Text = "COM" };
            TSMI_Refresh = new ToolStripMenuItem { Name = "TSMI_Refresh", Text = "Refresh" };
            TSMI_COM_TSS = new ToolStripSeparator { Name = "TSMI_COM_TSS" };
            TSMI_Pause = new ToolStripMenuItem { Name = "TSMI_Pause", Text = "Pause repeat", Visible = false };

            panel3 = new Panel { Location = new Point(5, 30), Name = "panel3", Size = new Size(990, 88), TabIndex = 1 };
            COMselect_CB = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(5, 5), Name = "COMselect_CB", Size = new Size(300, 21), TabIndex = 0 };
            Ethernet_Check = new CheckBox { Location = new Point(312, 4), Name = "Ethernet_Check", Size = new Size(75, 24), TabIndex = 1, Text = "Ethernet" };
            Baudselect_CB = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Items = { "115200", "57600", "19200", "9600" }, Location = new Point(390, 5), Name = "Baudselect_CB", Size = new Size(80, 21), TabIndex = 2 };
            label11 = new Label { Location = new Point(5, 38), Name = "label11", Size = new Size(45, 20), Text = "Model" };
            Model_CB = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(55, 35), Name = "Model_CB", Size = new Size(160, 21), TabIndex = 3 };
            label14 = new Label { Location = new Point(222, 38), Name = "label14", Size = new Size(40, 20), Text = "RD" };
            LB_FW = new Label { Location = new Point(265, 38), Name = "LB_FW", Size = new Size(205, 20) };
            groupBox3 = new GroupBox { Location = new Point(555, 0), Name = "groupBox3", Size = new Size(225, 85), TabIndex = 4, Text = "Setting" };
            Get_Bt = new Button { Location = new Point(6, 18), Name = "Get_Bt", Size = new Size(65, 25), TabIndex = 0, Text = "Get" };
            Set_Bt = new Button { Location = new Point(76, 18), Name = "Set_Bt", Size = new Size(65, 25), TabIndex = 1, Text = "Set" };
            SetDef_Bt = new Button { Location = new Point(146, 18), Name = "SetDef_Bt", Size = new Size(65, 25), TabIndex = 2, Text = "Default" };
            Save_Bt = new Button { Location = new Point(6, 50), Name = "Save_Bt", Size = new Size(65, 25), TabIndex = 3, Text = "Save" };
            Load_Bt = new Button { Location = new Point(76, 50), Name = "Load_Bt", Size = new Size(65, 25), TabIndex = 4, Text = "Load" };
            groupBox4 = new GroupBox { Location = new Point(785, 0), Name = "groupBox4", Size = new Size(270, 85), TabIndex = 5, Text = "Advanced", Visible = false };
            CK_SP01 = new CheckBox { Location = new Point(6, 18), Name = "CK_SP01", Size = new Size(62, 24), TabIndex = 0, Text = "SP1" };
            CK_SP02 = new CheckBox { Location = new Point(71, 18), Name = "CK_SP02", Size = new Size(62, 24), TabIndex = 1, Text = "SP2" };
            CK_SP03 = new CheckBox { Location = new Point(136, 18), Name = "CK_SP03", Size = new Size(62, 24), TabIndex = 2, Text = "SP3" };
            CK_SP04 = new CheckBox { Location = new Point(201, 18), Name = "CK_SP04", Size = new Size(62, 24), TabIndex = 3, Text = "SP4" };
            CK_SP05 = new CheckBox { Location = new Point(6, 50), Name = "CK_SP05", Size = new Size(62, 24), TabIndex = 4, Text = "SP5" };
            CK_SP06 = new CheckBox { Location = new Point(71, 50), Name = "CK_SP06", Size = new Size(62, 24), TabIndex = 5, Text = "SP6" };
            CK_SP07 = new CheckBox { Location = new Point(136, 50), Name = "CK_SP07", Size = new Size(62, 24), TabIndex = 6, Text = "SP7" };
            CK_SP08 = new CheckBox { Location = new Point(201, 50), Name = "CK_SP08", Size = new Size(62, 24), TabIndex = 7, Text = "SP8" };

            Bt_Basic = new Button { Location = new Point(12, 122), Name = "Bt_Basic", Size = new Size(70, 25), TabIndex = 2, Text = "Basic" };
            Bt_Msg01 = new Button { Location = new Point(87, 122), Name = "Bt_Msg01", Size = new Size(70, 25), TabIndex = 3, Text = "Message" };
            Bt_Msg02 = new Button { Location = new Point(87, 122), Name = "Bt_Msg02", Size = new Size(70, 25), TabIndex = 4, Text = "Message" };
            Bt_Text = new Button { Location = new Point(162, 122), Name = "Bt_Text", Size = new Size(70, 25), TabIndex = 5, Text = "Test" };
            Bt_ISP = new Button { Location = new Point(237, 122), Name = "Bt_ISP", Size = new Size(70, 25), TabIndex = 6, Text = "ISP" };
            Bt_Graphic = new Button { Location = new Point(312, 122), Name = "Bt_Graphic", Size = new Size(70, 25), TabIndex = 7, Text = "Graphic", Visible = false };
            Bt_aSet = new Button { Location = new Point(387, 122), Name = "Bt_aSet", Size = new Size(70, 25), TabIndex = 8, Text = "USB ID" };
            Bt_CMD = new Button { Location = new Point(462, 122), Name = "Bt_CMD", Size = new Size(70, 25), TabIndex = 9, Text = "Command" };
            Bt_tdGraphic = new Button { Location = new Point(537, 122), Name = "Bt_tdGraphic", Size = new Size(70, 25), TabIndex = 10, Text = "Media" };
            BT_avd = new Button { Location = new Point(612, 122), Name = "BT_avd", Size = new Size(70, 25), TabIndex = 11, Text = "Display", Visible = false };

            tabControl1 = new TabControl { Appearance = TabAppearance.FlatButtons, ItemSize = new Size(0, 1), Location = new Point(5, 150), Name = "tabControl1", SizeMode = TabSizeMode.Fixed, Size = new Size(990, 485), TabIndex = 12 };
            TP_Basic = new TabPage { Name = "TP_Basic", TabIndex = 0, Text = "Basic" };
            TP_Msg01 = new TabPage { Name = "TP_Msg01", TabIndex = 1, Text = "Message" };
            TP_Msg02 = new TabPage { Name = "TP_Msg02", TabIndex = 2, Text = "Message 4" };
            TP_Text = new TabPage { Name = "TP_Text", TabIndex = 3, Text = "Test" };
            TP_ISP = new TabPage { Name = "TP_ISP", TabIndex = 4, Text = "ISP" };
            TP_Graphic = new TabPage { Name = "TP_Graphic", TabIndex = 5, Text = "Graphic" };
            TP_aSet = new TabPage { Name = "TP_aSet", TabIndex = 6, Text = "USB ID" };
            TP_CMD = new TabPage { Name = "TP_CMD", TabIndex = 7, Text = "Command" };
            TP_TDGraphic = new TabPage { Name = "TP_TDGraphic", TabIndex = 8, Text = "Media" };
            TP_avd = new TabPage { Name = "TP_avd", TabIndex = 9, Text = "Display" };

            LB_Basic01 = new Label { Location = new Point(10, 13), Name = "LB_Basic01", Size = new Size(110, 20), Text = "Baud rate" };
            LB_Basic02 = new Label { Location = new Point(10, 43), Name = "LB_Basic02", Size = new Size(110, 20), Text = "Screen mode" };
            LB_Basic03 = new Label { Location = new Point(10, 73), Name = "LB_Basic03", Size = new Size(110, 20), Text = "Inter char" };
            LB_Basic04 = new Label { Location = new Point(10, 103), Name = "LB_Basic04", Size = new Size(110, 20), Text = "Code page" };
            LB_Basic05 = new Label { Location = new Point(10, 133), Name = "LB_Basic05", Size = new Size(110, 20), Text = "Command mode" };
            LB_Basic06 = new Label { Location = new Point(10, 163), Name = "LB_Basic06", Size = new Size(110, 20), Text = "Standby" };
            LB_Basic07 = new Label { Location = new Point(10, 193), Name = "LB_Basic07", Size = new Size(110, 20), Text = "Msg type", Visible = false };
            CB_Basic01 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(125, 10), Name = "CB_Basic01", Size = new Size(300, 21), TabIndex = 0 };
            CB_Basic02 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(125, 40), Name = "CB_Basic02", Size = new Size(300, 21), TabIndex = 1 };
            CB_Basic03 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(125, 70), Name = "CB_Basic03", Size = new Size(300, 21), TabIndex = 2 };
            CB_Basic04 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(125, 100), Name = "CB_Basic04", Size = new Size(300, 21), TabIndex = 3 };
            CB_Basic05 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(125, 130), Name = "CB_Basic05", Size = new Size(300, 21), TabIndex = 4 };
            CB_Basic06 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Items = { "Off", "1 min", "5 min", "10 min", "15 min", "20 min", "25 min", "30 min", "35 min", "40 min", "45 min" }, Location = new Point(125, 160), Name = "CB_Basic06", Size = new Size(300, 21), TabIndex = 5 };
            CB_Basic07 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(125, 190), Name = "CB_Basic07", Size = new Size(300, 21), TabIndex = 6, Visible = false };
            Acp_TB = new TextBox { Location = new Point(430, 100), Name = "Acp_TB", Size = new Size(60, 20), TabIndex = 7 };

            Scroll_CK1 = new CheckBox { Location = new Point(10, 8), Name = "Scroll_CK1", Size = new Size(90, 24), TabIndex = 0, Text = "Scroll 1" };
            TX_Msg01 = new TextBox { Location = new Point(105, 10), Name = "TX_Msg01", Size = new Size(400, 20), TabIndex = 1 };
            Scroll_CK2 = new CheckBox { Location = new Point(10, 38), Name = "Scroll_CK2", Size = new Size(90, 24), TabIndex = 2, Text = "Scroll 2" };
            TX_Msg02 = new TextBox { Location = new Point(105, 40), Name = "TX_Msg02", Size = new Size(400, 20), TabIndex = 3 };
            panel1 = new Panel { AutoScroll = true, Location = new Point(10, 75), Name = "panel1", Size = new Size(960, 105), TabIndex = 4 };
            var cells = new TextBox[] {
                MsgL1_01 = new TextBox(), MsgL1_02 = new TextBox(), MsgL1_03 = new TextBox(), MsgL1_04 = new TextBox(), MsgL1_05 = new TextBox(),
                MsgL1_06 = new TextBox(), MsgL1_07 = new TextBox(), MsgL1_08 = new TextBox(), MsgL1_09 = new TextBox(), MsgL1_10 = new TextBox(),
                MsgL1_11 = new TextBox(), MsgL1_12 = new TextBox(), MsgL1_13 = new TextBox(), MsgL1_14 = new TextBox(), MsgL1_15 = new TextBox(),
                MsgL1_16 = new TextBox(), MsgL1_17 = new TextBox(), MsgL1_18 = new TextBox(), MsgL1_19 = new TextBox(), MsgL1_20 = new TextBox(),
                MsgL2_01 = new TextBox(), MsgL2_02 = new TextBox(), MsgL2_03 = new TextBox(), MsgL2_04 = new TextBox(), MsgL2_05 = new TextBox(),
                MsgL2_06 = new TextBox(), MsgL2_07 = new TextBox(), MsgL2_08 = new TextBox(), MsgL2_09 = new TextBox(), MsgL2_10 = new TextBox(),
                MsgL2_11 = new TextBox(), MsgL2_12 = new TextBox(), MsgL2_13 = new TextBox(), MsgL2_14 = new TextBox(), MsgL2_15 = new TextBox(),
                MsgL2_16 = new TextBox(), MsgL2_17 = new TextBox(), MsgL2_18 = new TextBox(), MsgL2_19 = new TextBox(), MsgL2_20 = new TextBox(),
                MsgL2_21 = new TextBox(), MsgL2_22 = new TextBox(), MsgL2_23 = new TextBox(), MsgL2_24 = new TextBox(), MsgL2_25 = new TextBox(),
                MsgL2_26 = new TextBox(), MsgL2_27 = new TextBox(), MsgL2_28 = new TextBox(), MsgL2_29 = new TextBox(), MsgL2_30 = new TextBox(),
                MsgL2_31 = new TextBox(), MsgL2_32 = new TextBox(), MsgL2_33 = new TextBox(), MsgL2_34 = new TextBox(), MsgL2_35 = new TextBox(),
                MsgL2_36 = new TextBox(), MsgL2_37 = new TextBox(), MsgL2_38 = new TextBox(), MsgL2_39 = new TextBox(), MsgL2_40 = new TextBox() };
            // Hex cells: line 1 in the top row, line 2 below it (cells 21-40 on a third row).
            for (int i = 0; i < cells.Length; i++)
            {
                int n = i < 20 ? i : i - 20;
                cells[i].Location = new Point(5 + 46 * (n % 20), i < 20 ? 5 : 40 + 30 * (n / 20));
                cells[i].Name = (i < 20 ? "MsgL1_" : "MsgL2_") + (n + 1).ToString("00");
                cells[i].Size = new Size(42, 20);
                cells[i].TabIndex = i;
                if (i < 20) cells[i].TextChanged += MsgL1_TextChanged; else cells[i].TextChanged += MsgL2_TextChanged;
                cells[i].Enter += Msg_Enter;
                cells[i].MouseDown += Msg_MouseDown;
            }

            Scroll4_CK1 = new CheckBox { Location = new Point(10, 8), Name = "Scroll4_CK1", Size = new Size(80, 24), TabIndex = 0, Text = "Scroll 1" };
            Scroll4_CK2 = new CheckBox { Location = new Point(10, 38), Name = "Scroll4_CK2", Size = new Size(80, 24), TabIndex = 2, Text = "Scroll 2" };
            Scroll4_CK3 = new CheckBox { Location = new Point(10, 68), Name = "Scroll4_CK3", Size = new Size(80, 24), TabIndex = 4, Text = "Scroll 3" };
            Scroll4_CK4 = new CheckBox { Location = new Point(10, 98), Name = "Scroll4_CK4", Size = new Size(80, 24), TabIndex = 6, Text = "Scroll 4" };
            Scroll4_CK5 = new CheckBox { Location = new Point(10, 128), Name = "Scroll4_CK5", Size = new Size(80, 24), TabIndex = 8, Text = "Scroll 5" };
            Scroll4_CK6 = new CheckBox { Location = new Point(10, 158), Name = "Scroll4_CK6", Size = new Size(80, 24), TabIndex = 10, Text = "Scroll 6" };
            Scroll4_CK7 = new CheckBox { Location = new Point(10, 188), Name = "Scroll4_CK7", Size = new Size(80, 24), TabIndex = 12, Text = "Scroll 7" };
            Scroll4_CK8 = new CheckBox { Location = new Point(10, 218), Name = "Scroll4_CK8", Size = new Size(80, 24), TabIndex = 14, Text = "Scroll 8" };
            TX_Msg4_01 = new TextBox { Location = new Point(95, 10), Name = "TX_Msg4_01", Size = new Size(500, 20), TabIndex = 1 };
            TX_Msg4_02 = new TextBox { Location = new Point(95, 40), Name = "TX_Msg4_02", Size = new Size(500, 20), TabIndex = 3 };
            TX_Msg4_03 = new TextBox { Location = new Point(95, 70), Name = "TX_Msg4_03", Size = new Size(500, 20), TabIndex = 5 };
            TX_Msg4_04 = new TextBox { Location = new Point(95, 100), Name = "TX_Msg4_04", Size = new Size(500, 20), TabIndex = 7 };
            TX_Msg4_05 = new TextBox { Location = new Point(95, 130), Name = "TX_Msg4_05", Size = new Size(500, 20), TabIndex = 9 };
            TX_Msg4_06 = new TextBox { Location = new Point(95, 160), Name = "TX_Msg4_06", Size = new Size(500, 20), TabIndex = 11 };
            TX_Msg4_07 = new TextBox { Location = new Point(95, 190), Name = "TX_Msg4_07", Size = new Size(500, 20), TabIndex = 13 };
            TX_Msg4_08 = new TextBox { Location = new Point(95, 220), Name = "TX_Msg4_08", Size = new Size(500, 20), TabIndex = 15 };

            GB_Text = new GroupBox { Location = new Point(10, 10), Name = "GB_Text", Size = new Size(460, 150), TabIndex = 0, Text = "Text" };
            Text_T = new TextBox { Location = new Point(10, 22), Name = "Text_T", Size = new Size(300, 20), TabIndex = 0 };
            Text_R = new TextBox { Location = new Point(10, 52), Name = "Text_R", Size = new Size(40, 20), TabIndex = 1, Text = "1" };
            Text_C = new TextBox { Location = new Point(60, 52), Name = "Text_C", Size = new Size(40, 20), TabIndex = 2, Text = "1" };
            Ck_R = new CheckBox { Location = new Point(10, 80), Name = "Ck_R", Size = new Size(80, 24), TabIndex = 3, Text = "Reverse" };
            Ck_B = new CheckBox { Location = new Point(100, 80), Name = "Ck_B", Size = new Size(80, 24), TabIndex = 4, Text = "Blink" };
            RowCheckBox = new CheckBox { Location = new Point(10, 110), Name = "RowCheckBox", Size = new Size(80, 24), TabIndex = 5, Text = "Row", Visible = false };
            BlinkCheckBox = new CheckBox { Location = new Point(100, 110), Name = "BlinkCheckBox", Size = new Size(80, 24), TabIndex = 6, Text = "Blink", Visible = false };
            Bt_Text01 = new Button { Location = new Point(320, 20), Name = "Bt_Text01", Size = new Size(130, 25), TabIndex = 7, Text = "Text 1" };
            Bt_Text02 = new Button { Location = new Point(320, 50), Name = "Bt_Text02", Size = new Size(130, 25), TabIndex = 8, Text = "Text 2 (row, col)" };
            Bt_Text03 = new Button { Location = new Point(320, 80), Name = "Bt_Text03", Size = new Size(130, 25), TabIndex = 9, Text = "Text 3" };
            Bt_AllText = new Button { Location = new Point(320, 110), Name = "Bt_AllText", Size = new Size(130, 25), TabIndex = 10, Text = "All text" };
            GB_Codepage = new GroupBox { Location = new Point(480, 10), Name = "GB_Codepage", Size = new Size(480, 150), TabIndex = 1, Text = "CODE PAGE" };
            CB_Codepage = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(10, 22), Name = "CB_Codepage", Size = new Size(200, 21), TabIndex = 0 };
            CB_InterChar = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(10, 22), Name = "CB_InterChar", Size = new Size(200, 21), TabIndex = 1, Visible = false };
            Bt_ReCodepage = new Button { Location = new Point(220, 20), Name = "Bt_ReCodepage", Size = new Size(80, 25), TabIndex = 2, Text = "Refresh" };
            Bt_Codepage01 = new Button { Location = new Point(10, 60), Name = "Bt_Codepage01", Size = new Size(110, 40), TabIndex = 3, Text = "拉丁/希腊/斯拉夫" };
            Bt_Codepage02 = new Button { Location = new Point(125, 60), Name = "Bt_Codepage02", Size = new Size(110, 40), TabIndex = 4, Text = "阿拉伯/希伯来/泰语/楚文" };
            Bt_Codepage03 = new Button { Location = new Point(240, 60), Name = "Bt_Codepage03", Size = new Size(110, 40), TabIndex = 5, Text = "日/中/韩" };
            Bt_Codepage04 = new Button { Location = new Point(355, 60), Name = "Bt_Codepage04", Size = new Size(110, 40), TabIndex = 6, Text = "自定義" };
            button4 = new Button { Location = new Point(10, 170), Name = "button4", Size = new Size(150, 25), TabIndex = 2, Text = "II. 國際字符集" };

            textBox9 = new TextBox { Location = new Point(10, 12), Name = "textBox9", Size = new Size(500, 20), TabIndex = 0 };
            LoadISP_Bt = new Button { Location = new Point(515, 10), Name = "LoadISP_Bt", Size = new Size(30, 23), TabIndex = 1, Text = "..." };
            DownISP_Bt = new Button { Location = new Point(550, 10), Name = "DownISP_Bt", Size = new Size(80, 23), TabIndex = 2, Text = "Update" };
            CK_Auto_C_F = new CheckBox { Location = new Point(640, 10), Name = "CK_Auto_C_F", Size = new Size(160, 24), TabIndex = 3, Text = "Auto CW && Font" };
            groupBox2 = new GroupBox { Location = new Point(10, 45), Name = "groupBox2", Size = new Size(520, 60), TabIndex = 4, Text = "DownFont && CodeWrite" };
            DownCW_Bt = new Button { Location = new Point(73, 20), Name = "DownCW_Bt", Size = new Size(120, 25), TabIndex = 0, Text = "CodeWrite" };
            DownFont_Bt = new Button { Location = new Point(276, 20), Name = "DownFont_Bt", Size = new Size(120, 25), TabIndex = 1, Text = "DownFont" };
            DownCW_CK = new CheckBox { Location = new Point(405, 20), Name = "DownCW_CK", Size = new Size(110, 24), TabIndex = 2, Text = "CW only" };
            GB_LM730 = new GroupBox { Location = new Point(10, 110), Name = "GB_LM730", Size = new Size(520, 115), TabIndex = 5, Text = "LM730", Visible = false };
            button8 = new Button { Location = new Point(10, 235), Name = "button8", Size = new Size(120, 25), TabIndex = 6, Text = "ASC font" };
            button9 = new Button { Location = new Point(135, 235), Name = "button9", Size = new Size(120, 25), TabIndex = 7, Text = "LCM font" };
            button10 = new Button { Location = new Point(260, 235), Name = "button10", Size = new Size(120, 25), TabIndex = 8, Text = "CJK font" };
            button11 = new Button { Location = new Point(385, 235), Name = "button11", Size = new Size(120, 25), TabIndex = 9, Text = "Code page + CJK" };

            PB_Graphic = new PictureBox { BorderStyle = BorderStyle.FixedSingle, Location = new Point(10, 10), Name = "PB_Graphic", Size = new Size(322, 34), TabStop = false };
            vScrollBar1 = new VScrollBar { LargeChange = 1, Location = new Point(334, 10), Name = "vScrollBar1", Size = new Size(17, 34), TabIndex = 0 };
            hScrollBar1 = new HScrollBar { LargeChange = 1, Location = new Point(10, 46), Name = "hScrollBar1", Size = new Size(322, 17), TabIndex = 1 };
            Bt_LoadImage = new Button { Location = new Point(360, 10), Name = "Bt_LoadImage", Size = new Size(90, 25), TabIndex = 2, Text = "Load image" };
            CB_ImageSetting01 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Items = { "Original size", "Stretch 320x32", "Fit width", "Fit height" }, Location = new Point(455, 12), Name = "CB_ImageSetting01", Size = new Size(130, 21), TabIndex = 3 };
            CB_fix = new ComboBox { Items = { "1000", "1250", "1500", "2000", "750", "500" }, Location = new Point(590, 12), Name = "CB_fix", Size = new Size(70, 21), TabIndex = 4 };
            TB_ImageThreshold = new TrackBar { Location = new Point(360, 40), Maximum = 255, Name = "TB_ImageThreshold", Size = new Size(220, 45), TabIndex = 5, TickFrequency = 16, Value = 128 };
            Bt_ImageThreshold = new Button { Location = new Point(585, 40), Name = "Bt_ImageThreshold", Size = new Size(60, 25), TabIndex = 6, Text = "Reset" };
            CK_ImageReverse = new CheckBox { Location = new Point(650, 40), Name = "CK_ImageReverse", Size = new Size(80, 24), TabIndex = 7, Text = "Reverse" };
            Bt_ShowImage = new Button { Location = new Point(740, 40), Name = "Bt_ShowImage", Size = new Size(80, 25), TabIndex = 8, Text = "Show" };
            LxB_G = new ListBox { Location = new Point(10, 90), Name = "LxB_G", Size = new Size(150, 160), TabIndex = 9 };
            Bt_Gadd = new Button { Location = new Point(165, 90), Name = "Bt_Gadd", Size = new Size(80, 25), TabIndex = 10, Text = "Add" };
            Bt_GDelete = new Button { Location = new Point(165, 120), Name = "Bt_GDelete", Size = new Size(80, 25), TabIndex = 11, Text = "Delete" };
            Bt_GClear = new Button { Location = new Point(165, 150), Name = "Bt_GClear", Size = new Size(80, 25), TabIndex = 12, Text = "Clear" };
            Bt_GDown = new Button { Location = new Point(165, 180), Name = "Bt_GDown", Size = new Size(80, 25), TabIndex = 13, Text = "Download" };
            Bt_GRead = new Button { Location = new Point(165, 210), Name = "Bt_GRead", Size = new Size(80, 25), TabIndex = 14, Text = "Read" };
            CK_MsgLogo = new CheckBox { Location = new Point(260, 90), Name = "CK_MsgLogo", Size = new Size(120, 24), TabIndex = 15, Text = "Logo message" };
            TX_Gsec = new TextBox { Location = new Point(385, 92), Name = "TX_Gsec", Size = new Size(40, 20), TabIndex = 16 };
            label8 = new Label { Location = new Point(430, 95), Name = "label8", Size = new Size(200, 20) };
            comboBox8 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(260, 125), Name = "comboBox8", Size = new Size(60, 21), TabIndex = 17 };
            button12 = new Button { Location = new Point(325, 123), Name = "button12", Size = new Size(80, 25), TabIndex = 18, Text = "Show logo" };
            label9 = new Label { Location = new Point(260, 160), Name = "label9", Size = new Size(80, 20), Text = "Start / End" };
            Graphic_Start_addr = new TextBox { Location = new Point(345, 157), Name = "Graphic_Start_addr", Size = new Size(40, 20), TabIndex = 19, Text = "1" };
            Graphic_end_addr = new TextBox { Location = new Point(390, 157), Name = "Graphic_end_addr", Size = new Size(40, 20), TabIndex = 20, Text = "1" };
            CK_IScroll02 = new CheckBox { Location = new Point(260, 185), Name = "CK_IScroll02", Size = new Size(100, 24), TabIndex = 21, Text = "iScroll 2" };
            CB_IScroll02 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(365, 187), Name = "CB_IScroll02", Size = new Size(100, 21), TabIndex = 22 };
            CK_IScroll03 = new CheckBox { Location = new Point(260, 215), Name = "CK_IScroll03", Size = new Size(100, 24), TabIndex = 23, Text = "iScroll 3" };
            groupBox7 = new GroupBox { Location = new Point(480, 90), Name = "groupBox7", Size = new Size(250, 55), TabIndex = 24, Text = "iScroll" };
            CK_IScroll01 = new CheckBox { Location = new Point(6, 20), Name = "CK_IScroll01", Size = new Size(100, 24), TabIndex = 0, Text = "iScroll 1" };
            CB_IScroll01 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Items = { "1", "2", "3", "4" }, Location = new Point(110, 22), Name = "CB_IScroll01", Size = new Size(120, 21), TabIndex = 1 };
            logo_progressBar = new ProgressBar { Location = new Point(10, 260), Name = "logo_progressBar", Size = new Size(400, 20), TabIndex = 25, Visible = false };

            checkBox01 = new CheckBox { Location = new Point(10, 10), Name = "checkBox01", Size = new Size(110, 24), TabIndex = 0, Text = "VID" };
            checkBox02 = new CheckBox { Location = new Point(10, 40), Name = "checkBox02", Size = new Size(110, 24), TabIndex = 2, Text = "PID" };
            checkBox03 = new CheckBox { Location = new Point(10, 70), Name = "checkBox03", Size = new Size(110, 24), TabIndex = 4, Text = "Description" };
            checkBox05 = new CheckBox { Location = new Point(10, 130), Name = "checkBox05", Size = new Size(110, 24), TabIndex = 7, Text = "Name" };
            checkBox08 = new CheckBox { Location = new Point(10, 220), Name = "checkBox08", Size = new Size(110, 24), TabIndex = 11, Text = "Serial" };
            textBox01 = new TextBox { Location = new Point(125, 12), Name = "textBox01", Size = new Size(250, 20), TabIndex = 1 };
            textBox02 = new TextBox { Location = new Point(125, 42), Name = "textBox02", Size = new Size(250, 20), TabIndex = 3 };
            textBox03 = new TextBox { Location = new Point(125, 72), Name = "textBox03", Size = new Size(250, 20), TabIndex = 5 };
            textBox04 = new TextBox { Location = new Point(125, 102), Name = "textBox04", Size = new Size(250, 20), TabIndex = 6 };
            textBox05 = new TextBox { Location = new Point(125, 132), Name = "textBox05", Size = new Size(250, 20), TabIndex = 8 };
            textBox06 = new TextBox { Location = new Point(125, 162), Name = "textBox06", Size = new Size(250, 20), TabIndex = 9 };
            textBox07 = new TextBox { Location = new Point(125, 192), Name = "textBox07", Size = new Size(250, 20), TabIndex = 10 };
            textBox08 = new TextBox { Location = new Point(125, 222), Name = "textBox08", Size = new Size(250, 20), TabIndex = 12 };
            button6 = new Button { Location = new Point(390, 10), Name = "button6", Size = new Size(100, 25), TabIndex = 13, Text = "Default ID" };
            button2 = new Button { Location = new Point(390, 40), Name = "button2", Size = new Size(100, 25), TabIndex = 14, Text = "Set ID" };

            TX_CMD = new TextBox { Location = new Point(10, 12), Name = "TX_CMD", Size = new Size(600, 20), TabIndex = 0 };
            SendCmd_Bt = new Button { Location = new Point(615, 10), Name = "SendCmd_Bt", Size = new Size(70, 23), TabIndex = 1, Text = "Send" };
            CK_TEXTmode = new CheckBox { Location = new Point(10, 40), Name = "CK_TEXTmode", Size = new Size(90, 24), TabIndex = 2, Text = "Text mode" };
            Codepage_num = new NumericUpDown { Location = new Point(105, 42), Maximum = 65535, Name = "Codepage_num", Size = new Size(70, 20), TabIndex = 3, Value = 437, Visible = false };
            CK_AddString = new CheckBox { Location = new Point(185, 40), Name = "CK_AddString", Size = new Size(110, 24), TabIndex = 4, Text = "String as CP" };
            Codepage_String = new TextBox { Location = new Point(300, 42), Name = "Codepage_String", Size = new Size(60, 20), TabIndex = 5, Text = "437" };
            CK_Repeatmode = new CheckBox { Location = new Point(370, 40), Name = "CK_Repeatmode", Size = new Size(80, 24), TabIndex = 6, Text = "Repeat" };
            RepeatSpeed_num = new NumericUpDown { Location = new Point(455, 42), Maximum = 60000, Name = "RepeatSpeed_num", Size = new Size(70, 20), TabIndex = 7, Value = 500, Visible = false };
            button3 = new Button { Location = new Point(10, 70), Name = "button3", Size = new Size(80, 25), TabIndex = 8, Text = "Clear log" };
            button5 = new Button { Location = new Point(95, 70), Name = "button5", Size = new Size(90, 25), TabIndex = 9, Text = "Char interval" };
            button7 = new Button { Location = new Point(190, 70), Name = "button7", Size = new Size(90, 25), TabIndex = 10, Text = "Clear screen" };
            panel2 = new Panel { Location = new Point(300, 68), Name = "panel2", Size = new Size(200, 28), TabIndex = 11 };
            checkBox2 = new CheckBox { Location = new Point(0, 2), Name = "checkBox2", Size = new Size(90, 24), TabIndex = 0, Text = "Baud +100" };
            textBox1 = new TextBox { Location = new Point(95, 4), Name = "textBox1", Size = new Size(80, 20), TabIndex = 1 };
            Record_TX = new TextBox { Location = new Point(10, 100), Multiline = true, Name = "Record_TX", ScrollBars = ScrollBars.Vertical, Size = new Size(960, 370), TabIndex = 12 };

            mediaList = new ListView { Columns = { { "No.", 40 }, { "File", 300 }, { "Duration", 80 }, { "Size", 100 }, { "Status", 100 } }, FullRowSelect = true, HideSelection = false, Location = new Point(10, 10), MultiSelect = false, Name = "mediaList", Size = new Size(700, 380), TabIndex = 0, View = View.Details };
            Bt_mediaAddbtn = new Button { Location = new Point(720, 10), Name = "Bt_mediaAddbtn", Size = new Size(110, 25), TabIndex = 1, Text = "Add" };
            Bt_mediaDelbtn = new Button { Location = new Point(720, 40), Name = "Bt_mediaDelbtn", Size = new Size(110, 25), TabIndex = 2, Text = "Delete" };
            Bt_mediaClearbtn = new Button { Location = new Point(720, 70), Name = "Bt_mediaClearbtn", Size = new Size(110, 25), TabIndex = 3, Text = "Clear" };
            Bt_mediaDwnBtn = new Button { Location = new Point(720, 100), Name = "Bt_mediaDwnBtn", Size = new Size(110, 25), TabIndex = 4, Text = "Download" };
            TX_duration = new TextBox { Enabled = false, Location = new Point(720, 140), Name = "TX_duration", Size = new Size(60, 20), TabIndex = 5 };
            CB_mediaoverwriteCheck = new CheckBox { Location = new Point(720, 170), Name = "CB_mediaoverwriteCheck", Size = new Size(200, 24), TabIndex = 6, Text = "Overwrite" };
            LB_tlsize = new Label { Location = new Point(720, 200), Name = "LB_tlsize", Size = new Size(150, 20), Text = "/128MB" };
            LB_mediaNeedUpdateCount = new Label { Location = new Point(720, 225), Name = "LB_mediaNeedUpdateCount", Size = new Size(250, 20) };
            LB_DwnMediaName = new Label { Location = new Point(10, 400), Name = "LB_DwnMediaName", Size = new Size(500, 20) };
            td820_GprogressBar = new CustomProgressBar { Location = new Point(10, 425), Name = "td820_GprogressBar", Size = new Size(700, 20), TabIndex = 7 };
            mediaDownload_bgWorker = new System.ComponentModel.BackgroundWorker { WorkerReportsProgress = true };

            PB_FontColor = new PictureBox { BackColor = Color.White, Location = new Point(10, 10), Name = "PB_FontColor", Size = new Size(40, 25), TabStop = false };
            PB_FontbgColor = new PictureBox { BackColor = Color.Black, Location = new Point(55, 10), Name = "PB_FontbgColor", Size = new Size(40, 25), TabStop = false };
            LB_fontColorDemo = new Label { BackColor = Color.Black, ForeColor = Color.White, Location = new Point(110, 10), Name = "LB_fontColorDemo", Size = new Size(200, 25), Text = "ABC 123" };
            CB_Brightness = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Items = { "10%", "20%", "30%", "40%", "50%", "60%", "70%", "80%", "90%", "100%" }, Location = new Point(10, 45), Name = "CB_Brightness", Size = new Size(100, 21), TabIndex = 0 };
            TB_logofilePath = new TextBox { Location = new Point(10, 80), Name = "TB_logofilePath", Size = new Size(400, 20), TabIndex = 1 };
            BT_logofileLoad = new Button { Location = new Point(415, 78), Name = "BT_logofileLoad", Size = new Size(30, 23), TabIndex = 2, Text = "..." };
            BT_logofileUpdate = new Button { Enabled = false, Location = new Point(450, 78), Name = "BT_logofileUpdate", Size = new Size(80, 23), TabIndex = 3, Text = "Update" };

            label10 = new Label { Location = new Point(10, 645), Name = "label10", Size = new Size(300, 20), Text = "Ready" };
            FUprogressBar = new ProgressBar { Location = new Point(320, 643), Name = "FUprogressBar", Size = new Size(670, 20), TabIndex = 13 };

            SuspendLayout();
            File_TSM.DropDownItems.AddRange(new ToolStripItem[] { TSMI_Save, TSMI_Load, TSMI_Exit });
            TSMI_COM.DropDownItems.AddRange(new ToolStripItem[] { TSMI_Refresh, TSMI_COM_TSS });
            Adv_TSM.DropDownItems.AddRange(new ToolStripItem[] { TSMI_COM, TSMI_Pause });
            menuStrip1.Items.AddRange(new ToolStripItem[] { File_TSM, Adv_TSM });
            groupBox3.Controls.AddRange(new Control[] { Get_Bt, Set_Bt, SetDef_Bt, Save_Bt, Load_Bt });
            groupBox4.Controls.AddRange(new Control[] { CK_SP01, CK_SP02, CK_SP03, CK_SP04, CK_SP05, CK_SP06, CK_SP07, CK_SP08 });
            panel3.Controls.AddRange(new Control[] { COMselect_CB, Ethernet_Check, Baudselect_CB, label11, Model_CB, label14, LB_FW, groupBox3, groupBox4 });
            TP_Basic.Controls.AddRange(new Control[] { LB_Basic01, LB_Basic02, LB_Basic03, LB_Basic04, LB_Basic05, LB_Basic06, LB_Basic07, CB_Basic01, CB_Basic02, CB_Basic03, CB_Basic04, CB_Basic05, CB_Basic06, CB_Basic07, Acp_TB });
            panel1.Controls.AddRange(cells);
            TP_Msg01.Controls.AddRange(new Control[] { Scroll_CK1, TX_Msg01, Scroll_CK2, TX_Msg02, panel1 });
            TP_Msg02.Controls.AddRange(new Control[] { Scroll4_CK1, Scroll4_CK2, Scroll4_CK3, Scroll4_CK4, Scroll4_CK5, Scroll4_CK6, Scroll4_CK7, Scroll4_CK8, TX_Msg4_01, TX_Msg4_02, TX_Msg4_03, TX_Msg4_04, TX_Msg4_05, TX_Msg4_06, TX_Msg4_07, TX_Msg4_08 });
            GB_Text.Controls.AddRange(new Control[] { Text_T, Text_R, Text_C, Ck_R, Ck_B, RowCheckBox, BlinkCheckBox, Bt_Text01, Bt_Text02, Bt_Text03, Bt_AllText });
            GB_Codepage.Controls.AddRange(new Control[] { CB_Codepage, CB_InterChar, Bt_ReCodepage, Bt_Codepage01, Bt_Codepage02, Bt_Codepage03, Bt_Codepage04 });
            TP_Text.Controls.AddRange(new Control[] { GB_Text, GB_Codepage, button4 });
            groupBox2.Controls.AddRange(new Control[] { DownCW_Bt, DownFont_Bt, DownCW_CK });
            TP_ISP.Controls.AddRange(new Control[] { textBox9, LoadISP_Bt, DownISP_Bt, CK_Auto_C_F, groupBox2, GB_LM730, button8, button9, button10, button11 });
            groupBox7.Controls.AddRange(new Control[] { CK_IScroll01, CB_IScroll01 });
            TP_Graphic.Controls.AddRange(new Control[] { PB_Graphic, vScrollBar1, hScrollBar1, Bt_LoadImage, CB_ImageSetting01, CB_fix, TB_ImageThreshold, Bt_ImageThreshold, CK_ImageReverse, Bt_ShowImage, LxB_G, Bt_Gadd, Bt_GDelete, Bt_GClear, Bt_GDown, Bt_GRead, CK_MsgLogo, TX_Gsec, label8, comboBox8, button12, label9, Graphic_Start_addr, Graphic_end_addr, CK_IScroll02, CB_IScroll02, CK_IScroll03, groupBox7, logo_progressBar });
            TP_aSet.Controls.AddRange(new Control[] { checkBox01, checkBox02, checkBox03, checkBox05, checkBox08, textBox01, textBox02, textBox03, textBox04, textBox05, textBox06, textBox07, textBox08, button6, button2 });
            panel2.Controls.AddRange(new Control[] { checkBox2, textBox1 });
            TP_CMD.Controls.AddRange(new Control[] { TX_CMD, SendCmd_Bt, CK_TEXTmode, Codepage_num, CK_AddString, Codepage_String, CK_Repeatmode, RepeatSpeed_num, button3, button5, button7, panel2, Record_TX });
            TP_TDGraphic.Controls.AddRange(new Control[] { mediaList, Bt_mediaAddbtn, Bt_mediaDelbtn, Bt_mediaClearbtn, Bt_mediaDwnBtn, TX_duration, CB_mediaoverwriteCheck, LB_tlsize, LB_mediaNeedUpdateCount, LB_DwnMediaName, td820_GprogressBar });
            TP_avd.Controls.AddRange(new Control[] { PB_FontColor, PB_FontbgColor, LB_fontColorDemo, CB_Brightness, TB_logofilePath, BT_logofileLoad, BT_logofileUpdate });
            tabControl1.Controls.AddRange(new Control[] { TP_Basic, TP_Msg01, TP_Msg02, TP_Text, TP_ISP, TP_Graphic, TP_aSet, TP_CMD, TP_TDGraphic, TP_avd });

            TSMI_Save.Click += Save_Bt_Click;
            TSMI_Load.Click += Load_Bt_Click;
            TSMI_Exit.Click += Form1Close;
            TSMI_Refresh.Click += COMselect_CB_DropDown;
            TSMI_Pause.Click += pauseRepeatToolStripMenuItem_Click;
            COMselect_CB.DropDown += COMselect_CB_DropDown;
            COMselect_CB.SelectedIndexChanged += COMselect_CB_SelectedIndexChanged;
            Model_CB.SelectedIndexChanged += Model_CB_SelectedIndexChanged;
            Get_Bt.Click += Get_Bt_Click;
            Set_Bt.Click += Set_Bt_Click;
            SetDef_Bt.Click += SetDef_Bt_Click;
            Save_Bt.Click += Save_Bt_Click;
            Load_Bt.Click += Load_Bt_Click;
            groupBox4.VisibleChanged += groupBox4_VisibleChanged;
            Bt_Basic.Click += Bt_Basic_Click;
            Bt_Msg01.Click += Bt_Basic_Click;
            Bt_Msg02.Click += Bt_Basic_Click;
            Bt_Text.Click += Bt_Basic_Click;
            Bt_ISP.Click += Bt_Basic_Click;
            Bt_Graphic.Click += Bt_Basic_Click;
            Bt_aSet.Click += Bt_Basic_Click;
            Bt_CMD.Click += Bt_Basic_Click;
            Bt_tdGraphic.Click += Bt_Basic_Click;
            BT_avd.Click += Bt_Basic_Click;
            CB_Basic03.SelectedIndexChanged += comboBox3_SelectedIndexChanged;
            CB_Basic04.SelectedIndexChanged += comboBox4_SelectedIndexChanged;
            TX_Msg01.Leave += Msg01_Leave;
            TX_Msg02.Leave += Msg02_Leave;
            Scroll_CK2.CheckedChanged += Scroll_CK2_CheckedChanged;
            Text_T.KeyDown += Text_T_KeyDown;
            Bt_Text01.Click += Bt_Test_Click;
            Bt_Text02.Click += Bt_Test_Click;
            Bt_Text03.Click += Bt_Test_Click;
            Bt_AllText.Click += Bt_Test_Click;
            Bt_Codepage01.Click += Bt_Test_Click;
            Bt_Codepage02.Click += Bt_Test_Click;
            Bt_Codepage03.Click += Bt_Test_Click;
            Bt_Codepage04.Click += Bt_Test_Click;
            CB_Codepage.DropDown += CB_Codepage_DropDown;
            Bt_ReCodepage.Click += Bt_ReCodepage_Click;
            button4.Click += button4_Click;
            LoadISP_Bt.Click += LoadISP_Bt_Click;
            DownISP_Bt.Click += DownISP_Bt_Click;
            DownFont_Bt.Click += DownFont_Bt_Click;
            button8.Click += button8_Click;
            button9.Click += button9_Click;
            button10.Click += button10_Click;
            button11.Click += button11_Click;
            vScrollBar1.Scroll += ScrollBar_Scroll;
            hScrollBar1.Scroll += ScrollBar_Scroll;
            Bt_LoadImage.Click += Bt_LoadImage_Click;
            CB_ImageSetting01.SelectedIndexChanged += CB_ImageSetting01_SelectedIndexChanged;
            TB_ImageThreshold.Scroll += TB_ImageThreshold_Scroll;
            Bt_ImageThreshold.Click += Bt_ImageThreshold_Click;
            CK_ImageReverse.CheckedChanged += CK_ImageReverse_CheckedChanged;
            Bt_ShowImage.Click += Bt_ShowImage_Click;
            Bt_Gadd.Click += Bt_Gadd_Click;
            Bt_GDelete.Click += Bt_GDelete_Click;
            Bt_GClear.Click += Bt_GClear_Click;
            Bt_GDown.Click += Bt_GDown_Click;
            Bt_GRead.Click += Bt_GRead_Click;
            button12.Click += button12_Click;
            textBox05.TextChanged += textBox5_TextChanged;
            button6.Click += button6_Click;
            button2.Click += button2_Click;
            TX_CMD.KeyDown += textBox10_KeyDown;
            TX_CMD.DoubleClick += textBox10_DoubleClick;
            SendCmd_Bt.Click += SendCmd_Bt_Click;
            CK_TEXTmode.CheckedChanged += CK_TEXTmode_CheckedChanged;
            CK_Repeatmode.CheckedChanged += CK_Repeatmode_CheckedChanged;
            button3.Click += button3_Click;
            button5.Click += button5_Click;
            button7.Click += button7_Click;
            mediaList.SelectedIndexChanged += mediaList_itemSelect;
            Bt_mediaAddbtn.Click += mediaAdd_click;
            Bt_mediaDelbtn.Click += mediaDel_click;
            Bt_mediaClearbtn.Click += mediaClear_click;
            Bt_mediaDwnBtn.Click += mediaDwnBtn_Click;
            TX_duration.KeyPress += duration_filter;
            TX_duration.KeyUp += duration_result;
            mediaDownload_bgWorker.DoWork += mediaDownloadProcess;
            mediaDownload_bgWorker.ProgressChanged += mediaDownload_bgWorker_ProgressChanged;
            mediaDownload_bgWorker.RunWorkerCompleted += mediaDownloadFinished;
            PB_FontColor.Click += PB_FontColor_Click;
            PB_FontbgColor.Click += PB_FontbgColor_Click;
            CB_Brightness.SelectedIndexChanged += CB_Brightness_SelectedIndexChanged;
            BT_logofileLoad.Click += BT_logofileLoad_Click;

            ClientSize = new Size(1000, 670);
            Controls.AddRange(new Control[] { panel3, Bt_Basic, Bt_Msg01, Bt_Msg02, Bt_Text, Bt_ISP, Bt_Graphic, Bt_aSet, Bt_CMD, Bt_tdGraphic, BT_avd, tabControl1, label10, FUprogressBar, menuStrip1 });
            KeyPreview = true;
            MainMenuStrip = menuStrip1;
            Name = "Form1";
            Text = "VFD_Setup";
            Load += Form1_Load;
            DragDrop += Form1_DragDrop;
            DragEnter += Form1_DragEnter;
            KeyDown += Form1_KeyDown;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private MenuStrip menuStrip1;
        private ToolStripMenuItem File_TSM;
        private ToolStripMenuItem TSMI_Save;
        private ToolStripMenuItem TSMI_Load;
        private ToolStripMenuItem TSMI_Exit;
        private ToolStripMenuItem Adv_TSM;
        private ToolStripMenuItem TSMI_COM;
        private ToolStripMenuItem TSMI_Refresh;
        private ToolStripSeparator TSMI_COM_TSS;
        private ToolStripMenuItem TSMI_Pause;
        private Panel panel3;
        private ComboBox COMselect_CB;
        private CheckBox Ethernet_Check;
        private ComboBox Baudselect_CB;
        private Label label11;
        private ComboBox Model_CB;
        private Label label14;
        private Label LB_FW;
        private GroupBox groupBox3;
        private Button Get_Bt;
        private Button Set_Bt;
        private Button SetDef_Bt;
        private Button Save_Bt;
        private Button Load_Bt;
        private GroupBox groupBox4;
        private CheckBox CK_SP01, CK_SP02, CK_SP03, CK_SP04, CK_SP05, CK_SP06, CK_SP07, CK_SP08;
        private Button Bt_Basic, Bt_Msg01, Bt_Msg02, Bt_Text, Bt_ISP, Bt_Graphic, Bt_aSet, Bt_CMD, Bt_tdGraphic, BT_avd;
        private TabControl tabControl1;
        private TabPage TP_Basic, TP_Msg01, TP_Msg02, TP_Text, TP_ISP, TP_Graphic, TP_aSet, TP_CMD, TP_TDGraphic, TP_avd;
        private Label LB_Basic01, LB_Basic02, LB_Basic03, LB_Basic04, LB_Basic05, LB_Basic06, LB_Basic07;
        private ComboBox CB_Basic01, CB_Basic02, CB_Basic03, CB_Basic04, CB_Basic05, CB_Basic06, CB_Basic07;
        private TextBox Acp_TB;
        private CheckBox Scroll_CK1, Scroll_CK2;
        private TextBox TX_Msg01, TX_Msg02;
        private Panel panel1;
        private TextBox MsgL1_01, MsgL1_02, MsgL1_03, MsgL1_04, MsgL1_05, MsgL1_06, MsgL1_07, MsgL1_08, MsgL1_09, MsgL1_10,
            MsgL1_11, MsgL1_12, MsgL1_13, MsgL1_14, MsgL1_15, MsgL1_16, MsgL1_17, MsgL1_18, MsgL1_19, MsgL1_20;
        private TextBox MsgL2_01, MsgL2_02, MsgL2_03, MsgL2_04, MsgL2_05, MsgL2_06, MsgL2_07, MsgL2_08, MsgL2_09, MsgL2_10,
            MsgL2_11, MsgL2_12, MsgL2_13, MsgL2_14, MsgL2_15, MsgL2_16, MsgL2_17, MsgL2_18, MsgL2_19, MsgL2_20,
            MsgL2_21, MsgL2_22, MsgL2_23, MsgL2_24, MsgL2_25, MsgL2_26, MsgL2_27, MsgL2_28, MsgL2_29, MsgL2_30,
            MsgL2_31, MsgL2_32, MsgL2_33, MsgL2_34, MsgL2_35, MsgL2_36, MsgL2_37, MsgL2_38, MsgL2_39, MsgL2_40;
        private CheckBox Scroll4_CK1, Scroll4_CK2, Scroll4_CK3, Scroll4_CK4, Scroll4_CK5, Scroll4_CK6, Scroll4_CK7, Scroll4_CK8;
        private TextBox TX_Msg4_01, TX_Msg4_02, TX_Msg4_03, TX_Msg4_04, TX_Msg4_05, TX_Msg4_06, TX_Msg4_07, TX_Msg4_08;
        private GroupBox GB_Text;
        private TextBox Text_T, Text_R, Text_C;
        private CheckBox Ck_R, Ck_B, RowCheckBox, BlinkCheckBox;
        private Button Bt_Text01, Bt_Text02, Bt_Text03, Bt_AllText;
        private GroupBox GB_Codepage;
        private ComboBox CB_Codepage, CB_InterChar;
        private Button Bt_ReCodepage, Bt_Codepage01, Bt_Codepage02, Bt_Codepage03, Bt_Codepage04;
        private Button button4;
        private TextBox textBox9;
        private Button LoadISP_Bt, DownISP_Bt;
        private CheckBox CK_Auto_C_F;
        private GroupBox groupBox2;
        private Button DownCW_Bt, DownFont_Bt;
        private CheckBox DownCW_CK;
        private GroupBox GB_LM730;
        private Button button8, button9, button10, button11;
        private PictureBox PB_Graphic;
        private VScrollBar vScrollBar1;
        private HScrollBar hScrollBar1;
        private Button Bt_LoadImage;
        private ComboBox CB_ImageSetting01, CB_fix;
        private TrackBar TB_ImageThreshold;
        private Button Bt_ImageThreshold;
        private CheckBox CK_ImageReverse;
        private Button Bt_ShowImage;
        private ListBox LxB_G;
        private Button Bt_Gadd, Bt_GDelete, Bt_GClear, Bt_GDown, Bt_GRead;
        private CheckBox CK_MsgLogo;
        private TextBox TX_Gsec;
        private Label label8;
        private ComboBox comboBox8;
        private Button button12;
        private Label label9;
        private TextBox Graphic_Start_addr, Graphic_end_addr;
        private CheckBox CK_IScroll01, CK_IScroll02, CK_IScroll03;
        private ComboBox CB_IScroll01, CB_IScroll02;
        private GroupBox groupBox7;
        private ProgressBar logo_progressBar;
        private CheckBox checkBox01, checkBox02, checkBox03, checkBox05, checkBox08;
        private TextBox textBox01, textBox02, textBox03, textBox04, textBox05, textBox06, textBox07, textBox08;
        private Button button6, button2;
        private TextBox TX_CMD;
        private Button SendCmd_Bt;
        private CheckBox CK_TEXTmode;
        private NumericUpDown Codepage_num;
        private CheckBox CK_AddString;
        private TextBox Codepage_String;
        private CheckBox CK_Repeatmode;
        private NumericUpDown RepeatSpeed_num;
        private Button button3, button5, button7;
        private Panel panel2;
        private CheckBox checkBox2;
        private TextBox textBox1;
        private TextBox Record_TX;
        private ListView mediaList;
        private Button Bt_mediaAddbtn, Bt_mediaDelbtn, Bt_mediaClearbtn, Bt_mediaDwnBtn;
        private TextBox TX_duration;
        private CheckBox CB_mediaoverwriteCheck;
        private Label LB_tlsize, LB_mediaNeedUpdateCount, LB_DwnMediaName;
        private CustomProgressBar td820_GprogressBar;
        private System.ComponentModel.BackgroundWorker mediaDownload_bgWorker;
        private PictureBox PB_FontColor, PB_FontbgColor;
        private Label LB_fontColorDemo;
        private ComboBox CB_Brightness;
        private TextBox TB_logofilePath;
        private Button BT_logofileLoad, BT_logofileUpdate;
        private Label label10;
        private ProgressBar FUprogressBar;
    }
}
