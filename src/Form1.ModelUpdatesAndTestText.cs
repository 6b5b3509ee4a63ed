/*
 * Uploads firmware images over a serial port to several display models, rebuilds the port lists
 * the upload code reads, and builds hex command strings for the text demo. Each Update method
 * creates its own CSerial and takes the port name from COMselect_CB. It opens the port at the
 * bootloader baud rate and probes. If the probe fails, it sends a boost command at the baud rate
 * chosen in Baudselect_CB and reopens. It then streams fixed-size address-tagged packages, reports
 * progress through FUprogressBar and label10, and closes the port in finally. Comport_Research
 * fills the rePort arrays that UpdateLM293 uses to find its display again, and Text_show builds
 * the strings that Send receives.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using FFmpeg.NET;
namespace VFD_Setup
{
    public partial class Form1 : Form
    {
        #region "LM730"
        /// <summary>
        /// Writes 344 blocks of 256 bytes from Bin to an LM730 display, from offset 0x17F00 down to
        /// 0x2800. It returns true only when every block and the closing cmd_end are acknowledged.
        /// Any failure returns false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool UpdateLM730(byte[] Bin)
        {
            #region "參數"
            CSerial cs = new CSerial();
            // Each control command is a command number followed by 0x55 0xAA, the same three-byte
            // shape that opens each data package.
            byte[] cmd_select = { 0, 0x55, 0xAA };
            byte[] cmd_model = { 2, 0x55, 0xAA };
            byte[] cmd_end = { 5, 0x55, 0xAA };
            byte[] cmd_boost = {
                        0x1D,0x49,0x80, // 1D 49 80
                        0x4C,0x41,0x42,0x41,0x55,
                        0x4C,0x41,0x42,0x41,0x55
                        };
            #endregion
            try
            {
                #region "開啟Comport"
                // Boost COM Name
                string sCOM = COMselect_CB.Text.Substring(0, COMselect_CB.Text.IndexOf(' '));
                // sCOM is the selected entry's text up to its first space, so "COM3 xyz" gives
                // "COM3". Text with no space, such as the "Setup..." entry, makes Substring throw,
                // and the catch returns false.
                label10.Text = Status[7] + sStatus;
                // 開啟 Serial Port
                if (!cs.Open(sCOM, 115200)) return false;
                // The buffer is emptied before the cmd_model probe so that bytes left from earlier
                // traffic are not taken as its reply.
                cs.ClearComPortBuff();   // 清緩衝區    
                // 判斷是否在启动引导状态
                if (!cs.Check_return(cmd_model, 0xaa, 1))
                {
                    // The probe failed, so the boost is sent at the user's baud rate instead of
                    // 115200. The port is then closed and left for 4 seconds before it is reopened
                    // at 115200 for the bootloader.
                    cs.Close();
                    Thread.Sleep(10);
                    // 开启 provide power
                    if (!cs.Open(sCOM, ByteConverter.ToInt(Baudselect_CB.Text))) return false;
                    cs.SendData(cmd_boost, false);
                    Thread.Sleep(10);
                    cs.Close();
                    Thread.Sleep(4000);
                    if (!cs.Open(sCOM, 115200)) return false;
                    cs.ClearComPortBuff();   // 清緩衝區
                }
                #endregion
                #region "燒錄"
                label10.Text = Status[8] + sStatus;
                // Handshake: after cmd_select, the first byte read back must be 0xAA, or the
                // upload stops before any block is sent.
                cs.SendData(cmd_select, false);
                if (cs.ReadByte(1, 3000)[0] != 0xAA) return false;
                // Package layout, 262 bytes: 0x01 0x55 0xAA, a 3-byte big-endian address at 3..5,
                // and 256 data bytes at 6..261.
                byte[] package = new byte[1 + 256 + 3 + 2];
                package[0] = 0x01; package[1] = 0x55; package[2] = 0xAA;
                int change = 0x17F00, pack = 0;
                int max = 0;
                // (0x17F00 - 0x2800) / 0x100 = 343 steps, plus 1 for the block at 0x2800 itself,
                // gives 344. This matches the number of loop passes.
                FUprogressBar.Maximum = (change - 0x2800) / 0x100 + 1;
                FUprogressBar.Minimum = FUprogressBar.Value = 0;
                max = FUprogressBar.Maximum - FUprogressBar.Minimum;
                // Blocks go from the highest address down. For the first one, change = 0x17F00
                // puts 0x01 0x7F 0x00 into the address bytes.
                while (change >= 0x2800)
                {
                    pack++;
                    for (int i = 0; i < 256; i++)
                        package[i + 6] = Bin[change + i];   // 把指定的BIN程式放入 cmd_cus_p[]
                    // Value is raised before the send, so the percentage shown after a block
                    // includes that block.
                    FUprogressBar.Value++;
                    package[3] = (byte)(change >> 16);
                    package[4] = (byte)(change >> 8);
                    package[5] = (byte)(change);
                    if (!cs.Check_return(package, 0xaa, 1)) return false;
                    // 進度
                    label10.Text = Status[9] + (((FUprogressBar.Value - FUprogressBar.Minimum) * 100) / max) + "%" + sStatus;
                    // Lets the form handle pending messages so the label and bar repaint between
                    // blocks of this long loop.
                    Application.DoEvents();
                    change -= 0x100;
                }
                Thread.Sleep(10);
                // The short pause comes after the last block, and the reply to cmd_end decides the
                // method's result.
                return cs.Check_return(cmd_end, 0xaa, 1);
                #endregion
            }
            catch
            {
                // Exceptions, including an index past the end of a too-short Bin, turn into a
                // false result, and finally still closes the port.
                return false;
            }
            finally
            {
                cs.Close();
            }
        }

        #endregion
        #region "Com Port"
        /// <summary>
        /// Rebuilds the port combo box, and in RDmode the COM menu, from OPOSReg.GetPortInf. It
        /// does this only when the set of system port names has changed since the last call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]  //如果实施，禁止内联，继续写后面的代码
        private void Comport_Research()
        {
            // The joined port names act as a change key. If they equal sComPort, nothing is
            // re-read and the lists stay as they are.
            string sCOM = string.Join("", SerialPort.GetPortNames());
            if (sComPort != sCOM)
            {
                sComPort = sCOM;
                string[] OPOSInf = OPOSReg.GetPortInf();
                int COMlen = OPOSInf.Length;
                rePortName = reCOMport = rePortPV = rePortSN = null;
                reCOMport = new string[COMlen];
                rePortPV = new string[COMlen];
                rePortSN = new string[COMlen];
                for (int i = 0; i < COMlen; i++)
                {
                    // Each entry is parsed as PV#SN@display text. For example, "PV#SN@COM3
                    // Description" gives rePortPV "PV", rePortSN "SN", display text "COM3
                    // Description" and reCOMport "COM3".
                    rePortPV[i] = OPOSInf[i].Substring(0, OPOSInf[i].IndexOf('#'));
                    if (rePortPV[i].Contains("0000000")) // Other Device
                    {
                        // A blanked entry keeps its slot, so every array stays index-aligned with
                        // OPOSInf. Its reCOMport and rePortSN stay null.
                        OPOSInf[i] = "";
                        continue;
                    }
                    rePortSN[i] = OPOSInf[i].Substring(rePortPV[i].Length + 1,
                        OPOSInf[i].IndexOf('@') - rePortPV[i].Length - 1);
                    OPOSInf[i] = OPOSInf[i].Substring(OPOSInf[i].IndexOf('@') + 1);
                    reCOMport[i] = OPOSInf[i].Substring(0, OPOSInf[i].IndexOf(' '));
                }
                // rePortName holds the display texts, and blanked entries are empty strings, so it
                // is not aligned with the combo box items.
                rePortName = OPOSInf;
                // Com Port Add
                COMselect_CB.Items.Clear();
                foreach (string comItem in rePortName)
                    if (comItem.Length > 0)
                         COMselect_CB.Items.Add(comItem);
                // "Setup..." is added after the ports, so it is always the last item.
                COMselect_CB.Items.Add("Setup...");
                if (RDmode)
                {
                    // The menu is rebuilt from scratch: TSMI_Refresh and TSMI_COM_TSS first, then
                    // one item per non-blank port.
                    TSMI_COM.DropDownItems.Clear();
                    TSMI_COM.DropDownItems.Add(TSMI_Refresh);
                    TSMI_COM.DropDownItems.Add(TSMI_COM_TSS);
                    // gTSMI_COM has one slot per OPOSInf entry, and slots of blanked entries
                    // remain null.
                    gTSMI_COM = new ToolStripMenuItem[OPOSInf.Length];
                    string sCOMname;
                    for (int i = 0; i < OPOSInf.Length; i++)
                    {
                        if (OPOSInf[i].Length == 0) continue;
                        sCOMname = OPOSInf[i].Substring(0, OPOSInf[i].IndexOf(' '));
                        gTSMI_COM[i] = new ToolStripMenuItem();
                        // An item is named after its port, for example TSMI_COM_COM3, and all
                        // items share the tsmi_COMs_Clicked handler.
                        gTSMI_COM[i].Name = "TSMI_COM_" + sCOMname;
                        gTSMI_COM[i].Text = OPOSInf[i];
                        gTSMI_COM[i].Click += new EventHandler(tsmi_COMs_Clicked);
                        TSMI_COM.DropDownItems.Add(gTSMI_COM[i]);
                    }
                }
                // SelectCom runs whenever GetPortInf returned entries, even if every one of them
                // was blanked.
                if (OPOSInf.Length != 0)
                    SelectCom();
            }
        }
        #endregion

        #region "LM293"
        /// <summary>
        /// Writes 95 blocks of 256 bytes to an LM293 display, from offset 0x2000 up to 0x7E00,
        /// using the same commands and package layout as UpdateLM730. It waits 3 seconds after the
        /// boost and can locate the display again if it comes back under another port name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool UpdateLM293(byte[] Bin)
        {
            #region "參數"
            CSerial cs = new CSerial();
            byte[] cmd_select = { 0, 0x55, 0xAA };
            byte[] cmd_model = { 2, 0x55, 0xAA };
            byte[] cmd_end = { 5, 0x55, 0xAA };
            byte[] cmd_boost = {
                        0x1D,0x49,0x80, // 1D 49 80
                        0x4C,0x41,0x42,0x41,0x55,
                        0x4C,0x41,0x42,0x41,0x55
                        };
            #endregion
            try
            {
                #region "開啟Comport"
                // Boost COM Name
                string sCOM = COMselect_CB.Text.Substring(0, COMselect_CB.Text.IndexOf(' '));
                label10.Text = Status[7] + sStatus;
                // 開啟 Serial Port
                if (!cs.Open(sCOM, 115200)) return false;
                cs.ClearComPortBuff();   // 清緩衝區    
                // 判斷是否在启动引导状态
                if (!cs.Check_return(cmd_model, 0xaa, 1))
                {
                    cs.Close();
                    Thread.Sleep(10);
                    // 开启 provide power
                    if (!cs.Open(sCOM, ByteConverter.ToInt(Baudselect_CB.Text))) return false;
                    cs.SendData(cmd_boost, false);
                    Thread.Sleep(10);
                    cs.Close();
                    Thread.Sleep(3000);
                    if (!cs.Open(sCOM, 115200))
                    {
                        // After the boost the display can come back under another port name. It is
                        // found again by its PV string, read from before the port list is
                        // refreshed. The list skips blanked entries, so entries are matched by
                        // port name and text, not by index.
                        string name = rePortPV[Array.IndexOf(reCOMport, sCOM)];
                        Comport_Research();
                        int index = Array.IndexOf(rePortPV, name);
                        COMselect_CB.SelectedIndex = COMselect_CB.Items.IndexOf(rePortName[index]);
                        sCOM = COMselect_CB.Text.Substring(0, COMselect_CB.Text.IndexOf(' '));
                        if (!cs.Open(sCOM, 115200)) return false;
                    }
                    cs.ClearComPortBuff();   // 清緩衝區
                }
                #endregion
                #region "燒錄"
                label10.Text = Status[8] + sStatus;
                cs.SendData(cmd_select, false);
                if (cs.ReadByte(1, 3000)[0] != 0xAA) return false;
                byte[] package = new byte[1 + 256 + 3 + 2];
                package[0] = 0x01; package[1] = 0x55; package[2] = 0xAA;
                // Unlike LM730, blocks go upward, from 0x2000 to 0x7E00.
                int change = 0x2000, pack = 0;
                int max = 0;
                // (0x7F00 - 0x2000) / 0x100 = 95, which is exactly the number of loop passes,
                // because 0x7F00 is excluded.
                FUprogressBar.Maximum = (0x7F00 - 0x2000) / 0x100;
                FUprogressBar.Minimum = FUprogressBar.Value = 0;
                max = FUprogressBar.Maximum - FUprogressBar.Minimum;
                for (change = 0x2000; change < 0x7F00; change += 0x100)
                {
                    pack++;
                    for (int i = 0; i < 256; i++)
                        package[i + 6] = Bin[change + i];   // 把指定的BIN程式放入 cmd_cus_p[]
                    FUprogressBar.Value++;
                    package[3] = (byte)(change >> 16);
                    package[4] = (byte)(change >> 8);
                    package[5] = (byte)(change);
                    if (!cs.Check_return(package, 0xaa, 1)) return false;
                    // 進度
                    label10.Text = Status[9] + (((FUprogressBar.Value - FUprogressBar.Minimum) * 100) / max) + "%" + sStatus;
                    Application.DoEvents();
                }
                Thread.Sleep(10);
                return cs.Check_return(cmd_end, 0xaa, 1);
                #endregion
            }
            catch
            {
                return false;
            }
            finally
            {
                cs.Close();
                // The list is rebuilt after every attempt, successful or not, so the combo box
                // reflects whatever port name the display holds now.
                Comport_Research();
            }
        }
        #endregion
        #region "LD220"
        /// <summary>
        /// Writes 126 blocks of 512 bytes to an LD220 display at 19200 baud, from offset 0xFA00
        /// down to 0. It uses its own probe and handshake and sends no closing command.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool UpdateLD220(byte[] Bin)
        {
            #region "參數"
            CSerial cs = new CSerial();
            byte[] cmd_boost = {
                        0x1B, 0xCC, 0xDD,
                        0x4C, 0x41, 0x42, 0x41, 0x55,
                        0x4C, 0x41, 0x42, 0x41, 0x55,
                        0x01, 0x01, 0x01, 0x01                    //CMD
                        };
            byte[] cmd_stat = { 0x00 };
            byte[] cmd_RD = { 0x55, 0xAA };  //讀寫模式
            byte[] cmd_LD = { 0x00, 0x55, 0xAA };
            // Package layout, 519 bytes: 0x01, then four header bytes at 1..4, 512 data bytes at
            // 5..516, and 0x55 0xAA at 517..518.
            byte[] package = new byte[1 + 512 + 2 + 4];
            package[0] = 0x01; package[1] = 0xFA; package[2] = 0x00;
            package[3] = 0xFB; package[4] = 0xFF;
            package[517] = 0x55; package[518] = 0xAA;
            #endregion
            try
            {
                #region "開啟Comport"
                // Boost COM Name
                string sCOM = COMselect_CB.Text.Substring(0, COMselect_CB.Text.IndexOf(' '));
                label10.Text = Status[7];
                // 開啟 Serial Port
                if (!cs.Open(sCOM, 19200)) return false;
                cs.SendData(cmd_RD, false);
                // The reply to cmd_RD lands in cmd_stat[0], and 0x55 there means the display
                // already answers at 19200 without a boost.
                cs.ReadData(ref cmd_stat, 1, 800);
                if (cmd_stat[0] != 0x55)  // 判斷是否在启动引导状态
                {
                    cs.Close();
                    if (!cs.Open(sCOM, ByteConverter.ToInt(Baudselect_CB.Text))) return false;
                    // Here the boost must itself be confirmed before the start bytes are sent. The
                    // port is then closed for 3 seconds and reopened at 19200.
                    if (!cs.Check_return(cmd_boost, 2, 1)) return false;//開始升級啟動STM32進入升讚狀態//
                    cs.SendData(ByteConverter.ToByteArray("000000"), false);//發送升級開始指令//
                    cs.Close();//關閉串口//
                    Thread.Sleep(3000);
                    if (!cs.Open(sCOM, 19200)) return false;
                    cs.ClearComPortBuff();   // 清緩衝區
                }
                #endregion
                #region "燒錄"
                label10.Text = Status[8];
                // Seeding cmd_stat with 0x55 makes the first pass send cmd_LD. The loop sends
                // cmd_LD at most twice and leaves as soon as the reply is 0xAA.
                cmd_stat[0] = 0x55;    //初始化低速指令//
                int i;
                for (i = 0; i < 2; i++)  //嘗試2次結束停止//
                {
                    if (cmd_stat[0] == 0x55)//fps_m=85//
                    {
                        cs.SendData(cmd_LD, false);   //取低速指令//
                        cs.CheckComPortBuffSize(1, 10000);  //緩衝區指令長度等待//
                        cs.ReadData(ref cmd_stat, 1, 800);  //讀取下位機反饋//
                    }
                    else if (cmd_stat[0] == 0xAA)    //fps_m =170//
                    {
                        break;  //進入升級程序//
                    }
                }
                // Any last reply other than 0xAA, including one still at 0x55 after both tries,
                // ends the upload.
                if (cmd_stat[0] != 0xAA) return false;    //升級通訊失敗//
                // pack starts at 1, so a block that is never scanned for zeros is always sent.
                int change = 0xFA00, pack = 1;    // 0xFA00,升級程式在BIN的開始位置//
                int onepack = 0;
                int max = 0;
                package[1] += 2; package[3] += 2;    //包大小轉換//
                FUprogressBar.Maximum = 126;
                FUprogressBar.Minimum = FUprogressBar.Value = 0;
                max = FUprogressBar.Maximum - FUprogressBar.Minimum;
                // 126 blocks of 0x200 from 0xFA00: the last has change = 0xFA00 - 125 × 0x200 = 0.
                // At that point header byte 1 has also reached 0.
                for (int rx = 0; rx < FUprogressBar.Maximum; rx++, change -= 0x200)
                {
                    // onepack only grows in the else branch, so while RDmode stays set every block
                    // is scanned. A block that is all zero leaves pack at 0 and is not sent.
                    if (RDmode && onepack < 3)
                    {
                        pack = 0;
                        for (int ri = 0; ri < 0x200; ri++)
                        {
                            package[ri + 5] = Bin[change + ri];
                            if (package[ri + 5] != 0)
                                pack = 1;
                        }
                    }
                    else
                    {
                        onepack++;
                        for (int ri = 0; ri < 0x200; ri++)
                            package[ri + 5] = Bin[change + ri];//把指定的BIN程式放入cmd_cus_p[]//
                    }
                    FUprogressBar.Value++;
                    package[1] -= 2; package[3] -= 2;
                    // 已寫入全00，by-pass//
                    if (pack == 0)
                    {
                        // A skipped block lowers both max and the bar's baseline, so the
                        // percentage counts only blocks actually sent. For example, 26 skipped
                        // blocks out of 126 leave max at 100.
                        pack = 1; max--;
                        FUprogressBar.Minimum++;
                        Application.DoEvents();
                    }
                    else if (!cs.Check_return(package, 0xaa, 1))
                    {
                        // After a failed send, the same package is retried up to five more times,
                        // six attempts in all. A failure with i2 at 4 gives up.
                        for (int i2 = 0; !cs.Check_return(package, 0xaa, 1); i2++)
                            if (i2 >= 4) return false;
                    }
                    // 進度
                    label10.Text = Status[9] + (((FUprogressBar.Value - FUprogressBar.Minimum) * 100) / max) + "%";
                    Application.DoEvents();
                }
                // Success here means every block was accepted. Unlike the other models, no end
                // command follows.
                return true;
                #endregion
            }
            catch
            {
                return false;
            }
            finally
            {
                cs.Close();
            }
        }
        #endregion


        #region "Other"
        /// <summary>
        /// Writes 1984 blocks of 256 bytes to an LCM960 display, from offset 0x7FF00 down to
        /// 0x4000. It uses its own boost sequence, and in RDmode it skips all-zero blocks.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool UpdateLCM960(byte[] Bin)
        {
            #region "參數"
            CSerial cs = new CSerial();
            // 0x55, 0xAA -- 讀寫
            byte[] cmd_model = { 0x02, 0x55, 0xAA }; // 讀取模式
            byte[] cmd_select = { 0x00, 0x55, 0xAA }; // 指令模式
            byte[] cmd_end = { 0x05, 0x55, 0xAA }; // 結束模式
            byte[] cmd_boost = {
                        0x1D,0x49,0x80, // 1D 49 80
                        0x4C,0x41,0x42,0x41,0x55,
                        0x4C,0x41,0x42,0x41,0x55
                        };
            #endregion
            try
            {
                #region "開啟Comport"
                // Boost COM Name
                string sCOM = COMselect_CB.Text.Substring(0, COMselect_CB.Text.IndexOf(' '));
                label10.Text = Status[7];
                // 開啟 Serial Port
                bool bCOM = true;
                if (!cs.Open(sCOM, 115200)) return false;
                cs.ClearComPortBuff();   // 清緩衝區    
                // 判斷是否在升級模式
                if (!cs.Check_return(cmd_model, 0xaa, 1))
                {
                    cs.Close();
                    cs.Open(sCOM, ByteConverter.ToInt(Baudselect_CB.Text));
                    // This sequence is sent at the user's baud rate before the boost. The buffer
                    // is then emptied so that only the reply to cmd_boost is checked.
                    cs.SendData(ByteConverter.ToByteArray("1D 84 00"), false);
                    cs.ClearComPortBuff();   // 清緩衝區
                    // The assignment in the condition keeps the boost result. If it fails, bCOM is
                    // false and the method returns at the check below.
                    if (bCOM = cs.Check_return(cmd_boost, 0xaa, 1))
                    {
                        cs.Close();
                        cs.Open(sCOM, 115200);
                        // After the 2-second pause, the display must answer the cmd_model probe at
                        // 115200, or bCOM turns false.
                        Thread.Sleep(2000);
                        bCOM = cs.Check_return(cmd_model, 0xaa, 1);
                    }
                }
                if (!bCOM) return false;
                #endregion
                #region "燒錄"
                label10.Text = Status[8];
                bCOM = bCOM && cs.Check_return(cmd_select, 0xaa, 5);
                if (!bCOM) return false;
                byte[] package = new byte[1 + 256 + 3 + 2];
                package[0] = 0x01; package[1] = 0x55; package[2] = 0xAA;
                // 1984 blocks stepping down 0x100 from 0x7FF00 end at 0x7FF00 - 1983 × 0x100 =
                // 0x4000.
                int change = 0x7FF00, pack = 1;
                int onepack = 0;
                int max = 0;
                FUprogressBar.Maximum = 1984;
                FUprogressBar.Minimum = FUprogressBar.Value = 0;
                max = FUprogressBar.Maximum - FUprogressBar.Minimum;
                for (int rx = 0; rx < FUprogressBar.Maximum; rx++, change -= 0x100)
                {
                    // As in UpdateLD220, while RDmode stays set each block is scanned and all-zero
                    // blocks are skipped. Otherwise every block is sent.
                    if (RDmode && onepack < 3)
                    {
                        pack = 0;
                        for (int ri = 0; ri < 0x100; ri++)
                        {
                            package[ri + 6] = Bin[change + ri];
                            if (package[ri + 6] != 0)
                                pack = 1;
                        }
                    }
                    else
                    {
                        onepack++;
                        for (int ri = 0; ri < 0x100; ri++)
                            package[ri + 6] = Bin[change + ri];   // 把指定的BIN程式放入 cmd_cus_p[]
                    }
                    FUprogressBar.Value++;
                    // 已寫入全00，by-pass
                    if (pack == 0)
                    {
                        pack = 1; max--;
                        FUprogressBar.Minimum++;
                        Application.DoEvents();
                    }
                    else
                    {
                        package[3] = (byte)(change >> 16);
                        package[4] = (byte)(change >> 8);
                        package[5] = (byte)(change);
                        // Each block gets three attempts, with i at 0, 1 and 2. A third failure
                        // stops the upload.
                        for (int i = 0; ; i++)
                        {
                            // 初次通訊成功
                            if (cs.Check_return(package, 0xaa, 1)) break;
                            // 第二次通訊再失敗
                            if (i == 2) return false;
                        }
                    }
                    // 進度
                    label10.Text = Status[9] + (((FUprogressBar.Value - FUprogressBar.Minimum) * 100) / max) + "%";
                    Application.DoEvents();
                }
                return cs.Check_return(cmd_end, 0xaa, 1);
                #endregion
            }
            catch
            {
                return false;
            }
            finally
            {
                cs.Close();
            }
        }

        #endregion
        #region "TD620"
        /// <summary>
        /// Same as UpdateLCM960 except that the range comes from Bin.Length: it starts at the last
        /// 256 bytes and stops short of the lowest 1/32 of the image.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool UpdateTD620(byte[] Bin)
        {
            #region "參數"
            CSerial cs = new CSerial();
            // 0x55, 0xAA -- 讀寫
            byte[] cmd_model = { 0x02, 0x55, 0xAA }; // 讀取模式
            byte[] cmd_select = { 0x00, 0x55, 0xAA }; // 指令模式
            byte[] cmd_end = { 0x05, 0x55, 0xAA }; // 結束模式
            byte[] cmd_boost = {
                        0x1D,0x49,0x80, // 1D 49 80
                        0x4C,0x41,0x42,0x41,0x55,
                        0x4C,0x41,0x42,0x41,0x55
                        };
            #endregion
            try
            {
                #region "開啟Comport"
                // Boost COM Name
                string sCOM = COMselect_CB.Text.Substring(0, COMselect_CB.Text.IndexOf(' '));
                label10.Text = Status[7];
                // 開啟 Serial Port
                bool bCOM = true;
                if (!cs.Open(sCOM, 115200)) return false;
                cs.ClearComPortBuff();   // 清緩衝區    
                // 判斷是否在升級模式
                if (!cs.Check_return(cmd_model, 0xaa, 1))
                {
                    cs.Close();
                    cs.Open(sCOM, ByteConverter.ToInt(Baudselect_CB.Text));
                    cs.SendData(ByteConverter.ToByteArray("1D 84 00"), false);
                    cs.ClearComPortBuff();   // 清緩衝區
                    if (bCOM = cs.Check_return(cmd_boost, 0xaa, 1))
                    {
                        cs.Close();
                        cs.Open(sCOM, 115200);
                        Thread.Sleep(2000);
                        bCOM = cs.Check_return(cmd_model, 0xaa, 1);
                    }
                }
                if (!bCOM) return false;
                #endregion
                #region "燒錄"
                label10.Text = Status[8];

                bCOM = bCOM && cs.Check_return(cmd_select, 0xaa, 5);
                if (!bCOM) return false;
                byte[] package = new byte[1 + 256 + 3 + 2];
                package[0] = 0x01; package[1] = 0x55; package[2] = 0xAA;
                // With Bin.Length 0x80000: change starts at 0x7FF00, and Maximum is 0x80000 × 31 /
                // 0x2000 = 1984. The last block is at 0x7FF00 - 1983 × 0x100 = 0x4000 = 0x80000 /
                // 32.
                int change = Bin.Length - 0x100, pack = 1;
                int onepack = 0;
                int max = 0;
                FUprogressBar.Maximum = Bin.Length * 31 / 0x2000;
                FUprogressBar.Minimum = FUprogressBar.Value = 0;
                max = FUprogressBar.Maximum - FUprogressBar.Minimum;
                for (int rx = 0; rx < FUprogressBar.Maximum; rx++, change -= 0x100)
                {
                    if (RDmode && onepack < 3)
                    {
                        pack = 0;
                        for (int ri = 0; ri < 0x100; ri++)
                        {
                            package[ri + 6] = Bin[change + ri];
                            if (package[ri + 6] != 0)
                                pack = 1;
                        }
                    }
                    else
                    {
                        onepack++;
                        for (int ri = 0; ri < 0x100; ri++)
                            package[ri + 6] = Bin[change + ri];   // 把指定的BIN程式放入 cmd_cus_p[]
                    }
                    FUprogressBar.Value++;
                    // 已寫入全00，by-pass
                    if (pack == 0)
                    {
                        pack = 1; max--;
                        FUprogressBar.Minimum++;
                        Application.DoEvents();
                    }
                    else
                    {
                        package[3] = (byte)(change >> 16);
                        package[4] = (byte)(change >> 8);
                        package[5] = (byte)(change);
                        for (int i = 0; ; i++)
                        {
                            // 初次通訊成功
                            if (cs.Check_return(package, 0xaa, 1)) break;
                            // 第二次通訊再失敗
                            if (i == 2) return false;
                        }
                    }
                    // 進度
                    label10.Text = Status[9] + (((FUprogressBar.Value - FUprogressBar.Minimum) * 100) / max) + "%";
                    Application.DoEvents();
                }
                return cs.Check_return(cmd_end, 0xaa, 1);
                #endregion
            }
            catch
            {
                return false;
            }
            finally
            {
                cs.Close();
            }
        }
        #endregion


        #region"官方Demo"
        //--------------------------------------產生TestText指令并發送-----------------------------------------
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Bt_Test_Click(object sender, EventArgs e)
        {
            // 官方Test Demo文字
            if (sender.Equals(Bt_Text01)) // Info Text 1
                Send(Text_show());
            else if (sender.Equals(Bt_Text02)) // Info Text 2
                Send(Text_show(true));
            else if (sender.Equals(Bt_Text03)) // Dot Disply
                Send("".PadRight(0x3C).Replace("   ", "  ムヨ"));
            else if (sender.Equals(Bt_AllText)) // Full text
                Send("", 2);
            else if (sender.Equals(Bt_Codepage01) && GB_Codepage.Text == "CODE PAGE") //Codepage Setting1
                Send(Codepage(0x80));
            else if (sender.Equals(Bt_Codepage02) && GB_Codepage.Text == "CODE PAGE") //Codepage Setting2
                Send(Codepage(0xA0));
            else if (sender.Equals(Bt_Codepage03) && GB_Codepage.Text == "CODE PAGE") //Codepage Setting3
                Send(Codepage(0xC0));
            else if (sender.Equals(Bt_Codepage04) && GB_Codepage.Text == "CODE PAGE") //Codepage Setting4
                Send(Codepage(0xE0));
            else if (sender.Equals(Bt_Codepage01)) //Codepage 0 - 0x1F
                Send(Codepage(0x20));
            else if (sender.Equals(Bt_Codepage02)) //Codepage 0 - 0x3F
                Send(Codepage(0x40));
            else if (sender.Equals(Bt_Codepage03)) //Codepage 0 - 0x5F
                Send(Codepage(0x60));
        }
        /// <summary>
        /// Builds the hex command string for the demo text in Text_T. It adds the code-page select,
        /// row mode, blink on or off, an optional cursor position (when Textat is true) and a
        /// leading reset on the first call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string Text_show(bool Textat = false)
        {
            string Com_TD = string.Empty;
            // Codepage Select
            string Codep = CB_Codepage.SelectedIndex > -1 ? CB_Codepage.SelectedItem.ToString().ToUpper() : "";
            Encoding encoding;
            try
            {
                // Any name containing "JP" maps to code page 932. Otherwise the item's text is
                // read as a code page number.
                encoding = Encoding.GetEncoding(Codep.Contains("JP") ? 932 : ByteConverter.ToInt(Codep));
            }
            catch
            {
                // If the encoding cannot be created, the user is told and code page 437 is used
                // for this call only.
                MessageBox.Show("Not Support Codepage " + Codep + " English instead!");
                encoding = Encoding.GetEncoding(437);
            }
            // The text bytes are written as hex with the dashes removed, then " 00" is appended.
            // For example, "AB" gives "4142 00", and with no page selected the string becomes "FF
            // 00 4142 00".
            Com_TD = BitConverter.ToString(encoding.GetBytes(Text_T.Text)).Replace("-", "") + " 00";

            // Text Insert; with no code page selected the text goes without the page select.
            Com_TD = "FF 00 " + (CB_Codepage.SelectedIndex > -1 ? string.Format(@"1B 74 {0:X2}", iCodePageList[CB_Codepage.SelectedIndex]) : "") + Com_TD;
            // Row mode wraps the whole text command, including its prefix, between the on and off
            // sequences.
            if (RowCheckBox.Checked)
                Com_TD = "1B 73 01" + Com_TD + "1B 73 00";
            if (BlinkCheckBox.Checked)
            {
                // blink remembers that blink-on was sent. Blink-off is appended once, on the first
                // call after the box is cleared, and not on every call.
                blink = true;
                Com_TD += "1B 68 01";
            }
            if (!BlinkCheckBox.Checked && blink)
            {
                blink = false;
                Com_TD += "1B 68 00";
            }
            // Text Area Demo
            if (Textat)
            {
                // Out-of-range or unreadable values fall back to 1. The fallback is written back
                // to the text box so the user sees the value actually used.
                int R = 0, C = 0;
                try
                {
                    R = Convert.ToInt32(Text_R.Text);
                    // Rows are limited to 1..2 and columns to 1..20.
                    if (R > 2 || R < 1)
                        throw new Exception("Number Error");
                }
                catch
                {
                    R = 1;
                    Text_R.Text = "1";
                }
                try
                {
                    C = Convert.ToInt32(Text_C.Text);
                    if (C > 20 || C < 1)
                        throw new Exception("Number Error");
                }
                catch
                {
                    C = 1;
                    Text_C.Text = "1";
                }
                string VFDmode = CB_Basic05.SelectedItem.ToString().ToUpper();
                // The first matching mode wins, so the order of the checks matters. "55" puts the
                // row before the column, while LCM, LD2 and the default put the column first. "HA"
                // sends one byte R × 20 + C, for example R = 2 and C = 5 give 45, written as 2D.
                if (VFDmode.Contains("55"))
                    Com_TD = "1F 28 41" + string.Format(" 04 00 01 01 {0:X2} {1:X2}", R, C) + Com_TD;
                else if (VFDmode.Contains("HA"))
                    Com_TD = "FF FF 41" + string.Format(@"1B 74 {0:X2}", R * 20 + C) + Com_TD;
                else if (VFDmode.Contains("LCM"))
                    Com_TD = "FF FF 41" + string.Format(" 04 00 01 01 {0:X2} {1:X2}", C, R) + Com_TD;  // Normal
                else if (VFDmode.Contains("LD2"))
                    Com_TD = "FF FF 41" + string.Format(" 04 00 01 01 {0:X2} {1:X2}", C, R) + Com_TD;  // Normal
                else
                    Com_TD = "1B 40 43" + string.Format(" 04 00 01 01 {0:X2} {1:X2}", C, R) + Com_TD; //Normal
            }
            // The reset prefix goes only on the first string built after first is set. It lands
            // ahead of every other part, including the position prefix.
            if (first)
            {
                first = false;
                Com_TD = "1B 40" + Com_TD;
            }
            return Com_TD;
        }
        #endregion
    }
}
