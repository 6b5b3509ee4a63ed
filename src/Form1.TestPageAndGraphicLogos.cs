/*
 * Drives a display on a serial port from the setup form: it builds code page test strings, runs a
 * timed visual self-test, turns a loaded image into a 320 by 32 black-and-white frame, and sends,
 * reads back and stores graphic logos. Image data moves through shared fields in a fixed order:
 * Bt_LoadImage_Click fills GrayImage, TB_ImageThreshold_Scroll turns it into BWImage,
 * ScrollBar_Scroll copies a 320-wide window into BWShow and SourceBitmap, and GetBW2 packs BWShow
 * into the 1280 bytes of BWcode. SetBW2 runs that packing in reverse for logos read from the
 * device. Saved logos live as numbered bitmaps in a tmp folder, tracked by SlotOccupied.
 */
#region 使用命名空間

using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Threading;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Management;

#endregion 使用命名空間
namespace VFD_Setup
{
    public partial class Form1 : Form
    {
        #region Codepage

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string Codepage(byte Start)
    {
        // Builds two 20-byte rows of spaces; each row gets 16 consecutive character codes and
        // keeps 4 trailing spaces.
        byte[] buffer = new byte[40];
        for (int i = 0; i < buffer.Length; i++)
        {
            buffer[i] = 0x20;
        }
        for (int i = 0; i < 16; i++)
        {
            // With Start = 0x20 the first row holds 0x20..0x2F and the second row 0x30..0x3F;
            // being bytes, the values wrap past 0xFF.
            buffer[i] = Start;
            buffer[i + 20] = (byte)(Start + 16);
            Start++;
        }
        string txtCodePage;
        try
        {
            // GB_Codepage.Text is the mode flag set by button4_Click, so the compared text must
            // match it exactly.
            if (GB_Codepage.Text == "CODE PAGE")
                txtCodePage = string.Format("\x001B[52;{0}p", iCodePageList[CB_Codepage.SelectedIndex]);
            else
                txtCodePage = string.Format("\x001B[52;{0}p", iInterCharList[CB_InterChar.SelectedIndex]);
        }
        catch
        {
            // A failed lookup, such as a combo box with no selection, sends no selection command.
            txtCodePage = "";
        }
        // Hex-encodes the ASCII command with no separators, e.g. ESC [ 5 2 ; 3 p becomes
        // 1B5B35323B3370.
        txtCodePage = BitConverter.ToString(System.Text.Encoding.ASCII.GetBytes(txtCodePage)).Replace("-", "");
        // 40 bytes give 80 hex characters, so Substring(0, 40) is the first row and Substring(40,
        // 40) the second.
        string strCodePage = BitConverter.ToString(buffer).Replace("-", "");
        string strModelName = CB_Basic05.SelectedItem.ToString().ToUpper();
        string ret = string.Empty;
        // The selection command is added only when _sCodePageList has more than one entry.
        string instruction = _sCodePageList.Length > 1 ? "1B5B54" + txtCodePage : "";
        if (GB_Codepage.Text == "CODE PAGE")
        {
            // These models take both rows as one run. Other models need 1B 24 before the first
            // row and 1B 27 before the second.
            if (strModelName.Contains("0116") || strModelName.Contains("0216") || strModelName.Contains("0220")
                || strModelName.Contains("0214"))
                ret = "1B5B54" + instruction + strCodePage.Substring(0, 40) + strCodePage.Substring(40, 40);
            else
                ret = "1B5B54" + instruction + "1B24" + strCodePage.Substring(0, 40) + "1B27" + strCodePage.Substring(40, 40);
        }
        else
        {
            // The international character set path always includes the selection command, even
            // when it is empty.
            ret = "1B5B54" + txtCodePage + strCodePage.Substring(0, 40) + strCodePage.Substring(40, 40);
        }
        return ret;
    }

    #endregion

    private void CB_Codepage_DropDown(object sender, EventArgs e)
    {
        if (CB_Codepage.Items.Count < 1)
            Bt_ReCodepage_Click(null, null);
    }


    private void Bt_ReCodepage_Click(object sender, EventArgs e)
    {
        Get_Bt_Click(null, null);
    }

    /// <summary>
    /// Sends hex text to the selected port and returns the reply; type 0 only sends, type 1 sends
    /// and waits for a reply, type 2 runs the visual self-test, and type 3 does nothing. On any
    /// failure the one-byte zero array is returned.
    /// </summary>
    byte[] Send(string data, int type = 0)
    {
        CSerial objSerial = new CSerial();
        byte[] receive = new byte[1];
        try
        {
            AllEnabled(false);
            // The port name is the text before the first space; with no space Substring throws and
            // the catch returns the default reply.
            string comname = COMselect_CB.Text.Substring(0, COMselect_CB.Text.IndexOf(' '));

            int baudRate = 0;
            // In stepping mode every call raises the rate in textBox1 by 100 and writes it back,
            // so repeated calls sweep upward through baud rates.
            if (checkBox2.Checked)
            {
                baudRate += SetupHelpers.ToInt(textBox1.Text);
                baudRate += 100;
                textBox1.Text = baudRate.ToString();
            }
            else
                baudRate = SetupHelpers.ToInt(Baudselect_CB.Text);

            if ( !objSerial.Open( comname , baudRate) )
            {
                // In repeat mode a failed open pauses 500 ms, which paces repeated attempts;
                // finally still closes and re-enables the form.
                if (CK_Repeatmode.Checked)
                    Thread.Sleep(500);
                return receive;
            }

            objSerial.ClearComPortBuff();
            if (type == 0)
            {
                objSerial.SendData(SetupHelpers.ToByteArray(data), false);
            }
            else if (type == 1)
            {
                objSerial.SendData(SetupHelpers.ToByteArray(data), false);
                // At rates below 9600 an extra buffer check runs before the reply is collected.
                if (baudRate < 9600)
                    objSerial.CheckComPortBuffSize(1, 1000);
                receive = objSerial.TransferComplete(0x0B, 999);
            }
            else if (type == 2)
            {
                // The text and code page groups stay disabled during the test so the user cannot
                // change the controls it drives.
                BlinkCheckBox.Checked = RowCheckBox.Checked = GB_Codepage.Enabled = GB_Text.Enabled = false;
                first = true;
                Application.DoEvents();
                // Each send follows a change to the text field and checkboxes: plain red text,
                // then with RowCheckBox, then blinking, then blinking with RowCheckBox, with
                // pauses so each state stays visible.
                Text_T.Text = "RED";
                objSerial.SendData(SetupHelpers.ToByteArray(Text_show(false)), false);
                Thread.Sleep(1000);
                RowCheckBox.Checked = true;
                objSerial.SendData(SetupHelpers.ToByteArray(Text_show(false)), false);
                Thread.Sleep(1000);

                RowCheckBox.Checked = false;
                BlinkCheckBox.Checked = true;
                objSerial.SendData(SetupHelpers.ToByteArray(Text_show(false)), false);
                Thread.Sleep(2000);

                RowCheckBox.Checked = true;
                objSerial.SendData(SetupHelpers.ToByteArray(Text_show(false)), false);
                Thread.Sleep(2000);
                // 40 spaces become 40 "00" pairs, so the display receives 40 zero bytes.
                objSerial.SendData(SetupHelpers.ToByteArray("".PadRight(40).Replace(" ", "00")), false);
                Thread.Sleep(100);

                Text_T.Text = "GRN";
                BlinkCheckBox.Checked = RowCheckBox.Checked = false;
                // Walks rows 1 to 2 and columns 1 to 20, giving 40 positions at 100 ms each;
                // DoEvents keeps the form updating during the loop.
                for (int k = 1; k < 3; k++)
                {
                    for (int l = 1; l < 21; l++)
                    {
                        Text_R.Text = Convert.ToString(k);
                        Text_C.Text = Convert.ToString(l);
                        objSerial.SendData(SetupHelpers.ToByteArray(Text_show(true)), false);
                        Thread.Sleep(100);
                        Application.DoEvents();
                    }
                }
                Text_T.Text = "RED";
                Thread.Sleep(1000);
                objSerial.SendData(SetupHelpers.ToByteArray("".PadRight(40).Replace(" ", "00")), false);
                GB_Text.Enabled = GB_Codepage.Enabled = true;
            }
            else if (type == 3)
            {
            }  

            return receive;      
        }
        catch { }
        finally {
            // Runs on every exit, including the early return after a failed open.
            objSerial.Close();
            System.GC.Collect();
            AllEnabled(true);
        }
        return receive;
    }
    /// <summary>
    /// Switches between code page mode and international character set mode, renaming the group and
    /// the three shared buttons; the fourth button and the code page list show only in code page
    /// mode.
    /// </summary>
    private void button4_Click(object sender, EventArgs e)
    {
        button4.Enabled = false;
        if (button4.Text == "II. 國際字符集")
        {
            CB_InterChar.Visible = true;
            Bt_Codepage04.Visible = CB_Codepage.Visible = false;
            button4.Text = "I. CODE PAGE";
            GB_Codepage.Text = "國際字符集";
            Bt_Codepage01.Text = "歐美字符";
            Bt_Codepage02.Text = "亜州字符";
            Bt_Codepage03.Text = "其他字符";

        }
        else
        {
            CB_InterChar.Visible = false;
            Bt_Codepage04.Visible = CB_Codepage.Visible = true;
            button4.Text = "II. 國際字符集";
            GB_Codepage.Text = "CODE PAGE";
            Bt_Codepage01.Text = "拉丁/希腊/斯拉夫";
            Bt_Codepage02.Text = "阿拉伯/希伯来/泰语/楚文";
            Bt_Codepage03.Text = "日/中/韩";
            Bt_Codepage04.Text = "自定義";
        }
        button4.Enabled = true;
    }

    private void Text_T_KeyDown(object sender, KeyEventArgs e)
    {
        // Enter runs the text test as if Bt_Text01 were clicked.
        if (e.KeyValue == (int)Keys.Enter)
            Bt_Test_Click(Bt_Text01, null);
    }
    /// <summary>
    /// Opens a file only when Bt_LoadImage is the sender; any other sender, such as the scale mode
    /// combo box, reprocesses the image already held in oBitmap.
    /// </summary>
    private void Bt_LoadImage_Click(object sender, EventArgs e)
    {
        Bitmap loadedBitmap = null;

        if (sender == Bt_LoadImage)
        {
            OpenFileDialog opnfd = new OpenFileDialog();
            opnfd.InitialDirectory = Application.StartupPath;
            opnfd.Filter = "image(GIF/JPG/PNG/BMP)|*.gif;*.jpg;*.png;*.bmp";
            opnfd.Title = "image select";
            opnfd.ShowDialog();
            // ShowDialog's result is not checked; a cancelled dialog leaves FileName empty, so
            // nothing is loaded.
            if (opnfd.FileName.Length > 0)
                loadedBitmap = new Bitmap(opnfd.FileName);
        }

        if (loadedBitmap != null)
        {
            // Copying into a new Bitmap and disposing the loaded one lets GDI+ release the lock it
            // holds on the source file.
            if (oBitmap != null) oBitmap.Dispose();
            oBitmap = new Bitmap(loadedBitmap);
            loadedBitmap.Dispose();
        }

        if (oBitmap != null)
        {
            Size size = new Size();
            size.Height = oBitmap.Height;
            // CB_fix is a width factor in thousandths: 1000 keeps the width, 500 halves it; the
            // height is unchanged.
            size.Width = oBitmap.Width * SetupHelpers.ToInt(CB_fix.Text) / 1000;
            Bitmap img = new Bitmap(oBitmap, size);

            // Mode 1 stretches to 320x32. Mode 2 fits width 320 and keeps aspect, so 640x128
            // becomes 320x64. Mode 3 fits height 32, so 640x128 becomes 160x32. Other modes keep
            // the size.
            if (CB_ImageSetting01.SelectedIndex == 1)
            {
                size.Height = 32;
                size.Width = 320;
            }
            else if (CB_ImageSetting01.SelectedIndex == 2)
            {
                size.Height = (int)(img.Height / (img.Width / 320.0));
                size.Width = 320;
            }
            else if (CB_ImageSetting01.SelectedIndex == 3)
            {
                size.Height = 32;
                size.Width = (int)(img.Width / (img.Height / 32.0));
            }
            else
            {
                size.Height = img.Height;
                size.Width = img.Width;
            }

            Bitmap imgtemp = new Bitmap(img, size);
            img.Dispose();
            // Locked as 24bpp, so each pixel is three bytes in blue, green, red order and each row
            // takes Stride bytes.
            BitmapData bitmapData = imgtemp.LockBits(
                new Rectangle(0, 0, imgtemp.Width, imgtemp.Height),
                ImageLockMode.ReadWrite,
                System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            WBitmap = imgtemp.Width;
            HBitmap = imgtemp.Height;
            int stride = bitmapData.Stride;
            int offset = stride - WBitmap * 3;

            // Rows are laid out at least 320 wide, and there are at least 32 of them, so the preview
            // always has a full frame to read.
            GrayImage = new byte[Math.Max(WBitmap, 320) * Math.Max(HBitmap, 32)];
            BWImage = new byte[GrayImage.Length];

            // Copies every row including its padding; row starts are found from the stride.
            byte[] pixel = new byte[stride * HBitmap];
            Marshal.Copy(bitmapData.Scan0, pixel, 0, pixel.Length);

            int topMargin = 0, leftMargin = 0;
            int position = 0, position2 = 0, rowWidth = 0;

            // Only when one side matches the frame exactly and the other is smaller is the buffer
            // filled white and the image centered: 320x20 gets topMargin 6, and 200x32 gets
            // leftMargin 60. Otherwise unused buffer space stays zero.
            if ((size.Height == 32 && size.Width < 320) || (size.Height < 32 && size.Width == 320))
            {
                for (int x = 0; x < GrayImage.Length; x++)
                    GrayImage[x] = (byte)0xFF;
                if (size.Width == 320)
                    topMargin = (32 - size.Height) / 2;
                else
                    leftMargin = (320 - size.Width) / 2;
            }

            // Must match the row width ScrollBar_Scroll uses to read GrayImage's derived BWImage.
            rowWidth = (WBitmap < 320) ? 320 : WBitmap;
            for (int row = 0; row < HBitmap; row++)
            {
                position = row * stride;
                position2 = (topMargin + row) * rowWidth + leftMargin;

                for (int col = 0; col < WBitmap; col++, position += 3, position2++)
                {
                    // Converts to luminance with the BT.601 weights 0.299, 0.587 and 0.114 applied
                    // to red, green and blue.
                    GrayImage[position2] = (byte)(pixel[position + 2] * 0.299 + pixel[position + 1] * 0.587 + pixel[position + 0] * 0.114);
                }
            }

            imgtemp.UnlockBits(bitmapData);
            hScrollBar1.Value = vScrollBar1.Value = 0;
            // The scroll ranges let a 320x32 window pan over a larger image; a smaller image gets
            // zero range.
            hScrollBar1.Maximum = (imgtemp.Width > 320) ? (imgtemp.Width - 320) : 0;
            vScrollBar1.Maximum = (imgtemp.Height > 32) ? (imgtemp.Height - 32) : 0;
            imgtemp.Dispose();
            // Refreshes the black-and-white image and the preview for the new data.
            TB_ImageThreshold_Scroll(null, null);

        }
    }

    /// <summary>
    /// Thresholds every gray value into BWImage; the test is strict, so a value equal to the
    /// threshold becomes 0x00.
    /// </summary>
    private void TB_ImageThreshold_Scroll(object sender, EventArgs e)
    {
        if (GrayImage == null)
            return;

        int th = TB_ImageThreshold.Value;
        for (int x = 0; x < GrayImage.Length; x++)
            BWImage[x] = (GrayImage[x] > th) ? (byte)0xFF : (byte)0x00;
        ScrollBar_Scroll(null, null);
    }



    /// <summary>
    /// Renders the 320-wide window at the scroll position into BWShow, then copies it into the 8bpp
    /// SourceBitmap shown in PB_Graphic.
    /// </summary>
    private void ScrollBar_Scroll(object sender, ScrollEventArgs e)
    {
        int HV = hScrollBar1.Value;
        int VV = vScrollBar1.Value;
        BitmapData bitmapData1 = SourceBitmap.LockBits(new Rectangle(0, 0, SourceBitmap.Width, SourceBitmap.Height),
            ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format8bppIndexed);

        // A pixel shows as 0x00 where BWImage equals this value, so reversing swaps which
        // thresholded side is drawn as 0x00.
        byte reverse = CK_ImageReverse.Checked ? (byte)0xFF : (byte)0x00;

        // Pre-filling with 0xFF keeps any area past the image's last row at 0xFF.
        for (int x = 0; x < BWShow.Length; x++)
            BWShow[x] = 0xFF;
        
        int rowWidth;
        rowWidth = (WBitmap < 320) ? 320 : WBitmap;
        // showIndex runs on across rows, so BWShow fills row by row and the copy stops once it is
        // full.
        for (int row = VV, endCol = HV + 320, showIndex = 0; row < HBitmap; row++)
        {
            for (int col = HV, rowStart = row * rowWidth; col < endCol && showIndex < BWShow.Length; col ++, showIndex++)
                BWShow[showIndex] =  (byte)((BWImage[rowStart + col] == reverse) ? 0x00 : 0xFF);

        }

        // BWShow is copied straight into the bitmap bits, so each BWShow row must line up with one
        // stride of SourceBitmap.
        System.Runtime.InteropServices.Marshal.Copy(BWShow, 0, bitmapData1.Scan0, BWShow.Length);
        SourceBitmap.UnlockBits(bitmapData1);
        PB_Graphic.Image = SourceBitmap;
        GC.Collect();
    }
    
    /// <summary>
    /// Packs the 320x32 BWShow frame into BWcode column by column: each column gives 4 bytes, read
    /// from the bottom row upward, with the first pixel in bit 7. Pixels equal to 0x00 set bits, so
    /// BWcode is cleared first. Column 2 row 31 lands in byte 8 bit 7, and column 2 row 0 in byte
    /// 11 bit 0.
    /// </summary>
    private void GetBW2()
    {
        byte[] bitMasks = new byte[8];
        for (int x = 0; x < bitMasks.Length; x++)
            bitMasks[x] = (byte)(0x01 << x);

        int width = 320;
        // 9920 is 31 * 320, the start of the bottom row of the frame.
        int index = 9320 + 600;
        for (int x = 0; x < BWcode.Length; x++)
            BWcode[x] = 0x00;
        for (int col = 0, j = 0, i = 7; j < 40 * 32; col++)
        {
            for (int row = index + col; row >= 0; row -= width, i--)
            {
                // After each 8 pixels the bit index resets and the byte index advances; at 1280
                // bytes the loop stops before reading past the last column.
                if (i < 0) { i = 7; j++; if (j == 40 * 32) break; }
                if(BWShow[row] == 0)
                    BWcode[j] |= bitMasks[i];
            }
        }
    }

    /// <summary>
    /// Reverses GetBW2's packing: set bits in BWin become 0x00 pixels and clear bits 0xFF, then the
    /// frame is shown in PB_Graphic. BWin needs at least 1280 bytes.
    /// </summary>
    void SetBW2(byte[] BWin)
    {
            byte[] bitMasks = new byte[8];
            for (int x = 0; x < bitMasks.Length; x++)
                bitMasks[x] = (byte)(0x01 << x);

            int width = 320;
        int index = 9320 + 600;

        BitmapData bitmapData1 = SourceBitmap.LockBits(new Rectangle(0, 0, SourceBitmap.Width, SourceBitmap.Height),
            ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format8bppIndexed);

        for (int x = 0; x < BWShow.Length; x++)
            BWShow[x] = 0;
        for (int col = 0, j = 0, i = 7; j < 40 * 32; col++)
        {
            for (int row = index + col; row >= 0; row -= width, i--)
            {
                if (i < 0) { i = 7; j++; if (j == 40 * 32) break; }                
                BWShow[row] = ((BWin[j] & bitMasks[i]) > 0) ? (byte)0x00 : (byte)0xFF;
            }
        }

        Marshal.Copy(BWShow, 0, bitmapData1.Scan0, BWShow.Length);
        SourceBitmap.UnlockBits(bitmapData1);
        PB_Graphic.Image = SourceBitmap;
        GC.Collect();
        Application.DoEvents();
    }

    /// <summary>
    /// Reruns the loader with the combo box as sender, so the held image is rescaled without
    /// opening a file dialog.
    /// </summary>
    private void CB_ImageSetting01_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (CB_ImageSetting01.SelectedIndex > -1 && oBitmap != null)
        {
            Bt_LoadImage_Click(CB_ImageSetting01, null);
        }
    }

    /// <summary>
    /// Resets the threshold to the middle of its range and redraws.
    /// </summary>
    private void Bt_ImageThreshold_Click(object sender, EventArgs e)
    {
        TB_ImageThreshold.Value = TB_ImageThreshold.Maximum / 2;
        TB_ImageThreshold_Scroll(null, null);
    }

    private void CK_ImageReverse_CheckedChanged(object sender, EventArgs e)
    {
        ScrollBar_Scroll(null,null);
    }

    /// <summary>
    /// Packs the current preview and sends it as a 1280-byte frame between a start command, which
    /// depends on the selected model, and a closing command.
    /// </summary>
    private void Bt_ShowImage_Click(object sender, EventArgs e)
    {
        AllEnabled(false);
        CSerial objSerial = new CSerial();
        try
        {
            GetBW2();

            string comname = COMselect_CB.Text.Substring(0, COMselect_CB.Text.IndexOf(' '));
            if (!objSerial.Open( comname , SetupHelpers.ToInt(Baudselect_CB.Text)))
                return ;

            objSerial.ClearComPortBuff();
            if ( Model_CB.SelectedItem.ToString() == "數量可變" )
                objSerial.SendData(SetupHelpers.ToByteArray("1B 5B 53 70"), false);
            else
                objSerial.SendData(SetupHelpers.ToByteArray("1B 70"), false);
            // Writes the frame as five 256-byte blocks with a 10 ms pause after each.
            for (int x = 0; x < 1280; x += 256)
            {
                objSerial.ComPortWrite(BWcode, x, 256);
                Thread.Sleep(10);
            }
            objSerial.SendData(SetupHelpers.ToByteArray("1B 5B 53 52"), false);
            objSerial.Close();
        }
        catch (Exception ex) { MessageBox.Show(ex.Message); }
        finally { objSerial.Close(); AllEnabled(true); }
    }

    /// <summary>
    /// Asks the display to show the stored logo picked in comboBox8; the number sent in byte 4 is
    /// one-based.
    /// </summary>
    private void button12_Click(object sender, EventArgs e)
    {
        CSerial objSerial = new CSerial();
        try
        {
            if (comboBox8.SelectedIndex > -1)
            {
                byte[] buffer = CMD.ShowMsgLogNo;
                buffer[4] = (byte)(comboBox8.SelectedIndex + 1);

                string comname = COMselect_CB.Text.Substring(0, COMselect_CB.Text.IndexOf(' '));
                if (!objSerial.Open( comname , SetupHelpers.ToInt(Baudselect_CB.Text)))
                    return  ;

                objSerial.ClearComPortBuff();
                objSerial.SendData(buffer, false);
                objSerial.ReadByte(1, 800, 0);
                objSerial.Close();
            }
        }
        catch (Exception ex) { MessageBox.Show(ex.Message); }
        finally { objSerial.Close(); AllEnabled(true); }
    }

    /// <summary>
    /// Requests each logo numbered 1 to comboBox8's item count; each complete 1280-byte reply is
    /// drawn with SetBW2 and saved to the next free slot.
    /// </summary>
    private void Bt_GRead_Click(object sender, EventArgs e)
    {
        if (!Directory.Exists(Application.StartupPath + "\\tmp"))
            Directory.CreateDirectory(Application.StartupPath + "\\tmp");

        byte[] buffer = CMD.GetMsgLogoData;
        CSerial objSerial = new CSerial();
        string comname = COMselect_CB.Text.Substring(0, COMselect_CB.Text.IndexOf(' '));
        if (!objSerial.Open( comname , SetupHelpers.ToInt(Baudselect_CB.Text)))
            return ;

        objSerial.ClearComPortBuff();
        for (int x = 0; x < comboBox8.Items.Count; x++)
        {
            buffer[4] = (byte)(x + 1);
            objSerial.SendData(buffer, false);
            SetupHelpers.Sleep_ms(100);
            byte[] receive = null;
            // More than one waiting byte is treated as a frame; the byte read after it is the
            // trailing reply.
            if (objSerial.BytesToRead > 1)
            {
                receive = objSerial.ReadByte(1280, 10000, 0);
                objSerial.ReadByte(1, 800, 0);
                if (receive.Length == 1280)
                {
                    SetBW2(receive);
                    Application.DoEvents();
                    Bt_Gadd_Click(null, null);
                }
            }
            else
            {
                // Otherwise the short reply is read and the number of remaining bytes is shown.
                receive = objSerial.ReadByte(1, 800, 0);
                System.Windows.Forms.MessageBox.Show(objSerial.BytesToRead.ToString());
            }
        }
        objSerial.Close();
    }

    /// <summary>
    /// Saves the preview to the first free slot as G plus a three-digit number, so slot 4 becomes
    /// G005; when every slot is taken nothing is saved.
    /// </summary>
    private void Bt_Gadd_Click(object sender, EventArgs e)
    {
        if (SourceBitmap != null)
        {
            if (!Directory.Exists(Application.StartupPath + "\\tmp"))
                Directory.CreateDirectory(Application.StartupPath + "\\tmp");
            
            for (int x = 0; x < SlotOccupied.Length; x++)
            {
                if (!SlotOccupied[x])
                {
                    string name = "G" + (x + 1).ToString().PadLeft(3, '0');
                    // GDI+ takes no backslash paths under Mono, so the path is combined.
                    SourceBitmap.Save(Path.Combine(Application.StartupPath, "tmp", name + ".bmp"), ImageFormat.Bmp);
                    SlotOccupied[x] = true;
                    LxB_G.Items.Add(name);
                    break;
                }
            }
        }
    }

    private void Bt_GDelete_Click(object sender, EventArgs e)
    {
        if (LxB_G.Items.Count > 0 && LxB_G.SelectedIndex > -1)
        {
            string fileDir = Application.StartupPath + "\\tmp\\" ;

            // Deletes the slot's bitmap from the tmp folder, then frees the slot and removes the
            // list entry.
            File.Delete(fileDir + LxB_G.SelectedItem.ToString() + ".bmp");
            // The name carries the slot number: G001 is slot 0.
            SlotOccupied[SetupHelpers.ToInt(LxB_G.SelectedItem.ToString()) - 1] = false;
            LxB_G.Items.Remove(LxB_G.SelectedItem);
        }
    }

    private void Bt_GClear_Click(object sender, EventArgs e)
    {
        // The count is read once because each delete shrinks the list; index 0 is always
        // reselected.
        int cnt = LxB_G.Items.Count;
        for (int x = 0; x < cnt; x++)
        {
            LxB_G.SelectedIndex = 0;
            Bt_GDelete_Click(null, null);
        }
    }

    private void Bt_GDown_Click(object sender, EventArgs e)
    {
        if (LxB_G.Items.Count > 0)
        {
            // Both addresses must lie in 1 to 127 before anything is sent.
            if (SetupHelpers.ToInt(Graphic_Start_addr.Text) >= 128
                || SetupHelpers.ToInt(Graphic_Start_addr.Text) < 1
                || SetupHelpers.ToInt(Graphic_end_addr.Text) >= 128
                || SetupHelpers.ToInt(Graphic_end_addr.Text) < 1)
            {
                MessageBox.Show("Start_addr, End_addr only 1 ~ 127 !!");
                return;
            }
            AllEnabled(false);
            CSerial objSerial = new CSerial();
            try
            {
                string comname = COMselect_CB.Text.Substring(0, COMselect_CB.Text.IndexOf(' '));
                if (!objSerial.Open( comname , SetupHelpers.ToInt(Baudselect_CB.Text)))
                    return ;

                objSerial.ClearComPortBuff();
                // LogoDown reporting failure is turned into an exception so the message box shows
                // it.
                if (!LogoDown(objSerial, true)) throw new Exception("Setting message fail");
                objSerial.Close();

                // After a one-second wait the settings are read back, except for the
                // variable-count model.
                SetupHelpers.Sleep_ms(1000);
                if (Model_CB.SelectedItem.ToString() != "數量可變")
                    Get_Bt_Click(null, null);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
            finally
            {
                objSerial.Close();
                AllEnabled(true);
            }
        }
    }
    }
}
