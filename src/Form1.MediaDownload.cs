/*
 * Sends media files to a device over a serial port from a BackgroundWorker, then, on the UI
 * thread, writes the device playlist, reads it back and compares it with the local list.
 * mediaDownloadProcess pings the device and reopens the port at 460800 baud. It deletes the named
 * files and streams each upload as a header followed by 8192-byte packets, each answered by one
 * reply byte. With the port still open at the end, it passes the port to
 * mediaDownload_bgWorker_ProgressChanged and blocks on lockbgwork until that handler has run
 * mediaPlayListDownload, getMediaList and checkFileStatus. It then restarts the device and closes
 * the port.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace VFD_Setup {
    public partial class Form1 : Form {
        /// <summary>
        /// Runs as the worker's DoWork. The argument list is laid out as: port name, baud rate,
        /// upload count N, N file names, the delete count, then that many names to delete.
        /// </summary>
        void mediaDownloadProcess(object sender, DoWorkEventArgs e) {
            CSerial serial = new CSerial();
            List<object> arg = e.Argument as List<object>;
            string COM = (string)arg[0];
            int nSpeed = (int)arg[1];
            int uploadCount = (int)arg[2];
            bool isVFD7200 = false;
            string VFDportname = "";
            // The first exchange uses the caller's baud rate; a failed open shows a message and
            // ends the worker with nothing sent.
            if (!serial.Open(COM, nSpeed)) {
                MessageBox.Show("装置没有相应あつ请核实情况quot");
                return;
            }

            // The buffer is emptied so that the single byte read next is the reply to this command
            // and not leftover input.
            serial.ClearComPortBuff();

            byte[] data;
            if (isVFD7200) {
                serial.SendData(ByteConverter.ToByteArray("\a@VFDUSBARM\a"), false);
                data = serial.ReadByte(1, 200, 0);
            }
            else {
                serial.SendData(ByteConverter.ToByteArray("35033951"), false);
                data = serial.ReadByte(1, 200, 0);
                // With isVFD7200 false, the transfer port is the same port just used, so no port
                // search is needed.
                VFDportname = COM;
            }
            serial.Close();
            int pollCount = 0;
            DateTime now = DateTime.Now;
            if (isVFD7200) {
                // Polls the system port list every 500 ms, at most 10 times, until an entry whose
                // id text holds the given USB id string is found.
                do {
                    Thread.Sleep(500);
                    string[] pInfDatas = OPOSReg.GetPortInf();
                    int portCount = pInfDatas.Length;
                    // These are form fields, so they are replaced on every poll and afterwards
                    // hold the list from the last poll.
                    rePortPV = reCOMport = rePortName = rePortSN = null;
                    reCOMport = new string[portCount];
                    rePortPV = new string[portCount];
                    rePortSN = new string[portCount];
                    for (int i = 0; i < portCount; i++) {
                        // Each entry is taken as id text, '#', an 8-character serial number, one
                        // more character, then the port name up to the first space. For
                        // "ABC#12345678_COM5 x" this yields id "ABC", serial "12345678" and port
                        // "COM5".
                        rePortPV[i] = pInfDatas[i].Substring(0, pInfDatas[i].IndexOf('#'));
                        rePortSN[i] = pInfDatas[i].Substring(rePortPV[i].Length + 1, 8);
                        pInfDatas[i] = pInfDatas[i].Substring(rePortPV[i].Length + 10);
                        reCOMport[i] = pInfDatas[i].Substring(0, pInfDatas[i].IndexOf(' '));
                        if (rePortPV[i].Contains("VID_1659&PID_1440")) {
                            VFDportname = reCOMport[i];
                            break;
                        }
                    }
                    pollCount++;
                }
                while (VFDportname.Length == 0 && pollCount < 10);
            }
            if (VFDportname.Length > 0) {
                // The short pause gives the port time to become usable again after the Close above
                // before it is reopened.
                Thread.Sleep(100);
                // The transfer always runs at 460800 baud, whatever speed was used for the first
                // exchange.
                if (!serial.Open(VFDportname, 460800)) {
                    return;
                }

                serial.ClearComPortBuff();
                if (isVFD7200) {
                    serial.SendData(ByteConverter.ToByteArray("ReStart"), false);
                    data = serial.ReadByte(1, 0x320, 0);
                }
                else {
                    // On this path no restart command is sent; forcing the reply byte to 170 makes
                    // the check below take the transfer branch directly.
                    data[0] = 0xaa;
                }
                // A reply other than 170 gets one retry with a 1000 ms wait. A second failure
                // closes the port and leaves the method.
                if (data[0] != 170) {
                    Thread.Sleep(200);
                    serial.ClearComPortBuff();
                    serial.SendData(ByteConverter.ToByteArray("ReStart"), false);
                    data = serial.ReadByte(1, 0x3e8, 0);
                    if (data[0] != 170) {
                        serial.Close();
                        MessageBox.Show("设备没有相应清退出后从新进入连接");
                        return;
                    }
                }
                else {
                    // The delete count sits right after the N upload names, so it is read at
                    // uploadCount + 3 and the names to delete start one slot after it.
                    int deleteCount = (int)arg[uploadCount + 3];
                    for (int j = 0; j < deleteCount; j++) {
                        // Device-side names are the local names with the "/ota0" prefix, the same
                        // prefix used for uploads below.
                        string s = @"/ota0" +
                            (string)arg[uploadCount + 3 + 1 + j];
                        mediaDeleteFile(serial, s);
                    }
                    // Resets the progress bar; with no user state, the file-name label is left as
                    // it is.
                    mediaDownload_bgWorker.ReportProgress(0);
                    // Four command bytes that start every upload header; the playlist upload below
                    // uses the same bytes.
                    byte[] CMDHeadData = { 0x1D, 0x49, 0xB0, 0X02 };

                    for (int i = 0; i < uploadCount; i++) {
                        string filename = "";
                        string fullPath = "";

                        filename = @"/ota0" + (string)arg[3 + i];
                        // The name field is one length byte, the UTF-8 name, and one trailing zero
                        // byte. For "/ota0a.mp4" (10 bytes) the array is 12 bytes long and starts
                        // with 11.
                        byte[] btArrayNameHead = System.Text.Encoding.GetEncoding(65001).GetBytes(filename);
                        byte[] btArrayName = new byte[btArrayNameHead.Length + 2];
                        Array.Copy(btArrayNameHead, 0, btArrayName, 1, btArrayNameHead.Length);
                        btArrayName[0] = (byte)(btArrayNameHead.Length + 1);

                        try {
                            int nPKGsize = 8192;
                            int nTimeout = 6000;
                            fullPath = FC_FileName.tempFolder + "\\" + (string)arg[3 + i];
                            // A missing or locked file throws here and is handled by the catch
                            // below, which closes the port and ends the worker.
                            FileStream fs = new FileStream(fullPath, FileMode.Open);
                            Byte[] btArray = new Byte[fs.Length];
                            // Five length bytes, lowest byte first; the fifth holds bits 32 to 39.
                            // For a 20000-byte file: 0x20, 0x4E, 0, 0, 0.
                            Byte[] btArrayCont = { (byte)(fs.Length & 0xFF), (byte)(fs.Length >> 8 & 0xFF), (byte)(fs.Length >> 16 & 0xFF), (byte)(fs.Length >> 24 & 0xFF), (byte)(fs.Length >> 32 & 0xFF) };
                            if (fs.CanRead) {
                                fs.Read(btArray, 0, (int)fs.Length);
                                fs.Close();
                            }

                            int fileByteLength = btArray.Length;
                            // Number of packets, rounding up: 20000 bytes gives 20000 / 8192 = 2
                            // with a remainder, so 3.
                            int count_PKG = fileByteLength / nPKGsize + (fileByteLength % nPKGsize > 0 ? 1 : 0);
                            int PKGindex = 0;
                            // Progress for an upload is only reported while its index differs from
                            // the number of items in mediaList.
                            if (i != mediaList.Items.Count) {
                                mediaDownload_bgWorker.ReportProgress(0, (string)arg[3 + i]);
                            }

                            Crc32Hasher crc32 = Crc32Hasher.Create();
                            byte[] btCRC = crc32.ComputeHash(btArray);
                            // The header is the command bytes, the name field, the CRC of the
                            // whole file and the five length bytes, sent in that order in one
                            // write.
                            byte[] sendData = CMDHeadData.Concat(btArrayName).Concat(btCRC).Concat(btArrayCont).ToArray();

                            serial.SendData(sendData, false);

                            data = serial.ReadByte(1, 1000, 0xff);
                            // A reply byte of 0 means the device accepted the header; any other
                            // byte or no reply shows a message and ends the worker.
                            if (data[0] == 0) {
                                int fileLen = btArray.Length;
                                int writedDataLen = 0;

                                while (writedDataLen < fileLen) {
                                    // Cleared before each packet so that the reply read after the
                                    // write belongs to that packet.
                                    serial.ClearComPortBuff();
                                    // The last packet carries only the remaining bytes, so no
                                    // write ever passes the end of the file.
                                    if ((fileLen - writedDataLen) < nPKGsize) {
                                        serial.ComPortWrite(btArray, writedDataLen, fileLen - writedDataLen);
                                    }
                                    else {
                                        serial.ComPortWrite(btArray, writedDataLen, nPKGsize);
                                    }
                                    data = serial.ReadByte(1, 0x7d0, 0xff);
                                    if (data[0] != 170) {
                                        // Reply 18 goes back to the loop top without advancing the
                                        // offset, so the same packet is sent again; 170 means it
                                        // was accepted.
                                        if (data[0] == 18) {
                                            continue;
                                        }
                                        else {
                                            if (serial.IsOpen) {
                                                if (!isVFD7200) {
                                                    // On any other reply an abort command is sent, the
                                                    // port is closed and the loop is left; the closed
                                                    // port then stops the outer file loop further down.
                                                    serial.SendData(ByteConverter.ToByteArray("35033923"), false);
                                                    data = serial.ReadByte(1, 200, 0);
                                                }
                                                else {
                                                    serial.SendData(ByteConverter.ToByteArray("35035923"), false);
                                                }
                                                serial.Close();
                                            }
                                            MessageBox.Show("传输失败请从新传输");
                                            break;
                                        }
                                    }
                                    if ((fileLen - writedDataLen) < nPKGsize) {
                                        writedDataLen += fileLen - writedDataLen;
                                    }
                                    else {
                                        writedDataLen += nPKGsize;
                                    }
                                    PKGindex++;
                                    // Percent done for this file: with 3 packets the bar shows 33,
                                    // 66 and then 100.
                                    int per = (int)((float)PKGindex / (float)count_PKG * 100);
                                    if (i != mediaList.Items.Count)
                                        mediaDownload_bgWorker.ReportProgress(per);
                                }
                                // An open port here means every packet was accepted; a closed port
                                // means the packet loop gave up, and the break ends the file loop.
                                if (serial.IsOpen) {
                                    if (writedDataLen == fileLen) {
                                        // After the last packet the device gets 6000 ms to confirm
                                        // the whole file. A 0 moves on to the next file; anything
                                        // else aborts and ends the worker.
                                        data = serial.ReadByte(1, nTimeout, 0xAA);
                                        if (data[0] != 0) {
                                            if (!isVFD7200) {
                                                serial.SendData(ByteConverter.ToByteArray("35033923"), false);
                                                data = serial.ReadByte(1, 200, 0);
                                            }
                                            else {
                                                serial.SendData(ByteConverter.ToByteArray("35035923"), false);
                                            }
                                            serial.Close();
                                            MessageBox.Show("传输失败请从新传输");
                                            return;
                                        }
                                        else {
                                            continue;
                                        }
                                    }
                                    else {
                                        serial.Close();
                                        MessageBox.Show("文件传输不完整");
                                        return;
                                    }
                                }
                                else {
                                    break;
                                }
                            }
                            else {
                                if (serial.IsOpen) {
                                    serial.Close();
                                }
                                MessageBox.Show("网络不稳定传输超时或返回错误注意PC节电");

                                return;
                            }
                        }
                        catch (Exception excc) {
                            serial.Close();
                            MessageBox.Show(excc.Message);
                            return;
                        }
                    }
                    if (serial.IsOpen) {
                        // Handshake with the UI thread: the worker sets the flag, passes the
                        // still-open port in the progress report, and sleeps until the
                        // ProgressChanged handler clears the flag.
                        lockbgwork = true;
                        mediaDownload_bgWorker.ReportProgress(100, serial);
                        while (lockbgwork) { System.Threading.Thread.Sleep(100); }
                        System.Threading.Thread.Sleep(100);
                        // Runs only after the UI thread has finished with the port, so the two
                        // threads do not use it at the same time.
                        serial.SendData(CMD.ReStart_R, false);
                        serial.Close();
                        if (uploadCount == 0)
                            MessageBox.Show("传输完成你可以制作新的播放列表");
                        else
                            MessageBox.Show("VFD2700");

                        return;
                    }
                }
            }
            else {
                MessageBox.Show("传输失败请按以下步骤再次尝试m连接设备退出传输界面重新进入节目单选择播放列表");
            }
            DateTime time2 = DateTime.Now;
            double elapsedSeconds = (time2 - now).TotalSeconds;
        }
        /// <summary>
        /// Runs on the UI thread. A 0 with a string user state shows the file being sent; a 100
        /// with a CSerial runs the playlist steps.
        /// </summary>
        void mediaDownload_bgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            if (e.ProgressPercentage == 0) {
                string fn = (string)e.UserState;
                if (fn != null) {
                    LB_DwnMediaName.Text = fn;
                }
            }
            // Sets the bar for every report, including the 0 and 100 reports used as signals.
            td820_GprogressBar.Value = e.ProgressPercentage;
            if (e.ProgressPercentage == 100) {
                // The 100 reported after a file's last packet carries no user state, so serial is
                // null and nothing below runs; only the final handover passes the port.
                CSerial serial = (CSerial)e.UserState;
                if (serial != null) {
                    if (serial.IsOpen) {
                        // Order matters: the playlist is written first, so the list read back next
                        // reflects it, and the mode choice below depends on how many rows were
                        // read.
                        mediaPlayListDownload(serial);  //创建了列表
                        getMediaList(serial);           //展示列表，要先查询列表
                        if (devicedt.Rows.Count > 0)
                            CB_Basic07.SelectedIndex = 1;
                        else { CB_Basic07.SelectedIndex = 0; tabControl1.SelectedIndex = 0; }
                        byte[] msgTypeCmd = CMD.SetMsgType;
                        // The selected index (0 when the device list is empty, else 1) is written
                        // into byte 4 of the command before it is sent.
                        msgTypeCmd[4] = (byte)CB_Basic07.SelectedIndex;
                        serial.SendData(msgTypeCmd, false);


                        serial.TransferComplete(170, 999);
                    }
                    // Releases the worker thread waiting in mediaDownloadProcess; it stays blocked
                    // until this line runs.
                    lockbgwork = false;
                }
            }
        }
        /// <summary>
        /// Builds the playlist text from mediaList and uploads it as "/pl1.bin" over a port already
        /// opened by the caller. It uses the same header and packet rules as the media uploads.
        /// </summary>
        void mediaPlayListDownload(CSerial serial) {
            //transfer file
            bool isVFD7200 = false;
            byte[] CMDHeadData = { 0x1D, 0x49, 0xB0, 0X02 };

            string filename = @"/pl1.bin";
            byte[] btArrayNameHead = System.Text.Encoding.GetEncoding(65001).GetBytes(filename);
            byte[] btArrayName = new byte[btArrayNameHead.Length + 2];
            Array.Copy(btArrayNameHead, 0, btArrayName, 1, btArrayNameHead.Length);
            btArrayName[0] = (byte)(btArrayNameHead.Length + 1);

            int nPKGsize = 8192;
            int nTimeout = 6000;
            try {
                StringBuilder mybuilder = new StringBuilder();
                mybuilder.AppendLine(VFD_Setup.Properties.Settings.Default.playListTitle);
                for (int i = 0; i < mediaList.Items.Count; i++) {
                    // One line per list item, "col0:col1#col2-col3", after a title line taken from
                    // the settings. getMediaList splits lines on these same separators.
                    string line = mediaList.Items[i].SubItems[0].Text + ":" + mediaList.Items[i].SubItems[1].Text + "#" +
                        mediaList.Items[i].SubItems[2].Text + "-" + mediaList.Items[i].SubItems[3].Text;
                    mybuilder.AppendLine(line);
                }
                byte[] btArray = Encoding.UTF8.GetBytes(mybuilder.ToString());
                // Only four length bytes carry the size here; the fifth is zero.
                Byte[] btArrayCont = { (byte)(btArray.Length & 0xFF), (byte)(btArray.Length >> 8 & 0xFF), (byte)(btArray.Length >> 16 & 0xFF), (byte)(btArray.Length >> 24 & 0xFF), (0x00) };
                int fileByteLength = btArray.Length;
                int count_PKG = fileByteLength / nPKGsize + (fileByteLength % nPKGsize > 0 ? 1 : 0);
                int PKGindex = 0;

                Crc32Hasher crc32 = Crc32Hasher.Create();
                byte[] btCRC = crc32.ComputeHash(btArray);
                byte[] sendData = CMDHeadData.Concat(btArrayName).Concat(btCRC).Concat(btArrayCont).ToArray();

                serial.ClearComPortBuff();
                serial.SendData(sendData, false);

                // On the UI thread this waits at most 200 ms for acceptance, and a refusal or no
                // answer returns without any message.
                byte[] data = serial.ReadByte(1, 200, 0xff);
                if (data[0] != 0) {
                    return;
                }

                int fileLen = btArray.Length;
                int writedDataLen = 0;

                // Unlike the media loop, the buffer is not cleared between packets. Reply 18
                // resends the packet, and 170 moves on.
                while (writedDataLen < fileLen) {
                    if ((fileLen - writedDataLen) < nPKGsize) {
                        serial.ComPortWrite(btArray, writedDataLen, fileLen - writedDataLen);
                    }
                    else {
                        serial.ComPortWrite(btArray, writedDataLen, nPKGsize);
                    }
                    data = serial.ReadByte(1, 2000, 0);
                    if (data[0] != 170) {
                        if (data[0] == 18) {
                            continue;
                        }
                        else {
                            if (serial.IsOpen) {
                                if (!isVFD7200) {
                                    serial.SendData(ByteConverter.ToByteArray("35033923"), false);
                                    data = serial.ReadByte(1, 200, 0);
                                }
                                else {
                                    serial.SendData(ByteConverter.ToByteArray("35035923"), false);
                                    data = serial.ReadByte(1, 200, 0);
                                }
                                serial.Close();
                            }

                            MessageBox.Show("传输失败请从新传输");
                            break;
                        }
                    }
                    if ((fileLen - writedDataLen) < nPKGsize) {
                        writedDataLen += fileLen - writedDataLen;
                    }
                    else {
                        writedDataLen += nPKGsize;
                    }
                    PKGindex++;
                }
                // A closed port means the packet loop gave up and has already shown its message.
                if (serial.IsOpen == false) {
                    return;
                }
                if (writedDataLen == fileLen) {
                    // The device has 6000 ms to confirm the whole playlist. Any byte other than 0
                    // sends the abort command and closes the port.
                    data = serial.ReadByte(1, nTimeout, 0xAA);
                    if (data[0] != 0) {
                        if (!isVFD7200) {
                            serial.SendData(ByteConverter.ToByteArray("35033923"), false);
                            data = serial.ReadByte(1, 200, 0);
                        }
                        else {
                            serial.SendData(ByteConverter.ToByteArray("35035923"), false);
                            data = serial.ReadByte(1, 200, 0);
                        }
                        serial.Close();
                        MessageBox.Show("节目单传输失败请从新传输节目单");
                    }
                }
                else {
                    if (!isVFD7200) {
                        serial.SendData(ByteConverter.ToByteArray("35033923"), false);
                        data = serial.ReadByte(1, 200, 0);
                    }
                    else {
                        serial.SendData(ByteConverter.ToByteArray("35035923"), false);
                        data = serial.ReadByte(1, 200, 0);
                    }
                    serial.Close();
                }

            }
            catch (Exception excc) {
                // On an exception the abort command is sent only while the port is still open; the
                // error text is then shown.
                if (serial.IsOpen) {
                    if (!isVFD7200) {
                        serial.SendData(ByteConverter.ToByteArray("35033923"), false);
                    }
                    else {
                        serial.SendData(ByteConverter.ToByteArray("35035923"), false);
                    }
                    byte[] data = serial.ReadByte(1, 200, 0);
                    serial.Close();
                }
                MessageBox.Show(excc.Message);
            }

        }
        /// <summary>
        /// Runs when the worker ends by any path and turns the form controls back on.
        /// </summary>
        void mediaDownloadFinished(object sender, RunWorkerCompletedEventArgs e) {
            AllEnabled(true);
        }
        /// <summary>
        /// Reads "/pl1.bin" back from the device into devicedt, then updates the sync status of
        /// mediaList.
        /// </summary>
        void getMediaList(CSerial serial) {
            string fn = @"/pl1.bin";
            byte[] btArrayNameHead = System.Text.Encoding.GetEncoding(65001).GetBytes(fn);
            byte[] btArrayName = new byte[btArrayNameHead.Length + 2];
            Array.Copy(btArrayNameHead, 0, btArrayName, 1, btArrayNameHead.Length);
            btArrayName[0] = (byte)(btArrayNameHead.Length + 1);
            serial.ClearComPortBuff();
            // The request is a command followed by the same length-prefixed name field used for
            // uploads.
            serial.SendData(ByteConverter.ToByteArray("35034576"), false);
            serial.SendData(btArrayName, false);

            byte[] reply = serial.ReadByte(1, 800, 0xff);
            byte[] sendbyte = { 0xaa };
            string[] splitstr = { "," };
            // Column names come from the comma-separated title setting, and the lines below expect
            // it to include MediaID, FileName, FileSize and FilePath.
            string[] columnNames = VFD_Setup.Properties.Settings.Default.playListTitle.Split(splitstr, StringSplitOptions.RemoveEmptyEntries);
            int columnCount = columnNames.GetLength(0);
            // Columns are only added when the count differs, so on later calls the table keeps its
            // schema and only its rows are cleared.
            if (devicedt.Columns.Count != columnCount) {
                for (int i = 0; i < columnCount; i++)
                    devicedt.Columns.Add(columnNames[i], typeof(string));
                devicedt.Columns["MediaID"].MaxLength = 3;
                devicedt.Columns["MediaID"].AllowDBNull = false;
                devicedt.Columns["FileName"].MaxLength = 255;
                devicedt.Columns["FileName"].AllowDBNull = false;
                devicedt.Columns["FileSize"].MaxLength = 10;
                devicedt.Columns["FileSize"].AllowDBNull = false;
                devicedt.Columns["FilePath"].MaxLength = 255;
                devicedt.Columns["FilePath"].AllowDBNull = false;
            }

            devicedt.Clear();

            // A 0 reply means the file follows: four CRC bytes, five length bytes, then the
            // content.
            if (reply[0] == 0) {
                byte[] crcData = serial.ReadByte(4, 800, 0);
                byte[] lengthData = serial.ReadByte(5, 800, 0);
                // The length is read lowest byte first; bytes 10 27 00 00 00 give 0x2710 = 10000.
                uint sizelen = (uint)(lengthData[0] + lengthData[1] * 0x100 + lengthData[2] * 0x10000 + lengthData[3] * 0x1000000 + lengthData[4] * 0x100000000);
                int readlen = 0;
                int pkgsize = 8192;
                // Each 0xAA sent tells the device to send the next chunk: one after the length and
                // one after each chunk is read.
                serial.SendData(sendbyte, false);
                byte[] listData = new byte[sizelen];

                // Reads in chunks of up to 8192 bytes into the matching offset of listData; 10000
                // bytes arrive as 8192 and then 1808.
                while (readlen < sizelen) {
                    if ((sizelen - readlen) < pkgsize) {
                        serial.ReadData(ref listData, (int)sizelen - readlen, readlen, 1000);
                        readlen += (int)sizelen - readlen;
                    }
                    else {
                        serial.ReadData(ref listData, pkgsize, readlen, 1000);
                        readlen += pkgsize;
                    }
                    serial.SendData(sendbyte, false);
                }
                string[] lineBreak = { "\n" };
                string listText = System.Text.Encoding.UTF8.GetString(listData);
                string[] lines = listText.Split(lineBreak, StringSplitOptions.RemoveEmptyEntries);
                // Line 0 is the title and is skipped. Fields end at the first ':', the last '#' and
                // the last '-', so a name holding any of these stays whole; more columns than the
                // four fields throws.
                for (int i = 1; i < lines.GetLength(0); i++) {
                    // For "2:a-b.mp4#500-x", c = 1, h = 9 and m = 13, giving "2", "a-b.mp4", "500"
                    // and "x".
                    int c = lines[i].IndexOf(':'), h = lines[i].LastIndexOf('#'), m = lines[i].LastIndexOf('-');
                    string[] fields = { lines[i].Substring(0, c), lines[i].Substring(c + 1, h - c - 1), lines[i].Substring(h + 1, m - h - 1), lines[i].Substring(m + 1) };
                    DataRow newRow = devicedt.NewRow();
                    for (int j = 0; j < columnCount; j++)
                        newRow[columnNames[j]] = fields[j];
                    devicedt.Rows.Add(newRow);
                }
            }
            checkFileStatus();
        }
        /// <summary>
        /// Sets the status column of each mediaList item and the summary label by comparing the
        /// local list with the rows read from the device.
        /// </summary>
        void checkFileStatus() {
            int mediaNeedUpCount = mediaList.Items.Count;
            int mediaNotPlayListCount = 0;
            for (int i = 0; i < mediaList.Items.Count; i++) {
                // Matching is by file name only; column 4 starts at one status text and is
                // switched to the other when any device row has the same name.
                string fn = mediaList.Items[i].SubItems[1].Text;
                mediaList.Items[i].SubItems[4].Text = "未找到";
                foreach (DataRow row in devicedt.Rows) {
                    string deviceItemString = row["FileName"].ToString();
                    if (deviceItemString == fn) {
                        mediaList.Items[i].SubItems[4].Text = "已同步";
                        // The need-upload count falls for each match only while the overwrite
                        // checkbox is ticked. Three local items with two found and the box ticked
                        // leave 1.
                        if (CB_mediaoverwriteCheck.Checked)
                            mediaNeedUpCount--;
                        break;
                    }
                }
            }
            // The second pass compares item and row at the same position by name and size, so the
            // same files in a different order still count as mismatches.
            for (int i = 0; i < mediaList.Items.Count; i++) {
                if (i < devicedt.Rows.Count) {
                    // int.Parse throws if either size text is not a whole number.
                    if (mediaList.Items[i].SubItems[1].Text != devicedt.Rows[i]["FileName"].ToString() || (int.Parse(mediaList.Items[i].SubItems[2].Text) != int.Parse(devicedt.Rows[i]["FileSize"].ToString())))
                        mediaNotPlayListCount++;
                    Console.WriteLine(mediaList.Items[i].SubItems[2].Text + "&" + devicedt.Rows[i]["FileSize"].ToString());
                }
            }
            // A difference in length adds one more mismatch, which covers the rows that the
            // positional pass did not reach.
            if (mediaList.Items.Count != devicedt.Rows.Count)
                mediaNotPlayListCount++;
            // Pending uploads take priority in the label. The mismatch text is shown only when
            // nothing needs uploading, and the complete text only when both counts are zero.
            if (mediaNeedUpCount > 0) {
                LB_mediaNeedUpdateCount.Text = mediaNeedUpCount + "wHtfzOWMEfmRN20m4X";
            }
            else {
                if (mediaNotPlayListCount > 0)
                    LB_mediaNeedUpdateCount.Text = "CPg9mDIC4Diu2XT6j";
                else
                    LB_mediaNeedUpdateCount.Text = "播放列表完整";
            }
        }
        /// <summary>
        /// Releases the designer component container when disposing from code, then lets the base
        /// Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
