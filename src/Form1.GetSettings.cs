/*
 * Runs the Get button: it opens the serial port chosen on the form, asks the connected display for
 * its identity and settings, and copies the replies into the form's text boxes, combo boxes and
 * check boxes. Firmware_type picks the path, and CKBuad_Firmware sets it before any port traffic.
 * Each branch sends its own command sequence and reads its reply at fixed byte offsets. After the
 * branch, shared code loads bitmap names, sets the firmware label and shows or hides the graphic
 * controls. Controls are disabled at the start, and the finally block closes the port and enables
 * them again, so a failure ends with one message box and a usable form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using self;

namespace VFD_Setup
{
    public partial class Form1 : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Get_Bt_Click(object sender, EventArgs e) {
            // Set_Boxs and Command are index-aligned for positions 3 to 7: Command[i] asks for the
            // value that goes into Set_Boxs[i]. Set_Boxs[10] and [11] receive the two message
            // lines.
            var Set_Boxs = new [] { textBox01, textBox02, textBox03, textBox04, textBox05, textBox06, textBox07, textBox08, TX_Msg01, TX_Msg02, MsgL1_01, MsgL2_01 };
            // Set_Lists[i] and Set_LBs[i] are pairs, a combo and its caption label. Index 5 is a
            // spare slot that some branches rename and refill.
            var Set_Lists = new [] { CB_Basic01, CB_Basic02, CB_Basic03, CB_Basic04, CB_Basic05, CB_Basic07 };
            var Set_LBs = new [] { LB_Basic01, LB_Basic02, LB_Basic03, LB_Basic04, LB_Basic05, LB_Basic07 };
            // Command[13] is used as a template: its byte 4 is overwritten with a line number
            // before each message read.
            var Command = new [] { CMD.GetVID, CMD.GetPID, CMD.Getdescription, CMD.GetDotMatrixSize, CMD.GetDeviceName, CMD.GetFirmware, CMD.GetManufacture, CMD.GetSerial, CMD.GetBaudRatelist, CMD.GetScreenModelist, CMD.GetInterCharlist, CMD.GetCodePagelist, CMD.GetCommandModelist, CMD.GetWelcomemessage1 };
            CSerial serialPort1 = new CSerial();
            try
            {
                // Turning all controls off here matters because only the finally block turns them
                // back on. That also happens after the early return on the next line.
                groupBox4.Visible = bDownload = false;AllEnabled(false);LB_FW.Text = string.Empty;
                // A result of -1 aborts before the port is opened. The finally block still runs
                // and calls Close on the unopened CSerial.
                if (CKBuad_Firmware(true) == -1) { MessageBox.Show("Please Check VFD_Setup.ini"); return; }
                // Only firmware types 9, 10, 11 and 13 use the sixth combo and label, so every
                // other type hides them up front.
                if (Firmware_type != 9 && Firmware_type != 10 && Firmware_type != 11 && Firmware_type != 13) { Set_Lists[5].Visible = false; Set_LBs[5].Visible = false; }
                // The port name is the text before the first space of the combo entry. If the
                // entry has no space, IndexOf returns -1, Substring throws, and the catch block
                // shows its message.
                string portName = COMselect_CB.Text.Substring(0, COMselect_CB.Text.IndexOf(' '));
                // Before Open, the baud text is converted with SetupHelpers.ToInt.
                serialPort1.Open(portName, SetupHelpers.ToInt(Baudselect_CB.Text));
                serialPort1.ClearComPortBuff();
                // Type 0 gets CMD.Reset and all other types get the fixed three-byte sequence.
                // Both are followed by a 300 ms pause before the first query.
                if (Firmware_type == 0) serialPort1.SendData(CMD.Reset, false);
                else serialPort1.SendData(SetupHelpers.ToByteArray("1A 02 7D"), false);
                Thread.Sleep(300);
                if (Firmware_type == 0) {
                    Console.WriteLine(Model_CB.SelectedItem.ToString());
                    // Identity fields are read only while Bt_aSet is visible. Otherwise the text
                    // boxes keep whatever they held.
                    if (Bt_aSet.Visible) {
                        //LD-310,LD-380,LD-580,LD-591(Only Read Element)
                        if (Model_CB.SelectedItem.ToString() == "LD-310" || Model_CB.SelectedItem.ToString() == "LD-380" || Model_CB.SelectedItem.ToString() == "LD-580")
                        {
                            // Each read is a send, then CheckComPortBuffSize, then
                            // TransferComplete, with the reply turned into text by ReadByte2Str.
                            // This branch reads only the device name, manufacturer and serial, the
                            // last through CMD.GetSerial_R.
                            serialPort1.SendData(Command[4], false); //name
                            serialPort1.CheckComPortBuffSize(1, 500);
                            Set_Boxs[4].Text = SetupHelpers.ReadByte2Str(serialPort1.TransferComplete(0, 999), false, 0);
                            serialPort1.SendData(Command[6], false); //Manu
                            serialPort1.CheckComPortBuffSize(1, 500);
                            Set_Boxs[6].Text = SetupHelpers.ReadByte2Str(serialPort1.TransferComplete(0, 999), false, 0);
                            serialPort1.SendData(CMD.GetSerial_R, false);//Serial
                            serialPort1.CheckComPortBuffSize(1, 500);
                            Set_Boxs[7].Text = SetupHelpers.ReadByte2Str(serialPort1.TransferComplete(0, 999), false, 0);
                        }
                        else
                        {//LD-591
                            // For i = 3 to 7 this fills textBox04 to textBox08 from the matching
                            // Command entries, using a longer wait than the three-field path
                            // above.
                            for (int i = 3; i < 8; i++)
                            {
                                serialPort1.SendData(Command[i], false);
                                serialPort1.CheckComPortBuffSize(1, 1500);
                                Set_Boxs[i].Text = SetupHelpers.ReadByte2Str(serialPort1.TransferComplete(0, 999), false, 0);
                            }
                        }
                    }
                    // The list fields are cleared first. If a CBsetting call throws, the lists not
                    // yet fetched stay null and no value from an earlier read is left behind.
                    iBaudRateList = null;
                    iScreenModeList = null;
                    iInterCharList = null;
                    iCodePageList = null;
                    iCommandModeList = null;
                    // CBsetting queries the device with the given list command and fills the given
                    // combo. The comma-separated string supplies display names, and the returned
                    // int array is stored in the matching list field.
                    iBaudRateList = CBsetting(serialPort1, CMD.GetBaudRatelist, Set_Lists[0], 11, "No Support,6400,9600,19200,38400");
                    iScreenModeList = CBsetting(serialPort1, CMD.GetScreenModelist, Set_Lists[1], 0, "2x20,2x40,4x20(8W x 12H),4x20");
                    iInterCharList = CBsetting(serialPort1, CMD.GetInterCharlist, Set_Lists[2], 11, "No Support,Ver.1,Ver.2,Ver.3");
                    iCodePageList = CBsetting(serialPort1, CMD.GetCodePagelist, Set_Lists[3], 11, "No Support,United States,France,Germany,United_Kingdom,Denmark_I,Sweden,Italy,Spain_I,Japan,Norway,Denmark_II,Spain_Ii,Latin_American,Korea,Slovenia_Croatia");
                    iCommandModeList = CBsetting(serialPort1, CMD.GetCommandModelist, Set_Lists[4], 11, "No Support,Automatic,ESC/POS,Recserial,pos1,gd21");

                    //Get Standby Mode 
                    serialPort1.SendData(CMD.GetStandbyMode, false); //18
                    // The standby reply is read as three bytes: byte 0 is a flag, and bytes 1 and
                    // 2 form a little-endian 16-bit value.
                    byte[] RVal = serialPort1.TransferComplete(170, 999);
                    // Example: RVal = {1, 0x84, 0x03} gives 3 * 256 + 132 = 900.
                    int iTemp = RVal[2] * 256 + RVal[1];

                    // This maps the value to a CB_Basic06 index. A value of 0, or a zero flag
                    // byte, gives index 0, and 60 gives 1. Values up to 2700 give value / 300 + 1,
                    // so 900 becomes 4 and 2700 becomes 10. A value of 450 rounds down to index 2.
                    // Values above 2700 leave the current selection unchanged.
                    if (iTemp == 0 || RVal[0] == 0) CB_Basic06.SelectedIndex = 0;
                    else if (iTemp == 60) CB_Basic06.SelectedIndex = 1;
                    else if (iTemp <= 2700)
                    {
                        //300, 600, 900, 1200, 1500, 1800, 2100, 2400, 2700
                        iTemp = (iTemp / 300) + 1;
                        CB_Basic06.SelectedIndex = iTemp;
                    }
                    // The line count comes from the screen-mode text before the first 'x'. "2x20"
                    // gives 2 and "4x20(8W x 12H)" gives 4. Text without an 'x' makes Substring
                    // throw.
                    int    iMax = Convert.ToInt32(Set_Lists[1].Text.Substring(0, Set_Lists[1].Text.ToUpper().IndexOf('X')));
                    CheckBox[] checkboxy = { Scroll_CK1, Scroll_CK2 };

                    // At most two lines are read here, because this branch has only two message
                    // boxes and two scroll boxes, even when the screen reports four lines.
                    for (int i = 0; i < iMax && i < 2; i++)
                    {
                        Command[13][4] = (byte)(i + 1);
                        serialPort1.SendData(Command[13], false);
                        serialPort1.CheckComPortBuffSize(2, 1000);
                        byte[] msg = serialPort1.TransferComplete(170, 999);
                        // An empty reply stops the loop, and any lines not yet read keep their old
                        // text.
                        if (msg.Length < 1) break;
                        // Reply byte 1 is the scroll flag: any non-zero value checks the box.
                        checkboxy[i].Checked = msg[1] > 0;

                        // The reply becomes an uppercase hex string with two characters per byte,
                        // and the search for "FF" runs on that text.
                        String replyHex = BitConverter.ToString(msg).Replace("-", ""), lineText;
                        // If "FF" occurs past the first position, the body length is its last
                        // position minus iMsgL. Otherwise it is the whole string less six
                        // characters. The body starts four characters after the first "FF".
                        int bodyLength = (replyHex.LastIndexOf("FF") > 0) ? replyHex.LastIndexOf("FF") - iMsgL : replyHex.Length - 6;
                        // The extracted hex is padded with '0' to 160 characters, the fixed width
                        // the message boxes use.
                        lineText = replyHex.Substring(replyHex.IndexOf("FF") + 4, bodyLength).PadRight(160, '0');

                        // When brev is set, the hex is converted with Text2Unicode before display.
                        // Otherwise the raw hex is shown.
                        lineText = brev ? SetupHelpers.Text2Unicode(lineText) : lineText;
                        // With i = 0 this writes MsgL1_01 (Set_Boxs[10]), and with i = 1 it writes
                        // MsgL2_01 (Set_Boxs[11]).
                        Set_Boxs[10 + i].Text = lineText;
                    }
                    // These calls run the same handlers as leaving the two message boxes, so the
                    // freshly loaded text goes through the same processing as user input. Sender
                    // and arguments are null, so those handlers must not use them.
                    Msg01_Leave(null, null);
                    Msg02_Leave(null, null);
                    CheckBox[] ADV_CK = { CK_SP01, CK_SP02, CK_SP03, CK_SP04, CK_SP05, CK_SP06, CK_SP07, CK_SP08 };
                    // The eight advanced check boxes are only queried in RDmode. Otherwise they
                    // are cleared and disabled below.
                    if (RDmode)
                    {
                        // The advanced-settings query is sent. A reply of three bytes or more
                        // reveals the group box.
                        serialPort1.SendData(SetupHelpers.ToByteArray("1A 24 62 26"), false);
                        byte[] advset = serialPort1.TransferComplete(0, 999);
                        if (advset.Length > 2)
                        {
                            if (!groupBox4.Visible) groupBox4.Visible = true;
                            // btrans holds the eight single-bit masks, so index i tests bit i.
                            byte[] btrans = new byte[] { 1, 2, 4, 8, 16, 32, 64, 128 };
                            for (int i = 0; i < bAdvSet00.Length; i++)
                            {
                                // Byte 0 holds the current on/off bits and byte 1 the supported
                                // bits. Example: advset[0] = 0x05 checks boxes 1 and 3, and a 0
                                // bit in advset[1] paints that box red.
                                bAdvSet00[i] = ((advset[0] & btrans[i]) > 0) ? 1 : 0;
                                bAdvSup00[i] = ((advset[1] & btrans[i]) > 0) ? 1 : 0;
                                ADV_CK[i].Checked = bAdvSet00[i] == 1;
                                ADV_CK[i].BackColor = (bAdvSup00[i] == 1) ? SystemColors.Control : Color.Red;
                            }
                        }
                    }
                    else
                    {
                        // Without RDmode both state arrays are zeroed and every box is unchecked
                        // and disabled, so no earlier value stays on screen.
                        for (int i = 0; i < bAdvSet00.Length; i++)
                        {
                            bAdvSet00[i] = 0;
                            bAdvSup00[i] = 0;
                            ADV_CK[i].Checked =false;
                            ADV_CK[i].Enabled = false;
                        }
                    }
                }
                else if (Firmware_type == 13)
                {
                    // SetDef(0) resets the form before this branch moves two buttons and relabels
                    // the sixth combo as a two-choice message type.
                    SetDef(0);
                    //switch LD-591T Btn to iMsg_01 & iAVD_01
                    Bt_tdGraphic.Location = new Point(312, 122);
                    BT_avd.Location = new Point(387, 122);
                    Set_Lists[5].Items.Clear();
                    Set_Lists[5].Items.Add("Use iMsg or iScroll01-04");
                    Set_Lists[5].Items.Add("Use iAVD_01");
                    Set_LBs[5].Text = "Msg Type";
                    Set_Lists[5].SelectedIndex = 0;
                    Set_Lists[5].Visible = true;
                    Set_LBs[5].Visible = true;
                    // Replacing Command[5] makes the loop below read the firmware field with
                    // GetFirmware_R in place of GetFirmware. Only this local array changes.
                    Command[5] = CMD.GetFirmware_R;

                    //Firmware[Serial]
                    for (int i = 5; i < 8; i++)
                    {
                        // Only indexes 5 to 7 are read here, for firmware, manufacturer and
                        // serial. Name and matrix size are not queried in this branch.
                        serialPort1.SendData(Command[i], false); //Fw,Serial
                        serialPort1.CheckComPortBuffSize(1, 1500);
                        Set_Boxs[i].Text = SetupHelpers.ReadByte2Str(serialPort1.TransferComplete(0, 999), false, 0);
                    }
                    // This is the same list refresh as the first branch. It clears the lists first
                    // so a failure leaves none from an earlier read.
                    iBaudRateList = null;
                    iScreenModeList = null;
                    iInterCharList = null;
                    iCodePageList = null;
                    iCommandModeList = null;
                    iBaudRateList = CBsetting(serialPort1, CMD.GetBaudRatelist, Set_Lists[0], 11, "No Support,6400,9600,19200,38400");
                    iScreenModeList = CBsetting(serialPort1, CMD.GetScreenModelist, Set_Lists[1], 0, "2x20,2x40,4x20(8W x 12H),4x20");
                    iInterCharList = CBsetting(serialPort1, CMD.GetInterCharlist, Set_Lists[2], 11, "No Support,Ver.1,Ver.2,Ver.3");
                    iCodePageList = CBsetting(serialPort1, CMD.GetCodePagelist, Set_Lists[3], 11, "No Support,United States,France,Germany,United_Kingdom,Denmark_I,Sweden,Italy,Spain_I,Japan,Norway,Denmark_II,Spain_Ii,Latin_American,Korea,Slovenia_Croatia");
                    iCommandModeList = CBsetting(serialPort1, CMD.GetCommandModelist, Set_Lists[4], 11, "No Support,Automatic,ESC/POS,Recserial,pos1,gd21");

                    //Get Standby Mode 
                    serialPort1.SendData(CMD.GetStandbyMode, false); //18
                    // The standby value is decoded as in the first branch: flag in byte 0,
                    // little-endian value in bytes 1 and 2, and the same index mapping.
                    byte[] RVal = serialPort1.TransferComplete(170, 999);
                    int iTemp = RVal[2] * 256 + RVal[1];
                    if (iTemp == 0 || RVal[0] == 0) CB_Basic06.SelectedIndex = 0;
                    else if (iTemp == 60) CB_Basic06.SelectedIndex = 1;
                    else if (iTemp <= 2700)
                    {
                        //300, 600, 900, 1200, 1500, 1800, 2100, 2400, 2700
                        iTemp = (iTemp / 300) + 1;
                        CB_Basic06.SelectedIndex = iTemp;
                    }

                    //Get Display Mode
                    serialPort1.SendData(CMD.GetMsgType, false); //[1E 55]
                    // The message type reply's first byte is used directly as the combo index, so
                    // it must be 0 or 1 to match the two items added above.
                    byte[] Display_mode = serialPort1.TransferComplete(170, 999);
                    if (Display_mode.Length != 0) Set_Lists[5].SelectedIndex = Display_mode[0];

                    //Get 4Lines Message
                    int iCMD_Len = 4;
                    // Four message lines are read, although the arrays below hold eight controls,
                    // so boxes 5 to 8 are not touched here.
                    byte[] CMD_Read = CMD.GetWelcomemessage1;
                    CheckBox[] checkboxy = { Scroll4_CK1, Scroll4_CK2, Scroll4_CK3, Scroll4_CK4, Scroll4_CK5, Scroll4_CK6, Scroll4_CK7, Scroll4_CK8 };
                    TextBox[]  textboxy  = { TX_Msg4_01, TX_Msg4_02, TX_Msg4_03, TX_Msg4_04, TX_Msg4_05, TX_Msg4_06, TX_Msg4_07, TX_Msg4_08 };
                    for (int i = 0; i < iCMD_Len; i++)
                    {
                        // Byte 4 again carries the 1-based line number before each send.
                        CMD_Read[4] = (byte)(i + 1);
                        serialPort1.SendData(CMD_Read, false);
                        byte[] msg = serialPort1.TransferComplete(170, 999);
                        if (msg.Length < 1) break;
                        // Each reply drops two leading bytes (status and scroll flag) and two
                        // trailing bytes. The rest is decoded with code page 1200, which is UTF-16
                        // little-endian.
                        byte[] msgRe = new byte[msg.Length - 4];
                        // Byte 1 of the raw reply sets the scroll box for that line before the
                        // bytes are copied out.
                        checkboxy[i].Checked = (msg[1] > 0) ? true : false;
                        Buffer.BlockCopy(msg, 2, msgRe, 0, msg.Length - 4);
                        textboxy[i].Text = Encoding.GetEncoding(1200).GetString(msgRe);
                    }
                    // The advanced check boxes are handled exactly as in the first branch: set
                    // bits and supported bits from two bytes, red for unsupported, and all cleared
                    // outside RDmode.
                    CheckBox[] ADV_CK = { CK_SP01, CK_SP02, CK_SP03, CK_SP04, CK_SP05, CK_SP06, CK_SP07, CK_SP08 };
                    if (RDmode)
                    {
                        serialPort1.SendData(SetupHelpers.ToByteArray("1A 24 62 26"), false);
                        byte[] advset = serialPort1.TransferComplete(0, 999);
                        if (advset.Length > 2)
                        {
                            if (!groupBox4.Visible) groupBox4.Visible = true;
                            byte[] btrans = new byte[] { 1, 2, 4, 8, 16, 32, 64, 128 };
                            for (int i = 0; i < bAdvSet00.Length; i++)
                            {
                                bAdvSet00[i] = ((advset[0] & btrans[i]) > 0) ? 1 : 0;
                                bAdvSup00[i] = ((advset[1] & btrans[i]) > 0) ? 1 : 0;
                                ADV_CK[i].Checked = bAdvSet00[i] == 1;
                                ADV_CK[i].BackColor = (bAdvSup00[i] == 1) ? SystemColors.Control : Color.Red;
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < bAdvSet00.Length; i++)
                        {
                            bAdvSet00[i] = 0;
                            bAdvSup00[i] = 0;
                            ADV_CK[i].Checked = false;
                            ADV_CK[i].Enabled = false;
                        }
                    }

                    // The colour query only takes effect for a 14-byte reply. Any other length
                    // leaves both colour swatches and the demo label as they were.
                    serialPort1.SendData(SetupHelpers.ToByteArray("1A 24 62 2C"), false);//get Font Color&Bg Color
                    byte[] color = serialPort1.TransferComplete(11, 999);// <00-ff><00-ff><00-ff><NULL>
                    if (color.Length == 14)
                    {
                        // The colour bytes are read in reverse order. Bytes 4, 3 and 2 are red,
                        // green and blue of the font, and bytes 8, 7 and 6 are the background.
                        // Example: bytes 2 to 4 = 00 80 FF give RGB(255, 128, 0).
                        PB_FontColor.BackColor = Color.FromArgb(color[4], color[3], color[2]);
                        LB_fontColorDemo.ForeColor = PB_FontColor.BackColor;
                        PB_FontbgColor.BackColor = Color.FromArgb(color[8], color[7], color[6]);
                        LB_fontColorDemo.BackColor = PB_FontbgColor.BackColor;
                    }

                    serialPort1.SendData(CMD.GetBrightness, false);
                    // The brightness reply's first byte is in tens: 10 maps to index 0, 50 to 4
                    // and 100 to 9. A value below 10 yields -1, which clears the selection.
                    byte[] btemp = serialPort1.TransferComplete(170, 999);
                    if (btemp != null)
                    {
                        CB_Brightness.SelectedIndex = btemp[0]/10-1;
                    }

                    //取得媒體清單
                    if (serialPort1.IsOpen)                    
                        getMediaList(serialPort1);
                    
                }
                else if (Firmware_type == 9 || Firmware_type == 10 || Firmware_type == 11)
                {
                    //LD804 V2.XX , LM781 ,LM7300
                    iBaudRateList = null;
                    // The list fields are cleared before the refresh. This branch doesn't query
                    // the screen-mode list, so iScreenModeList stays null.
                    iScreenModeList = null;
                    iInterCharList = null;
                    iCodePageList = null;
                    iCommandModeList = null;

                    // For these firmware types the sixth combo becomes a two-way mount selector,
                    // set from reply byte 12 below.
                    Set_Lists[5].Items.Clear();
                    Set_Lists[5].Items.Add("Downward");
                    Set_Lists[5].Items.Add("Upward");
                    Set_LBs[5].Text = "Mount Surface";
                    Set_Lists[5].SelectedIndex = 0;
                    Set_Lists[5].Visible = true;
                    Set_LBs[5].Visible = true;
                    iBaudRateList = CBsetting(serialPort1, CMD.GetBaudRatelist, Set_Lists[0], 11, "No Support,6400,9600,19200,38400");
                    iInterCharList = CBsetting(serialPort1, CMD.GetInterCharlist, Set_Lists[2], 11, "No Support,Ver.1,Ver.2,Ver.3");
                    iCodePageList = CBsetting(serialPort1, CMD.GetCodePagelist, Set_Lists[3], 11, "No Support,United States,France,Germany,United_Kingdom,Denmark_I,Sweden,Italy,Spain_I,Japan,Norway,Denmark_II,Spain_Ii,Latin_American,Korea,Slovenia_Croatia");
                    // The code page index in effect right after the list fetch is kept in
                    // Current_CodePage_Set.
                    Current_CodePage_Set = Set_Lists[3].SelectedIndex;
                    // For type 10 each code page entry is mirrored into its own combo inside
                    // GB_LM730. FindString matches by prefix, and -1 clears that combo's
                    // selection.
                    if (Firmware_type == 10) {
                        for (int i = 0; i < Set_Lists[3].Items.Count; i++)
                        {
                            // Each code-page entry i needs a matching control named
                            // list i of create_LM730CP_CB inside GB_LM730. Find returns an array, and a
                            // missing control makes [0] throw.
                            ComboBox list = GB_LM730.Controls.Find(StringTable.StringLookup.GetString(1328) + i.ToString(), true)[0] as ComboBox;
                            list.SelectedIndex = list.FindString(Set_Lists[3].Items[i] as string);
                        }
                    }
                    iCommandModeList = CBsetting(serialPort1, CMD.GetCommandModelist, Set_Lists[4], 11, "No Support,Automatic,ESC/POS,Recserial,pos1,gd21");

                    // A port entry whose text contains "USB" locks the baud list, since the baud
                    // setting has no use over that link.
                    if (COMselect_CB.SelectedItem.ToString().Contains("USB")) Set_Lists[0].Enabled = false;
                    // CB_Basic06 stays disabled unless the settings header checked below turns it
                    // back on.
                    CB_Basic06.Enabled = false;

                    // The settings block must arrive in full, 257 bytes within 8000 ms. A shorter
                    // read throws, and the catch block shows its own fixed text, so this
                    // exception's message is never displayed.
                    serialPort1.SendData(CMD.GetSetting_LM930, false); //72 00 00 -- 258+16
                    byte[] msg = new byte[257];
                    if (serialPort1.ReadData(ref msg, msg.Length,8000) < msg.Length) throw new Exception("Model Not Support This Function!");
                    
                    // Only this header pair in bytes 1 and 2 enables the standby combo and reads
                    // the delay. Any other header switches the form's model with ChangeModel.
                    if (msg[1] == 0x16 && msg[2] == 130)
                    {
                        CB_Basic06.Enabled = true;
                        serialPort1.SendData(CMD.GetStandbyMode, false);//18
                        byte[] RVal = serialPort1.TransferComplete(170, 999);
                        int iTemp = RVal[2] * 256 + RVal[1];
                        if (iTemp == 0 || RVal[0] == 0) CB_Basic06.SelectedIndex = 0;
                        else if (iTemp == 60) CB_Basic06.SelectedIndex = 1;
                        else if (iTemp <= 2700)
                        {
                            // The same mapping as the other branches: 60 gives index 1, and values
                            // from 300 to 2700 give value / 300 + 1.
                            iTemp = (iTemp / 300) + 1;
                            CB_Basic06.SelectedIndex = iTemp;
                        }
                    }
                    else
                    {//固件低版本 顯示速度無效
                        ChangeModel("LM930");
                    }
                    //Mount Surface  0:Downward, 1:Upward
                    if (msg[12] == 1)
                    {
                        Set_Lists[5].SelectedIndex = 1;
                        iUpsideDown[0] = 1;
                    }
                    else
                    {
                        Set_Lists[5].SelectedIndex = 0;
                        iUpsideDown[0] = 0;
                    }

                    //Message
                    //0000ffff000005410000000000280000410000000101410220000201080401802e000300110401803100 040004 0003000500060007000b000170bbff 0000ffff0000054b000000000028000000310000400002 00021401080401808700 04010105010801140955018718b3fffe0100 321d 
                    string msgre = BitConverter.ToString(msg).Replace("-", "").Substring(34, 318);// 158x2
                    string msg1 = msgre.Substring(0, 158);
                    string msg2 = msgre.Substring(160, 158);

                    // Type 11 takes the scroll flags from bytes 9 and 10 and forces brev off, so
                    // the hex is shown padded but not converted.
                    if (Firmware_type == 11) {
                        Scroll_CK1.Checked= (msg[9] == 1);
                        Scroll_CK2.Checked= (msg[10] == 1);
                        brev = false;
                        // Padding the 158-character line to 160 appends "00" so the box matches
                        // the fixed message width.
                        String s1 = msg1.Substring(0, msg1.Length).PadRight(160, '0');
                        s1 = (brev) ? SetupHelpers.Text2Unicode(s1) : s1;
                        Set_Boxs[10].Text = s1;

                        s1 = msg2.Substring(0, msg2.Length).PadRight(160, '0');
                        s1 = (brev) ? SetupHelpers.Text2Unicode(s1) : s1;
                        Set_Boxs[11].Text = s1;
                    }
                    else if (Firmware_type == 9)
                    {
                        // Type 9 shows both lines as raw hex, without padding or conversion.
                        MsgL1_01.Text = msg1;
                        MsgL2_01.Text = msg2;
                    }
                    else
                    {
                        string ss1 = "";
                        string ss2 = "";
                        // Type 10 keeps the second byte of each two-byte unit. Example: "00410042"
                        // becomes "4142". Because 158 / 4 = 39 units, the last two hex characters
                        // of each line are dropped.
                        for (int i = 0; i < (msg1.Length / 4); i++)
                        {
                            ss1 += msg1.Substring((4 * i) + 2, 2);
                        }
                        for (int i = 0; i < (msg2.Length / 4); i++)
                        {
                            ss2 += msg2.Substring((4 * i) + 2, 2);
                        }
                        MsgL1_01.Text = ss1;
                        MsgL2_01.Text = ss2;
                    }
                }
                else if (Firmware_type == 12 || Firmware_type == 14) //LD250S v2.8.1.6,LD250v2.8.2.5
                {
                    // Type 12 and type 14 select different model names, then share the same read
                    // sequence.
                    if (Firmware_type == 12)
                    {
                        ChangeModel("LD-250S");
                    }
                    else
                    {
                        ChangeModel("LD-250");
                    }
                    // After SetDef(0), indexes 3 to 7 are read, filling matrix size, name,
                    // firmware, manufacturer and serial.
                    SetDef(0);
                    //Firmware[Serial]
                    for (int i = 3; i < 8; i++)
                    {
                        serialPort1.SendData(Command[i], false); //Firmware,Serial
                        serialPort1.CheckComPortBuffSize(1, 1500);
                        Set_Boxs[i].Text = SetupHelpers.ReadByte2Str(serialPort1.TransferComplete(0, 999), false, 0);
                    }
                    iBaudRateList = null;
                    iScreenModeList = null;
                    iInterCharList = null;
                    iCodePageList = null;
                    iCommandModeList = null;
                    iBaudRateList = CBsetting(serialPort1, CMD.GetBaudRatelist, Set_Lists[0], 11, "No Support,6400,9600,19200,38400");
                    iScreenModeList = CBsetting(serialPort1, CMD.GetScreenModelist, Set_Lists[1], 0, "2x20,2x40,4x20(8W x 12H),4x20");
                    iInterCharList = CBsetting(serialPort1, CMD.GetInterCharlist, Set_Lists[2], 11, "No Support,Ver.1,Ver.2,Ver.3");
                    iCodePageList = CBsetting(serialPort1, CMD.GetCodePagelist, Set_Lists[3], 11, "No Support,United States,France,Germany,United_Kingdom,Denmark_I,Sweden,Italy,Spain_I,Japan,Norway,Denmark_II,Spain_Ii,Latin_American,Korea,Slovenia_Croatia");
                    iCommandModeList = CBsetting(serialPort1, CMD.GetCommandModelist, Set_Lists[4], 11, "No Support,Automatic,ESC/POS,Recserial,pos1,gd21");

                    //Get Standby Mode 
                    serialPort1.SendData(CMD.GetStandbyMode, false); //18
                    // The standby decode and index mapping match the other branches.
                    byte[] RVal = serialPort1.TransferComplete(170, 999);
                    int iTemp = RVal[2] * 256 + RVal[1];
                    if (iTemp == 0 || RVal[0] == 0) CB_Basic06.SelectedIndex = 0;
                    else if (iTemp == 60) CB_Basic06.SelectedIndex = 1;
                    else if (iTemp <= 2700)
                    {
                        iTemp = (iTemp / 300) + 1;
                        CB_Basic06.SelectedIndex = iTemp;
                    }
                    //Get VFD Setting Demo Mode & Show 4Lines Message
                    byte[] CMD_Read = CMD.GetWelcomemessage1;
                    // Screen mode index 0 reads three message lines and any other mode reads four.
                    int iCMD_Len = (Set_Lists[1].SelectedIndex == 0) ? 3 : 4;
                    CheckBox[] checkboxy = { Scroll4_CK1, Scroll4_CK2, Scroll4_CK3, Scroll4_CK4 };
                    TextBox[]  textboxy  = { TX_Msg4_01, TX_Msg4_02, TX_Msg4_03, TX_Msg4_04 };
                    for (int i = 0; i < iCMD_Len; i++)
                    {
                        CMD_Read[4] = (byte)(i + 1);
                        serialPort1.SendData(CMD_Read, false);
                        byte[] msgRaw = serialPort1.TransferComplete(170, 999);
                        if (msgRaw.Length < 1) break;
                        // Here the reply drops two leading bytes and only one trailing byte, then
                        // decodes the rest as UTF-16 little-endian.
                        byte[] msg = new byte[msgRaw.Length - 3];
                        checkboxy[i].Checked = (msgRaw[1] > 0) ? true : false;
                        Buffer.BlockCopy(msgRaw, 2, msg, 0, msgRaw.Length - 3);
                        textboxy[i].Text = Encoding.GetEncoding(1200).GetString(msg);

                    }
                }
                else if (Firmware_type == 8)
                {//LD380 H
                    // Type 8 gets its code page and screen mode names from the device, so both
                    // combos are refilled before the settings reply is applied.
                    ChangeModel("LD-380");
                    SetDef(0);
                    // GetCodepage_1D4970 returns the display names and fills iCodePageList through
                    // the ref argument.
                    sCodePageList = SetupHelpers.GetCodepage_1D4970(serialPort1, ref iCodePageList);
                    CB_Basic04.Items.Clear();
                    CB_Basic04.Items.AddRange(sCodePageList);
                    serialPort1.SendData(CMD.AskScreenModeList_LD380_LM300, false);
                    // The screen modes arrive as one comma-separated text reply. Each name's
                    // position becomes its code, so iScreenModeList is simply 0, 1, 2 and so on.
                    sScreenModeList = SetupHelpers.ReadByte2Str(serialPort1.TransferComplete(0, 999),false,0).Split(',');
                    iScreenModeList = new int[sScreenModeList.Length];
                    for (int i = 0; i < iScreenModeList.Length; i++) iScreenModeList[i] = i;
                    CB_Basic02.Items.Clear();
                    CB_Basic02.Items.AddRange(sScreenModeList);
                    serialPort1.SendData(CMD.GetSetting_LD380, false); //9B 10
                    // The settings reply holds ASCII digits at fixed offsets, and subtracting '0'
                    // turns each into a combo index. Example: '3' (0x33) becomes 3.
                    byte[] msg = serialPort1.TransferComplete(170, 999); //y 0 x y w z 0 0 0 CodePage x
                    Set_Lists[0].SelectedIndex = msg[11] - '0';
                    Set_Lists[1].SelectedIndex = msg[13] - '0';
                    Set_Lists[2].SelectedIndex = msg[14] - '0';

                    // The code page byte is a digit or a lowercase letter. '0' to '9' map to 0 to
                    // 9, and letters above '@' map from 'a' = 16 upward, so 'c' gives 18.
                    Set_Lists[3].SelectedIndex = (msg[15]>'@') ?msg[15] - 'a' + 16: msg[15] - '0';

                    Set_Lists[4].SelectedIndex = msg[16] - '0';
                    // The fixed read command has its address byte at index 5.
                    byte[] scmd = { 0x00, 0x00, 28, 221, 0x00, 176, 00 };//28, 221, 00, 176+16i, 00
                    int iMax = 4;
                    CheckBox[] checkboxy = { Scroll4_CK1, Scroll4_CK2, Scroll4_CK3, Scroll4_CK4 };
                    TextBox[] textboxy = { TX_Msg4_01, TX_Msg4_02, TX_Msg4_03, TX_Msg4_04 };
                    for (int i = 0; i < iMax; i++)
                    {
                        scmd[5] = (byte)(176 + 16 * i);
                        serialPort1.SendData(scmd, false);
                        // Each line is read as up to 256 bytes within 800 ms. An empty read stops
                        // the loop.
                        byte[] sget = serialPort1.ReadByte(256, 800, RT.NONE);
                        if (sget.Length < 1) break;
                        // The bytes are decoded as UTF-16 big-endian and the NUL padding is
                        // removed.
                        textboxy[i].Text = Encoding.BigEndianUnicode.GetString(sget).Replace("\0", "");
                    }
                }
                else if (Firmware_type == 7)
                {
                    ChangeModel("LM761");
                    // For type 7, the first tab is forced into view.
                    if (tabControl1.SelectedIndex > 0) tabControl1.SelectedIndex = 0;
                    if (Bt_aSet.Visible)
                    {
                        // This loop runs once, for index 6 only, so only the manufacturer field is
                        // refreshed.
                        for (int i = 6; i < 7; i++)
                        {
                            serialPort1.SendData(Command[i], false);
                            serialPort1.CheckComPortBuffSize(1, 500);
                            Set_Boxs[i].Text = SetupHelpers.ReadByte2Str(serialPort1.TransferComplete(0, 999), false, 0);
                        }
                    }
                    iBaudRateList   = CBsetting(serialPort1, CMD.GetBaudRatelist, Set_Lists[0], 11, "No Support,6400,9600,19200,38400");
                    iScreenModeList = CBsetting(serialPort1, CMD.GetScreenModelist, Set_Lists[1], 0, "2x20,2x40,4x20(8W x 12H),4x20");
                    iInterCharList  = CBsetting(serialPort1, CMD.GetInterCharlist, Set_Lists[2], 11, "No Support,Ver.1,Ver.2,Ver.3");
                    iCodePageList   = CBsetting(serialPort1, CMD.GetCodePagelist, Set_Lists[3], 11, "No Support,United States,France,Germany,United_Kingdom,Denmark_I,Sweden,Italy,Spain_I,Japan,Norway,Denmark_II,Spain_Ii,Latin_American,Korea,Slovenia_Croatia");
                    iCommandModeList= CBsetting(serialPort1, CMD.GetCommandModelist, Set_Lists[4], 11, "No Support,Automatic,ESC/POS,Recserial,pos1,gd21");

                    int    iMax = 4;
                    CheckBox[] checkboxy = { Scroll4_CK1, Scroll4_CK2, Scroll4_CK3, Scroll4_CK4 };
                    TextBox[]  textboxy  = { TX_Msg4_01, TX_Msg4_02, TX_Msg4_03, TX_Msg4_04 };
                    for (int i = 0; i < iMax; i++)
                    {
                        Command[13][4] = (byte)(i + 1);
                        serialPort1.SendData(Command[13], false);
                        byte[] msg = serialPort1.TransferComplete(170, 999);//640
                        if (msg.Length < 1) break;
                        checkboxy[i].Checked = (msg[1] > 0) ? true : false;
                        // The status and scroll bytes are zeroed before decoding so they become
                        // NULs and are stripped with the padding. The text is decoded with the
                        // form's CodePage.
                        msg[1] = msg[0] = 0;
                        textboxy[i].Text = Encoding.GetEncoding(CodePage).GetString(msg).Replace("\0", "");
                    }
                }
                else
                { //HP220,HP300,LD,LCM
                    // Types 2, 4 and 5 load the code page list from the device before their
                    // settings are applied. Other types in this branch keep the existing
                    // CB_Basic04 items.
                    if (Firmware_type == 2 || Firmware_type == 4 || Firmware_type == 5)
                    {//CodePage
                        SetDef(0);
                        CB_Basic03.Items.Clear();
                        sCodePageList = SetupHelpers.GetCodepage_1D4970(serialPort1, ref iCodePageList);
                        CB_Basic04.Items.Clear();
                        CB_Basic04.Items.AddRange(sCodePageList);
                    }
                    byte[] msg = null;
                    if (Firmware_type == 4)
                    {//LCM
                        ChangeModel("LCM-D761");
                        SetDef(0);
                        serialPort1.SendData(SetupHelpers.ToByteArray("5f"), false);
                        serialPort1.SendData(CMD.GetSetting_LCM, false);
                        byte[] Model = new byte[116];
                        // The settings block must arrive in full, more than 115 of 116 bytes
                        // within 5000 ms. Otherwise the branch throws.
                        if (serialPort1.ReadData(ref Model, Model.Length, 5000) > 115)
                        {
                            //LCM model: 14C X 11R, 18C X 8R         
                            serialPort1.SendData(SetupHelpers.ToByteArray("43"), false);
                            // Byte 11 selects the first layout when it is 0x33 and the second for
                            // any other value.
                            CB_Basic01.SelectedIndex = Model[11] == 0x33 ? 0 : 1;
                        }
                        else throw new Exception("Model Not Support This Function!");
                        // This finds the combo index whose code page value equals byte 15.
                        // iCodePageList needs at least 256 entries unless a match comes first.
                        // With no match, the selection is left unchanged.
                        for (int i = 0; i < 256; i++)
                        {
                            if (iCodePageList[i] == Model[15])
                            {
                                CB_Basic04.SelectedIndex = i;
                                break;
                            }
                        }
                        // Bytes 16 and 17 are ASCII digits converted to indexes by subtracting
                        // '0'.
                        CB_Basic05.SelectedIndex = Model[16] - '0';
                        CB_Basic06.SelectedIndex = Model[17] - '0';
                        string sMsg = BitConverter.ToString(Model).Replace("-", "").Substring(68);
                        int iModel = SetupHelpers.ToInt(textBox06.Text);
                        MsgL1_01.Text = sMsg.Substring(0, 80);
                        if (iModel == 657300) MsgL2_01.Text = sMsg.Substring(84, 80);
                        else MsgL2_01.Text = sMsg.Substring(80, 80);
                    }
                    else if (Firmware_type == 5)
                    {//LD
                        ChangeModel("LD-300");
                        SetDef(0);
                        // A single-byte command is sent first and its reply is read and discarded,
                        // so that reply is not mixed into the settings read that follows.
                        serialPort1.SendData(SetupHelpers.ToByteArray("43"), false);
                        serialPort1.TransferComplete(0, 999);
                        serialPort1.SendData(CMD.GetSetting_LD, false);
                        // No byte within 500 ms means the model lacks this query. Otherwise the
                        // code waits up to 2000 ms more for the full reply.
                        if (serialPort1.CheckComPortBuffSize(1, 500) == false) throw new Exception("Model Not Support This Function!");
                        serialPort1.CheckComPortBuffSize(157, 2000);
                        msg = serialPort1.TransferComplete(0, 999);
                        //y 0 x y x x w z x x w z x x w z? 
                        CB_Basic02.SelectedIndex = msg[2];
                        CB_Basic04.SelectedIndex = msg[4];
                        CB_Basic05.SelectedIndex = msg[6];
                        CB_Basic06.SelectedIndex = msg[7];
                        string msgre = BitConverter.ToString(msg).Replace("-", "");
                        string BL1 = msgre.Substring(30, 80);
                        string BL2 = msgre.Substring(110, 160);
                        MsgL1_01.Text = msgre.Substring(74, 80);
                        MsgL2_01.Text = msgre.Substring(154, 160);
                        Scroll_CK1.Checked = (msg[3] == 1 || msg[3] == 3);
                        Scroll_CK2.Checked = (msg[3] == 2 || msg[3] == 3);
                        serialPort1.SendData(SetupHelpers.ToByteArray("43"), false);

                    }
                    else
                    {
                        ChangeModel("HP220");
                        SetDef(0);
                        // Type 6 waits an extra second before its settings query is sent.
                        if (Firmware_type == 6) Thread.Sleep(1000);
                        serialPort1.SendData(CMD.GetSetting_HP220, false);
                        if (serialPort1.CheckComPortBuffSize(1, 500) == false) throw new Exception("Model Not Support This Function!");
                        // After the first byte arrives, the code waits up to 2000 ms for the full
                        // settings reply.
                        serialPort1.CheckComPortBuffSize(127, 2000);
                        msg = serialPort1.TransferComplete(0, 999);    
                        // The string passed to ToByteArray is forty repetitions of "30".
                        serialPort1.SendData(SetupHelpers.ToByteArray("".PadRight(40).Replace(" ", "30")), false);//test LD-801 Mode 2017.01.25 (dont care Model)
                        // Bytes 1, 2, 4 and 6 are combo indexes. Byte 4 goes to the code page
                        // combo for type 2 and to the third combo for the other types.
                        CB_Basic06.SelectedIndex = msg[1];
                        CB_Basic01.SelectedIndex = msg[2];
                        if (Firmware_type == 2) CB_Basic04.SelectedIndex = msg[4]; else CB_Basic03.SelectedIndex = msg[4];
                        CB_Basic05.SelectedIndex = msg[6];
                        Scroll_CK2.Checked = Scroll_CK1.Checked = true;
                        string msgre = BitConverter.ToString(msg).Replace("-", "");
                        MsgL1_01.Text = msgre.Substring(14, 40);
                        MsgL2_01.Text = msgre.Substring(54, 80);
                        Application.DoEvents();
                        switch (msg[3])
                        {
                            case 0:
                                Scroll_CK2.Checked = Scroll_CK1.Checked = true;
                                break;
                            case 1:
                                Scroll_CK1.Checked = false;
                                Scroll_CK2.Checked = true;
                                break;
                            case 2:
                                Scroll_CK1.Checked = true;
                                Scroll_CK2.Checked = false;
                                break;
                            case 3:
                                Scroll_CK2.Checked = Scroll_CK1.Checked = false;
                                break;
                            default:
                                break;
                        }
                        // Everything from byte 67 onward is kept as hex in otherSet.
                        otherSet = msgre.Substring(134);
                    }
                }
                //load BMP <File List>
                if ((Directory.Exists(Application.StartupPath + "\\Graphic folder")) && (Model_CB.SelectedItem.ToString() != "LD-591" && Model_CB.SelectedItem.ToString() != "LD-591T"))
                {
                    string Scan_Path = Application.StartupPath + "\\Graphic folder";
                    string[] fileList = Directory.GetFiles(Scan_Path, @"*.bmp");
                    Scan_Path += "\\";
                    // Each full path loses ".bmp" and the folder prefix. Example: "...\Graphic
                    // folder\logo.bmp" becomes "logo".
                    for (int i = 0; i < fileList.Length; i++) fileList[i] = fileList[i].Replace(".bmp", "").Substring(Scan_Path.Length);
                    LxB_G.Items.Clear();
                    LxB_G.Items.AddRange(fileList);
                }
                int iModelID = SetupHelpers.ToInt(textBox06.Text);
                // The label shows textBox06 with every "000" removed. Example: "2000100" becomes
                // "2100". A value that doesn't parse to a positive number shows the unsupported
                // text.
                if (iModelID > 0) LB_FW.Text = "Firmware:" + textBox06.Text.Replace("000", "");
                else LB_FW.Text = "Not Support Function";

                //** Graphic Paramerts Setting
                bool graphicWasShown = Bt_Graphic.Visible;
                // Graphics are supported for the first model name only from firmware 16270 up and
                // not for 657300. The other two model names qualify regardless of firmware.
                bool graphicSupported = (Model_CB.SelectedItem.ToString() == "LD-300" && iModelID >= 16270 && iModelID != 657300) || Model_CB.SelectedItem.ToString() == "LM-761" || Model_CB.SelectedItem.ToString() == "LD-591";


                Bt_Graphic.Visible = graphicSupported;
                bool mediaSupported = (Model_CB.SelectedItem.ToString() == "LD-591" || Model_CB.SelectedItem.ToString() == "LD-591T");
                BT_avd.Visible = (Model_CB.SelectedItem.ToString() == "LD-591" || Model_CB.SelectedItem.ToString() == "LD-591T" || Firmware_type == 13);
                // The media panel is initialised and its file status checked only for the two
                // models that support it.
                if (mediaSupported) { TP_TDGraphic_Init(); checkFileStatus(); }


                // If the graphic page was open and the new device doesn't support it, the basic
                // page is shown again.
                if (graphicWasShown && !graphicSupported) Bt_Basic_Click(Bt_Basic, null);
                else if (graphicSupported)
                {
                    serialPort1.SendData(CMD.GetMsgType, false);//1A 55
                    byte[] RVal = serialPort1.TransferComplete(170, 999);
                    // Reply byte 0 equal to 1 checks the logo box. A reply shorter than four bytes
                    // hides the graphic button and skips the logo queries.
                    CK_MsgLogo.Checked = (RVal.Length > 0 && RVal[0] == 1); //0 auto 1 logo 2 msg
                    if (RVal.Length < 4) Bt_Graphic.Visible = false; //no logo
                    else
                    {
                        serialPort1.SendData(CMD.GetMsgLogoSec, false);
                        byte[] Glist = serialPort1.TransferComplete(170,999);
                        if(Glist.Length !=0)
                        {
                            // Byte 0 of the logo reply is the display time in seconds and byte 2
                            // is the bitmap count.
                            TX_Gsec.Text = Glist[0].ToString();//Second
                            label8.Text = "Done:" + Glist[2].ToString() + " bmp files";
                            //Get List of 0c-09
                            serialPort1.SendData(CMD.GetMsgLogoNo, false);
                            byte[] msg = serialPort1.TransferComplete(170, 999);//0c-09 Task number (bit0=0 disable,1=enable) Display Time seconds (n), List number
                            comboBox8.Items.Clear();
                            if (msg.Length > 2)
                                for (int i = 0; i < msg[2]; i++) comboBox8.Items.Add((i + 1).ToString());
                        }
                    }

                    // From firmware number 30560 the first model name also reports a flag and a
                    // start and end address, shown one higher than the stored values.
                    if (Model_CB.SelectedItem.ToString() == "LD-300" && Firmware_type_Number >= 30560)
                    {
                        serialPort1.SendData(CMD.GetMsgLogoNo, false);
                        byte[] msg = serialPort1.TransferComplete(170, 999);//0c-09 IScroll03
                        // Byte 0 sets the flag, and bytes 1 and 2 are stored 0-based. Example: 0
                        // and 9 display as 1 and 10.
                        CK_IScroll03.Checked = (msg[0] == 1);
                        Graphic_Start_addr.Text = (msg[1] + 1).ToString();
                        Graphic_end_addr.Text = (msg[2] + 1).ToString();
                    }
                }
                // The address boxes and their label are shown only for this model name, which also
                // hides the other scroll group.
                if(Model_CB.SelectedItem.ToString() =="LD-300")
                {
                    groupBox7.Visible = CB_IScroll01.Visible = CK_IScroll01.Visible = false;
                    label9.Visible = Graphic_Start_addr.Visible =Graphic_end_addr.Visible= CK_IScroll02.Visible = true;
                }
                else 
                {
                    label9.Visible = Graphic_Start_addr.Visible = Graphic_end_addr.Visible = CK_IScroll02.Visible = false;
                }
            }
            catch
            {
                // Any exception in the steps above, including the explicit ones, sets bError and
                // shows this single fixed message.
                bError = true;
                MessageBox.Show("Oops!1 Maybe the port is in use or the device is gone...");
            }

            finally
            {
                if (Bt_Msg01.Visible)
                {
                    for (int i = 0; i < MsgL1.Length; i++) if (MsgL1[i].Text.Length != iMsgL || MsgL1[i].Text == "")  MsgL1[i].Text = iMsgL==2?"00": "0000";
                    for (int i = 0; i < MsgL2.Length; i++) if (MsgL2[i].Text.Length != iMsgL) MsgL2[i].Text = iMsgL == 2 ? "00" : "0000";
                }
                // Closing the port and re-enabling controls happen on every path: success, the
                // early return and an exception.
                serialPort1.Close();
                GC.Collect();
                AllEnabled(true);
            }
        }
    }
}
