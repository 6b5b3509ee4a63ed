/*
 * Runs the form's device-writing tasks over a serial port: logo download, USB identity strings, a
 * raw command console and bitmap font download. LogoDown uses a port the caller opened. It loads
 * each listed tmp bitmap into oBitmap, previews it, calls GetBW2 and sends BWcode in 256-byte
 * chunks. Down_advSet and button8_Click open and close their own CSerial. In those two, each step
 * waits for a one-byte 0xAA reply before the next is sent. The console handlers share TX_CMD and
 * CK_TEXTmode: button5/button7 swap them, call SendCmd_Bt_Click, then restore them.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace VFD_Setup
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// <br /> Logo downloading operation
        /// </summary>
        /// <param name="serial">Opened serial port</param>
        /// <param name="bRestart">Active to restart display</param>
        /// <returns>True = OK</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool LogoDown(CSerial serial, bool bRestart = false)
        {
            // Any exception, whether from a null selection, a bad file or a refused command, makes
            // the method return false. The finally block hides the progress bar on both paths.
            try
            {
                // VFD4pD5 uses its own sequence: an opening command, a page number before each
                // image and a flash command after the last one. Every other model sends the
                // SetLogo leader per image.
                if (Model_CB.SelectedItem.ToString() == Digitools.VFD4pD5())
                {
                    logo_progressBar.Visible = true;
                    // Stale input is cleared before the opening command. After the six-second
                    // wait, one byte is read and its value is not checked before the first page
                    // goes out.
                    serial.ClearComPortBuff();
                    serial.Check_return("AA 10 AA".ToByteArray(), 170, 1);
                    SetupHelpers.Sleep_ms(6000);
                    serial.ReadByte(1, 800);//for data refreash
                    // Value runs 0..Count-1 in the loop, so the bar stops one step short of full
                    // before the finally hides it.
                    logo_progressBar.Maximum = LxB_G.Items.Count;
                    // r walks every list item, but sn counts only images actually sent. If item
                    // 2's file is missing, item 3 becomes page 2 and the numbers leave no gap.
                    for (int r = 0, sn = 0; r < LxB_G.Items.Count; r++)//r->All pictures
                    {//Download to LED display
                        logo_progressBar.Value = r;
                        LxB_G.SelectedIndex = r;
                        // Pumps the message loop so the progress bar and list selection repaint
                        // during this blocking loop.
                        Application.DoEvents();
                        // The list's logos are the pictures Bt_Gadd_Click saved in the program's tmp
                        // folder.
                        string filename = Path.Combine(Application.StartupPath, "tmp", LxB_G.SelectedItem.ToString() + ".bmp");
                        if (!File.Exists(filename)) continue;
                        Bitmap fileBitmap = new Bitmap(filename);
                        // Copying into a new Bitmap and disposing the file-backed one releases the
                        // lock GDI+ keeps on a bitmap's source file.
                        oBitmap = new Bitmap(fileBitmap);//set image
                        fileBitmap.Dispose();
                        Bt_LoadImage_Click(null, null);//preview image
                        // BWcode must hold at least 1280 bytes, because the chunk loop below reads
                        // exactly that much from it.
                        GetBW2();//get BWcode
                        // The page byte is sn + 1, so the first image sent goes to page 1.
                        serial.SendData(new byte[] { (byte)(sn + 1) }, false);//page 1-4
                        // Sends 1280 bytes as five 256-byte writes at offsets 0, 256, 512, 768 and
                        // 1024. Each write is followed by a 10 ms pause and a one-byte read whose
                        // value is ignored.
                        for (int aj = 0; aj < 1280; aj += 256)
                        {
                            serial.ComPortWrite(BWcode, aj, 256);
                            Thread.Sleep(10);
                            serial.ReadByte(1, 800);
                        }
                        sn++;
                    }
                    // The result of this flash command is not tested, unlike the settings commands
                    // that follow it.
                    serial.Check_return("AA 10 00 2C 0F AA 10 AA 10 01 00 0F AA".ToByteArray(), 170, 1);//flash
                    byte[] tmp = CMD.SetMsgLogo;
                    tmp[4] = (byte)(CK_IScroll03.Checked ? 1 : 0);
                    // The text boxes are 1-based and the command is 0-based, so a start of "3" is
                    // sent as 2. A "0" would wrap to 255 in the byte cast.
                    tmp[5] = (byte)(SetupHelpers.ToInt(Graphic_Start_addr.Text) - 1);//start
                    tmp[6] = (byte)(SetupHelpers.ToInt(Graphic_end_addr.Text) - 1);//end
                    if (!serial.Check_return(tmp)) throw new Exception("Setting message fail");
                    tmp = CMD.SetMsgLogoSec;
                    // The unit is 0.1 s, so "15" means 1.5 s. Values above 255 wrap in the byte
                    // cast.
                    tmp[4] = (byte)SetupHelpers.ToInt(TX_Gsec.Text);//time to turn picture (0.1 sec)
                    if (!serial.Check_return(tmp)) throw new Exception("Setting message fail");
                    // The restart is sent without waiting for a reply, and only when the caller
                    // asks for it.
                    if (bRestart) serial.SendData(CMD.ReStart, false);//restart
                }
                else
                {
                    byte[] setLogo = CMD.SetLogo;
                    byte[] setMsgLogo = CMD.SetMsgLogo;
                    byte[] setMsgLogoSec = CMD.SetMsgLogoSec;
                    // The interval and message/logo type are filled in before the loop. They are
                    // sent only after every image has gone out.
                    setMsgLogoSec[4] = (byte)SetupHelpers.ToInt(TX_Gsec.Text);//time to turn picture (0.1 sec)
                    byte[] setMsgType = CMD.SetMsgType;
                    setMsgType[4] = (byte)(CK_MsgLogo.Checked ? 1 : 0);//message or logo display
                    for (int r = 0, sn = 0; r < LxB_G.Items.Count; r++)
                    {//Download to LED display
                        LxB_G.SelectedIndex = r;
                        Application.DoEvents();
                        string filename = Path.Combine(Application.StartupPath, "tmp", LxB_G.SelectedItem.ToString() + ".bmp");
                        if (!File.Exists(filename)) continue;
                        Bitmap fileBitmap = new Bitmap(filename);
                        oBitmap = new Bitmap(fileBitmap);//set image
                        fileBitmap.Dispose();
                        Bt_LoadImage_Click(null, null);//preview image
                        GetBW2();//get BWcode
                        // Both commands carry the same number. After the loop, setMsgLogo keeps the
                        // number of the last image sent, and that is what gets written at the end.
                        setMsgLogo[6] = setLogo[4] = (byte)(sn + 1);//logo 1-4
                        // The leader carries the logo number set just above. The read that follows
                        // waits for the display before the image data goes out.
                        serial.SendData(setLogo, false);//stand by to get logo
                        serial.ReadByte(1, 800);
                        for (int aj = 0; aj < 1280; aj += 256)
                        {
                            serial.ComPortWrite(BWcode, aj, 256);
                            Thread.Sleep(10);
                            serial.ReadByte(1, 800);
                        }
                        sn++;
                    }
                    // The settings go out in the order logo number, interval, type. The first one
                    // refused throws, and the rest are not sent.
                    if (!serial.Check_return(setMsgLogo)) throw new Exception("Setting message fail");
                    if (!serial.Check_return(setMsgLogoSec)) throw new Exception("Setting message fail");
                    if (!serial.Check_return(setMsgType)) throw new Exception("Setting message fail");
                    if (bRestart) serial.SendData(CMD.ReStart, false);//restart
                }
                return true;
            }
            catch
            {
                // A false result tells the caller the download did not complete. Some images may
                // already be stored on the device.
                return false;
            }
            finally
            {
                logo_progressBar.Visible = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button2_Click(object sender, EventArgs e)//Set message
        {
            // The two arrays are parallel: index i in txtb is the text for checkbox i in ckb.
            // Indexes 0 and 1 (VID and PID) are handled separately above the loop.
            TextBox[] txtb = new TextBox[] { textBox01, textBox02, textBox03, textBox05, textBox08 };
            CheckBox[] ckb = new CheckBox[] { checkBox01, checkBox02, checkBox03, checkBox05, checkBox08 };
            // Controls stay disabled until the finally block re-enables them, including when an
            // exception occurs.
            AllEnabled(false);
            // Builds "VID\tPID\tdescription\tname\tserial\t". An unchecked field leaves an empty
            // slot, which Down_advSet skips. VID and PID keep only their last four characters, so
            // "0x0B4D" becomes "0B4D", and shorter text fails the write as a refused one does.
            string identity = string.Empty;
            try
            {
                //vender ID
                identity += (checkBox01.Checked ? textBox01.Text.Substring(textBox01.Text.Length - 4) : "") + "\t";
                //PID
                identity += (checkBox02.Checked ? textBox02.Text.Substring(textBox02.Text.Length - 4) : "") + "\t";
                // Fields 2 to 4 are taken whole. An unchecked box still adds its tab, so later
                // fields keep their positions.
                for (int i = 2; i < ckb.Length; i++)
                {//vender driver-version-description-DeviceName-SerialNumber
                    if (ckb[i].Checked) identity += txtb[i].Text;
                    identity += "\t";
                }
                // A failure is reported by message box only in RDmode; otherwise it is silent.
                if (!Down_advSet(identity) && RDmode) MessageBox.Show("Fail");
            }
            catch { if (RDmode) MessageBox.Show("Fail"); }
            finally { AllEnabled(true); }
        }//Set message

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button6_Click(object sender, EventArgs e)//default ID
        {
            string mdID = Model_CB.SelectedItem.ToString();
            // Sets the default identity values. The description suffix depends on whether the
            // selected model name contains "CVC", and the device name is the model name itself.
            textBox01.Text = "0B4D";
            textBox02.Text = "112D";
            textBox03.Text = "USB Serial Converter" + (mdID.Contains("CVC") ? "-CR" : "-F");
            textBox05.Text = mdID;
            textBox08.Text = "00000000";
        }//default ID

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool Down_advSet(string identity)
        {//To write Vender ID&Product ID
            // The command order matches the field indexes 0 to 3 of the identity string. Field 4,
            // the serial number, has its own command chosen by model.
            byte[][] cmdList = { CMD.SetVID, CMD.SetPID, CMD.Setdescription, CMD.SetDeviceName };
            // A separate port object is used here, and the finally block closes it on every exit
            // path.
            CSerial serial = new CSerial();
            string tmpModel = Model_CB.SelectedItem.ToString();
            try
            {
                // StringSplitOptions.None keeps empty slots, so "0B4D\t\tX\t\t\t" still gives
                // fields[1] = "" and field indexes stay aligned.
                string[] fields = identity.Split(new[] { "\t" }, StringSplitOptions.None);
                //open
                string sCOM = COMselect_CB.Text.Substring(0, COMselect_CB.Text.IndexOf(' '));
                // An open failure returns false. The finally still calls Close on the unopened
                // port.
                if (!serial.Open(sCOM, SetupHelpers.ToInt(Baudselect_CB.Text))) return false;
                serial.ClearComPortBuff();
                // Each field follows the same protocol: leader command, ASCII text, a NUL
                // terminator, then a wait for one byte that must be 0xAA.
                if (fields[0].Length > 0)
                {
                    serial.SendData(cmdList[0], false);//set leader
                    serial.SendData(Encoding.ASCII.GetBytes(fields[0]), false);
                    serial.SendData("\0".ToByteArray(), false);//end
                    serial.CheckComPortBuffSize(1, 1000);
                    if (serial.ReadByte(1, 800)[0] != 0xAA) throw new Exception("Setting message fail");
                }
                if (fields[1].Length > 0)
                {
                    serial.SendData(cmdList[1], false);//set leader
                    serial.SendData(Encoding.ASCII.GetBytes(fields[1]), false);
                    serial.SendData("\0".ToByteArray(), false);//end
                    serial.CheckComPortBuffSize(1, 1000);
                    if (serial.ReadByte(1, 800)[0] != 0xAA) throw new Exception("Setting message fail");
                }
                // Description and device name are written only when non-empty. A skipped field
                // leaves the device's existing value as it is.
                for (int i = 2; i < cmdList.Length; i++)
                {//Driver,Ver and other
                    if (fields[i].Length > 0)
                    {
                        serial.SendData(cmdList[i], false);
                        serial.SendData(Encoding.ASCII.GetBytes(fields[i]), false);
                        serial.SendData("\0".ToByteArray(), false);//end
                        serial.CheckComPortBuffSize(1, 1000);
                        if (serial.ReadByte(1, 800)[0] != 0xAA) throw new Exception("Setting message fail");
                    }
                }
                // The serial number depends on checkBox08 rather than on field 4's length. An
                // empty serial number is therefore still sent, as a bare terminator.
                if (checkBox08.Checked)
                {//S/N
                    if (tmpModel == "VFD41R" || tmpModel == "VFD41RD") serial.SendData(CMD.SetSerial_R, false);//set leader
                    else serial.SendData(CMD.SetSerial, false);//set
                    serial.SendData(Encoding.ASCII.GetBytes(fields[4]), false);
                    serial.SendData("\0".ToByteArray(), false);//end
                    serial.CheckComPortBuffSize(1, 1000);
                    if (serial.ReadByte(1, 800)[0] != 0xAA) throw new Exception("Setting message fail");
                }
                // Two NULs follow the last field, after all acknowledgements have been received.
                serial.SendData("\0\0".ToByteArray(), false);//commit
                // The R and B model families get ReStart_R; all other models get ReStart.
                if (tmpModel == "VFD41R" || tmpModel == "VFD41RD" || tmpModel == "VFD40B" || tmpModel == "VFD40BD") serial.SendData(CMD.ReStart_R, false);//restart
                else serial.SendData(CMD.ReStart, false);//restart
            }
            catch
            {
                return false;
            }
            finally
            {
                serial.Close();
            }
            // True means every field that was sent got 0xAA back. The final NULs and the restart
            // are not acknowledged.
            return true;
        }//To write Vender ID&Product ID

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChangeModel(string name)//Check and to change Model combobox
        {
            string now = Model_CB.SelectedItem.ToString();
            // An empty name, or one equal to the current selection, leaves the combobox untouched.
            if (name == "" || name == now) return;
            string detected = SetupHelpers.CheckDeviceModel(name);
            // Detection falls back in order: CheckDeviceModel(name), then
            // ReCheckDeviceModel(name), then ReCheckDeviceModel on the selected COM port's text.
            // The first non-empty result is used.
            detected = detected == "" ? SetupHelpers.ReCheckDeviceModel(name) : detected;
            detected = detected == "" ? SetupHelpers.ReCheckDeviceModel(COMselect_CB.SelectedItem.ToString()) : detected;
            if (detected == now) return;
            if (detected.Length > 0) name = detected;
            else return;
            // Picks the first DevicesModel entry the detected name contains, assuming the combobox
            // items line up with DevicesModel. A shorter entry at a lower index wins: if "VFD41R"
            // came before "VFD41RD", a name of "VFD41RD" would select "VFD41R".
            for (int i = 0; i < DevicesModel.Length; i++) if (name.Contains(DevicesModel[i])) { Model_CB.SelectedIndex = i; return; }
        }//Check and to change Model combobox

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void pauseRepeatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // SendCmd_Bt_Click re-reads this checkbox after each pass, so unchecking it ends the
            // repeat loop after the current send.
            CK_Repeatmode.Checked = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CK_TEXTmode_CheckedChanged(object sender, EventArgs e)
        {
            Codepage_num.Visible = CK_TEXTmode.Checked;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CK_Repeatmode_CheckedChanged(object sender, EventArgs e)
        {
            RepeatSpeed_num.Visible = CK_Repeatmode.Checked;
            TSMI_Pause.Visible = CK_Repeatmode.Checked;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendCmd_Bt_Click(object sender, EventArgs e)
        {
            // Without repeat mode the body runs once. With it, the same command is sent again
            // after each delay.
            do
            {
                try
                {
                    if (!CK_TEXTmode.Checked)
                    {//Byte String
                        // Removes fullwidth plus signs, commas and spaces before the digit filter.
                        string hex = TX_CMD.Text.ToUpper().Replace("＋", "").Replace(",", "").Replace(" ", "");
                        // Deletes any remaining non-hex character. The i-- rechecks the character
                        // that shifted into its place, so "1B,40zz" becomes "1B40".
                        for (int i = 0; i < hex.Length; i++)
                            if (!(Uri.IsHexDigit(hex[i]) | hex[i] == ' '))
                            {
                                hex = hex.Substring(0, i) + hex.Substring(i + 1);
                                i--;
                            }
                        // Fewer than two hex digits leaves nothing to send. The cleaned text is
                        // written back and the loop ends, even in repeat mode.
                        if (hex.Length < 2) { TX_CMD.Text = hex; break; }
                        byte[] bdata = hex.ToByteArray();
                        // Rewrites the box in aligned form, so "1b40" shows as "1B 40", and this
                        // text is what Send receives.
                        TX_CMD.Text = BitConverter.ToString(bdata).Replace("-", " ");//Align Byte String
                        //record
                        Record_TX.AppendText("CMD:" + TX_CMD.Text + "\r\n");
                        if (CK_AddString.Checked)
                        {
                            // With CK_AddString set, the log decodes the command bytes with the
                            // chosen code page instead of ASCII.
                            Encoding tenc = Encoding.GetEncoding(SetupHelpers.ToInt(Codepage_String.Text));
                            Record_TX.AppendText("Codepage:" + SetupHelpers.ToInt(Codepage_String.Text).ToString() + " ,String:" + tenc.GetString(bdata) + "\r\n");
                        }
                        else Record_TX.AppendText("String:" + Encoding.ASCII.GetString(bdata) + "\r\n");
                        //send
                        byte[] bResponse = Send(TX_CMD.Text, 1);
                        if (bResponse.Length != 0)
                        {
                            Record_TX.AppendText(">");
                            string xhex = BitConverter.ToString(bResponse).Replace("-", " ");//Align Byte String
                            Record_TX.AppendText("Response-Hex:" + xhex + "\r\n");
                            string stmp = string.Empty;
                            // Bytes above 32 show as ASCII. Control bytes and the space (32) show
                            // as a dot.
                            for (int i = 0; i < bResponse.Length; i++) stmp += (bResponse[i] > 32) ? Encoding.ASCII.GetString(bResponse, i, 1) : "･";
                            Record_TX.AppendText("String:" + stmp + "\r\n");
                        }
                        Record_TX.AppendText("-\r\n");
                    }
                    else
                    {//code page_Hex
                        int ncodePage = SetupHelpers.ToInt(Codepage_num.Text);
                        try
                        {
                            // A code page of 0, or one Encoding.GetEncoding rejects, falls back to
                            // 437.
                            if (ncodePage == 0) ncodePage = 437;
                            Encoding t = Encoding.GetEncoding(ncodePage);
                        }
                        catch
                        {
                            ncodePage = 437;
                        }
                        Encoding enc = Encoding.GetEncoding(ncodePage);
                        // The text is encoded in the chosen code page and sent as a hex string:
                        // "AB" in 437 gives "41 42".
                        string sHex = BitConverter.ToString(enc.GetBytes(TX_CMD.Text)).Replace("-", " ");
                        Record_TX.AppendText("CMD:" + sHex + "\r\n");
                        Record_TX.AppendText("String:" + TX_CMD.Text + "\r\n");
                        Send(sHex, 0);//Text-Hex code page only
                        Record_TX.AppendText("-\r\n");
                    }
                    // The delay between repeats is in milliseconds. Any exception in a pass is
                    // swallowed, and repeat mode keeps going.
                    if (CK_Repeatmode.Checked) Thread.Sleep(SetupHelpers.ToInt(RepeatSpeed_num.Text));
                }
                catch { }
            } while (CK_Repeatmode.Checked);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button3_Click(object sender, EventArgs e)//clear
        {
            Record_TX.Text = string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void textBox10_KeyDown(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter. The send happens only while the button is enabled, so Enter
            // cannot start a send while controls are disabled.
            if (e.KeyValue == 13)
            {
                if (SendCmd_Bt.Enabled)
                {
                    SendCmd_Bt_Click(null, null);
                    e.Handled = true;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void textBox10_DoubleClick(object sender, EventArgs e)
        {
            TX_CMD.SelectAll();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button5_Click(object sender, EventArgs e)//set character interval
        {
            // Saves the mode and text, sends the single hex byte 1F in hex mode, then restores
            // both. The restore happens only after the send loop returns, including a repeat loop.
            bool bStatus = CK_TEXTmode.Checked;
            string tmps = TX_CMD.Text;
            TX_CMD.Text = "1F";
            CK_TEXTmode.Checked = false;
            SendCmd_Bt_Click(null, null);
            CK_TEXTmode.Checked = bStatus;
            TX_CMD.Text = tmps;
        }//set character interval

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button7_Click(object sender, EventArgs e)//clear screen
        {
            // Same swap-and-restore as button5_Click, with the hex byte 0C.
            bool bStatus = CK_TEXTmode.Checked;
            string tmps = TX_CMD.Text;
            TX_CMD.Text = "0C";
            CK_TEXTmode.Checked = false;
            SendCmd_Bt_Click(null, null);
            CK_TEXTmode.Checked = bStatus;
            TX_CMD.Text = tmps;
        }//clear screen

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button8_Click(object sender, EventArgs e)//Font
        {
            bool bBad = false;
            byte[] bFont = null;
            CSerial serial = new CSerial();
            try
            {
                AllEnabled(false);
                // Only fontFiles[0] is used. Empty means the built-in Codepage_107 resource is
                // sent.
                string[] fontFiles = { "", "", "", "", "" };
                bool bFolderExists = Directory.Exists(Application.StartupPath + "\\ASC");
                // By operator precedence this reads (auto off AND an ASC folder exists) OR any
                // .asc file exists in the startup folder. Either case opens the picker.
                if (!CK_Auto_C_F.Checked & bFolderExists || Directory.GetFiles(Application.StartupPath, "*.asc").Length != 0)
                {
                    OpenFileDialog of = new OpenFileDialog();
                    of.InitialDirectory = Application.StartupPath + (bFolderExists ? "\\ASC" : "");
                    of.Filter = " ASC bitmap font (*.asc)|*.asc";
                    of.Title = "Please select a bitmap font:";
                    of.ShowDialog();
                    // Cancelling leaves FileName empty and returns; the finally block still
                    // restores the UI.
                    if (of.FileName.Length > 0)
                    {
                        fontFiles[0] = of.FileName;
                        string sFolder = of.FileName.Substring(0, of.FileName.LastIndexOf(of.SafeFileName));
                        string[] files = Directory.GetFiles(sFolder, "*.asc");//All files 
                    }
                    else return;
                }
                int sendnum = 192;
                double sbar = 0;
                // 108 blocks are expected from a file and 62 from the resource. For a file, the
                // count is recomputed below from the data.
                int Num_object = fontFiles[0].Length > 0 ? 108 : 62;
                FUprogressBar.Maximum = DownCW_CK.Checked ? Num_object : 768 + Num_object;
                FUprogressBar.Minimum = FUprogressBar.Value = 0;
                byte[] cmd = { 0x1C, 0xBD, 0xF1 }, aCK = { 0xAA };
                label10.Text = "waiting -";
                string sCOM = COMselect_CB.Text.Substring(0, COMselect_CB.Text.IndexOf(' '));
                string sModel = Model_CB.SelectedItem.ToString();
                Application.DoEvents();
                sendnum = Num_object;
                // Byte 3 of this header is the block-pair index, incremented before every second
                // block.
                cmd = new byte[] { 0x1D, 0x49, 0xE0, 0x00 };
                sStatus = "Initial";
                bFont = fontFiles[0].Length > 0 ? File.ReadAllBytes(fontFiles[0]) : Properties.Resources.Codepage_107;
                serial.Open(sCOM, SetupHelpers.ToInt(Baudselect_CB.Text));
                serial.Close();
                // The port is opened once at the selected baud, closed, then reopened at 115200
                // for the transfer.
                serial.Open(sCOM, 115200);
                serial.SendData(cmd, false);
                if (fontFiles[0].Length > 0)
                {
                    sendnum = 0;
                    // Counts data in pairs of 256-byte blocks. Only the first block of each pair
                    // is checked, and counting stops at the first all-zero one. With nonzero
                    // blocks 0 and 2 and an all-zero block 4, sendnum is 4.
                    for (int k = bFont.Length / 256, o = 0, p = 0; p < k; p += 2)
                    {
                        o = 0;
                        for (int i = 0; i < 256; i++) if (bFont[(p) * 256 + i] != 0) { o = 1; break; }
                        if (o != 0) sendnum += 2;
                        else break;
                    }
                }
                // The device has five seconds to answer the header with 0xAA; any other reply
                // marks failure.
                if (serial.ReadByte(1, 5000)[0] != 0xAA) { bBad = true; return; }
                byte bAK = 0;
                for (int i = 0; i < sendnum; i++)
                {
                    // Before blocks 2, 4, 6 and so on, the header is resent with the next index.
                    // Blocks 0–1 therefore go under index 00 and blocks 2–3 under 01.
                    if (i != 0 && i % 2 == 0)
                    {
                        cmd[3]++;
                        serial.SendData(cmd, false);
                        bAK = serial.ReadByte(1, 1000)[0];
                        // 0xBB ends the transfer early without failure. Any other non-0xAA reply
                        // marks failure.
                        if (bAK == 0xBB) { break; }
                        if (bAK != 0xAA) { bBad = true; break; }
                    }
                    serial.ComPortWrite(bFont, (256 * i), 256);
                    bAK = serial.ReadByte(1, 1000)[0];
                    if (bAK == 0xBB) { break; }
                    if (bAK != 0xAA) { bBad = true; break; }
                    FUprogressBar.Value++;
                    // The percentage uses integer division before conversion: 31 of 62 gives 50.
                    sbar = FUprogressBar.Value * 100 / FUprogressBar.Maximum;//set number
                    label10.Text = (sbar).ToString() + "% " + sStatus;
                    Application.DoEvents();
                }
                serial.Close();
                Thread.Sleep(200);
                bFont = null;
                GC.Collect();
                Application.DoEvents();
            }
            finally
            {
                // There is no catch, so an exception still leaves the handler after this cleanup.
                // "Fail!" is shown only for refused or missing acknowledgements.
                bFont = null;
                GC.Collect();
                serial.Close();
                FUprogressBar.Value = 0;
                label10.Text = "Idle";
                sStatus = string.Empty;
                AllEnabled(true);
                Application.DoEvents();
                if (bBad) MessageBox.Show("Fail!");
            }
        }//Font
    }
}
