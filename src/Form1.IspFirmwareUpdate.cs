/*
 * Firmware and font download for the display unit, driven from the form's buttons, plus two
 * helpers for the hex message boxes. The load button picks a file path into textBox9. The download
 * button reads that file and picks a model from its size, the Firmware_type setting and byte tags
 * searched inside it. It then stages the bytes into a 128 KiB buffer where a model needs that, and
 * passes them to the per-model update routine. Failures set the shared bError flag. A finally
 * block always re-enables the form. UpdateFontTD8XX streams a font file in 8 KiB packets over a
 * serial port, each answered by a one-byte status.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Text;
using System.Security.Cryptography;
using System.Threading;
using System.Globalization;
using System.Linq;
using System.Media;
using System.Drawing.Drawing2D;
using System.Management;
using FFmpeg.NET;

namespace VFD_Setup
{
    public partial class Form1
    {
        /// <summary>
        /// Splits text typed or pasted into one hex box across the boxes that follow it, keeping
        /// iMsgL characters per box. It acts only when the box holds more than iMsgL characters.
        /// The shared paste and move counters track how far a pasted run still has to spread, and
        /// they are reset when the run reaches the last box.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Text_Change(TextBox[] Msg, int num)
        {
            if (Msg[num].Text.Length > iMsgL)
            {
                if (paste == 0)
                {
                    // Counts the boxes the paste needs, doubled, less two when the length divides
                    // evenly. With iMsgL 2, a length of 7 gives 7/2*2 = 6, and a length of 8 gives
                    // 8 - 2 = 6. The count is then capped at twice the box count minus one, and
                    // move takes half of it.
                    paste = (Msg[num].Text.Length / iMsgL * 2) - (Msg[num].Text.Length % iMsgL == 0 ? 2 : 0);
                    paste = paste > Msg.Length * 2 - 1 ? Msg.Length * 2 - 1 : paste;
                    move = paste / 2;
                }

                // Only the first iMsgL characters are checked. The length test above guarantees
                // that they exist. A box whose head is not all hex is reset to zeros, while the
                // overflow is still handed on.
                var isHEX = true;
                for (var i = 0; i < iMsgL; i++)
                    if (!Uri.IsHexDigit(Msg[num].Text[i]))
                        isHEX = false;

                if (iMsgL == 4)
                {
                    var s = Msg[num].Text;
                    if (isHEX)
                        Msg[num].Text = s.Substring(0, 4);
                    else
                        Msg[num].Text = "0000";

                    // Whatever is past the first four characters goes to the next box. When the
                    // next box already holds exactly that text, the write is skipped and paste is
                    // lowered by one instead.
                    if (num + 1 < Msg.Length)
                    {
                        var ss = s.Substring(4, s.Length - 4);
                        if (Msg[num + 1].Text == ss)
                            paste -= 1;
                        else
                            Msg[num + 1].Text = ss;
                    }
                    else
                    {
                        // At the last box the overflow has nowhere to go and is dropped, and both
                        // counters return to zero so the next paste starts fresh.
                        paste = 0;
                        move = 0;
                    }
                }
                else if (iMsgL == 2)
                {
                    var s = Msg[num].Text;
                    Msg[num].Text = isHEX ? s.Substring(0, 2) : "00";

                    // Same hand-off as the four-character case, but for two-character boxes.
                    if (num + 1 < Msg.Length)
                    {
                        var ss = s.Substring(2, s.Length - 2);
                        if (Msg[num + 1].Text == ss)
                            paste -= 1;
                        else
                            Msg[num + 1].Text = ss;
                    }
                    else
                    {
                        paste = 0;
                        move = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the display string from the hex boxes: 20 boxes, or 40 when scroll is true. Msg
        /// must therefore hold at least that many. Each box adds its hex text to one string, which
        /// is then converted to bytes and decoded with the active code page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string Hex2String(TextBox[] Msg, bool scroll = false)
        {
            var outString = string.Empty;
            var len = scroll ? 40 : 20;
            for (var i = 0; i < len; i++)
            {
                var isHEX = true;
                // An empty box passes this test, because the loop body never runs.
                for (var j = 0; j < Msg[i].Text.Length; j++)
                    if (!Uri.IsHexDigit(Msg[i].Text[j]))
                        isHEX = false;

                if (isHEX)
                {
                    // For code page 1201 on the LD230 model, codes from 0xA0 upward are written as
                    // " /" plus the offset from 0xA0 in two hex digits. For example "A5" gives "
                    // /05", while "41" gives ";41".
                    if (CodePage == 1201 && (Model_CB.SelectedItem.ToString() == "LD230"))
                    {
                        var charCode = int.Parse(Msg[i].Text, NumberStyles.HexNumber);
                        if (charCode >= 0xA0)
                        {
                            outString += " /" + BitConverter.ToString(new byte[] { (byte)(charCode - 0xA0) });
                        }
                        else
                        {
                            outString += ";" + Msg[i].Text;
                        }
                    }
                    else
                    {
                        // Short hex entries are padded to the box width before being joined, and
                        // the padded text is written back to the box.
                        Msg[i].Text = Msg[i].Text.PadRight(iMsgL);
                        outString += Msg[i].Text;
                    }
                }
                else
                {
                    // Non-hex boxes are reset in place to zeros of the box width, so the form
                    // shows what was actually sent.
                    Msg[i].Text = iMsgL == 2 ? "00" : "0000";
                    outString += Msg[i].Text;
                }
            }
            // Two-digit boxes are decoded with the selected CodePage, and four-digit boxes as
            // big-endian UTF-16.
            var enc = iMsgL == 2 ? Encoding.GetEncoding(CodePage) : Encoding.BigEndianUnicode;
            return enc.GetString(ByteConverter.ToByteArray(outString));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadISP_Bt_Click(object sender, EventArgs e)
        {
            // Lets the user choose a .bin file and stores its full path in textBox9, which
            // DownISP_Bt_Click reads.
            var fd = new OpenFileDialog();
            fd.Filter = "Image files (* bin)|*.bin|All files (*.*)|*.*";
            fd.Title = "Select a bin file";
            // The dialog starts in the model's folder under photos when that folder exists, falls
            // back to photos itself, and otherwise keeps the dialog default.
            if (Directory.Exists(Application.StartupPath + @"\photos"))
            {
                // The firmware folder name follows the selected model, except when textBox05 reads
                // "TELBETEC".
                var pModel = textBox05.Text == "TELBETEC" ? "TELBETEC" : Model_CB.SelectedItem.ToString();
                if (Directory.Exists(Application.StartupPath + @"\photos\" + pModel))
                    fd.InitialDirectory = Application.StartupPath + @"\photos\" + pModel;
                else
                    fd.InitialDirectory = Application.StartupPath + @"\photos";
            }

            fd.ShowDialog();
            // A cancelled dialog leaves FileName empty, so textBox9 keeps its earlier path.
            if (fd.FileName.Length > 0)
                textBox9.Text = fd.FileName;

        }

        /// <summary>
        /// Plain forward search for byte_match in input, starting at offset. It returns the index
        /// of the first full match or -1. When the pattern is longer than the input, maxRange is
        /// zero or less and the loop never runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int byteArrayIndexOf(byte[] input, byte[] byte_match, int offset)
        {
            // The last start index that still leaves room for the whole pattern. Input 10 bytes
            // long and pattern 6 bytes long give starts 0 to 4.
            int maxRange = ((input.Length - byte_match.Length) + 1);
            for (int i = offset; i < maxRange; i++)
            {
                bool found = true;
                for (int x = 0; x < byte_match.Length; x++)
                {
                    if (input[i + x] != byte_match[x])
                    {
                        found = false;
                        break;
                    }
                }
                if (found)
                    return i;
            }
            return -1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DownISP_Bt_Click(object sender, EventArgs e)
        {
            // Both staging buffers are 128 KiB and start zeroed. Any part of a partial image that
            // is not written stays zero when the buffer is passed on.
            byte[] Buf = null;
            var NodeBuf = new byte[131072];
            var NodeBuf5 = new byte[131072];
            try
            {
                if (File.Exists(textBox9.Text))
                {
                    // A null sender marks a call made from code. It skips this confirmation and
                    // the success message below.
                    if (sender == null || MessageBox.Show("Are you sure to burn ISP firmware?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        FUprogressBar.Value = 0;
                        // Controls are disabled only after confirmation. Every return from here on
                        // still passes through the finally block, which enables them again.
                        AllEnabled(false);

                        var fio = new FileStream(textBox9.Text, FileMode.Open, FileAccess.Read);
                        Buf = new byte[fio.Length];
                        fio.Read(Buf, 0, (int)fio.Length);
                        fio.Close();
                        var fwModel = string.Empty;
                        var bCheck = true;
                        var isLD230 = true;
                        // Size decides first. 256 KiB selects "6008", and 512 KiB selects "7500",
                        // or "74??" when Firmware_type is 12. Larger files, or type 13 at any
                        // other size, select "3008". Only the remaining sizes are checked for
                        // tags.
                        if (Buf.Length == (256 * 1024))
                        {
                            fwModel = "6008";
                            ChangeModel("6008");
                        }
                        else if (Buf.Length == (512 * 1024))
                        {
                            if (Firmware_type == 12)
                            {
                                fwModel = "74??";
                            }
                            else
                            {
                                fwModel = "7500";
                                ChangeModel("7500");
                            }
                        }
                        else if (Buf.Length > (512 * 1024) || (Firmware_type == 13))
                        {
                            fwModel = "3008";
                        }
                        else
                        {
                            var lm930Tag = new byte[] { 0x5f, 0x4c, 0x4d, 0x39, 0x33, 0x30 }; // "_LM930"
                            var lm381Tag = new byte[] { 0x4C, 0x4D, 0x33, 0x38, 0x31 };      // "LM381"
                            var lm730Tag = new byte[] { 0x4C, 0x4D, 0x37, 0x33, 0x30 };      // "LM730"
                            var lm293Tag = new byte[] { 0x4C, 0x4D, 0x32, 0x39, 0x33 };      // "LM293"
                            var firmwareTag = new byte[] { 0x46, 0x69, 0x72, 0x6D, 0x77, 0x61, 0x72, 0x65 }; // "Firmware";
                            // byteArrayIndexOf results are tested with > 0, so a tag found at
                            // offset 0 does not count as a match. Firmware_type can force a model
                            // without any tag.
                            if (Firmware_type == 9 || byteArrayIndexOf(Buf, lm930Tag, 0) > 0)
                            {
                                // LM930
                                fwModel = "9300";
                                // A full 128 KiB LM930 image carries "Firmware" at offset 10240
                                // and nine version characters at 10250 through 10258.
                                if (Buf.Length == 128 * 1024)
                                {
                                    ispFirmwareVer = "";
                                    var versionChars = new byte[9]; // 9300 version 
                                    for (int I = 0; I < 9; I++)
                                    {
                                        versionChars[I] = Buf[10240 + 10 + I];
                                    }
                                    ispFirmwareVer = Encoding.ASCII.GetString(versionChars);
                                    for (var i = 0; i < firmwareTag.Length; i++)
                                    {
                                        bCheck = (Buf[10240 + i] == firmwareTag[i]);
                                        if (!bCheck)
                                            break;
                                    }

                                    if (bCheck == true)
                                    {
                                        // The image is copied only when the tag matches. Otherwise
                                        // the file is refused and nothing is burned.
                                        for (var i = 0; i < Buf.Length; i++)
                                            NodeBuf5[i] = Buf[i];
                                    }
                                    else
                                    {
                                        MessageBox.Show("Please select the correct *.bin file. !");
                                        bError = true;
                                        return;
                                    }
                                }
                                else
                                {
                                    // A partial image must start with "Firmware". It is placed at
                                    // offset 10240 inside the 128 KiB buffer, and its nine version
                                    // characters start at 10.
                                    ispFirmwareVer = Encoding.ASCII.GetString(Buf, 10, 9);
                                    for (var i = 0; i < firmwareTag.Length; i++)
                                    {
                                        bCheck = (Buf[i] == firmwareTag[i]);
                                        if (!bCheck)
                                            break;
                                    }

                                    // Images without the tag, or of 54 KiB or more, set bError and
                                    // are not burned.
                                    if (!bCheck || Buf.Length > (54 * 1024 - 1))
                                    {
                                        MessageBox.Show("Please select the correct *.bin file. !");
                                        bError = true;
                                        return;
                                    }
                                    // Always true here, because the check above returned on a
                                    // failed tag.
                                    if (bCheck == true)
                                    {
                                        for (var i = 0; i < Buf.Length; i++)
                                            NodeBuf5[10240 + i] = Buf[i];
                                    }
                                }
                            }
                            else if (Firmware_type == 14 || byteArrayIndexOf(Buf, lm381Tag, 0) > 0)
                            {
                                fwModel = "3810";
                                // A full LM381 image is copied as is, with no tag check, and
                                // clears ispFirmwareVer.
                                if (Buf.Length == 128 * 1024)
                                {
                                    ispFirmwareVer = "";
                                    for (var i = 0; i < Buf.Length; i++)
                                        NodeBuf5[i] = Buf[i];
                                }
                                else
                                {
                                    if (Buf.Length > (54 * 1024 - 1))
                                    {
                                        MessageBox.Show("Please select the correct *.bin file. !");
                                        bError = true;
                                        return;
                                    }

                                    // A partial LM381 image is placed at offset 12288 rather than
                                    // 10240.
                                    for (var i = 0; i < Buf.Length; i++)
                                        NodeBuf5[12288 + i] = Buf[i];
                                }
                            }
                            else if (Firmware_type == 10 || byteArrayIndexOf(Buf, lm730Tag, 0) > 0)
                            {
                                // LM730
                                fwModel = "7300";
                                // The LM730 image goes into NodeBuf rather than NodeBuf5, and a
                                // full 128 KiB image with the tag at 10240 is its only accepted
                                // form.
                                if (Buf.Length == 128 * 1024)
                                {
                                    ispFirmwareVer = "";
                                    var versionChars = new byte[9]; // 730 version
                                    for (int I = 0; I < 9; I++)
                                    {
                                        versionChars[I] = Buf[10240 + 10 + I];
                                    }

                                    ispFirmwareVer = Encoding.ASCII.GetString(versionChars);
                                    for (int i = 0, loopTo = firmwareTag.Length - 1; i <= loopTo; i++)
                                    {
                                        bCheck = (Buf[10240 + i] == firmwareTag[i]);
                                        if (!bCheck)
                                            break;
                                    }

                                    if (bCheck == true)
                                    {
                                        for (int i = 0, loopTo1 = Buf.Length - 1; i <= loopTo1; i++)
                                            NodeBuf[i] = Buf[i];
                                    }
                                }
                                // Only a whole 128 KiB image with its tag is burned.
                                if (!bCheck || Buf.Length != 128 * 1024)
                                {
                                    MessageBox.Show("Please select the correct *.bin file. !");
                                    bError = true;
                                    return;
                                }
                            }
                            else if (byteArrayIndexOf(Buf, lm293Tag, 0) > 0)
                            {
                                // LM293
                                fwModel = "LD29";
                                // Only a 32 KiB LM293 image is copied into NodeBuf. The update
                                // call below is handed Buf directly, whatever its size.
                                if (Buf.Length == 32 * 1024)
                                {
                                    for (int i = 0, loopTo2 = Buf.Length - 1; i <= loopTo2; i++)
                                        NodeBuf[i] = Buf[i];
                                }
                            }
                            else
                            {
                                // Files with no known tag are told apart by this 16-byte sequence
                                // at offset 64512 (63 KiB). A match selects LD230 and anything
                                // else selects 5008.
                                var ld230Signature = new byte[] { 0xC2, 0xB3, 0xC2, 0xB4, 0x75, 0x90, 0x19, 0x75, 0x98, 0x50, 0x90, 0x00, 0x00, 0x75, 0xA8, 0x00 };
                                // A file too short for the read below fits neither LD230 nor 5008.
                                if (Buf.Length < (63 * 1024) + ld230Signature.Length)
                                {
                                    MessageBox.Show("Please select the correct *.bin file. !");
                                    bError = true;
                                    return;
                                }
                                for (int i = 0, loopTo3 = ld230Signature.Length - 1; i <= loopTo3; i++)
                                {
                                    isLD230 = (Buf[i + (63 * 1024)] == ld230Signature[i]);
                                    if (!isLD230)
                                        break;
                                }

                                if (isLD230)
                                {
                                    fwModel = "LD230";
                                    ChangeModel("LD230");
                                }
                                else
                                {
                                    fwModel = "5008";
                                    ChangeModel("5008");
                                }
                            }
                        }

                        var bok = true;
                        var versionBytes = new byte[10];
                        var iMark = 0;
                        // There is no "LD230" case, so an LD230 image falls to default and is sent
                        // through UpdateLD220.
                        switch (fwModel ?? "")
                        {
                            case "LD29":
                                {
                                    bok = UpdateLM293(Buf);
                                    break;
                                }

                            case "6008":
                                {
                                    bok = UpdateTD620(Buf);
                                    break;
                                }

                            case "3810":
                                {
                                    // LM381 and LM930 receive the staged 128 KiB NodeBuf5, and
                                    // LM730 receives NodeBuf. The other models get the raw file
                                    // bytes.
                                    bok = UpdateLM381(NodeBuf5);
                                    break;
                                }

                            case "9300":
                                {
                                    bok = UpdateLM930(NodeBuf5);
                                    break;
                                }

                            case "7300":
                                {
                                    bok = UpdateLM730(NodeBuf);
                                    break;
                                }

                            case "74??":
                                {
                                    bok = UpdateLCM960(Buf);
                                    break;
                                }

                            case "7500": // LCM960 Fimware
                                {
                                    bok = UpdateLCM960(Buf);
                                    // LCM960 Version Check
                                    var versionFound = false;
                                    // Scans the first half of the image for the bytes 'P','I','D'.
                                    // From 15 to 79 bytes after each hit, it looks for four ASCII
                                    // digits in a row and copies the ten bytes starting there into
                                    // versionBytes. The first hit that yields digits ends both
                                    // loops.
                                    for (int i = 0, loopTo4 = Buf.Length / 2 - 1; i <= loopTo4; i++)
                                    {
                                        if (Buf[i] == 0x50 && Buf[i + 1] == 0x49 && Buf[i + 2] == 0x44) // 'PID'

                                        {
                                            for (int j = 15; j < 80; j++)
                                            {
                                                if ((Buf[i + j] >= 0x30) && (Buf[i + j] <= 0x39) 
                                                    && (Buf[i + j + 1] >= 0x30) && (Buf[i + j + 1] <= 0x39) 
                                                    && (Buf[i + j + 2] >= 0x30) && (Buf[i + j + 2] <= 0x39) 
                                                    && (Buf[i + j + 3] >= 0x30) && (Buf[i + j + 3] <= 0x39))
                                                {
                                                    // check VFD FW Version
                                                    for (int k = 0; k < 10; k++)
                                                        versionBytes[k] = Buf[i + j + k];
                                                    versionFound = true;
                                                    break;
                                                }
                                            }
                                        }

                                        if (versionFound)
                                            break;
                                    }

                                    // iMark starts at 4 and drops to 0 only when the number read
                                    // from versionBytes lies strictly between 15800 and 117000.
                                    // Only then do the post-update steps run. If no version was
                                    // found, versionBytes stays all zeros.
                                    iMark = 4;
                                    var iFw = ByteConverter.ToInt(versionBytes);
                                    if ((iFw > 15800) && (iFw < 117000))
                                        iMark = 0;

                                    if (bok)
                                    {
                                        if (iMark == 0) // upgrad firmware ok then
                                        {
                                            // Waits six seconds before the CKBuad_Firmware(false)
                                            // probe. After that, only when Firmware_type is 0 and
                                            // badvError is set, it runs Down_advSet with a fixed
                                            // command line that ends in fwModel plus "_cvq".
                                            Thread.Sleep(6000);
                                            if ((CKBuad_Firmware(false) != -1))
                                            {
                                                if (Firmware_type == 0 && badvError)
                                                {
                                                    var szMSG = @"C:\Program Files\FreeMotion Solutions\Optical Mouse.exe /s " + fwModel + @"_cvq";
                                                    Down_advSet(szMSG);
                                                }
                                            }
                                        }
                                    }

                                    break;
                                }

                            case "5008":
                                {
                                    // Firmware_type 0 uses UpdateLD960, and type 5 first calls
                                    // JumpToLD960_V3 and then runs the same update. Any other type
                                    // leaves bok true without sending anything.
                                    if (Firmware_type == 0)
                                    {
                                        bok = UpdateLD960(Buf);
                                    }
                                    else if (Firmware_type == 5 && iMark == 0)
                                    {
                                        bok = JumpToLD960_V3();
                                        if (bok)
                                        {
                                            sStatus = "Waiting...";
                                            label10.Text = "Progress: " + sStatus;
                                            FUprogressBar.Value = 0;
                                            // Pumps the UI message queue so the "Waiting..." label
                                            // and the reset bar are drawn before the blocking
                                            // 1.5-second sleep.
                                            Application.DoEvents();
                                            Thread.Sleep(1500);
                                            bok = UpdateLD960(Buf);
                                        }

                                        sStatus = string.Empty;
                                    }
                                    else if (Firmware_type == 5)
                                        bok = UpdateLD960_V2(Buf);

                                    // LCM960 Version Check
                                    for (int i = 0; i < 10; i++)
                                        versionBytes[i] = Buf[58860 + i];
                                    // The version is read from the ten bytes at 58860. The length
                                    // check above (at least 64528 bytes) keeps that read in range.
                                    // A value above 100 sets iMark to 5, which skips the follow-up
                                    // probe.
                                    iMark = ByteConverter.ToInt(versionBytes) > 100 ? 5 : 0;
                                    if (bok)
                                    {
                                        if (iMark == 0) // upgrad firmware ok then
                                        {
                                            Thread.Sleep(6000);
                                            if ((CKBuad_Firmware(false) != -1))
                                            {
                                                if (Firmware_type == 0 && badvError)
                                                {
                                                    var szMSG = @"C:\Program Files\FreeMotion Solutions\Optical Mouse.exe /s " + fwModel + @"_cvq";
                                                    Down_advSet(szMSG);
                                                }
                                            }
                                        }
                                    }

                                    break;
                                }

                            case "3008":
                                {
                                    // Files over 512 KiB, and Firmware_type 13 files of other
                                    // sizes, go here, with false as the second argument.
                                    bok = UpdateTD8XX(Buf, false);
                                    break;
                                }

                            default:
                                {
                                    // Firmware_type 6 gets an extra one-second pause before the
                                    // default update.
                                    if (Firmware_type == 6)
                                        Thread.Sleep(1000);
                                    bok = UpdateLD220(Buf);
                                    break;
                                }
                        }

                        if (bok)
                        {
                            // With the auto option checked, a successful update is followed by the
                            // two other download handlers, each called with null arguments. The
                            // null sender makes them skip their own prompts, as this method does,
                            // and 3 s and 1.5 s pauses separate the steps.
                            if (CK_Auto_C_F.Checked)
                            {
                                Thread.Sleep(3000);
                                // Jump SYNC Mode
                                DownCW_Bt_Click(null, null);
                                Thread.Sleep(1500);
                                DownFont_Bt_Click(null, null);
                            }

                            if (sender != null)
                                MessageBox.Show("The Firmware is upgraded ostopayan. !");
                        }
                        else
                        {
                            // bError is left set for the caller. This method never clears it.
                            bError = true;
                            MessageBox.Show("Firmware upgrade error. !");
                        }
                    }
                }
                else
                {
                    bError = true;
                    MessageBox.Show(@"Please click the ""..."" to select fimrware filename. !");
                }

            }
            finally
            {
                // Runs after every path, including the early returns for rejected files. It drops
                // the file buffer, resets the progress bar and label, and re-enables the form.
                Buf = null;
                GC.Collect();
                FUprogressBar.Value = FUprogressBar.Minimum = 0;
                label10.Text = "Ready";
                AllEnabled(true);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Sends a font file to the device's SD card over serial. Each exit path that opened the
        /// port closes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool UpdateFontTD8XX(byte[] Bin, bool vcom, string fileName)
        {
            // Two handshakes are possible. In VCOM mode the device is told to re-enumerate, and
            // the new USB serial port is searched for. Otherwise the same port is reused at 460800
            // baud after a different mode command.
            var CS = new CSerial();
            // The port name is the combo text up to its first space, and the baud rate is parsed
            // from the baud combo.
            var portName = COMselect_CB.Text.Substring(0, COMselect_CB.Text.IndexOf(' '));
            var baudRate = ByteConverter.ToInt(Baudselect_CB.Text);
            if (!CS.Open(portName, baudRate))
            {
                return false;
            }

            CS.ClearComPortBuff();
            label10.Text = "Progress: ";
            var comPort = "";

            // change download meida mode
            byte[] buffer;
            if (vcom)
            {
                CS.SendData(ByteConverter.ToByteArray("1B 5B 32 3B 32 35 00")); // ESC[2;25
                buffer = CS.ReadByte(1, 200);
                CS.Close();
                // Polls up to ten times, half a second apart, for a port whose id contains
                // "2E42&0020". If none is found, comPort stays empty and the method returns false.
                var reCount = 0;
                // Each record from GetPortInf is split into parts: the text before '#', the eight
                // characters after it, and, from nine characters past the '#', the text up to the
                // next space, which is taken as the port name. The loop stops at the first record
                // whose first part contains the fixed id.
                do
                {
                    Thread.Sleep(500);
                    // FIND COM PORT
                    var portInfo = OPOSReg.GetPortInf();
                    var iCOM = portInfo.Length;
                    rePortName = null;
                    reCOMport = null;
                    rePortPV = null;
                    rePortSN = null;
                    reCOMport = new string[iCOM];
                    rePortPV = new string[iCOM];
                    rePortSN = new string[iCOM];
                    for (int i = 0; i < iCOM; i++)
                    {
                        rePortPV[i] = portInfo[i].Substring(0, portInfo[i].IndexOf('#'));
                        rePortSN[i] = portInfo[i].Substring(rePortPV[i].Length + 1, 8);
                        portInfo[i] = portInfo[i].Substring(rePortPV[i].Length + 10);
                        reCOMport[i] = portInfo[i].Substring(0, portInfo[i].IndexOf(' '));
                        if (rePortPV[i].Contains("2E42&0020"))
                        {
                            comPort = reCOMport[i];
                            break;
                        }
                    }

                    reCount += 1;
                }
                while (!(comPort.Length > 0 || reCount >= 10));
            }
            else
            {
                comPort = portName;
                CS.SendData(ByteConverter.ToByteArray("1B 5B 32 3B 32 36 00"));
                buffer = CS.ReadByte(1, 200);
                CS.Close();
            }

            // An empty comPort, left when the VCOM search found nothing, skips straight to the
            // final return false.
            if (comPort.Length > 0)
            {
                Thread.Sleep(100);
                if (!CS.Open(comPort, 460800))
                {
                    AllEnabled(true);
                    label10.Text = "Port: " + comPort + " not found";
                    return false;
                }

                if (vcom)
                {
                    // In VCOM mode the device must answer this probe with 0xAA within 800 ms
                    // before any transfer starts.
                    CS.SendData(ByteConverter.ToByteArray("55 4D 44 4C"));
                    buffer = CS.ReadByte(1, 800);
                    if (buffer[0] != 0xAA)
                    {
                        CS.Close();
                        label10.Text = "USB / VCOM Error";
                        return false;
                    }
                }

                // Start Download
                var command = new byte[] { 0x1D, 0x49, 0xB0, 0x02 };
                // The target name depends only on whether the local file name contains "font.ubf".
                // The old file on the card is deleted first, followed by a one-second pause.
                string sFileName = "SD:\\FONT\\";
                if (fileName.Contains("font.ubf"))
                {
                    sFileName = sFileName + "FONT.UBF";
                }
                else
                {
                    sFileName = sFileName + "FONT.BIN";
                }

                mediaDeleteFile(CS, sFileName);
                Thread.Sleep(1000);
                var fileNameA = Encoding.GetEncoding(65001).GetBytes(sFileName);
                // Length-prefixed name: byte 0 holds the name length plus one, and the last byte
                // stays 0. "SD:\FONT\FONT.BIN" has 17 bytes, so it becomes 19 bytes that start
                // with 18.
                var fileNameP = new byte[fileNameA.Length + 2];
                Array.Copy(fileNameA, 0, fileNameP, 1, fileNameA.Length);
                fileNameP[0] = (byte)(fileNameA.Length + 1);
                FUprogressBar.Maximum = 100;
                FUprogressBar.Value = 0;
                try
                {
                    int packetLen = 8192;
                    int timeMax = 6000;      // 6 sec
                    // Four little-endian length bytes and a trailing zero. A length of 70000
                    // (0x11170) gives 70 11 01 00 00.
                    var DataLen = new byte[] { (byte)(Bin.Length & 0xFF), (byte)((Bin.Length >> 8) & 0xFF), (byte)((Bin.Length >> 16) & 0xFF), (byte)((Bin.Length >> 24) & 0xFF), 0x00 };
                    // Rounds up. 70000 bytes at 8192 per packet give 8 full packets plus one of
                    // 4464 bytes, 9 in all.
                    int packetCount = Bin.Length / packetLen + (Bin.Length % packetLen > 0 ? 1 : 0);
                    int nCurrent = 0;
                    var crc32 = Crc32Hasher.Create();
                    byte[] crc = crc32.ComputeHash(Bin);
                    // The header is the command, the prefixed name, the checksum of the whole file
                    // and the length bytes. A reply of 0 means the device accepted the header.
                    CS.SendData(command.Concat(fileNameP).Concat(crc).Concat(DataLen).ToArray(), false);
                    buffer = CS.ReadByte(1, 200);
                    if (buffer[0] == 0)
                    {
                        int Count = Bin.Length;
                        int nStart = 0;
                        label10.Text = "Start Update";
                        // Each packet is written and then acknowledged with 0xAA within 10 s. A
                        // 0x12 reply resends the same packet, because nStart and nCurrent are not
                        // advanced. Any other reply closes the session with the mode's exit
                        // commands and reports a timeout.
                        while (nStart < Count)
                        {
                            if (Count - nStart < packetLen)
                            {
                                CS.ComPortWrite(Bin, nStart, Count - nStart); // piont in array ,length
                            }
                            else
                            {
                                CS.ComPortWrite(Bin, nStart, packetLen); // piont in array ,length
                            }

                            buffer = CS.ReadByte(1, 10000);
                            if (buffer[0] != 0xAA)
                            {
                                if (buffer[0] == 0x12)
                                {
                                    continue;
                                }

                                if (CS.IsOpen)
                                {
                                    if (vcom)
                                    {
                                        // VCOM 
                                        CS.SendData(ByteConverter.ToByteArray("1b 5b 35 3b 35 33"));
                                        buffer = CS.ReadByte(1, 200);
                                    }
                                    else
                                    {
                                        // COM
                                        CS.SendData(CMD.ReStart_R);
                                        CS.SendData(ByteConverter.ToByteArray("1b 5b 32 6a"));
                                        buffer = CS.ReadByte(1, 200);
                                    }

                                    CS.Close();
                                }

                                label10.Text = "Timeout";
                                return false;
                            }

                            if (Count - nStart < packetLen)
                            {
                                nStart += Count - nStart;
                            }
                            else
                            {
                                nStart += packetLen;
                            }

                            // Progress uses the count from before this packet. The last of 9
                            // packets therefore shows 8/9 = 88%, and the bar is set to 100 only
                            // after the loop.
                            FUprogressBar.Value = (int)(nCurrent / (float)packetCount * 100f);
                            label10.Text = "Updating Image... " + FUprogressBar.Value.ToString() + "%";
                            nCurrent += 1;
                        }

                        if (CS.IsOpen)
                        {
                            if (nStart == Count)
                            {
                                // successful
                                FUprogressBar.Value = 100;
                                // After the last packet the device has up to 6 s to return a final
                                // status, where 0 means success. Success sends the restart command
                                // pair; failure sends the mode's exit commands instead.
                                buffer = CS.ReadByte(1, timeMax);
                                if (buffer[0] != 0)
                                {
                                    if (vcom)
                                    {
                                        // VCOM 
                                        CS.SendData(ByteConverter.ToByteArray("1b 5b 35 3b 35 33"));
                                        buffer = CS.ReadByte(1, 200);
                                    }
                                    else
                                    {
                                        // COM
                                        CS.SendData(CMD.ReStart_R);
                                        CS.SendData(ByteConverter.ToByteArray("1b 5b 32 6a"));
                                        buffer = CS.ReadByte(1, 200);
                                    }

                                    CS.Close();
                                    label10.Text = "Media Data update Fail";
                                    return false;
                                }
                                else
                                {
                                    CS.SendData(CMD.ReStart_R);
                                    CS.SendData(ByteConverter.ToByteArray("1b 5b 32 6a"));
                                    buffer = CS.ReadByte(1, 200);
                                    CS.Close();
                                    return true;
                                }
                            }
                            else if (vcom)
                            {
                                // VCOM 
                                CS.SendData(ByteConverter.ToByteArray("1b 5b 35 3b 35 33"));
                                buffer = CS.ReadByte(1, 200);
                            }
                            else
                            {
                                // COM
                                CS.SendData(CMD.ReStart_R);
                                CS.SendData(ByteConverter.ToByteArray("1b 5b 32 6a"));
                                buffer = CS.ReadByte(1, 200);
                            }

                            CS.Close();
                            return false;
                        }
                    }
                    else if (CS.IsOpen)
                    {
                        // A non-zero reply to the header only sends the restart command and
                        // reports failure.
                        CS.SendData(CMD.ReStart_R); // restat
                        buffer = CS.ReadByte(1, 200);
                        CS.Close();
                        return false;
                    }
                }
                catch (Exception)
                {
                    // Some exception has occurred when writing to the serial port.
                    CS.Close();
                    return false;
                }
            }

            return false;
        }
    }
}
