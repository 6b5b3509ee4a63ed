/*
 * Writes firmware and font data to a serially connected display device through CSerial ports taken
 * from the form's combo boxes. UpdateTD8XX sends a start command and finds the port to use. On the
 * vcom path it does this by polling OPOSReg.GetPortInf for an entry containing "DD02". It then
 * streams the image in 8 KB chunks after a header holding a name, a CRC-32 and the length. The two
 * button handlers build or load font images, switch the device into a loader with a handshake
 * byte, and stream 256-byte blocks, each of which must be answered 0xAA. Both handlers disable the
 * form's controls while running and restore them, the progress bar and sStatus in a finally block.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using FFmpeg.NET;
using static FFmpeg.NET.Engine;
using Microsoft.Win32;

namespace VFD_Setup
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Upadte TD Kernel and APP
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool UpdateTD8XX(byte[] Bin, bool vcom)
        {
            // The port name is the combo text up to its first space, so "COM3 (USB)" gives "COM3";
            // the baud rate comes from Baudselect_CB.
            CSerial sp = new CSerial();
            //COM#
            string option_com = COMselect_CB.Text.Substring(0, COMselect_CB.Text.IndexOf(' '));
            //Baudrate
            int option_bauds = Baudselect_CB.Text.ToInt();
            // If the first port cannot be opened, false is returned before any label or progress
            // change.
            if (!sp.Open(option_com, option_bauds))
                return false;
            sp.ClearComPortBuff();
            label10.Text = "Start to update";
            string comPort = "";
            byte[] rtn;
            // On the vcom path "UG" is sent and the port closed, and the port to continue on is
            // then found by polling the port list rather than reused.
            if (vcom)
            {
                sp.SendData("UG".ToByteArray(), false);
                rtn = sp.ReadByte(1, 200);
                sp.Close();
                int count = 0;
                // Polling runs up to 10 times, 500 ms apart, so roughly 5 s pass before comPort is
                // left empty and the method returns false at the end.
                do
                {
                    Thread.Sleep(500);
                    string[] portinfo = OPOSReg.GetPortInf();
                    int len = portinfo.Length;
                    // These arrays are form fields rebuilt on every poll; because of the break,
                    // entries after the first match stay null.
                    rePortName = reCOMport = rePortPV = rePortSN = null;
                    reCOMport = new string[len];
                    rePortPV = new string[len];
                    rePortSN = new string[len];
                    for (int i = 0; i < len; i++)
                    {
                        // Each entry is read as text up to '#', then 8 characters, then one
                        // skipped character before the port name. For example, "ABC#12345678_COM7
                        // (x)" gives "ABC", "12345678" and "COM7".
                        rePortPV[i] = portinfo[i].Substring(0, portinfo[i].IndexOf('#'));
                        rePortSN[i] = portinfo[i].Substring(rePortPV[i].Length + 1, 8);
                        portinfo[i] = portinfo[i].Substring(rePortPV[i].Length + 10);
                        reCOMport[i] = portinfo[i].Substring(0, portinfo[i].IndexOf(' '));
                        if (rePortPV[i].Contains("DD02"))
                        {
                            comPort = reCOMport[i];
                            break;
                        }
                    }
                    count++;
                } while ((comPort.Length == 0) && (count < 10));
            }
            else
            {
                // Without vcom the same port is used again after "TD" is sent and the port is
                // closed.
                comPort = option_com;
                sp.SendData("TD".ToByteArray(), false);
                rtn = sp.ReadByte(1, 200);
                sp.Close();
            }
            //AP
            if (comPort.Length > 0)
            {
                Thread.Sleep(100);
                // The second connection always uses 460800 baud, whatever Baudselect_CB shows.
                if (!sp.Open(comPort, 460800))
                {
                    AllEnabled(true);
                    label10.Text = comPort + " Fail to Open! (still in flash mode)";
                    return false;
                }
                if (vcom)
                {
                    // On the vcom path, "UG!" must be answered 0xAA within 800 ms before the
                    // header is sent.
                    sp.SendData("UG!".ToByteArray(), false);
                    rtn = sp.ReadByte(1, 800);
                    if (rtn[0] != 0xAA)
                    {
                        sp.Close();
                        label10.Text = "Fail to Command To Vcom!";
                        return false;

                    }
                }
                //Command
                byte[] com = { 0x1d, 0x49, 0xb0, 0x2 };
                string sString = "TD Firmware!";
                // The name is sent as a length-prefixed packet. The 12 bytes of "TD Firmware!"
                // give a 14-byte packet: 13, the 12 name bytes, then a trailing 0 left by the
                // array size.
                byte[] nameBytes = Encoding.GetEncoding(65001).GetBytes(sString);
                byte[] namePacket = new byte[nameBytes.Length + 2];
                Array.Copy(nameBytes, 0, namePacket, 1, nameBytes.Length);
                namePacket[0] = (byte)(nameBytes.Length + 1);
                FUprogressBar.Maximum = 100;
                FUprogressBar.Value = 0;
                try
                {
                    #region--- Program ----
                    int buffsize = 8192;
                    int WriteTimeout = 6000;
                    // The length goes out as four little-endian bytes plus a zero byte. For
                    // example, 70000 bytes (0x11170) is sent as 0x70, 0x11, 0x01, 0x00, 0x00.
                    byte[] len = { (byte)((Bin.Length >> 0) & 0xFF), (byte)((Bin.Length >> 8) & 0xFF), (byte)((Bin.Length >> 16) & 0xFF), (byte)((Bin.Length >> 24) & 0xFF), 0 };
                    // This is ceiling division, so 70000 bytes give 8 full chunks plus one of 4464
                    // bytes, 9 in all; it is used only to scale the progress bar.
                    int blockCount = Bin.Length / buffsize + ((Bin.Length % buffsize) > 0 ? 1 : 0);
                    int progress = 0;
                    //CRC32
                    Crc32Hasher crc32 = Crc32Hasher.Create();
                    byte[] crc = crc32.ComputeHash(Bin);
                    //Send command
                    sp.SendData(com.Concat(namePacket).Concat(crc).Concat(len).ToArray(), false);
                    // A single reply byte of 0x00 accepts the header built from the command bytes,
                    // name packet, CRC and length, in that order.
                    rtn = sp.ReadByte(1, 200);
                    if (rtn[0] == 0x00)
                    {
                        #region--- Write ---
                        // Despite its name, remaining holds the total length and count holds the
                        // offset already sent.
                        int remaining = Bin.Length;
                        int count = 0;
                        label10.Text = "Writing";
                        while (count < remaining)
                        {
                            // Full 8192-byte chunks are written until fewer than that are left,
                            // then the rest in one shorter write.
                            if ((remaining - count) < buffsize)
                                sp.ComPortWrite(Bin, count, remaining - count);
                            else
                                sp.ComPortWrite(Bin, count, buffsize);

                            // Each chunk gets up to 6 s for its reply. A 0x12 reply restarts the
                            // loop without moving count, so the same chunk is sent again as often
                            // as the device asks.
                            rtn = sp.ReadByte(1, WriteTimeout);
                            //NACK
                            if (rtn[0] != 0xAA)
                            {
                                //Retry
                                if (rtn[0] == 0x12) continue;
                                //NG
                                if (sp.IsOpen)
                                {
                                    // The exit command depends on the path: "UG!" on vcom, or
                                    // ReStart_R followed by "RESTART" otherwise. The later failure
                                    // branches repeat this pattern.
                                    if (vcom)
                                    {
                                        sp.SendData("UG!".ToByteArray(), false);
                                        rtn = sp.ReadByte(1, 200);
                                    }
                                    else
                                    {
                                        sp.SendData(CMD.ReStart_R, false);
                                        sp.SendData("RESTART".ToByteArray(), false);
                                        rtn = sp.ReadByte(1, 200);
                                    }
                                    sp.Close();
                                }
                                label10.Text = "fail to write";
                                return false;
                            }
                            //remaining & count
                            if ((remaining - count) < buffsize)
                                count = count + (remaining - count);
                            else
                                count = count + buffsize;
                            //progress.
                            FUprogressBar.Value = (int)(((float)progress / blockCount) * 100);
                            // The bar is set before progress is incremented, so with 9 chunks it
                            // shows 0, 11, 22 … 88; it is forced to 100 after the loop.
                            progress++;
                        }
                        if (sp.IsOpen)
                        {
                            if (count == remaining)
                            {
                                FUprogressBar.Value = 100;
                                // After the last chunk a further status byte must be 0x00 within 6
                                // s, or the update is reported as failing its check.
                                rtn = sp.ReadByte(1, WriteTimeout);
                                if (rtn[0] != 0x00)
                                {
                                    if (vcom)
                                    {
                                        sp.SendData("UG!".ToByteArray(), false);
                                        rtn = sp.ReadByte(1, 200);
                                    }
                                    else
                                    {
                                        sp.SendData(CMD.ReStart_R, false);
                                        sp.SendData("RESTART".ToByteArray(), false);
                                        rtn = sp.ReadByte(1, 200);
                                    }
                                    sp.Close();
                                    label10.Text = "fail to check.";
                                    return false;
                                }

                            }
                            else
                            {
                                if (vcom)
                                {
                                    sp.SendData("UG!".ToByteArray(), false);
                                    rtn = sp.ReadByte(1, 200);
                                }
                                else
                                {
                                    sp.SendData(CMD.ReStart_R, false);
                                    sp.SendData("RESTART".ToByteArray(), false);
                                    rtn = sp.ReadByte(1, 200);
                                }
                                sp.Close();
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        // A refused header ends the update without writing.
                        sp.Close();
                        label10.Text = "fail to start";
                        return false;
                    }
                    //--- restart to check ---
                    if (sp.IsOpen)
                    {
                        // True is returned only here, after the restart command, when the port is
                        // still open at the end of the transfer.
                        sp.SendData(CMD.ReStart_R, false);
                        rtn = sp.ReadByte(1, 200);
                        sp.Close();
                        return true;
                    }
                    #endregion--- Program ---

                }
                catch (Exception)
                {
                    // Any exception closes the port and returns false; label10 keeps whatever text
                    // it last had.
                    sp.Close();
                    return false;
                }
            }

            // Reached when no port was found or the port was already closed before the restart
            // step.
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void DownLM730CP_Bt_Click(object sender, EventArgs e)
        {
            bool err = false;
            // Font_Data holds 512 bytes per code page. The first 256 are 128 big-endian 16-bit
            // Unicode values and the next 256 begin with a 32-byte record. Font_Unicode holds
            // 32-byte glyphs indexed by Unicode value.
            byte[] Font_Data = VFD_Setup.Properties.Resources.Codepage_107;
            byte[] Font_Unicode = VFD_Setup.Properties.Resources.LCM_Unicode_16x16_110;
            // The 22 KB image starts with five 32-byte records at offset 0 and holds a 4 KB glyph
            // table per slot from 0x800 on.
            byte[] outputData = new byte[1024 * 22];
            byte[] Rtn = new byte[1];
            CSerial sp = new CSerial();
            //COM#
            string option_com = COMselect_CB.Text.Substring(0, COMselect_CB.Text.IndexOf(' '));
            try
            {
                AllEnabled(false);

                //Download fonts
                for (int i = 0; i < 5; i++)
                {
                    // Each slot's combo box is found by a name from the string table plus the slot
                    // index, and the first match is taken. Its selected index picks the code page
                    // whose record is copied, so index 2 reads from 2*512+256 = 1280.
                    ComboBox tempCB = GB_LM730.Controls.Find((StringTable.StringLookup.GetString(1328) + i.ToString()), true)[0] as ComboBox;
                    //Choose codepage.
                    int CP_index = tempCB.SelectedIndex;
                    //Codepage
                    Array.Copy(Font_Data, CP_index * (256 * 2) + 256, outputData, 32 * i, 32);
                    //Range
                    if (i == 4)
                    {
                        // Within bytes 3 to 31 of a record, slot 4 turns 0x0A into 0x0B and the
                        // other slots turn 0x0B into 0x0A; bytes 0 to 2 are left as copied.
                        for (int index = 3; index < 32; index++)
                        {
                            if (outputData[32 * i + index] == 0x0A)
                                outputData[32 * i + index] = 0x0B;
                        }
                    }
                    else
                    {
                        for (int index = 3; index < 32; index++)
                        {
                            if (outputData[32 * i + index] == 0x0B)
                                outputData[32 * i + index] = 0x0A;
                        }
                    }

                    //Decide Charactor set
                    if (tempCB.SelectedItem.ToString().Contains("CP852"))
                    {
                        // For a CP852 selection the whole CP852 resource is copied into the slot's
                        // table instead of glyphs looked up one by one.
                        byte[] FontData = VFD_Setup.Properties.Resources.CP852_FontJust;
                        Array.Copy(FontData, 0, outputData, 0x800 + 0x1000 * i, FontData.Length);
                    }
                    else
                    {
                        for (int index = 0x0; index < 0x80; index++)
                        {
                            // Character index 0x41 of code page 0 reads bytes 130 and 131. If
                            // these are 0x00 and 0x41, Unicode is 65 and the glyph is copied from
                            // offset 2080.
                            int unicodeOffset = index * 2 + CP_index * (256 * 2);
                            ushort Unicode = (ushort)(Font_Data[unicodeOffset + 0] * 256 + Font_Data[unicodeOffset + 1]);
                            // 128 glyphs of 32 bytes fill exactly 0x1000 bytes, so slot 4 ends at
                            // 0x4800 + 0x1000 = 0x5800, the full 22528-byte image.
                            Array.Copy(Font_Unicode, Unicode * 32, outputData, 0x800 + 0x1000 * i + index * 32, 32);
                        }
                    }
                }
                // Open port.
                sp.Open(option_com, Baudselect_CB.Text.ToInt());
                //To Flasher
                if (!sp.Check_return(new byte[] { 0x94 }, 0xAA, 1)) { err = true; return; }

                // The 88 blocks of 256 bytes below cover the 22528-byte image exactly.
                byte reply = 0x00;
                double Percentage = 0;
                FUprogressBar.Maximum = 88;
                FUprogressBar.Minimum = 0;
                FUprogressBar.Value = 0;
                //Write Data.
                for (int i = 0; i < 88; i++)
                {
                    sp.ComPortWrite(outputData, 256 * i, 256);
                    // Each block waits up to 4 s for a reply. 0xbb ends the transfer early without
                    // an error, 0xAA continues, and anything else marks a failure.
                    reply = sp.ReadByte(1, 4000)[0];
                    if (reply == 0xbb)
                    {
                        break;
                    }
                    else if (reply != 0xAA)
                    {
                        err = true;
                        break;
                    }
                    FUprogressBar.Value++;
                    // The division is done in integers before conversion to double, so block 1 of
                    // 88 shows 1 and block 44 shows 50.
                    Percentage = (FUprogressBar.Value * 100) / FUprogressBar.Maximum;
                    label10.Text = "Downloading:" + Percentage.ToString() + "% " + sStatus;
                    Console.WriteLine(Percentage);
                    Application.DoEvents();
                }
                // The restart is sent even after a failed block; only afterwards does err end the
                // handler, through the finally block.
                sp.SendData(CMD.ReStart_R, false); //Reset
                sp.Close();
                if (err) return;
                // The device gets 8 s to restart, plus 5 s more at 38400 or 115200 baud, before
                // the settings are read back.
                Thread.Sleep(8000);
                if (Baudselect_CB.Text == "38400" || Baudselect_CB.Text == "115200")
                    Thread.Sleep(5000);
                sp.Open(option_com, Baudselect_CB.Text.ToInt());
                sp.SendData(CMD.GetSetting_LM930, false);

                byte[] ReadSetting = new byte[257];
                // The full 257-byte settings block must arrive within 15 s. A shorter read throws,
                // and the exception leaves the handler after the finally block runs.
                if (sp.ReadData(ref ReadSetting, ReadSetting.Length, 15000) < 257)
                    throw new Exception("Error to read Data!!");

                // The code page is written back only when bytes 1 and 2 of the read settings hold
                // these values; otherwise no success text is shown.
                if (ReadSetting[1] == 0x22 && ReadSetting[2] == 0x18)
                {
                    iCodePageList = null;
                    ComboBox codePageBox = new ComboBox();
                    // The code page list is queried through a throwaway ComboBox so that
                    // iCodePageList can map the current slot to the device's code page number.
                    iCodePageList = CBsetting(sp, CMD.GetCodePagelist, codePageBox, 0x0B, null);

                    Console.WriteLine(codePageBox.SelectedIndex);
                    ComboBox tempCB = GB_LM730.Controls.Find(StringTable.StringLookup.GetString(1328) + Current_CodePage_Set.ToString(), true)[0] as ComboBox;
                    //Set Current code page.
                    ReadSetting[7] = (byte)iCodePageList[Current_CodePage_Set];
                    Console.WriteLine(tempCB.Items[Current_CodePage_Set]);
                    //Execute Write Command.
                    if (Baudselect_CB.Text == "38400" || Baudselect_CB.Text == "115200")
                        Thread.Sleep(2000);
                    sp.SendData(CMD.SetSetting_LM930, false);


                    // The block is sent only if the set command is answered within 5 s. Bytes 1 to
                    // 256 are written, leaving out byte 0 of the received block, and a reply must
                    // come within 8 s.
                    if (sp.Read(ref Rtn, 1, 5000) > 0)
                    {
                        sp.ComPortWrite(ReadSetting, 1, 256);
                        if (sp.Read(ref Rtn, 1, 8000) < 1)
                            throw new Exception("Error to read Data!!");
                    }
                    label10.Text = "Download OK!!!";
                }
                //Restart loader.
                sp.SendData(CMD.ReStart_R, false); //Reset
                sp.Close();
                Thread.Sleep(200);
                outputData = null;
                GC.Collect();
                Application.DoEvents();
            }
            finally
            {
                // Cleanup runs on every exit, including the early returns and a thrown read error;
                // bError and the failure message come only from err, not from exceptions.
                outputData = null;
                GC.Collect();
                sp.Close();
                FUprogressBar.Value = 0;
                sStatus = string.Empty;
                AllEnabled(true);
                Application.DoEvents();
                if (err)
                {
                    bError = true;
                    MessageBox.Show("Fail!!");
                }
            }
        }

        /// <summary>
        /// This property has no getter; assigning it stores the SetupHelpers.ToInt conversion of
        /// the strings in LM930_CodePage_List.
        /// </summary>
        public string[] LM930_CodePage_Down_List { set { LM930_CodePage_List = SetupHelpers.ToInt(value); } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DownCW_Bt_Click(object sender, EventArgs e)
        {
            bool err = false;
            byte[] outputData = null;
            CSerial sp = new CSerial();
            try
            {
                AllEnabled(false);
                // Slot 0 is the code page file and slots 1 to 4 are fonts. An empty path means the
                // built-in resource is used for that slot.
                string[] inputPath = new string[5] { "", "", "", "", "" };
                bool hasFontFolder = Directory.Exists(Application.StartupPath + @"\125x16x2");
                // The non-short-circuit operators evaluate every operand, so the startup folder is
                // always searched. The dialog opens when any .bin file lies there, or when the
                // font folder exists and automatic mode is off.
                if ((!CK_Auto_C_F.Checked & hasFontFolder) | (Directory.GetFiles(Application.StartupPath, "*.bin*").Length != 0))
                {
                    OpenFileDialog fileDialog = new OpenFileDialog();
                    fileDialog.InitialDirectory = Application.StartupPath + (hasFontFolder ? @"\125x16x2" : "");
                    fileDialog.Filter = "Bin|*.bin";
                    fileDialog.Title = "Open Codepage file";
                    fileDialog.ShowDialog();
                    // Cancelling the dialog leaves FileName empty and ends the handler without any
                    // download.
                    if (fileDialog.FileName.Length > 0)
                    {
                        inputPath[0] = fileDialog.FileName;
                        // The folder is the chosen path with its file name cut off; every .bin
                        // file in it is then sorted into a font slot.
                        var folder = fileDialog.FileName.Substring(0, fileDialog.FileName.LastIndexOf(fileDialog.SafeFileName));
                        var Files = Directory.GetFiles(folder, "*.bin*");
                        for (int i = 0; i < Files.Length; i++)
                        {
                            // A path fills the slot of the first of these numbers it contains, and
                            // a later file for the same slot replaces an earlier one.
                            if (Files[i].Contains("950")) inputPath[1] = Files[i];
                            else if (Files[i].Contains("936")) inputPath[2] = Files[i];
                            else if (Files[i].Contains("949")) inputPath[3] = Files[i];
                            else if (Files[i].Contains("932")) inputPath[4] = Files[i];
                        }
                    }
                    else
                        return;
                }
                int blockCount = 0xC0;
                int codePageBlocks = 0;
                double Percentage = 0;
                //You can edit the filenames if you want to get Codepage type.
                if (inputPath[0].Length > 0)
                {
                    FileStream Code_Page = new FileStream(inputPath[0], FileMode.Open, FileAccess.Read);
                    byte[] strCodepage = new byte[Code_Page.Length];
                    Code_Page.Read(strCodepage, 0, (int)Code_Page.Length);
                    Code_Page.Close();
                    //Count the non-empty pages.
                    int count = 0;
                    // A 1536-byte file has 6 blocks. If blocks 0 and 2 hold data and block 4 is
                    // all zero, the count is 4. Only the first block of each pair is tested.
                    int pageBlocks = strCodepage.Length / (16 * 16);
                    int isempty = 0;
                    // Pages are checked in pairs of 256-byte blocks. Counting stops at the first
                    // all-zero block and adds 2 for each non-empty pair, or 1 for a last odd block.
                    for (int i = 0; i < pageBlocks; i += 2)
                    {
                        isempty = 0;
                        for (int j = 0; j < (16 * 16); j++)
                            if (strCodepage[i * (16 * 16) + j] != 0x00)
                            {
                                isempty = 1;
                                break;
                            }
                        if (isempty != 0)
                            count += Math.Min(2, pageBlocks - i);
                        else
                            break;
                    }
                    codePageBlocks = count;
                }
                else
                    codePageBlocks = (256 / 16) * 5;

                //Setting Progress bar
                FUprogressBar.Maximum = DownCW_CK.Checked ? codePageBlocks : (256 * 3) + codePageBlocks;
                // Without a file, slot 0 counts (256/16)*5 = 80 blocks. The maximum adds 768 for
                // the four font slots of 192 blocks each, unless only the code page is sent.
                FUprogressBar.Minimum = 0;
                FUprogressBar.Value = 0;
                // These start values are replaced for each slot in the loop below; the addresses
                // only matter for the LCD model branch.
                byte[] com = { 0x1C, 0xBD, 0xF1 };
                uint RamBaseAddr = 0x10000;
                uint FlashBaseAddr = 0x10000 + 0x1000;

                label10.Text = "Start to update";
                for (int i = 0; i < 5; i++)
                {
                    // The port name is read again on each pass, so the combo text at that moment
                    // decides the port for each slot.
                    string option_com = COMselect_CB.Text.Substring(0, COMselect_CB.Text.IndexOf(' '));
                    Application.DoEvents();
                    switch (i)
                    {
                        case 0:
                            // Slot 0 sends as many blocks as were counted from the file, or 80 for
                            // the built-in resource.
                            blockCount = codePageBlocks;
                            com = new byte[] { 0x1C, 0xBC };
                            if (Model_CB.SelectedItem.ToString() == "P125_LCD")
                            {
                                com = new byte[] { 0x1d, (byte)'I', 0xa0, 0x20, 0, 0, 0 };
                                RamBaseAddr = 0x010000;
                                FlashBaseAddr = 0x020000;
                                sStatus = "Firmware Update, Please waiting!";
                            }
                            sStatus = "Firmware Update, Please waiting!";
                            // When a file was chosen, outputData is cleared here and filled from
                            // that file just below.
                            outputData = inputPath[i].Length > 0 ? null : VFD_Setup.Properties.Resources.Codepage_107;
                            break;
                        case 1:
                            blockCount = 192;
                            com = new byte[3] { 0x1C, 0xBD, 0xF1 };
                            if (Model_CB.SelectedItem.ToString() == "P125_LCD")
                            {
                                com = new byte[] { 0x1d, (byte)'I', 0xa0, 0x20, 0, 0, 0 };
                                // On the LCD model, each font slot spans 0xC000 bytes between its
                                // two addresses, which is 192 blocks of 256 bytes, matching
                                // blockCount.
                                RamBaseAddr = 0x030000;
                                FlashBaseAddr = 0x03C000;
                            }
                            sStatus = "Font 950 Big5";
                            outputData = inputPath[i].Length > 0 ? null : VFD_Setup.Properties.Resources.CP950;
                            break;
                        case 2:
                            blockCount = 192;
                            com = new byte[3] { 0x1C, 0xBD, 0xF2 };
                            if (Model_CB.SelectedItem.ToString() == "P125_LCD")
                            {
                                com = new byte[] { 0x1d, (byte)'I', 0xa0, 0x20, 0, 0, 0 };
                                RamBaseAddr = 0x03C000;
                                FlashBaseAddr = 0x048000;
                            }
                            sStatus = "Font 936";
                            outputData = inputPath[i].Length > 0 ? null : VFD_Setup.Properties.Resources.CP936;
                            break;
                        case 3:
                            blockCount = 192;
                            com = new byte[3] { 0x1C, 0xBD, 0xF3 };
                            if (Model_CB.SelectedItem.ToString() == "P125_LCD")
                            {
                                com = new byte[] { 0x1d, (byte)'I', 0xa0, 0x20, 0, 0, 0 };
                                RamBaseAddr = 0x048000;
                                FlashBaseAddr = 0x054000;
                            }
                            sStatus = "Font 949 Korea";
                            outputData = inputPath[i].Length > 0 ? null : VFD_Setup.Properties.Resources.CP949;
                            break;
                        case 4:
                            blockCount = 192;
                            com = new byte[] { 0x1C, 0xBD, 0xF4 };
                            if (Model_CB.SelectedItem.ToString() == "P125_LCD")
                            {
                                com = new byte[] { 0x1d, (byte)'I', 0xa0, 0x20, 0, 0, 0 };
                                RamBaseAddr = 0x054000;
                                FlashBaseAddr = 0x060000;
                            }
                            sStatus = "Font 932 Japan";
                            outputData = inputPath[i].Length > 0 ? null : VFD_Setup.Properties.Resources.CP932;
                            break;
                    }
                    if (inputPath[i].Length > 0)
                    {
                        FileStream Code_Page = new FileStream(inputPath[i], FileMode.Open, FileAccess.Read);
                        outputData = new byte[Code_Page.Length];
                        Code_Page.Read(outputData, 0, (int)Code_Page.Length);
                        Code_Page.Close();
                    }
                    sp.Open(option_com, Baudselect_CB.Text.ToInt());
                    if (Model_CB.SelectedItem.ToString() == "P125_LCD")
                    {
                        // This guard stops the slot with an error when either address is zero.
                        if (RamBaseAddr == 0x00 || FlashBaseAddr == 0)
                        {
                            err = true;
                            return;
                        }
                        // The command is sent once per 4 KB step, with the address big-endian in
                        // bytes 4 to 6. The range 0x030000 to 0x03C000 gives 12 sends, and each
                        // must be answered 0xAA within 5 s.
                        for (uint addr = RamBaseAddr; addr < FlashBaseAddr; addr += 0x1000)
                        {
                            com[4] = (byte)(addr >> 16);
                            com[5] = (byte)(addr >> 8);
                            com[6] = (byte)(addr >> 0);
                            sp.SendData(com, false);
                            if (sp.ReadByte(1, 5000)[0] != 0xAA)
                            {
                                err = true;
                                return;
                            }
                        }

                    }
                    //To Flasher
                    else if ((Firmware_type == 0) | (Firmware_type == 4))
                    {
                        // Firmware types 0 and 4 get the slot command at the selected baud rate,
                        // then a reopen at 115200 and a 0x94 handshake that must return 0xAA.
                        sp.SendData(com, false);
                        sp.Close();
                        Thread.Sleep(500);
                        sp.Open(option_com, 115200);
                        if (!sp.Check_return(new byte[] { 0x94 }, 0xAA, 1))
                        {
                            err = true;
                            return;
                        }
                    }
                    else if (Firmware_type == 5)
                    {
                        // Type 5 does the 0x66 handshake first at the selected rate, then reopens
                        // at 115200 and sends the slot command.
                        if (!sp.Check_return(new byte[] { 0x66 }, 0xAA, 1))
                        {
                            err = true;
                            return;
                        }
                        sp.Close();
                        Thread.Sleep(150);
                        sp.Open(option_com, 115200);
                        sp.SendData(com, false);
                    }
                    else
                    {
                        // Any other type expects 0x5F echoed back, then reopens through the
                        // parameterless Open before sending the slot command.
                        if (!sp.Check_return(new byte[] { 0x5F }, 0x5F, 1))
                        {
                            err = true;
                            return;
                        }
                        sp.Close();
                        Thread.Sleep(150);
                        sp.Open();
                        sp.SendData(com, false);
                    }
                    byte reply = 0x00;
                    // From here on, com is the per-block address command; its bytes 4 to 6 are
                    // rewritten for each block on the LCD model.
                    com = new byte[] { 0x1D, (byte)'I', 0xA0, 0x02, 0, 0, 0 };
                    uint baseAddr = RamBaseAddr;
                    for (int i2 = 0; i2 < blockCount; i2++)
                    {
                        if (Model_CB.SelectedItem.ToString() == "P125_LCD")
                        {
                            // Each block is preceded by its address, with the low byte zero. Slot
                            // 1 sends 0x03,0x00,0x00 for its first block and 0x03,0x01,0x00 for
                            // its second.
                            com[4] = (byte)(baseAddr >> 16);
                            com[5] = (byte)(baseAddr >> 8);
                            com[6] = 0x00;
                            sp.SendData(com, false);
                            baseAddr += 256;
                        }
                        // The number of blocks comes from blockCount, not from the data length, so
                        // outputData must hold at least blockCount * 256 bytes.
                        sp.ComPortWrite(outputData, 256 * i2, 256);
                        // Each block gets 1 s for its reply. 0xbb ends this slot early without an
                        // error, 0xAA continues, and any other value marks a failure.
                        reply = sp.ReadByte(1, 1000)[0];
                        if (reply == 0xbb)
                        {
                            break;
                        }
                        else if(reply != 0xAA)
                        {
                            err = true;
                            break;
                        }
                        FUprogressBar.Value++;
                        // This is integer division, so with 848 steps block 424 shows 50.
                        Percentage = (FUprogressBar.Value * 100) / FUprogressBar.Maximum;
                        label10.Text = "Downloading:" + Percentage.ToString() + "% " + sStatus;
                        Application.DoEvents();
                    }
                    // The port is closed after every slot and opened again for the next, so each
                    // slot repeats its own handshake.
                    sp.Close();
                    Thread.Sleep(200);
                    outputData = null;
                    GC.Collect();
                    Application.DoEvents();
                    // When only the code page is wanted, the four font slots are skipped after
                    // slot 0; after a failed block the rest are skipped too.
                    if (DownCW_CK.Checked || err)
                        break;
                }
            }
            finally
            {
                // Every exit passes through here, including a cancelled dialog and failed
                // handshakes.
                outputData = null;
                GC.Collect();
                sp.Close();
                FUprogressBar.Value = 0;
                // The success text is set first and is replaced by the failure text below only
                // when err is set.
                label10.Text = "Download OK!!!";
                Application.DoEvents();
                sStatus = string.Empty;
                AllEnabled(true);
                Application.DoEvents();
                if (err)
                {
                    bError = true;
                    label10.Text = "Fail  to updadte";
                    MessageBox.Show("Fail!!");
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte HL_to_LH_Byte(byte Data)
        {
            // The bit order is reversed: each pass shifts temp left and adds bit i of Data, so
            // 0x01 becomes 0x80 and 0xB0 becomes 0x0D.
            byte temp = 0;
            for (int i = 0; i < 8; i++)
            {
                temp <<= 1;
                if (((Data >> i) & 1) == 1)
                    temp++;
            }
            return temp;
        }

    }
}
