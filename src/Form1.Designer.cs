namespace VFD_Setup
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.COMselect_CB = new System.Windows.Forms.ComboBox();
            this.Ethernet_Check = new System.Windows.Forms.CheckBox();
            this.Baudselect_CB = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.Model_CB = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.LB_FW = new System.Windows.Forms.Label();
            this.Get_Bt = new System.Windows.Forms.Button();
            this.Set_Bt = new System.Windows.Forms.Button();
            this.SetDef_Bt = new System.Windows.Forms.Button();
            this.Save_Bt = new System.Windows.Forms.Button();
            this.Load_Bt = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.CK_SP01 = new System.Windows.Forms.CheckBox();
            this.CK_SP02 = new System.Windows.Forms.CheckBox();
            this.CK_SP03 = new System.Windows.Forms.CheckBox();
            this.CK_SP04 = new System.Windows.Forms.CheckBox();
            this.CK_SP05 = new System.Windows.Forms.CheckBox();
            this.CK_SP06 = new System.Windows.Forms.CheckBox();
            this.CK_SP07 = new System.Windows.Forms.CheckBox();
            this.CK_SP08 = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.Bt_Basic = new System.Windows.Forms.Button();
            this.Bt_Msg01 = new System.Windows.Forms.Button();
            this.Bt_Msg02 = new System.Windows.Forms.Button();
            this.Bt_Text = new System.Windows.Forms.Button();
            this.Bt_ISP = new System.Windows.Forms.Button();
            this.Bt_Graphic = new System.Windows.Forms.Button();
            this.Bt_aSet = new System.Windows.Forms.Button();
            this.Bt_CMD = new System.Windows.Forms.Button();
            this.Bt_tdGraphic = new System.Windows.Forms.Button();
            this.BT_avd = new System.Windows.Forms.Button();
            this.LB_Basic01 = new System.Windows.Forms.Label();
            this.LB_Basic02 = new System.Windows.Forms.Label();
            this.LB_Basic03 = new System.Windows.Forms.Label();
            this.LB_Basic04 = new System.Windows.Forms.Label();
            this.LB_Basic05 = new System.Windows.Forms.Label();
            this.LB_Basic06 = new System.Windows.Forms.Label();
            this.LB_Basic07 = new System.Windows.Forms.Label();
            this.CB_Basic01 = new System.Windows.Forms.ComboBox();
            this.CB_Basic02 = new System.Windows.Forms.ComboBox();
            this.CB_Basic03 = new System.Windows.Forms.ComboBox();
            this.CB_Basic04 = new System.Windows.Forms.ComboBox();
            this.CB_Basic05 = new System.Windows.Forms.ComboBox();
            this.CB_Basic06 = new System.Windows.Forms.ComboBox();
            this.CB_Basic07 = new System.Windows.Forms.ComboBox();
            this.Acp_TB = new System.Windows.Forms.TextBox();
            this.TP_Basic = new System.Windows.Forms.TabPage();
            this.Scroll_CK1 = new System.Windows.Forms.CheckBox();
            this.TX_Msg01 = new System.Windows.Forms.TextBox();
            this.Scroll_CK2 = new System.Windows.Forms.CheckBox();
            this.TX_Msg02 = new System.Windows.Forms.TextBox();
            this.MsgL1_01 = new System.Windows.Forms.TextBox();
            this.MsgL1_02 = new System.Windows.Forms.TextBox();
            this.MsgL1_03 = new System.Windows.Forms.TextBox();
            this.MsgL1_04 = new System.Windows.Forms.TextBox();
            this.MsgL1_05 = new System.Windows.Forms.TextBox();
            this.MsgL1_06 = new System.Windows.Forms.TextBox();
            this.MsgL1_07 = new System.Windows.Forms.TextBox();
            this.MsgL1_08 = new System.Windows.Forms.TextBox();
            this.MsgL1_09 = new System.Windows.Forms.TextBox();
            this.MsgL1_10 = new System.Windows.Forms.TextBox();
            this.MsgL1_11 = new System.Windows.Forms.TextBox();
            this.MsgL1_12 = new System.Windows.Forms.TextBox();
            this.MsgL1_13 = new System.Windows.Forms.TextBox();
            this.MsgL1_14 = new System.Windows.Forms.TextBox();
            this.MsgL1_15 = new System.Windows.Forms.TextBox();
            this.MsgL1_16 = new System.Windows.Forms.TextBox();
            this.MsgL1_17 = new System.Windows.Forms.TextBox();
            this.MsgL1_18 = new System.Windows.Forms.TextBox();
            this.MsgL1_19 = new System.Windows.Forms.TextBox();
            this.MsgL1_20 = new System.Windows.Forms.TextBox();
            this.MsgL2_01 = new System.Windows.Forms.TextBox();
            this.MsgL2_02 = new System.Windows.Forms.TextBox();
            this.MsgL2_03 = new System.Windows.Forms.TextBox();
            this.MsgL2_04 = new System.Windows.Forms.TextBox();
            this.MsgL2_05 = new System.Windows.Forms.TextBox();
            this.MsgL2_06 = new System.Windows.Forms.TextBox();
            this.MsgL2_07 = new System.Windows.Forms.TextBox();
            this.MsgL2_08 = new System.Windows.Forms.TextBox();
            this.MsgL2_09 = new System.Windows.Forms.TextBox();
            this.MsgL2_10 = new System.Windows.Forms.TextBox();
            this.MsgL2_11 = new System.Windows.Forms.TextBox();
            this.MsgL2_12 = new System.Windows.Forms.TextBox();
            this.MsgL2_13 = new System.Windows.Forms.TextBox();
            this.MsgL2_14 = new System.Windows.Forms.TextBox();
            this.MsgL2_15 = new System.Windows.Forms.TextBox();
            this.MsgL2_16 = new System.Windows.Forms.TextBox();
            this.MsgL2_17 = new System.Windows.Forms.TextBox();
            this.MsgL2_18 = new System.Windows.Forms.TextBox();
            this.MsgL2_19 = new System.Windows.Forms.TextBox();
            this.MsgL2_20 = new System.Windows.Forms.TextBox();
            this.MsgL2_21 = new System.Windows.Forms.TextBox();
            this.MsgL2_22 = new System.Windows.Forms.TextBox();
            this.MsgL2_23 = new System.Windows.Forms.TextBox();
            this.MsgL2_24 = new System.Windows.Forms.TextBox();
            this.MsgL2_25 = new System.Windows.Forms.TextBox();
            this.MsgL2_26 = new System.Windows.Forms.TextBox();
            this.MsgL2_27 = new System.Windows.Forms.TextBox();
            this.MsgL2_28 = new System.Windows.Forms.TextBox();
            this.MsgL2_29 = new System.Windows.Forms.TextBox();
            this.MsgL2_30 = new System.Windows.Forms.TextBox();
            this.MsgL2_31 = new System.Windows.Forms.TextBox();
            this.MsgL2_32 = new System.Windows.Forms.TextBox();
            this.MsgL2_33 = new System.Windows.Forms.TextBox();
            this.MsgL2_34 = new System.Windows.Forms.TextBox();
            this.MsgL2_35 = new System.Windows.Forms.TextBox();
            this.MsgL2_36 = new System.Windows.Forms.TextBox();
            this.MsgL2_37 = new System.Windows.Forms.TextBox();
            this.MsgL2_38 = new System.Windows.Forms.TextBox();
            this.MsgL2_39 = new System.Windows.Forms.TextBox();
            this.MsgL2_40 = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.TP_Msg01 = new System.Windows.Forms.TabPage();
            this.Scroll4_CK1 = new System.Windows.Forms.CheckBox();
            this.Scroll4_CK2 = new System.Windows.Forms.CheckBox();
            this.Scroll4_CK3 = new System.Windows.Forms.CheckBox();
            this.Scroll4_CK4 = new System.Windows.Forms.CheckBox();
            this.Scroll4_CK5 = new System.Windows.Forms.CheckBox();
            this.Scroll4_CK6 = new System.Windows.Forms.CheckBox();
            this.Scroll4_CK7 = new System.Windows.Forms.CheckBox();
            this.Scroll4_CK8 = new System.Windows.Forms.CheckBox();
            this.TX_Msg4_01 = new System.Windows.Forms.TextBox();
            this.TX_Msg4_02 = new System.Windows.Forms.TextBox();
            this.TX_Msg4_03 = new System.Windows.Forms.TextBox();
            this.TX_Msg4_04 = new System.Windows.Forms.TextBox();
            this.TX_Msg4_05 = new System.Windows.Forms.TextBox();
            this.TX_Msg4_06 = new System.Windows.Forms.TextBox();
            this.TX_Msg4_07 = new System.Windows.Forms.TextBox();
            this.TX_Msg4_08 = new System.Windows.Forms.TextBox();
            this.TP_Msg02 = new System.Windows.Forms.TabPage();
            this.Text_T = new System.Windows.Forms.TextBox();
            this.Text_R = new System.Windows.Forms.TextBox();
            this.Text_C = new System.Windows.Forms.TextBox();
            this.RowCheckBox = new System.Windows.Forms.CheckBox();
            this.BlinkCheckBox = new System.Windows.Forms.CheckBox();
            this.Bt_Text01 = new System.Windows.Forms.Button();
            this.Bt_Text02 = new System.Windows.Forms.Button();
            this.Bt_Text03 = new System.Windows.Forms.Button();
            this.Bt_AllText = new System.Windows.Forms.Button();
            this.GB_Text = new System.Windows.Forms.GroupBox();
            this.CB_Codepage = new System.Windows.Forms.ComboBox();
            this.CB_InterChar = new System.Windows.Forms.ComboBox();
            this.Bt_ReCodepage = new System.Windows.Forms.Button();
            this.Bt_Codepage01 = new System.Windows.Forms.Button();
            this.Bt_Codepage02 = new System.Windows.Forms.Button();
            this.Bt_Codepage03 = new System.Windows.Forms.Button();
            this.Bt_Codepage04 = new System.Windows.Forms.Button();
            this.GB_Codepage = new System.Windows.Forms.GroupBox();
            this.button4 = new System.Windows.Forms.Button();
            this.TP_Text = new System.Windows.Forms.TabPage();
            this.textBox9 = new System.Windows.Forms.TextBox();
            this.LoadISP_Bt = new System.Windows.Forms.Button();
            this.DownISP_Bt = new System.Windows.Forms.Button();
            this.CK_Auto_C_F = new System.Windows.Forms.CheckBox();
            this.DownCW_Bt = new System.Windows.Forms.Button();
            this.DownFont_Bt = new System.Windows.Forms.Button();
            this.DownCW_CK = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.GB_LM730 = new System.Windows.Forms.GroupBox();
            this.button8 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.TP_ISP = new System.Windows.Forms.TabPage();
            this.PB_Graphic = new System.Windows.Forms.PictureBox();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            this.Bt_LoadImage = new System.Windows.Forms.Button();
            this.CB_ImageSetting01 = new System.Windows.Forms.ComboBox();
            this.CB_fix = new System.Windows.Forms.ComboBox();
            this.TB_ImageThreshold = new System.Windows.Forms.TrackBar();
            this.Bt_ImageThreshold = new System.Windows.Forms.Button();
            this.CK_ImageReverse = new System.Windows.Forms.CheckBox();
            this.Bt_ShowImage = new System.Windows.Forms.Button();
            this.LxB_G = new System.Windows.Forms.ListBox();
            this.Bt_Gadd = new System.Windows.Forms.Button();
            this.Bt_GDelete = new System.Windows.Forms.Button();
            this.Bt_GClear = new System.Windows.Forms.Button();
            this.Bt_GDown = new System.Windows.Forms.Button();
            this.Bt_GRead = new System.Windows.Forms.Button();
            this.CK_MsgLogo = new System.Windows.Forms.CheckBox();
            this.TX_Gsec = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBox8 = new System.Windows.Forms.ComboBox();
            this.button12 = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.Graphic_Start_addr = new System.Windows.Forms.TextBox();
            this.Graphic_end_addr = new System.Windows.Forms.TextBox();
            this.CK_IScroll02 = new System.Windows.Forms.CheckBox();
            this.CB_IScroll02 = new System.Windows.Forms.ComboBox();
            this.CK_IScroll03 = new System.Windows.Forms.CheckBox();
            this.CK_IScroll01 = new System.Windows.Forms.CheckBox();
            this.CB_IScroll01 = new System.Windows.Forms.ComboBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.logo_progressBar = new System.Windows.Forms.ProgressBar();
            this.TP_Graphic = new System.Windows.Forms.TabPage();
            this.checkBox01 = new System.Windows.Forms.CheckBox();
            this.checkBox02 = new System.Windows.Forms.CheckBox();
            this.checkBox03 = new System.Windows.Forms.CheckBox();
            this.checkBox05 = new System.Windows.Forms.CheckBox();
            this.checkBox08 = new System.Windows.Forms.CheckBox();
            this.textBox01 = new System.Windows.Forms.TextBox();
            this.textBox02 = new System.Windows.Forms.TextBox();
            this.textBox03 = new System.Windows.Forms.TextBox();
            this.textBox04 = new System.Windows.Forms.TextBox();
            this.textBox05 = new System.Windows.Forms.TextBox();
            this.textBox06 = new System.Windows.Forms.TextBox();
            this.textBox07 = new System.Windows.Forms.TextBox();
            this.textBox08 = new System.Windows.Forms.TextBox();
            this.button6 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.TP_aSet = new System.Windows.Forms.TabPage();
            this.TX_CMD = new System.Windows.Forms.TextBox();
            this.SendCmd_Bt = new System.Windows.Forms.Button();
            this.CK_TEXTmode = new System.Windows.Forms.CheckBox();
            this.Codepage_num = new System.Windows.Forms.NumericUpDown();
            this.CK_AddString = new System.Windows.Forms.CheckBox();
            this.Codepage_String = new System.Windows.Forms.TextBox();
            this.CK_Repeatmode = new System.Windows.Forms.CheckBox();
            this.RepeatSpeed_num = new System.Windows.Forms.NumericUpDown();
            this.button3 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.Record_TX = new System.Windows.Forms.TextBox();
            this.TP_CMD = new System.Windows.Forms.TabPage();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.mediaList = new System.Windows.Forms.ListView();
            this.Bt_mediaAddbtn = new System.Windows.Forms.Button();
            this.Bt_mediaDelbtn = new System.Windows.Forms.Button();
            this.Bt_mediaClearbtn = new System.Windows.Forms.Button();
            this.Bt_mediaDwnBtn = new System.Windows.Forms.Button();
            this.TX_duration = new System.Windows.Forms.TextBox();
            this.CB_mediaoverwriteCheck = new System.Windows.Forms.CheckBox();
            this.LB_tlsize = new System.Windows.Forms.Label();
            this.LB_mediaNeedUpdateCount = new System.Windows.Forms.Label();
            this.LB_DwnMediaName = new System.Windows.Forms.Label();
            this.td820_GprogressBar = new VFD_Setup.CustomProgressBar();
            this.mediaDownload_bgWorker = new System.ComponentModel.BackgroundWorker();
            this.TP_TDGraphic = new System.Windows.Forms.TabPage();
            this.PB_FontColor = new System.Windows.Forms.PictureBox();
            this.PB_FontbgColor = new System.Windows.Forms.PictureBox();
            this.LB_fontColorDemo = new System.Windows.Forms.Label();
            this.CB_Brightness = new System.Windows.Forms.ComboBox();
            this.TB_logofilePath = new System.Windows.Forms.TextBox();
            this.BT_logofileLoad = new System.Windows.Forms.Button();
            this.BT_logofileUpdate = new System.Windows.Forms.Button();
            this.TP_avd = new System.Windows.Forms.TabPage();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.label10 = new System.Windows.Forms.Label();
            this.FUprogressBar = new System.Windows.Forms.ProgressBar();
            this.TSMI_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_Load = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.File_TSM = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_Refresh = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_COM_TSS = new System.Windows.Forms.ToolStripSeparator();
            this.TSMI_COM = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_Pause = new System.Windows.Forms.ToolStripMenuItem();
            this.Adv_TSM = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.TP_Basic.SuspendLayout();
            this.panel1.SuspendLayout();
            this.TP_Msg01.SuspendLayout();
            this.TP_Msg02.SuspendLayout();
            this.GB_Text.SuspendLayout();
            this.GB_Codepage.SuspendLayout();
            this.TP_Text.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.TP_ISP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Graphic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_ImageThreshold)).BeginInit();
            this.groupBox7.SuspendLayout();
            this.TP_Graphic.SuspendLayout();
            this.TP_aSet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Codepage_num)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepeatSpeed_num)).BeginInit();
            this.panel2.SuspendLayout();
            this.TP_CMD.SuspendLayout();
            this.TP_TDGraphic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PB_FontColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_FontbgColor)).BeginInit();
            this.TP_avd.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // COMselect_CB
            // 
            this.COMselect_CB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.COMselect_CB.Location = new System.Drawing.Point(5, 5);
            this.COMselect_CB.Name = "COMselect_CB";
            this.COMselect_CB.Size = new System.Drawing.Size(300, 21);
            this.COMselect_CB.TabIndex = 0;
            this.COMselect_CB.DropDown += new System.EventHandler(this.COMselect_CB_DropDown);
            this.COMselect_CB.SelectedIndexChanged += new System.EventHandler(this.COMselect_CB_SelectedIndexChanged);
            // 
            // Ethernet_Check
            // 
            this.Ethernet_Check.Location = new System.Drawing.Point(312, 4);
            this.Ethernet_Check.Name = "Ethernet_Check";
            this.Ethernet_Check.Size = new System.Drawing.Size(75, 24);
            this.Ethernet_Check.TabIndex = 1;
            this.Ethernet_Check.Text = "Ethernet";
            // 
            // Baudselect_CB
            // 
            this.Baudselect_CB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Baudselect_CB.Items.AddRange(new object[] {
            "115200",
            "57600",
            "19200",
            "9600"});
            this.Baudselect_CB.Location = new System.Drawing.Point(390, 5);
            this.Baudselect_CB.Name = "Baudselect_CB";
            this.Baudselect_CB.Size = new System.Drawing.Size(80, 21);
            this.Baudselect_CB.TabIndex = 2;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(5, 38);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(45, 20);
            this.label11.Text = "Model";
            // 
            // Model_CB
            // 
            this.Model_CB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Model_CB.Location = new System.Drawing.Point(55, 35);
            this.Model_CB.Name = "Model_CB";
            this.Model_CB.Size = new System.Drawing.Size(160, 21);
            this.Model_CB.TabIndex = 3;
            this.Model_CB.SelectedIndexChanged += new System.EventHandler(this.Model_CB_SelectedIndexChanged);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(222, 38);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(40, 20);
            this.label14.Text = "RD";
            // 
            // LB_FW
            // 
            this.LB_FW.Location = new System.Drawing.Point(265, 38);
            this.LB_FW.Name = "LB_FW";
            this.LB_FW.Size = new System.Drawing.Size(205, 20);
            // 
            // Get_Bt
            // 
            this.Get_Bt.Location = new System.Drawing.Point(6, 18);
            this.Get_Bt.Name = "Get_Bt";
            this.Get_Bt.Size = new System.Drawing.Size(65, 25);
            this.Get_Bt.TabIndex = 0;
            this.Get_Bt.Text = "Get";
            this.Get_Bt.Click += new System.EventHandler(this.Get_Bt_Click);
            // 
            // Set_Bt
            // 
            this.Set_Bt.Location = new System.Drawing.Point(76, 18);
            this.Set_Bt.Name = "Set_Bt";
            this.Set_Bt.Size = new System.Drawing.Size(65, 25);
            this.Set_Bt.TabIndex = 1;
            this.Set_Bt.Text = "Set";
            this.Set_Bt.Click += new System.EventHandler(this.Set_Bt_Click);
            // 
            // SetDef_Bt
            // 
            this.SetDef_Bt.Location = new System.Drawing.Point(146, 18);
            this.SetDef_Bt.Name = "SetDef_Bt";
            this.SetDef_Bt.Size = new System.Drawing.Size(65, 25);
            this.SetDef_Bt.TabIndex = 2;
            this.SetDef_Bt.Text = "Default";
            this.SetDef_Bt.Click += new System.EventHandler(this.SetDef_Bt_Click);
            // 
            // Save_Bt
            // 
            this.Save_Bt.Location = new System.Drawing.Point(6, 50);
            this.Save_Bt.Name = "Save_Bt";
            this.Save_Bt.Size = new System.Drawing.Size(65, 25);
            this.Save_Bt.TabIndex = 3;
            this.Save_Bt.Text = "Save";
            this.Save_Bt.Click += new System.EventHandler(this.Save_Bt_Click);
            // 
            // Load_Bt
            // 
            this.Load_Bt.Location = new System.Drawing.Point(76, 50);
            this.Load_Bt.Name = "Load_Bt";
            this.Load_Bt.Size = new System.Drawing.Size(65, 25);
            this.Load_Bt.TabIndex = 4;
            this.Load_Bt.Text = "Load";
            this.Load_Bt.Click += new System.EventHandler(this.Load_Bt_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.Get_Bt);
            this.groupBox3.Controls.Add(this.Set_Bt);
            this.groupBox3.Controls.Add(this.SetDef_Bt);
            this.groupBox3.Controls.Add(this.Save_Bt);
            this.groupBox3.Controls.Add(this.Load_Bt);
            this.groupBox3.Location = new System.Drawing.Point(555, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(225, 85);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.Text = "Setting";
            // 
            // CK_SP01
            // 
            this.CK_SP01.Location = new System.Drawing.Point(6, 18);
            this.CK_SP01.Name = "CK_SP01";
            this.CK_SP01.Size = new System.Drawing.Size(62, 24);
            this.CK_SP01.TabIndex = 0;
            this.CK_SP01.Text = "SP1";
            // 
            // CK_SP02
            // 
            this.CK_SP02.Location = new System.Drawing.Point(71, 18);
            this.CK_SP02.Name = "CK_SP02";
            this.CK_SP02.Size = new System.Drawing.Size(62, 24);
            this.CK_SP02.TabIndex = 1;
            this.CK_SP02.Text = "SP2";
            // 
            // CK_SP03
            // 
            this.CK_SP03.Location = new System.Drawing.Point(136, 18);
            this.CK_SP03.Name = "CK_SP03";
            this.CK_SP03.Size = new System.Drawing.Size(62, 24);
            this.CK_SP03.TabIndex = 2;
            this.CK_SP03.Text = "SP3";
            // 
            // CK_SP04
            // 
            this.CK_SP04.Location = new System.Drawing.Point(201, 18);
            this.CK_SP04.Name = "CK_SP04";
            this.CK_SP04.Size = new System.Drawing.Size(62, 24);
            this.CK_SP04.TabIndex = 3;
            this.CK_SP04.Text = "SP4";
            // 
            // CK_SP05
            // 
            this.CK_SP05.Location = new System.Drawing.Point(6, 50);
            this.CK_SP05.Name = "CK_SP05";
            this.CK_SP05.Size = new System.Drawing.Size(62, 24);
            this.CK_SP05.TabIndex = 4;
            this.CK_SP05.Text = "SP5";
            // 
            // CK_SP06
            // 
            this.CK_SP06.Location = new System.Drawing.Point(71, 50);
            this.CK_SP06.Name = "CK_SP06";
            this.CK_SP06.Size = new System.Drawing.Size(62, 24);
            this.CK_SP06.TabIndex = 5;
            this.CK_SP06.Text = "SP6";
            // 
            // CK_SP07
            // 
            this.CK_SP07.Location = new System.Drawing.Point(136, 50);
            this.CK_SP07.Name = "CK_SP07";
            this.CK_SP07.Size = new System.Drawing.Size(62, 24);
            this.CK_SP07.TabIndex = 6;
            this.CK_SP07.Text = "SP7";
            // 
            // CK_SP08
            // 
            this.CK_SP08.Location = new System.Drawing.Point(201, 50);
            this.CK_SP08.Name = "CK_SP08";
            this.CK_SP08.Size = new System.Drawing.Size(62, 24);
            this.CK_SP08.TabIndex = 7;
            this.CK_SP08.Text = "SP8";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.CK_SP01);
            this.groupBox4.Controls.Add(this.CK_SP02);
            this.groupBox4.Controls.Add(this.CK_SP03);
            this.groupBox4.Controls.Add(this.CK_SP04);
            this.groupBox4.Controls.Add(this.CK_SP05);
            this.groupBox4.Controls.Add(this.CK_SP06);
            this.groupBox4.Controls.Add(this.CK_SP07);
            this.groupBox4.Controls.Add(this.CK_SP08);
            this.groupBox4.Location = new System.Drawing.Point(785, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(270, 85);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.Text = "Advanced";
            this.groupBox4.Visible = false;
            this.groupBox4.VisibleChanged += new System.EventHandler(this.groupBox4_VisibleChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.COMselect_CB);
            this.panel3.Controls.Add(this.Ethernet_Check);
            this.panel3.Controls.Add(this.Baudselect_CB);
            this.panel3.Controls.Add(this.label11);
            this.panel3.Controls.Add(this.Model_CB);
            this.panel3.Controls.Add(this.label14);
            this.panel3.Controls.Add(this.LB_FW);
            this.panel3.Controls.Add(this.groupBox3);
            this.panel3.Controls.Add(this.groupBox4);
            this.panel3.Location = new System.Drawing.Point(5, 30);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(990, 88);
            this.panel3.TabIndex = 1;
            // 
            // Bt_Basic
            // 
            this.Bt_Basic.Location = new System.Drawing.Point(12, 122);
            this.Bt_Basic.Name = "Bt_Basic";
            this.Bt_Basic.Size = new System.Drawing.Size(70, 25);
            this.Bt_Basic.TabIndex = 2;
            this.Bt_Basic.Text = "Basic";
            this.Bt_Basic.Click += new System.EventHandler(this.Bt_Basic_Click);
            // 
            // Bt_Msg01
            // 
            this.Bt_Msg01.Location = new System.Drawing.Point(87, 122);
            this.Bt_Msg01.Name = "Bt_Msg01";
            this.Bt_Msg01.Size = new System.Drawing.Size(70, 25);
            this.Bt_Msg01.TabIndex = 3;
            this.Bt_Msg01.Text = "Message";
            this.Bt_Msg01.Click += new System.EventHandler(this.Bt_Basic_Click);
            // 
            // Bt_Msg02
            // 
            this.Bt_Msg02.Location = new System.Drawing.Point(87, 122);
            this.Bt_Msg02.Name = "Bt_Msg02";
            this.Bt_Msg02.Size = new System.Drawing.Size(70, 25);
            this.Bt_Msg02.TabIndex = 4;
            this.Bt_Msg02.Text = "Message";
            this.Bt_Msg02.Click += new System.EventHandler(this.Bt_Basic_Click);
            // 
            // Bt_Text
            // 
            this.Bt_Text.Location = new System.Drawing.Point(162, 122);
            this.Bt_Text.Name = "Bt_Text";
            this.Bt_Text.Size = new System.Drawing.Size(70, 25);
            this.Bt_Text.TabIndex = 5;
            this.Bt_Text.Text = "Test";
            this.Bt_Text.Click += new System.EventHandler(this.Bt_Basic_Click);
            // 
            // Bt_ISP
            // 
            this.Bt_ISP.Location = new System.Drawing.Point(237, 122);
            this.Bt_ISP.Name = "Bt_ISP";
            this.Bt_ISP.Size = new System.Drawing.Size(70, 25);
            this.Bt_ISP.TabIndex = 6;
            this.Bt_ISP.Text = "ISP";
            this.Bt_ISP.Click += new System.EventHandler(this.Bt_Basic_Click);
            // 
            // Bt_Graphic
            // 
            this.Bt_Graphic.Location = new System.Drawing.Point(312, 122);
            this.Bt_Graphic.Name = "Bt_Graphic";
            this.Bt_Graphic.Size = new System.Drawing.Size(70, 25);
            this.Bt_Graphic.TabIndex = 7;
            this.Bt_Graphic.Text = "Graphic";
            this.Bt_Graphic.Visible = false;
            this.Bt_Graphic.Click += new System.EventHandler(this.Bt_Basic_Click);
            // 
            // Bt_aSet
            // 
            this.Bt_aSet.Location = new System.Drawing.Point(687, 122);
            this.Bt_aSet.Name = "Bt_aSet";
            this.Bt_aSet.Size = new System.Drawing.Size(70, 25);
            this.Bt_aSet.TabIndex = 8;
            this.Bt_aSet.Text = "USB ID";
            this.Bt_aSet.Click += new System.EventHandler(this.Bt_Basic_Click);
            // 
            // Bt_CMD
            // 
            this.Bt_CMD.Location = new System.Drawing.Point(462, 122);
            this.Bt_CMD.Name = "Bt_CMD";
            this.Bt_CMD.Size = new System.Drawing.Size(70, 25);
            this.Bt_CMD.TabIndex = 9;
            this.Bt_CMD.Text = "Command";
            this.Bt_CMD.Click += new System.EventHandler(this.Bt_Basic_Click);
            // 
            // Bt_tdGraphic
            // 
            this.Bt_tdGraphic.Location = new System.Drawing.Point(537, 122);
            this.Bt_tdGraphic.Name = "Bt_tdGraphic";
            this.Bt_tdGraphic.Size = new System.Drawing.Size(70, 25);
            this.Bt_tdGraphic.TabIndex = 10;
            this.Bt_tdGraphic.Text = "Media";
            this.Bt_tdGraphic.Click += new System.EventHandler(this.Bt_Basic_Click);
            // 
            // BT_avd
            // 
            this.BT_avd.Location = new System.Drawing.Point(612, 122);
            this.BT_avd.Name = "BT_avd";
            this.BT_avd.Size = new System.Drawing.Size(70, 25);
            this.BT_avd.TabIndex = 11;
            this.BT_avd.Text = "Display";
            this.BT_avd.Visible = false;
            this.BT_avd.Click += new System.EventHandler(this.Bt_Basic_Click);
            // 
            // LB_Basic01
            // 
            this.LB_Basic01.Location = new System.Drawing.Point(10, 13);
            this.LB_Basic01.Name = "LB_Basic01";
            this.LB_Basic01.Size = new System.Drawing.Size(110, 20);
            this.LB_Basic01.Text = "Baud rate";
            // 
            // LB_Basic02
            // 
            this.LB_Basic02.Location = new System.Drawing.Point(10, 43);
            this.LB_Basic02.Name = "LB_Basic02";
            this.LB_Basic02.Size = new System.Drawing.Size(110, 20);
            this.LB_Basic02.Text = "Screen mode";
            // 
            // LB_Basic03
            // 
            this.LB_Basic03.Location = new System.Drawing.Point(10, 73);
            this.LB_Basic03.Name = "LB_Basic03";
            this.LB_Basic03.Size = new System.Drawing.Size(110, 20);
            this.LB_Basic03.Text = "Inter char";
            // 
            // LB_Basic04
            // 
            this.LB_Basic04.Location = new System.Drawing.Point(10, 103);
            this.LB_Basic04.Name = "LB_Basic04";
            this.LB_Basic04.Size = new System.Drawing.Size(110, 20);
            this.LB_Basic04.Text = "Code page";
            // 
            // LB_Basic05
            // 
            this.LB_Basic05.Location = new System.Drawing.Point(10, 133);
            this.LB_Basic05.Name = "LB_Basic05";
            this.LB_Basic05.Size = new System.Drawing.Size(110, 20);
            this.LB_Basic05.Text = "Command mode";
            // 
            // LB_Basic06
            // 
            this.LB_Basic06.Location = new System.Drawing.Point(10, 163);
            this.LB_Basic06.Name = "LB_Basic06";
            this.LB_Basic06.Size = new System.Drawing.Size(110, 20);
            this.LB_Basic06.Text = "Standby";
            // 
            // LB_Basic07
            // 
            this.LB_Basic07.Location = new System.Drawing.Point(10, 193);
            this.LB_Basic07.Name = "LB_Basic07";
            this.LB_Basic07.Size = new System.Drawing.Size(110, 20);
            this.LB_Basic07.Text = "Msg type";
            this.LB_Basic07.Visible = false;
            // 
            // CB_Basic01
            // 
            this.CB_Basic01.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_Basic01.Location = new System.Drawing.Point(125, 10);
            this.CB_Basic01.Name = "CB_Basic01";
            this.CB_Basic01.Size = new System.Drawing.Size(300, 21);
            this.CB_Basic01.TabIndex = 0;
            // 
            // CB_Basic02
            // 
            this.CB_Basic02.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_Basic02.Location = new System.Drawing.Point(125, 40);
            this.CB_Basic02.Name = "CB_Basic02";
            this.CB_Basic02.Size = new System.Drawing.Size(300, 21);
            this.CB_Basic02.TabIndex = 1;
            // 
            // CB_Basic03
            // 
            this.CB_Basic03.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_Basic03.Location = new System.Drawing.Point(125, 70);
            this.CB_Basic03.Name = "CB_Basic03";
            this.CB_Basic03.Size = new System.Drawing.Size(300, 21);
            this.CB_Basic03.TabIndex = 2;
            this.CB_Basic03.SelectedIndexChanged += new System.EventHandler(this.comboBox3_SelectedIndexChanged);
            // 
            // CB_Basic04
            // 
            this.CB_Basic04.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_Basic04.Location = new System.Drawing.Point(125, 100);
            this.CB_Basic04.Name = "CB_Basic04";
            this.CB_Basic04.Size = new System.Drawing.Size(300, 21);
            this.CB_Basic04.TabIndex = 3;
            this.CB_Basic04.SelectedIndexChanged += new System.EventHandler(this.comboBox4_SelectedIndexChanged);
            // 
            // CB_Basic05
            // 
            this.CB_Basic05.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_Basic05.Location = new System.Drawing.Point(125, 130);
            this.CB_Basic05.Name = "CB_Basic05";
            this.CB_Basic05.Size = new System.Drawing.Size(300, 21);
            this.CB_Basic05.TabIndex = 4;
            // 
            // CB_Basic06
            // 
            this.CB_Basic06.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_Basic06.Items.AddRange(new object[] {
            "Off",
            "1 min",
            "5 min",
            "10 min",
            "15 min",
            "20 min",
            "25 min",
            "30 min",
            "35 min",
            "40 min",
            "45 min"});
            this.CB_Basic06.Location = new System.Drawing.Point(125, 160);
            this.CB_Basic06.Name = "CB_Basic06";
            this.CB_Basic06.Size = new System.Drawing.Size(300, 21);
            this.CB_Basic06.TabIndex = 5;
            // 
            // CB_Basic07
            // 
            this.CB_Basic07.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_Basic07.Location = new System.Drawing.Point(125, 190);
            this.CB_Basic07.Name = "CB_Basic07";
            this.CB_Basic07.Size = new System.Drawing.Size(300, 21);
            this.CB_Basic07.TabIndex = 6;
            this.CB_Basic07.Visible = false;
            // 
            // Acp_TB
            // 
            this.Acp_TB.Location = new System.Drawing.Point(430, 100);
            this.Acp_TB.Name = "Acp_TB";
            this.Acp_TB.Size = new System.Drawing.Size(60, 20);
            this.Acp_TB.TabIndex = 7;
            // 
            // TP_Basic
            // 
            this.TP_Basic.Controls.Add(this.LB_Basic01);
            this.TP_Basic.Controls.Add(this.LB_Basic02);
            this.TP_Basic.Controls.Add(this.LB_Basic03);
            this.TP_Basic.Controls.Add(this.LB_Basic04);
            this.TP_Basic.Controls.Add(this.LB_Basic05);
            this.TP_Basic.Controls.Add(this.LB_Basic06);
            this.TP_Basic.Controls.Add(this.LB_Basic07);
            this.TP_Basic.Controls.Add(this.CB_Basic01);
            this.TP_Basic.Controls.Add(this.CB_Basic02);
            this.TP_Basic.Controls.Add(this.CB_Basic03);
            this.TP_Basic.Controls.Add(this.CB_Basic04);
            this.TP_Basic.Controls.Add(this.CB_Basic05);
            this.TP_Basic.Controls.Add(this.CB_Basic06);
            this.TP_Basic.Controls.Add(this.CB_Basic07);
            this.TP_Basic.Controls.Add(this.Acp_TB);
            this.TP_Basic.Name = "TP_Basic";
            this.TP_Basic.TabIndex = 0;
            this.TP_Basic.Text = "Basic";
            // 
            // Scroll_CK1
            // 
            this.Scroll_CK1.Location = new System.Drawing.Point(10, 8);
            this.Scroll_CK1.Name = "Scroll_CK1";
            this.Scroll_CK1.Size = new System.Drawing.Size(90, 24);
            this.Scroll_CK1.TabIndex = 0;
            this.Scroll_CK1.Text = "Scroll 1";
            // 
            // TX_Msg01
            // 
            this.TX_Msg01.Location = new System.Drawing.Point(105, 10);
            this.TX_Msg01.Name = "TX_Msg01";
            this.TX_Msg01.Size = new System.Drawing.Size(400, 20);
            this.TX_Msg01.TabIndex = 1;
            this.TX_Msg01.Leave += new System.EventHandler(this.Msg01_Leave);
            // 
            // Scroll_CK2
            // 
            this.Scroll_CK2.Location = new System.Drawing.Point(10, 38);
            this.Scroll_CK2.Name = "Scroll_CK2";
            this.Scroll_CK2.Size = new System.Drawing.Size(90, 24);
            this.Scroll_CK2.TabIndex = 2;
            this.Scroll_CK2.Text = "Scroll 2";
            this.Scroll_CK2.CheckedChanged += new System.EventHandler(this.Scroll_CK2_CheckedChanged);
            // 
            // TX_Msg02
            // 
            this.TX_Msg02.Location = new System.Drawing.Point(105, 40);
            this.TX_Msg02.Name = "TX_Msg02";
            this.TX_Msg02.Size = new System.Drawing.Size(400, 20);
            this.TX_Msg02.TabIndex = 3;
            this.TX_Msg02.Leave += new System.EventHandler(this.Msg02_Leave);
            // 
            // MsgL1_01
            // 
            this.MsgL1_01.Location = new System.Drawing.Point(5, 5);
            this.MsgL1_01.Name = "MsgL1_01";
            this.MsgL1_01.Size = new System.Drawing.Size(42, 20);
            this.MsgL1_01.TabIndex = 0;
            this.MsgL1_01.TextChanged += new System.EventHandler(this.MsgL1_TextChanged);
            this.MsgL1_01.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL1_01.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL1_02
            // 
            this.MsgL1_02.Location = new System.Drawing.Point(51, 5);
            this.MsgL1_02.Name = "MsgL1_02";
            this.MsgL1_02.Size = new System.Drawing.Size(42, 20);
            this.MsgL1_02.TabIndex = 1;
            this.MsgL1_02.TextChanged += new System.EventHandler(this.MsgL1_TextChanged);
            this.MsgL1_02.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL1_02.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL1_03
            // 
            this.MsgL1_03.Location = new System.Drawing.Point(97, 5);
            this.MsgL1_03.Name = "MsgL1_03";
            this.MsgL1_03.Size = new System.Drawing.Size(42, 20);
            this.MsgL1_03.TabIndex = 2;
            this.MsgL1_03.TextChanged += new System.EventHandler(this.MsgL1_TextChanged);
            this.MsgL1_03.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL1_03.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL1_04
            // 
            this.MsgL1_04.Location = new System.Drawing.Point(143, 5);
            this.MsgL1_04.Name = "MsgL1_04";
            this.MsgL1_04.Size = new System.Drawing.Size(42, 20);
            this.MsgL1_04.TabIndex = 3;
            this.MsgL1_04.TextChanged += new System.EventHandler(this.MsgL1_TextChanged);
            this.MsgL1_04.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL1_04.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL1_05
            // 
            this.MsgL1_05.Location = new System.Drawing.Point(189, 5);
            this.MsgL1_05.Name = "MsgL1_05";
            this.MsgL1_05.Size = new System.Drawing.Size(42, 20);
            this.MsgL1_05.TabIndex = 4;
            this.MsgL1_05.TextChanged += new System.EventHandler(this.MsgL1_TextChanged);
            this.MsgL1_05.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL1_05.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL1_06
            // 
            this.MsgL1_06.Location = new System.Drawing.Point(235, 5);
            this.MsgL1_06.Name = "MsgL1_06";
            this.MsgL1_06.Size = new System.Drawing.Size(42, 20);
            this.MsgL1_06.TabIndex = 5;
            this.MsgL1_06.TextChanged += new System.EventHandler(this.MsgL1_TextChanged);
            this.MsgL1_06.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL1_06.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL1_07
            // 
            this.MsgL1_07.Location = new System.Drawing.Point(281, 5);
            this.MsgL1_07.Name = "MsgL1_07";
            this.MsgL1_07.Size = new System.Drawing.Size(42, 20);
            this.MsgL1_07.TabIndex = 6;
            this.MsgL1_07.TextChanged += new System.EventHandler(this.MsgL1_TextChanged);
            this.MsgL1_07.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL1_07.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL1_08
            // 
            this.MsgL1_08.Location = new System.Drawing.Point(327, 5);
            this.MsgL1_08.Name = "MsgL1_08";
            this.MsgL1_08.Size = new System.Drawing.Size(42, 20);
            this.MsgL1_08.TabIndex = 7;
            this.MsgL1_08.TextChanged += new System.EventHandler(this.MsgL1_TextChanged);
            this.MsgL1_08.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL1_08.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL1_09
            // 
            this.MsgL1_09.Location = new System.Drawing.Point(373, 5);
            this.MsgL1_09.Name = "MsgL1_09";
            this.MsgL1_09.Size = new System.Drawing.Size(42, 20);
            this.MsgL1_09.TabIndex = 8;
            this.MsgL1_09.TextChanged += new System.EventHandler(this.MsgL1_TextChanged);
            this.MsgL1_09.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL1_09.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL1_10
            // 
            this.MsgL1_10.Location = new System.Drawing.Point(419, 5);
            this.MsgL1_10.Name = "MsgL1_10";
            this.MsgL1_10.Size = new System.Drawing.Size(42, 20);
            this.MsgL1_10.TabIndex = 9;
            this.MsgL1_10.TextChanged += new System.EventHandler(this.MsgL1_TextChanged);
            this.MsgL1_10.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL1_10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL1_11
            // 
            this.MsgL1_11.Location = new System.Drawing.Point(465, 5);
            this.MsgL1_11.Name = "MsgL1_11";
            this.MsgL1_11.Size = new System.Drawing.Size(42, 20);
            this.MsgL1_11.TabIndex = 10;
            this.MsgL1_11.TextChanged += new System.EventHandler(this.MsgL1_TextChanged);
            this.MsgL1_11.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL1_11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL1_12
            // 
            this.MsgL1_12.Location = new System.Drawing.Point(511, 5);
            this.MsgL1_12.Name = "MsgL1_12";
            this.MsgL1_12.Size = new System.Drawing.Size(42, 20);
            this.MsgL1_12.TabIndex = 11;
            this.MsgL1_12.TextChanged += new System.EventHandler(this.MsgL1_TextChanged);
            this.MsgL1_12.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL1_12.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL1_13
            // 
            this.MsgL1_13.Location = new System.Drawing.Point(557, 5);
            this.MsgL1_13.Name = "MsgL1_13";
            this.MsgL1_13.Size = new System.Drawing.Size(42, 20);
            this.MsgL1_13.TabIndex = 12;
            this.MsgL1_13.TextChanged += new System.EventHandler(this.MsgL1_TextChanged);
            this.MsgL1_13.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL1_13.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL1_14
            // 
            this.MsgL1_14.Location = new System.Drawing.Point(603, 5);
            this.MsgL1_14.Name = "MsgL1_14";
            this.MsgL1_14.Size = new System.Drawing.Size(42, 20);
            this.MsgL1_14.TabIndex = 13;
            this.MsgL1_14.TextChanged += new System.EventHandler(this.MsgL1_TextChanged);
            this.MsgL1_14.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL1_14.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL1_15
            // 
            this.MsgL1_15.Location = new System.Drawing.Point(649, 5);
            this.MsgL1_15.Name = "MsgL1_15";
            this.MsgL1_15.Size = new System.Drawing.Size(42, 20);
            this.MsgL1_15.TabIndex = 14;
            this.MsgL1_15.TextChanged += new System.EventHandler(this.MsgL1_TextChanged);
            this.MsgL1_15.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL1_15.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL1_16
            // 
            this.MsgL1_16.Location = new System.Drawing.Point(695, 5);
            this.MsgL1_16.Name = "MsgL1_16";
            this.MsgL1_16.Size = new System.Drawing.Size(42, 20);
            this.MsgL1_16.TabIndex = 15;
            this.MsgL1_16.TextChanged += new System.EventHandler(this.MsgL1_TextChanged);
            this.MsgL1_16.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL1_16.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL1_17
            // 
            this.MsgL1_17.Location = new System.Drawing.Point(741, 5);
            this.MsgL1_17.Name = "MsgL1_17";
            this.MsgL1_17.Size = new System.Drawing.Size(42, 20);
            this.MsgL1_17.TabIndex = 16;
            this.MsgL1_17.TextChanged += new System.EventHandler(this.MsgL1_TextChanged);
            this.MsgL1_17.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL1_17.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL1_18
            // 
            this.MsgL1_18.Location = new System.Drawing.Point(787, 5);
            this.MsgL1_18.Name = "MsgL1_18";
            this.MsgL1_18.Size = new System.Drawing.Size(42, 20);
            this.MsgL1_18.TabIndex = 17;
            this.MsgL1_18.TextChanged += new System.EventHandler(this.MsgL1_TextChanged);
            this.MsgL1_18.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL1_18.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL1_19
            // 
            this.MsgL1_19.Location = new System.Drawing.Point(833, 5);
            this.MsgL1_19.Name = "MsgL1_19";
            this.MsgL1_19.Size = new System.Drawing.Size(42, 20);
            this.MsgL1_19.TabIndex = 18;
            this.MsgL1_19.TextChanged += new System.EventHandler(this.MsgL1_TextChanged);
            this.MsgL1_19.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL1_19.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL1_20
            // 
            this.MsgL1_20.Location = new System.Drawing.Point(879, 5);
            this.MsgL1_20.Name = "MsgL1_20";
            this.MsgL1_20.Size = new System.Drawing.Size(42, 20);
            this.MsgL1_20.TabIndex = 19;
            this.MsgL1_20.TextChanged += new System.EventHandler(this.MsgL1_TextChanged);
            this.MsgL1_20.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL1_20.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_01
            // 
            this.MsgL2_01.Location = new System.Drawing.Point(5, 40);
            this.MsgL2_01.Name = "MsgL2_01";
            this.MsgL2_01.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_01.TabIndex = 20;
            this.MsgL2_01.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_01.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_01.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_02
            // 
            this.MsgL2_02.Location = new System.Drawing.Point(51, 40);
            this.MsgL2_02.Name = "MsgL2_02";
            this.MsgL2_02.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_02.TabIndex = 21;
            this.MsgL2_02.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_02.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_02.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_03
            // 
            this.MsgL2_03.Location = new System.Drawing.Point(97, 40);
            this.MsgL2_03.Name = "MsgL2_03";
            this.MsgL2_03.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_03.TabIndex = 22;
            this.MsgL2_03.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_03.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_03.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_04
            // 
            this.MsgL2_04.Location = new System.Drawing.Point(143, 40);
            this.MsgL2_04.Name = "MsgL2_04";
            this.MsgL2_04.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_04.TabIndex = 23;
            this.MsgL2_04.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_04.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_04.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_05
            // 
            this.MsgL2_05.Location = new System.Drawing.Point(189, 40);
            this.MsgL2_05.Name = "MsgL2_05";
            this.MsgL2_05.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_05.TabIndex = 24;
            this.MsgL2_05.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_05.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_05.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_06
            // 
            this.MsgL2_06.Location = new System.Drawing.Point(235, 40);
            this.MsgL2_06.Name = "MsgL2_06";
            this.MsgL2_06.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_06.TabIndex = 25;
            this.MsgL2_06.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_06.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_06.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_07
            // 
            this.MsgL2_07.Location = new System.Drawing.Point(281, 40);
            this.MsgL2_07.Name = "MsgL2_07";
            this.MsgL2_07.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_07.TabIndex = 26;
            this.MsgL2_07.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_07.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_07.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_08
            // 
            this.MsgL2_08.Location = new System.Drawing.Point(327, 40);
            this.MsgL2_08.Name = "MsgL2_08";
            this.MsgL2_08.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_08.TabIndex = 27;
            this.MsgL2_08.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_08.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_08.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_09
            // 
            this.MsgL2_09.Location = new System.Drawing.Point(373, 40);
            this.MsgL2_09.Name = "MsgL2_09";
            this.MsgL2_09.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_09.TabIndex = 28;
            this.MsgL2_09.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_09.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_09.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_10
            // 
            this.MsgL2_10.Location = new System.Drawing.Point(419, 40);
            this.MsgL2_10.Name = "MsgL2_10";
            this.MsgL2_10.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_10.TabIndex = 29;
            this.MsgL2_10.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_10.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_11
            // 
            this.MsgL2_11.Location = new System.Drawing.Point(465, 40);
            this.MsgL2_11.Name = "MsgL2_11";
            this.MsgL2_11.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_11.TabIndex = 30;
            this.MsgL2_11.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_11.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_12
            // 
            this.MsgL2_12.Location = new System.Drawing.Point(511, 40);
            this.MsgL2_12.Name = "MsgL2_12";
            this.MsgL2_12.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_12.TabIndex = 31;
            this.MsgL2_12.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_12.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_12.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_13
            // 
            this.MsgL2_13.Location = new System.Drawing.Point(557, 40);
            this.MsgL2_13.Name = "MsgL2_13";
            this.MsgL2_13.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_13.TabIndex = 32;
            this.MsgL2_13.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_13.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_13.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_14
            // 
            this.MsgL2_14.Location = new System.Drawing.Point(603, 40);
            this.MsgL2_14.Name = "MsgL2_14";
            this.MsgL2_14.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_14.TabIndex = 33;
            this.MsgL2_14.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_14.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_14.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_15
            // 
            this.MsgL2_15.Location = new System.Drawing.Point(649, 40);
            this.MsgL2_15.Name = "MsgL2_15";
            this.MsgL2_15.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_15.TabIndex = 34;
            this.MsgL2_15.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_15.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_15.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_16
            // 
            this.MsgL2_16.Location = new System.Drawing.Point(695, 40);
            this.MsgL2_16.Name = "MsgL2_16";
            this.MsgL2_16.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_16.TabIndex = 35;
            this.MsgL2_16.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_16.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_16.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_17
            // 
            this.MsgL2_17.Location = new System.Drawing.Point(741, 40);
            this.MsgL2_17.Name = "MsgL2_17";
            this.MsgL2_17.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_17.TabIndex = 36;
            this.MsgL2_17.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_17.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_17.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_18
            // 
            this.MsgL2_18.Location = new System.Drawing.Point(787, 40);
            this.MsgL2_18.Name = "MsgL2_18";
            this.MsgL2_18.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_18.TabIndex = 37;
            this.MsgL2_18.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_18.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_18.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_19
            // 
            this.MsgL2_19.Location = new System.Drawing.Point(833, 40);
            this.MsgL2_19.Name = "MsgL2_19";
            this.MsgL2_19.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_19.TabIndex = 38;
            this.MsgL2_19.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_19.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_19.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_20
            // 
            this.MsgL2_20.Location = new System.Drawing.Point(879, 40);
            this.MsgL2_20.Name = "MsgL2_20";
            this.MsgL2_20.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_20.TabIndex = 39;
            this.MsgL2_20.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_20.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_20.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_21
            // 
            this.MsgL2_21.Location = new System.Drawing.Point(5, 70);
            this.MsgL2_21.Name = "MsgL2_21";
            this.MsgL2_21.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_21.TabIndex = 40;
            this.MsgL2_21.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_21.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_21.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_22
            // 
            this.MsgL2_22.Location = new System.Drawing.Point(51, 70);
            this.MsgL2_22.Name = "MsgL2_22";
            this.MsgL2_22.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_22.TabIndex = 41;
            this.MsgL2_22.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_22.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_22.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_23
            // 
            this.MsgL2_23.Location = new System.Drawing.Point(97, 70);
            this.MsgL2_23.Name = "MsgL2_23";
            this.MsgL2_23.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_23.TabIndex = 42;
            this.MsgL2_23.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_23.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_23.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_24
            // 
            this.MsgL2_24.Location = new System.Drawing.Point(143, 70);
            this.MsgL2_24.Name = "MsgL2_24";
            this.MsgL2_24.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_24.TabIndex = 43;
            this.MsgL2_24.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_24.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_24.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_25
            // 
            this.MsgL2_25.Location = new System.Drawing.Point(189, 70);
            this.MsgL2_25.Name = "MsgL2_25";
            this.MsgL2_25.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_25.TabIndex = 44;
            this.MsgL2_25.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_25.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_25.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_26
            // 
            this.MsgL2_26.Location = new System.Drawing.Point(235, 70);
            this.MsgL2_26.Name = "MsgL2_26";
            this.MsgL2_26.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_26.TabIndex = 45;
            this.MsgL2_26.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_26.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_26.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_27
            // 
            this.MsgL2_27.Location = new System.Drawing.Point(281, 70);
            this.MsgL2_27.Name = "MsgL2_27";
            this.MsgL2_27.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_27.TabIndex = 46;
            this.MsgL2_27.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_27.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_27.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_28
            // 
            this.MsgL2_28.Location = new System.Drawing.Point(327, 70);
            this.MsgL2_28.Name = "MsgL2_28";
            this.MsgL2_28.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_28.TabIndex = 47;
            this.MsgL2_28.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_28.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_28.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_29
            // 
            this.MsgL2_29.Location = new System.Drawing.Point(373, 70);
            this.MsgL2_29.Name = "MsgL2_29";
            this.MsgL2_29.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_29.TabIndex = 48;
            this.MsgL2_29.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_29.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_29.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_30
            // 
            this.MsgL2_30.Location = new System.Drawing.Point(419, 70);
            this.MsgL2_30.Name = "MsgL2_30";
            this.MsgL2_30.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_30.TabIndex = 49;
            this.MsgL2_30.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_30.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_30.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_31
            // 
            this.MsgL2_31.Location = new System.Drawing.Point(465, 70);
            this.MsgL2_31.Name = "MsgL2_31";
            this.MsgL2_31.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_31.TabIndex = 50;
            this.MsgL2_31.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_31.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_31.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_32
            // 
            this.MsgL2_32.Location = new System.Drawing.Point(511, 70);
            this.MsgL2_32.Name = "MsgL2_32";
            this.MsgL2_32.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_32.TabIndex = 51;
            this.MsgL2_32.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_32.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_32.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_33
            // 
            this.MsgL2_33.Location = new System.Drawing.Point(557, 70);
            this.MsgL2_33.Name = "MsgL2_33";
            this.MsgL2_33.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_33.TabIndex = 52;
            this.MsgL2_33.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_33.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_33.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_34
            // 
            this.MsgL2_34.Location = new System.Drawing.Point(603, 70);
            this.MsgL2_34.Name = "MsgL2_34";
            this.MsgL2_34.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_34.TabIndex = 53;
            this.MsgL2_34.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_34.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_34.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_35
            // 
            this.MsgL2_35.Location = new System.Drawing.Point(649, 70);
            this.MsgL2_35.Name = "MsgL2_35";
            this.MsgL2_35.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_35.TabIndex = 54;
            this.MsgL2_35.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_35.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_35.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_36
            // 
            this.MsgL2_36.Location = new System.Drawing.Point(695, 70);
            this.MsgL2_36.Name = "MsgL2_36";
            this.MsgL2_36.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_36.TabIndex = 55;
            this.MsgL2_36.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_36.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_36.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_37
            // 
            this.MsgL2_37.Location = new System.Drawing.Point(741, 70);
            this.MsgL2_37.Name = "MsgL2_37";
            this.MsgL2_37.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_37.TabIndex = 56;
            this.MsgL2_37.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_37.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_37.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_38
            // 
            this.MsgL2_38.Location = new System.Drawing.Point(787, 70);
            this.MsgL2_38.Name = "MsgL2_38";
            this.MsgL2_38.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_38.TabIndex = 57;
            this.MsgL2_38.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_38.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_38.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_39
            // 
            this.MsgL2_39.Location = new System.Drawing.Point(833, 70);
            this.MsgL2_39.Name = "MsgL2_39";
            this.MsgL2_39.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_39.TabIndex = 58;
            this.MsgL2_39.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_39.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_39.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // MsgL2_40
            // 
            this.MsgL2_40.Location = new System.Drawing.Point(879, 70);
            this.MsgL2_40.Name = "MsgL2_40";
            this.MsgL2_40.Size = new System.Drawing.Size(42, 20);
            this.MsgL2_40.TabIndex = 59;
            this.MsgL2_40.TextChanged += new System.EventHandler(this.MsgL2_TextChanged);
            this.MsgL2_40.Enter += new System.EventHandler(this.Msg_Enter);
            this.MsgL2_40.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Msg_MouseDown);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.MsgL1_01);
            this.panel1.Controls.Add(this.MsgL1_02);
            this.panel1.Controls.Add(this.MsgL1_03);
            this.panel1.Controls.Add(this.MsgL1_04);
            this.panel1.Controls.Add(this.MsgL1_05);
            this.panel1.Controls.Add(this.MsgL1_06);
            this.panel1.Controls.Add(this.MsgL1_07);
            this.panel1.Controls.Add(this.MsgL1_08);
            this.panel1.Controls.Add(this.MsgL1_09);
            this.panel1.Controls.Add(this.MsgL1_10);
            this.panel1.Controls.Add(this.MsgL1_11);
            this.panel1.Controls.Add(this.MsgL1_12);
            this.panel1.Controls.Add(this.MsgL1_13);
            this.panel1.Controls.Add(this.MsgL1_14);
            this.panel1.Controls.Add(this.MsgL1_15);
            this.panel1.Controls.Add(this.MsgL1_16);
            this.panel1.Controls.Add(this.MsgL1_17);
            this.panel1.Controls.Add(this.MsgL1_18);
            this.panel1.Controls.Add(this.MsgL1_19);
            this.panel1.Controls.Add(this.MsgL1_20);
            this.panel1.Controls.Add(this.MsgL2_01);
            this.panel1.Controls.Add(this.MsgL2_02);
            this.panel1.Controls.Add(this.MsgL2_03);
            this.panel1.Controls.Add(this.MsgL2_04);
            this.panel1.Controls.Add(this.MsgL2_05);
            this.panel1.Controls.Add(this.MsgL2_06);
            this.panel1.Controls.Add(this.MsgL2_07);
            this.panel1.Controls.Add(this.MsgL2_08);
            this.panel1.Controls.Add(this.MsgL2_09);
            this.panel1.Controls.Add(this.MsgL2_10);
            this.panel1.Controls.Add(this.MsgL2_11);
            this.panel1.Controls.Add(this.MsgL2_12);
            this.panel1.Controls.Add(this.MsgL2_13);
            this.panel1.Controls.Add(this.MsgL2_14);
            this.panel1.Controls.Add(this.MsgL2_15);
            this.panel1.Controls.Add(this.MsgL2_16);
            this.panel1.Controls.Add(this.MsgL2_17);
            this.panel1.Controls.Add(this.MsgL2_18);
            this.panel1.Controls.Add(this.MsgL2_19);
            this.panel1.Controls.Add(this.MsgL2_20);
            this.panel1.Controls.Add(this.MsgL2_21);
            this.panel1.Controls.Add(this.MsgL2_22);
            this.panel1.Controls.Add(this.MsgL2_23);
            this.panel1.Controls.Add(this.MsgL2_24);
            this.panel1.Controls.Add(this.MsgL2_25);
            this.panel1.Controls.Add(this.MsgL2_26);
            this.panel1.Controls.Add(this.MsgL2_27);
            this.panel1.Controls.Add(this.MsgL2_28);
            this.panel1.Controls.Add(this.MsgL2_29);
            this.panel1.Controls.Add(this.MsgL2_30);
            this.panel1.Controls.Add(this.MsgL2_31);
            this.panel1.Controls.Add(this.MsgL2_32);
            this.panel1.Controls.Add(this.MsgL2_33);
            this.panel1.Controls.Add(this.MsgL2_34);
            this.panel1.Controls.Add(this.MsgL2_35);
            this.panel1.Controls.Add(this.MsgL2_36);
            this.panel1.Controls.Add(this.MsgL2_37);
            this.panel1.Controls.Add(this.MsgL2_38);
            this.panel1.Controls.Add(this.MsgL2_39);
            this.panel1.Controls.Add(this.MsgL2_40);
            this.panel1.Location = new System.Drawing.Point(10, 75);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(960, 105);
            this.panel1.TabIndex = 4;
            // 
            // TP_Msg01
            // 
            this.TP_Msg01.Controls.Add(this.Scroll_CK1);
            this.TP_Msg01.Controls.Add(this.TX_Msg01);
            this.TP_Msg01.Controls.Add(this.Scroll_CK2);
            this.TP_Msg01.Controls.Add(this.TX_Msg02);
            this.TP_Msg01.Controls.Add(this.panel1);
            this.TP_Msg01.Name = "TP_Msg01";
            this.TP_Msg01.TabIndex = 1;
            this.TP_Msg01.Text = "Message";
            // 
            // Scroll4_CK1
            // 
            this.Scroll4_CK1.Location = new System.Drawing.Point(10, 8);
            this.Scroll4_CK1.Name = "Scroll4_CK1";
            this.Scroll4_CK1.Size = new System.Drawing.Size(80, 24);
            this.Scroll4_CK1.TabIndex = 0;
            this.Scroll4_CK1.Text = "Scroll 1";
            // 
            // Scroll4_CK2
            // 
            this.Scroll4_CK2.Location = new System.Drawing.Point(10, 38);
            this.Scroll4_CK2.Name = "Scroll4_CK2";
            this.Scroll4_CK2.Size = new System.Drawing.Size(80, 24);
            this.Scroll4_CK2.TabIndex = 2;
            this.Scroll4_CK2.Text = "Scroll 2";
            // 
            // Scroll4_CK3
            // 
            this.Scroll4_CK3.Location = new System.Drawing.Point(10, 68);
            this.Scroll4_CK3.Name = "Scroll4_CK3";
            this.Scroll4_CK3.Size = new System.Drawing.Size(80, 24);
            this.Scroll4_CK3.TabIndex = 4;
            this.Scroll4_CK3.Text = "Scroll 3";
            // 
            // Scroll4_CK4
            // 
            this.Scroll4_CK4.Location = new System.Drawing.Point(10, 98);
            this.Scroll4_CK4.Name = "Scroll4_CK4";
            this.Scroll4_CK4.Size = new System.Drawing.Size(80, 24);
            this.Scroll4_CK4.TabIndex = 6;
            this.Scroll4_CK4.Text = "Scroll 4";
            // 
            // Scroll4_CK5
            // 
            this.Scroll4_CK5.Location = new System.Drawing.Point(10, 128);
            this.Scroll4_CK5.Name = "Scroll4_CK5";
            this.Scroll4_CK5.Size = new System.Drawing.Size(80, 24);
            this.Scroll4_CK5.TabIndex = 8;
            this.Scroll4_CK5.Text = "Scroll 5";
            // 
            // Scroll4_CK6
            // 
            this.Scroll4_CK6.Location = new System.Drawing.Point(10, 158);
            this.Scroll4_CK6.Name = "Scroll4_CK6";
            this.Scroll4_CK6.Size = new System.Drawing.Size(80, 24);
            this.Scroll4_CK6.TabIndex = 10;
            this.Scroll4_CK6.Text = "Scroll 6";
            // 
            // Scroll4_CK7
            // 
            this.Scroll4_CK7.Location = new System.Drawing.Point(10, 188);
            this.Scroll4_CK7.Name = "Scroll4_CK7";
            this.Scroll4_CK7.Size = new System.Drawing.Size(80, 24);
            this.Scroll4_CK7.TabIndex = 12;
            this.Scroll4_CK7.Text = "Scroll 7";
            // 
            // Scroll4_CK8
            // 
            this.Scroll4_CK8.Location = new System.Drawing.Point(10, 218);
            this.Scroll4_CK8.Name = "Scroll4_CK8";
            this.Scroll4_CK8.Size = new System.Drawing.Size(80, 24);
            this.Scroll4_CK8.TabIndex = 14;
            this.Scroll4_CK8.Text = "Scroll 8";
            // 
            // TX_Msg4_01
            // 
            this.TX_Msg4_01.Location = new System.Drawing.Point(95, 10);
            this.TX_Msg4_01.Name = "TX_Msg4_01";
            this.TX_Msg4_01.Size = new System.Drawing.Size(500, 20);
            this.TX_Msg4_01.TabIndex = 1;
            // 
            // TX_Msg4_02
            // 
            this.TX_Msg4_02.Location = new System.Drawing.Point(95, 40);
            this.TX_Msg4_02.Name = "TX_Msg4_02";
            this.TX_Msg4_02.Size = new System.Drawing.Size(500, 20);
            this.TX_Msg4_02.TabIndex = 3;
            // 
            // TX_Msg4_03
            // 
            this.TX_Msg4_03.Location = new System.Drawing.Point(95, 70);
            this.TX_Msg4_03.Name = "TX_Msg4_03";
            this.TX_Msg4_03.Size = new System.Drawing.Size(500, 20);
            this.TX_Msg4_03.TabIndex = 5;
            // 
            // TX_Msg4_04
            // 
            this.TX_Msg4_04.Location = new System.Drawing.Point(95, 100);
            this.TX_Msg4_04.Name = "TX_Msg4_04";
            this.TX_Msg4_04.Size = new System.Drawing.Size(500, 20);
            this.TX_Msg4_04.TabIndex = 7;
            // 
            // TX_Msg4_05
            // 
            this.TX_Msg4_05.Location = new System.Drawing.Point(95, 130);
            this.TX_Msg4_05.Name = "TX_Msg4_05";
            this.TX_Msg4_05.Size = new System.Drawing.Size(500, 20);
            this.TX_Msg4_05.TabIndex = 9;
            // 
            // TX_Msg4_06
            // 
            this.TX_Msg4_06.Location = new System.Drawing.Point(95, 160);
            this.TX_Msg4_06.Name = "TX_Msg4_06";
            this.TX_Msg4_06.Size = new System.Drawing.Size(500, 20);
            this.TX_Msg4_06.TabIndex = 11;
            // 
            // TX_Msg4_07
            // 
            this.TX_Msg4_07.Location = new System.Drawing.Point(95, 190);
            this.TX_Msg4_07.Name = "TX_Msg4_07";
            this.TX_Msg4_07.Size = new System.Drawing.Size(500, 20);
            this.TX_Msg4_07.TabIndex = 13;
            // 
            // TX_Msg4_08
            // 
            this.TX_Msg4_08.Location = new System.Drawing.Point(95, 220);
            this.TX_Msg4_08.Name = "TX_Msg4_08";
            this.TX_Msg4_08.Size = new System.Drawing.Size(500, 20);
            this.TX_Msg4_08.TabIndex = 15;
            // 
            // TP_Msg02
            // 
            this.TP_Msg02.Controls.Add(this.Scroll4_CK1);
            this.TP_Msg02.Controls.Add(this.Scroll4_CK2);
            this.TP_Msg02.Controls.Add(this.Scroll4_CK3);
            this.TP_Msg02.Controls.Add(this.Scroll4_CK4);
            this.TP_Msg02.Controls.Add(this.Scroll4_CK5);
            this.TP_Msg02.Controls.Add(this.Scroll4_CK6);
            this.TP_Msg02.Controls.Add(this.Scroll4_CK7);
            this.TP_Msg02.Controls.Add(this.Scroll4_CK8);
            this.TP_Msg02.Controls.Add(this.TX_Msg4_01);
            this.TP_Msg02.Controls.Add(this.TX_Msg4_02);
            this.TP_Msg02.Controls.Add(this.TX_Msg4_03);
            this.TP_Msg02.Controls.Add(this.TX_Msg4_04);
            this.TP_Msg02.Controls.Add(this.TX_Msg4_05);
            this.TP_Msg02.Controls.Add(this.TX_Msg4_06);
            this.TP_Msg02.Controls.Add(this.TX_Msg4_07);
            this.TP_Msg02.Controls.Add(this.TX_Msg4_08);
            this.TP_Msg02.Name = "TP_Msg02";
            this.TP_Msg02.TabIndex = 2;
            this.TP_Msg02.Text = "Message 4";
            // 
            // Text_T
            // 
            this.Text_T.Location = new System.Drawing.Point(10, 22);
            this.Text_T.Name = "Text_T";
            this.Text_T.Size = new System.Drawing.Size(300, 20);
            this.Text_T.TabIndex = 0;
            this.Text_T.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Text_T_KeyDown);
            // 
            // Text_R
            // 
            this.Text_R.Location = new System.Drawing.Point(10, 52);
            this.Text_R.Name = "Text_R";
            this.Text_R.Size = new System.Drawing.Size(40, 20);
            this.Text_R.TabIndex = 1;
            this.Text_R.Text = "1";
            // 
            // Text_C
            // 
            this.Text_C.Location = new System.Drawing.Point(60, 52);
            this.Text_C.Name = "Text_C";
            this.Text_C.Size = new System.Drawing.Size(40, 20);
            this.Text_C.TabIndex = 2;
            this.Text_C.Text = "1";
            // 
            // RowCheckBox
            // 
            this.RowCheckBox.Location = new System.Drawing.Point(10, 80);
            this.RowCheckBox.Name = "RowCheckBox";
            this.RowCheckBox.Size = new System.Drawing.Size(80, 24);
            this.RowCheckBox.TabIndex = 5;
            this.RowCheckBox.Text = "Reverse";
            // 
            // BlinkCheckBox
            // 
            this.BlinkCheckBox.Location = new System.Drawing.Point(100, 80);
            this.BlinkCheckBox.Name = "BlinkCheckBox";
            this.BlinkCheckBox.Size = new System.Drawing.Size(80, 24);
            this.BlinkCheckBox.TabIndex = 6;
            this.BlinkCheckBox.Text = "Blink";
            // 
            // Bt_Text01
            // 
            this.Bt_Text01.Location = new System.Drawing.Point(320, 20);
            this.Bt_Text01.Name = "Bt_Text01";
            this.Bt_Text01.Size = new System.Drawing.Size(130, 25);
            this.Bt_Text01.TabIndex = 7;
            this.Bt_Text01.Text = "Text 1";
            this.Bt_Text01.Click += new System.EventHandler(this.Bt_Test_Click);
            // 
            // Bt_Text02
            // 
            this.Bt_Text02.Location = new System.Drawing.Point(320, 50);
            this.Bt_Text02.Name = "Bt_Text02";
            this.Bt_Text02.Size = new System.Drawing.Size(130, 25);
            this.Bt_Text02.TabIndex = 8;
            this.Bt_Text02.Text = "Text 2 (row, col)";
            this.Bt_Text02.Click += new System.EventHandler(this.Bt_Test_Click);
            // 
            // Bt_Text03
            // 
            this.Bt_Text03.Location = new System.Drawing.Point(320, 80);
            this.Bt_Text03.Name = "Bt_Text03";
            this.Bt_Text03.Size = new System.Drawing.Size(130, 25);
            this.Bt_Text03.TabIndex = 9;
            this.Bt_Text03.Text = "Text 3";
            this.Bt_Text03.Click += new System.EventHandler(this.Bt_Test_Click);
            // 
            // Bt_AllText
            // 
            this.Bt_AllText.Location = new System.Drawing.Point(320, 110);
            this.Bt_AllText.Name = "Bt_AllText";
            this.Bt_AllText.Size = new System.Drawing.Size(130, 25);
            this.Bt_AllText.TabIndex = 10;
            this.Bt_AllText.Text = "All text";
            this.Bt_AllText.Click += new System.EventHandler(this.Bt_Test_Click);
            // 
            // GB_Text
            // 
            this.GB_Text.Controls.Add(this.Text_T);
            this.GB_Text.Controls.Add(this.Text_R);
            this.GB_Text.Controls.Add(this.Text_C);
            this.GB_Text.Controls.Add(this.RowCheckBox);
            this.GB_Text.Controls.Add(this.BlinkCheckBox);
            this.GB_Text.Controls.Add(this.Bt_Text01);
            this.GB_Text.Controls.Add(this.Bt_Text02);
            this.GB_Text.Controls.Add(this.Bt_Text03);
            this.GB_Text.Controls.Add(this.Bt_AllText);
            this.GB_Text.Location = new System.Drawing.Point(10, 10);
            this.GB_Text.Name = "GB_Text";
            this.GB_Text.Size = new System.Drawing.Size(460, 150);
            this.GB_Text.TabIndex = 0;
            this.GB_Text.Text = "Text";
            // 
            // CB_Codepage
            // 
            this.CB_Codepage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_Codepage.Location = new System.Drawing.Point(10, 22);
            this.CB_Codepage.Name = "CB_Codepage";
            this.CB_Codepage.Size = new System.Drawing.Size(200, 21);
            this.CB_Codepage.TabIndex = 0;
            this.CB_Codepage.DropDown += new System.EventHandler(this.CB_Codepage_DropDown);
            // 
            // CB_InterChar
            // 
            this.CB_InterChar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_InterChar.Location = new System.Drawing.Point(10, 22);
            this.CB_InterChar.Name = "CB_InterChar";
            this.CB_InterChar.Size = new System.Drawing.Size(200, 21);
            this.CB_InterChar.TabIndex = 1;
            this.CB_InterChar.Visible = false;
            // 
            // Bt_ReCodepage
            // 
            this.Bt_ReCodepage.Location = new System.Drawing.Point(220, 20);
            this.Bt_ReCodepage.Name = "Bt_ReCodepage";
            this.Bt_ReCodepage.Size = new System.Drawing.Size(80, 25);
            this.Bt_ReCodepage.TabIndex = 2;
            this.Bt_ReCodepage.Text = "Refresh";
            this.Bt_ReCodepage.Click += new System.EventHandler(this.Bt_ReCodepage_Click);
            // 
            // Bt_Codepage01
            // 
            this.Bt_Codepage01.Location = new System.Drawing.Point(10, 60);
            this.Bt_Codepage01.Name = "Bt_Codepage01";
            this.Bt_Codepage01.Size = new System.Drawing.Size(110, 40);
            this.Bt_Codepage01.TabIndex = 3;
            this.Bt_Codepage01.Text = "拉丁/希腊/斯拉夫";
            this.Bt_Codepage01.Click += new System.EventHandler(this.Bt_Test_Click);
            // 
            // Bt_Codepage02
            // 
            this.Bt_Codepage02.Location = new System.Drawing.Point(125, 60);
            this.Bt_Codepage02.Name = "Bt_Codepage02";
            this.Bt_Codepage02.Size = new System.Drawing.Size(110, 40);
            this.Bt_Codepage02.TabIndex = 4;
            this.Bt_Codepage02.Text = "阿拉伯/希伯来/泰语/楚文";
            this.Bt_Codepage02.Click += new System.EventHandler(this.Bt_Test_Click);
            // 
            // Bt_Codepage03
            // 
            this.Bt_Codepage03.Location = new System.Drawing.Point(240, 60);
            this.Bt_Codepage03.Name = "Bt_Codepage03";
            this.Bt_Codepage03.Size = new System.Drawing.Size(110, 40);
            this.Bt_Codepage03.TabIndex = 5;
            this.Bt_Codepage03.Text = "日/中/韩";
            this.Bt_Codepage03.Click += new System.EventHandler(this.Bt_Test_Click);
            // 
            // Bt_Codepage04
            // 
            this.Bt_Codepage04.Location = new System.Drawing.Point(355, 60);
            this.Bt_Codepage04.Name = "Bt_Codepage04";
            this.Bt_Codepage04.Size = new System.Drawing.Size(110, 40);
            this.Bt_Codepage04.TabIndex = 6;
            this.Bt_Codepage04.Text = "自定義";
            this.Bt_Codepage04.Click += new System.EventHandler(this.Bt_Test_Click);
            // 
            // GB_Codepage
            // 
            this.GB_Codepage.Controls.Add(this.CB_Codepage);
            this.GB_Codepage.Controls.Add(this.CB_InterChar);
            this.GB_Codepage.Controls.Add(this.Bt_ReCodepage);
            this.GB_Codepage.Controls.Add(this.Bt_Codepage01);
            this.GB_Codepage.Controls.Add(this.Bt_Codepage02);
            this.GB_Codepage.Controls.Add(this.Bt_Codepage03);
            this.GB_Codepage.Controls.Add(this.Bt_Codepage04);
            this.GB_Codepage.Location = new System.Drawing.Point(480, 10);
            this.GB_Codepage.Name = "GB_Codepage";
            this.GB_Codepage.Size = new System.Drawing.Size(480, 150);
            this.GB_Codepage.TabIndex = 1;
            this.GB_Codepage.Text = "CODE PAGE";
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(10, 170);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(150, 25);
            this.button4.TabIndex = 2;
            this.button4.Text = "II. 國際字符集";
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // TP_Text
            // 
            this.TP_Text.Controls.Add(this.GB_Text);
            this.TP_Text.Controls.Add(this.GB_Codepage);
            this.TP_Text.Controls.Add(this.button4);
            this.TP_Text.Name = "TP_Text";
            this.TP_Text.TabIndex = 3;
            this.TP_Text.Text = "Test";
            // 
            // textBox9
            // 
            this.textBox9.Location = new System.Drawing.Point(10, 12);
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new System.Drawing.Size(500, 20);
            this.textBox9.TabIndex = 0;
            // 
            // LoadISP_Bt
            // 
            this.LoadISP_Bt.Location = new System.Drawing.Point(515, 10);
            this.LoadISP_Bt.Name = "LoadISP_Bt";
            this.LoadISP_Bt.Size = new System.Drawing.Size(30, 23);
            this.LoadISP_Bt.TabIndex = 1;
            this.LoadISP_Bt.Text = "...";
            this.LoadISP_Bt.Click += new System.EventHandler(this.LoadISP_Bt_Click);
            // 
            // DownISP_Bt
            // 
            this.DownISP_Bt.Location = new System.Drawing.Point(550, 10);
            this.DownISP_Bt.Name = "DownISP_Bt";
            this.DownISP_Bt.Size = new System.Drawing.Size(80, 23);
            this.DownISP_Bt.TabIndex = 2;
            this.DownISP_Bt.Text = "Update";
            this.DownISP_Bt.Click += new System.EventHandler(this.DownISP_Bt_Click);
            // 
            // CK_Auto_C_F
            // 
            this.CK_Auto_C_F.Location = new System.Drawing.Point(640, 10);
            this.CK_Auto_C_F.Name = "CK_Auto_C_F";
            this.CK_Auto_C_F.Size = new System.Drawing.Size(160, 24);
            this.CK_Auto_C_F.TabIndex = 3;
            this.CK_Auto_C_F.Text = "Auto CW && Font";
            // 
            // DownCW_Bt
            // 
            this.DownCW_Bt.Location = new System.Drawing.Point(73, 20);
            this.DownCW_Bt.Name = "DownCW_Bt";
            this.DownCW_Bt.Size = new System.Drawing.Size(120, 25);
            this.DownCW_Bt.TabIndex = 0;
            this.DownCW_Bt.Text = "CodeWrite";
            // 
            // DownFont_Bt
            // 
            this.DownFont_Bt.Location = new System.Drawing.Point(276, 20);
            this.DownFont_Bt.Name = "DownFont_Bt";
            this.DownFont_Bt.Size = new System.Drawing.Size(120, 25);
            this.DownFont_Bt.TabIndex = 1;
            this.DownFont_Bt.Text = "DownFont";
            this.DownFont_Bt.Click += new System.EventHandler(this.DownFont_Bt_Click);
            // 
            // DownCW_CK
            // 
            this.DownCW_CK.Location = new System.Drawing.Point(405, 20);
            this.DownCW_CK.Name = "DownCW_CK";
            this.DownCW_CK.Size = new System.Drawing.Size(110, 24);
            this.DownCW_CK.TabIndex = 2;
            this.DownCW_CK.Text = "CW only";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.DownCW_Bt);
            this.groupBox2.Controls.Add(this.DownFont_Bt);
            this.groupBox2.Controls.Add(this.DownCW_CK);
            this.groupBox2.Location = new System.Drawing.Point(10, 45);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(520, 60);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.Text = "DownFont && CodeWrite";
            // 
            // GB_LM730
            // 
            this.GB_LM730.Location = new System.Drawing.Point(10, 110);
            this.GB_LM730.Name = "GB_LM730";
            this.GB_LM730.Size = new System.Drawing.Size(520, 145);
            this.GB_LM730.TabIndex = 5;
            this.GB_LM730.Text = "LM730";
            this.GB_LM730.Visible = false;
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(10, 265);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(120, 25);
            this.button8.TabIndex = 6;
            this.button8.Text = "ASC font";
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(135, 265);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(120, 25);
            this.button9.TabIndex = 7;
            this.button9.Text = "LCM font";
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(260, 265);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(120, 25);
            this.button10.TabIndex = 8;
            this.button10.Text = "CJK font";
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // button11
            // 
            this.button11.Location = new System.Drawing.Point(385, 265);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(120, 25);
            this.button11.TabIndex = 9;
            this.button11.Text = "Code page + CJK";
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // TP_ISP
            // 
            this.TP_ISP.Controls.Add(this.textBox9);
            this.TP_ISP.Controls.Add(this.LoadISP_Bt);
            this.TP_ISP.Controls.Add(this.DownISP_Bt);
            this.TP_ISP.Controls.Add(this.CK_Auto_C_F);
            this.TP_ISP.Controls.Add(this.groupBox2);
            this.TP_ISP.Controls.Add(this.GB_LM730);
            this.TP_ISP.Controls.Add(this.button8);
            this.TP_ISP.Controls.Add(this.button9);
            this.TP_ISP.Controls.Add(this.button10);
            this.TP_ISP.Controls.Add(this.button11);
            this.TP_ISP.Name = "TP_ISP";
            this.TP_ISP.TabIndex = 4;
            this.TP_ISP.Text = "ISP";
            // 
            // PB_Graphic
            // 
            this.PB_Graphic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PB_Graphic.Location = new System.Drawing.Point(10, 10);
            this.PB_Graphic.Name = "PB_Graphic";
            this.PB_Graphic.Size = new System.Drawing.Size(322, 34);
            this.PB_Graphic.TabStop = false;
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.LargeChange = 1;
            this.vScrollBar1.Location = new System.Drawing.Point(334, 10);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 34);
            this.vScrollBar1.TabIndex = 0;
            this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.ScrollBar_Scroll);
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.LargeChange = 1;
            this.hScrollBar1.Location = new System.Drawing.Point(10, 46);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(322, 17);
            this.hScrollBar1.TabIndex = 1;
            this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.ScrollBar_Scroll);
            // 
            // Bt_LoadImage
            // 
            this.Bt_LoadImage.Location = new System.Drawing.Point(360, 10);
            this.Bt_LoadImage.Name = "Bt_LoadImage";
            this.Bt_LoadImage.Size = new System.Drawing.Size(90, 25);
            this.Bt_LoadImage.TabIndex = 2;
            this.Bt_LoadImage.Text = "Load image";
            this.Bt_LoadImage.Click += new System.EventHandler(this.Bt_LoadImage_Click);
            // 
            // CB_ImageSetting01
            // 
            this.CB_ImageSetting01.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_ImageSetting01.Items.AddRange(new object[] {
            "Original size",
            "Stretch 320x32",
            "Fit width",
            "Fit height"});
            this.CB_ImageSetting01.Location = new System.Drawing.Point(455, 12);
            this.CB_ImageSetting01.Name = "CB_ImageSetting01";
            this.CB_ImageSetting01.Size = new System.Drawing.Size(130, 21);
            this.CB_ImageSetting01.TabIndex = 3;
            this.CB_ImageSetting01.SelectedIndexChanged += new System.EventHandler(this.CB_ImageSetting01_SelectedIndexChanged);
            // 
            // CB_fix
            // 
            this.CB_fix.Items.AddRange(new object[] {
            "1000",
            "1250",
            "1500",
            "2000",
            "750",
            "500"});
            this.CB_fix.Location = new System.Drawing.Point(590, 12);
            this.CB_fix.Name = "CB_fix";
            this.CB_fix.Size = new System.Drawing.Size(70, 21);
            this.CB_fix.TabIndex = 4;
            // 
            // TB_ImageThreshold
            // 
            this.TB_ImageThreshold.Location = new System.Drawing.Point(360, 40);
            this.TB_ImageThreshold.Maximum = 255;
            this.TB_ImageThreshold.Name = "TB_ImageThreshold";
            this.TB_ImageThreshold.Size = new System.Drawing.Size(220, 45);
            this.TB_ImageThreshold.TabIndex = 5;
            this.TB_ImageThreshold.TickFrequency = 16;
            this.TB_ImageThreshold.Value = 128;
            this.TB_ImageThreshold.Scroll += new System.EventHandler(this.TB_ImageThreshold_Scroll);
            // 
            // Bt_ImageThreshold
            // 
            this.Bt_ImageThreshold.Location = new System.Drawing.Point(585, 40);
            this.Bt_ImageThreshold.Name = "Bt_ImageThreshold";
            this.Bt_ImageThreshold.Size = new System.Drawing.Size(60, 25);
            this.Bt_ImageThreshold.TabIndex = 6;
            this.Bt_ImageThreshold.Text = "Reset";
            this.Bt_ImageThreshold.Click += new System.EventHandler(this.Bt_ImageThreshold_Click);
            // 
            // CK_ImageReverse
            // 
            this.CK_ImageReverse.Location = new System.Drawing.Point(650, 40);
            this.CK_ImageReverse.Name = "CK_ImageReverse";
            this.CK_ImageReverse.Size = new System.Drawing.Size(80, 24);
            this.CK_ImageReverse.TabIndex = 7;
            this.CK_ImageReverse.Text = "Reverse";
            this.CK_ImageReverse.CheckedChanged += new System.EventHandler(this.CK_ImageReverse_CheckedChanged);
            // 
            // Bt_ShowImage
            // 
            this.Bt_ShowImage.Location = new System.Drawing.Point(740, 40);
            this.Bt_ShowImage.Name = "Bt_ShowImage";
            this.Bt_ShowImage.Size = new System.Drawing.Size(80, 25);
            this.Bt_ShowImage.TabIndex = 8;
            this.Bt_ShowImage.Text = "Show";
            this.Bt_ShowImage.Click += new System.EventHandler(this.Bt_ShowImage_Click);
            // 
            // LxB_G
            // 
            this.LxB_G.Location = new System.Drawing.Point(10, 90);
            this.LxB_G.Name = "LxB_G";
            this.LxB_G.Size = new System.Drawing.Size(150, 160);
            this.LxB_G.TabIndex = 9;
            // 
            // Bt_Gadd
            // 
            this.Bt_Gadd.Location = new System.Drawing.Point(165, 90);
            this.Bt_Gadd.Name = "Bt_Gadd";
            this.Bt_Gadd.Size = new System.Drawing.Size(80, 25);
            this.Bt_Gadd.TabIndex = 10;
            this.Bt_Gadd.Text = "Add";
            this.Bt_Gadd.Click += new System.EventHandler(this.Bt_Gadd_Click);
            // 
            // Bt_GDelete
            // 
            this.Bt_GDelete.Location = new System.Drawing.Point(165, 120);
            this.Bt_GDelete.Name = "Bt_GDelete";
            this.Bt_GDelete.Size = new System.Drawing.Size(80, 25);
            this.Bt_GDelete.TabIndex = 11;
            this.Bt_GDelete.Text = "Delete";
            this.Bt_GDelete.Click += new System.EventHandler(this.Bt_GDelete_Click);
            // 
            // Bt_GClear
            // 
            this.Bt_GClear.Location = new System.Drawing.Point(165, 150);
            this.Bt_GClear.Name = "Bt_GClear";
            this.Bt_GClear.Size = new System.Drawing.Size(80, 25);
            this.Bt_GClear.TabIndex = 12;
            this.Bt_GClear.Text = "Clear";
            this.Bt_GClear.Click += new System.EventHandler(this.Bt_GClear_Click);
            // 
            // Bt_GDown
            // 
            this.Bt_GDown.Location = new System.Drawing.Point(165, 180);
            this.Bt_GDown.Name = "Bt_GDown";
            this.Bt_GDown.Size = new System.Drawing.Size(80, 25);
            this.Bt_GDown.TabIndex = 13;
            this.Bt_GDown.Text = "Download";
            this.Bt_GDown.Click += new System.EventHandler(this.Bt_GDown_Click);
            // 
            // Bt_GRead
            // 
            this.Bt_GRead.Location = new System.Drawing.Point(165, 210);
            this.Bt_GRead.Name = "Bt_GRead";
            this.Bt_GRead.Size = new System.Drawing.Size(80, 25);
            this.Bt_GRead.TabIndex = 14;
            this.Bt_GRead.Text = "Read";
            this.Bt_GRead.Click += new System.EventHandler(this.Bt_GRead_Click);
            // 
            // CK_MsgLogo
            // 
            this.CK_MsgLogo.Location = new System.Drawing.Point(260, 90);
            this.CK_MsgLogo.Name = "CK_MsgLogo";
            this.CK_MsgLogo.Size = new System.Drawing.Size(120, 24);
            this.CK_MsgLogo.TabIndex = 15;
            this.CK_MsgLogo.Text = "Logo message";
            // 
            // TX_Gsec
            // 
            this.TX_Gsec.Location = new System.Drawing.Point(385, 92);
            this.TX_Gsec.Name = "TX_Gsec";
            this.TX_Gsec.Size = new System.Drawing.Size(40, 20);
            this.TX_Gsec.TabIndex = 16;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(430, 95);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(200, 20);
            // 
            // comboBox8
            // 
            this.comboBox8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox8.Location = new System.Drawing.Point(260, 125);
            this.comboBox8.Name = "comboBox8";
            this.comboBox8.Size = new System.Drawing.Size(60, 21);
            this.comboBox8.TabIndex = 17;
            // 
            // button12
            // 
            this.button12.Location = new System.Drawing.Point(325, 123);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(80, 25);
            this.button12.TabIndex = 18;
            this.button12.Text = "Show logo";
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(260, 160);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(80, 20);
            this.label9.Text = "Start / End";
            // 
            // Graphic_Start_addr
            // 
            this.Graphic_Start_addr.Location = new System.Drawing.Point(345, 157);
            this.Graphic_Start_addr.Name = "Graphic_Start_addr";
            this.Graphic_Start_addr.Size = new System.Drawing.Size(40, 20);
            this.Graphic_Start_addr.TabIndex = 19;
            this.Graphic_Start_addr.Text = "1";
            // 
            // Graphic_end_addr
            // 
            this.Graphic_end_addr.Location = new System.Drawing.Point(390, 157);
            this.Graphic_end_addr.Name = "Graphic_end_addr";
            this.Graphic_end_addr.Size = new System.Drawing.Size(40, 20);
            this.Graphic_end_addr.TabIndex = 20;
            this.Graphic_end_addr.Text = "1";
            // 
            // CK_IScroll02
            // 
            this.CK_IScroll02.Location = new System.Drawing.Point(260, 185);
            this.CK_IScroll02.Name = "CK_IScroll02";
            this.CK_IScroll02.Size = new System.Drawing.Size(100, 24);
            this.CK_IScroll02.TabIndex = 21;
            this.CK_IScroll02.Text = "iScroll 2";
            // 
            // CB_IScroll02
            // 
            this.CB_IScroll02.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_IScroll02.Location = new System.Drawing.Point(365, 187);
            this.CB_IScroll02.Name = "CB_IScroll02";
            this.CB_IScroll02.Size = new System.Drawing.Size(100, 21);
            this.CB_IScroll02.TabIndex = 22;
            // 
            // CK_IScroll03
            // 
            this.CK_IScroll03.Location = new System.Drawing.Point(260, 215);
            this.CK_IScroll03.Name = "CK_IScroll03";
            this.CK_IScroll03.Size = new System.Drawing.Size(100, 24);
            this.CK_IScroll03.TabIndex = 23;
            this.CK_IScroll03.Text = "iScroll 3";
            // 
            // CK_IScroll01
            // 
            this.CK_IScroll01.Location = new System.Drawing.Point(6, 20);
            this.CK_IScroll01.Name = "CK_IScroll01";
            this.CK_IScroll01.Size = new System.Drawing.Size(100, 24);
            this.CK_IScroll01.TabIndex = 0;
            this.CK_IScroll01.Text = "iScroll 1";
            // 
            // CB_IScroll01
            // 
            this.CB_IScroll01.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_IScroll01.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
            this.CB_IScroll01.Location = new System.Drawing.Point(110, 22);
            this.CB_IScroll01.Name = "CB_IScroll01";
            this.CB_IScroll01.Size = new System.Drawing.Size(120, 21);
            this.CB_IScroll01.TabIndex = 1;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.CK_IScroll01);
            this.groupBox7.Controls.Add(this.CB_IScroll01);
            this.groupBox7.Location = new System.Drawing.Point(480, 90);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(250, 55);
            this.groupBox7.TabIndex = 24;
            this.groupBox7.Text = "iScroll";
            // 
            // logo_progressBar
            // 
            this.logo_progressBar.Location = new System.Drawing.Point(10, 260);
            this.logo_progressBar.Name = "logo_progressBar";
            this.logo_progressBar.Size = new System.Drawing.Size(400, 20);
            this.logo_progressBar.TabIndex = 25;
            this.logo_progressBar.Visible = false;
            // 
            // TP_Graphic
            // 
            this.TP_Graphic.Controls.Add(this.PB_Graphic);
            this.TP_Graphic.Controls.Add(this.vScrollBar1);
            this.TP_Graphic.Controls.Add(this.hScrollBar1);
            this.TP_Graphic.Controls.Add(this.Bt_LoadImage);
            this.TP_Graphic.Controls.Add(this.CB_ImageSetting01);
            this.TP_Graphic.Controls.Add(this.CB_fix);
            this.TP_Graphic.Controls.Add(this.TB_ImageThreshold);
            this.TP_Graphic.Controls.Add(this.Bt_ImageThreshold);
            this.TP_Graphic.Controls.Add(this.CK_ImageReverse);
            this.TP_Graphic.Controls.Add(this.Bt_ShowImage);
            this.TP_Graphic.Controls.Add(this.LxB_G);
            this.TP_Graphic.Controls.Add(this.Bt_Gadd);
            this.TP_Graphic.Controls.Add(this.Bt_GDelete);
            this.TP_Graphic.Controls.Add(this.Bt_GClear);
            this.TP_Graphic.Controls.Add(this.Bt_GDown);
            this.TP_Graphic.Controls.Add(this.Bt_GRead);
            this.TP_Graphic.Controls.Add(this.CK_MsgLogo);
            this.TP_Graphic.Controls.Add(this.TX_Gsec);
            this.TP_Graphic.Controls.Add(this.label8);
            this.TP_Graphic.Controls.Add(this.comboBox8);
            this.TP_Graphic.Controls.Add(this.button12);
            this.TP_Graphic.Controls.Add(this.label9);
            this.TP_Graphic.Controls.Add(this.Graphic_Start_addr);
            this.TP_Graphic.Controls.Add(this.Graphic_end_addr);
            this.TP_Graphic.Controls.Add(this.CK_IScroll02);
            this.TP_Graphic.Controls.Add(this.CB_IScroll02);
            this.TP_Graphic.Controls.Add(this.CK_IScroll03);
            this.TP_Graphic.Controls.Add(this.groupBox7);
            this.TP_Graphic.Controls.Add(this.logo_progressBar);
            this.TP_Graphic.Name = "TP_Graphic";
            this.TP_Graphic.TabIndex = 5;
            this.TP_Graphic.Text = "Graphic";
            // 
            // checkBox01
            // 
            this.checkBox01.Location = new System.Drawing.Point(10, 10);
            this.checkBox01.Name = "checkBox01";
            this.checkBox01.Size = new System.Drawing.Size(110, 24);
            this.checkBox01.TabIndex = 0;
            this.checkBox01.Text = "VID";
            // 
            // checkBox02
            // 
            this.checkBox02.Location = new System.Drawing.Point(10, 40);
            this.checkBox02.Name = "checkBox02";
            this.checkBox02.Size = new System.Drawing.Size(110, 24);
            this.checkBox02.TabIndex = 2;
            this.checkBox02.Text = "PID";
            // 
            // checkBox03
            // 
            this.checkBox03.Location = new System.Drawing.Point(10, 70);
            this.checkBox03.Name = "checkBox03";
            this.checkBox03.Size = new System.Drawing.Size(110, 24);
            this.checkBox03.TabIndex = 4;
            this.checkBox03.Text = "Description";
            // 
            // checkBox05
            // 
            this.checkBox05.Location = new System.Drawing.Point(10, 130);
            this.checkBox05.Name = "checkBox05";
            this.checkBox05.Size = new System.Drawing.Size(110, 24);
            this.checkBox05.TabIndex = 7;
            this.checkBox05.Text = "Name";
            // 
            // checkBox08
            // 
            this.checkBox08.Location = new System.Drawing.Point(10, 220);
            this.checkBox08.Name = "checkBox08";
            this.checkBox08.Size = new System.Drawing.Size(110, 24);
            this.checkBox08.TabIndex = 11;
            this.checkBox08.Text = "Serial";
            // 
            // textBox01
            // 
            this.textBox01.Location = new System.Drawing.Point(125, 12);
            this.textBox01.Name = "textBox01";
            this.textBox01.Size = new System.Drawing.Size(250, 20);
            this.textBox01.TabIndex = 1;
            // 
            // textBox02
            // 
            this.textBox02.Location = new System.Drawing.Point(125, 42);
            this.textBox02.Name = "textBox02";
            this.textBox02.Size = new System.Drawing.Size(250, 20);
            this.textBox02.TabIndex = 3;
            // 
            // textBox03
            // 
            this.textBox03.Location = new System.Drawing.Point(125, 72);
            this.textBox03.Name = "textBox03";
            this.textBox03.Size = new System.Drawing.Size(250, 20);
            this.textBox03.TabIndex = 5;
            // 
            // textBox04
            // 
            this.textBox04.Location = new System.Drawing.Point(125, 102);
            this.textBox04.Name = "textBox04";
            this.textBox04.Size = new System.Drawing.Size(250, 20);
            this.textBox04.TabIndex = 6;
            // 
            // textBox05
            // 
            this.textBox05.Location = new System.Drawing.Point(125, 132);
            this.textBox05.Name = "textBox05";
            this.textBox05.Size = new System.Drawing.Size(250, 20);
            this.textBox05.TabIndex = 8;
            this.textBox05.TextChanged += new System.EventHandler(this.textBox5_TextChanged);
            // 
            // textBox06
            // 
            this.textBox06.Location = new System.Drawing.Point(125, 162);
            this.textBox06.Name = "textBox06";
            this.textBox06.Size = new System.Drawing.Size(250, 20);
            this.textBox06.TabIndex = 9;
            // 
            // textBox07
            // 
            this.textBox07.Location = new System.Drawing.Point(125, 192);
            this.textBox07.Name = "textBox07";
            this.textBox07.Size = new System.Drawing.Size(250, 20);
            this.textBox07.TabIndex = 10;
            // 
            // textBox08
            // 
            this.textBox08.Location = new System.Drawing.Point(125, 222);
            this.textBox08.Name = "textBox08";
            this.textBox08.Size = new System.Drawing.Size(250, 20);
            this.textBox08.TabIndex = 12;
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(390, 10);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(100, 25);
            this.button6.TabIndex = 13;
            this.button6.Text = "Default ID";
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(390, 40);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(100, 25);
            this.button2.TabIndex = 14;
            this.button2.Text = "Set ID";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // TP_aSet
            // 
            this.TP_aSet.Controls.Add(this.checkBox01);
            this.TP_aSet.Controls.Add(this.checkBox02);
            this.TP_aSet.Controls.Add(this.checkBox03);
            this.TP_aSet.Controls.Add(this.checkBox05);
            this.TP_aSet.Controls.Add(this.checkBox08);
            this.TP_aSet.Controls.Add(this.textBox01);
            this.TP_aSet.Controls.Add(this.textBox02);
            this.TP_aSet.Controls.Add(this.textBox03);
            this.TP_aSet.Controls.Add(this.textBox04);
            this.TP_aSet.Controls.Add(this.textBox05);
            this.TP_aSet.Controls.Add(this.textBox06);
            this.TP_aSet.Controls.Add(this.textBox07);
            this.TP_aSet.Controls.Add(this.textBox08);
            this.TP_aSet.Controls.Add(this.button6);
            this.TP_aSet.Controls.Add(this.button2);
            this.TP_aSet.Name = "TP_aSet";
            this.TP_aSet.TabIndex = 6;
            this.TP_aSet.Text = "USB ID";
            // 
            // TX_CMD
            // 
            this.TX_CMD.Location = new System.Drawing.Point(10, 12);
            this.TX_CMD.Name = "TX_CMD";
            this.TX_CMD.Size = new System.Drawing.Size(600, 20);
            this.TX_CMD.TabIndex = 0;
            this.TX_CMD.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox10_KeyDown);
            this.TX_CMD.DoubleClick += new System.EventHandler(this.textBox10_DoubleClick);
            // 
            // SendCmd_Bt
            // 
            this.SendCmd_Bt.Location = new System.Drawing.Point(615, 10);
            this.SendCmd_Bt.Name = "SendCmd_Bt";
            this.SendCmd_Bt.Size = new System.Drawing.Size(70, 23);
            this.SendCmd_Bt.TabIndex = 1;
            this.SendCmd_Bt.Text = "Send";
            this.SendCmd_Bt.Click += new System.EventHandler(this.SendCmd_Bt_Click);
            // 
            // CK_TEXTmode
            // 
            this.CK_TEXTmode.Location = new System.Drawing.Point(10, 40);
            this.CK_TEXTmode.Name = "CK_TEXTmode";
            this.CK_TEXTmode.Size = new System.Drawing.Size(90, 24);
            this.CK_TEXTmode.TabIndex = 2;
            this.CK_TEXTmode.Text = "Text mode";
            this.CK_TEXTmode.CheckedChanged += new System.EventHandler(this.CK_TEXTmode_CheckedChanged);
            // 
            // Codepage_num
            // 
            this.Codepage_num.Location = new System.Drawing.Point(105, 42);
            this.Codepage_num.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.Codepage_num.Name = "Codepage_num";
            this.Codepage_num.Size = new System.Drawing.Size(70, 20);
            this.Codepage_num.TabIndex = 3;
            this.Codepage_num.Value = new decimal(new int[] {
            437,
            0,
            0,
            0});
            this.Codepage_num.Visible = false;
            // 
            // CK_AddString
            // 
            this.CK_AddString.Location = new System.Drawing.Point(185, 40);
            this.CK_AddString.Name = "CK_AddString";
            this.CK_AddString.Size = new System.Drawing.Size(110, 24);
            this.CK_AddString.TabIndex = 4;
            this.CK_AddString.Text = "String as CP";
            // 
            // Codepage_String
            // 
            this.Codepage_String.Location = new System.Drawing.Point(300, 42);
            this.Codepage_String.Name = "Codepage_String";
            this.Codepage_String.Size = new System.Drawing.Size(60, 20);
            this.Codepage_String.TabIndex = 5;
            this.Codepage_String.Text = "437";
            // 
            // CK_Repeatmode
            // 
            this.CK_Repeatmode.Location = new System.Drawing.Point(370, 40);
            this.CK_Repeatmode.Name = "CK_Repeatmode";
            this.CK_Repeatmode.Size = new System.Drawing.Size(80, 24);
            this.CK_Repeatmode.TabIndex = 6;
            this.CK_Repeatmode.Text = "Repeat";
            this.CK_Repeatmode.CheckedChanged += new System.EventHandler(this.CK_Repeatmode_CheckedChanged);
            // 
            // RepeatSpeed_num
            // 
            this.RepeatSpeed_num.Location = new System.Drawing.Point(455, 42);
            this.RepeatSpeed_num.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            this.RepeatSpeed_num.Name = "RepeatSpeed_num";
            this.RepeatSpeed_num.Size = new System.Drawing.Size(70, 20);
            this.RepeatSpeed_num.TabIndex = 7;
            this.RepeatSpeed_num.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.RepeatSpeed_num.Visible = false;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(10, 70);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(80, 25);
            this.button3.TabIndex = 8;
            this.button3.Text = "Clear log";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(95, 70);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(90, 25);
            this.button5.TabIndex = 9;
            this.button5.Text = "Char interval";
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(190, 70);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(90, 25);
            this.button7.TabIndex = 10;
            this.button7.Text = "Clear screen";
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // checkBox2
            // 
            this.checkBox2.Location = new System.Drawing.Point(0, 2);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(90, 24);
            this.checkBox2.TabIndex = 0;
            this.checkBox2.Text = "Baud +100";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(95, 4);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(80, 20);
            this.textBox1.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.checkBox2);
            this.panel2.Controls.Add(this.textBox1);
            this.panel2.Location = new System.Drawing.Point(300, 68);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(200, 28);
            this.panel2.TabIndex = 11;
            // 
            // Record_TX
            // 
            this.Record_TX.Location = new System.Drawing.Point(10, 100);
            this.Record_TX.Multiline = true;
            this.Record_TX.Name = "Record_TX";
            this.Record_TX.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.Record_TX.Size = new System.Drawing.Size(960, 370);
            this.Record_TX.TabIndex = 12;
            // 
            // TP_CMD
            // 
            this.TP_CMD.Controls.Add(this.TX_CMD);
            this.TP_CMD.Controls.Add(this.SendCmd_Bt);
            this.TP_CMD.Controls.Add(this.CK_TEXTmode);
            this.TP_CMD.Controls.Add(this.Codepage_num);
            this.TP_CMD.Controls.Add(this.CK_AddString);
            this.TP_CMD.Controls.Add(this.Codepage_String);
            this.TP_CMD.Controls.Add(this.CK_Repeatmode);
            this.TP_CMD.Controls.Add(this.RepeatSpeed_num);
            this.TP_CMD.Controls.Add(this.button3);
            this.TP_CMD.Controls.Add(this.button5);
            this.TP_CMD.Controls.Add(this.button7);
            this.TP_CMD.Controls.Add(this.panel2);
            this.TP_CMD.Controls.Add(this.Record_TX);
            this.TP_CMD.Name = "TP_CMD";
            this.TP_CMD.TabIndex = 7;
            this.TP_CMD.Text = "Command";
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "No.";
            this.columnHeader1.Width = 40;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "File";
            this.columnHeader2.Width = 300;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Duration";
            this.columnHeader3.Width = 80;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Size";
            this.columnHeader4.Width = 100;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Status";
            this.columnHeader5.Width = 100;
            // 
            // mediaList
            // 
            this.mediaList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.mediaList.FullRowSelect = true;
            this.mediaList.HideSelection = false;
            this.mediaList.Location = new System.Drawing.Point(10, 10);
            this.mediaList.MultiSelect = false;
            this.mediaList.Name = "mediaList";
            this.mediaList.Size = new System.Drawing.Size(700, 380);
            this.mediaList.TabIndex = 0;
            this.mediaList.View = System.Windows.Forms.View.Details;
            this.mediaList.SelectedIndexChanged += new System.EventHandler(this.mediaList_itemSelect);
            // 
            // Bt_mediaAddbtn
            // 
            this.Bt_mediaAddbtn.Location = new System.Drawing.Point(720, 10);
            this.Bt_mediaAddbtn.Name = "Bt_mediaAddbtn";
            this.Bt_mediaAddbtn.Size = new System.Drawing.Size(110, 25);
            this.Bt_mediaAddbtn.TabIndex = 1;
            this.Bt_mediaAddbtn.Text = "Add";
            this.Bt_mediaAddbtn.Click += new System.EventHandler(this.mediaAdd_click);
            // 
            // Bt_mediaDelbtn
            // 
            this.Bt_mediaDelbtn.Location = new System.Drawing.Point(720, 40);
            this.Bt_mediaDelbtn.Name = "Bt_mediaDelbtn";
            this.Bt_mediaDelbtn.Size = new System.Drawing.Size(110, 25);
            this.Bt_mediaDelbtn.TabIndex = 2;
            this.Bt_mediaDelbtn.Text = "Delete";
            this.Bt_mediaDelbtn.Click += new System.EventHandler(this.mediaDel_click);
            // 
            // Bt_mediaClearbtn
            // 
            this.Bt_mediaClearbtn.Location = new System.Drawing.Point(720, 70);
            this.Bt_mediaClearbtn.Name = "Bt_mediaClearbtn";
            this.Bt_mediaClearbtn.Size = new System.Drawing.Size(110, 25);
            this.Bt_mediaClearbtn.TabIndex = 3;
            this.Bt_mediaClearbtn.Text = "Clear";
            this.Bt_mediaClearbtn.Click += new System.EventHandler(this.mediaClear_click);
            // 
            // Bt_mediaDwnBtn
            // 
            this.Bt_mediaDwnBtn.Location = new System.Drawing.Point(720, 100);
            this.Bt_mediaDwnBtn.Name = "Bt_mediaDwnBtn";
            this.Bt_mediaDwnBtn.Size = new System.Drawing.Size(110, 25);
            this.Bt_mediaDwnBtn.TabIndex = 4;
            this.Bt_mediaDwnBtn.Text = "Download";
            this.Bt_mediaDwnBtn.Click += new System.EventHandler(this.mediaDwnBtn_Click);
            // 
            // TX_duration
            // 
            this.TX_duration.Enabled = false;
            this.TX_duration.Location = new System.Drawing.Point(720, 140);
            this.TX_duration.Name = "TX_duration";
            this.TX_duration.Size = new System.Drawing.Size(60, 20);
            this.TX_duration.TabIndex = 5;
            this.TX_duration.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.duration_filter);
            this.TX_duration.KeyUp += new System.Windows.Forms.KeyEventHandler(this.duration_result);
            // 
            // CB_mediaoverwriteCheck
            // 
            this.CB_mediaoverwriteCheck.Location = new System.Drawing.Point(720, 170);
            this.CB_mediaoverwriteCheck.Name = "CB_mediaoverwriteCheck";
            this.CB_mediaoverwriteCheck.Size = new System.Drawing.Size(200, 24);
            this.CB_mediaoverwriteCheck.TabIndex = 6;
            this.CB_mediaoverwriteCheck.Text = "Overwrite";
            // 
            // LB_tlsize
            // 
            this.LB_tlsize.Location = new System.Drawing.Point(720, 200);
            this.LB_tlsize.Name = "LB_tlsize";
            this.LB_tlsize.Size = new System.Drawing.Size(150, 20);
            this.LB_tlsize.Text = "/128MB";
            // 
            // LB_mediaNeedUpdateCount
            // 
            this.LB_mediaNeedUpdateCount.Location = new System.Drawing.Point(720, 225);
            this.LB_mediaNeedUpdateCount.Name = "LB_mediaNeedUpdateCount";
            this.LB_mediaNeedUpdateCount.Size = new System.Drawing.Size(250, 20);
            // 
            // LB_DwnMediaName
            // 
            this.LB_DwnMediaName.Location = new System.Drawing.Point(10, 400);
            this.LB_DwnMediaName.Name = "LB_DwnMediaName";
            this.LB_DwnMediaName.Size = new System.Drawing.Size(500, 20);
            // 
            // td820_GprogressBar
            // 
            this.td820_GprogressBar.Location = new System.Drawing.Point(10, 425);
            this.td820_GprogressBar.Name = "td820_GprogressBar";
            this.td820_GprogressBar.Size = new System.Drawing.Size(700, 20);
            this.td820_GprogressBar.TabIndex = 7;
            // 
            // mediaDownload_bgWorker
            // 
            this.mediaDownload_bgWorker.WorkerReportsProgress = true;
            this.mediaDownload_bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.mediaDownloadProcess);
            this.mediaDownload_bgWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.mediaDownload_bgWorker_ProgressChanged);
            this.mediaDownload_bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.mediaDownloadFinished);
            // 
            // TP_TDGraphic
            // 
            this.TP_TDGraphic.Controls.Add(this.mediaList);
            this.TP_TDGraphic.Controls.Add(this.Bt_mediaAddbtn);
            this.TP_TDGraphic.Controls.Add(this.Bt_mediaDelbtn);
            this.TP_TDGraphic.Controls.Add(this.Bt_mediaClearbtn);
            this.TP_TDGraphic.Controls.Add(this.Bt_mediaDwnBtn);
            this.TP_TDGraphic.Controls.Add(this.TX_duration);
            this.TP_TDGraphic.Controls.Add(this.CB_mediaoverwriteCheck);
            this.TP_TDGraphic.Controls.Add(this.LB_tlsize);
            this.TP_TDGraphic.Controls.Add(this.LB_mediaNeedUpdateCount);
            this.TP_TDGraphic.Controls.Add(this.LB_DwnMediaName);
            this.TP_TDGraphic.Controls.Add(this.td820_GprogressBar);
            this.TP_TDGraphic.Name = "TP_TDGraphic";
            this.TP_TDGraphic.TabIndex = 8;
            this.TP_TDGraphic.Text = "Media";
            // 
            // PB_FontColor
            // 
            this.PB_FontColor.BackColor = System.Drawing.Color.White;
            this.PB_FontColor.Location = new System.Drawing.Point(10, 10);
            this.PB_FontColor.Name = "PB_FontColor";
            this.PB_FontColor.Size = new System.Drawing.Size(40, 25);
            this.PB_FontColor.TabStop = false;
            this.PB_FontColor.Click += new System.EventHandler(this.PB_FontColor_Click);
            // 
            // PB_FontbgColor
            // 
            this.PB_FontbgColor.BackColor = System.Drawing.Color.Black;
            this.PB_FontbgColor.Location = new System.Drawing.Point(55, 10);
            this.PB_FontbgColor.Name = "PB_FontbgColor";
            this.PB_FontbgColor.Size = new System.Drawing.Size(40, 25);
            this.PB_FontbgColor.TabStop = false;
            this.PB_FontbgColor.Click += new System.EventHandler(this.PB_FontbgColor_Click);
            // 
            // LB_fontColorDemo
            // 
            this.LB_fontColorDemo.BackColor = System.Drawing.Color.Black;
            this.LB_fontColorDemo.ForeColor = System.Drawing.Color.White;
            this.LB_fontColorDemo.Location = new System.Drawing.Point(110, 10);
            this.LB_fontColorDemo.Name = "LB_fontColorDemo";
            this.LB_fontColorDemo.Size = new System.Drawing.Size(200, 25);
            this.LB_fontColorDemo.Text = "ABC 123";
            // 
            // CB_Brightness
            // 
            this.CB_Brightness.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_Brightness.Items.AddRange(new object[] {
            "10%",
            "20%",
            "30%",
            "40%",
            "50%",
            "60%",
            "70%",
            "80%",
            "90%",
            "100%"});
            this.CB_Brightness.Location = new System.Drawing.Point(10, 45);
            this.CB_Brightness.Name = "CB_Brightness";
            this.CB_Brightness.Size = new System.Drawing.Size(100, 21);
            this.CB_Brightness.TabIndex = 0;
            this.CB_Brightness.SelectedIndexChanged += new System.EventHandler(this.CB_Brightness_SelectedIndexChanged);
            // 
            // TB_logofilePath
            // 
            this.TB_logofilePath.Location = new System.Drawing.Point(10, 80);
            this.TB_logofilePath.Name = "TB_logofilePath";
            this.TB_logofilePath.Size = new System.Drawing.Size(400, 20);
            this.TB_logofilePath.TabIndex = 1;
            // 
            // BT_logofileLoad
            // 
            this.BT_logofileLoad.Location = new System.Drawing.Point(415, 78);
            this.BT_logofileLoad.Name = "BT_logofileLoad";
            this.BT_logofileLoad.Size = new System.Drawing.Size(30, 23);
            this.BT_logofileLoad.TabIndex = 2;
            this.BT_logofileLoad.Text = "...";
            this.BT_logofileLoad.Click += new System.EventHandler(this.BT_logofileLoad_Click);
            // 
            // BT_logofileUpdate
            // 
            this.BT_logofileUpdate.Enabled = false;
            this.BT_logofileUpdate.Location = new System.Drawing.Point(450, 78);
            this.BT_logofileUpdate.Name = "BT_logofileUpdate";
            this.BT_logofileUpdate.Size = new System.Drawing.Size(80, 23);
            this.BT_logofileUpdate.TabIndex = 3;
            this.BT_logofileUpdate.Text = "Update";
            // 
            // TP_avd
            // 
            this.TP_avd.Controls.Add(this.PB_FontColor);
            this.TP_avd.Controls.Add(this.PB_FontbgColor);
            this.TP_avd.Controls.Add(this.LB_fontColorDemo);
            this.TP_avd.Controls.Add(this.CB_Brightness);
            this.TP_avd.Controls.Add(this.TB_logofilePath);
            this.TP_avd.Controls.Add(this.BT_logofileLoad);
            this.TP_avd.Controls.Add(this.BT_logofileUpdate);
            this.TP_avd.Name = "TP_avd";
            this.TP_avd.TabIndex = 9;
            this.TP_avd.Text = "Display";
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl1.Controls.Add(this.TP_Basic);
            this.tabControl1.Controls.Add(this.TP_Msg01);
            this.tabControl1.Controls.Add(this.TP_Msg02);
            this.tabControl1.Controls.Add(this.TP_Text);
            this.tabControl1.Controls.Add(this.TP_ISP);
            this.tabControl1.Controls.Add(this.TP_Graphic);
            this.tabControl1.Controls.Add(this.TP_aSet);
            this.tabControl1.Controls.Add(this.TP_CMD);
            this.tabControl1.Controls.Add(this.TP_TDGraphic);
            this.tabControl1.Controls.Add(this.TP_avd);
            this.tabControl1.ItemSize = new System.Drawing.Size(0, 1);
            this.tabControl1.Location = new System.Drawing.Point(5, 150);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new System.Drawing.Size(990, 485);
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl1.TabIndex = 12;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(10, 645);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(300, 20);
            this.label10.Text = "Ready";
            // 
            // FUprogressBar
            // 
            this.FUprogressBar.Location = new System.Drawing.Point(320, 643);
            this.FUprogressBar.Name = "FUprogressBar";
            this.FUprogressBar.Size = new System.Drawing.Size(670, 20);
            this.FUprogressBar.TabIndex = 13;
            // 
            // TSMI_Save
            // 
            this.TSMI_Save.Name = "TSMI_Save";
            this.TSMI_Save.ShortcutKeyDisplayString = "Ctrl+S";
            this.TSMI_Save.Text = "Save";
            this.TSMI_Save.Click += new System.EventHandler(this.Save_Bt_Click);
            // 
            // TSMI_Load
            // 
            this.TSMI_Load.Name = "TSMI_Load";
            this.TSMI_Load.ShortcutKeyDisplayString = "Ctrl+L";
            this.TSMI_Load.Text = "Load";
            this.TSMI_Load.Click += new System.EventHandler(this.Load_Bt_Click);
            // 
            // TSMI_Exit
            // 
            this.TSMI_Exit.Name = "TSMI_Exit";
            this.TSMI_Exit.ShortcutKeyDisplayString = "Ctrl+Q";
            this.TSMI_Exit.Text = "Exit";
            this.TSMI_Exit.Click += new System.EventHandler(this.Form1Close);
            // 
            // File_TSM
            // 
            this.File_TSM.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSMI_Save,
            this.TSMI_Load,
            this.TSMI_Exit});
            this.File_TSM.Name = "File_TSM";
            this.File_TSM.Text = "File";
            // 
            // TSMI_Refresh
            // 
            this.TSMI_Refresh.Name = "TSMI_Refresh";
            this.TSMI_Refresh.Text = "Refresh";
            this.TSMI_Refresh.Click += new System.EventHandler(this.COMselect_CB_DropDown);
            // 
            // TSMI_COM_TSS
            // 
            this.TSMI_COM_TSS.Name = "TSMI_COM_TSS";
            // 
            // TSMI_COM
            // 
            this.TSMI_COM.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSMI_Refresh,
            this.TSMI_COM_TSS});
            this.TSMI_COM.Name = "TSMI_COM";
            this.TSMI_COM.Text = "COM";
            // 
            // TSMI_Pause
            // 
            this.TSMI_Pause.Name = "TSMI_Pause";
            this.TSMI_Pause.Text = "Pause repeat";
            this.TSMI_Pause.Visible = false;
            this.TSMI_Pause.Click += new System.EventHandler(this.pauseRepeatToolStripMenuItem_Click);
            // 
            // Adv_TSM
            // 
            this.Adv_TSM.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSMI_COM,
            this.TSMI_Pause});
            this.Adv_TSM.Name = "Adv_TSM";
            this.Adv_TSM.Text = "Advanced";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.File_TSM,
            this.Adv_TSM});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1000, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(1000, 670);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.Bt_Basic);
            this.Controls.Add(this.Bt_Msg01);
            this.Controls.Add(this.Bt_Msg02);
            this.Controls.Add(this.Bt_Text);
            this.Controls.Add(this.Bt_ISP);
            this.Controls.Add(this.Bt_Graphic);
            this.Controls.Add(this.Bt_aSet);
            this.Controls.Add(this.Bt_CMD);
            this.Controls.Add(this.Bt_tdGraphic);
            this.Controls.Add(this.BT_avd);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.FUprogressBar);
            this.Controls.Add(this.menuStrip1);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "VFD_Setup";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Form1_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Form1_DragEnter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.TP_Basic.ResumeLayout(false);
            this.TP_Basic.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.TP_Msg01.ResumeLayout(false);
            this.TP_Msg01.PerformLayout();
            this.TP_Msg02.ResumeLayout(false);
            this.TP_Msg02.PerformLayout();
            this.GB_Text.ResumeLayout(false);
            this.GB_Text.PerformLayout();
            this.GB_Codepage.ResumeLayout(false);
            this.GB_Codepage.PerformLayout();
            this.TP_Text.ResumeLayout(false);
            this.TP_Text.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.TP_ISP.ResumeLayout(false);
            this.TP_ISP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Graphic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_ImageThreshold)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.TP_Graphic.ResumeLayout(false);
            this.TP_Graphic.PerformLayout();
            this.TP_aSet.ResumeLayout(false);
            this.TP_aSet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Codepage_num)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepeatSpeed_num)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.TP_CMD.ResumeLayout(false);
            this.TP_CMD.PerformLayout();
            this.TP_TDGraphic.ResumeLayout(false);
            this.TP_TDGraphic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PB_FontColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_FontbgColor)).EndInit();
            this.TP_avd.ResumeLayout(false);
            this.TP_avd.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabControl1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox COMselect_CB;
        private System.Windows.Forms.CheckBox Ethernet_Check;
        private System.Windows.Forms.ComboBox Baudselect_CB;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox Model_CB;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label LB_FW;
        private System.Windows.Forms.Button Get_Bt;
        private System.Windows.Forms.Button Set_Bt;
        private System.Windows.Forms.Button SetDef_Bt;
        private System.Windows.Forms.Button Save_Bt;
        private System.Windows.Forms.Button Load_Bt;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox CK_SP01;
        private System.Windows.Forms.CheckBox CK_SP02;
        private System.Windows.Forms.CheckBox CK_SP03;
        private System.Windows.Forms.CheckBox CK_SP04;
        private System.Windows.Forms.CheckBox CK_SP05;
        private System.Windows.Forms.CheckBox CK_SP06;
        private System.Windows.Forms.CheckBox CK_SP07;
        private System.Windows.Forms.CheckBox CK_SP08;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button Bt_Basic;
        private System.Windows.Forms.Button Bt_Msg01;
        private System.Windows.Forms.Button Bt_Msg02;
        private System.Windows.Forms.Button Bt_Text;
        private System.Windows.Forms.Button Bt_ISP;
        private System.Windows.Forms.Button Bt_Graphic;
        private System.Windows.Forms.Button Bt_aSet;
        private System.Windows.Forms.Button Bt_CMD;
        private System.Windows.Forms.Button Bt_tdGraphic;
        private System.Windows.Forms.Button BT_avd;
        private System.Windows.Forms.Label LB_Basic01;
        private System.Windows.Forms.Label LB_Basic02;
        private System.Windows.Forms.Label LB_Basic03;
        private System.Windows.Forms.Label LB_Basic04;
        private System.Windows.Forms.Label LB_Basic05;
        private System.Windows.Forms.Label LB_Basic06;
        private System.Windows.Forms.Label LB_Basic07;
        private System.Windows.Forms.ComboBox CB_Basic01;
        private System.Windows.Forms.ComboBox CB_Basic02;
        private System.Windows.Forms.ComboBox CB_Basic03;
        private System.Windows.Forms.ComboBox CB_Basic04;
        private System.Windows.Forms.ComboBox CB_Basic05;
        private System.Windows.Forms.ComboBox CB_Basic06;
        private System.Windows.Forms.ComboBox CB_Basic07;
        private System.Windows.Forms.TextBox Acp_TB;
        private System.Windows.Forms.TabPage TP_Basic;
        private System.Windows.Forms.CheckBox Scroll_CK1;
        private System.Windows.Forms.TextBox TX_Msg01;
        private System.Windows.Forms.CheckBox Scroll_CK2;
        private System.Windows.Forms.TextBox TX_Msg02;
        private System.Windows.Forms.TextBox MsgL1_01;
        private System.Windows.Forms.TextBox MsgL1_02;
        private System.Windows.Forms.TextBox MsgL1_03;
        private System.Windows.Forms.TextBox MsgL1_04;
        private System.Windows.Forms.TextBox MsgL1_05;
        private System.Windows.Forms.TextBox MsgL1_06;
        private System.Windows.Forms.TextBox MsgL1_07;
        private System.Windows.Forms.TextBox MsgL1_08;
        private System.Windows.Forms.TextBox MsgL1_09;
        private System.Windows.Forms.TextBox MsgL1_10;
        private System.Windows.Forms.TextBox MsgL1_11;
        private System.Windows.Forms.TextBox MsgL1_12;
        private System.Windows.Forms.TextBox MsgL1_13;
        private System.Windows.Forms.TextBox MsgL1_14;
        private System.Windows.Forms.TextBox MsgL1_15;
        private System.Windows.Forms.TextBox MsgL1_16;
        private System.Windows.Forms.TextBox MsgL1_17;
        private System.Windows.Forms.TextBox MsgL1_18;
        private System.Windows.Forms.TextBox MsgL1_19;
        private System.Windows.Forms.TextBox MsgL1_20;
        private System.Windows.Forms.TextBox MsgL2_01;
        private System.Windows.Forms.TextBox MsgL2_02;
        private System.Windows.Forms.TextBox MsgL2_03;
        private System.Windows.Forms.TextBox MsgL2_04;
        private System.Windows.Forms.TextBox MsgL2_05;
        private System.Windows.Forms.TextBox MsgL2_06;
        private System.Windows.Forms.TextBox MsgL2_07;
        private System.Windows.Forms.TextBox MsgL2_08;
        private System.Windows.Forms.TextBox MsgL2_09;
        private System.Windows.Forms.TextBox MsgL2_10;
        private System.Windows.Forms.TextBox MsgL2_11;
        private System.Windows.Forms.TextBox MsgL2_12;
        private System.Windows.Forms.TextBox MsgL2_13;
        private System.Windows.Forms.TextBox MsgL2_14;
        private System.Windows.Forms.TextBox MsgL2_15;
        private System.Windows.Forms.TextBox MsgL2_16;
        private System.Windows.Forms.TextBox MsgL2_17;
        private System.Windows.Forms.TextBox MsgL2_18;
        private System.Windows.Forms.TextBox MsgL2_19;
        private System.Windows.Forms.TextBox MsgL2_20;
        private System.Windows.Forms.TextBox MsgL2_21;
        private System.Windows.Forms.TextBox MsgL2_22;
        private System.Windows.Forms.TextBox MsgL2_23;
        private System.Windows.Forms.TextBox MsgL2_24;
        private System.Windows.Forms.TextBox MsgL2_25;
        private System.Windows.Forms.TextBox MsgL2_26;
        private System.Windows.Forms.TextBox MsgL2_27;
        private System.Windows.Forms.TextBox MsgL2_28;
        private System.Windows.Forms.TextBox MsgL2_29;
        private System.Windows.Forms.TextBox MsgL2_30;
        private System.Windows.Forms.TextBox MsgL2_31;
        private System.Windows.Forms.TextBox MsgL2_32;
        private System.Windows.Forms.TextBox MsgL2_33;
        private System.Windows.Forms.TextBox MsgL2_34;
        private System.Windows.Forms.TextBox MsgL2_35;
        private System.Windows.Forms.TextBox MsgL2_36;
        private System.Windows.Forms.TextBox MsgL2_37;
        private System.Windows.Forms.TextBox MsgL2_38;
        private System.Windows.Forms.TextBox MsgL2_39;
        private System.Windows.Forms.TextBox MsgL2_40;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabPage TP_Msg01;
        private System.Windows.Forms.CheckBox Scroll4_CK1;
        private System.Windows.Forms.CheckBox Scroll4_CK2;
        private System.Windows.Forms.CheckBox Scroll4_CK3;
        private System.Windows.Forms.CheckBox Scroll4_CK4;
        private System.Windows.Forms.CheckBox Scroll4_CK5;
        private System.Windows.Forms.CheckBox Scroll4_CK6;
        private System.Windows.Forms.CheckBox Scroll4_CK7;
        private System.Windows.Forms.CheckBox Scroll4_CK8;
        private System.Windows.Forms.TextBox TX_Msg4_01;
        private System.Windows.Forms.TextBox TX_Msg4_02;
        private System.Windows.Forms.TextBox TX_Msg4_03;
        private System.Windows.Forms.TextBox TX_Msg4_04;
        private System.Windows.Forms.TextBox TX_Msg4_05;
        private System.Windows.Forms.TextBox TX_Msg4_06;
        private System.Windows.Forms.TextBox TX_Msg4_07;
        private System.Windows.Forms.TextBox TX_Msg4_08;
        private System.Windows.Forms.TabPage TP_Msg02;
        private System.Windows.Forms.TextBox Text_T;
        private System.Windows.Forms.TextBox Text_R;
        private System.Windows.Forms.TextBox Text_C;
        private System.Windows.Forms.CheckBox RowCheckBox;
        private System.Windows.Forms.CheckBox BlinkCheckBox;
        private System.Windows.Forms.Button Bt_Text01;
        private System.Windows.Forms.Button Bt_Text02;
        private System.Windows.Forms.Button Bt_Text03;
        private System.Windows.Forms.Button Bt_AllText;
        private System.Windows.Forms.GroupBox GB_Text;
        private System.Windows.Forms.ComboBox CB_Codepage;
        private System.Windows.Forms.ComboBox CB_InterChar;
        private System.Windows.Forms.Button Bt_ReCodepage;
        private System.Windows.Forms.Button Bt_Codepage01;
        private System.Windows.Forms.Button Bt_Codepage02;
        private System.Windows.Forms.Button Bt_Codepage03;
        private System.Windows.Forms.Button Bt_Codepage04;
        private System.Windows.Forms.GroupBox GB_Codepage;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.TabPage TP_Text;
        private System.Windows.Forms.TextBox textBox9;
        private System.Windows.Forms.Button LoadISP_Bt;
        private System.Windows.Forms.Button DownISP_Bt;
        private System.Windows.Forms.CheckBox CK_Auto_C_F;
        private System.Windows.Forms.Button DownCW_Bt;
        private System.Windows.Forms.Button DownFont_Bt;
        private System.Windows.Forms.CheckBox DownCW_CK;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox GB_LM730;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.TabPage TP_ISP;
        private System.Windows.Forms.PictureBox PB_Graphic;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        private System.Windows.Forms.HScrollBar hScrollBar1;
        private System.Windows.Forms.Button Bt_LoadImage;
        private System.Windows.Forms.ComboBox CB_ImageSetting01;
        private System.Windows.Forms.ComboBox CB_fix;
        private System.Windows.Forms.TrackBar TB_ImageThreshold;
        private System.Windows.Forms.Button Bt_ImageThreshold;
        private System.Windows.Forms.CheckBox CK_ImageReverse;
        private System.Windows.Forms.Button Bt_ShowImage;
        private System.Windows.Forms.ListBox LxB_G;
        private System.Windows.Forms.Button Bt_Gadd;
        private System.Windows.Forms.Button Bt_GDelete;
        private System.Windows.Forms.Button Bt_GClear;
        private System.Windows.Forms.Button Bt_GDown;
        private System.Windows.Forms.Button Bt_GRead;
        private System.Windows.Forms.CheckBox CK_MsgLogo;
        private System.Windows.Forms.TextBox TX_Gsec;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboBox8;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox Graphic_Start_addr;
        private System.Windows.Forms.TextBox Graphic_end_addr;
        private System.Windows.Forms.CheckBox CK_IScroll02;
        private System.Windows.Forms.ComboBox CB_IScroll02;
        private System.Windows.Forms.CheckBox CK_IScroll03;
        private System.Windows.Forms.CheckBox CK_IScroll01;
        private System.Windows.Forms.ComboBox CB_IScroll01;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.ProgressBar logo_progressBar;
        private System.Windows.Forms.TabPage TP_Graphic;
        private System.Windows.Forms.CheckBox checkBox01;
        private System.Windows.Forms.CheckBox checkBox02;
        private System.Windows.Forms.CheckBox checkBox03;
        private System.Windows.Forms.CheckBox checkBox05;
        private System.Windows.Forms.CheckBox checkBox08;
        private System.Windows.Forms.TextBox textBox01;
        private System.Windows.Forms.TextBox textBox02;
        private System.Windows.Forms.TextBox textBox03;
        private System.Windows.Forms.TextBox textBox04;
        private System.Windows.Forms.TextBox textBox05;
        private System.Windows.Forms.TextBox textBox06;
        private System.Windows.Forms.TextBox textBox07;
        private System.Windows.Forms.TextBox textBox08;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TabPage TP_aSet;
        private System.Windows.Forms.TextBox TX_CMD;
        private System.Windows.Forms.Button SendCmd_Bt;
        private System.Windows.Forms.CheckBox CK_TEXTmode;
        private System.Windows.Forms.NumericUpDown Codepage_num;
        private System.Windows.Forms.CheckBox CK_AddString;
        private System.Windows.Forms.TextBox Codepage_String;
        private System.Windows.Forms.CheckBox CK_Repeatmode;
        private System.Windows.Forms.NumericUpDown RepeatSpeed_num;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox Record_TX;
        private System.Windows.Forms.TabPage TP_CMD;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ListView mediaList;
        private System.Windows.Forms.Button Bt_mediaAddbtn;
        private System.Windows.Forms.Button Bt_mediaDelbtn;
        private System.Windows.Forms.Button Bt_mediaClearbtn;
        private System.Windows.Forms.Button Bt_mediaDwnBtn;
        private System.Windows.Forms.TextBox TX_duration;
        private System.Windows.Forms.CheckBox CB_mediaoverwriteCheck;
        private System.Windows.Forms.Label LB_tlsize;
        private System.Windows.Forms.Label LB_mediaNeedUpdateCount;
        private System.Windows.Forms.Label LB_DwnMediaName;
        private VFD_Setup.CustomProgressBar td820_GprogressBar;
        private System.ComponentModel.BackgroundWorker mediaDownload_bgWorker;
        private System.Windows.Forms.TabPage TP_TDGraphic;
        private System.Windows.Forms.PictureBox PB_FontColor;
        private System.Windows.Forms.PictureBox PB_FontbgColor;
        private System.Windows.Forms.Label LB_fontColorDemo;
        private System.Windows.Forms.ComboBox CB_Brightness;
        private System.Windows.Forms.TextBox TB_logofilePath;
        private System.Windows.Forms.Button BT_logofileLoad;
        private System.Windows.Forms.Button BT_logofileUpdate;
        private System.Windows.Forms.TabPage TP_avd;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ProgressBar FUprogressBar;
        private System.Windows.Forms.ToolStripMenuItem TSMI_Save;
        private System.Windows.Forms.ToolStripMenuItem TSMI_Load;
        private System.Windows.Forms.ToolStripMenuItem TSMI_Exit;
        private System.Windows.Forms.ToolStripMenuItem File_TSM;
        private System.Windows.Forms.ToolStripMenuItem TSMI_Refresh;
        private System.Windows.Forms.ToolStripSeparator TSMI_COM_TSS;
        private System.Windows.Forms.ToolStripMenuItem TSMI_COM;
        private System.Windows.Forms.ToolStripMenuItem TSMI_Pause;
        private System.Windows.Forms.ToolStripMenuItem Adv_TSM;
        private System.Windows.Forms.MenuStrip menuStrip1;
    }
}
