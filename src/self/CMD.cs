// self.CMD: the command table of the serial display protocol used by VFD_Setup.
//
// No value here comes from a product document. Each value is derived only from the callers and
// comments in src/ (the file:line is given per field). Where the code gives no byte at all, the
// value is CHOSEN to fit the family of its siblings and to differ from every other command, so
// that a device stand-in can tell the commands apart. "CHOSEN" in a comment marks such a value;
// "inferred" marks a value that follows from the code but is not spelled out next to the call.
//
// Families seen in src/ (literal sequences sent alongside the CMD calls):
//   1A 24 62 op ..  query    "1A 24 62 26" advanced flags, "1A 24 62 2C" colours (Form1.3.cs:150,285)
//   5A 5A F0 op vv  setter, value in byte 4: "5A5AF0A5"+bits (Form1.5.cs:143)
//   5A 5A FF ..     control  "5A5AFFFE" //Reset, "5A5AFF1314", "5A5AFFFC" forced restart (Form1.5.cs:222-244)
//   1A 02 7D        pre-query reset sent to non-type-0 devices (Form1.3.cs:46)
//   1D 49 op ..     system/loader: C0, 43 00, 45, 70, 80, 88, A0 xx, B0 02, D0, E0, E1 Fx, F1, F6
//   00 00 op op ..  LD380 memory read "00 00 1C DD 00 B0 00" (Form1.3.cs:522)
//   5B 22 00 ..     HP220 settings frame (Form1.5.cs:183)
// Layout rules that the callers rely on:
//   list queries: byte 3 = 01 baud, 02 screen mode, 03 inter-char, 04 code page, 05 command mode
//                 (switch (CMD_S[3]), Form1.6.cs:121-127). CBsetting compares them BY REFERENCE.
//   setters: the value goes in byte 4 (Form1.5.cs:73). SetMsg_Lx: line in byte 4, scroll flag in byte 5.
// Every member is a FIELD, because callers write bytes in place and compare references.
namespace self
{
    public static class CMD
    {
        // ---- 1A 24 62 : queries ------------------------------------------------------------------
        // List queries: the prefix comes from "1A 24 62 26/2C" (Form1.3.cs:150,285); byte 3 is fixed by Form1.6.cs:121-127.
        public static byte[] GetBaudRatelist = { 0x1A, 0x24, 0x62, 0x01 };      // byte 3 = 0x01 (Form1.6.cs:123)
        public static byte[] GetScreenModelist = { 0x1A, 0x24, 0x62, 0x02 };    // byte 3 = 0x02 (Form1.6.cs:124)
        public static byte[] GetInterCharlist = { 0x1A, 0x24, 0x62, 0x03 };     // byte 3 = 0x03 (Form1.6.cs:125)
        public static byte[] GetCodePagelist = { 0x1A, 0x24, 0x62, 0x04 };      // byte 3 = 0x04 (Form1.6.cs:126)
        public static byte[] GetCommandModelist = { 0x1A, 0x24, 0x62, 0x05 };   // byte 3 = 0x05 (Form1.6.cs:127)
        public static byte[] SelectAll = { 0x1A, 0x24, 0x62, 0x00 };            // CHOSEN; no caller (Form1.13.cs:378 is the TextBox TX_CMD.SelectAll())

        // Identity queries, in Command[] order (Form1.3.cs:25) and as used by CKBuad_Firmware (SetupHelpers.Designer.cs:2367-2497)
        public static byte[] GetVID = { 0x1A, 0x24, 0x62, 0x10 };               // CHOSEN op 0x10 (Command[0])
        public static byte[] GetPID = { 0x1A, 0x24, 0x62, 0x11 };               // CHOSEN op 0x11 (Command[1])
        public static byte[] Getdescription = { 0x1A, 0x24, 0x62, 0x12 };       // CHOSEN op 0x12 (Command[2])
        public static byte[] GetDotMatrixSize = { 0x1A, 0x24, 0x62, 0x13 };     // CHOSEN op 0x13 (Command[3])
        public static byte[] GetDeviceName = { 0x1A, 0x24, 0x62, 0x14 };        // CHOSEN op 0x14 (Command[4])
        public static byte[] GetFirmware = { 0x1A, 0x24, 0x62, 0x15 };          // CHOSEN op 0x15 (Command[5]); its reply is not stripped of 'C', unlike _R
        public static byte[] GetManufacture = { 0x1A, 0x24, 0x62, 0x16 };       // CHOSEN op 0x16 (Command[6])
        public static byte[] GetSerial = { 0x1A, 0x24, 0x62, 0x17 };            // CHOSEN op 0x17 (Command[7])

        public static byte[] GetStandbyMode = { 0x1A, 0x24, 0x62, 0x18 };       // op from comment "//18" (Form1.3.cs:93,216,364,465); reply: flag, lo, hi, AA
        public static byte[] GetWelcomemessage1 = { 0x1A, 0x24, 0x62, 0x20, 0x01 }; // byte 4 = line 1.. (Form1.3.cs:118,243,483,561); op 0x20 CHOSEN
        public static byte[] GetBrightness = { 0x1A, 0x24, 0x62, 0x2A };        // CHOSEN op 0x2A; reply: level in steps of 10, then AA (Form1.3.cs:298-305)
        public static byte[] GetMsgType = { 0x1A, 0x24, 0x62, 0x55 };           // op from "//1A 55" (Form1.3.cs:735); "[1E 55]" (Form1.3.cs:229) disagrees on 1A/1E
        public static byte[] GetMsgLogoNo = { 0x1A, 0x24, 0x62, 0x0C };         // op CHOSEN from the "0c-09" label (Form1.3.cs:751,753,763); reply: enable, start, end
        public static byte[] GetMsgLogoSec = { 0x1A, 0x24, 0x62, 0x0D };        // CHOSEN op 0x0D; reply: seconds, ?, bmp count (Form1.3.cs:743-750)
        public static byte[] GetMsgLogoData = { 0x1A, 0x24, 0x62, 0x0E, 0x01 }; // byte 4 = logo no. (Form1.TestPageAndGraphicLogos.cs:556); op 0x0E CHOSEN; reply 1280 bytes
        public static byte[] GetSetting_LM930 = { 0x1A, 0x24, 0x62, 0x72, 0x00, 0x00 }; // tail from "//72 00 00 -- 258+16" (Form1.3.cs:352); reply AA + 256 bytes

        // ---- 5A 5A F0 : setters, value in byte 4 (sibling literal "5A5AF0A5"+bits, Form1.5.cs:143) ----
        public static byte[] SetBaudRate = { 0x5A, 0x5A, 0xF0, 0x01, 0x00 };    // cmd[0][4] = value (Form1.5.cs:73,253,300,476); op = list no. 01
        public static byte[] SetScreenMode = { 0x5A, 0x5A, 0xF0, 0x02, 0x00 };  // cmd[1][4] (Form1.5.cs:73,303,479); op = list no. 02
        public static byte[] SetInterChar = { 0x5A, 0x5A, 0xF0, 0x03, 0x00 };   // cmd[2][4], 0 or 0x08 for types 12/14 (Form1.5.cs:73,307,482); op = list no. 03
        public static byte[] SetCodePage = { 0x5A, 0x5A, 0xF0, 0x04, 0x00 };    // cmd[3][4], 0 or 0xF4 for types 12/14 (Form1.5.cs:73,312-313,485); op = list no. 04
        public static byte[] SetCommandMode = { 0x5A, 0x5A, 0xF0, 0x05, 0x00 }; // cmd[4][4] (Form1.5.cs:73,253); op = list no. 05
        public static byte[] SetStandbyMode = { 0x5A, 0x5A, 0xF0, 0x18, 0x00, 0x00, 0x00 }; // [4]=on, [5]=lo, [6]=hi secs (Form1.5.cs:81-89); op = GetStandbyMode's 0x18
        public static byte[] SetMsg_L1 = { 0x5A, 0x5A, 0xF0, 0x20, 0x01, 0x00 }; // [4]=line (CHOSEN, as in GetWelcomemessage1), [5]=scroll (Form1.5.cs:108,321,499)
        public static byte[] SetMsg_L2 = { 0x5A, 0x5A, 0xF0, 0x20, 0x02, 0x00 }; // as L1, line 2 (Form1.5.cs:119,327,505)
        public static byte[] SetMsg_L3 = { 0x5A, 0x5A, 0xF0, 0x20, 0x03, 0x00 }; // as L1, line 3 (Form1.5.cs:333,514)
        public static byte[] SetMsg_L4 = { 0x5A, 0x5A, 0xF0, 0x20, 0x04, 0x00 }; // as L1, line 4 (Form1.5.cs:339,523)
        public static byte[] SetMsg_L5 = { 0x5A, 0x5A, 0xF0, 0x20, 0x05, 0x00 }; // as L1, line 5 (only listed in cmd[], Form1.5.cs:24)
        public static byte[] SetMsg_L6 = { 0x5A, 0x5A, 0xF0, 0x20, 0x06, 0x00 }; // as L1, line 6 (only listed, Form1.5.cs:25)
        public static byte[] SetMsg_L7 = { 0x5A, 0x5A, 0xF0, 0x20, 0x07, 0x00 }; // as L1, line 7 (only listed, Form1.5.cs:25)
        public static byte[] SetMsg_L8 = { 0x5A, 0x5A, 0xF0, 0x20, 0x08, 0x00 }; // as L1, line 8 (only listed, Form1.5.cs:25)
        public static byte[] SetMsg = { 0x5A, 0x5A, 0xF0, 0x21, 0x01 };         // [4]=line 1..4, acked before a separate scroll byte (Form1.5.cs:259-277); op 0x21 CHOSEN
        public static byte[] SetColor = { 0x5A, 0x5A, 0xF0, 0x2C };             // op of the colour query "1A 24 62 2C" (Form1.3.cs:285); then 46/42 B G R frames (Form1.5.cs:531-538)
        public static byte[] SetBrightness = { 0x5A, 0x5A, 0xF0, 0x2A, 0x00 };  // [4]=(idx+1)*10 (Form1.5.cs:549-552); op = GetBrightness's 0x2A
        public static byte[] SetMsgType = { 0x5A, 0x5A, 0xF0, 0x55, 0x00 };     // [4]=type (Form1.5.cs:124,545; Form1.13.cs:91; Form1.MediaDownload.cs:318); op = GetMsgType's 0x55
        public static byte[] SetMsgLogo = { 0x5A, 0x5A, 0xF0, 0x0C, 0x00, 0x00, 0x00 }; // [4]=enable, [5]=start, [6]=end/last logo (Form1.13.cs:70-73,105); op = GetMsgLogoNo's
        public static byte[] SetMsgLogoSec = { 0x5A, 0x5A, 0xF0, 0x0D, 0x00 };  // [4]=units of 0.1 s (Form1.13.cs:78,89); op = GetMsgLogoSec's
        public static byte[] SetLogo = { 0x5A, 0x5A, 0xF0, 0x0E, 0x01 };        // [4]=logo no., then 1280 bytes (Form1.13.cs:105-113); op = GetMsgLogoData's
        public static byte[] ShowMsgLogNo = { 0x5A, 0x5A, 0xF0, 0x0F, 0x01 };   // [4]=logo no. from 1 (Form1.TestPageAndGraphicLogos.cs:523-525); op 0x0F CHOSEN
        public static byte[] SetVID = { 0x5A, 0x5A, 0xF0, 0x10 };               // leader + ASCII + 00, ack AA (Form1.13.cs:171,187); op = GetVID's
        public static byte[] SetPID = { 0x5A, 0x5A, 0xF0, 0x11 };               // leader (Form1.13.cs:196); op = GetPID's
        public static byte[] Setdescription = { 0x5A, 0x5A, 0xF0, 0x12 };       // leader (Form1.13.cs:207); op = Getdescription's
        public static byte[] SetDeviceName = { 0x5A, 0x5A, 0xF0, 0x14 };        // leader (Form1.13.cs:207); op = GetDeviceName's
        public static byte[] SetSerial = { 0x5A, 0x5A, 0xF0, 0x17 };            // leader (Form1.13.cs:219); op = GetSerial's
        public static byte[] SetSetting_LM930 = { 0x5A, 0x5A, 0xF0, 0x72, 0x00, 0x00 }; // 1-byte reply, 256-byte block, ack AA (Form1.5.cs:431-439; Form1.10.cs:373); op = Get's 72 00 00

        // ---- control -----------------------------------------------------------------------------
        public static byte[] Reset = { 0x5A, 0x5A, 0xFF, 0xFE };                // inferred: same bytes as the literal "5A5AFFFE" commented "//Reset" (Form1.5.cs:222)
        public static byte[] ReStart = { 0x5A, 0x5A, 0xFF, 0xFD };              // CHOSEN; sent after "5A5AFFFE" (Form1.5.cs:162-163,357-358); FC = forced restart, FE = reset

        // ---- 1D 49 : system family and the _R model family -----------------------------------------
        public static byte[] Ask_Codepage = { 0x1D, 0x49, 0x70 };               // from the method name GetCodepage_1D4970 (SetupHelpers.Designer.cs:2553-2555)
        public static byte[] GetFirmware_R = { 0x1D, 0x49, 0x15, 0x00 };        // CHOSEN; reply stripped of 'C' like the "1D 49 43 00" reply (SetupHelpers.Designer.cs:2425-2462)
        public static byte[] GetSerial_R = { 0x1D, 0x49, 0x17, 0x00 };          // CHOSEN, shaped like GetFirmware_R (Form1.3.cs:62)
        public static byte[] SetSerial_R = { 0x1D, 0x49, 0x17, 0x01 };          // CHOSEN leader for VFD41R/VFD41RD (Form1.13.cs:218)
        public static byte[] ReStart_R = { 0x1D, 0x49, 0xFF, 0x00 };            // CHOSEN; restart after loader, media or R-model work (Form1.10.cs:165,343; Form1.9.cs:797; Form1.13.cs:227)
        public static byte[] ChangeBrightness_TD820 = { 0x1D, 0x49, 0xF0, 0x00, 0x00 }; // [4]=(idx+1)*10, then the literal "1D 49 F1" (Form1.14.cs:674-691); F0 CHOSEN
        public static byte[] DownloadFont_LCM = { 0x1D, 0x49, 0xD0 };           // inferred: "1D 49 D0" starts the same 8192 x 256-byte upload of LCM_Unicode_16x16_110 (Form1.14.cs:55-66; Form1.11.cs:133-135)
        public static byte[] DownloadFont_LCM2 = { 0x1D, 0x49, 0xD1 };          // CHOSEN sibling of D0: 4096 x 256-byte blocks for a 1 MiB file (Form1.11.cs:128-130)
        public static byte[] GetSetting_LCM = { 0x1D, 0x49, 0x50, 0x00 };       // CHOSEN; after "5f", reply >= 116 bytes, then "43" (Form1.3.cs:587-596)
        public static byte[] SetSetting_LCM = { 0x1D, 0x49, 0x50, 0x01 };       // CHOSEN; followed by the settings frame (Form1.5.cs:197) or a font download (Form1.11.cs:121)
        public static byte[] LockSetting_LCM = { 0x1D, 0x49, 0x51, 0x01 };      // CHOSEN; sent right after the LCM settings frame (Form1.5.cs:219)

        // ---- 00 00 op op : LD380 (comments leave out the 00 00 lead, see Form1.3.cs:522) -----------------
        public static byte[] GetSetting_LD380 = { 0x00, 0x00, 0x9B, 0x10 };     // "//9B 10" (Form1.3.cs:509); reply: ASCII digits at 11 and 13-16, AA-terminated
        public static byte[] AskScreenModeList_LD380_LM300 = { 0x00, 0x00, 0x9B, 0x02 }; // CHOSEN (02 = screen-mode list no.); reply "a,b,c" (Form1.3.cs:503)
        public static byte[] SetSetting_LD380 = {                               // [12],[14..17] = '0'+index; reply 8 bytes ending AA AA (Form1.5.cs:283-294)
            0x00, 0x00, 0x9B, 0x11,                                             // header CHOSEN (pairs with GetSetting_LD380 9B 10)
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,                     // bytes 4..11: the caller does not write them
            0x30, 0x00, 0x30, 0x30, 0x30, 0x30 };                               // 12 baud, 13 unused, 14 screen, 15 inter-char, 16 code page, 17 command mode

        // ---- other model families ----------------------------------------------------------------
        public static byte[] GetSetting_LD = { 0x5A, 0x5A, 0xFF, 0x13, 0x15 };  // CHOSEN sibling of begin-write "5A5AFF1314" (Form1.5.cs:228); reply 157 bytes (Form1.3.cs:627-632)
        public static byte[] GetSetting_HP220 = { 0x5B, 0x22, 0x01 };           // CHOSEN sibling of the "5B 22 00 .." settings frame (Form1.5.cs:183); reply 127 bytes (Form1.3.cs:658-662)
    }
}
