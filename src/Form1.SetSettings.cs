/*
 * Writes the settings chosen on the form into a connected display module over a serial port when
 * the Set button is clicked. The handler disables the form, re-reads the firmware to confirm the
 * selected model did not change, opens the port at the chosen baud rate and sends a reset. It then
 * branches on Firmware_type to build that firmware's command bytes from combo boxes, check boxes
 * and message text boxes. Most branches send one command at a time and wait for a 0xAA
 * acknowledgement, throwing on any other reply so the shared catch reports failure. The finally
 * block closes the port, re-enables the form and reports completion.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FFmpeg.NET;
using FFmpeg.NET.Enums;
using FFmpeg.NET.Events;
using System.Management;
using System.Threading;

namespace VFD_Setup
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Click handler for the Set button; because of the sender test in finally, calls that pass
        /// a null sender give no completion message on success.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Set_Bt_Click(object sender, EventArgs e)
        {
            // Command templates ordered so entries 0 to 4 line up with the five basic combo boxes
            // in cbbase, entries 5 to 12 are the message-line commands, 13 is the colour command
            // and 14 the message-type command; branches below write option values into byte 4 or
            // byte 5 of these arrays before sending them.
            byte[][] cmd = { CMD.SetBaudRate, CMD.SetScreenMode, CMD.SetInterChar, CMD.SetCodePage,
                             CMD.SetCommandMode, CMD.SetMsg_L1, CMD.SetMsg_L2, CMD.SetMsg_L3, CMD.SetMsg_L4, CMD.SetMsg_L5,
                             CMD.SetMsg_L6, CMD.SetMsg_L7, CMD.SetMsg_L8, CMD.SetColor, CMD.SetMsgType };

            // Basic-setting combo boxes; position i here pairs with cmd[i] and with the i-th value
            // table in each baseitem array below.
            ComboBox[] cbbase = { CB_Basic01, CB_Basic02, CB_Basic03, CB_Basic04, CB_Basic05 };
            // Declared outside the try so the finally block can close it on every exit path,
            // including the early returns.
            CSerial comport = new CSerial();
            // Cleared by each early return and by the catch block; finally reads it to decide
            // whether to show the completion message.
            bool succeeded = true;
            try
            {
                // Disables the controls for the whole transfer; DoEvents lets the form repaint in
                // its disabled state before the blocking serial work runs on the UI thread.
                AllEnabled(false);
                Application.DoEvents();
                // The model name is captured before the firmware check so the comparison after it
                // can refuse to write settings if re-reading the firmware leaves a different model
                // selected.
                string model = Model_CB.SelectedItem.ToString();
                // CKBuad_Firmware reports failure as -1; the return still passes through finally,
                // so the form is re-enabled.
                if (CKBuad_Firmware(false) == -1) { MessageBox.Show("Firmware讀取失敗,無法設定!"); succeeded = false; return; }
                if (model != Model_CB.SelectedItem.ToString()) { MessageBox.Show("產品型號不一致,無法設定!"); succeeded = false; return; }
                // The port name is the text before the first space, e.g. "COM3 (USB Serial)" gives
                // "COM3"; text without a space makes IndexOf return -1 and Substring throw, which
                // lands in the catch.
                string comno = COMselect_CB.Text.Substring(0, COMselect_CB.Text.IndexOf(' '));

                // Opens at the baud rate shown in Baudselect_CB and empties the buffer so stale
                // bytes are not read as acknowledgements.
                comport.Open(comno, ByteConverter.ToInt(Baudselect_CB.Text)); comport.ClearComPortBuff();
                // Firmware types 0 and 13 take the binary reset command; every other type gets
                // "@RST" padded to 40 characters with "@" replaced by "^".
                if (Firmware_type == 0 || Firmware_type == 13) comport.SendData(CMD.Reset, false);
                else comport.SendData(ByteConverter.ToByteArray("@RST".PadRight(40).Replace("@", "^")), false);
                // Gives the module 300 ms after the reset before the setting commands follow.
                Thread.Sleep(300);
                // Each case speaks a different protocol; an unlisted firmware type sends nothing
                // beyond the reset and is still reported as completed.
                switch (Firmware_type)
                {
                    case 0:
                        // Value tables in the same order as cbbase; the selected index picks the
                        // byte actually sent, so combo items and table entries must stay aligned.
                        int[][] baseitem = { iBaudRateList, iScreenModeList, iInterCharList, iCodePageList, iCommandModeList };
                        // With bBluetooth set, the first box (baud rate) is skipped, so the baud
                        // rate of the module is left unchanged.
                        for (int i = bBluetooth ? 1 : 0; i < cbbase.Length; i++)
                        {
                            // A selection past the end of its value table is not sent at all.
                            if (cbbase[i].SelectedIndex < baseitem[i].Length)
                            {
                                // The table value goes into byte 4, e.g. index 2 of a table {3, 4,
                                // 5} sends 5.
                                cmd[i][4] = (byte)baseitem[i][cbbase[i].SelectedIndex];
                                comport.SendData(cmd[i], false);
                                // Any reply other than 0xAA within the 1000 timeout aborts the
                                // whole setting through the catch.
                                if (comport.ReadByte(1, 1000)[0] != 0xaa) throw new Exception("傳送資料無回傳無法設定!");
                            }
                        }
                        // Byte 4 enables standby for every option except the first; bytes 5 and 6
                        // hold the delay in seconds, low byte first.
                        byte[] setstandby = CMD.SetStandbyMode;
                        setstandby[4] = (byte)(CB_Basic06.SelectedIndex == 0 ? 0 : 1);
                        // The item text is read as minutes, e.g. "10" gives 600 seconds; when the
                        // result is zero, bytes 5 and 6 are left as the template holds them.
                        int standbytime = ByteConverter.ToInt(CB_Basic06.SelectedItem.ToString()) * 60;
                        if (standbytime > 0)
                        {
                            // 600 is 0x0258, so byte 5 becomes 0x58 and byte 6 becomes 0x02.
                            setstandby[5] = (byte)(standbytime % 256);
                            setstandby[6] = (byte)(standbytime < 256 ? 0 : (standbytime / 256));
                        }
                        // Check_return is given the command, the expected 0xAA and a count of 1; a
                        // false result aborts.
                        if (!comport.Check_return(setstandby, 0xaa, 1)) throw new Exception("傳送資料無回傳無法設定!");

                        string L1_Data = string.Empty; bool bzero = true;
                        for (int i = MsgL1.Length - 1; i >= 0; i--)
                        {
                            // Padding is written back into the text box, so the form shows the
                            // zero-filled value afterwards, and the "FF" test compares the padded
                            // text.
                            MsgL1[i].Text = MsgL1[i].Text.PadLeft(iMsgL, '0');
                            if (bzero && MsgL1[i].Text == "FF") L1_Data += "01"; else { L1_Data = MsgL1[i].Text + L1_Data; bzero = false; }
                        }
                        // With brev set, the hex string is passed through
                        // ByteConverter.Text2Unicode before it is sent.
                        L1_Data = brev ? ByteConverter.Text2Unicode(L1_Data) : L1_Data;
                        // Byte 5 of the line command carries the scroll flag.
                        cmd[5][5] = (byte)(Scroll_CK1.Checked ? 1 : 0);
                        comport.SendData(cmd[5], false);
                        // The line data is sent as one block after the command, ending with an
                        // extra "01", and must be answered by 0xAA with a count of 2.
                        if (!comport.Check_return(ByteConverter.ToByteArray(L1_Data + "01"), 0xaa, 2)) throw new Exception("傳送資料無回傳無法設定!");

                        string L2_Data = string.Empty; bzero = true;
                        for (int i = MsgL2.Length - 1; i >= 0; i--)
                        {
                            MsgL2[i].Text = MsgL2[i].Text.PadLeft(iMsgL, '0');
                            if (bzero && MsgL2[i].Text == "FF") L2_Data += "01"; else { L2_Data = MsgL2[i].Text + L2_Data; bzero = false; }
                        }
                        L2_Data = brev ? ByteConverter.Text2Unicode(L2_Data) : L2_Data;
                        cmd[6][5] = (byte)(Scroll_CK2.Checked ? 1 : 0);
                        comport.SendData(cmd[6], false);
                        if (!comport.Check_return(ByteConverter.ToByteArray(L2_Data + "01"), 0xaa, 2)) throw new Exception("傳送資料無回傳無法設定!");

                        // Byte 4 selects logo display when CK_MsgLogo is checked.
                        byte[] settype = CMD.SetMsgType;
                        settype[4] = (byte)(CK_MsgLogo.Checked ? 1 : 0);
                        if (!comport.Check_return(settype, 0xaa, 1)) throw new Exception("傳送資料無回傳無法設定!");
                        // The logo is downloaded only when it is enabled and LxB_G holds at least
                        // one item.
                        if (CK_MsgLogo.Checked && LxB_G.Items.Count > 0)
                        {
                            // LogoDown works on the already-open port, so it has to run before the
                            // port is closed or reopened further down.
                            LogoDown(comport);
                        }

                        //自定義字型
                        if (groupBox4.Visible || bDownload)
                        {
                            // Packs the eight CK_SP boxes into one bit mask, box k setting bit k;
                            // boxes 1 and 3 checked give 0x05, which BitConverter.ToString renders
                            // as "05" after the fixed hex prefix.
                            CheckBox[] checkSP0X = { CK_SP01, CK_SP02, CK_SP03, CK_SP04, CK_SP05, CK_SP06, CK_SP07, CK_SP08 };
                            byte[] iCheck = { 0x01, 0x02, 0x04, 0x08, 0x10, 0x20, 0x40, 0x80 };
                            byte[] iCheckSP0X = new byte[1];
                            for (int i = 0; i < checkSP0X.Length; i++)
                                if (checkSP0X[i].Checked) iCheckSP0X[0] |= iCheck[i];
                            comport.SendData(ByteConverter.ToByteArray("5A5AF0A5" + BitConverter.ToString(iCheckSP0X)), false);
                            // TransferComplete(0, 999) is called here instead of reading an
                            // acknowledgement byte.
                            comport.TransferComplete(0, 999);
                        }
                        // In RDmode or download mode with any of these five boxes checked, the
                        // port is released so button2_Click, called with null arguments, can run,
                        // and is then reopened with the parameterless Open; otherwise a restart
                        // sequence is sent.
                        if ((RDmode || bDownload) && (checkBox01.Checked || checkBox02.Checked || checkBox03.Checked || checkBox05.Checked || checkBox08.Checked))
                        {
                            comport.Close();
                            button2_Click(null, null);
                            comport.Open();
                        }
                        else if (model == "7SEG/8")
                        {
                            // 7SEG/8 modules get this prefix followed by ReStart_R; every other
                            // model gets the reset prefix below followed by ReStart.
                            comport.SendData(ByteConverter.ToByteArray("7A75AAA5"), false);
                            comport.SendData(CMD.ReStart_R, false);
                        }
                        else
                        {
                            comport.SendData(ByteConverter.ToByteArray("5A5AFFFE"), false);
                            comport.SendData(CMD.ReStart, false);
                        }
                        break;
                    case 1:
                    case 2:
                    case 3:
                    case 6:
                        // Block protocol: a start string that must be answered by 0x4B, then one
                        // settings block built as hex text with no acknowledgement.
                        comport.SendData(ByteConverter.ToByteArray("AA> >START "), false);
                        if (comport.ReadByte(1, 800)[0] != 0x4b) throw new Exception("傳送資料無回傳無法設定!");

                        int ScrollMode = Scroll_CK1.Checked ? (Scroll_CK2.Checked ? 0 : 2) : (Scroll_CK2.Checked ? 1 : 3);
                        // Firmware type 2 takes the inter-character value from CB_Basic04; types
                        // 1, 3 and 6 take it from CB_Basic03.
                        int inchar = Firmware_type == 2 ? CB_Basic04.SelectedIndex : CB_Basic03.SelectedIndex;
                        // Fields are decimal text: two digits, two digits, ScrollMode, inchar, two
                        // digits, then "15". Indexes 3 and 1, mode 2, inchar 0 and index 5 give
                        // "5B220020301200515".
                        string stra = "5B22002" + String.Format("{0:00}{1:00}{2}{3}{4:00}15", CB_Basic06.SelectedIndex, CB_Basic01.SelectedIndex, ScrollMode, inchar, CB_Basic05.SelectedIndex);
                        string L1data = string.Empty, L2data = string.Empty;
                        // In this protocol the boxes are joined in order with no trailing-"FF"
                        // handling.
                        for (int i = 0; i < MsgL1.Length; i++) L1data += MsgL1[i].Text.PadLeft(iMsgL, '0');
                        for (int i = 0; i < MsgL2.Length; i++) L2data += MsgL2[i].Text.PadLeft(iMsgL, '0');
                        // When otherSet is empty, 120 '0' characters take its place.
                        stra += L1data + L2data + (otherSet == "" ? "".PadRight(120, '0') : otherSet);
                        // The whole string is padded with '0' to 256 characters before conversion.
                        comport.SendData(ByteConverter.ToByteArray(stra.PadRight(256, '0')), false);
                        // No reply is read; the handler waits 3500 ms when the fifth model entry
                        // is selected and 2000 ms otherwise.
                        Thread.Sleep((Model_CB.SelectedIndex == 4) ? 3500 : 2000);
                        break;
                    case 4: //LCM 
                        // LCM sequence: SetSetting_LCM, a wait through TransferComplete, one
                        // settings string, then LockSetting_LCM, with no acknowledgement checks.
                        comport.SendData(CMD.SetSetting_LCM, false);
                        comport.TransferComplete(0, 999);
                        // The mode text chooses a code by keyword; when no keyword matches, the
                        // plain selected index is used.
                        string mode = CB_Basic04.SelectedItem.ToString(); int modei = CB_Basic04.SelectedIndex;
                        if (mode.Contains("System")) modei = 0xf1;
                        else if (mode.Contains("System")) modei = 0xf2;
                        else if (mode.Contains("Overflow")) modei = 0xf3;
                        else if (mode.Contains("Mark")) modei = 0xf4;
                        // The four values are inserted with default integer formatting between
                        // "05" and "AA10", e.g. CB_Basic01 index 0 inserts 0x33, written as "51".
                        string stralcm = string.Format("05{0}{1}{2}{3}AA10", 0x33 + CB_Basic01.SelectedIndex, modei, 0x30 + CB_Basic05.SelectedIndex, 0x30 + CB_Basic06.SelectedIndex);
                        stralcm = stralcm + "50101C00000000000000000518010101";
                        string L1lcm = string.Empty, L2lcm = string.Empty;
                        for (int i = 0; i < MsgL1.Length; i++) L1lcm += MsgL1[i].Text.PadLeft(iMsgL, '0');
                        for (int i = 0; i < MsgL1.Length; i++) L2lcm += MsgL2[i].Text.PadLeft(iMsgL, '0');
                        // A textBox06 value of 657300 selects a layout with "0000" between the
                        // lines and "FF" padded with '0' to 286 characters; any other value joins
                        // the lines directly and ends with "FF".
                        int lcmcode = ByteConverter.ToInt(textBox06.Text);
                        if (lcmcode == 657300) stralcm = stralcm + L1lcm + "0000" + L2lcm + "FF".PadRight(286, '0');
                        else stralcm = stralcm + L1lcm + L2lcm + "FF";
                        // Settings and lock are sent back to back without waiting for any reply.
                        comport.SendData(ByteConverter.ToByteArray(stralcm), false);
                        comport.SendData(CMD.LockSetting_LCM, false);
                        break;
                    case 5: 
                        comport.SendData(ByteConverter.ToByteArray("5A5AFFFE"), false);//Reset 
                        comport.TransferComplete(0, 999);
                        comport.SendData(ByteConverter.ToByteArray("7A75AAA5"), false);//七段模式
                        comport.TransferComplete(0, 999);
                        // This command must be answered by 0xAA before the settings string may be
                        // sent.
                        comport.SendData(ByteConverter.ToByteArray("5A5AFF1314"), false);
                        if (comport.ReadByte(1, 800)[0] != 0xaa) throw new Exception("傳送資料無回傳無法設定!");
                        int L6data = (Scroll_CK1.Checked ? 1 : 0) + (Scroll_CK2.Checked ? 2 : 0);
                        // Indexes formatted with :00 take two digits, the others take as many as
                        // they need.
                        string straseg = string.Format("AA{0:00}04{1}{2}{3:00}{4:00}{5:00}0102030405", CB_Basic01.SelectedIndex, L6data,
                            CB_Basic04.SelectedIndex, CB_Basic05.SelectedIndex, CB_Basic06.SelectedIndex, CB_Basic02.SelectedIndex);
                        string L1seg = string.Empty, L2seg = string.Empty;
                        for (int i = 0; i < MsgL1.Length; i++) L1seg += MsgL1[i].Text.PadLeft(iMsgL, '0');
                        for (int i = 0; i < MsgL2.Length; i++) L2seg += MsgL2[i].Text.PadLeft(iMsgL, '0');
                        // "1234567898" padded with '0' to 56 characters precedes the two message
                        // lines.
                        straseg += "1234567898".PadRight(56, '0') + L1seg + L2seg;
                        comport.SendData(ByteConverter.ToByteArray(straseg), false);
                        // The settings string and the closing command each need their own 0xAA
                        // reply.
                        if (comport.ReadByte(1, 800)[0] != 0xaa) throw new Exception("傳送資料無回傳無法設定!");
                        comport.SendData(ByteConverter.ToByteArray("5A5AFFFC"), false);//強制復歸 
                        if (comport.ReadByte(1, 800)[0] != 0xaa) throw new Exception("傳送資料無回傳無法設定!");
                        break;
                    case 7:
                        // Basic settings follow the same rules as firmware type 0, including the
                        // Bluetooth skip.
                        int[][] baseitem7 = { iBaudRateList, iScreenModeList, iInterCharList, iCodePageList, iCommandModeList };
                        for (int i = bBluetooth ? 1 : 0; i < cbbase.Length; i++)
                        {
                            if (cbbase[i].SelectedIndex < baseitem7[i].Length)
                            {
                                cmd[i][4] = (byte)baseitem7[i][cbbase[i].SelectedIndex];
                                comport.SendData(cmd[i], false);
                                if (comport.ReadByte(1, 1000)[0] != 0xaa) throw new Exception("傳送資料無回傳無法設定!");
                            }
                        }

                        // Four lines are then written from the TX_Msg4 boxes, each with its line
                        // number 1 to 4 in byte 4 of SetMsg.
                        byte[] setmsg = CMD.SetMsg;
                        byte[] ckscroll = new byte[1];
                        CheckBox[] L4scroll = { Scroll4_CK1, Scroll4_CK2, Scroll4_CK3, Scroll4_CK4 };
                        TextBox[] L4text = { TX_Msg4_01, TX_Msg4_02, TX_Msg4_03, TX_Msg4_04 };
                        for (int i = 0; i < 4; i++)
                        {
                            setmsg[4] = (byte)(i + 1);
                            // Text is encoded with the form's CodePage and written as unseparated
                            // hex, e.g. "AB" becomes "4142" in an ASCII-compatible page.
                            string L4data = BitConverter.ToString(Encoding.GetEncoding(CodePage).GetBytes(L4text[i].Text)).Replace("-", "");
                            ckscroll[0] = (byte)(L4scroll[i].Checked ? 1 : 0);
                            // Per line: escape prefix, SetMsg acknowledged, the scroll byte, then
                            // the encoded text followed by the same escape bytes and acknowledged.
                            comport.SendData(ByteConverter.ToByteArray("\x1b+\x1f"), false);
                            if (!comport.Check_return(setmsg, 0xaa, 1)) throw new Exception("傳送資料無回傳無法設定!");
                            comport.SendData(ckscroll, false);
                            if (!comport.Check_return(ByteConverter.ToByteArray(L4data + "\x1b+\x1f"), 0xaa, 1)) throw new Exception("傳送資料無回傳無法設定!");
                        }
                        // No reply is awaited after the restart.
                        comport.SendData(CMD.ReStart_R, false);
                        break;

                    case 8:
                        // Option indexes are written as ASCII digits by adding 0x30 into fixed
                        // positions of the LD380 template.
                        byte[] setldu = CMD.SetSetting_LD380;
                        setldu[12] = (byte)(CB_Basic01.SelectedIndex + 0x30);
                        setldu[14] = (byte)(CB_Basic02.SelectedIndex + 0x30);
                        setldu[15] = (byte)(CB_Basic03.SelectedIndex + 0x30);
                        // Indexes above 16 add 81 instead of 0x30, so index 16 gives 64 and index
                        // 17 gives 98.
                        setldu[16] = (byte)(CB_Basic04.SelectedIndex + (CB_Basic04.SelectedIndex > 16 ? 81 : 0x30));
                        setldu[17] = (byte)(CB_Basic05.SelectedIndex + 0x30);
                        comport.Send(setldu, false);
                        // The reply must be exactly 8 bytes with 0xAA in the last two positions.
                        byte[] ldure = comport.ReadByte(8, 800);
                        if (ldure.Length != 8 || ldure[6] != 0xaa || ldure[7] != 0xaa) throw new Exception("傳送資料無回傳無法設定!");
                        break;
                    case 12:
                    case 14:
	                    // Only the first four basic settings are sent, each acknowledged, followed
	                    // by four message lines.
	                    int[][] baseitem12 = { iBaudRateList, iScreenModeList, iInterCharList, iCodePageList, iCommandModeList };
                        cmd[0][4] = (byte)baseitem12[0][cbbase[0].SelectedIndex];
                        comport.SendData(cmd[0], false);
                        if (comport.ReadByte(1, 1000)[0] != 0xaa) throw new Exception("傳送資料無回傳無法設定!");
                        cmd[1][4] = (byte)baseitem12[1][cbbase[1].SelectedIndex];
                        comport.SendData(cmd[1], false);
                        if (comport.ReadByte(1, 1000)[0] != 0xaa) throw new Exception("傳送資料無回傳無法設定!");
                        // Inter-character spacing is 0 for the first option and 0x08 for any
                        // other.
                        cmd[2][4] = cbbase[2].SelectedIndex == 0 ? (byte)0 : (byte)0x08;
                        comport.SendData(cmd[2], false);
                        if (comport.ReadByte(1, 1000)[0] != 0xaa) throw new Exception("傳送資料無回傳無法設定!");
                        // Only indexes 0 and 1 set the code-page byte; other selections send
                        // whatever byte 4 already holds.
                        if (cbbase[3].SelectedIndex == 0) cmd[3][4] = 0;
                        else if (cbbase[3].SelectedIndex == 1) cmd[3][4] = 0xf4;
                        comport.SendData(cmd[3], false);
                        if (comport.ReadByte(1, 1000)[0] != 0xaa) throw new Exception("傳送資料無回傳無法設定!");
                        // Code page 1200 is UTF-16 little-endian; each line sends its command with
                        // the scroll flag in byte 5, the raw text bytes, then an escape terminator
                        // that must be answered by 0xAA with a count of 2.
                        byte[] line1Bytes = Encoding.GetEncoding(1200).GetBytes(TX_Msg4_01.Text);
                        cmd[5][5] = (byte)(Scroll4_CK1.Checked ? 1 : 0);//是否滾動
                        comport.SendData(cmd[5], false);
                        comport.SendData(line1Bytes, false);
                        if (!comport.Check_return(ByteConverter.ToByteArray("\x1b+\x1f"), 0xaa, 2)) throw new Exception("傳送資料無回傳無法設定!");
                        byte[] line2Bytes = Encoding.GetEncoding(1200).GetBytes(TX_Msg4_02.Text);
                        cmd[6][5] = (byte)(Scroll4_CK2.Checked ? 1 : 0);//是否滾動
                        comport.SendData(cmd[6], false);
                        comport.SendData(line2Bytes, false);
                        if (!comport.Check_return(ByteConverter.ToByteArray("\x1b+\x1f"), 0xaa, 2)) throw new Exception("傳送資料無回傳無法設定!");
                        byte[] line3Bytes = Encoding.GetEncoding(1200).GetBytes(TX_Msg4_03.Text);
                        cmd[7][5] = (byte)(Scroll4_CK3.Checked ? 1 : 0);//是否滾動
                        comport.SendData(cmd[7], false);
                        comport.SendData(line3Bytes, false);
                        if (!comport.Check_return(ByteConverter.ToByteArray("\x1b+\x1f"), 0xaa, 2)) throw new Exception("傳送資料無回傳無法設定!");
                        byte[] line4Bytes = Encoding.GetEncoding(1200).GetBytes(TX_Msg4_04.Text);
                        cmd[8][5] = (byte)(Scroll4_CK4.Checked ? 1 : 0);//是否滾動
                        comport.SendData(cmd[8], false);
                        comport.SendData(line4Bytes, false);
                        if (!comport.Check_return(ByteConverter.ToByteArray("\x1b+\x1f"), 0xaa, 2)) throw new Exception("傳送資料無回傳無法設定!");
                        //send command "Reset" 
                        if ((RDmode || bDownload) && (checkBox01.Checked || checkBox02.Checked || checkBox03.Checked || checkBox05.Checked || checkBox08.Checked))
                        {
                            // Closing choice is the same as for firmware type 0.
                            comport.Close();
                            button2_Click(null, null);
                            comport.Open();
                        }
                        else if (model == "7SEG/8")
                        {
                            comport.SendData(ByteConverter.ToByteArray("7A75AAA5"), false);
                            comport.SendData(CMD.ReStart_R, false);
                        }
                        else
                        {
                            comport.SendData(ByteConverter.ToByteArray("5A5AFFFE"), false);
                            comport.SendData(CMD.ReStart, false);
                        }
                        break;
                    case 9:
                    case 10:
                    case 11:
                        // Read-modify-write: the module's current 256-byte block is fetched,
                        // selected fields are overwritten and the block is written back.
                        comport.SendData(CMD.GetSetting_LM930, false);
                        byte[] tmp = new byte[] { 0 };
                        byte[] datag = new byte[256];
                        // If no byte arrives within 2 s, nothing is sent and the setting fails.
                        if (comport.Read(ref tmp, 1, 2000) > 0)
                        {
                            if (tmp[0] == 0xaa)
                            {
                                // Fewer than 256 bytes within the 15000 timeout aborts.
                                if (comport.ReadData(ref datag, datag.Length, 15000) < 256) { throw new Exception("傳送資料無回傳無法設定!"); }
                                int[][] baseitem9 = { iBaudRateList, iScreenModeList, iInterCharList, iCodePageList, iCommandModeList };
                                // Without a baud table the baud byte is the index plus 3, e.g.
                                // index 2 writes 5.
                                if (iBaudRateList == null) { datag[4] = (byte)(cbbase[0].SelectedIndex + 3); }
                                else { datag[4] = (byte)baseitem9[0][cbbase[0].SelectedIndex]; }
                                // Starting at 2 leaves the screen-mode box untouched; boxes 2 to 4
                                // land at block bytes 5 to 7.
                                for (int i = 2; i < cbbase.Length; i++)
                                {
                                    if (cbbase[i].SelectedIndex < baseitem9[i].Length)
                                    {
                                        datag[3 + i] = (byte)baseitem9[i][cbbase[i].SelectedIndex];
                                    }
                                }
                                // Byte 11 holds CB_Basic07's selected index.
                                datag[11] = (byte)CB_Basic07.SelectedIndex;
                                // Type 11 uses one-byte characters, turning trailing "20" boxes
                                // into "FF" and storing scroll flags in bytes 8 and 9; types 9 and
                                // 10 use two-byte characters, turning trailing "0020" into "0000".
                                if (Firmware_type == 11)
                                {
                                    L1_Data = string.Empty; bzero = true;
                                    for (int i = MsgL1.Length - 1; i >= 0; i--)
                                    {
                                        string L1t = MsgL1[i].Text.PadLeft(2, '0');
                                        if (bzero && L1t == "20") L1_Data += "FF"; else { L1_Data = L1t + L1_Data; bzero = false; }
                                    }
                                    L2_Data = string.Empty; bzero = true;
                                    for (int i = MsgL2.Length - 1; i >= 0; i--)
                                    {
                                        string L2t = MsgL2[i].Text.PadLeft(2, '0');
                                        if (bzero && L2t == "20") L2_Data += "FF"; else { L2_Data = L2t + L2_Data; bzero = false; }
                                    }
                                    datag[8] = (byte)(Scroll_CK1.Checked ? 1 : 0);
                                    datag[9] = (byte)(Scroll_CK2.Checked ? 1 : 0); ;
                                    Array.Copy(ByteConverter.ToByteArray(L1_Data), 0, datag, 16, L1_Data.Length / 2);
                                    Array.Copy(ByteConverter.ToByteArray(L2_Data), 0, datag, 96, L2_Data.Length / 2);
                                }
                                else
                                {
                                    L1_Data = string.Empty; bzero = true;
                                    for (int i = MsgL1.Length - 1; i >= 0; i--)
                                    {
                                        string L1t = MsgL1[i].Text.PadLeft(4, '0');
                                        if (bzero && L1t == "0020") L1_Data += "0000"; else { L1_Data = L1t + L1_Data; bzero = false; }
                                    }
                                    L2_Data = string.Empty; bzero = true;
                                    for (int i = MsgL2.Length - 1; i >= 0; i--)
                                    {
                                        string L2t = MsgL2[i].Text.PadLeft(4, '0');
                                        if (bzero && L2t == "0020") L2_Data += "0000"; else { L2_Data = L2t + L2_Data; bzero = false; }
                                    }
                                    Array.Copy(ByteConverter.ToByteArray(L1_Data), 0, datag, 16, L1_Data.Length / 2);
                                    Array.Copy(ByteConverter.ToByteArray(L2_Data), 0, datag, 96, L2_Data.Length / 2);
                                }
                                // The write command must be answered by at least one byte within
                                // 3000 before the block is sent; that byte's value is not checked.
                                comport.SendData(CMD.SetSetting_LM930, false);
                                if (comport.Read(ref tmp, 1, 3000) > 0)
                                {
                                    comport.SendData(datag, false);
                                    // At 115200 or 38400 baud a 4000 ms pause comes before the
                                    // acknowledgement read.
                                    if (Baudselect_CB.Text == "115200" || Baudselect_CB.Text == "38400") Thread.Sleep(4000);
                                    if (comport.ReadByte(1, 5000)[0] != 0xaa)
                                    { throw new Exception("傳送資料無回傳無法設定!"); }
                                    // Only firmware type 9 also sets standby, message type and
                                    // logo, in the same way as type 0.
                                    if (Firmware_type == 9)
                                    {
                                        byte[] setstandby9 = CMD.SetStandbyMode;
                                        setstandby9[4] = (byte)(CB_Basic06.SelectedIndex == 0 ? 0 : 1);
                                        int standbytime9 = ByteConverter.ToInt(CB_Basic06.SelectedItem.ToString()) * 60;
                                        if (standbytime9 > 0)
                                        {
                                            setstandby9[5] = (byte)(standbytime9 % 256);
                                            setstandby9[6] = (byte)(standbytime9 < 256 ? 0 : (standbytime9 / 256));
                                        }
                                        if (!comport.Check_return(setstandby9, 0xaa, 1)) throw new Exception("傳送資料無回傳無法設定!");
                                        byte[] settype9 = CMD.SetMsgType;
                                        settype9[4] = (byte)(CK_MsgLogo.Checked ? 1 : 0);
                                        if (!comport.Check_return(settype9, 0xaa, 1)) throw new Exception("傳送資料無回傳無法設定!");
                                        if (CK_MsgLogo.Checked && LxB_G.Items.Count > 0)
                                        {
                                            LogoDown(comport);
                                        }
                                    }
                                    // The restart is sent without waiting for a reply.
                                    comport.SendData(CMD.ReStart_R, false);
                                }
                                else { throw new Exception("傳送資料無回傳無法設定!"); }
                            }
                            else { throw new Exception("傳送資料無回傳無法設定!"); }
                        }
                        else { throw new Exception("傳送資料無回傳無法設定!"); }
                        break;
                    case 13:
                        // The line count is parsed from the screen-mode item between the first ':'
                        // and the first 'X', e.g. "Mode:4X20" gives 4; an item without 'X' makes
                        // Substring throw, ending in the catch.
                        int countStart = cbbase[1].SelectedItem.ToString().IndexOf(':') + 1;
                        int countEnd = cbbase[1].SelectedItem.ToString().ToUpper().IndexOf('X');
                        int lineCount = Convert.ToInt32(cbbase[1].SelectedItem.ToString().Substring(countStart, countEnd - countStart));
                        int[][] baseitem13 = { iBaudRateList, iScreenModeList, iInterCharList, iCodePageList, iCommandModeList };
                        // Each of the first four basic settings takes its value from its table and
                        // needs its own 0xAA.
                        cmd[0][4] = (byte)baseitem13[0][cbbase[0].SelectedIndex];
                        comport.SendData(cmd[0], false);
                        if (comport.ReadByte(1, 1000)[0] != 0xaa) throw new Exception("傳送資料無回傳無法設定!");
                        cmd[1][4] = (byte)baseitem13[1][cbbase[1].SelectedIndex];
                        comport.SendData(cmd[1], false);
                        if (comport.ReadByte(1, 1000)[0] != 0xaa) throw new Exception("傳送資料無回傳無法設定!");
                        cmd[2][4] = (byte)baseitem13[2][cbbase[2].SelectedIndex];
                        comport.SendData(cmd[2], false);
                        if (comport.ReadByte(1, 1000)[0] != 0xaa) throw new Exception("傳送資料無回傳無法設定!");
                        cmd[3][4] = (byte)baseitem13[3][cbbase[3].SelectedIndex];
                        comport.SendData(cmd[3], false);
                        if (comport.ReadByte(1, 1000)[0] != 0xaa) throw new Exception("傳送資料無回傳無法設定!");
                        // Standby is encoded exactly as for firmware type 0.
                        byte[] setstandby13 = CMD.SetStandbyMode;
                        setstandby13[4] = (byte)(CB_Basic06.SelectedIndex == 0 ? 0 : 1);
                        int standbytime13 = ByteConverter.ToInt(CB_Basic06.SelectedItem.ToString()) * 60;
                        if (standbytime13 > 0)
                        {
                            setstandby13[5] = (byte)(standbytime13 % 256);
                            setstandby13[6] = (byte)(standbytime13 < 256 ? 0 : (standbytime13 / 256));
                        }
                        if (!comport.Check_return(setstandby13, 0xaa, 1)) throw new Exception("傳送資料無回傳無法設定!");
                        // Message lines are UTF-16 little-endian, each followed by an escape
                        // terminator answered by 0xAA with a count of 2.
                        byte[] L1MB13 = Encoding.GetEncoding(1200).GetBytes(TX_Msg4_01.Text);
                        cmd[5][5] = (byte)(Scroll4_CK1.Checked ? 1 : 0);//是否滾動
                        comport.SendData(cmd[5], false);
                        comport.SendData(L1MB13, false);
                        if (!comport.Check_return(ByteConverter.ToByteArray("\x1b+\x1f"), 0xaa, 2)) throw new Exception("傳送資料無回傳無法設定!");
                        byte[] L2MB13 = Encoding.GetEncoding(1200).GetBytes(TX_Msg4_02.Text);
                        cmd[6][5] = (byte)(Scroll4_CK2.Checked ? 1 : 0);//是否滾動
                        comport.SendData(cmd[6], false);
                        comport.SendData(L2MB13, false);
                        if (!comport.Check_return(ByteConverter.ToByteArray("\x1b+\x1f"), 0xaa, 2)) throw new Exception("傳送資料無回傳無法設定!");
                        // The third and fourth lines are sent only when the display has at least
                        // that many lines.
                        if (lineCount >= 3)
                        {
                            byte[] L3MB13 = Encoding.GetEncoding(1200).GetBytes(TX_Msg4_03.Text);
                            cmd[7][5] = (byte)(Scroll4_CK3.Checked ? 1 : 0);//是否滾動
                            comport.SendData(cmd[7], false);
                            comport.SendData(L3MB13, false);
                            if (!comport.Check_return(ByteConverter.ToByteArray("\x1b+\x1f"), 0xaa, 2)) throw new Exception("傳送資料無回傳無法設定!");
                        }
                        if (lineCount >= 4)
                        {
                            byte[] L4MB13 = Encoding.GetEncoding(1200).GetBytes(TX_Msg4_04.Text);
                            cmd[8][5] = (byte)(Scroll4_CK4.Checked ? 1 : 0);//是否滾動
                            comport.SendData(cmd[8], false);
                            comport.SendData(L4MB13, false);
                            if (!comport.Check_return(ByteConverter.ToByteArray("\x1b+\x1f"), 0xaa, 2)) throw new Exception("傳送資料無回傳無法設定!");
                        }
                        // After the colour command is acknowledged, font and background colours
                        // follow as a tag byte plus blue, green and red; one two-byte 0xAA reply
                        // confirms both.
                        comport.SendData(cmd[13], false);
                        if (comport.ReadByte(1, 3000)[0] != 0xaa) throw new Exception("setScreenColor正常傳送接收無回傳!");
                        byte[] clr_t = { 0x46, PB_FontColor.BackColor.B, PB_FontColor.BackColor.G, PB_FontColor.BackColor.R }; // Font_color
                        comport.SendData(clr_t, false);
                        byte[] clr_b = { 0x42, PB_FontbgColor.BackColor.B, PB_FontbgColor.BackColor.G, PB_FontbgColor.BackColor.R }; // Font_bg_color
                        comport.SendData(clr_b, false);
                        byte[] getr = comport.ReadByte(2, 1000);
                        if (getr[0] != 0xaa || getr[1] != 0xaa) throw new Exception("setScreenColor異常傳送,接收無回傳!");

                        // On the third tab the graph mode is forced to its first option, and the
                        // box itself is changed before its index is sent.
                        if (tabControl1.SelectedIndex == 2)  //曲線圖表功能
                        {
                            CB_Basic07.SelectedIndex = 0;
                        }
                        // The message-type command carries CB_Basic07's index in byte 4.
                        cmd[14][4] = (byte)CB_Basic07.SelectedIndex;
                        comport.SendData(cmd[14], false);
                        if (comport.ReadByte(1, 800)[0] != 0xaa) throw new Exception("setGraphMode異常傳送,接收無回傳!");

                        byte[] bt_brightness = CMD.SetBrightness;
                        // Brightness indexes map to multiples of ten: index 0 sends 10, index 9
                        // sends 100.
                        bt_brightness[4] = (byte)((CB_Brightness.SelectedIndex + 1) * 10);
                        comport.SendData(bt_brightness, false);
                        if (comport.ReadByte(1, 800)[0] != 0xaa) throw new Exception("setBrightness異常傳送,接收無回傳!");
                        // Closing uses the same RDmode/download branch as type 0; LD342 and LD384
                        // then get a reset and ReStart_R, while other models get no restart.
                        if ((RDmode || bDownload) && (checkBox01.Checked || checkBox02.Checked || checkBox03.Checked || checkBox05.Checked || checkBox08.Checked))
                        {
                            comport.Close();
                            button2_Click(null, null);
                            comport.Open();
                        }
                        else if (model == "LD342" || model == "LD384")
                        {
                            comport.SendData(ByteConverter.ToByteArray("5A5AFFFE"), false);
                            comport.SendData(CMD.ReStart_R, false);
                        }
                        break;
                    default: break;
                }
            }
            catch
            {
                // Any exception from any step, such as a missing reply, a parse error or an empty
                // selection, sets bError and shows one generic failure message; the exception's
                // own details are discarded.
                bError = true;
                MessageBox.Show("設定失敗!");
                succeeded = false;
            }
            finally
            {
                // Runs after early returns and failures as well, so the port is closed and the
                // controls come back in every case.
                comport.Close();
                AllEnabled(true);
                // Firmware type 0 gets a completion message saying the module must be reset before
                // it shows the new settings.
                if (sender != null & succeeded) MessageBox.Show(Firmware_type == 0 ? "設定完成! 需重新Reset模組方可顯示!" : "設定完成!");
            }
        }
    }
}
