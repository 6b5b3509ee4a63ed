/*
 * Fills the device-option comboboxes from serial replies, switches the form's controls to each
 * display model's defaults, and applies a default configuration. CBsetting sends one firmware
 * command and splits the text reply into items. It filters them by Firmware_type and command,
 * stores the shown items in a help list chosen by the command's fourth byte, and returns one value
 * byte per item while selecting the item that matches the device's current value.
 * Model_CB_SelectedIndexChanged maps the chosen model name to Model_Def arguments, and rebuilds
 * both messages when the message count iMsgL changes. SetDef_Bt_Click calls Get_Bt_Click, then
 * picks each basic combobox's default by searching those help lists for target text and applies
 * per-model messages, with the form disabled meanwhile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using FFmpeg.NET;
using System.Drawing.Imaging;

namespace VFD_Setup
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Get and Set selected items from combobox
        /// </summary>
        /// <param name="serial">COM port class.</param>
        /// <param name="CMD_S">FW command.</param>
        /// <param name="CB">Combobox.</param>
        /// <param name="stop">The stop appears in the reading of serial port.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int[] CBsetting(CSerial serial, byte[] CMD_S, ComboBox CB, byte stop = 0x00, string spr = "\r\n")
        {
            #region Int load ComboBox items and value
            // One value byte per combobox item, in item order. This is what the method returns; it
            // returns null instead when the port is closed, the reply is shorter than two bytes,
            // or filtering leaves no item.
            int[] iCBValue;
            byte[] RD;
            // Splitting on a bare line feed as well as on spr lets lines end either way; empty
            // pieces from doubled separators are dropped when splitting.
            string[] separator = new string[] { "\n", spr };
            string[] separatorVar;
            string readData;

            if (!serial.IsOpen) return null;    //check port ready.

            // Clearing first keeps bytes left over from an earlier exchange from being read as
            // part of this reply.
            serial.ClearComPortBuff();          //clear container.
            serial.SendData(CMD_S, false);      //send CMD.
            serial.CheckComPortBuffSize(3, 600);//wait response.

            // RD keeps the raw reply: RD[0] is treated as the current device value, RD[1] as the
            // first item's value, and each 0x0A as being followed by the next item's value byte.
            RD = serial.TransferComplete(stop, 999);
            if (RD.Length < 2) return null;

            // readData is used only for the item names; the value bytes are always read from RD
            // itself.
            readData = ByteConverter.ReadByte2Str(RD, false, 1);
            if (!RDmode)
            {
                // Outside RDmode the 0x02, 0x03 and NUL characters are removed so they do not end
                // up inside item names or as extra items.
                readData = readData.Replace("\x02", "").Replace("\x03", "");
                readData = readData.Replace("\u0000", "");
            }

            //------------------select item from combobox.
            separatorVar = readData.Split(separator, StringSplitOptions.RemoveEmptyEntries);

            // Clearing the items also resets SelectedIndex to -1, which the selection steps below
            // rely on to tell whether an item was already chosen.
            CB.Items.Clear();
            // Firmware types 9 and 10 drop items tagged [RC], [GRF4CP], [GRF85] or [GRF42], so
            // combobox positions can differ from reply positions; the baud-rate branch below
            // matches values back by text.
            if (Firmware_type == 9 || Firmware_type == 10)
            {
                foreach (string v in separatorVar)
                    if (!v.Contains("[RC]") && !v.Contains("[GRF4CP]") && !v.Contains("[GRF85]") && !v.Contains("[GRF42]"))
                        CB.Items.Add(v);
            }
            else if (Firmware_type == 12 || Firmware_type == 14)
            {
                // These compare array references, so a branch is taken only when the caller passes
                // that same CMD field instance, not an equal copy.
                if (CMD_S == CMD.GetCodePagelist)
                {
                    foreach (string v in separatorVar)
                        if ((v.Contains("ANSI") || v.Contains("ASCII")))
                            CB.Items.Add(v);

                    // With a first reply byte of 0xF4 and at least two code pages kept, the second
                    // is preselected; because SelectedIndex is then no longer -1, the later value
                    // search leaves it alone.
                    if (RD[0] == 0xF4 && CB.Items.Count > 1)
                        CB.SelectedIndex = 1;
                    else if (CB.Items.Count > 0)
                        CB.SelectedIndex = 0;
                }
                else if (CMD_S == CMD.GetInterCharlist)
                {
                    foreach (string v in separatorVar)
                        if ((v.Contains("GB2145-90 GB/T18030-2000") || v.Contains("GB2145-90(GB18030-2000)")))
                            CB.Items.Add(v);

                    // The same rule applies to the intercharacter list with 0x08 as the marker
                    // byte.
                    if (RD[0] == 0x08 && CB.Items.Count > 1)
                        CB.SelectedIndex = 1;
                    else if (CB.Items.Count > 0)
                        CB.SelectedIndex = 0;
                }
                else if (CMD_S == CMD.GetCommandModelist)
                {
                    // Only command modes containing P9990 are offered; their selection comes from
                    // the value search below.
                    foreach (string v in separatorVar)
                        if ((v.Contains("P9990")))
                            CB.Items.Add(v);
                }
                else
                    CB.Items.AddRange(separatorVar);
            }
            else
            {
                CB.Items.AddRange(separatorVar);
            }

            // Byte 3 of the command picks which help list to store. Any other command stores
            // nothing. The lists hold the items as the combobox shows them, filtered or not.
            string[] shownItems = CB.Items.Cast<string>().ToArray();
            // Cases 0x01 to 0x05 fill the baud-rate, screen-mode, intercharacter, code-page and
            // command-mode lists that SetDef_Bt_Click searches; the standby list is not filled
            // here. CMD_S must have at least four bytes.
            switch (CMD_S[3])// set the example data for online help.
            {
                case 0x01: sBaudRateList = null; sBaudRateList = shownItems; break;
                case 0x02: sScreenModeList = null; sScreenModeList = shownItems; break;
                case 0x03: sInterCharList = null; sInterCharList = shownItems; break;
                case 0x04: sCodePageList = null; sCodePageList = shownItems; break;
                case 0x05: sCommandModeList = null; sCommandModeList = shownItems; break;
            }
            // A filter that left no item gives no data, as a short reply does.
            if (CB.Items.Count == 0) return null;

            //add value of control for showing list item.
            iCBValue = new int[CB.Items.Count];
            // Slot 0 holds the current device value when the list has a single item and the second
            // reply byte otherwise; the loops below fill slots 1 onward.
            iCBValue[0] = (CB.Items.Count > 1 ? RD[1] : RD[0]);

            #region LCM-9899URL use new value pattern
            // For the baud-rate list on firmware 9 and 10, values are read for every unfiltered
            // item, so values[t] pairs with separatorVar[t], then copied to combobox positions by
            // matching text. Example: items A, [RC]B and C with values 5, 6 and 7 leave the
            // combobox with A and C, holding 5 and 7.
            if ((Firmware_type == 9 || Firmware_type == 10) && CMD_S[3] == 0x01)
            {
                var values = new int[separatorVar.Length];
                values[0] = (separatorVar.Length > 1 ? RD[1] : RD[0]);
                // RD[0] holds the current baud setting; the item whose value equals it becomes the
                // selection.
                var readCurrentBaudID = RD[0];
                //find value divide
                {
                    int i2, t;
                    // Each 0x0A in the reply is taken to be followed by that item's value byte, so
                    // values[t] is the byte after the t-th line feed. The pre-increment skips that
                    // byte so it is not itself tested as a separator, and t stops at the item
                    // count even if the reply holds more line feeds.
                    for (i2 = 0, t = 1; i2 < RD.Length && t < values.Length; i2++)
                        if (i2 != 0 && RD[i2] == 0x0a)
                            values[t++] = RD[++i2];
                }

                // Every combobox item came from separatorVar, so each finds a match; items with
                // the same text all take the value of the first matching reply line.
                for (int CB_Look = 0; CB_Look < CB.Items.Count; CB_Look++)
                {
                    for (int serial_Look = 0; serial_Look < values.Length; serial_Look++)
                    {
                        if (CB.Items[CB_Look].ToString() == separatorVar[serial_Look].ToString())
                        {
                            iCBValue[CB_Look] = values[serial_Look];
                            break;
                        }
                    }
                }
                //set current select item
                for (int curItem = 0; curItem < iCBValue.Length; curItem++)
                    if (iCBValue[curItem] == readCurrentBaudID)
                    {
                        // If no value equals RD[0], SelectedIndex stays -1 and the fallback after
                        // both branches selects item 0.
                        CB.SelectedIndex = curItem;
                        break;
                    }
            }
            else
            #endregion
            {
                // Here items and value slots share positions directly. Example: with two items,
                // RD[1] = 1 and the byte after the only line feed = 2, the slots hold 1 and 2, and
                // a current value RD[0] of 2 selects the second item.
                var currentValue = RD[0];
                //find value divide
                {
                    int i2, t;
                    // t stops at the item count, so extra line feeds in the reply are ignored,
                    // while a reply with fewer line feeds leaves the remaining slots at 0.
                    for (i2 = 0, t = 1; i2 < RD.Length && t < iCBValue.Length; i2++)
                        if (i2 != 0 && RD[i2] == 0x0a)
                            iCBValue[t++] = RD[++i2];
                }
                //set current select item, unless the first reply byte already chose it above
                for (int i2 = 0; i2 < iCBValue.Length && CB.SelectedIndex < 0; i2++)
                    if (iCBValue[i2] == currentValue)
                    {
                        CB.SelectedIndex = i2;
                        break;
                    }
            }

            // A list whose value search found no match falls back to its first item, so the
            // combobox always shows a selection once it has items.
            if (CB.SelectedIndex < 0)
                CB.SelectedIndex = 0;

            return iCBValue;
            #endregion
        }

        /// <summary>
        /// Initial model message setting.
        /// </summary>
        /// <param name="Msg_Len">Message count. '2','4'</param>
        /// <param name="breverse">Reverse the text.</param>
        /// <param name="BtText">Name of Selected of button.</param>
        /// <param name="bGraphic">Show Graphic setting.</param>
        /// <param name="bGraphicScroll">Enable Graphic setting.</param>
        /// <param name="bTextScroll">Show text Scroll setting.</param>
        /// <param name="bMsg2">Show text 2 setting.</param>
        /// <param name="bStandby">Show Standby setting.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Model_Def(int Msg_Len = 2, bool breverse = false, string BtText = "ISP",
            bool bGraphic = false, bool bGraphicScroll = false, bool bTextScroll = true, bool bMsg2 = true, bool bStandby = true)
        {
            //controls initial enabled and text.
            iMsgL = Msg_Len;
            // Model_CB_SelectedIndexChanged compares iMsgL before and after this call to decide
            // whether the stored messages must be rebuilt.
            ReverseDisplay = breverse;

            // tag
            Bt_ISP.Text = BtText;
            // Both option group boxes start hidden; the branch below shows at most one, and only
            // when the button text is not "ISP".
            groupBox2.Visible = false;
            GB_LM730.Visible = false;
            // Both handlers are detached before one is reattached, so repeated model changes do
            // not stack DownCW_Bt_Click on the button. Removing a handler that is not attached
            // does nothing.
            DownCW_Bt.Click -= new EventHandler(DownCW_Bt_Click);
            DownCW_Bt.Click -= new EventHandler(DownLM730CP_Bt_Click);
            if (Model_CB.SelectedItem.ToString() == "LM730CP")
            {
                // For LM730CP this method attaches no click handler to DownCW_Bt; GB_LM730 is
                // shown only for the "ISP D" button text.
                DownCW_Bt.Location = new Point(360, 80);
                DownCW_Bt.Visible = true;
                // DownCW_Bt is moved between the two group boxes, with the five code page lists.
                // Adding it to a new Controls collection takes it out of the old one.
                create_LM730CP_CB(GB_LM730);
                GB_LM730.Visible = BtText != "ISP";
            }
            else
            {
                // LM740CP and LM740CPN hide the code-write button and move DownFont_Bt into its
                // place at (73, 20); other models show both, with DownFont_Bt at (276, 20).
                if (Model_CB.SelectedItem.ToString() == "LM740CP" || Model_CB.SelectedItem.ToString() == "LM740CPN")
                {
                    DownCW_Bt.Visible = false;
                    DownFont_Bt.Location = new Point(73, 20);
                    groupBox2.Text = "DownFont";
                }
                else
                {
                    DownCW_Bt.Visible = true;
                    DownFont_Bt.Location = new Point(276, 20);
                    // The doubled ampersand shows a single & in the group box caption instead of
                    // marking a mnemonic key.
                    groupBox2.Text = "DownFont && CodeWrite";
                }
                DownCW_Bt.Location = new Point(73, 20);
                DownCW_Bt.Click += new EventHandler(DownCW_Bt_Click);
                // Adding DownCW_Bt to groupBox2 takes it back out of GB_LM730 after an earlier
                // LM730CP selection.
                groupBox2.Controls.Add(DownCW_Bt);
                groupBox2.Visible = BtText != "ISP";
            }

            // The two graphic scroll checkboxes and their comboboxes are shown only when
            // bGraphicScroll is set.
            CK_IScroll01.Visible = CB_IScroll01.Visible = CK_IScroll02.Visible = CB_IScroll02.Visible = bGraphicScroll;

            // The chained assignment sets Scroll_CK2.Checked first, so when text scrolling is
            // offered the second box also starts ticked; when it is not, both boxes are hidden and
            // the second is unticked.
            Scroll_CK1.Visible = Scroll_CK2.Visible = Scroll_CK2.Checked = bTextScroll;
            //setting message 2
            if (bMsg2)
            {
                // Exactly one of the two message buttons is visible: Bt_Msg01 when a second
                // message is offered, Bt_Msg02 otherwise.
                Bt_Msg01.Visible = true;
                Bt_Msg02.Visible = false;
            }
            else
            {
                Bt_Msg02.Visible = true;
                Bt_Msg01.Visible = false;
            }
            // The standby label and its combobox are shown or hidden together.
            LB_Basic06.Visible = CB_Basic06.Visible = bStandby;
        }

        /// <summary>
        /// Select Model trigger, the controls changed to default value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Model_CB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 while the list has no selection, and nothing is changed then.
            if (Model_CB.SelectedIndex > -1)
            {
                string itemRead;
                itemRead = Model_CB.SelectedItem.ToString();
                // DoEvents lets pending window messages run before the controls are rearranged.
                Application.DoEvents();
                // msgL keeps the message count in force before the new model's defaults are
                // applied, for the comparison after the switch.
                int msgL = iMsgL;
                // Each case passes message count, reverse flag, button text, then the graphic,
                // graphic-scroll, text-scroll, message-2 and standby flags. LM720CP turns reverse
                // off only for Firmware_type 5, LM710CP only for Firmware_type 4.
                switch (itemRead)//各系列產品爲相異的Config，須將各系列預設的Config塞至接口介面。
                {
                    case "LM780CP":
                        {
                            Model_Def(2, false, "ISP", false, false, false, false, false);
                            break;
                        }
                    case "LM760CP":
                        {
                            Model_Def(4, false, "ISP", false, false, false, false, false);
                            break;
                        }
                    case "LM750CP":
                        {
                            Model_Def(4, false, "ISP", false, false, false, false, false);
                            break;
                        }
                    case "LM741CP":
                        {
                            Model_Def(2, false, "ISP", false, false, false, true, true);
                            break;
                        }
                    case "LM740CPN":
                        {
                            Model_Def(4, false, "ISP D", true, true, true, false, true);
                            break;
                        }
                    case "LM740CP":
                        {
                            Model_Def(4, false, "ISP D", true, true, true, false, true);
                            break;
                        }
                    case "LM736":
                        {
                            Model_Def(4, true, "ISP D", false, false, false, true, true);
                            break;
                        }
                    case "LM730CP":
                        {
                            Model_Def(2, true, "ISP D", false, false, false, true, false);
                            break;
                        }
                    case "LM720CP":
                        {
                            Model_Def(4, Firmware_type != 5, "ISP D", true, true, true, true, true);
                            break;
                        }
                    case "LM710CP":
                        {
                            Model_Def(4, Firmware_type != 4, "ISP D", true, false, false, true, true);
                            break;
                        }
                    case "LM7101CP":
                        {
                            Model_Def(2, false, "ISP", false, false, false, false, false);
                            break;
                        }
                    case "LG7101CP":
                        {
                            Model_Def(4, false, "ISP", true, true, true, true, true);
                            break;
                        }
                    case "LCM700":
                        {
                            Model_Def(4, false, "ISP", false, false, true, false, false);
                            break;
                        }
                    case "LMxx700":
                        {
                            Model_Def(2, true, "ISP", false, false, true, true, false);
                            break;
                        }
                    default:
                        {
                            // Unlisted models get two messages, no reverse, "ISP", text scroll, a
                            // second message and standby, from Model_Def's defaults.
                            Model_Def();
                            break;
                        }
                }

                // When the count changed, each Leave handler first sees an empty box, the stored
                // first rows are reset, then the saved text is put back and each Leave handler
                // runs again.
                if (iMsgL != msgL)
                {
                    // clean textbox01, 02
                    var text1Backup = TX_Msg01.Text;
                    var text2Backup = TX_Msg02.Text;
                    TX_Msg01.Text = TX_Msg02.Text = string.Empty;
                    Msg01_Leave(null, null);
                    Msg02_Leave(null, null);

                    // clean data
                    MsgL1[0].Text = "P0000".PadRight(160, '0');
                    // Each first row becomes "P0000" followed by 155 zeros, 160 characters in all.
                    MsgL2[0].Text = "P0000".PadRight(160, '0');

                    // restore textbox01, 02
                    TX_Msg01.Text = text1Backup;
                    TX_Msg02.Text = text2Backup;
                    Msg01_Leave(null, null);
                    Msg02_Leave(null, null);
                }
            }
        }

        /// <summary>
        /// Get initial setting data and memory setting which from output of reading the serial port. Use commands: VFD_ENQ, VFD_BaudRate, VFD_Grid, VFD_LID, Format
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetDef_Bt_Click(object sender, EventArgs e)
        {
            // All controls stay disabled while the defaults are read and applied.
            AllEnabled(false);

            try
            {
                // Get_Bt_Click runs before the help lists below are read.
                Get_Bt_Click(null, null);

                // Index i pairs each help list with its combobox and with the i-th entry of every
                // target set; sStandbyMode, the sixth list, is not filled by CBsetting's switch.
                string[][] sCBItems = new string[][]{sBaudRateList, sScreenModeList, sInterCharList, sCodePageList, sCommandModeList, sStandbyMode };
                ComboBox[] cbList = new ComboBox[] { CB_Basic01, CB_Basic02, CB_Basic03, CB_Basic04, CB_Basic05, CB_Basic06 };
                // Targets are compared with upper-cased item text, so they are written in upper
                // case. Example: for index 2 set 1 looks for the GB name, set 2 for ANSI, sets 3
                // and 4 for INTERCHARACTER SET.
                string[] sTarget1 = new string[] { "BAUD RATE", "CLEAR MODE", "GB2145-90 GB/T18030-2000", "ANSI", "P9990", "STANDBY MODE" };
                string[] sTarget2 = new string[] { "BAUD RATE", "CLEAR MODE", "ANSI", "GB2145-90 GB/T18030-2000", "STAND BY MODE", "STANDBY MODE" };
                string[] sTarget3 = new string[] { "BAUD RATE", "CLEAR MODE", "INTERCHARACTER SET", "ANSI", "STAND BY MODE", "STANDBY MODE" };
                string[] sTarget4 = new string[] { "BAUD RATE", "CLEAR MODE", "INTERCHARACTER SET", "ANSI", "P9990", "STANDBY MODE" };
                CK_MsgLogo.Checked = false;
                // string data setting source.
                bool[] bFind = new bool[cbList.Length];
                // Each combobox takes the first item that contains the target text from set 1, and
                // sets 2, 3 and 4 are tried in turn only when no match is found. A help list holds
                // the combobox's items, so its positions line up with the combobox's.
                for (int i = 0; i < cbList.Length; i++)
                {
                    // A list that is still null leaves its combobox's current selection unchanged.
                    if (sCBItems[i] != null)
                    {
                        int length = sCBItems[i].Length;
                        bFind[i] = false;
                        for (int k = 0; k < length; k++) // search all combobox items.
                        {
                            // Contains matches substrings, so the first item whose upper-cased
                            // text holds the target anywhere is chosen.
                            if (sCBItems[i][k].ToUpper().Contains(sTarget1[i]))
                            {
                                cbList[i].SelectedIndex = k;
                                bFind[i] = true;
                                break;
                            }
                        }

                        // A later set is tried only when no earlier set matched, so set 1 wins
                        // even when a later set would match an earlier item.
                        if (!bFind[i])
                        {
                            for (int k = 0; k < length; k++)
                            {
                                if (sCBItems[i][k].ToUpper().Contains(sTarget2[i]))
                                {
                                    cbList[i].SelectedIndex = k;
                                    bFind[i] = true;
                                    break;
                                }
                            }
                        }
                        if (!bFind[i])
                        {
                            for (int k = 0; k < length; k++)
                            {
                                if (sCBItems[i][k].ToUpper().Contains(sTarget3[i]))
                                {
                                    cbList[i].SelectedIndex = k;
                                    bFind[i] = true;
                                    break;
                                }
                            }
                        }
                        if (!bFind[i])
                        {
                            for (int k = 0; k < length; k++)
                            {
                                if (sCBItems[i][k].ToUpper().Contains(sTarget4[i]))
                                {
                                    cbList[i].SelectedIndex = k;
                                    bFind[i] = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                // Per-model messages follow, and some models then override the code-page choice
                // made above.
                if (Model_CB.SelectedItem.ToString() == "LM780CP")
                {
                    SetMessage(false, false, false, false, "FULU", "START NOW !", "For explanation", "PLEASE WAIT");
                }
                else if (Model_CB.SelectedItem.ToString() == "LM760CP")
                {
                    // LM760CP and LM750CP set CB_Basic04 to a fixed position, index 2 or 1, in
                    // place of the searched result.
                    CB_Basic04.SelectedIndex = 2;
                    SetMessage(false, false, false, false, "START", "PLEASE WAIT", "NOW", "");
                }
                else if (Model_CB.SelectedItem.ToString() == "LM750CP")
                {
                    CB_Basic04.SelectedIndex = 1;
                    SetMessage(false, false, false, false, "START", "PLEASE WAIT", "NOW", "");
                }
                else if (Model_CB.SelectedItem.ToString() == "LM741CP")
                    SetMessage(false, false, "START", "PLEASE WAIT");
                else if (Model_CB.SelectedItem.ToString() == "LM710CP")
                    SetMessage(false, false, "Please enter wait", "Now STARTING !");
                else if (Model_CB.SelectedItem.ToString() == "LM736" || Model_CB.SelectedItem.ToString() == "LM730CP")
                {
                    SetMessage(false, false, "Please enter wait", "Now STARTING !");

                    // for LM730
                    if (CB_Basic06.Items.Count > 0) CB_Basic06.SelectedIndex = 0;
                    // The Items.Count checks keep an empty list from being given index 0.
                    if (CB_Basic07.Items.Count > 0) CB_Basic07.SelectedIndex = 0;
                }
                else if (Model_CB.SelectedItem.ToString() == "LM740CP" || Model_CB.SelectedItem.ToString() == "LM740CPN")
                {
                    SetMessage(false, true, true, true, "Please enter wait", "Now Starting ! ", "P1000 00 01 45", "Now Starting ! ");

                    // for LM740CP
                    if (CB_Basic06.Items.Count > 0) CB_Basic06.SelectedIndex = 0;
                    if (CB_Basic07.Items.Count > 0) CB_Basic07.SelectedIndex = 0;

                    // The preview label copies both colours, so it shows white text on black.
                    PB_FontbgColor.BackColor = Color.Black;
                    PB_FontColor.BackColor = Color.White;
                    LB_fontColorDemo.ForeColor = PB_FontColor.BackColor;
                    LB_fontColorDemo.BackColor = PB_FontbgColor.BackColor;
                    // The last brightness item is selected.
                    if (CB_Brightness.Items.Count > 0) CB_Brightness.SelectedIndex = CB_Brightness.Items.Count - 1;
                }
                else
                    SetMessage(true, true, "This is a demo program", "PLEASE WAIT");
            }
            finally
            {
                // Runs whether or not a step threw, so a failing read does not leave the form
                // disabled.
                AllEnabled(true);
            }
        }
    }
}
