// self.CMD: the command table of the serial display protocol used by VFD_Setup.
//
// No value here comes from a product document. Each value is derived only from the callers and
// comments in src/ (the calling method is named per field). Where the code gives no byte at all,
// the value is chosen to fit the family of its siblings and to differ from every other command, so
// that a device stand-in can tell the commands apart. "chosen" in a comment marks such a value;
// "inferred" marks a value that follows from the code but is not spelled out next to the call.
//
// Families seen in src/ (literal sequences sent alongside the CMD calls):
//   1A 24 62 op ..  query    "1A 24 62 26" advanced flags, "1A 24 62 2C" colours (Get_Bt_Click)
//   5A 5A F0 op vv  setter, value in byte 4: "5A5AF0A5"+bits (Set_Bt_Click)
//   5A 5A FF ..     control  "5A5AFFFE" //Reset, "5A5AFF1314", "5A5AFFFC" forced restart (Set_Bt_Click)
//   1A 02 7D        pre-query reset sent to non-type-0 devices (Get_Bt_Click)
//   1D 49 op ..     system/loader: C0, 43 00, 45, 70, 80, 88, A0 xx, B0 02, D0, E0, E1 Fx, F1, F6
//   00 00 op op ..  LD380 memory read "00 00 1C DD 00 B0 00" (Get_Bt_Click)
//   5B 22 00 ..     HP220 settings frame (Set_Bt_Click)
// Layout rules that the callers rely on:
//   list queries: byte 3 = 01 baud, 02 screen mode, 03 inter-char, 04 code page, 05 command mode
//                 (switch (CMD_S[3]) in CBsetting). CBsetting compares them by reference.
//   setters: the value goes in byte 4 (Set_Bt_Click). SetMsg_Lx: line in byte 4, scroll flag in byte 5.
// Every member is a field, because callers write bytes in place and compare references.
namespace self
{
    public static class CMD
    {
        // ---- 1A 24 62 : queries ------------------------------------------------------------------
        // List queries: the prefix comes from "1A 24 62 26/2C" (Get_Bt_Click); byte 3 is fixed by the switch in CBsetting.
        public static byte[] GetBaudRatelist = { 0x1A, 0x24, 0x62, 0x01 };      // byte 3 = 0x01 (CBsetting)
        public static byte[] GetScreenModelist = { 0x1A, 0x24, 0x62, 0x02 };    // byte 3 = 0x02 (CBsetting)
        public static byte[] GetInterCharlist = { 0x1A, 0x24, 0x62, 0x03 };     // byte 3 = 0x03 (CBsetting)
        public static byte[] GetCodePagelist = { 0x1A, 0x24, 0x62, 0x04 };      // byte 3 = 0x04 (CBsetting)
        public static byte[] GetCommandModelist = { 0x1A, 0x24, 0x62, 0x05 };   // byte 3 = 0x05 (CBsetting)
        public static byte[] SelectAll = { 0x1A, 0x24, 0x62, 0x00 };            // chosen; no caller (textBox10_DoubleClick calls the TextBox TX_CMD.SelectAll())

        // Identity queries, in Command[] order (Get_Bt_Click) and as used by CKBuad_Firmware
        public static byte[] GetVID = { 0x1A, 0x24, 0x62, 0x10 };               // chosen op 0x10 (Command[0])
        public static byte[] GetPID = { 0x1A, 0x24, 0x62, 0x11 };               // chosen op 0x11 (Command[1])
        public static byte[] Getdescription = { 0x1A, 0x24, 0x62, 0x12 };       // chosen op 0x12 (Command[2])
        public static byte[] GetDotMatrixSize = { 0x1A, 0x24, 0x62, 0x13 };     // chosen op 0x13 (Command[3])
        public static byte[] GetDeviceName = { 0x1A, 0x24, 0x62, 0x14 };        // chosen op 0x14 (Command[4])
        public static byte[] GetFirmware = { 0x1A, 0x24, 0x62, 0x15 };          // chosen op 0x15 (Command[5]); its reply is not stripped of 'C', unlike _R
        public static byte[] GetManufacture = { 0x1A, 0x24, 0x62, 0x16 };       // chosen op 0x16 (Command[6])
        public static byte[] GetSerial = { 0x1A, 0x24, 0x62, 0x17 };            // chosen op 0x17 (Command[7])

        public static byte[] GetStandbyMode = { 0x1A, 0x24, 0x62, 0x18 };       // op from comment "//18" (Get_Bt_Click); reply: flag, lo, hi, AA
        public static byte[] GetWelcomemessage1 = { 0x1A, 0x24, 0x62, 0x20, 0x01 }; // byte 4 = line 1.. (Get_Bt_Click); op 0x20 chosen
        public static byte[] GetBrightness = { 0x1A, 0x24, 0x62, 0x2A };        // chosen op 0x2A; reply: level in steps of 10, then AA (Get_Bt_Click)
        public static byte[] GetMsgType = { 0x1A, 0x24, 0x62, 0x55 };           // op from "//1A 55" (Get_Bt_Click), where "[1E 55]" disagrees on 1A/1E
        public static byte[] GetMsgLogoNo = { 0x1A, 0x24, 0x62, 0x0C };         // op chosen from the "0c-09" label (Get_Bt_Click); reply: enable, start, end
        public static byte[] GetMsgLogoSec = { 0x1A, 0x24, 0x62, 0x0D };        // chosen op 0x0D; reply: seconds, ?, bmp count (Get_Bt_Click)
        public static byte[] GetMsgLogoData = { 0x1A, 0x24, 0x62, 0x0E, 0x01 }; // byte 4 = logo no. (Bt_GRead_Click); op 0x0E chosen; reply 1280 bytes
        public static byte[] GetSetting_LM930 = { 0x1A, 0x24, 0x62, 0x72, 0x00, 0x00 }; // tail from "//72 00 00 -- 258+16" (Get_Bt_Click); reply AA + 256 bytes

        // ---- 5A 5A F0 : setters, value in byte 4 (sibling literal "5A5AF0A5"+bits, Set_Bt_Click) ----
        public static byte[] SetBaudRate = { 0x5A, 0x5A, 0xF0, 0x01, 0x00 };    // cmd[0][4] = value (Set_Bt_Click); op = list no. 01
        public static byte[] SetScreenMode = { 0x5A, 0x5A, 0xF0, 0x02, 0x00 };  // cmd[1][4] (Set_Bt_Click); op = list no. 02
        public static byte[] SetInterChar = { 0x5A, 0x5A, 0xF0, 0x03, 0x00 };   // cmd[2][4], 0 or 0x08 for types 12/14 (Set_Bt_Click); op = list no. 03
        public static byte[] SetCodePage = { 0x5A, 0x5A, 0xF0, 0x04, 0x00 };    // cmd[3][4], 0 or 0xF4 for types 12/14 (Set_Bt_Click); op = list no. 04
        public static byte[] SetCommandMode = { 0x5A, 0x5A, 0xF0, 0x05, 0x00 }; // cmd[4][4] (Set_Bt_Click); op = list no. 05
        public static byte[] SetStandbyMode = { 0x5A, 0x5A, 0xF0, 0x18, 0x00, 0x00, 0x00 }; // [4]=on, [5]=lo, [6]=hi secs (Set_Bt_Click); op = GetStandbyMode's 0x18
        public static byte[] SetMsg_L1 = { 0x5A, 0x5A, 0xF0, 0x20, 0x01, 0x00 }; // [4]=line (chosen, as in GetWelcomemessage1), [5]=scroll (Set_Bt_Click)
        public static byte[] SetMsg_L2 = { 0x5A, 0x5A, 0xF0, 0x20, 0x02, 0x00 }; // as L1, line 2 (Set_Bt_Click)
        public static byte[] SetMsg_L3 = { 0x5A, 0x5A, 0xF0, 0x20, 0x03, 0x00 }; // as L1, line 3 (Set_Bt_Click)
        public static byte[] SetMsg_L4 = { 0x5A, 0x5A, 0xF0, 0x20, 0x04, 0x00 }; // as L1, line 4 (Set_Bt_Click)
        public static byte[] SetMsg_L5 = { 0x5A, 0x5A, 0xF0, 0x20, 0x05, 0x00 }; // as L1, line 5 (only listed in cmd[], Set_Bt_Click)
        public static byte[] SetMsg_L6 = { 0x5A, 0x5A, 0xF0, 0x20, 0x06, 0x00 }; // as L1, line 6 (only listed, Set_Bt_Click)
        public static byte[] SetMsg_L7 = { 0x5A, 0x5A, 0xF0, 0x20, 0x07, 0x00 }; // as L1, line 7 (only listed, Set_Bt_Click)
        public static byte[] SetMsg_L8 = { 0x5A, 0x5A, 0xF0, 0x20, 0x08, 0x00 }; // as L1, line 8 (only listed, Set_Bt_Click)
        public static byte[] SetMsg = { 0x5A, 0x5A, 0xF0, 0x21, 0x01 };         // [4]=line 1..4, acked before a separate scroll byte (Set_Bt_Click); op 0x21 chosen
        public static byte[] SetColor = { 0x5A, 0x5A, 0xF0, 0x2C };             // op of the colour query "1A 24 62 2C" (Get_Bt_Click); then 46/42 B G R frames (Set_Bt_Click)
        public static byte[] SetBrightness = { 0x5A, 0x5A, 0xF0, 0x2A, 0x00 };  // [4]=(idx+1)*10 (Set_Bt_Click); op = GetBrightness's 0x2A
        public static byte[] SetMsgType = { 0x5A, 0x5A, 0xF0, 0x55, 0x00 };     // [4]=type (Set_Bt_Click, LogoDown, mediaDownload_bgWorker_ProgressChanged); op = GetMsgType's 0x55
        public static byte[] SetMsgLogo = { 0x5A, 0x5A, 0xF0, 0x0C, 0x00, 0x00, 0x00 }; // [4]=enable, [5]=start, [6]=end/last logo (LogoDown); op = GetMsgLogoNo's
        public static byte[] SetMsgLogoSec = { 0x5A, 0x5A, 0xF0, 0x0D, 0x00 };  // [4]=units of 0.1 s (LogoDown); op = GetMsgLogoSec's
        public static byte[] SetLogo = { 0x5A, 0x5A, 0xF0, 0x0E, 0x01 };        // [4]=logo no., then 1280 bytes (LogoDown); op = GetMsgLogoData's
        public static byte[] ShowMsgLogNo = { 0x5A, 0x5A, 0xF0, 0x0F, 0x01 };   // [4]=logo no. from 1 (button12_Click); op 0x0F chosen
        public static byte[] SetVID = { 0x5A, 0x5A, 0xF0, 0x10 };               // leader + ASCII + 00, ack AA (Down_advSet); op = GetVID's
        public static byte[] SetPID = { 0x5A, 0x5A, 0xF0, 0x11 };               // leader (Down_advSet); op = GetPID's
        public static byte[] Setdescription = { 0x5A, 0x5A, 0xF0, 0x12 };       // leader (Down_advSet); op = Getdescription's
        public static byte[] SetDeviceName = { 0x5A, 0x5A, 0xF0, 0x14 };        // leader (Down_advSet); op = GetDeviceName's
        public static byte[] SetSerial = { 0x5A, 0x5A, 0xF0, 0x17 };            // leader (Down_advSet); op = GetSerial's
        public static byte[] SetSetting_LM930 = { 0x5A, 0x5A, 0xF0, 0x72, 0x00, 0x00 }; // 1-byte reply, 256-byte block, ack AA (Set_Bt_Click, DownLM730CP_Bt_Click); op = Get's 72 00 00

        // ---- control -----------------------------------------------------------------------------
        public static byte[] Reset = { 0x5A, 0x5A, 0xFF, 0xFE };                // inferred: same bytes as the literal "5A5AFFFE" commented "//Reset" (Set_Bt_Click)
        public static byte[] ReStart = { 0x5A, 0x5A, 0xFF, 0xFD };              // chosen; sent after "5A5AFFFE" (Set_Bt_Click); FC = forced restart, FE = reset

        // ---- 1D 49 : system family and the _R model family -----------------------------------------
        public static byte[] Ask_Codepage = { 0x1D, 0x49, 0x70 };               // from the method name GetCodepage_1D4970
        public static byte[] GetFirmware_R = { 0x1D, 0x49, 0x15, 0x00 };        // chosen; reply stripped of 'C' like the "1D 49 43 00" reply (CKBuad_Firmware)
        public static byte[] GetSerial_R = { 0x1D, 0x49, 0x17, 0x00 };          // chosen, shaped like GetFirmware_R (Get_Bt_Click)
        public static byte[] SetSerial_R = { 0x1D, 0x49, 0x17, 0x01 };          // chosen leader for VFD41R/VFD41RD (Down_advSet)
        public static byte[] ReStart_R = { 0x1D, 0x49, 0xFF, 0x00 };            // chosen; restart after loader, media or R-model work (UpdateTD8XX, DownLM730CP_Bt_Click, UpdateFontTD8XX, Down_advSet)
        public static byte[] ChangeBrightness_TD820 = { 0x1D, 0x49, 0xF0, 0x00, 0x00 }; // [4]=(idx+1)*10, then the literal "1D 49 F1" (CB_Brightness_SelectedIndexChanged); F0 chosen
        public static byte[] DownloadFont_LCM = { 0x1D, 0x49, 0xD0 };           // inferred: "1D 49 D0" starts the same 8192 x 256-byte upload of LCM_Unicode_16x16_110 (button9_Click, DownFont_Bt_Click)
        public static byte[] DownloadFont_LCM2 = { 0x1D, 0x49, 0xD1 };          // chosen sibling of D0: 4096 x 256-byte blocks for a 1 MiB file (DownFont_Bt_Click)
        public static byte[] GetSetting_LCM = { 0x1D, 0x49, 0x50, 0x00 };       // chosen; after "5f", reply >= 116 bytes, then "43" (Get_Bt_Click)
        public static byte[] SetSetting_LCM = { 0x1D, 0x49, 0x50, 0x01 };       // chosen; followed by the settings frame (Set_Bt_Click) or a font download (DownFont_Bt_Click)
        public static byte[] LockSetting_LCM = { 0x1D, 0x49, 0x51, 0x01 };      // chosen; sent right after the LCM settings frame (Set_Bt_Click)

        // ---- 00 00 op op : LD380 (comments leave out the 00 00 lead, see Get_Bt_Click) -----------------
        public static byte[] GetSetting_LD380 = { 0x00, 0x00, 0x9B, 0x10 };     // "//9B 10" (Get_Bt_Click); reply: ASCII digits at 11 and 13-16, AA-terminated
        public static byte[] AskScreenModeList_LD380_LM300 = { 0x00, 0x00, 0x9B, 0x02 }; // chosen (02 = screen-mode list no.); reply "a,b,c" (Get_Bt_Click)
        public static byte[] SetSetting_LD380 = {                               // [12],[14..17] = '0'+index; reply 8 bytes ending AA AA (Set_Bt_Click)
            0x00, 0x00, 0x9B, 0x11,                                             // header chosen (pairs with GetSetting_LD380 9B 10)
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,                     // bytes 4..11: the caller does not write them
            0x30, 0x00, 0x30, 0x30, 0x30, 0x30 };                               // 12 baud, 13 unused, 14 screen, 15 inter-char, 16 code page, 17 command mode

        // ---- other model families ----------------------------------------------------------------
        public static byte[] GetSetting_LD = { 0x5A, 0x5A, 0xFF, 0x13, 0x15 };  // chosen sibling of begin-write "5A5AFF1314" (Set_Bt_Click); reply 157 bytes (Get_Bt_Click)
        public static byte[] GetSetting_HP220 = { 0x5B, 0x22, 0x01 };           // chosen sibling of the "5B 22 00 .." settings frame (Set_Bt_Click); reply 127 bytes (Get_Bt_Click)
    }
}
