/*
 * Builds default settings for the selected model and firmware type, switches the setup tabs, and
 * saves or loads the form state as a text file. SetDef turns Model_CB's selection and
 * Firmware_type into a memo string and a code string and hands both to test2set. Save_Bt_Click
 * writes a comma-separated first line, then tab-separated rows whose set depends on Firmware_type,
 * RDmode and the model. Load_Bt_Click reads a file back whole and applies it through test2set,
 * remembering the path in Settingfile. All four methods share Firmware_type, Model_CB and
 * textBox05 with the rest of Form1.
 */
using FFmpeg.NET;
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Text;
using System.Windows.Forms;

namespace VFD_Setup
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The memo is "firmwareType,name" and the code string is a header plus a model part plus a
        /// trailing part chosen by Firmware_type. With the default type of 0, both strings go to
        /// test2set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetDef(int type = 0)
        {
            string sGC = string.Empty;
            string sMemo = string.Empty;
            // reMsg1 and reMsg2 are cleared before anything is rebuilt.
            reMsg1 = reMsg2 = string.Empty;
            // A model must be selected, since SelectedItem is converted without a null check.
            var sModel = Model_CB.SelectedItem.ToString();
            // Each message field is left-padded with '0' to iMsgL characters. With iMsgL 4, "7"
            // becomes "0007", and a longer text is left as it is.
            for (int i = 0; i < MsgL1.Length; i++)
                MsgL1[i].Text = MsgL1[i].Text.PadLeft(iMsgL, '0');

            for (int i = 0; i < MsgL2.Length; i++)
                MsgL2[i].Text = MsgL2[i].Text.PadLeft(iMsgL, '0');
            // featModel is the shared tail used by the KH101T, KH104T_AB, KH332I/KH400H and
            // fallback branches.
            string featModel = "KH224DE7FG24184022UN536443666KG01";
            string sHeadA = "G";
            string sHeadB = "G160";
            string sHeadC = "G128";
            // Within the KH101T, KH102T and KH104T branches, firmware type 0 selects the "GU"
            // middle part and every other type selects "UN".
            if (sModel == "KH101T")
            {
                if (Firmware_type == 0)
                    sGC += sHeadA + "160070GU" + featModel;
                else
                    sGC += sHeadA + "160070UN" + featModel;
                sMemo = "KH101T";
            }
            else if (sModel == "KH102T" || sModel == "KH102T_AB")
            {
                // For KH102T and KH102T_AB, any non-zero firmware type adds "_JP" to the memo
                // name.
                if (Firmware_type == 0)
                {
                    sGC += sHeadB + "128GU" + "KR011202203069400275410221452091035";
                    sMemo = sModel;
                }
                else
                {
                    sGC += sHeadB + "128UN" + "KR011202109099400275410221452091035";
                    sMemo = sModel + "_JP";
                }
            }
            else if (sModel == "KH104T")
            {
                if (Firmware_type == 0)
                    sGC += sHeadB + "160GU" + "KR012212243649404712352285215322078";
                else
                    sGC += sHeadB + "160UN" + "KR012212243649404712352285215322078";
                sMemo = "KH104T";
            }
            else if (sModel != "KH194T_AB")
            {
                if (sModel == "KH104T_AB")
                {
                    sGC += sHeadC + "032GU" + featModel;
                    sMemo = "KH104T_AB";
                }
                else if (sModel == "KH332I" || sModel == "KH400H")
                {
                    sGC += sHeadC + "032GU" + featModel;
                    // KH332I is named "KH250H" in the memo, while KH400H keeps its own name.
                    sMemo = sModel == "KH400H" ? sModel : "KH250H";
                }
                else
                {

                    // For any other model, firmware type 0 adds an extra segment chosen by
                    // textBox06's number. 160069 gives "G100016UD503", and 160070 or above gives
                    // "G100096UD503".
                    if (Firmware_type == 0)
                    {
                        sGC += sHeadA + "241128GU" + featModel;
                        int firmware = SetupHelpers.ToInt(textBox06.Text);
                        if (firmware < 160070) sGC += "G100016UD503"; else sGC += "G100096UD503";
                        sGC += "PN-MCUSG";
                    }
                    else if (Firmware_type == 2)
                        sGC += sHeadA + "240128UN" + featModel;
                    else if (Firmware_type == 3)
                        sGC += sHeadA + "240128UN" + featModel;
                    else if (textBox06.Text == "C" && Firmware_type == 1)
                        sGC += sHeadA + "240128GU" + featModel;
                    else
                        sGC += sHeadA + "241128GU" + featModel;
                    sMemo = sModel + "_MCU500";
                }
            }

            // Firmware type 2 with KH104T gives the memo "2,KH104T".
            sMemo = Firmware_type + "," + sMemo;
            // Types 0 and 4 share one trailing part, and every other type gets the second one.
            if (Firmware_type == 0)
            {
                sGC += "KR001202109259400084810221452081031";
            }
            else if (Firmware_type == 4)
                sGC += "KR001202109259400084810221452081031";
            else
                sGC += "KR021Z243713203541210U153X6201010";
            if (type == 0) test2set(sMemo, sGC);
            else
            {
                string[] memoLines = sMemo.Split(new[] { "\r" }, StringSplitOptions.RemoveEmptyEntries);
                var memoFields = memoLines[0].Split(',');
                SetMessage(memoFields[8] == "O", memoFields[9] == "O", memoLines[1], memoLines[2]);
            }

        }

        /// <summary>
        /// Every edit of the model text box is forwarded to ChangeModel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void textBox5_TextChanged(object sender, EventArgs e)
        {
            ChangeModel(textBox05.Text);
        }

        /// <summary>
        /// One handler serves ten buttons. A button's position in the array is the tab index it
        /// selects, so the array order must match tabControl1's pages. The baud selector is enabled
        /// only from tab index 4 (Bt_ISP) onward.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Bt_Basic_Click(object sender, EventArgs e)
        {
            Button[] bts = new Button[] { Bt_Basic, Bt_Msg01, Bt_Msg02, Bt_Text, Bt_ISP, Bt_Graphic, Bt_aSet, Bt_CMD, Bt_tdGraphic, BT_avd };
            for (int i = 0; i < bts.Length; i++)
                if (sender.Equals(bts[i]))
                    tabControl1.SelectedIndex = i;
            Baudselect_CB.Enabled = tabControl1.SelectedIndex > 3;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Save_Bt_Click(object sender, EventArgs e)
        {
            var saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "Setting files (*.txt)|*.txt";
            saveFileDialog1.Title = "Save Setting";
            saveFileDialog1.ShowDialog();
            // A cancelled dialog leaves FileName empty, so nothing is written.
            if (saveFileDialog1.FileName.Length > 0)
            {
                textBox05.Text = textBox05.Text == "" ? Model_CB.SelectedItem.ToString() : textBox05.Text;
                // The layout test2set reads: lines end in CR LF, fields of a row are tab-separated.
                StreamWriter sw = new StreamWriter(saveFileDialog1.FileName) { NewLine = "\r\n" };
                // Line 1: firmware type, model, six combo indices, the two scroll flags, the
                // seventh combo index, then the two messages as "Row" parts.
                sw.WriteLine(Firmware_type + "," + textBox05.Text + "," + CB_Basic01.SelectedIndex.ToString() + "," + CB_Basic02.SelectedIndex.ToString() + "," + CB_Basic03.SelectedIndex.ToString() + "," + CB_Basic04.SelectedIndex.ToString() + "," + CB_Basic05.SelectedIndex.ToString() + "," + CB_Basic06.SelectedIndex.ToString() + "," + Scroll_CK1.Checked + "," + Scroll_CK2.Checked + "," + CB_Basic07.SelectedIndex.ToString() + "Row" + TX_Msg01.Text + "Row" + TX_Msg02.Text);
                // Line 2: the six option lists as shown.
                sw.WriteLine(string.Join("\t", new[] { CB_Basic01, CB_Basic02, CB_Basic03, CB_Basic04, CB_Basic05, CB_Basic06 }.Select(cb => string.Join(",", cb.Items.Cast<object>()))));

                // This choice checks textBox05's text, while the later rows check Model_CB's
                // selection.
                if (Firmware_type == 9 || Firmware_type == 10 || textBox05.Text.Contains("KH194T_AB") || textBox05.Text.Contains("KH102T_AB"))
                {
                    // This variant's value row is tagged with the model name and has no screen
                    // modes, unlike the "Row0" row of the other branch.
                    sw.WriteLine("Row" + textBox05.Text + "\t" + SetupHelpers.aInt2String(",", iBaudRateList) + "\t" + SetupHelpers.aInt2String(",", iInterCharList) + "\t" + SetupHelpers.aInt2String(",", iCodePageList) + "\t" + SetupHelpers.aInt2String(",", iCommandModeList) + "\t" + SetupHelpers.aInt2String(",", iUpsideDown));
                }
                else
                {
                    sw.WriteLine("Row0\t" + SetupHelpers.aInt2String(",", iBaudRateList) + "\t" + SetupHelpers.aInt2String(",",iScreenModeList) + "\t" + SetupHelpers.aInt2String(",", iInterCharList) + "\t" + SetupHelpers.aInt2String(",", iCodePageList) + "\t" + SetupHelpers.aInt2String(",", iCommandModeList));
                }


                // The A to C rows are written only in RD mode.
                if (RDmode)
                {

                    // Each field is "flag:text": a checked box with text "ABC" gives "1:ABC".
                    sw.WriteLine("RowA\t" + (checkBox01.Checked ? "1:" : "0:") + textBox01.Text + "\t" + (checkBox02.Checked ? "1:" : "0:") + textBox02.Text + "\t" + (checkBox03.Checked ? "1:" : "0:") + textBox03.Text + "\t" +
                        (checkBox05.Checked ? "1:" : "0:") + textBox05.Text + "\t" + (checkBox08.Checked ? "1:" : "0:") + textBox08.Text);
                    var checkBoxes = new CheckBox[] { CK_SP01, CK_SP02, CK_SP03, CK_SP04, CK_SP05, CK_SP06, CK_SP07, CK_SP08 };
                    // The loop runs over bAdvSet00.Length and indexes the eight checkboxes, so
                    // that array must not be longer than eight. bAdvSet00 records Checked, and
                    // AdvancedSupportFlags records Enabled.
                    for (int i = 0; i < bAdvSet00.Length; i++)
                    {
                        bAdvSet00[i] = checkBoxes[i].Checked ? 1 : 0;
                        AdvancedSupportFlags[i] = checkBoxes[i].Enabled ? 1 : 0;
                    }

                    sw.WriteLine("RowB\t" + SetupHelpers.aInt2String(",", AdvancedSupportFlags) + "\t" + SetupHelpers.aInt2String(",", bAdvSet00));
                    // RowC is written only while the graphic button is visible. The logo list
                    // keeps a trailing comma, e.g. "a,b,".
                    if (Bt_Graphic.Visible)
                    {
                        var logoNames = "";
                        for (int i = 0; i < LxB_G.Items.Count; i++) logoNames = logoNames + LxB_G.Items[i].ToString() + ",";
                        sw.WriteLine("RowC\t" + (CK_MsgLogo.Checked ? "1" : "0") + "\t" + TX_Gsec.Text + "\t" + logoNames);
                    }
                }
                // The queued-message row is written for KH104T_AB, KH194T_AB, KH332I, KH336I,
                // KH376I and KH400H.
                if (!((Model_CB.SelectedItem.ToString() != "KH104T_AB") && (Model_CB.SelectedItem.ToString() != "KH194T_AB") && (Model_CB.SelectedItem.ToString() != "KH332I") && (Model_CB.SelectedItem.ToString() != "KH336I") && (Model_CB.SelectedItem.ToString() != "KH376I")) || (Model_CB.SelectedItem.ToString() == "KH400H"))
                    sw.WriteLine("RowMSGQUEUE\t" + Scroll4_CK1.Checked + "," + Scroll4_CK2.Checked + "," + Scroll4_CK3.Checked + "," + Scroll4_CK4.Checked + "\t" + TX_Msg4_01.Text + "\t" + TX_Msg4_02.Text + "\t" + TX_Msg4_03.Text + "\t" + 
                        TX_Msg4_04.Text);
                // Only KH336I and KH376I get the playlist and colour rows.
                if (Model_CB.SelectedItem.ToString() == "KH336I" || Model_CB.SelectedItem.ToString() == "KH376I")
                {
                    // An empty media list writes no playlist row.
                    if (mediaList.Items.Count > 0)
                    {
                        var sb = new StringBuilder();
                        for (int i = 0; i < mediaList.Items.Count; i++)
                        {
                            // Each media entry is "number:name#seconds-size", the playlist's line.
                            string line = mediaList.Items[i].SubItems[0].Text + ":" + mediaList.Items[i].SubItems[1].Text + "#" + mediaList.Items[i].SubItems[2].Text + "-" + mediaList.Items[i].SubItems[3].Text;
                            sb.Append("\t" + line);
                        }
                        sw.WriteLine("RowPLAYLIST" + sb);
                    }
                    // Colours are stored as signed ARGB integers, so opaque white is written as
                    // -1.
                    sw.WriteLine("RowCOLOR\t" + Convert.ToString(PB_FontColor.BackColor.ToArgb()) + "\t" + Convert.ToString(PB_FontbgColor.BackColor.ToArgb()) + "\t" + CB_Brightness.SelectedIndex.ToString());
                }
                // Closing the writer flushes the buffered rows to the file.
                sw.Close();
            }
        }

        /// <summary>
        /// A click from the button shows a file dialog. A call with a null sender rereads the
        /// remembered path instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Load_Bt_Click(object sender, EventArgs e)
        {
            // A null sender reloads the remembered Settingfile without a dialog. A file that
            // cannot be read is reported like one that cannot be parsed.
            if (sender != null)
            {
                var openFileDialog1 = new OpenFileDialog();
                // The dialog opens in the application's start folder.
                openFileDialog1.InitialDirectory = Application.StartupPath;
                openFileDialog1.Filter = "Setting files (*.txt)|*.txt";
                openFileDialog1.Title = "Load Setting";
                openFileDialog1.ShowDialog();
                if (openFileDialog1.FileName.Length > 0)
                {
                    // Controls are disabled while test2set applies the file and re-enabled
                    // afterwards.
                    AllEnabled(false);
                    // bDownload is cleared before any settings are applied.
                    bDownload = false;
                    try
                    {
                        string lines = File.ReadAllText(openFileDialog1.FileName);
                        // A false result from test2set means the text could not be applied. Here
                        // the second argument is empty, unlike SetDef's call.
                        if (!test2set(lines, "")) MessageBox.Show("Unable to open Setting file");
                    }
                    catch { MessageBox.Show("Unable to open Setting file"); }
                    // The path is remembered even when applying failed, so a later null-sender
                    // call rereads this same file.
                    Settingfile = openFileDialog1.FileName;
                    AllEnabled(true);
                }
            }
            else
            {
                try
                {
                    AllEnabled(false);
                    bDownload = false;
                    // Settingfile must already hold a path, normally set by an earlier dialog
                    // load.
                    string lines = File.ReadAllText(Settingfile);
                    if (!test2set(lines, "")) MessageBox.Show("Unable to open Setting file");
                    AllEnabled(true);
                }
                catch { MessageBox.Show("Unable to open Setting file"); AllEnabled(true); }
            }
        }


    }
}
