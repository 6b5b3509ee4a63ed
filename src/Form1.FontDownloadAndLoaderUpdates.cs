/*
 * Uploads fonts, lookup tables, bootloaders and firmware images to a serial-connected device,
 * reporting progress in FUprogressBar and label10. Each routine creates its own CSerial and takes
 * the port name from COMselect_CB up to the first space. It then opens the port at the selected or
 * a fixed baud and runs a handshake. After that it streams fixed-size blocks, waiting for the byte
 * 170 after each one, and calls Application.DoEvents between blocks. The port is closed in
 * finally. DownFont_Bt_Click chains into LM930_BIDI_Update after a finished Mx-Pro font upload,
 * and JumpToLD960_V3 runs UpdateLD960_V2 before sending the bootloader. sStatus is appended to the
 * LD960 and LM status texts, and bError is set where a failure message is shown.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VFD_Setup
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Uploads a font image to the model chosen in Model_CB. LS2 and FontModel2 hand the chosen
        /// file to UpdateFontTD8XX. Every other model streams 256-byte pages starting at flash
        /// address 1048576; the Mx-Pro first erases that range itself, and the other models are
        /// switched into a download mode by command. There is no catch, so an exception still runs
        /// finally and then leaves the handler.
        /// </summary>
        private void DownFont_Bt_Click(object sender, EventArgs e)
        {
            // failed decides the message in finally. fontSent gates the BIDI follow-up and is set
            // only after the page loop has run.
            var failed = false;
            var fontSent = false;
            byte[] fontData = null;
            var cserial = new CSerial();
            // 8192 pages of 256 bytes make 2 MiB. The non-Mx-Pro branch may lower Maximum to 4096,
            // and the page loop uses Maximum as its count.
            FUprogressBar.Minimum = (FUprogressBar.Value = 0);
            FUprogressBar.Maximum = 8192;
            try
            {
                Application.DoEvents();
                AllEnabled(false);
                var percent = 0.0;
                if (Model_CB.SelectedItem.ToString() == "LS2" || Model_CB.SelectedItem.ToString() == "FontModel2")
                {
                    var hasDataFolder = System.IO.Directory.Exists(Application.StartupPath + "\\Data");
                    var openFileDialog = new OpenFileDialog
                    {
                        InitialDirectory = Application.StartupPath + (hasDataFolder ? "\\Data" : ""),
                        Filter = "png files (*.png)|*.png|bin files (*.bin)|*.bin",
                        Title = "Please select the file you want to update."
                    };
                    openFileDialog.ShowDialog();
                    // Cancelling leaves FileName empty and returns. finally still runs and shows
                    // no message, because failed is still false.
                    if (openFileDialog.FileName.Length > 0)
                    {
                        var fileStream = new System.IO.FileStream(openFileDialog.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                        fontData = new byte[fileStream.Length];
                        fileStream.Read(fontData, 0, (int)fileStream.Length);
                        fileStream.Close();
                    }
                    else
                        return;
                    if (fontData == null) return;
                    // This path never opens cserial and leaves fontSent false, so no BIDI upload
                    // follows.
                    if (UpdateFontTD8XX(fontData, false, openFileDialog.SafeFileName))
                        label10.Text = "Ready";
                    else                    
                        failed = true;    
                    Application.DoEvents();
                }
                else
                {
                    label10.Text = "Step1. ";
                    // firmwareVersion is used only in the baud-switch test further down.
                    var firmwareVersion = ByteConverter.ToInt(textBox06.Text);
                    var fontFileCount = System.IO.Directory.GetFiles(Application.StartupPath, "*.png").Length + System.IO.Directory.GetFiles(Application.StartupPath, "*.bin").Length;
                    var hasDataFolder = System.IO.Directory.Exists(Application.StartupPath + "\\Data");
                    // && binds tighter than ||. The dialog therefore opens when auto is unchecked
                    // and a Data folder exists, or when any .png or .bin file is in the startup
                    // folder. Otherwise fontData stays null and the embedded font is used.
                    if (!CK_Auto_C_F.Checked && hasDataFolder || fontFileCount > 0)
                    {
                        var openFileDialog = new OpenFileDialog
                        {
                            InitialDirectory = Application.StartupPath + (hasDataFolder ? "\\Data" : ""),
                            Filter = "bin files (*.bin)|*.bin",
                            Title = "Please select the file you want to update."
                        };
                        openFileDialog.ShowDialog();
                        if (openFileDialog.FileName.Length > 0)
                        {
                            var fileStream = new System.IO.FileStream(openFileDialog.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                            fontData = new byte[fileStream.Length];
                            fileStream.Read(fontData, 0, (int)fileStream.Length);
                            fileStream.Close();
                        }
                        else return;
                    }
                    if (fontData == null) fontData = Properties.Resources.LCM_Unicode_16x16_110;
                    // 1048576 (0x100000) to 3145728 (0x300000) is a 2 MiB window, matching 8192
                    // pages of 256 bytes.
                    uint flashStart = 1048576U;
                    uint flashEnd = 3145728U;
                    System.Threading.Thread.Sleep(500);
                    Application.DoEvents();
                    // The port name is the text before the first space. With no space, IndexOf
                    // returns -1 and Substring throws.
                    string portName = COMselect_CB.Text.Substring(0, COMselect_CB.Text.IndexOf(' '));
                    cserial.Open(portName, ByteConverter.ToInt(Baudselect_CB.Text));
                    if (Model_CB.SelectedItem.ToString() == "Mx-Pro")
                    {
                        var eraseCommand = new byte[]
                        {
                            29, 73, 160, 216, 0, 0, 0
                        };
                        // Steps of 65536 bytes give (3145728 - 1048576) / 65536 = 32 erase
                        // commands. Bytes 4 to 6 carry the address big-endian, so the first
                        // command ends 16, 0, 0 and the last ends 47, 0, 0.
                        for (var i = flashStart; i < flashEnd; i += 65536U)
                        {
                            eraseCommand[4] = (byte)(i >> 16);
                            eraseCommand[5] = (byte)(i >> 8);
                            eraseCommand[6] = (byte)i;
                            cserial.SendData(eraseCommand);
                            // 170 is the acknowledgement byte every step in this file waits for.
                            // Each erase step gets 5 seconds.
                            if (cserial.ReadByte(1, 5000)[0] != 170)
                            {
                                failed = true;
                                // return leaves through finally with failed set, so the failure
                                // message shows and the BIDI upload is skipped.
                                return;
                            }
                            label10.Text = "Step2. ";
                            Application.DoEvents();
                        }
                    }
                    else
                    {
                        cserial.SendData(CMD.SetSetting_LCM);
                        System.Threading.Thread.Sleep(1000);
                        // A 1048576-byte image goes as 4096 pages with DownloadFont_LCM2. Any
                        // other length uses 8192 pages with DownloadFont_LCM, which reads 2 MiB
                        // from fontData.
                        if (fontData.Length == 1048576)
                        {
                            FUprogressBar.Maximum = 4096;
                            cserial.SendData(CMD.DownloadFont_LCM2);
                        }
                        else
                        {
                            FUprogressBar.Maximum = 8192;
                            cserial.SendData(CMD.DownloadFont_LCM);
                        }
                        label10.Text = "Step2. ";
                        // The port is reopened at 115200 unless Firmware_type is nonzero and the
                        // version is at or below 130000; version 657300 reopens in any case.
                        // Example: type 1 with version 120000 keeps the selected baud, while type
                        // 0 always reopens.
                        if (!(Firmware_type != 0 && firmwareVersion <= 130000) || 657300 == firmwareVersion)
                        {
                            cserial.Close();
                            System.Threading.Thread.Sleep(300);
                            cserial.Open(portName, 115200);
                            cserial.SendData(ByteConverter.ToByteArray("1d4900"));
                            // This reply and the next are each awaited for up to 40 seconds, and
                            // their values are not checked.
                            cserial.ReadByte(1, 40000);
                        }
                        cserial.ReadByte(1, 40000);
                    }
                    // Same frame as the erase command but with byte 3 set to 2. Only the Mx-Pro
                    // sends it before each page, carrying the page's flash address.
                    var addressCommand = new byte[]
                    {
                        29, 73, 160, 2, 0, 0, 0
                    };
                    var address = flashStart;
                    // Page j is fontData bytes 256*j to 256*j+255. On the Mx-Pro the address moves
                    // by 256 in step, so page 8191 lands at 1048576 + 8191*256 = 3145472.
                    for (var j = 0; j < FUprogressBar.Maximum; j++)
                    {
                        if (Model_CB.SelectedItem.ToString() == "Mx-Pro")
                        {
                            addressCommand[4] = (byte)(address >> 16);
                            addressCommand[5] = (byte)(address >> 8);
                            addressCommand[6] = (byte)address;
                            address += 256U;
                            cserial.SendData(addressCommand);
                        }
                        cserial.ComPortWrite(fontData, 256 * j, 256);
                        // A missing or wrong reply within one second sets failed and stops the
                        // loop. The lines after the loop still run, but finally checks failed
                        // first, so it reports the failure and skips BIDI.
                        if (cserial.ReadByte(1, 1000)[0] != 170)
                        {
                            failed = true;
                            break;
                        }
                        FUprogressBar.Value++;
                        // Example: after 2048 of 8192 pages, the label shows 25.00 %.
                        percent = FUprogressBar.Value * 100.0 / FUprogressBar.Maximum;
                        label10.Text = "Updating Font.." + percent.ToString("0.00") + " %  ";
                        Application.DoEvents();
                    }
                    fontSent = true;
                    label10.Text = "Ready";
                    Application.DoEvents();
                }
            }
            finally
            {
                // Dropping the reference and forcing a collection releases the buffer, up to 2
                // MiB, before the controls are re-enabled.
                fontData = null;
                GC.Collect();
                cserial.Close();
                FUprogressBar.Value = 0;
                AllEnabled(true);
                Application.DoEvents();
                if (failed)
                {
                    bError = true;
                    MessageBox.Show("Update Fail!");
                }
                else
                {
                    // Only a finished Mx-Pro font upload reaches this call. It opens its own port
                    // after this one has been closed above.
                    if (Model_CB.SelectedItem.ToString() == "Mx-Pro" && fontSent)
                    {
                        LM930_BIDI_Update();
                    }
                }
            }
        }


        /// <summary>
        /// Erases the flash area at 917504 with one command. It then writes the embedded BIDI
        /// resource there as 256 pages of 256 bytes, 65536 bytes in all, ending below 983040. It
        /// reports failure itself through bError and a message box in finally, and
        /// DownFont_Bt_Click ignores the return value.
        /// </summary>
        private bool LM930_BIDI_Update()
        {
            var failed = false;
            var cserial = new CSerial();
            // The byte 14 at index 4 is the high address byte, so 14 << 16 = 917504, the same base
            // as bidiBase below.
            var eraseCommand = new byte[]
            {
                29, 73, 160, 216, 14, 0, 0
            };
            var addressCommand = new byte[]
            {
                29, 73, 160, 2, 0, 0, 0
            };
            var bidiTable = Properties.Resources.BIDI;
            FUprogressBar.Minimum = (FUprogressBar.Value = 0);
            FUprogressBar.Maximum = 256;
            var percent = 0.0;
            var bidiBase = 917504U;
            try
            {
                var portName = COMselect_CB.Text.Substring(0, COMselect_CB.Text.IndexOf(' '));
                cserial.Open(portName, ByteConverter.ToInt(Baudselect_CB.Text));
                AllEnabled(false);
                Application.DoEvents();
                cserial.SendData(eraseCommand);
                // No acknowledgement within 5 seconds returns false through finally, which shows
                // the failure message.
                if (cserial.ReadByte(1, 5000)[0] != 170)
                {
                    failed = true;
                    return false;
                }
                label10.Text = "Earase BIID..";
                Application.DoEvents();
                var address = bidiBase;
                // Each page sends the address command, then 256 table bytes from offset 256*i,
                // then waits up to one second for 170.
                for (var i = 0; i < 256; i++)
                {
                    addressCommand[4] = (byte)(address >> 16);
                    addressCommand[5] = (byte)(address >> 8);
                    addressCommand[6] = (byte)address;
                    address += 256U;
                    cserial.SendData(addressCommand);
                    cserial.ComPortWrite(bidiTable, 256 * i, 256);
                    if (cserial.ReadByte(1, 1000)[0] != 170)
                    {
                        failed = true;
                        // After a break the method returns false, and failed triggers the message
                        // in finally.
                        break;
                    }
                    FUprogressBar.Value++;
                    percent = FUprogressBar.Value * 100.0 / FUprogressBar.Maximum;
                    label10.Text = "Updating BIID.." + percent.ToString("0.00") + " %  ";
                    Application.DoEvents();
                }
                label10.Text = "Ready";
                return !failed;
            }
            catch
            {
                // Any exception, including a port name without a space, becomes a false return and
                // shows the failure message.
                failed = true;
                return false;
            }
            finally
            {
                bidiTable = null;
                FUprogressBar.Value = 0;
                cserial.Close();
                AllEnabled(true);
                Application.DoEvents();
                if (failed)
                {
                    bError = true;
                    MessageBox.Show("Update Fail!");
                }
            }
        }

        /// <summary>
        /// Sends a firmware image in two phases. The first is a handshake that reopens the port at
        /// 115200 and expects 187. The second sends the image from offset 65532 down to 7172 as
        /// 4-byte words in reversed byte order, each answered with 170, followed by an 8-byte tail.
        /// Bin must hold at least 65536 bytes. A failed open, a missing reply or an exception
        /// returns false.
        /// </summary>
        private bool UpdateLD960_V2(byte[] Bin)
        {
            var cserial = new CSerial();
            var return_sCommand = new byte[]
            {
                28, 62, 3
            };
            var item_Check_Setting = new byte[]
            {
                27, 234, 76, 65, 66, 65, 85, 76, 65, 66, 65, 85
            };
            var item_Set_Setting = new byte[]
            {
                0, 9, 6
            };
            var return_Check_Bin = new byte[]
            {
                1, 10, 7
            };
            var item_sEnd = new byte[]
            {
                5, 85, 170
            };
            try
            {
                var portName = COMselect_CB.Text.Substring(0, COMselect_CB.Text.IndexOf(' '));
                label10.Text = "Step1. " + sStatus;
                if (!cserial.Open(portName, ByteConverter.ToInt(Baudselect_CB.Text)))	return false;
                cserial.ClearComPortBuff();
                // This check runs at the selected baud. The 187 is then read only after reopening
                // at 115200, and both must succeed before the settings commands go out.
                if (!cserial.Check_return(return_sCommand, 170, 1)) return false;
                cserial.Close();
                if (!cserial.Open(portName, 115200)) return false;
                if (cserial.ReadByte(1, 2000)[0] != 187) return false;

                // The replies to these two commands are awaited and read but never compared. Only
                // return_Check_Bin below decides whether to go on.
                cserial.SendData(item_Check_Setting);
                cserial.SendData(item_Set_Setting);
                cserial.CheckComPortBuffSize(2, 2000);
                cserial.ReadByte(2, 800);
                label10.Text = "Step2. " + sStatus;

                if (!cserial.Check_return(return_Check_Bin, 170, 1)) return false;

                // The loop sends (65532 - 7172) / 4 + 1 = 14591 words. Value starts at 1, so it
                // ends at 14592, one below Maximum.
                FUprogressBar.Maximum = 14593;
                FUprogressBar.Value = 1;
                var word = new byte[4];
                var reply = new byte[1];
                // Bytes at i, i+1, i+2, i+3 are sent as i+3, i+2, i+1, i, and the words run from
                // the top of the 64 KiB image downward.
                for (var i = 65532; i >= 7172; i -= 4)
                {
                    word[0] = Bin[i + 3];
                    word[1] = Bin[i + 2];
                    word[2] = Bin[i + 1];
                    word[3] = Bin[i];
                    cserial.SendData(word);
                    cserial.Read(ref reply, 1, 800);
                    // Each word must be answered with 170 within 800 ms, or the update stops with
                    // false.
                    if (reply[0] != 170) return false;
                    FUprogressBar.Value++;
                    label10.Text = "Step2. " + (FUprogressBar.Value * 100 /
                                   FUprogressBar.Maximum) + " %  " + sStatus;
                    Application.DoEvents();
                }
                var tail = new byte[8];
                // The tail is Bin[7171] down to Bin[7164], again highest byte first, and no reply
                // is awaited for it.
                for (var j = 0; j < 8; j++) tail[j] = Bin[7171 - j];
                cserial.SendData(tail);
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                cserial.Close();
            }
        }

        /// <summary>
        /// Loads the embedded HP_v288 image with UpdateLD960_V2, whose result is ignored, then
        /// waits 7.5 seconds. It then asks the device to jump to its bootloader and streams the
        /// embedded LD960 bootloader in 4-byte words. sStatus set here is appended to the status
        /// texts of both methods.
        /// </summary>
        private bool JumpToLD960_V3()
        {
            sStatus = "Firmware Updating...";
            UpdateLD960_V2(Properties.Resources.HP_v288);
            sStatus = "Buffering,. Wait for a few seconds.";
            label10.Text = "Step1. " + sStatus;
            FUprogressBar.Value = 0;
            Application.DoEvents();

            System.Threading.Thread.Sleep(7500);

            var cserial = new CSerial();

            var item_Jump_To_Bootloader = new byte[]
            {
                27, 239, 76, 65, 66, 65, 85, 76, 65, 66, 65, 85
            };
            var item_EndUpload = new byte[]
            {
                0, 9, 6
            };
            var return_Download_BootLoader = new byte[]
            {
                1, 10, 7
            };
            var return_All_End = new byte[]
            {
                5, 85, 170
            };
            try
            {
                var portName = COMselect_CB.Text.Substring(0, COMselect_CB.Text.IndexOf(' '));
                if (!cserial.Open(portName, ByteConverter.ToInt(Baudselect_CB.Text))) return false;
                cserial.ClearComPortBuff();
                cserial.SendData(item_Jump_To_Bootloader);
                label10.Text = "Step2. " + sStatus;
                Application.DoEvents();
                System.Threading.Thread.Sleep(500);

                // i is declared outside the loop so that i reaching 100 afterwards means no
                // attempt had every word acknowledged.
                int i;
                for (i = 0; i < 100; i++)
                {
                    // A failed handshake step moves on to the next attempt instead of failing. The
                    // single-byte read can wait 10 seconds per attempt, so 100 attempts can take a
                    // long time.
                    if (!cserial.Check_return(item_EndUpload, 170, 1))
                    {
                        continue;
                    }
                    if (cserial.ReadByte(1, 10000)[0] != 170)  continue;
                    if (!cserial.Check_return(return_Download_BootLoader, 170, 1)) continue;
                    var bootLoader = Properties.Resources.LD960_BootLoader_103;
                    var word = new byte[4];
                    var reply = new byte[1];
                    var allAcknowledged = true;
                    FUprogressBar.Maximum = bootLoader.Length/4;
                    FUprogressBar.Minimum = (FUprogressBar.Value = 0);
                    // Unlike UpdateLD960_V2, words go in file order without reversal. The loop
                    // reads j+3, so a length not divisible by 4 indexes past the end and lands in
                    // catch.
                    for (var j = 0; j < bootLoader.Length; j += 4)
                    {
                        word[0] = bootLoader[j];
                        word[1] = bootLoader[j + 1];
                        word[2] = bootLoader[j + 2];
                        word[3] = bootLoader[j + 3];
                        cserial.SendData(word);
                        cserial.Read(ref reply, 1, 800);
                        // A bad reply does not stop the transfer. The whole bootloader is still
                        // sent, and then the attempt starts again from the handshake.
                        if (reply[0] != 170) allAcknowledged = false;
                        FUprogressBar.Value++;
                        label10.Text = "Step2. " +
                                       (FUprogressBar.Value*100/FUprogressBar.Maximum) + " %  " + sStatus;
                        Application.DoEvents();
                    }
                    if (allAcknowledged)
                    {
                        break;
                    }
                }
                if (i >= 100)
                {
                    MessageBox.Show("Bootloader Loading Fail!");
                    return false;
                }

                // Once an attempt is fully acknowledged, success depends only on the final end
                // acknowledgement.
                return cserial.Check_return(return_All_End, 170, 1);
            }
            catch
            {
                return false;
            }
            finally
            {
                cserial.Close();
            }
        }

        /// <summary>
        /// Uploads an image to an LD960 in 262-byte packets: header 1, 85, 170, then a 0 byte, a
        /// 16-bit big-endian block address and 256 data bytes. If the check frame is not answered,
        /// the boot command is sent and the check is retried once after a second. Blocks run from
        /// address 65280 downward.
        /// </summary>
        private bool UpdateLD960(byte[] Bin)
        {
            var cserial = new CSerial();
            var return_Download_Bin = new byte[]
            {
                0, 85, 170
            };
            var item_Check_Setting = new byte[]
            {
                2, 85, 170
            };
            var return_All_End = new byte[]
            {
                5, 85, 170
            };
            var bootCommand = new byte[]
            {
                27, 234, 76, 65, 66, 65, 85, 76, 65, 66, 65, 85
            };
            try
            {
                var portName = COMselect_CB.Text.Substring(0, COMselect_CB.Text.IndexOf(' '));
                label10.Text = "Step1. " + sStatus;
                if (!cserial.Open(portName, ByteConverter.ToInt(Baudselect_CB.Text))) return false;
                cserial.ClearComPortBuff();

                if (!cserial.Check_return(item_Check_Setting, 170, 1))
                {
                    cserial.SendData(bootCommand);
                    System.Threading.Thread.Sleep(1000);
                    cserial.ClearComPortBuff();
                    if (!cserial.Check_return(item_Check_Setting, 170, 1)) return false;
                    
                }
                label10.Text = "Step2. " + sStatus;
                cserial.SendData(return_Download_Bin);
                if (cserial.ReadByte(1, 10000)[0] != 170) return false;

                // 6 header bytes plus 256 data bytes. Bytes 0 to 2 never change, so only bytes 3
                // to 5 and the data are rewritten for each block.
                var packet = new byte[262]; 
                packet[0] = 1;
                packet[1] = 85;
                packet[2] = 170;
                // 65280 is 0xFF00, the last 256-byte block below 64 KiB. 240 blocks stepping down
                // end at 65280 - 239*256 = 4096, so Bin[4096..65535] is read and Bin must hold at
                // least 65536 bytes.
                var address = 65280;
                // blockUsed starts at 1 and is cleared only in RDmode, so outside RDmode every
                // block is sent.
                var blockUsed = 1;
                var sentBlocks = 0;
                var blocksToSend = 0;
                FUprogressBar.Maximum = 240;
                FUprogressBar.Minimum = (FUprogressBar.Value = 0);
                blocksToSend = FUprogressBar.Maximum - FUprogressBar.Minimum;

                
                for (var i = 0; i < FUprogressBar.Maximum; i++, address -= 256)
                {
                    // In RDmode, sentBlocks stays below 3, so every block is scanned and a block of
                    // all zero bytes is not sent.
                    if(RDmode==true)
                    {
                        if (sentBlocks < 3)
                        {
                            blockUsed = 0;
                            for (var j = 0; j < 256; j++)
                            {
                                packet[j + 6] = Bin[address + j];
                                if (packet[j + 6] != 0) blockUsed = 1;
                            }
                        }
                        else
                        {
                            sentBlocks++;
                            for (var j = 0; j < 256; j++) packet[j + 6] = Bin[address + j];
                        }
                    }
                    else
                    {
                        sentBlocks++;
                        for (var j = 0; j < 256; j++) packet[j + 6] = Bin[address + j];
                    }
                    FUprogressBar.Value++;
                    // For a skipped block, Minimum and blocksToSend are both reduced, so the
                    // percentage counts only blocks that are actually sent.
                    if (blockUsed == 0)
                    {
                        blockUsed = 1;
                        blocksToSend--;
                        FUprogressBar.Minimum++;
                        Application.DoEvents();
                    }
                    else
                    {
                        packet[3] = 0;
                        // Example: address 65280 gives bytes 255 and 0, and address 4096 gives 16
                        // and 0.
                        packet[4] = (byte)(address >> 8 & 255);
                        packet[5] = (byte)(address & 255);
                        var attempt = 0;
                        bool acknowledged;
                        // Each block is tried at most three times: attempt is 0, 1, then 2, and the
                        // third failure returns false.
                        do
                        {
                            acknowledged = cserial.Check_return(packet, 170, 1);
                            if (!acknowledged)
                            {
                                if (attempt == 2) return false;
                                attempt++;
                            }
                        }
                        while (!acknowledged);
                    }
                    // Example: with 40 of 240 blocks skipped, the last block shows (240 - 40) *
                    // 100 / 200 = 100 %. Integer division truncates the steps in between.
                    label10.Text = "Step2. " + ((FUprogressBar.Value-FUprogressBar.Minimum)*100/blocksToSend) + " %  " + sStatus;
                    Application.DoEvents();
                }
                System.Threading.Thread.Sleep(10);
                return cserial.Check_return(return_All_End, 170, 1);
            }
            catch
            {
                return false;
            }
            finally
            {
                cserial.Close();
            }
        }

        /// <summary>
        /// Uploads an image to an LM381 with the same packet frame as UpdateLD960. Here bytes 3 to
        /// 5 hold a 24-bit address, no block is skipped and each block gets one try. If the check
        /// at 115200 fails, the boot command goes out at the selected baud, and the port reopens at
        /// 115200 after 4 seconds.
        /// </summary>
        private bool UpdateLM381(byte[] Bin)
        {
            var cserial = new CSerial();
            var return_Download_Bin = new byte[]
            {
                0, 85, 170
            };
            var item_Check_Setting = new byte[]
            {
                2, 85, 170
            };
            var return_All_End = new byte[]
            {
                5, 85, 170
            };
            var bootCommand = new byte[]
            {
                29, 73, 128, 76, 65, 66, 65, 85, 76, 65, 66, 65, 85
            };
            var return_Bin_Info = new byte[]
            {
                29, 73, 246
            };
            try
            {
                var portName = COMselect_CB.Text.Substring(0, COMselect_CB.Text.IndexOf(' '));
                label10.Text = "Step1. " + sStatus;
                if (!cserial.Open(portName, 115200)) return false;
                cserial.ClearComPortBuff();

                if (!cserial.Check_return(item_Check_Setting, 170, 1))
                {
                    cserial.Close();
                    System.Threading.Thread.Sleep(10);
                    if (!cserial.Open(portName, ByteConverter.ToInt(Baudselect_CB.Text))) return false;
                    cserial.SendData(bootCommand);
                    System.Threading.Thread.Sleep(10);
                    cserial.Close();
                    System.Threading.Thread.Sleep(4000);
                    if (!cserial.Open(portName, 115200)) return false;
                    // The check is not repeated here. The download request below must get 170
                    // within 3 seconds, or the method returns false.
                    cserial.ClearComPortBuff();                    
                }
                label10.Text = "Step2. " + sStatus;
                cserial.SendData(return_Download_Bin);
                if (cserial.ReadByte(1, 3000)[0] != 170) return false;

                var packet = new byte[262];
                packet[0] = 1;
                packet[1] = 85;
                packet[2] = 170;
                // 130816 is 0x1FF00. Stepping down by 256 to 10240 gives (130816 - 10240) / 256 +
                // 1 = 472 blocks covering Bin[10240..131071], so Bin must hold at least 131072
                // bytes.
                var address = 130816;
                var sentBlocks = 0;
                var blocksToSend = 0;
                FUprogressBar.Maximum = (address - 10240)/256 + 1 ;
                FUprogressBar.Minimum = (FUprogressBar.Value = 0);
                blocksToSend = FUprogressBar.Maximum - FUprogressBar.Minimum;
                for (; address >= 10240; address -= 256)
                {
                    sentBlocks++;
                    for (var i = 0; i < 256; i++) packet[i + 6] = Bin[address + i];
                    FUprogressBar.Value++;
                    // Big-endian 24-bit address: 130816 becomes 1, 255, 0.
                    packet[3] = (byte)(address >> 16);
                    packet[4] = (byte)(address >> 8);
                    packet[5] = (byte)address;
                    if (!cserial.Check_return(packet, 170, 1)) return false;
                    label10.Text = "Step2. " + ((FUprogressBar.Value - FUprogressBar.Minimum) * 100 / blocksToSend) + " %  " + sStatus;
                    Application.DoEvents();
                }
                System.Threading.Thread.Sleep(10);
                return cserial.Check_return(return_All_End, 170, 1);
            }
            catch
            {
                return false;
            }
            finally
            {
                cserial.Close();
            }
        }

        /// <summary>
        /// Same upload as UpdateLM381 over a smaller range, preceded by a version gate. At 9600
        /// baud it sends the info query, and if any bytes come back within 800 ms, it stops when
        /// the dot-free number from ispFirmwareVer is below 20503. With no reply the gate is
        /// skipped.
        /// </summary>
        private bool UpdateLM930(byte[] Bin)
        {
            var cserial = new CSerial();
            var return_Download_Bin = new byte[]
            {
                0, 85, 170
            };
            var item_Check_Setting = new byte[]
            {
                2, 85, 170
            };
            var return_All_End = new byte[]
            {
                5, 85, 170
            };
            var bootCommand = new byte[]
            {
                29, 73, 128, 76, 65, 66, 65, 85, 76, 65, 66, 65, 85
            };
            var return_Bin_Info = new byte[]
            {
                29, 73, 246
            };
            try
            {
                var portName = COMselect_CB.Text.Substring(0, COMselect_CB.Text.IndexOf(' '));
                label10.Text = "Step1. " + sStatus;
                if (!cserial.Open(portName, 9600)) return false;
                cserial.ClearComPortBuff();
                cserial.Send(return_Bin_Info);
                var versionReply = new byte[12];
                // Only the reply length is used; its bytes are not examined.
                var replyLength = cserial.ReadData(ref versionReply, versionReply.Length, 800);
                cserial.Close();
                if (replyLength > 0)
                {
                    // Dots are removed before parsing, so "2.05.02" becomes 20502 and is rejected.
                    // Text that is not all digits after removal makes Convert.ToInt32 throw, and
                    // catch returns false.
                    int numver = System.Convert.ToInt32(ispFirmwareVer.Replace(".", ""));
                    if (numver < 20503)
                    {
                        MessageBox.Show("Imposible Update\r\nThe firmware of Inverter is old.\r\nWe need more over 2.05 version.");
                        return false;
                    }
                }
                if (!cserial.Open(portName, 115200)) return false;
                cserial.ClearComPortBuff();

                if (!cserial.Check_return(item_Check_Setting, 170, 1))
                {
                    cserial.Close();
                    System.Threading.Thread.Sleep(10);
                    if (!cserial.Open(portName, ByteConverter.ToInt(Baudselect_CB.Text))) return false;
                    cserial.SendData(bootCommand);
                    System.Threading.Thread.Sleep(10);
                    cserial.Close();
                    System.Threading.Thread.Sleep(4000);
                    if (!cserial.Open(portName, 115200)) return false;
                    cserial.ClearComPortBuff();
                }
                label10.Text = "Step2. " + sStatus;
                cserial.SendData(return_Download_Bin);
                if (cserial.ReadByte(1, 3000)[0] != 170) return false;

                var packet = new byte[262];
                packet[0] = 1;
                packet[1] = 85;
                packet[2] = 170;
                // 98048 is 0x17F00, so (98048 - 10240) / 256 + 1 = 344 blocks cover
                // Bin[10240..98303]. Bin must hold at least 98304 bytes, and the first packet's
                // address bytes are 1, 127, 0.
                var address = 98048;
                var sentBlocks = 0;
                var blocksToSend = 0;
                FUprogressBar.Maximum = (address - 10240) / 256 + 1;
                FUprogressBar.Minimum = (FUprogressBar.Value = 0);
                blocksToSend = FUprogressBar.Maximum - FUprogressBar.Minimum;
                for (; address >= 10240; address -= 256)
                {
                    sentBlocks++;
                    for (var i = 0; i < 256; i++) packet[i + 6] = Bin[address + i];
                    FUprogressBar.Value++;
                    packet[3] = (byte)(address >> 16);
                    packet[4] = (byte)(address >> 8);
                    packet[5] = (byte)address;
                    if (!cserial.Check_return(packet, 170, 1)) return false;
                    label10.Text = "Step2. " + ((FUprogressBar.Value - FUprogressBar.Minimum) * 100 / blocksToSend) + " %  " + sStatus;
                    Application.DoEvents();
                }
                System.Threading.Thread.Sleep(10);
                return cserial.Check_return(return_All_End, 170, 1);
            }
            catch
            {
                return false;
            }
            finally
            {
                cserial.Close();
            }
        }
    }
}
