/*
 * Loads an image file, scales it by the mode picked in the combo box, and copies a scrollable
 * window of the scaled pixels into a fixed-size 24-bit output bitmap, returnPicture. The Load
 * handler sizes returnPicture and frameBuffer for the model, then sets the combo index, which
 * fires selectConvertType_Change and so Loadimage. Loadimage keeps a padded byte copy of the
 * scaled image, sets the scroll ranges, and calls ScrollBar_Scroll to render. Each scroll renders
 * again from that copy, and CONFIRM closes the dialog with OK so the caller can read
 * returnPicture.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Runtime.CompilerServices;

namespace VFD_Setup
{
    public class F_PictureConfigForm : Form
    {
        /// <summary>
        /// Created in the Load handler and redrawn on every render; it is public so the caller can
        /// take the result after the dialog returns OK.
        /// </summary>
        public Bitmap returnPicture { get; set; } = null;
        public String filePath { get; set; }
        public String fileName { get; set; }

        /// <summary>
        /// The form's own copy of the file's image; Loadimage replaces it each time and the closing
        /// handler disposes it.
        /// </summary>
        Bitmap oBitmap;
        String modelName;

        /// <summary>
        /// Holds unpadded rows of returnPicture.Width * 3 bytes and is zeroed before each render,
        /// so any area the image does not cover comes out black.
        /// </summary>
        private byte[] frameBuffer;           //mid-var contain of returnImage
        /// <summary>
        /// Holds the whole locked buffer, padding included, so it is stride * HBitmap bytes.
        /// </summary>
        private byte[] cloneImage;      //clone of input image

        /// <summary>
        /// These are the sizes after scaling, not the size of the file's image.
        /// </summary>
        private int WBitmap;        //parameters about mem-map of inupt image 
        private int HBitmap;
        /// <summary>
        /// Scroll-bar values giving the pixel of the scaled image that lands at the output's left
        /// or top edge.
        /// </summary>
        private int showX;         
        private int showY;
        /// <summary>
        /// For example, a scaled width of 1001 gives 3003 bytes of pixels in a 3004-byte stride, so
        /// 1 byte is skipped per row.
        /// </summary>
        private int skipstride;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label LB_gsize;
        private System.Windows.Forms.Label LB_convert;
        private System.Windows.Forms.ComboBox CB_convertType;
        private System.Windows.Forms.Button BTN_conv;
        private System.Windows.Forms.PictureBox PB_Graphic;
        private System.Windows.Forms.Label LB_picShowsize;
        private System.Windows.Forms.VScrollBar VSB_picVscroll;
        private System.Windows.Forms.HScrollBar HSB_picHScroll;
        private System.Windows.Forms.Label LB_note;

        /// <summary>
        /// Only stores its arguments; the bitmaps and buffers are made in the Load handler, so
        /// nothing renders before the form loads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public F_PictureConfigForm(String path,String name,Point startP,String modelName)
        {
            components = null;
            InitializeComponent();
            filePath = path;
            fileName = name;
            base.Location = startP;

            WBitmap = 0;
            HBitmap = 0;
            showX = 0;
            showY = 0;
            oBitmap = null;
            this.modelName = modelName;
        }

        #region event-handle of form
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PictureConfigForm_init(object sender,EventArgs e)
        {
            Text = "顯示設定 " + fileName;


            // M108 outputs 1280x400, every other model 1280x480. frameBuffer must hold exactly
            // Width * Height * 3 bytes of returnPicture.
            if(modelName != "M108")
            {
                returnPicture = new Bitmap(1280, 480);
                frameBuffer = new byte[1280 * 480 * 3];

                LB_note.Text = "(影片尺寸需為長方形或正方形)";
            }
            else if (modelName == "M108")
            {
                returnPicture = new Bitmap(1280, 400);
                frameBuffer = new byte[1280 * 400 * 3];

                LB_note.Text = "(影片尺寸需為長方形)";
            }

            //show Picture
            CB_convertType.SelectedIndex = 0;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void pictureConfigClose(object sender,FormClosingEventArgs e)
        {
            oBitmap.Dispose();
            GC.Collect();
        }
        #endregion

        /// <summary>
        ///     loading Image Maximem processor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Loadimage()
        {
            // Copying into a new Bitmap and disposing the file-backed one lets the file be
            // released while the copy stays usable.
            Bitmap b = new Bitmap(filePath);
            if (null != b)
            {
                if (oBitmap != null) oBitmap.Dispose();
                oBitmap = new Bitmap(b);
                b.Dispose();
            }
            LB_picShowsize.Text = oBitmap.Width.ToString() + "x" + oBitmap.Height.ToString() + "　(輸出影像 1280x480 或 1280x400) ";

            //preprocess image if null means loading err
            if (null != oBitmap)
            {
                Size imgSize = new Size();

                imgSize.Height = oBitmap.Height;
                imgSize.Width = oBitmap.Width;

                // Mode 0 keeps the size, 1 stretches to the output size, and 2 and 3 keep the
                // aspect ratio. For example, a 1920x1080 image scales to 1280x720 under width fit,
                // and to 853x480 under height fit with a 480 output height (1920 / 2.25 = 853.33).
                if (1 == CB_convertType.SelectedIndex)          //Resize convert mode
                {
                    imgSize.Height = returnPicture.Height;
                    imgSize.Width = returnPicture.Width;
                }
                else if (2 == CB_convertType.SelectedIndex)     //Width size compare mode
                {

                    imgSize.Height = (int)((float)oBitmap.Height / ((float)oBitmap.Width / (float)returnPicture.Width));
                    imgSize.Width = returnPicture.Width;
                }
                else if (3 == CB_convertType.SelectedIndex)    //Height size compare
                {

                    imgSize.Height = returnPicture.Height;
                    imgSize.Width = (int)((float)oBitmap.Width / ((float)oBitmap.Height / (float)returnPicture.Height));
                }
                else
                {
                    imgSize.Height = oBitmap.Height;
                    imgSize.Width = oBitmap.Width;
                }

                // This constructor scales oBitmap to imgSize; under mode 0 it gives a same-size
                // copy.
                Bitmap scaledImage = new Bitmap(oBitmap, imgSize);

                // Locking as Format24bppRgb gives 3 bytes per pixel whatever the source format,
                // which the offsets in ScrollBar_Scroll rely on.
                BitmapData data = scaledImage.LockBits(new Rectangle(0, 0, scaledImage.Width, scaledImage.Height),
                                   ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

                WBitmap = scaledImage.Width;
                HBitmap = scaledImage.Height;
                System.Int32 stride = data.Stride;

                #region filling cloneData img_graphics to graphics
                cloneImage = new Byte[stride * HBitmap];

                skipstride = stride - (WBitmap * 3);

                Marshal.Copy(data.Scan0, cloneImage, 0, cloneImage.Length);
                #endregion
                scaledImage.UnlockBits(data);
                // The values are reset to 0 before the maxima shrink. Because LargeChange is 1, a
                // value can reach its Maximum, which is the overflow: 1920x1080 unscaled into
                // 1280x480 allows 0..640 across and 0..600 down.
                VSB_picVscroll.Value = HSB_picHScroll.Value = 0;

                HSB_picHScroll.Maximum = scaledImage.Width > returnPicture.Width ? scaledImage.Width - returnPicture.Width : 0;
                VSB_picVscroll.Maximum = scaledImage.Height > returnPicture.Height ? scaledImage.Height - returnPicture.Height : 0;
                scaledImage.Dispose();

                // Renders at once, because no scroll event comes from the code setting the values.
                ScrollBar_Scroll(null, null);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void conv_Bt_Click(object sender,EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        ///     Overall scroll event handler
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            // Both bars are read even when only one fired, and Loadimage also calls this method
            // with null arguments.
            showX = HSB_picHScroll.Value;
            showY = VSB_picVscroll.Value;

            BitmapData data = returnPicture.LockBits(new Rectangle(0, 0, returnPicture.Width, returnPicture.Height),
                                   ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            for (int i = 0; i < frameBuffer.Length; i++)
                frameBuffer[i] = 0;

            // Width is centred but height is not. For example, WBitmap 853 gives skipX = (1280 -
            // 853) / 2 = 213, while a short image fills the top rows and leaves the bottom black.
            Int32 widthShow_Value = (WBitmap < returnPicture.Width) ? WBitmap : returnPicture.Width;                   //showing on iput width
            Int32 skipX = ((widthShow_Value != returnPicture.Width) ? (returnPicture.Width - WBitmap) / 2 : 0);      //if show width cant cover output co-width
            Int32 heightShow_Value = (HBitmap < returnPicture.Height) ? HBitmap : returnPicture.Height;

            for (Int32 j = 0; j < heightShow_Value; j++)
            {
                // Source offset is row (j + showY) of the padded copy plus showX pixels;
                // destination rows are unpadded, 3 bytes per output pixel, shifted right by skipX
                // to centre narrow images.
                Buffer.BlockCopy(cloneImage,
                                 (WBitmap * 3 + skipstride) * (j + showY) + (3 * showX),        //input stride+skip(bitmap) + first + showdata
                                 frameBuffer,
                                 skipX * 3 + (returnPicture.Width * 3) * j,              //skip center show
                                 widthShow_Value * 3);
            }

            // frameBuffer is copied as one block, so this assumes the locked stride equals Width * 3.
            // For 1280 px at 24 bpp that is 3840, already a multiple of 4, so there is no row
            // padding.
            Marshal.Copy(frameBuffer, 0, data.Scan0, frameBuffer.Length);

            returnPicture.UnlockBits(data);

            // PB_Graphic shows returnPicture itself, stretched to the box by StretchImage.
            PB_Graphic.Image = returnPicture;

            GC.Collect();
        }

        /// <summary>
        /// Each change of convert type reads the file again and rescales from the start, so no
        /// earlier scaling is carried over.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void selectConvertType_Change(object sender,EventArgs e)
        {
            Loadimage();
        }

        #region Designer fatory
        /// <summary>
        /// Clean Use resources
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            LB_gsize = new System.Windows.Forms.Label();
            LB_convert = new System.Windows.Forms.Label();
            CB_convertType = new System.Windows.Forms.ComboBox();
            BTN_conv = new System.Windows.Forms.Button();
            PB_Graphic = new System.Windows.Forms.PictureBox();
            LB_picShowsize = new System.Windows.Forms.Label();
            VSB_picVscroll = new System.Windows.Forms.VScrollBar();
            HSB_picHScroll = new System.Windows.Forms.HScrollBar();
            LB_note = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(PB_Graphic)).BeginInit();
            SuspendLayout();
            // 
            // LB_gsize
            // 
            LB_gsize.AutoSize = true;
            LB_gsize.Location = new System.Drawing.Point(9, 11);
            LB_gsize.Name = "LB_gsize";
            LB_gsize.Size = new System.Drawing.Size(73, 12);
            LB_gsize.TabIndex = 3;
            LB_gsize.Text = "Image data :";
            // 
            // LB_convert
            // 
            LB_convert.AutoSize = true;
            LB_convert.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            LB_convert.Location = new System.Drawing.Point(2, 196);
            LB_convert.Name = "LB_convert";
            LB_convert.Size = new System.Drawing.Size(125, 21);
            LB_convert.TabIndex = 10;
            LB_convert.Text = "Convert Type";
            // 
            // CB_convertType
            // 
            CB_convertType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            CB_convertType.FormattingEnabled = true;
            CB_convertType.Items.AddRange(new object[] { "No Change", "Resize (dangerous)", "Width Fit", "Height Fit" });
            CB_convertType.Location = new System.Drawing.Point(133, 199);
            CB_convertType.Name = "CB_convertType";
            CB_convertType.Size = new System.Drawing.Size(112, 20);
            CB_convertType.TabIndex = 9;
            CB_convertType.SelectedIndexChanged += selectConvertType_Change;
            // 
            // BTN_conv
            // 
            BTN_conv.Location = new System.Drawing.Point(463, 186);
            BTN_conv.Name = "BTN_conv";
            BTN_conv.Size = new System.Drawing.Size(105, 44);
            BTN_conv.TabIndex = 11;
            BTN_conv.Text = "CONFIRM";
            BTN_conv.UseVisualStyleBackColor = true;
            BTN_conv.Click += conv_Bt_Click;
            // 
            // PB_Graphic
            // 
            PB_Graphic.BackColor = System.Drawing.Color.White;
            PB_Graphic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            PB_Graphic.Location = new System.Drawing.Point(6, 26);
            PB_Graphic.Name = "PB_Graphic";
            PB_Graphic.Size = new System.Drawing.Size(542, 133);
            PB_Graphic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            PB_Graphic.TabIndex = 2;
            PB_Graphic.TabStop = false;
            // 
            // LB_picShowsize
            // 
            LB_picShowsize.AutoSize = true;
            LB_picShowsize.Location = new System.Drawing.Point(79, 11);
            LB_picShowsize.Name = "LB_picShowsize";
            LB_picShowsize.Size = new System.Drawing.Size(0, 12);
            LB_picShowsize.TabIndex = 14;
            // 
            // VSB_picVscroll
            // 
            VSB_picVscroll.LargeChange = 1;
            VSB_picVscroll.Location = new System.Drawing.Point(551, 26);
            VSB_picVscroll.Maximum = 0;
            VSB_picVscroll.Name = "VSB_picVscroll";
            VSB_picVscroll.Size = new System.Drawing.Size(17, 132);
            VSB_picVscroll.TabIndex = 16;
            VSB_picVscroll.Scroll += ScrollBar_Scroll;
            // 
            // HSB_picHScroll
            // 
            HSB_picHScroll.LargeChange = 1;
            HSB_picHScroll.Location = new System.Drawing.Point(6, 162);
            HSB_picHScroll.Maximum = 0;
            HSB_picHScroll.Name = "HSB_picHScroll";
            HSB_picHScroll.Size = new System.Drawing.Size(542, 22);
            HSB_picHScroll.TabIndex = 17;
            HSB_picHScroll.Scroll += ScrollBar_Scroll;
            // 
            // LB_note
            // 
            LB_note.AutoSize = true;
            LB_note.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            LB_note.Location = new System.Drawing.Point(251, 201);
            LB_note.Name = "LB_note";
            LB_note.Size = new System.Drawing.Size(206, 16);
            LB_note.TabIndex = 18;
            LB_note.Text = "(影片尺寸需為長方形或正方形)";
            // 
            // F_PictureConfigForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(583, 239);
            Controls.Add(LB_note);
            Controls.Add(VSB_picVscroll);
            Controls.Add(HSB_picHScroll);
            Controls.Add(LB_picShowsize);
            Controls.Add(PB_Graphic);
            Controls.Add(BTN_conv);
            Controls.Add(LB_convert);
            Controls.Add(CB_convertType);
            Controls.Add(LB_gsize);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Name = "F_PictureConfigForm";
            Text = "Picture convert";
            FormClosing += pictureConfigClose;
            Load += PictureConfigForm_init;
            ((System.ComponentModel.ISupportInitialize)(PB_Graphic)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
