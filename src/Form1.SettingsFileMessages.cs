/*
 * Loads a saved settings text into the form and keeps the two message lines in step with their hex
 * views. test2set splits the text into a settings row, a row of combo lists and optional tagged
 * rows. It fills the form's lists, boxes and checks from them, sets the combo indexes and, for
 * most firmware types, passes the two messages to SetMessage. The leave handlers encode typed text
 * as hex into MsgL1[0] and MsgL2[0], and the MsgL text handlers decode it back through Hex2String,
 * sharing the paste and move counters. CKBuad_Firmware queries the selected port and settles
 * Firmware_type, while the two combo handlers keep CodePage and Acp_TB matched to the encoding
 * choices.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
#pragma warning disable CS0162
#pragma warning disable CS0414
#pragma warning disable CS0162
#pragma warning disable CS0219

namespace VFD_Setup
{
    public partial class Form1 : global::System.Windows.Forms.Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool test2set(string oSet, string CBtext = "")
        {
            try
            {
                checked
                {
                    string[] tab = new string[1] { "\t" };
                    string[] comma = new string[1] { "," };
                    if (CBtext == "")
                    {
                        // RemoveEmptyEntries drops blank lines, so a blank line between rows does
                        // not shift which line counts as the settings row or the list row.
                        string[] lines = oSet.Split(new string[1] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                        // With a single line, oSet keeps the whole text and CBtext stays empty, so
                        // the combo lists below are not rebuilt.
                        if (lines.Length > 1)
                        {
                            oSet = lines[0];
                            CBtext = lines[1];
                        }

                        if (lines.Length > 2)
                        {
                            // bDownload is set when extended rows are present; this method never
                            // clears it.
                            bDownload = true;
                            int line = 2;
                            int lastLine = lines.Length - 1;
                            while (line <= lastLine)
                            {
                                // Removing "Row" turns a key such as "RowA" into "A", but it
                                // removes that text from every field on the line, not just the
                                // key.
                                string[] fields = lines[line].Replace("Row", "").Split(tab, StringSplitOptions.RemoveEmptyEntries);
                                // A row whose key matches no case is skipped without error.
                                switch (fields[0])
                                {
                                    // Row 0 carries five comma lists of integers, in the order
                                    // baud rate, screen mode, inter-char, code page and command
                                    // mode.
                                    case "0":
                                        iBaudRateList = null;
                                        iScreenModeList = null;
                                        iInterCharList = null;
                                        iCodePageList = null;
                                        iCommandModeList = null;
                                        iBaudRateList = SetupHelpers.SplitStringToInts(fields[1], comma);
                                        iScreenModeList = SetupHelpers.SplitStringToInts(fields[2], comma);
                                        iInterCharList = SetupHelpers.SplitStringToInts(fields[3], comma);
                                        iCodePageList = SetupHelpers.SplitStringToInts(fields[4], comma);
                                        iCommandModeList = SetupHelpers.SplitStringToInts(fields[5], comma);
                                        break;
                                    // Each of the five fields is a flag character, one more
                                    // character, then the value; for example "1:ABC" checks the
                                    // box and puts "ABC" in the text box. Boxes 04, 06 and 07 are
                                    // not touched by this row.
                                    case "A":
                                        textBox01.Text = fields[1].Substring(2);
                                        textBox02.Text = fields[2].Substring(2);
                                        textBox03.Text = fields[3].Substring(2);
                                        textBox05.Text = fields[4].Substring(2);
                                        textBox08.Text = fields[5].Substring(2);
                                        checkBox01.Checked = fields[1][0] == '1';
                                        checkBox02.Checked = fields[2][0] == '1';
                                        checkBox03.Checked = fields[3][0] == '1';
                                        checkBox05.Checked = fields[4][0] == '1';
                                        checkBox08.Checked = fields[5][0] == '1';
                                        break;
                                    // Row B gives the supported flags and the set flags for eight
                                    // advanced options, so both lists need at least eight entries.
                                    // A box is enabled only when its supported value is 1 and is
                                    // checked only when its set value is 1.
                                    case "B":
                                        {
                                            bAdvSup00 = null;
                                            bAdvSet00 = null;
                                            bAdvSup00 = SetupHelpers.SplitStringToInts(fields[1], comma);
                                            bAdvSet00 = SetupHelpers.SplitStringToInts(fields[2], comma);
                                            CheckBox[] advancedBoxes = new CheckBox[8] { CK_SP01, CK_SP02, CK_SP03, CK_SP04, CK_SP05, CK_SP06, CK_SP07, CK_SP08 };
                                            int supportedCount = 0;
                                            for (int i = 0; i < advancedBoxes.Length; i++)
                                            {
                                                // supportedCount adds the raw supported values; with
                                                // flags 1,0,1,0,0,0,0,0 it reaches 2, and the group
                                                // can then be shown.
                                                supportedCount += bAdvSup00[i];
                                                advancedBoxes[i].Enabled = bAdvSup00[i] == 1;
                                                advancedBoxes[i].Checked = bAdvSet00[i] == 1;
                                            }

                                            // groupBox4 is shown only in R&D mode and when the
                                            // supported values sum above zero. RDmode flips each
                                            // time MsgL1_TextChanged finds "R&D" in the first
                                            // line-one hex box.
                                            if (RDmode && supportedCount > 0)
                                                groupBox4.Visible = true;
                                            else
                                                groupBox4.Visible = false;
                                        }
                                        break;
                                    case "C":
                                        // Row C holds the logo flag, a value for TX_Gsec that is
                                        // normalised through ToInt, and an optional comma list of
                                        // names that replaces every item in LxB_G.
                                        CK_MsgLogo.Checked = fields[1][0] == '1';
                                        TX_Gsec.Text = SetupHelpers.ToInt(fields[2]).ToString();
                                        if (fields.Length > 3)
                                        {
                                            string[] logoNames = fields[3].Replace("Row", "").Split(comma, StringSplitOptions.RemoveEmptyEntries);
                                            LxB_G.Items.Clear();
                                            LxB_G.Items.AddRange(logoNames);
                                        }

                                        break;
                                    // Field 1 holds four comma-separated flags, and a box is
                                    // checked only for the exact text "True". Message fields 2 to
                                    // 5 are optional, and a box keeps its old text when its field
                                    // is absent.
                                    case "MSGQUEUE":
                                        {
                                            string[] scrollFlags = fields[1].Split(',');
                                            if (fields.Length > 2)
                                                TX_Msg4_01.Text = fields[2];
                                            if (fields.Length > 3)
                                                TX_Msg4_02.Text = fields[3];
                                            if (fields.Length > 4)
                                                TX_Msg4_03.Text = fields[4];
                                            if (fields.Length > 5)
                                                TX_Msg4_04.Text = fields[5];
                                            Scroll4_CK1.Checked = scrollFlags[0] == "True";
                                            Scroll4_CK2.Checked = scrollFlags[1] == "True";
                                            Scroll4_CK3.Checked = scrollFlags[2] == "True";
                                            Scroll4_CK4.Checked = scrollFlags[3] == "True";
                                        }
                                        break;
                                    // Every field after the key becomes one line of the stored
                                    // playlist. The setting is saved before TP_TDGraphic_Init and
                                    // checkFileStatus run, so they see the new list.
                                    case "PLAYLIST":
                                        {
                                            StringBuilder stringBuilder = new StringBuilder();
                                            for (int i = 1; i < fields.Length; i++)
                                            {
                                                stringBuilder.AppendLine(fields[i]);
                                            }

                                            Properties.Settings.Default.playList = stringBuilder.ToString();
                                            Properties.Settings.Default.Save();
                                            TP_TDGraphic_Init();
                                            checkFileStatus();
                                        }
                                        break;
                                    // Colours are stored as signed 32-bit ARGB integers; for
                                    // example, -16777216 is 0xFF000000, which is opaque black.
                                    // Field 3 is used directly as the brightness combo index.
                                    case "COLOR":
                                        PB_FontColor.BackColor = Color.FromArgb(Convert.ToInt32(fields[1]));
                                        PB_FontbgColor.BackColor = Color.FromArgb(Convert.ToInt32(fields[2]));
                                        LB_fontColorDemo.ForeColor = PB_FontColor.BackColor;
                                        LB_fontColorDemo.BackColor = PB_FontbgColor.BackColor;
                                        CB_Brightness.SelectedIndex = SetupHelpers.ToInt(fields[3]);
                                        break;
                                    // These rows carry four lists and no screen mode list, so
                                    // iScreenModeList is left null after such a row.
                                    case "LED-16D":
                                    case "LED-32D":
                                        iBaudRateList = null;
                                        iScreenModeList = null;
                                        iInterCharList = null;
                                        iCodePageList = null;
                                        iCommandModeList = null;
                                        iBaudRateList = SetupHelpers.SplitStringToInts(fields[1], comma);
                                        iInterCharList = SetupHelpers.SplitStringToInts(fields[2], comma);
                                        iCodePageList = SetupHelpers.SplitStringToInts(fields[3], comma);
                                        iCommandModeList = SetupHelpers.SplitStringToInts(fields[4], comma);
                                        break;
                                }

                                line++;
                            }
                        }
                        else
                            groupBox4.Visible = false;
                    }

                    // CBtext holds six tab-separated comma lists that become the items of
                    // CB_Basic01 to CB_Basic06. They are loaded before the SelectedIndex
                    // assignments below, which index into these items.
                    if (CBtext.Length > 0)
                    {
                        string[] lists = CBtext.Split(tab, StringSplitOptions.RemoveEmptyEntries);
                        sBaudRateList = null;
                        sBaudRateList = lists[0].Split(comma, StringSplitOptions.RemoveEmptyEntries);
                        sScreenModeList = null;
                        sScreenModeList = lists[1].Split(comma, StringSplitOptions.RemoveEmptyEntries);
                        sInterCharList = null;
                        sInterCharList = lists[2].Split(comma, StringSplitOptions.RemoveEmptyEntries);
                        sCodePageList = null;
                        sCodePageList = lists[3].Split(comma, StringSplitOptions.RemoveEmptyEntries);
                        sCommandModeList = null;
                        sCommandModeList = lists[4].Split(comma, StringSplitOptions.RemoveEmptyEntries);
                        sStandbyMode = null;
                        sStandbyMode = lists[5].Split(comma, StringSplitOptions.RemoveEmptyEntries);
                        CB_Basic01.Items.Clear();
                        CB_Basic02.Items.Clear();
                        CB_Basic03.Items.Clear();
                        CB_Basic04.Items.Clear();
                        CB_Basic05.Items.Clear();
                        CB_Basic06.Items.Clear();
                        CB_Basic01.Items.AddRange(sBaudRateList);
                        CB_Basic02.Items.AddRange(sScreenModeList);
                        CB_Basic03.Items.AddRange(sInterCharList);
                        CB_Basic04.Items.AddRange(sCodePageList);
                        CB_Basic05.Items.AddRange(sCommandModeList);
                        CB_Basic06.Items.AddRange(sStandbyMode);
                    }

                    // Splitting on "Row" gives the comma settings in part 0 and the two message
                    // texts in parts 1 and 2, which are passed to SetMessage.
                    string[] rowParts = oSet.Split(new string[1] { "Row" }, StringSplitOptions.None);
                    // Field order is: 0 firmware type, 1 model name, 2 to 7 indexes for CB_Basic01
                    // to 06, 8 and 9 the scroll flags, and 10 the CB_Basic07 index. For example,
                    // "5,M,0,1,2,0,0,1,True,False" sets type 5, model "M" and scroll flags on and
                    // off.
                    string[] settings = rowParts[0].Split(new char[1] { ',' });
                    Firmware_type = Convert.ToInt32(settings[0]);
                    // The model is changed before the indexes are applied and before CB_Basic07's
                    // visibility is read.
                    ChangeModel(settings[1]);
                    CB_Basic01.SelectedIndex = Convert.ToInt32(settings[2]);
                    CB_Basic02.SelectedIndex = Convert.ToInt32(settings[3]);
                    CB_Basic03.SelectedIndex = Convert.ToInt32(settings[4]);
                    CB_Basic04.SelectedIndex = Convert.ToInt32(settings[5]);
                    CB_Basic05.SelectedIndex = Convert.ToInt32(settings[6]);
                    CB_Basic06.SelectedIndex = Convert.ToInt32(settings[7]);
                    // settings[10] is read only while CB_Basic07 is visible, so a row with ten
                    // fields works when the box is hidden.
                    if (CB_Basic07.Visible)
                    {
                        CB_Basic07.SelectedIndex = Convert.ToInt32(settings[10]);
                    }

                    // Types 7, 8 and 12 skip the two-line message, and for every other type the
                    // settings row must contain at least two "Row" separators.
                    if (Firmware_type != 7 && Firmware_type != 8 && Firmware_type != 12)
                    {
                        SetMessage(settings[8] == "True", settings[9] == "True", rowParts[1], rowParts[2]);
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads both message lines. It first clears their texts and runs the leave handlers, then
        /// zeroes the hex boxes, then sets the new texts and runs the handlers again. Clearing
        /// first makes reMsg1 and reMsg2 differ from any non-empty new text, so that text is always
        /// re-encoded. An empty new text leaves the zeroed hex in place. Both scroll checks stay on
        /// while encoding, so line two is encoded at the 40-character length, and the saved flags
        /// are applied only at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetMessage(bool Scroll1, bool Scroll2, string M1, string M2)
        {
            Scroll_CK1.Checked = (Scroll_CK2.Checked = true);
            TX_Msg01.Text = (TX_Msg02.Text = string.Empty);
            Msg01_Leave(null, null);
            Msg02_Leave(null, null);
            // Padding the 40-character literal with '0' gives a string of 160 zeros.
            MsgL1[0].Text = "0000000000000000000000000000000000000000".PadRight(160, '0');
            MsgL2[0].Text = "0000000000000000000000000000000000000000".PadRight(160, '0');
            TX_Msg01.Text = M1;
            TX_Msg02.Text = M2;
            Msg01_Leave(null, null);
            Msg02_Leave(null, null);
            Scroll_CK1.Checked = Scroll1;
            Scroll_CK2.Checked = Scroll2;
        }

        /// <summary>
        /// Fills the four-line message boxes directly; unlike the two-line overload, it does not
        /// refresh any hex views.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetMessage(bool Scroll1, bool Scroll2, bool Scroll3, bool Scroll4, string M1, string M2, string M3, string M4)
        {
            Scroll4_CK1.Checked = Scroll1;
            Scroll4_CK2.Checked = Scroll2;
            Scroll4_CK3.Checked = Scroll3;
            Scroll4_CK4.Checked = Scroll4;
            TX_Msg4_01.Text = M1;
            TX_Msg4_02.Text = M2;
            TX_Msg4_03.Text = M3;
            TX_Msg4_04.Text = M4;
        }


        /// <summary>
        /// Queries the device on the port named by the text before the first space in COMselect_CB,
        /// so "COM3 (USB)" gives "COM3", and returns the firmware type it settles on. The helper
        /// fills six fields and may change the baud index, which is written back to Baudselect_CB.
        /// With bShow set, the fields go into the first six identity boxes. Otherwise badvError
        /// stays false only if field 0 reports bootloader or flash-update mode and at least one of
        /// the model checks recognises field 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int CKBuad_Firmware(bool bShow = true)
        {
            string portName;
            checked
            {
                portName = COMselect_CB.Text.Substring(0, COMselect_CB.Text.IndexOf(' '));
                string[] fields = new string[6]
                {
          "",
          "",
          "",
          "",
          "",
          ""
                };
                // There are eight boxes, but only the first six receive text, because the loop is
                // bounded by fields.Length.
                TextBox[] identityBoxes = new TextBox[8]
                {
          textBox01,
          textBox02,
          textBox03,
          textBox04,
          textBox05,
          textBox06,
          textBox07,
          textBox08
                };
                int selectedIndex = Baudselect_CB.SelectedIndex;
                Firmware_type = SetupHelpers.CKBuad_Firmware(portName, sADBaudList, ref selectedIndex, ref fields);
                Baudselect_CB.SelectedIndex = selectedIndex;
                // Field 5 holds the firmware type number.
                Firmware_type_Number = SetupHelpers.ToInt(fields[5]);
                if (bShow)
                {
                    int lastField = fields.Length - 1;
                    for (int i = 0; i <= lastField; i++)
                    {
                        identityBoxes[i].Text = string.Empty;
                        identityBoxes[i].Text = fields[i];
                    }
                }
                else
                {
                    badvError = false;
                    if ((fields[0] != "Device in Bootloader modified" && fields[0] != "Device in flash update mode") || (SetupHelpers.CheckDeviceModel(fields[4]) == "" && SetupHelpers.ReCheckDeviceModel(fields[4]) == ""))
                    {
                        badvError = true;
                    }
                }

                // If field 3 contains "Model", it selects the model directly. Otherwise the model
                // comes from field 4, and the type is derived from the model name, but only when
                // the query returned type 0.
                if (fields[3].Contains("Model"))
                {
                    ChangeModel(fields[3]);
                }
                else if (Firmware_type == 0)
                {
                    ChangeModel(fields[4]);
                    if (Model_CB.SelectedItem.ToString() == "LED-16D")
                    {
                        Firmware_type = 9;
                    }
                    else if (Model_CB.SelectedItem.ToString() == "LED-32D")
                    {
                        Firmware_type = 10;
                    }
                    else if (Model_CB.SelectedItem.ToString() == "LED-32DK")
                    {
                        Firmware_type = 11;
                    }
                    else if (Model_CB.SelectedItem.ToString() == "LED-32DM" || Model_CB.SelectedItem.ToString() == "LED-32DMK")
                    {
                        // These two models switch to sADBaudList_N and rebuild Baudselect_CB, then
                        // restore the baud index the query reported, because clearing the items
                        // resets the selection.
                        Firmware_type = 13;
                        sADBaudList = sADBaudList_N;
                        Baudselect_CB.Items.Clear();
                        Baudselect_CB.Items.AddRange(sADBaudList);
                        Baudselect_CB.SelectedIndex = selectedIndex;
                    }
                }
            }

            return Firmware_type;
        }

        /// <summary>
        /// Runs only while CB_Basic04 shows "country" and has a selection. The code page is taken
        /// from the country in CB_Basic03, then from CB_Basic03 read as a number, then falls back
        /// to 437. LED-16D with a nonzero firmware type is always set to 437. GetEncoding is called
        /// only as a check: an unsupported page throws, and the catch resets to 437. The result is
        /// shown in Acp_TB.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CB_Basic04.Text == "country" && CB_Basic04.SelectedIndex > -1)
            {
                try
                {
                    CodePage = SetupHelpers.Country2Acp(CB_Basic03.Text);
                    if (CodePage == 0)
                        CodePage = SetupHelpers.ToInt(CB_Basic03.Text);
                    if (CodePage == 0)
                        CodePage = 437;
                    if (Model_CB.SelectedItem.ToString() == "LED-16D" && Firmware_type > 0)
                        CodePage = 437;
                    Encoding encoding = Encoding.GetEncoding(CodePage);
                }
                catch
                {
                    CodePage = 437;
                }
                Acp_TB.Text = CodePage.ToString();
            }
        }

        /// <summary>
        /// Derives the code page from CB_Basic04: text containing "jp" gives 932, and any other
        /// text is read as a number. UTF, JP, Korean and Thai choices also move CB_Basic03 to the
        /// matching country item. A zero page then falls back to CB_Basic03 as a number, then to
        /// its country page, then to 437, and 915 is replaced by 1201. GetEncoding checks the page,
        /// and an exception sets it to 437.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void comboBox4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CB_Basic04.SelectedIndex > -1)
            {
                try
                {
                    if (CB_Basic04.Text.ToLower().Contains("jp"))
                        CodePage = 932;
                    else
                        CodePage = SetupHelpers.ToInt(CB_Basic04.Text);

                    var iSelectIndex = CB_Basic03.SelectedIndex;
                    if (CB_Basic04.Text.ToLower().Contains("utf") || CB_Basic04.Text.ToLower().Contains("jp"))
                    {
                        // The loop does not break, so if several items match, the last one stays
                        // selected.
                        for (int i = 0; i < CB_Basic03.Items.Count; i++)
                        {
                            if ((CB_Basic03.Items[i].ToString()).ToLower().Contains("country_usa"))
                            {
                                CB_Basic03.SelectedIndex = i;
                            }
                        }
                    }
                    else if (CB_Basic04.Text.ToLower().Contains("korean"))
                    {
                        for (int i = 0; i < CB_Basic03.Items.Count; i++)
                        {
                            if ((CB_Basic03.Items[i].ToString()).ToLower().Contains("country_korea"))
                            {
                                CB_Basic03.SelectedIndex = i;
                            }
                        }
                    }
                    else if (CB_Basic04.Text.ToLower().Contains("thai"))
                    {
                        for (int i = 0; i < CB_Basic03.Items.Count; i++)
                        {
                            if ((CB_Basic03.Items[i].ToString()).ToLower().Contains("country_thai"))
                            {
                                CB_Basic03.SelectedIndex = i;
                            }
                        }
                    }

                    if (CodePage == 0)
                        CodePage = SetupHelpers.ToInt(CB_Basic03.Text);
                    if (CodePage == 0)
                        CodePage = SetupHelpers.Country2Acp(CB_Basic03.Text);
                    if (CodePage == 0)
                        CodePage = 437;
                    if (CodePage == 915)
                        CodePage = 1201;

                    Encoding encoding = Encoding.GetEncoding(CodePage);
                }
                catch
                {
                    CodePage = 437;
                }
                Acp_TB.Text = CodePage.ToString();

            }
        }

        /// <summary>
        /// Handles text changes in any line-one hex box. Text equal to "R&amp;D" in the first box
        /// flips RDmode, and text containing "VFD" sets Firmware_type from its number. The sending
        /// box is found by index and passed to Text_Change. If no paste is pending, focus then
        /// jumps move boxes ahead with the caret at the end. Line one's text is rebuilt from hex
        /// when that box holds iMsgL characters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MsgL1_TextChanged(object sender, EventArgs e)
        {
            if (MsgL1[0].Text == "R&D")
                RDmode = !RDmode;
            else if (MsgL1[0].Text.Contains("VFD"))
                Firmware_type = SetupHelpers.ToInt(MsgL1[0].Text);

            int index;
            for (index = 0; index < MsgL1.Length; index++)
            {
                if (sender.Equals(MsgL1[index]))
                {
                    Text_Change(MsgL1, index);
                    break;
                }
            }

            // paste counts down the change events a paste causes, and focus stays put until it
            // reaches zero. move is reset only after focus actually moves.
            if (paste != 0)
                paste--;
            else if (checked(index + move) < MsgL1.Length)
            {
                if (MsgL1[(checked(index + move))].Text.Length == iMsgL)
                    TX_Msg01.Text = Hex2String(MsgL1, false);
                MsgL1[(checked(index + move))].Focus();
                MsgL1[(checked(index + move))].Select(MsgL1[(checked(index + move))].Text.Length, 0);
                move = 0;
            }
        }

        /// <summary>
        /// Follows the same flow as MsgL1_TextChanged for line two, without the R&amp;D and VFD
        /// checks, and decodes with the line-two scroll state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MsgL2_TextChanged(object sender, EventArgs e)
        {
            int index;
            for (index = 0; index < MsgL2.Length; index++)
            {
                if (sender.Equals(MsgL2[index]))
                {
                    Text_Change(MsgL2, index);
                    break;
                }
            }

            if (paste != 0)
                paste--;
            else if (checked(index + move) < MsgL2.Length)
            {
                if (MsgL2[(checked(index + move))].Text.Length == iMsgL)
                    TX_Msg02.Text = Hex2String(MsgL2, Scroll_CK2.Checked);
                MsgL2[(checked(index + move))].Focus();
                MsgL2[(checked(index + move))].Select(MsgL2[(checked(index + move))].Text.Length, 0);
                move = 0;
            }
        }

        /// <summary>
        /// Drops trailing spaces from the message box when it gains focus.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Msg_Enter(object sender, EventArgs e)
        {
            var item = (TextBox)sender;
            item.Text = item.Text.TrimEnd(' ');
        }

        /// <summary>
        /// Encodes line one as hex into MsgL1[0] only when the text differs from reMsg1, so leaving
        /// an unchanged box does nothing. The text is padded to 20 characters but not cut if it is
        /// longer. With iMsgL equal to 2, each byte of the CodePage encoding becomes two hex
        /// digits; otherwise the text is encoded as UTF-16 big-endian, four digits per character.
        /// For example, "Hi" in code page 437 gives "4869" followed by "20" eighteen times.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Msg01_Leave(object sender, EventArgs e)
        {
            if (reMsg1 != TX_Msg01.Text)
            {
                reMsg1 = TX_Msg01.Text;

                Encoding encoding = (iMsgL == 2)
                    ? (Encoding.GetEncoding(CodePage))
                    : (Encoding.BigEndianUnicode);

                // On the LED-16D with code page 1201, each UTF-16 big-endian pair is folded to one
                // byte: a pair whose high byte is nonzero becomes its low byte plus 160, otherwise
                // the low byte alone. For example 'A' (00 41) gives 41, and a char 01 20 gives C0.
                // A low byte above 95 with a nonzero high byte wraps, as on line two.
                if (CodePage == 1201 && Model_CB.SelectedItem.ToString() == "LED-16D")
                {
                    byte[] bytes = encoding.GetBytes(TX_Msg01.Text.PadRight(20));
                    byte[] folded = new byte[checked(bytes.Length / 2)];
                    int count = 0;
                    int last = checked(bytes.Length - 1);
                    for (int i = 1; i <= last; i += 2)
                    {
                        if (bytes[checked(i - 1)] > 0)
                        {
                            folded[count++] = (byte)(bytes[i] + 160);
                        }
                        else
                        {
                            folded[count++] = bytes[i];
                        }
                    }

                    // BitConverter produces "48-69"; removing the dashes leaves "4869".
                    MsgL1[0].Text = BitConverter.ToString(folded).Replace("-", "");
                }
                else
                {
                    MsgL1[0].Text = BitConverter.ToString(encoding.GetBytes(TX_Msg01.Text.PadRight(20))).Replace("-", "");
                }
            }
        }

        /// <summary>
        /// Works like line one, but the text is padded and cut to 40 characters while Scroll_CK2 is
        /// checked and to 20 otherwise, so a 25-character text keeps only its first 20 characters
        /// without scrolling. Toggling the scroll box alone does not re-encode, because only a text
        /// change passes the reMsg2 check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Msg02_Leave(object sender, EventArgs e)
        {

            if (reMsg2 != TX_Msg02.Text)
            {
                reMsg2 = TX_Msg02.Text;

                int length = Scroll_CK2.Checked ? 40 : 20;

                Encoding encoding = (iMsgL == 2)
                    ? (Encoding.GetEncoding(CodePage))
                    : (Encoding.BigEndianUnicode);

                // Same one-byte folding as line one, padded and cut to the scroll length as below.
                if (CodePage == 1201 && Model_CB.SelectedItem.ToString() == "LED-16D")
                {
                    byte[] bytes = encoding.GetBytes(TX_Msg02.Text.PadRight(length).Substring(0, length));
                    byte[] folded = new byte[bytes.Length / 2];
                    int count = 0;
                    int last = bytes.Length - 1;
                    for (int i = 1; i <= last; i += 2)
                    {
                        if (bytes[i - 1] > 0)
                        {
                            folded[count++] = (byte)(bytes[i] + 160);
                        }
                        else
                        {
                            folded[count++] = bytes[i];
                        }
                    }
                    MsgL2[0].Text = BitConverter.ToString(folded).Replace("-", "");
                }
                else
                {
                    MsgL2[0].Text = BitConverter.ToString(encoding.GetBytes(TX_Msg02.Text.PadRight(length).Substring(0, length))).Replace("-", "");
                }
            }
        }

        /// <summary>
        /// Shows the line-two hex boxes from index 20 up only while scrolling is on; with 20 boxes
        /// or fewer, nothing changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Scroll_CK2_CheckedChanged(object sender, EventArgs e)
        {
            checked
            {
                int last = MsgL2.Length - 1;
                for (int i = 20; i <= last; i++)
                {
                    MsgL2[i].Visible = Scroll_CK2.Checked;
                }
            }
        }
        /// <summary>
        /// Selects the whole text of the box on a mouse press, so the next keystroke replaces it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Msg_MouseDown(object sender, MouseEventArgs e)
        {
            var item = (TextBox)sender;
            item.SelectAll();
        }
    }
}
