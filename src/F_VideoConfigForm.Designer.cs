namespace VFD_Setup
{
    partial class F_VideoConfigForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.BTN_conv = new System.Windows.Forms.Button();
            this.LB_videoWidth = new System.Windows.Forms.Label();
            this.LB_videoHeight = new System.Windows.Forms.Label();
            this.LB_videoW = new System.Windows.Forms.Label();
            this.LB_videoH = new System.Windows.Forms.Label();
            this.CB_convertType = new System.Windows.Forms.ComboBox();
            this.LB_convert = new System.Windows.Forms.Label();
            this.GB_cropArea = new System.Windows.Forms.GroupBox();
            this.CB_CropRectPosition = new System.Windows.Forms.ComboBox();
            this.TB_rectPY = new System.Windows.Forms.TextBox();
            this.LB_PY = new System.Windows.Forms.Label();
            this.TB_rectPX = new System.Windows.Forms.TextBox();
            this.LB_PX = new System.Windows.Forms.Label();
            this.TB_RectH = new System.Windows.Forms.TextBox();
            this.LB_crh = new System.Windows.Forms.Label();
            this.TB_RectW = new System.Windows.Forms.TextBox();
            this.LB_crw = new System.Windows.Forms.Label();
            this.PB_progressbar = new System.Windows.Forms.PictureBox();
            this.PB_videoShow = new System.Windows.Forms.PictureBox();
            this.LB_videoOutputH = new System.Windows.Forms.Label();
            this.LB_videoOutputW = new System.Windows.Forms.Label();
            this.LB_outputVideoH = new System.Windows.Forms.Label();
            this.LB_outputVideoW = new System.Windows.Forms.Label();
            this.LB_output = new System.Windows.Forms.Label();
            this.HSB_videoScroll = new System.Windows.Forms.HScrollBar();
            this.LB_videoTimespan = new System.Windows.Forms.Label();
            this.GB_cropArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PB_progressbar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_videoShow)).BeginInit();
            this.SuspendLayout();
            // 
            // BTN_conv
            // 
            this.BTN_conv.Location = new System.Drawing.Point(28, 247);
            this.BTN_conv.Name = "BTN_conv";
            this.BTN_conv.Size = new System.Drawing.Size(105, 44);
            this.BTN_conv.TabIndex = 0;
            this.BTN_conv.Text = "轉檔";
            this.BTN_conv.UseVisualStyleBackColor = true;
            this.BTN_conv.Click += new System.EventHandler(this.set_Click);
            // 
            // LB_videoWidth
            // 
            this.LB_videoWidth.AutoSize = true;
            this.LB_videoWidth.Font = new System.Drawing.Font("Microsoft JhengHei UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.LB_videoWidth.Location = new System.Drawing.Point(16, 22);
            this.LB_videoWidth.Name = "LB_videoWidth";
            this.LB_videoWidth.Size = new System.Drawing.Size(64, 21);
            this.LB_videoWidth.TabIndex = 3;
            this.LB_videoWidth.Text = "寬度:";
            // 
            // LB_videoHeight
            // 
            this.LB_videoHeight.AutoSize = true;
            this.LB_videoHeight.Font = new System.Drawing.Font("Microsoft JhengHei UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.LB_videoHeight.Location = new System.Drawing.Point(139, 22);
            this.LB_videoHeight.Name = "LB_videoHeight";
            this.LB_videoHeight.Size = new System.Drawing.Size(68, 21);
            this.LB_videoHeight.TabIndex = 4;
            this.LB_videoHeight.Text = "高度:";
            // 
            // LB_videoW
            // 
            this.LB_videoW.AutoSize = true;
            this.LB_videoW.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.LB_videoW.Location = new System.Drawing.Point(84, 24);
            this.LB_videoW.Name = "LB_videoW";
            this.LB_videoW.Size = new System.Drawing.Size(0, 19);
            this.LB_videoW.TabIndex = 5;
            // 
            // LB_videoH
            // 
            this.LB_videoH.AutoSize = true;
            this.LB_videoH.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.LB_videoH.Location = new System.Drawing.Point(207, 24);
            this.LB_videoH.Name = "LB_videoH";
            this.LB_videoH.Size = new System.Drawing.Size(0, 19);
            this.LB_videoH.TabIndex = 6;
            // 
            // CB_convertType
            // 
            this.CB_convertType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_convertType.FormattingEnabled = true;
            this.CB_convertType.Items.AddRange(new object[] {
            "原尺寸轉按比例",
            "原尺寸轉1280x480",
            "原尺寸轉1280x自動",
            "原尺寸轉自動x480",
            "裁切"});
            this.CB_convertType.Location = new System.Drawing.Point(143, 85);
            this.CB_convertType.Name = "CB_convertType";
            this.CB_convertType.Size = new System.Drawing.Size(124, 20);
            this.CB_convertType.TabIndex = 7;
            this.CB_convertType.SelectedIndexChanged += new System.EventHandler(this.convertType_select);
            // 
            // LB_convert
            // 
            this.LB_convert.AutoSize = true;
            this.LB_convert.Font = new System.Drawing.Font("Microsoft JhengHei UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.LB_convert.Location = new System.Drawing.Point(15, 84);
            this.LB_convert.Name = "LB_convert";
            this.LB_convert.Size = new System.Drawing.Size(125, 21);
            this.LB_convert.TabIndex = 8;
            this.LB_convert.Text = "轉換方式:";
            // 
            // GB_cropArea
            // 
            this.GB_cropArea.Controls.Add(this.CB_CropRectPosition);
            this.GB_cropArea.Controls.Add(this.TB_rectPY);
            this.GB_cropArea.Controls.Add(this.LB_PY);
            this.GB_cropArea.Controls.Add(this.TB_rectPX);
            this.GB_cropArea.Controls.Add(this.TB_RectH);
            this.GB_cropArea.Controls.Add(this.LB_PX);
            this.GB_cropArea.Controls.Add(this.LB_crh);
            this.GB_cropArea.Controls.Add(this.TB_RectW);
            this.GB_cropArea.Controls.Add(this.LB_crw);
            this.GB_cropArea.Location = new System.Drawing.Point(191, 247);
            this.GB_cropArea.Name = "GB_cropArea";
            this.GB_cropArea.Size = new System.Drawing.Size(576, 48);
            this.GB_cropArea.TabIndex = 9;
            this.GB_cropArea.TabStop = false;
            this.GB_cropArea.Text = "裁切範圍";
            // 
            // CB_CropRectPosition
            // 
            this.CB_CropRectPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_CropRectPosition.FormattingEnabled = true;
            this.CB_CropRectPosition.Items.AddRange(new object[] {
            "靠左",
            "置中",
            "靠右"});
            this.CB_CropRectPosition.Location = new System.Drawing.Point(491, 20);
            this.CB_CropRectPosition.Name = "CB_CropRectPosition";
            this.CB_CropRectPosition.Size = new System.Drawing.Size(78, 20);
            this.CB_CropRectPosition.TabIndex = 18;
            this.CB_CropRectPosition.SelectedIndexChanged += new System.EventHandler(this.CB_CropRectPosition_SelectedIndexChanged);
            // 
            // TB_rectPY
            // 
            this.TB_rectPY.Location = new System.Drawing.Point(422, 20);
            this.TB_rectPY.MaxLength = 4;
            this.TB_rectPY.Name = "TB_rectPY";
            this.TB_rectPY.Size = new System.Drawing.Size(63, 22);
            this.TB_rectPY.TabIndex = 17;
            this.TB_rectPY.Tag = "";
            this.TB_rectPY.Text = "0";
            this.TB_rectPY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.area_filter);
            this.TB_rectPY.KeyUp += new System.Windows.Forms.KeyEventHandler(this.result_check);
            // 
            // LB_PY
            // 
            this.LB_PY.AutoSize = true;
            this.LB_PY.Location = new System.Drawing.Point(363, 25);
            this.LB_PY.Name = "LB_PY";
            this.LB_PY.Size = new System.Drawing.Size(53, 12);
            this.LB_PY.TabIndex = 16;
            this.LB_PY.Text = "起點Y:";
            // 
            // TB_rectPX
            // 
            this.TB_rectPX.Location = new System.Drawing.Point(294, 20);
            this.TB_rectPX.MaxLength = 4;
            this.TB_rectPX.Name = "TB_rectPX";
            this.TB_rectPX.Size = new System.Drawing.Size(63, 22);
            this.TB_rectPX.TabIndex = 15;
            this.TB_rectPX.Tag = "";
            this.TB_rectPX.Text = "0";
            this.TB_rectPX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.area_filter);
            this.TB_rectPX.KeyUp += new System.Windows.Forms.KeyEventHandler(this.result_check);
            // 
            // LB_PX
            // 
            this.LB_PX.AutoSize = true;
            this.LB_PX.Location = new System.Drawing.Point(235, 25);
            this.LB_PX.Name = "LB_PX";
            this.LB_PX.Size = new System.Drawing.Size(53, 12);
            this.LB_PX.TabIndex = 10;
            this.LB_PX.Text = "起點X:";
            // 
            // TB_RectH
            // 
            this.TB_RectH.Location = new System.Drawing.Point(158, 20);
            this.TB_RectH.MaxLength = 4;
            this.TB_RectH.Name = "TB_RectH";
            this.TB_RectH.Size = new System.Drawing.Size(63, 22);
            this.TB_RectH.TabIndex = 14;
            this.TB_RectH.Tag = "";
            this.TB_RectH.Text = "0";
            this.TB_RectH.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.area_filter);
            this.TB_RectH.KeyUp += new System.Windows.Forms.KeyEventHandler(this.result_check);
            // 
            // LB_crh
            // 
            this.LB_crh.AutoSize = true;
            this.LB_crh.Location = new System.Drawing.Point(116, 23);
            this.LB_crh.Name = "LB_crh";
            this.LB_crh.Size = new System.Drawing.Size(36, 12);
            this.LB_crh.TabIndex = 13;
            this.LB_crh.Text = "高度:";
            // 
            // TB_RectW
            // 
            this.TB_RectW.Location = new System.Drawing.Point(47, 20);
            this.TB_RectW.MaxLength = 4;
            this.TB_RectW.Name = "TB_RectW";
            this.TB_RectW.Size = new System.Drawing.Size(63, 22);
            this.TB_RectW.TabIndex = 12;
            this.TB_RectW.Tag = "";
            this.TB_RectW.Text = "0";
            this.TB_RectW.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.area_filter);
            this.TB_RectW.KeyUp += new System.Windows.Forms.KeyEventHandler(this.result_check);
            // 
            // LB_crw
            // 
            this.LB_crw.AutoSize = true;
            this.LB_crw.Location = new System.Drawing.Point(8, 24);
            this.LB_crw.Name = "LB_crw";
            this.LB_crw.Size = new System.Drawing.Size(34, 12);
            this.LB_crw.TabIndex = 10;
            this.LB_crw.Text = "寬度:";
            // 
            // PB_progressbar
            // 
            this.PB_progressbar.Location = new System.Drawing.Point(28, 301);
            this.PB_progressbar.Name = "PB_progressbar";
            this.PB_progressbar.Size = new System.Drawing.Size(739, 56);
            this.PB_progressbar.TabIndex = 18;
            this.PB_progressbar.TabStop = false;
            // 
            // PB_videoShow
            // 
            this.PB_videoShow.Location = new System.Drawing.Point(273, 10);
            this.PB_videoShow.Name = "PB_videoShow";
            this.PB_videoShow.Size = new System.Drawing.Size(494, 194);
            this.PB_videoShow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PB_videoShow.TabIndex = 19;
            this.PB_videoShow.TabStop = false;
            this.PB_videoShow.Paint += new System.Windows.Forms.PaintEventHandler(this.drawRect);
            this.PB_videoShow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.videoShow_MouseDown);
            this.PB_videoShow.MouseMove += new System.Windows.Forms.MouseEventHandler(this.videoShow_MouseMove);
            this.PB_videoShow.MouseUp += new System.Windows.Forms.MouseEventHandler(this.videoShow_MouseUp);
            // 
            // LB_videoOutputH
            // 
            this.LB_videoOutputH.AutoSize = true;
            this.LB_videoOutputH.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.LB_videoOutputH.Location = new System.Drawing.Point(211, 169);
            this.LB_videoOutputH.Name = "LB_videoOutputH";
            this.LB_videoOutputH.Size = new System.Drawing.Size(0, 19);
            this.LB_videoOutputH.TabIndex = 23;
            // 
            // LB_videoOutputW
            // 
            this.LB_videoOutputW.AutoSize = true;
            this.LB_videoOutputW.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.LB_videoOutputW.Location = new System.Drawing.Point(88, 169);
            this.LB_videoOutputW.Name = "LB_videoOutputW";
            this.LB_videoOutputW.Size = new System.Drawing.Size(0, 19);
            this.LB_videoOutputW.TabIndex = 22;
            // 
            // LB_outputVideoH
            // 
            this.LB_outputVideoH.AutoSize = true;
            this.LB_outputVideoH.Font = new System.Drawing.Font("Microsoft JhengHei UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.LB_outputVideoH.Location = new System.Drawing.Point(142, 167);
            this.LB_outputVideoH.Name = "LB_outputVideoH";
            this.LB_outputVideoH.Size = new System.Drawing.Size(68, 21);
            this.LB_outputVideoH.TabIndex = 21;
            this.LB_outputVideoH.Text = "高度:";
            // 
            // LB_outputVideoW
            // 
            this.LB_outputVideoW.AutoSize = true;
            this.LB_outputVideoW.Font = new System.Drawing.Font("Microsoft JhengHei UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.LB_outputVideoW.Location = new System.Drawing.Point(20, 167);
            this.LB_outputVideoW.Name = "LB_outputVideoW";
            this.LB_outputVideoW.Size = new System.Drawing.Size(64, 21);
            this.LB_outputVideoW.TabIndex = 20;
            this.LB_outputVideoW.Text = "寬度:";
            // 
            // LB_output
            // 
            this.LB_output.AutoSize = true;
            this.LB_output.Font = new System.Drawing.Font("Microsoft JhengHei UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.LB_output.Location = new System.Drawing.Point(16, 137);
            this.LB_output.Name = "LB_output";
            this.LB_output.Size = new System.Drawing.Size(64, 21);
            this.LB_output.TabIndex = 24;
            this.LB_output.Text = "輸出:";
            // 
            // HSB_videoScroll
            // 
            this.HSB_videoScroll.LargeChange = 1;
            this.HSB_videoScroll.Location = new System.Drawing.Point(273, 217);
            this.HSB_videoScroll.Name = "HSB_videoScroll";
            this.HSB_videoScroll.Size = new System.Drawing.Size(494, 17);
            this.HSB_videoScroll.TabIndex = 25;
            this.HSB_videoScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.videoIndexChange);
            // 
            // LB_videoTimespan
            // 
            this.LB_videoTimespan.AutoSize = true;
            this.LB_videoTimespan.Location = new System.Drawing.Point(220, 222);
            this.LB_videoTimespan.Name = "LB_videoTimespan";
            this.LB_videoTimespan.Size = new System.Drawing.Size(0, 12);
            this.LB_videoTimespan.TabIndex = 26;
            // 
            // F_VideoConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(776, 366);
            this.Controls.Add(this.LB_videoTimespan);
            this.Controls.Add(this.HSB_videoScroll);
            this.Controls.Add(this.LB_output);
            this.Controls.Add(this.LB_videoOutputH);
            this.Controls.Add(this.LB_videoOutputW);
            this.Controls.Add(this.LB_outputVideoH);
            this.Controls.Add(this.LB_outputVideoW);
            this.Controls.Add(this.PB_videoShow);
            this.Controls.Add(this.PB_progressbar);
            this.Controls.Add(this.GB_cropArea);
            this.Controls.Add(this.LB_convert);
            this.Controls.Add(this.CB_convertType);
            this.Controls.Add(this.LB_videoH);
            this.Controls.Add(this.LB_videoW);
            this.Controls.Add(this.LB_videoHeight);
            this.Controls.Add(this.LB_videoWidth);
            this.Controls.Add(this.BTN_conv);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "F_VideoConfigForm";
            this.Text = "影片設定";
            this.Load += new System.EventHandler(this.videoConfingForminit_load);
            this.GB_cropArea.ResumeLayout(false);
            this.GB_cropArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PB_progressbar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_videoShow)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button BTN_conv;
        private System.Windows.Forms.Label LB_videoWidth;
        private System.Windows.Forms.Label LB_videoHeight;
        private System.Windows.Forms.Label LB_videoW;
        private System.Windows.Forms.Label LB_videoH;
        private System.Windows.Forms.ComboBox CB_convertType;
        private System.Windows.Forms.Label LB_convert;
        private System.Windows.Forms.GroupBox GB_cropArea;
        private System.Windows.Forms.TextBox TB_rectPY;
        private System.Windows.Forms.Label LB_PY;
        private System.Windows.Forms.TextBox TB_rectPX;
        private System.Windows.Forms.Label LB_PX;
        private System.Windows.Forms.TextBox TB_RectH;
        private System.Windows.Forms.Label LB_crh;
        private System.Windows.Forms.TextBox TB_RectW;
        private System.Windows.Forms.Label LB_crw;
        private System.Windows.Forms.PictureBox PB_progressbar;
        private System.Windows.Forms.PictureBox PB_videoShow;
        private System.Windows.Forms.Label LB_videoOutputH;
        private System.Windows.Forms.Label LB_videoOutputW;
        private System.Windows.Forms.Label LB_outputVideoH;
        private System.Windows.Forms.Label LB_outputVideoW;
        private System.Windows.Forms.Label LB_output;
        private System.Windows.Forms.HScrollBar HSB_videoScroll;
        private System.Windows.Forms.Label LB_videoTimespan;
        private System.Windows.Forms.ComboBox CB_CropRectPosition;
    }
}
