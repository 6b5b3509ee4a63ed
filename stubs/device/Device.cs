// Device stand-in: a plain customer display for VFD_Setup's tests and tries. It is not the
// real firmware. It reads the bytes the program sends on its standard input (socat joins it to
// a pseudo-terminal, see start-device) and answers on its standard output, speaking the bytes
// of the program's own CMD table (compiled in from src/self/CMD.cs) and the literal sequences
// in the code.
//
//   mono Device.exe FOLDER [key=value ...]
//
// FOLDER/state.txt holds the display's state as key=value lines: its identity (type, vid, pid,
// desc, name, firmware, ...), option lists, standby, messages. The key=value arguments set it
// at start; Set commands change it; it is read again whenever the file changes, so a run can
// change the display between two reads. FOLDER/device.log names each command received, and
// FOLDER/text.bin keeps every other byte, what goes to the screen.
// "refuse" names a command (its fixed bytes in hex) that the display acknowledges with 00.
// "type" is the firmware type the display acts as, as the program's Get tells it apart: 0 (and
// the models the program maps onto 0), 11 (the GetSetting_LM930 family) or 13 (four-line
// messages, colours, brightness, media files and playlist); types 1-5, 7, 8, 12 and 14 answer the
// identity the program tells them by, and their settings in the layout their Get and Set use.
// "name" is also what the display is: a TD-820 takes its code page table as one run.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using self;

class Device
{
    static BlockingCollection<int> input = new BlockingCollection<int>();
    static List<int> back = new List<int>();
    static Stream output = Console.OpenStandardOutput();
    static string folder;
    static Dictionary<string, string> state = new Dictionary<string, string>();
    static DateTime stateTime;
    static string command;
    static bool loader;
    // Whether the loader entered takes one AA for 00 55 AA (LD220, LM730B).
    static bool oneAck;
    static bool dirty;
    static byte[] flash = new byte[4 << 20];
    static int flashEnd;
    static bool flashed;
    static string table;
    // What a table command answers after a handshake, before its blocks; null without one.
    static byte[] start;
    // Whether the last byte taken came after a pause.
    static bool paused;

    // Each command: its fixed bytes, and what the display does after them.
    static List<KeyValuePair<byte[], Action>> commands = new List<KeyValuePair<byte[], Action>>();

    static void Main(string[] args)
    {
        folder = args[0];
        Directory.CreateDirectory(folder);
        string[] defaults =
        {
            "type=0", "vid=1659", "pid=2008", "desc=Customer Display", "name=ADM2x20S-U1", "dotmatrix=", "firmware=1000",
            "manufacture=Standin", "serial=00000001",
            "baud=1|0:115200|1:57600|2:19200|3:9600", "screen=1|1:2x20|2:2x40", "inter=0|0:No Support|1:Ver.1|2:Ver.2",
            "codepage=0|0:PC437 USA|2:PC850 Multilingual|3:PC860 Portuguese|16:WPC1252", "cmdmode=1|1:ESC/POS|2:Recserial|3:pos1",
            "standby=0,0", "scroll1=0", "scroll2=0", "msg1=", "msg2=", "msgtype=0", "brightness=100",
            "fontcolor=255,255,255", "bgcolor=0,0,0", "mount=0", "adv=1,255", "msglogo=0,0,0",
            "ld250inter=0|0:GB2145-90 GB/T18030-2000|8:GB2145-90(GB18030-2000)", "ld250codepage=0|0:ANSI|244:ASCII", "ld250cmdmode=1|1:P9990",
        };
        foreach (string kv in defaults) Set(kv.Substring(0, kv.IndexOf('=')), kv.Substring(kv.IndexOf('=') + 1));
        if (File.Exists(StatePath)) Load();
        foreach (string kv in args.Skip(1)) Set(kv.Substring(0, kv.IndexOf('=')), kv.Substring(kv.IndexOf('=') + 1));
        Save();
        Log("start");

        // With "lm730b" set, the display's LM730B firmware is what Get updates: it answers 0B.
        On(HexBytes("1D49C0"), () => { if (Value("lm730b") != "") Write(0x30, 0x42, 0); });
        NoAnswer(HexBytes("1D 49 43 00"));
        NoAnswer(HexBytes("1A 02 7D"));
        NoAnswer(CMD.Reset);
        // Type 6 does not answer the VID query.
        On(CMD.GetVID, () => { if (Int("type") != 6) Write(Encoding.ASCII.GetBytes(Value("vid")).Concat(new byte[] { 0 }).ToArray()); });
        Text(CMD.GetPID, "pid", 0);
        // Types 1 to 5 end their description without AA.
        On(CMD.Getdescription, () => Write(Encoding.ASCII.GetBytes(Value("desc")).Concat(new[] { (byte)(Int("type") >= 1 && Int("type") <= 5 ? 0 : 0xAA) }).ToArray()));
        Text(CMD.GetDeviceName, "name", 0);
        Text(CMD.GetDotMatrixSize, "dotmatrix", 0);
        Text(CMD.GetFirmware, "firmware", 0);
        Text(CMD.GetFirmware_R, "firmware", 0);
        Text(CMD.GetManufacture, "manufacture", 0);
        Text(CMD.GetSerial, "serial", 0);
        Text(CMD.GetSerial_R, "serial", 0);
        List(CMD.GetBaudRatelist, "baud", 0x0B);
        List(CMD.GetScreenModelist, "screen", 0);
        List(CMD.GetInterCharlist, "inter", 0x0B);
        List(CMD.GetCodePagelist, "codepage", 0x0B);
        List(CMD.GetCommandModelist, "cmdmode", 0x0B);
        On(CMD.GetStandbyMode, () =>
        {
            int[] s = Ints("standby");
            Write((byte)s[0], (byte)(s[1] & 0xFF), (byte)(s[1] >> 8), 0xAA);
        });
        On(CMD.GetWelcomemessage1.Take(4).ToArray(), () =>
        {
            int line = Next();
            byte scroll = (byte)Int("scroll" + line);
            byte[] body = Hex("msg" + line);
            int type = Int("type");
            if (type == 13) Write(new byte[] { 0, scroll }.Concat(body).Concat(new byte[] { 0, 0xAA }).ToArray());
            else if (type == 12 || type == 14) Write(new byte[] { 0, scroll }.Concat(body).Concat(new byte[] { 0xAA }).ToArray());
            // A CD525 (type 7) pads its line with zero bytes to 640.
            else if (type == 7) Write(new byte[] { 0, scroll }.Concat(body).Concat(new byte[Math.Max(0, 638 - body.Length)]).ToArray());
            else Write(new byte[] { 0xFF, scroll }.Concat(body).Concat(new byte[] { 0xFF, 0xAA }).ToArray());
        });
        // Four bytes tell that the display takes logos.
        On(CMD.GetMsgType, () => Write((byte)Int("msgtype"), 0, 0, 0xAA));
        On(CMD.GetBrightness, () => Write((byte)Int("brightness"), 0xAA));
        On(HexBytes("1A 24 62 26"), () =>
        {
            int[] a = Ints("adv");
            Write((byte)a[0], (byte)a[1], 0);
        });
        On(HexBytes("1A 24 62 2C"), () =>
        {
            int[] f = Ints("fontcolor"), b = Ints("bgcolor");
            Write(0x46, 0, (byte)f[2], (byte)f[1], (byte)f[0], 0, (byte)b[2], (byte)b[1], (byte)b[0], 0, 0, 0, 0, 0x0B);
        });
        On(CMD.GetSetting_LM930, () => Write(new byte[] { 0xAA }.Concat(LM930Block()).ToArray()));
        // The HP220 family's settings block: standby, baud, scroll (0 both lines, 1 the second, 2
        // the first, 3 none), international set (code page for type 2), command mode, the lines.
        On(CMD.GetSetting_HP220, () =>
        {
            byte[] block = new byte[127];
            block[1] = (byte)StandbyIndex();
            block[2] = (byte)Index("baud");
            block[3] = (byte)((Int("scroll1") > 0 ? 0 : 1) + (Int("scroll2") > 0 ? 0 : 2));
            block[4] = (byte)Index(Int("type") == 2 ? "codepage" : "inter");
            block[6] = (byte)Index("cmdmode");
            Hex("msg1").Take(20).ToArray().CopyTo(block, 7);
            Hex("msg2").Take(40).ToArray().CopyTo(block, 27);
            Write(block);
        });

        // The code page list by 1D 49 70: each entry its value byte, name and CR, LF between them
        // and VT after the last.
        On(CMD.Ask_Codepage, () =>
        {
            List<byte> reply = new List<byte>();
            foreach (string entry in Value("codepage").Split('|').Skip(1))
            {
                if (reply.Count > 0) reply.Add(0x0A);
                reply.Add(byte.Parse(entry.Substring(0, entry.IndexOf(':'))));
                reply.AddRange(Encoding.ASCII.GetBytes(entry.Substring(entry.IndexOf(':') + 1) + "\r"));
            }
            Write(reply.Concat(new byte[] { 0x0B }).ToArray());
        });
        // The LCM's block (type 4): layout '3' + screen at byte 11, code page value at 15, command
        // mode and standby digits at 16 and 17, line 1 from byte 34 and line 2 from 74.
        On(CMD.GetSetting_LCM, () =>
        {
            byte[] block = new byte[116];
            block[11] = (byte)('3' + Index("screen"));
            block[15] = byte.Parse(Value("codepage").Split('|')[0]);
            block[16] = (byte)('0' + Index("cmdmode"));
            block[17] = (byte)('0' + StandbyIndex());
            Hex("msg1").Take(40).ToArray().CopyTo(block, 34);
            Hex("msg2").Take(40).ToArray().CopyTo(block, 74);
            Write(block);
        });
        NoAnswer(new byte[] { 0x43 });
        // The LD's block (type 5): screen at byte 2, scroll bits at 3, code page at 4, command
        // mode at 6, standby at 7, line 1 from byte 37 and line 2 from 77.
        On(CMD.GetSetting_LD, () =>
        {
            byte[] block = new byte[157];
            block[2] = (byte)Index("screen");
            block[3] = (byte)((Int("scroll1") > 0 ? 1 : 0) + (Int("scroll2") > 0 ? 2 : 0));
            block[4] = (byte)Index("codepage");
            block[6] = (byte)Index("cmdmode");
            block[7] = (byte)StandbyIndex();
            Hex("msg1").Take(40).ToArray().CopyTo(block, 37);
            Hex("msg2").Take(80).ToArray().CopyTo(block, 77);
            Write(block);
        });
        // The LD380 (type 8): its screen modes as "a,b,c"; its settings as digits (baud at 11,
        // screen, inter-char, code page and command mode at 13 to 16), AA last; line n by
        // 00 00 1C DD 00 B0+16(n-1) 00, 256 bytes of UTF-16BE.
        string[] ld380 = { "baud", "", "screen", "inter", "codepage", "cmdmode" };
        On(CMD.AskScreenModeList_LD380_LM300, () => Write(Encoding.ASCII.GetBytes(string.Join(",", Value("screen").Split('|').Skip(1).Select(p => p.Substring(p.IndexOf(':') + 1))) + "\0")));
        On(CMD.GetSetting_LD380, () =>
        {
            byte[] block = Enumerable.Repeat((byte)'0', 17).Concat(new byte[] { 0xAA }).ToArray();
            for (int i = 0; i < ld380.Length; i++) if (ld380[i] != "") block[11 + i] = Digit(Index(ld380[i]));
            Write(block);
        });
        On(HexBytes("00001CDD00"), () =>
        {
            int line = (Next() - 0xB0) / 16 + 1;
            Next();
            Write(Hex("msg" + line).Concat(new byte[256]).Take(256).ToArray());
        });

        // Set: each setting is stored and acknowledged with AA.
        string[] lists = { "baud", "screen", "inter", "codepage", "cmdmode" };
        byte[][] setters = { CMD.SetBaudRate, CMD.SetScreenMode, CMD.SetInterChar, CMD.SetCodePage, CMD.SetCommandMode };
        for (int i = 0; i < lists.Length; i++)
        {
            string key = lists[i];
            On(setters[i].Take(4).ToArray(), () => { Current(ListKey(key), Next()); Ack(); });
        }
        On(CMD.SetStandbyMode.Take(4).ToArray(), () =>
        {
            int on = Next(), low = Next(), high = Next();
            Set("standby", on + "," + (low + high * 256));
            Ack();
        });
        // A message line: line and scroll bytes, then the text up to its end mark.
        On(CMD.SetMsg_L1.Take(4).ToArray(), () =>
        {
            int line = Next();
            Set("scroll" + line, Next().ToString());
            byte[] end = new[] { 12, 13, 14 }.Contains(Int("type")) ? new byte[] { 0x1B, 0x2B, 0x1F } : new byte[] { 0x01 };
            Set("msg" + line, BitConverter.ToString(Until(end)).Replace("-", ""));
            Ack();
            Ack();
        });
        On(CMD.SetMsgType.Take(4).ToArray(), () => { Set("msgtype", Next().ToString()); Ack(); });
        On(CMD.SetBrightness.Take(4).ToArray(), () => { Set("brightness", Next().ToString()); Ack(); });
        On(CMD.ChangeBrightness_TD820.Take(4).ToArray(), () => Set("brightness", Next().ToString()));
        NoAnswer(HexBytes("1D 49 F1"));
        On(CMD.SetColor, () =>
        {
            Ack();
            for (int i = 0; i < 2; i++)
            {
                int tag = Next(), b = Next(), g = Next(), r = Next();
                Set(tag == 0x46 ? "fontcolor" : "bgcolor", r + "," + g + "," + b);
            }
            Ack();
            Ack();
        });
        On(HexBytes("5A5AF0A5"), () =>
        {
            Set("adv", Next() + "," + Ints("adv")[1]);
            Write(0);
        });
        NoAnswer(Encoding.ASCII.GetBytes("^RST".PadRight(40)));
        On(CMD.SetSetting_LM930, () =>
        {
            Write(0xAA);
            output.Flush();
            byte[] block = new byte[256];
            for (int i = 0; i < 256; i++) block[i] = (byte)Next();
            string[] blockLists = { "baud", "inter", "codepage", "cmdmode" };
            for (int i = 0; i < 4; i++) Current(blockLists[i], block[4 + i]);
            Set("scroll1", block[8].ToString());
            Set("scroll2", block[9].ToString());
            Set("mount", block[11].ToString());
            Set("msg1", BitConverter.ToString(block, 16, 80).Replace("-", ""));
            Set("msg2", BitConverter.ToString(block, 96, 80).Replace("-", ""));
            Ack();
        });
        NoAnswer(CMD.ReStart);
        NoAnswer(CMD.ReStart_R);
        // The LD380's settings: the digits at bytes 12 and 14 to 17, answered with 8 bytes, AA AA last.
        On(CMD.SetSetting_LD380.Take(4).ToArray(), () =>
        {
            byte[] frame = new byte[18];
            for (int i = 4; i < 18; i++) frame[i] = (byte)Next();
            for (int i = 0; i < ld380.Length; i++) if (ld380[i] != "") CurrentAt(ld380[i], frame[12 + i] > '@' ? frame[12 + i] - 81 : frame[12 + i] - '0');
            Write(0, 0, 0, 0, 0, 0);
            Ack();
            Ack();
        });
        // The LD's settings (type 5), after 5A 5A FF 13 14: AA, then decimal numbers written as hex
        // digits (baud, 04, the scroll bits and code page one digit each, command mode, standby,
        // screen), fixed bytes, line 1 from byte 40 and line 2 from 60.
        NoAnswer(HexBytes("7A75AAA5"));
        On(HexBytes("5A5AFF1314"), () =>
        {
            Ack();
            output.Flush();
            byte[] frame = Burst().Concat(new byte[100]).ToArray();
            Func<int, int> number = i => (frame[i] >> 4) * 10 + (frame[i] & 15);
            CurrentAt("baud", number(1));
            Set("scroll1", (frame[3] >> 4 & 1).ToString());
            Set("scroll2", (frame[3] >> 5 & 1).ToString());
            CurrentAt("codepage", frame[3] & 15);
            CurrentAt("cmdmode", number(4));
            Set("standby", number(5) == 0 ? "0,0" : "1," + (number(5) == 1 ? 60 : (number(5) - 1) * 300));
            CurrentAt("screen", number(6));
            Set("msg1", BitConverter.ToString(frame, 40, 20).Replace("-", ""));
            Set("msg2", BitConverter.ToString(frame, 60, 40).Replace("-", ""));
            Ack();
        });
        On(HexBytes("5A5AFFFC"), Ack);
        // A CD525's line (type 7): 1B 2B 1F, then 5A 5A F0 21 and the line, answered AA, then the
        // scroll byte and the text up to 1B 2B 1F, answered AA.
        NoAnswer(HexBytes("1B2B1F"));
        On(CMD.SetMsg.Take(4).ToArray(), () =>
        {
            int line = Next();
            Ack();
            output.Flush();
            Set("scroll" + line, Next().ToString());
            Set("msg" + line, BitConverter.ToString(Until(HexBytes("1B2B1F"))).Replace("-", ""));
            Ack();
        });
        // The USB identity: each field's text up to a zero byte.
        byte[][] identity = { CMD.SetVID, CMD.SetPID, CMD.Setdescription, CMD.SetDeviceName, CMD.SetSerial, CMD.SetSerial_R };
        string[] fields = { "vid", "pid", "desc", "name", "serial", "serial" };
        for (int i = 0; i < identity.Length; i++)
        {
            string key = fields[i];
            On(identity[i], () => { Set(key, Encoding.ASCII.GetString(Until(new byte[] { 0 }))); Ack(); });
        }
        // Reads a stored file (the media playlist): 00, its CRC-32 and five length bytes, then after
        // each AA an 8192-byte block; 01 when there is none.
        On(HexBytes("35034576"), () =>
        {
            byte[] name = new byte[Next()];
            for (int i = 0; i < name.Length; i++) name[i] = (byte)Next();
            string path = Path.Combine(folder, FileName(Encoding.UTF8.GetString(name)));
            if (!File.Exists(path)) { Write(1); return; }
            byte[] data = File.ReadAllBytes(path);
            Write(new byte[] { 0 }.Concat(Crc32(data)).Concat(BitConverter.GetBytes((long)data.Length).Take(5)).ToArray());
            for (int done = 0; Next() == 0xAA && done < data.Length; done += 8192)
            {
                Write(data.Skip(done).Take(8192).ToArray());
                output.Flush();
            }
        });
        // Media download: its start, and the end after a failed file.
        NoAnswer(HexBytes("35033951"));
        NoAnswer(HexBytes("35033923"));

        // Firmware update: the loader's frames (02 check, 00 start, 01 block at a 24-bit address,
        // 05 end), entered by the boost sequences; the flashed bytes go to FOLDER/flash.bin.
        byte[] labau = Encoding.ASCII.GetBytes("LABAULABAU");
        On(HexBytes("1D4980").Concat(labau).ToArray(), () => { loader = true; oneAck = false; Ack(); });
        On(HexBytes("1BEA").Concat(labau).ToArray(), () => { loader = true; oneAck = false; });
        On(HexBytes("1D4988").Concat(labau).ToArray(), () => loader = oneAck = true);
        // The LD960's own loaders: 1C 3E 03 is answered AA and then BB, the loader announcing
        // itself; 1B EF enters it; 00 09 06 gets two AA; after 01 0A 07 come 4-byte words, each
        // acknowledged, to FOLDER/010A07.bin.
        On(HexBytes("1C3E03"), () => Write(0xAA, 0xBB));
        On(HexBytes("1BEF").Concat(labau).ToArray(), () => { loader = true; oneAck = false; });
        On(HexBytes("000906"), () => Write(0xAA, 0xAA));
        On(HexBytes("010A07"), () => { Ack(); output.Flush(); Blocks("010A07", -1, 0, int.MaxValue, 4); });
        NoAnswer(HexBytes("1D 84 00"));
        On(HexBytes("0255AA"), () => { if (loader) Ack(); });
        On(HexBytes("0055AA"), () => { if (loader) Write(oneAck ? new byte[] { 0xAA } : new byte[] { 0xAA, 0xAA, 0xAA, 0xAA, 0xAA }); });
        On(HexBytes("0155AA"), () =>
        {
            int address = Next() << 16 | Next() << 8 | Next();
            for (int i = 0; i < 256; i++) flash[address + i] = (byte)Next();
            flashEnd = Math.Max(flashEnd, address + 256);
            flashed = true;
            if (loader) Ack();
        });
        On(HexBytes("0555AA"), () => { loader = false; Ack(); });
        // The LD220 loader (LD230 images): 55 AA is answered 55 when it runs, its boost 02, and
        // 00 55 AA one AA; then 512-byte frames 01 hh 00 hh+1 FF .. 55 AA for address hh00.
        On(HexBytes("55AA"), () => { if (loader && oneAck) Write(0x55); });
        On(HexBytes("1BCCDD").Concat(labau).Concat(HexBytes("01010101")).ToArray(), () => { loader = oneAck = true; Write(0x02); });
        for (int hh = 0; hh < 0xFC; hh += 2)
        {
            int address = hh << 8;
            On(new byte[] { 0x01, (byte)hh, 0x00, (byte)(hh + 1), 0xFF }, () =>
            {
                for (int i = 0; i < 512; i++) flash[address + i] = (byte)Next();
                Next();
                Next();
                flashEnd = Math.Max(flashEnd, address + 512);
                flashed = true;
                Ack();
            });
        }
        On(HexBytes("1D49F6"), () => Write(Encoding.ASCII.GetBytes(Value("firmware").PadRight(12, '\0')).Take(12).ToArray()));
        // A file upload (TD firmware, fonts): the name, CRC-32 and length, then 8192-byte blocks,
        // each acknowledged with AA, then 00 when the CRC matches; the file goes to FOLDER.
        On(HexBytes("1D49B002"), () =>
        {
            byte[] name = new byte[Next()];
            for (int i = 0; i < name.Length; i++) name[i] = (byte)Next();
            byte[] crc = new byte[4];
            for (int i = 0; i < 4; i++) crc[i] = (byte)Next();
            int length = Next() | Next() << 8 | Next() << 16 | Next() << 24;
            Next();
            if (Value("refuse") == command) { Write(1); return; }
            Write(0);
            output.Flush();
            byte[] data = new byte[length];
            for (int done = 0; done < length; )
            {
                int block = Math.Min(8192, length - done);
                for (int i = 0; i < block; i++) data[done + i] = (byte)Next();
                done += block;
                Write(0xAA);
                output.Flush();
            }
            File.WriteAllBytes(Path.Combine(folder, FileName(Encoding.UTF8.GetString(name))), data);
            Write(Crc32(data).SequenceEqual(crc) ? (byte)0 : (byte)1);
        });
        // The same memory by 1D 49 A0: D8 erases a 64 KiB sector, 20 a 4 KiB one, 02 writes 256 bytes.
        On(HexBytes("1D49A0D8"), () => { Next(); Next(); Next(); Ack(); });
        On(HexBytes("1D49A020"), () => { Next(); Next(); Next(); Ack(); });
        On(HexBytes("1D49A002"), () =>
        {
            int address = Next() << 16 | Next() << 8 | Next();
            for (int i = 0; i < 256; i++) flash[address + i] = (byte)Next();
            flashEnd = Math.Max(flashEnd, address + 256);
            flashed = true;
            Ack();
        });
        // Other firmware types shake hands first (66 or 5F for a code page, 37 for code page +
        // CJK, which then waits for a start AA); their table command is followed by the blocks.
        On(new byte[] { 0x66 }, () => { Ack(); start = new byte[0]; });
        // An LCM (type 4) takes 5F before its settings query, without answering.
        On(new byte[] { 0x5F }, () => { if (Int("type") == 4) return; Write(0x5F); start = new byte[0]; });
        On(new byte[] { 0x37 }, () => { Write(0x5F); start = new byte[] { 0xAA }; });
        // Code page and font tables: a table command, then 256-byte blocks, each acknowledged with
        // AA, to FOLDER/<table command>.bin.
        foreach (string t in new[] { "1CBC", "1CBDF1", "1CBDF2", "1CBDF3", "1CBDF4" })
        {
            string name = t;
            On(HexBytes(t), () =>
            {
                table = name;
                if (start == null) return;
                Write(start);
                output.Flush();
                start = null;
                Blocks(name, -1);
                table = null;
            });
        }
        // Without a table command first, 94 takes the LM730 image: 88 blocks.
        On(new byte[] { 0x94 }, () => { Ack(); Blocks(table ?? "94", -1, 0, table == null ? 88 : int.MaxValue); table = null; });
        On(new byte[] { 0xAA }, () =>
        {
            // "AA> >START " begins the HP220 family's settings frame: 4B, then the frame, kept as
            // sent in FOLDER/settings.bin.
            if (Follows(Encoding.ASCII.GetBytes("> >START ")))
            {
                Write(0x4B);
                output.Flush();
                File.WriteAllBytes(Path.Combine(folder, "settings.bin"), Burst());
                return;
            }
            Write(0xAA, 0xAA);
            Blocks(table ?? "AA", -1);
            table = null;
        });
        On(HexBytes("1D49E0"), () =>
        {
            // A TD-820 takes the whole table after its AA; the others name a 512-byte page first.
            if (Value("name") == "TD-820") { Ack(); Blocks("1D49E0", -1); return; }
            int page = Next();
            Ack();
            Blocks("1D49E0", -1, page * 512, 2);
        });
        foreach (string t in new[] { "1D49E1F1", "1D49E1F2", "1D49E1F3", "1D49E1F4" })
        {
            string name = t;
            On(HexBytes(t), () => { Ack(); Blocks(name, -1); });
        }
        // After 1D 49 50 01 an LCM's settings frame (05 ...) comes up to 1D 49 51 01, and is kept as
        // sent in FOLDER/settings.bin; a font download comes otherwise.
        On(CMD.SetSetting_LCM, () =>
        {
            int first = NextWithin(2000);
            if (first == 0x05) File.WriteAllBytes(Path.Combine(folder, "settings.bin"), new byte[] { 5 }.Concat(Until(CMD.LockSetting_LCM)).ToArray());
            else if (first >= 0) back.Insert(0, first | 0x100);
        });
        foreach (byte[] font in new[] { CMD.DownloadFont_LCM, CMD.DownloadFont_LCM2 })
        {
            string name = BitConverter.ToString(font).Replace("-", "");
            // Blocks follow, after a "1D 49 00" at 115200 where the program sends one.
            On(font, () =>
            {
                Ack();
                output.Flush();
                int first = NextWithin(60000);
                if (first == 0x1D && Next() == 0x49 && Next() == 0)
                {
                    Write(0xAA, 0xAA);
                    output.Flush();
                    first = -1;
                }
                Blocks(name, first);
            });
        }
        NoAnswer(HexBytes("1B5B323B323600"));
        NoAnswer(HexBytes("1B5B323B323500"));
        // Deletes a file: "M:", the path's length + 1, the path and a zero byte.
        On(Encoding.ASCII.GetBytes("M:"), () =>
        {
            int n = Next();
            byte[] path = new byte[n];
            for (int i = 0; i < n; i++) path[i] = (byte)Next();
            File.Delete(Path.Combine(folder, FileName(Encoding.UTF8.GetString(path))));
            Ack();
        });
        // Logos: each 1280 bytes, in FOLDER/logoN.bin, sent in five 256-byte chunks.
        On(CMD.SetLogo.Take(4).ToArray(), () =>
        {
            int n = Next();
            Ack();
            byte[] logo = new byte[1280];
            for (int i = 0; i < 1280; i++)
            {
                logo[i] = (byte)Next();
                if (i % 256 == 255) Ack();
            }
            File.WriteAllBytes(Path.Combine(folder, "logo" + n + ".bin"), logo);
            Set("logos", Math.Max(n, Int("logos")).ToString());
        });
        On(CMD.GetMsgLogoData.Take(4).ToArray(), () =>
        {
            string logo = Path.Combine(folder, "logo" + Next() + ".bin");
            Write(File.Exists(logo) ? File.ReadAllBytes(logo) : new byte[0]);
            Ack();
        });
        On(CMD.SetMsgLogo.Take(4).ToArray(), () => { Set("msglogo", Next() + "," + Next() + "," + Next()); Ack(); });
        On(CMD.GetMsgLogoNo, () => { int[] m = Ints("msglogo"); Write((byte)m[0], (byte)m[1], (byte)m[2], 0xAA); });
        On(CMD.SetMsgLogoSec.Take(4).ToArray(), () => { Set("logosec", Next().ToString()); Ack(); });
        On(CMD.GetMsgLogoSec, () => Write((byte)Int("logosec"), 0, (byte)Int("logos"), 0xAA));
        On(CMD.ShowMsgLogNo.Take(4).ToArray(), () => { Set("shown", Next().ToString()); Ack(); });
        NoAnswer(Encoding.ASCII.GetBytes("TD"));
        NoAnswer(Encoding.ASCII.GetBytes("RESTART"));

        new Thread(() =>
        {
            Stream stdin = Console.OpenStandardInput();
            DateTime last = DateTime.MinValue;
            for (int b = stdin.ReadByte(); b >= 0; b = stdin.ReadByte())
            {
                // A byte that comes after a pause of 250 ms is marked: a one-byte command may begin.
                input.Add((DateTime.UtcNow - last).TotalMilliseconds >= 250 ? b | 0x100 : b);
                last = DateTime.UtcNow;
            }
            input.Add(-1);
        }) { IsBackground = true }.Start();
        List<byte> pending = new List<byte>();
        bool idle = true;
        while (true)
        {
            int b = NextWithin(300);
            if (b < 0)
            {
                // Idle: a command begun and not finished was text; what was flashed is written out.
                foreach (byte t in pending) ToScreen(t);
                pending.Clear();
                if (flashed) File.WriteAllBytes(Path.Combine(folder, "flash.bin"), flash.Take(flashEnd).ToArray());
                flashed = false;
                b = Next();
                idle = true;
            }
            idle |= paused;
            pending.Add((byte)b);
            while (pending.Count > 0)
            {
                // A one-byte command (94, AA) counts only after a pause; in a run it is text.
                var match = commands.FirstOrDefault(c => c.Key.Length == pending.Count && c.Key.SequenceEqual(pending) && (c.Key.Length > 1 || idle));
                idle = false;
                if (match.Key != null)
                {
                    if (File.Exists(StatePath) && File.GetLastWriteTimeUtc(StatePath) != stateTime) Load();
                    command = BitConverter.ToString(match.Key).Replace("-", "");
                    Log(BitConverter.ToString(match.Key));
                    pending.Clear();
                    match.Value();
                    output.Flush();
                    Save();
                }
                else if (commands.Any(c => c.Key.Length > pending.Count && c.Key.Take(pending.Count).SequenceEqual(pending))) break;
                else
                {
                    ToScreen(pending[0]);
                    pending.RemoveAt(0);
                }
            }
        }
    }

    static string StatePath { get { return Path.Combine(folder, "state.txt"); } }

    static void On(byte[] command, Action action)
    {
        commands.Add(new KeyValuePair<byte[], Action>((byte[])command.Clone(), action));
    }

    /// <summary>A command the display takes without answering.</summary>
    static void NoAnswer(byte[] command)
    {
        On(command, () => { });
    }

    /// <summary>A query answered with a text and an end byte.</summary>
    static void Text(byte[] command, string key, byte end)
    {
        On(command, () => Write(Encoding.ASCII.GetBytes(Identity(key)).Concat(new[] { end }).ToArray()));
    }

    /// <summary>
    /// An identity value as the firmware type shows it to CKBuad_Firmware: the dot matrix and
    /// firmware that tell types 2 to 5 apart, the device name of types 7, 8, 12 and 14.
    /// </summary>
    static string Identity(string key)
    {
        var byType = new Dictionary<string, string>
        {
            { "2:dotmatrix", "6002" }, { "3:firmware", "7700" }, { "4:firmware", "117000" }, { "5:dotmatrix", "702X20DP" },
            { "7:name", "CD525" }, { "8:name", "CD502" }, { "12:name", "CD511" }, { "14:name", "CD540" },
        };
        string value;
        return byType.TryGetValue(Int("type") + ":" + key, out value) ? value : Value(key);
    }

    /// <summary>
    /// A list query: the current value, then each entry's value byte and text, entries
    /// separated by 0A, then the end byte. A list is kept as "current|value:text|...".
    /// </summary>
    static void List(byte[] command, string key, byte end)
    {
        On(command, () =>
        {
            string[] parts = state[ListKey(key)].Split('|');
            List<byte> reply = new List<byte> { byte.Parse(parts[0]) };
            for (int i = 1; i < parts.Length; i++)
            {
                if (i > 1) reply.Add(0x0A);
                int colon = parts[i].IndexOf(':');
                reply.Add(byte.Parse(parts[i].Substring(0, colon)));
                reply.AddRange(Encoding.ASCII.GetBytes(parts[i].Substring(colon + 1)));
            }
            reply.Add(end);
            Write(reply.ToArray());
        });
    }

    /// <summary>
    /// The 256-byte settings block of the GetSetting_LM930 family: byte 0-1 the standby mark,
    /// 4-7 baud, inter-char, code page and command mode, 8-9 the scroll flags, 11 the mount
    /// surface, line 1 from byte 16 and line 2 from byte 96.
    /// </summary>
    static byte[] LM930Block()
    {
        byte[] block = new byte[256];
        block[0] = 0x16;
        block[1] = 130;
        string[] lists = { "baud", "inter", "codepage", "cmdmode" };
        for (int i = 0; i < 4; i++) block[4 + i] = byte.Parse(Value(lists[i]).Split('|')[0]);
        block[8] = (byte)Int("scroll1");
        block[9] = (byte)Int("scroll2");
        block[11] = (byte)Int("mount");
        Hex("msg1").Take(80).ToArray().CopyTo(block, 16);
        Hex("msg2").Take(80).ToArray().CopyTo(block, 96);
        return block;
    }

    /// <summary>
    /// Acknowledges the command with AA, or with 00 where the state's "refuse" names it.
    /// </summary>
    static void Ack()
    {
        Write(Value("refuse") == command ? (byte)0 : (byte)0xAA);
    }

    /// <summary>The place of the current entry in a list kept as "current|value:text|...".</summary>
    static int Index(string key)
    {
        string[] parts = Value(key).Split('|');
        return Array.FindIndex(parts, 1, p => p.StartsWith(parts[0] + ":")) - 1;
    }

    /// <summary>
    /// The key of a list as the firmware type reads it: types 12 and 14 (LD250) keep their own
    /// inter-char, code page and command mode lists, "ld250" + key.
    /// </summary>
    static string ListKey(string key)
    {
        return (Int("type") == 12 || Int("type") == 14) && state.ContainsKey("ld250" + key) ? "ld250" + key : key;
    }

    /// <summary>The standby entry's place in the program's list: off, 1 min, then 5 min steps.</summary>
    static int StandbyIndex()
    {
        int[] s = Ints("standby");
        return s[0] == 0 || s[1] == 0 ? 0 : s[1] == 60 ? 1 : s[1] / 300 + 1;
    }

    /// <summary>A list place as the LD380's digit: '0' + place, from 17 on 'b' and up.</summary>
    static byte Digit(int index)
    {
        return (byte)(index + (index > 16 ? 81 : '0'));
    }

    /// <summary>Sets the current value of a list to its entry at a place.</summary>
    static void CurrentAt(string key, int index)
    {
        string entry = Value(key).Split('|')[1 + index];
        Current(key, int.Parse(entry.Substring(0, entry.IndexOf(':'))));
    }

    /// <summary>Sets the current value of a list kept as "current|value:text|...".</summary>
    static void Current(string key, int value)
    {
        string list = Value(key);
        Set(key, value + list.Substring(Math.Max(list.IndexOf('|'), 0)));
    }

    /// <summary>Reads up to the end mark, which is left out.</summary>
    static byte[] Until(byte[] end)
    {
        List<byte> data = new List<byte>();
        while (data.Count < end.Length || !data.Skip(data.Count - end.Length).SequenceEqual(end)) data.Add((byte)Next());
        return data.Take(data.Count - end.Length).ToArray();
    }

    /// <summary>Whether the bytes follow at once; what came is put back otherwise.</summary>
    static bool Follows(byte[] expected)
    {
        List<int> got = new List<int>();
        for (int b = NextWithin(100); b >= 0; b = got.Count < expected.Length && b == expected[got.Count - 1] ? NextWithin(100) : -1) got.Add(b);
        if (got.SequenceEqual(expected.Select(e => (int)e))) return true;
        back.InsertRange(0, got);
        return false;
    }

    /// <summary>The bytes that come within 1 s, up to a pause of 100 ms.</summary>
    static byte[] Burst()
    {
        List<byte> data = new List<byte>();
        for (int b = NextWithin(1000); b >= 0; b = NextWithin(100)) data.Add((byte)b);
        return data.ToArray();
    }

    /// <summary>CRC-32 (IEEE), most significant byte first.</summary>
    static byte[] Crc32(byte[] data)
    {
        uint crc = 0xFFFFFFFF;
        foreach (byte b in data)
        {
            crc ^= b;
            for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
        }
        return BitConverter.GetBytes(~crc).Reverse().ToArray();
    }

    static int Next()
    {
        return NextWithin(Timeout.Infinite);
    }

    /// <summary>The next byte received within ms milliseconds, or -1.</summary>
    static int NextWithin(int ms)
    {
        int b;
        if (back.Count > 0)
        {
            b = back[0];
            back.RemoveAt(0);
        }
        else if (!input.TryTake(out b, ms)) return -1;
        if (b < 0) Environment.Exit(0);
        paused = b > 0xFF;
        return b & 0xFF;
    }

    /// <summary>
    /// Receives blocks of size bytes, 256 unless said (at most count, or until none comes within
    /// 1 s, or what comes stops short of a block: the program writes each block whole, so those
    /// bytes are the next command and are put back), each acknowledged with AA, into
    /// FOLDER/name.bin at offset; first is a byte already read, or -1.
    /// </summary>
    static void Blocks(string name, int first, int offset = 0, int count = int.MaxValue, int size = 256)
    {
        // A refused table is not taken.
        if (Value("refuse") == command) return;
        string path = Path.Combine(folder, name + ".bin");
        List<byte> data = new List<byte>(File.Exists(path) && offset > 0 ? File.ReadAllBytes(path) : new byte[0]);
        for (int n = 0; n < count; n++)
        {
            byte[] block = new byte[size];
            int got = 0;
            for (int b = first >= 0 ? first : NextWithin(1000); b >= 0; b = got < size ? NextWithin(100) : -1) block[got++] = (byte)b;
            first = -1;
            if (got < size)
            {
                // It begins the next command, as a byte after a pause does.
                back.InsertRange(0, block.Take(got).Select((b, i) => i == 0 ? b | 0x100 : b));
                break;
            }
            while (data.Count < offset + size * n) data.Add(0);
            data.RemoveRange(offset + size * n, Math.Min(size, data.Count - offset - size * n));
            data.InsertRange(offset + size * n, block);
            Write(0xAA);
            output.Flush();
        }
        File.WriteAllBytes(path, data.ToArray());
    }

    /// <summary>A byte of the display's text path, kept in FOLDER/text.bin.</summary>
    static void ToScreen(byte b)
    {
        using (FileStream text = new FileStream(Path.Combine(folder, "text.bin"), FileMode.Append)) text.WriteByte(b);
    }

    /// <summary>A received file name as a name in FOLDER.</summary>
    static string FileName(string name)
    {
        return string.Concat(name.TrimEnd('\0').Select(c => char.IsLetterOrDigit(c) || c == '.' ? c : '_'));
    }

    /// <summary>Answers; what the command changed is saved first, so a reader sees it.</summary>
    static void Write(params byte[] data)
    {
        if (dirty) Save();
        output.Write(data, 0, data.Length);
    }

    static void Set(string key, string value)
    {
        state[key] = value;
        dirty = true;
    }

    /// <summary>A key the display has never held reads as empty, or 0.</summary>
    static string Value(string key)
    {
        string value;
        return state.TryGetValue(key, out value) ? value : "";
    }

    static int Int(string key)
    {
        int value;
        return int.TryParse(Value(key), out value) ? value : 0;
    }

    static int[] Ints(string key)
    {
        return Value(key).Split(',').Select(int.Parse).ToArray();
    }

    static byte[] Hex(string key)
    {
        return HexBytes(Value(key));
    }

    static byte[] HexBytes(string hex)
    {
        hex = hex.Replace(" ", "");
        return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(2 * i, 2), 16)).ToArray();
    }

    static void Load()
    {
        foreach (string line in File.ReadAllLines(StatePath))
            if (line.Contains('=')) Set(line.Substring(0, line.IndexOf('=')), line.Substring(line.IndexOf('=') + 1));
        stateTime = File.GetLastWriteTimeUtc(StatePath);
    }

    static void Save()
    {
        File.WriteAllLines(StatePath, state.Select(kv => kv.Key + "=" + kv.Value));
        dirty = false;
        stateTime = File.GetLastWriteTimeUtc(StatePath);
    }

    static void Log(string text)
    {
        File.AppendAllText(Path.Combine(folder, "device.log"), text + "\n");
    }
}
