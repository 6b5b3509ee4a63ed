/*
 * Handlers on the main form that send font and code-page images to a display over a serial port,
 * and that set the font colours, the brightness and the logo file. The three upload handlers
 * follow one pattern: lock the form with AllEnabled(false), take the data from a file the user
 * picks or from a bundled resource, open a CSerial, send a start command, then stream the data in
 * 256-byte pages, each of which must be answered with the byte 170. In each of them a finally
 * block closes the port, resets FUprogressBar and label10, unlocks the form and reports a failure
 * only after that. The two colour handlers share the customFTColorarry field and save it to
 * Settings. The logo handler enables BT_logofileUpdate only for a file of at most 1 MB.
 */
#pragma warning disable 109

namespace VFD_Setup
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Forms;
    using VFD_Setup.Properties;

    public partial class Form1 : Form
    {
        /// <summary>
        /// Sends one font image as a single stream: the user's .bin file when the dialog is shown
        /// and a file is chosen, otherwise the bundled 16x16 resource. It opens the port at a fixed
        /// 115200 baud and does not use Baudselect_CB. It sends the three-byte start command, waits
        /// through a fixed pause, then writes the data block by block and stops at the first block
        /// that is not acknowledged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button9_Click(object sender, EventArgs e)
        {
            bool failed = false;
            byte[] fontData = null;
            CSerial cSerial = new CSerial();
            this.FUprogressBar.Minimum = 0;
            this.FUprogressBar.Value = 0;
            // 8192 is only a starting maximum; it is replaced by the real block count once the
            // data size is known.
            this.FUprogressBar.Maximum = 8192;
            try
            {
                this.label10.Text = "FW Updating...";
                Application.DoEvents();
                // The form stays locked until the finally block runs, which also happens on the
                // cancel return below.
                this.AllEnabled(false);
                double percent = 0.0;
                // Counts matching files directly in the startup folder only; subfolders are not
                // searched.
                int codePageFileCount = Directory.GetFiles(Application.StartupPath, "BIN_*.*").Length + Directory.GetFiles(Application.StartupPath, "CHT_*.*").Length + Directory.GetFiles(Application.StartupPath, "GB_*.*").Length;
                bool hasCodePageFolder = Directory.Exists(Application.StartupPath + "\\CodePages");
                // & binds tighter than ||, so the dialog opens when (auto is unchecked and a
                // CodePages folder exists) or when any BIN_, CHT_ or GB_ file was found. This
                // holds even with auto checked.
                if (!this.CK_Auto_C_F.Checked & hasCodePageFolder || codePageFileCount > 0)
                {
                    OpenFileDialog openFileDialog = new OpenFileDialog();
                    openFileDialog.InitialDirectory = Application.StartupPath + (hasCodePageFolder ? "\\CodePages" : "");
                    openFileDialog.Filter = "Code page File(*.bin)|*.bin";
                    openFileDialog.Title = "Code page Load";
                    openFileDialog.ShowDialog();
                    // Cancelling leaves FileName empty, so the method returns without touching the
                    // port; the finally block still resets and unlocks the form.
                    if (openFileDialog.FileName.Length > 0)
                    {
                        FileStream fileStream = new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read);
                        fontData = new byte[fileStream.Length];
                        // The whole file is read with one Read call sized to the stream length,
                        // cast to int.
                        fileStream.Read(fontData, 0, (int)fileStream.Length);
                        fileStream.Close();
                    }
                    else
                        return;
                }
                // fontData is still null here only when the dialog was skipped, because a
                // cancelled dialog has already returned.
                if (fontData == null)
                    fontData = Resources.LCM_Unicode_16x16_110;
                Thread.Sleep(500);
                Application.DoEvents();
                // The port name is the text before the first space of the combo entry, so the
                // entry must contain a space. Otherwise IndexOf gives -1 and Substring throws.
                string portName = this.COMselect_CB.Text.Substring(0, this.COMselect_CB.Text.IndexOf(' '));
                cSerial.Open(portName, 115200);
                byte[] command = new byte[3]
                {
                    29,
                    73,
                    208
                };
                cSerial.SendData(command, false);
                this.label10.Text = "Updating...";
                // Thirteen passes of a 3-second sleep give roughly 39 seconds before the first
                // block is sent. label10 shows the pass number 0 to 12, and the result of ReadByte
                // is not examined.
                for (int j = 0; j < 13; j++)
                {
                    Thread.Sleep(3000);
                    cSerial.ReadByte(12, 800, 0);
                    this.label10.Text = j.ToString();
                    Application.DoEvents();
                }
                // Integer division drops any tail shorter than 256 bytes. For example, an
                // 8,300-byte file gives 32 blocks, and its last 108 bytes are never written.
                int blockCount = fontData.Length / 256;
                this.FUprogressBar.Maximum = blockCount;
                for (int i = 0; i < blockCount; i++)
                {
                    cSerial.ComPortWrite(fontData, 256 * i, 256);
                    // Each block must be answered with 170. Any other byte sets failed and ends
                    // the loop, and the message is then shown from the finally block.
                    if (cSerial.ReadByte(1, 1000, 0)[0] != 170)
                    {
                        failed = true;
                        break;
                    }
                    this.FUprogressBar.Value++;
                    // Example: block 16 of 32 gives 50.0, shown as "50"; the "00" format pads
                    // values under 10, so 5 appears as "05".
                    percent = this.FUprogressBar.Value * 100.0 / this.FUprogressBar.Maximum;
                    this.label10.Text = "Updating(" + percent.ToString("00") + "%)";
                    Application.DoEvents();
                }
                Application.DoEvents();
            }
            finally
            {
                // Every exit passes through here: normal end, cancel return or exception. The port
                // is closed and the UI is restored in each case.
                fontData = null;
                GC.Collect();
                cSerial.Close();
                this.FUprogressBar.Value = 0;
                this.label10.Text = "IDLE";
                this.AllEnabled(true);
                Application.DoEvents();
                // The failure message comes after the form is unlocked and label10 is back to
                // IDLE.
                if (failed)
                    MessageBox.Show("Unsupported 1517 FW!");
            }
        }

        /// <summary>
        /// Sends up to four code-page images, slots 1 to 4, one after another. Each uses its own
        /// four-byte start command, ending in 241 to 244. Each slot's data comes from a file found
        /// beside the picked file or, if none was found, from a bundled CP950, CP936, CP949 or
        /// CP932 resource.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button10_Click(object sender, EventArgs e)
        {
            bool failed = false;
            byte[] fontData = null;
            CSerial cSerial = new CSerial();
            try
            {
                this.AllEnabled(false);
                // Slot 0 holds the file the user picked and slots 1 to 4 hold companions found in
                // its folder. An empty string marks a slot with no file.
                string[] selectedFiles = new string[5]
                {
                    "",
                    "",
                    "",
                    "",
                    ""
                };
                bool hasCodePageFolder = Directory.Exists(Application.StartupPath + "\\CodePages");
                // Same precedence as in button9: the dialog shows when auto is unchecked with a
                // CodePages folder present, or when any BIG5_ file sits in the startup folder.
                if (!this.CK_Auto_C_F.Checked & hasCodePageFolder || Directory.GetFiles(Application.StartupPath, "BIG5_*.*").Length != 0)
                {
                    OpenFileDialog openFileDialog = new OpenFileDialog();
                    openFileDialog.InitialDirectory = Application.StartupPath + (hasCodePageFolder ? "\\CodePages" : "");
                    openFileDialog.Filter = "TASK-550M Code page File(*.bin)|BIG5_*.bin;*550M.bin|TASK-300M Code page File(*.bin)|BIG5_*.bin;*300M.bin|GB2312/GBK File(*.bin)|GB_*.bin;*300M.bin|BIG5_Korea_950 File(*.bin)|BIG5_Korea_*.bin;*550M.bin;*300M.bin";
                    openFileDialog.Title = "Code page Load";
                    openFileDialog.ShowDialog();
                    if (openFileDialog.FileName.Length > 0)
                    {
                        selectedFiles[0] = openFileDialog.FileName;
                        // Cuts the file name off the full path to get its folder. For example,
                        // X:\Fonts\BIG5_A.bin becomes X:\Fonts\ with the separator kept.
                        string folder = openFileDialog.FileName.Substring(0, openFileDialog.FileName.LastIndexOf(openFileDialog.SafeFileName));
                        string[] files = Directory.GetFiles(folder, "BIG5_*.*");
                        foreach (string file in files)
                        {
                            // Contains is case-sensitive, and the checks run in order, so a path
                            // matching several names goes to the first one tested. If two files
                            // match the same name, the later one in the list wins the slot.
                            if (file.Contains("BIGFONT.BIN"))
                                selectedFiles[1] = file;
                            else if (file.Contains("CP864.BIN"))
                                selectedFiles[2] = file;
                            else if (file.Contains("CP950.BIN"))
                                selectedFiles[3] = file;
                            else if (file.Contains("CP950Font.bin"))
                                selectedFiles[4] = file;
                        }
                    }
                    else
                        return;
                }
                int pageCount = 192;
                double percent = 0.0;
                int firstPageCount = selectedFiles[0].Length > 0 ? 108 : 62;
                // With DownCW_CK checked only one 192-page file is expected. Otherwise the maximum
                // is 768 (four files of 192 pages) plus 108 or 62.
                this.FUprogressBar.Maximum = this.DownCW_CK.Checked ? pageCount : 768 + firstPageCount;
                this.FUprogressBar.Minimum = 0;
                this.FUprogressBar.Value = 0;
                byte[] command = new byte[3]
                {
                    28,
                    189,
                    241
                };
                this.label10.Text = "FW Updating...";
                // The loop starts at 1, so slot 0, the picked file itself, is not sent by this
                // handler.
                for (int index = 1; index < 5; index++)
                {
                    string portName = this.COMselect_CB.Text.Substring(0, this.COMselect_CB.Text.IndexOf(' '));
                    string model = this.Model_CB.SelectedItem.ToString();
                    Application.DoEvents();
                    switch (index)
                    {
                        case 1:
                            pageCount = 192;
                            command = new byte[4]
                            {
                                29,
                                73,
                                225,
                                241
                            };
                            this.sStatus = "BIG5_DFN_550M.BIN";
                            // A null here is replaced by the file contents read just below,
                            // because that read runs under the same non-empty test.
                            fontData = selectedFiles[index].Length > 0 ? null : Resources.CP950;
                            break;
                        case 2:
                            pageCount = 192;
                            command = new byte[4]
                            {
                                29,
                                73,
                                225,
                                242
                            };
                            this.sStatus = "GB_DFN.BIN";
                            fontData = selectedFiles[index].Length > 0 ? null : Resources.CP936;
                            break;
                        case 3:
                            pageCount = 192;
                            command = new byte[4]
                            {
                                29,
                                73,
                                225,
                                243
                            };
                            this.sStatus = "BIG5_Korea_950.BIN";
                            fontData = selectedFiles[index].Length > 0 ? null : Resources.CP949;
                            break;
                        case 4:
                            pageCount = 192;
                            command = new byte[4]
                            {
                                29,
                                73,
                                225,
                                244
                            };
                            this.sStatus = "BIG5_Japan_932.BIN";
                            fontData = selectedFiles[index].Length > 0 ? null : Resources.CP932;
                            break;
                    }
                    if (selectedFiles[index].Length > 0)
                    {
                        FileStream fileStream = new FileStream(selectedFiles[index], FileMode.Open, FileAccess.Read);
                        fontData = new byte[fileStream.Length];
                        fileStream.Read(fontData, 0, (int)fileStream.Length);
                        fileStream.Close();
                    }
                    // The port is first opened at the user's baud and closed at once, then
                    // reopened at 115200 for the command and the data.
                    cSerial.Open(portName, ByteConverter.ToInt(this.Baudselect_CB.Text));
                    cSerial.Close();
                    cSerial.Open(portName, 115200);
                    cSerial.SendData(command, false);
                    // The start command must be answered with 170 within the 5000 timeout. The
                    // return still runs the finally block, which shows the failure message.
                    if (cSerial.ReadByte(1, 5000, 0)[0] != 170)
                    {
                        failed = true;
                        return;
                    }
                    byte reply = 0;
                    for (int page = 0; page < pageCount; page++)
                    {
                        // Page n covers bytes 256n to 256n+255. With 192 pages the loop addresses
                        // bytes up to offset 49,151.
                        cSerial.ComPortWrite(fontData, 256 * page, 256);
                        reply = cSerial.ReadByte(1, 1000, 0)[0];
                        // 187 ends the current file early without marking failure, so the loop
                        // moves on to the next slot.
                        if (reply == 187)
                            break;
                        if (reply != 170)
                        {
                            failed = true;
                            break;
                        }
                        this.FUprogressBar.Value++;
                        // The percentage is computed in integers before it becomes a double. For
                        // example, 50 * 100 / 830 gives 6, not 6.02.
                        percent = this.FUprogressBar.Value * 100 / this.FUprogressBar.Maximum;
                        this.label10.Text = "Updating(" + percent.ToString() + "%) " + this.sStatus;
                        Application.DoEvents();
                    }
                    // The port is closed and the data dropped after each file, and the next
                    // iteration reopens the port from scratch.
                    cSerial.Close();
                    Thread.Sleep(200);
                    fontData = null;
                    GC.Collect();
                    Application.DoEvents();
                    // With DownCW_CK checked only the first file of this loop (index 1) is sent; after
                    // a failed page no further file is sent.
                    if (this.DownCW_CK.Checked || failed)
                        break;
                }
            }
            finally
            {
                fontData = null;
                GC.Collect();
                cSerial.Close();
                this.FUprogressBar.Value = 0;
                this.label10.Text = "IDLE";
                this.sStatus = string.Empty;
                this.AllEnabled(true);
                Application.DoEvents();
                if (failed)
                    MessageBox.Show("Unsupported 1517 FW!");
            }
        }

        /// <summary>
        /// Sends up to five code-page images, slots 0 to 4, where slot 0 is the picked file or the
        /// bundled Codepage_107 data. The start commands depend on the model: TD-820 uses four-byte
        /// commands beginning 29, 73, and other models use 28, 188 or 28, 189, x. For other models
        /// the handshake also depends on Firmware_type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button11_Click(object sender, EventArgs e)
        {
            bool failed = false;
            byte[] fontData = null;
            CSerial cSerial = new CSerial();
            try
            {
                this.AllEnabled(false);
                string[] selectedFiles = new string[5]
                {
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty
                };
                bool hasCodePageFolder = Directory.Exists(Application.StartupPath + "\\CodePages");
                // This test matches button10's: auto unchecked with a CodePages folder present, or
                // any BIG5_ file in the startup folder.
                if (!this.CK_Auto_C_F.Checked & hasCodePageFolder || Directory.GetFiles(Application.StartupPath, "BIG5_*.*").Length != 0)
                {
                    OpenFileDialog openFileDialog = new OpenFileDialog();
                    openFileDialog.InitialDirectory = Application.StartupPath + (hasCodePageFolder ? "\\CodePages" : "");
                    openFileDialog.Filter = "TASK-550M Code page File(*.bin)|BIG5_*.bin;*550M.bin|TASK-300M Code page File(*.bin)|BIG5_*.bin;*300M.bin|GB2312/GBK File(*.bin)|GB_*.bin;*300M.bin|BIG5_Korea_950 File(*.bin)|BIG5_Korea_*.bin;*550M.bin;*300M.bin";
                    openFileDialog.Title = "Code page Load";
                    openFileDialog.ShowDialog();
                    if (openFileDialog.FileName.Length > 0)
                    {
                        selectedFiles[0] = openFileDialog.FileName;
                        string folder = openFileDialog.FileName.Substring(0, openFileDialog.FileName.LastIndexOf(openFileDialog.SafeFileName));
                        string[] files = Directory.GetFiles(folder, "BIG5_*.*");
                        foreach (string file in files)
                        {
                            if (file.Contains("BIGFONT.BIN"))
                                selectedFiles[1] = file;
                            else if (file.Contains("CP864.BIN"))
                                selectedFiles[2] = file;
                            else if (file.Contains("CP950.BIN"))
                                selectedFiles[3] = file;
                            else if (file.Contains("CP950Font.bin"))
                                selectedFiles[4] = file;
                        }
                    }
                    else
                        return;
                }
                int pageCount = 192;
                double percent = 0.0;
                // 108 pages when the user picked a file, 62 when the bundled data is used; for a
                // picked file pageCount is later worked out from the data, and the progress bar
                // is then resized to it.
                int firstPageCount = selectedFiles[0].Length > 0 ? 108 : 62;
                // With DownCW_CK checked only slot 0 is sent, so the maximum is that file's page
                // count. Otherwise it is 768 for slots 1 to 4 plus the slot 0 count.
                this.FUprogressBar.Maximum = this.DownCW_CK.Checked ? firstPageCount : 768 + firstPageCount;
                this.FUprogressBar.Minimum = 0;
                this.FUprogressBar.Value = 0;
                byte[] command = new byte[3]
                {
                    28,
                    189,
                    241
                };
                byte[] ack = new byte[1]
                {
                    170
                };
                this.label10.Text = "FW Updating...";
                // Five iterations, so slot 0 is sent here first, unlike in button10.
                for (int index = 0; index < 5; index++)
                {
                    string portName = this.COMselect_CB.Text.Substring(0, this.COMselect_CB.Text.IndexOf(' '));
                    string model = this.Model_CB.SelectedItem.ToString();
                    Application.DoEvents();
                    // The model is read on every iteration, so it must stay selected; SelectedItem
                    // is used without a null check.
                    if (model == "TD-820")
                    {
                        switch (index)
                        {
                            case 0:
                                // Slot 0 starts with 108 or 62 pages; for a picked file this is
                                // replaced further down by a count taken from the data.
                                pageCount = firstPageCount;
                                command = new byte[3]
                                {
                                    29,
                                    73,
                                    224
                                };
                                this.sStatus = "Codepage_107.bin";
                                fontData = selectedFiles[index].Length > 0 ? null : Resources.Codepage_107;
                                break;
                            case 1:
                                pageCount = 192;
                                command = new byte[4]
                                {
                                    29,
                                    73,
                                    225,
                                    241
                                };
                                this.sStatus = "BIG5_DFN_550M.BIN";
                                fontData = selectedFiles[index].Length > 0 ? null : Resources.CP950;
                                break;
                            case 2:
                                pageCount = 192;
                                command = new byte[4]
                                {
                                    29,
                                    73,
                                    225,
                                    242
                                };
                                this.sStatus = "GB_DFN.BIN";
                                fontData = selectedFiles[index].Length > 0 ? null : Resources.CP936;
                                break;
                            case 3:
                                pageCount = 192;
                                command = new byte[4]
                                {
                                    29,
                                    73,
                                    225,
                                    243
                                };
                                this.sStatus = "BIG5_Korea_950.BIN";
                                fontData = selectedFiles[index].Length > 0 ? null : Resources.CP949;
                                break;
                            case 4:
                                pageCount = 192;
                                command = new byte[4]
                                {
                                    29,
                                    73,
                                    225,
                                    244
                                };
                                this.sStatus = "BIG5_Japan_932.BIN";
                                fontData = selectedFiles[index].Length > 0 ? null : Resources.CP932;
                                break;
                        }
                    }
                    else
                    {
                        switch (index)
                        {
                            case 0:
                                pageCount = firstPageCount;
                                command = new byte[2]
                                {
                                    28,
                                    188
                                };
                                this.sStatus = "Codepage_107.bin";
                                fontData = selectedFiles[index].Length > 0 ? null : Resources.Codepage_107;
                                break;
                            case 1:
                                pageCount = 192;
                                command = new byte[3]
                                {
                                    28,
                                    189,
                                    241
                                };
                                this.sStatus = "BIG5_DFN_550M.BIN";
                                fontData = selectedFiles[index].Length > 0 ? null : Resources.CP950;
                                break;
                            case 2:
                                pageCount = 192;
                                command = new byte[3]
                                {
                                    28,
                                    189,
                                    242
                                };
                                this.sStatus = "GB_DFN.BIN";
                                fontData = selectedFiles[index].Length > 0 ? null : Resources.CP936;
                                break;
                            case 3:
                                pageCount = 192;
                                command = new byte[3]
                                {
                                    28,
                                    189,
                                    243
                                };
                                this.sStatus = "BIG5_Korea_950.BIN";
                                fontData = selectedFiles[index].Length > 0 ? null : Resources.CP949;
                                break;
                            case 4:
                                pageCount = 192;
                                command = new byte[3]
                                {
                                    28,
                                    189,
                                    244
                                };
                                this.sStatus = "BIG5_Japan_932.BIN";
                                fontData = selectedFiles[index].Length > 0 ? null : Resources.CP932;
                                break;
                        }
                    }
                    if (selectedFiles[index].Length > 0)
                    {
                        FileStream fileStream = new FileStream(selectedFiles[index], FileMode.Open, FileAccess.Read);
                        fontData = new byte[fileStream.Length];
                        fileStream.Read(fontData, 0, (int)fileStream.Length);
                        fileStream.Close();
                    }
                    // Every branch below starts from a port opened at the user's chosen baud.
                    cSerial.Open(portName, ByteConverter.ToInt(this.Baudselect_CB.Text));
                    // TD-820 switches straight to 115200 after a 50 ms pause, then sends the
                    // command. The 170 reply is checked after the page count is worked out.
                    if (model == "TD-820")
                    {
                        cSerial.Close();
                        Thread.Sleep(50);
                        cSerial.Open(portName, 115200);
                        cSerial.SendData(command, false);
                    }
                    else if (this.Firmware_type == 0)
                    {
                        // Firmware type 0 receives the command at the user's baud. The port then
                        // reopens at 115200 after 500 ms, and Check_return must report the 170
                        // reply before the usual 170 check below also runs.
                        cSerial.SendData(command, false);
                        cSerial.Close();
                        Thread.Sleep(500);
                        cSerial.Open(portName, 115200);
                        if (!cSerial.Check_return(ack, 170, 1))
                        {
                            failed = true;
                            return;
                        }
                    }
                    else
                    {
                        // Other firmware types must first answer Check_return with the "37" bytes
                        // and 95 at the user's baud. Only then is the port reopened and the
                        // command sent.
                        if (!cSerial.Check_return(ByteConverter.ToByteArray("37"), 95, 1))
                        {
                            failed = true;
                            return;
                        }
                        cSerial.Close();
                        Thread.Sleep(150);
                        cSerial.Open();
                        cSerial.SendData(command, false);
                    }
                    // For a user-picked first file the page count comes from the data, not the
                    // fixed value: blocks are scanned two at a time and counting stops at the
                    // first all-zero block. Example: a 30,720-byte file has 120 blocks; if block
                    // 100 is all zero, pageCount ends at 100. A last odd block counts as 1.
                    if (index == 0 && selectedFiles[0].Length > 0)
                    {
                        pageCount = 0;
                        int blockCount = fontData.Length / 256;
                        // Only the even block of each pair is tested. An odd block that is all
                        // zero is still counted when the block before it has data.
                        for (int block = 0; block < blockCount; block += 2)
                        {
                            bool hasData = false;
                            for (int offset = 0; offset < 256; offset++)
                            {
                                if (fontData[block * 256 + offset] != 0)
                                {
                                    hasData = true;
                                    break;
                                }
                            }
                            if (hasData)
                                pageCount += Math.Min(2, blockCount - block);
                            else
                                break;
                        }
                        // The bar is shifted by the difference from the estimate. For example, a
                        // maximum of 876 (768 + 108) with a scanned count of 100 becomes 868.
                        this.FUprogressBar.Maximum += pageCount - firstPageCount;
                    }
                    // The 170 reply to the start command is read after the scan, so the scan time
                    // counts against the 5000 timeout only if the reply arrives later.
                    if (cSerial.ReadByte(1, 5000, 0)[0] != 170)
                    {
                        failed = true;
                        return;
                    }
                    byte reply = 0;
                    // The pages sent for slot 0 equal the scanned count, so trailing all-zero data
                    // after the first empty even block is never written.
                    for (int page = 0; page < pageCount; page++)
                    {
                        cSerial.ComPortWrite(fontData, 256 * page, 256);
                        reply = cSerial.ReadByte(1, 1000, 0)[0];
                        if (reply == 187)
                            break;
                        if (reply != 170)
                        {
                            failed = true;
                            break;
                        }
                        this.FUprogressBar.Value++;
                        percent = this.FUprogressBar.Value * 100 / this.FUprogressBar.Maximum;
                        this.label10.Text = "Updating(" + percent.ToString() + "%) " + this.sStatus;
                        Application.DoEvents();
                    }
                    cSerial.Close();
                    Thread.Sleep(200);
                    fontData = null;
                    GC.Collect();
                    Application.DoEvents();
                    // With DownCW_CK checked only the first file (index 0) is sent; after a failed
                    // page no further file is sent.
                    if (this.DownCW_CK.Checked || failed)
                        break;
                }
            }
            finally
            {
                fontData = null;
                GC.Collect();
                cSerial.Close();
                this.FUprogressBar.Value = 0;
                this.label10.Text = "IDLE";
                this.sStatus = string.Empty;
                this.AllEnabled(true);
                Application.DoEvents();
                if (failed)
                    MessageBox.Show("Unsupported 1517 FW!");
            }
        }

        /// <summary>
        /// Picks the text colour. The dialog opens on the current swatch colour and the shared
        /// custom colours, and cancelling leaves everything unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PB_FontColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.Color = this.PB_FontColor.BackColor;
            colorDialog.AllowFullOpen = true;
            colorDialog.CustomColors = this.customFTColorarry;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.PB_FontColor.BackColor = colorDialog.Color;
                this.LB_fontColorDemo.ForeColor = colorDialog.Color;
                // The custom colours are stored back into the shared field, so colours added in
                // either colour dialog appear in both.
                this.customFTColorarry = colorDialog.CustomColors;
                // Custom colours are saved as their int values joined by commas and written to the
                // user settings at once.
                string colorSet = string.Join(",", colorDialog.CustomColors.Select(x => x.ToString()).ToArray());
                Settings.Default.ColorSet = colorSet;
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Picks the background colour in the same way as the text colour, but applies it to the
        /// demo label's BackColor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PB_FontbgColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.Color = this.PB_FontbgColor.BackColor;
            colorDialog.AllowFullOpen = true;
            colorDialog.CustomColors = this.customFTColorarry;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.PB_FontbgColor.BackColor = colorDialog.Color;
                this.LB_fontColorDemo.BackColor = colorDialog.Color;
                this.customFTColorarry = colorDialog.CustomColors;
                string colorSet = string.Join(",", colorDialog.CustomColors.Select(x => x.ToString()).ToArray());
                Settings.Default.ColorSet = colorSet;
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Sets the brightness by changing byte 4 of the TD-820 brightness command and sending it.
        /// A second three-byte command follows on the same connection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CB_Brightness_SelectedIndexChanged(object sender, EventArgs e)
        {
            byte[] brightnessCommand = CMD.ChangeBrightness_TD820;
            // The list index maps to steps of 10: index 0 gives 10 and index 9 gives 100.
            brightnessCommand[4] = (byte)((this.CB_Brightness.SelectedIndex + 1) * 10);
            CSerial cSerial = new CSerial();
            string portName = this.COMselect_CB.Text.Substring(0, this.COMselect_CB.Text.IndexOf(' '));
            // If the port does not open, nothing is sent and no message is shown.
            if (cSerial.Open(portName, ByteConverter.ToInt(this.Baudselect_CB.Text)))
            {
                // Clears the port buffer before the brightness command, so nothing left over from
                // earlier traffic is still pending.
                cSerial.ClearComPortBuff();
                cSerial.SendData(brightnessCommand, false);
                byte[] data = new byte[3]
                {
                    29,
                    73,
                    241
                };
                cSerial.SendData(data, false);
                cSerial.Close();
                // The warning appears only for the seventh entry or later, index 6 and up, which
                // is a value of 70 or more.
                if (this.CB_Brightness.SelectedIndex >= 6)
                {
                    string text = "Brightness set as " + this.CB_Brightness.Text + "\r\n for a little while...";
                    string caption = "";
                    MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Lets the user pick a logo image and enables BT_logofileUpdate only when the file is at
        /// most 1,048,576 bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BT_logofileLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Display logo image File (*.jpg,*.gif,*.png,*.bmp) | *.jpg;*.gif;*.png;*.bmp";
            openFileDialog.Title = "Display Image Load";
            openFileDialog.ShowDialog();
            // On cancel the text box keeps its old path, and the update button keeps its old
            // state.
            if (openFileDialog.FileName.Length > 0)
                this.TB_logofilePath.Text = openFileDialog.FileName;
            // An empty FileName fails File.Exists, so a cancelled dialog skips the size check.
            if (File.Exists(openFileDialog.FileName))
            {
                FileStream fileStream = new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read);
                // The limit is 1,048,576 bytes (1 MB); a file of exactly that size is accepted.
                if (fileStream.Length > 1048576)
                {
                    this.BT_logofileUpdate.Enabled = false;
                    string text = "Image File Size Must be Lower 1M Byte..Please Select another file!";
                    string caption = "File Size too Large";
                    MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    this.BT_logofileUpdate.Enabled = true;
                }
                fileStream.Close();
            }
        }
    }
}
