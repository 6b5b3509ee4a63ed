/*
 * Static helpers for talking to serial display devices. They cover digit-only integer parsing, hex
 * text, a pipe-separated offset encoding and base-26 serial codes. Lookup tables map device names,
 * code pages, device code page indices and property indices to labels. Serial routines detect a
 * device's baud rate and firmware type and upload firmware images, each driving a CSerial through
 * open, send, check or read, then close in a finally block. ReadByte2Str decodes replies and
 * ToByteArray builds commands from spaced hex text. The uploaders report progress through a ref
 * int that is negative while connecting, a percentage during transfer and 0 on exit.
 */
using System;
using System.Text;
using System.Management;
using System.Resources;

namespace VFD_Setup
{
	/// <summary>
	/// Holds no fields, so nothing is kept between calls. Every serial routine either receives or
	/// creates its own CSerial. All members are static except CBsetting.
	/// </summary>
	internal class SetupHelpers
	{
		/// <summary>
		/// Returns a new array one longer than items, with item at the end, and leaves items
		/// untouched; e.g. Combine({"a"}, "b") gives {"a", "b"}. A null items gives a one-element
		/// array. Each call copies the whole array, so growing a list this way costs time
		/// proportional to its length on every append.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static string[] Combine(string[] items, string item)
		{
			string[] result;
			if (items == null)
			{
				result = new[] {item};
				return result;
			}
			
			result = new string[items.Length + 1];
			for (int c = 0; c < items.Length; c++) result[c] = items[c];
			result[items.Length] = item;
			return result;
		}
		
		/// <summary>
		/// Sorts the rows of a two-column table of range start and end codes by the numeric value
		/// of the start code, then merges rows whose ranges touch. Every cell must be at least six
		/// characters long, because only the text from index 6 on is turned into a number by
		/// SN_Num. Only columns 0 and 1 are read or moved. The array is reordered and edited in
		/// place, and the same array is returned.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static string[,] SNFind(string[,] sData)
		{
			int r = sData.GetLength(0);
			int c = sData.GetLength(1);
			// Numeric shadow of sData, swapped in step with it, so sN[i, k] holds SN_Num of
			// sData[i, k] until a merge zeroes or rewrites it.
			int[,] sN = new int[r , c];
			int m1 = 0;
			int m2 = SN_Num(sData[0,0].Substring(6));
			string s;
			string a;
			int b;
			int d;
			for (int i = 0; i < r; i++)
            {
				sN[i,0] = SN_Num(sData[i,0].Substring(6));
				sN[i,1] = SN_Num(sData[i,1].Substring(6));
            }
			s = string.Empty;
			a = string.Empty;
			b = 0;
			d = 0;
			// Selection sort: for each position i the inner loop finds the smallest start value in
			// rows i onward. That row is then swapped into place, carrying both columns of sData
			// and sN along.
			for (int i = 0; i < r; i++)
            {
				m2 = sN[i,0];
				m1 = i;
				for (int j = i; j < r; j++)
                {
                	 // The strict comparison keeps the earliest scanned row among equal start
                	 // values.
                	 if (m2 > sN[j,0])
                    {
                    	m2 = sN[j,0];
                    	m1 = j;
					}
				}
				s = sData[i,0];
				a = sData[i,1];
				sData[i,0] = sData[m1,0];
				sData[i,1] = sData[m1,1];
				sData[m1,0] = s;
				sData[m1,1] = a;
				b = sN[i,0];
				d = sN[i,1];
				sN[i,0] = sN[m1,0];
				sN[i,1] = sN[m1,1];
				sN[m1,0] = b;
				sN[m1,1] = d;
				// Rows are sorted by start, so a row whose start is exactly one past the previous
				// row's end continues it. The current row takes over the previous start, and the
				// previous row is blanked to "" with values 0. Example: ranges 0..2 and 3..5
				// become one row 0..5 preceded by an empty row; a following 6..8 is absorbed the
				// same way, so a chain collapses into its last row.
				if (i > 0 && sN[i-1,1] + 1 == sN[i,0])
				{
					sN[i,0] = sN[i-1,0];
					sData[i,0] = sData[i-1,0];
					sN[i-1,0] = 0;
					sN[i-1,1] = 0;
					sData[i-1,0] = "";
					sData[i-1,1] = "";
					
				}
			}
			return sData;
		}
		
		/// <summary>
		/// Reads the string as a base-26 number, most significant character first, using
		/// SN_Num(char) for each digit; e.g. "BA" gives 1 × 26 + 0 = 26. Because A and non-letters
		/// both count as 0, leading A's do not change the value ("AAB" equals "B"), and an empty
		/// string gives 0. Seven or more letters can exceed int and wrap in an unchecked context.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static int SN_Num(string tS)
        {
			int tNum = 0;
            for (int i = 0; i < tS.Length; i++)
            {
				tNum = tNum * 26 + SetupHelpers.SN_Num(tS[i]);
            }
			return tNum;
        }
		
		/// <summary>
		/// Maps a letter to 0–25 regardless of case; every other character, digits included, counts
		/// as 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static int SN_Num(char tC)
        {
            if (tC >= 'a' && tC <= 'z') return (int)tC - 'a';
            if (tC >= 'A' && tC <= 'Z') return (int)tC - 'A';
            return 0;
        }

        /// <summary>
        /// Writes each UTF-16 code unit as its numeric value plus start, in decimal, followed by
        /// "|"; e.g. "AB" with start 1 becomes "66|67|". DEString reverses this.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static string ENString(string sData, int start)
        {
            int  asc = 0;
            string rData = string.Empty;
            for (int i = 0; i < sData.Length; ++i)
            {
                asc = (int)sData[i];
                rData += (asc + start).ToString() + "|";
            }
            return rData;
        }

        /// <summary>
        /// Splits on "|", which drops the empty piece after the trailing separator, then parses
        /// each piece with the digit-only ToInt and subtracts start. Each result is cast back to
        /// char, so "66|67|" with start 1 gives "AB". ToInt skips a minus sign, so only
        /// non-negative encoded values come back unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static string DEString(string sData, int start)
        {
            string[] skip = { "|" };
            string[] scs = (string[])sData.Split(skip, System.StringSplitOptions.RemoveEmptyEntries);
            int code = 0;
            string rData = string.Empty;
            for (int i = 0; i < scs.Length; ++i)
            {
                code = SetupHelpers.ToInt(scs[i]);
                rData += ((char)(code - start)).ToString();
            }

            return rData;
        }

		/// <summary>
		/// Builds a number from the digit characters alone, skipping everything else. For example
		/// "v1.2-3" gives 123, and a string with no digits gives 0. Signs are ignored, and long
		/// digit runs wrap in an unchecked context.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static int ToInt(string T)
		{
			int ND = 0;
			for (int c = 0; c < T.Length; c++) if (char.IsNumber(T[c])) ND = ND * 10 + T[c] - 48;
			return ND;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static int ToInt(bool T)
		{
			if (T) return 1; else return 0;
		}
		
		/// <summary>
		/// Converts one ASCII digit byte to its value, e.g. byte 55 gives 7. Other bytes are not
		/// checked and give values outside 0–9; byte 65 gives 17.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static int ToInt(byte T)
		{
			return T - 48;
		}
		
		/// <summary>
		/// Decodes the bytes as ASCII and applies the digit-only string parse, so bytes spelling
		/// "9600\r" give 9600.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static int ToInt(byte[] T)
		{
			return SetupHelpers.ToInt(System.Text.Encoding.ASCII.GetString(T));
		}
		
		/// <summary>
		/// Applies the same digit-only parse as ToInt(string) to each element; an element with no
		/// digits gives 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static int[] ToInt(string[] T)
		{
			int[] result = new int[T.Length];
			for (int c = 0; c < T.Length; c++)
			{
				result[c] = 0;
				for (int d = 0; d < T[c].Length; d++) if (char.IsNumber(T[c][d])) result[c] = result[c] * 10 + T[c][d] - 48;
			}
			return result;
		}
		
		/// <summary>
		/// Turns hex text such as "1D 49 C0" into the bytes {0x1D, 0x49, 0xC0}. Spaces are removed
		/// first, so they may appear anywhere. An odd digit count is padded with a trailing 0, so
		/// "ABC" gives {0xAB, 0xC0}. Characters that are not hex digits count as 0 through
		/// HexCharToInt.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static byte[] ToByteArray(string HexString)
		{
			HexString = HexString.Replace(" ", "");
			if ((HexString.Length % 2) == 1) HexString += "0";
			byte[] Ret = new byte[HexString.Length / 2];
			for (int i = 0; i < HexString.Length; i++)
			{
				// The ++i inside the expression moves to the low nibble of the pair, so together
				// with the loop's own i++ each pass consumes two characters. The high nibble is
				// read first because C# evaluates operands left to right.
				Ret[i / 2] = (byte) ((SetupHelpers.HexCharToInt(HexString[i]) << 4) + SetupHelpers.HexCharToInt(HexString[++i]));
			}
			return Ret;
		}
		
		/// <summary>
		/// Returns the value of one hex digit in either case. Any other character returns 0 rather
		/// than failing, so invalid input looks the same as '0'.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static int HexCharToInt(char b)
		{
			switch ((int) b)
			{
				case 48:
				case 49:
				case 50:
				case 51:
				case 52:
				case 53:
				case 54:
				case 55:
				case 56:
				case 57:
				{
					return b - 48;
				}
				case 65:
				case 66:
				case 67:
				case 68:
				case 69:
				case 70:
				{
					return b - 65 + 10;
				}
				case 97:
				case 98:
				case 99:
				case 100:
				case 101:
				case 102:
				{
					return b - 97 + 10;
				}
			}
			return 0;
		}
		
		/// <summary>
		/// Accumulates hex digits most significant first; e.g. "1F4" gives 256 + 240 + 4 = 500.
		/// Invalid characters act as 0 digits, so "1G" gives 16. More than eight digits exceed int
		/// and wrap.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static int HexStringToInt(string b)
		{
			int Ret = 0;
			for (int i = 0; i < b.Length; i++) Ret = Ret * 16 + SetupHelpers.HexCharToInt(b[i]);
			return Ret;
		}
		
		/// <summary>
		/// Formats 0–255 as two uppercase hex digits; e.g. 171 gives "AB". For larger or negative
		/// values the high part falls outside 0–15. To16S then returns 0, and the first character
		/// is a NUL char instead of a digit.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static string ToHexS(int B)
		{
			int D0 = B >> 4;
			int D1 = (B & 15);
			return ((char) SetupHelpers.To16S(D0)).ToString() + ((char) SetupHelpers.To16S(D1)).ToString();
		}
		
		/// <summary>
		/// A byte's high nibble is always 0–15, so this overload always yields two valid digits.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static string ToHexS(byte B)
		{
			int D0 = B >> 4;
			int D1 = (B & 15);
			return ((char) SetupHelpers.To16S(D0)).ToString() + ((char) SetupHelpers.To16S(D1)).ToString();
		}
		
		/// <summary>
		/// Concatenates two digits per byte with no separator; e.g. {0x0A, 0xFF} gives "0AFF", the
		/// form ToByteArray reads back. An empty array gives an empty string.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static string ToHexString(byte[] B)
		{
			string Ret = string.Empty;
			for (int i = 0; i < B.Length; i++) Ret += SetupHelpers.ToHexS(B[i]);
			return Ret;
		}
		
		/// <summary>
		/// Returns the character code for a nibble: 0–9 map to '0'–'9' and 10–15 to 'A'–'F'. Any
		/// other value returns 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private static int To16S(int b)
		{
			switch (b)
			{
				case 0:
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
				case 7:
				case 8:
				case 9:
				{
					return 48 + b;
				}
				case 10:
				case 11:
				case 12:
				case 13:
				case 14:
				case 15:
				{
					return (65 + b) - 10;
				}
			}
			return 0;
		}
		
		/// <summary>
		/// Writes every number followed by the separator, including after the last one; e.g. ","
		/// with {1, 2} gives "1,2,". An empty array gives an empty string.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static string aInt2String(string spr, int[] iArr)
		{
			string Ret = string.Empty;
			for (int i = 0; i < iArr.Length; i++) Ret = Ret + iArr[i].ToString() + spr;
			return Ret;
		}
		
		/// <summary>
		/// Inverse of aInt2String: RemoveEmptyEntries drops the piece after the trailing separator,
		/// so "1,2," gives {1, 2}. Each piece goes through the digit-only ToInt.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static int[] SplitStringToInts(string sIn, string[] spr)
		{
			string[] parts = sIn.Split(spr, System.StringSplitOptions.RemoveEmptyEntries);
			int[] iArr = new int[parts.Length];
			for (int i = 0; i < parts.Length; i++) iArr[i] = SetupHelpers.ToInt(parts[i]);
			return iArr;
		}


        /// <summary>
        /// Decodes a raw device reply into text, starting at index start. Each kept byte becomes
        /// the char with the same code (0–255), while bytes below 32 and 0xAA are dropped. Every CR
        /// LF produced along the way becomes LF at the end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static string ReadByte2Str(byte[] T, bool show = false, int start = 0)
		{
			string tmp = string.Empty;
            string hex = string.Empty;
            byte[] hT = new byte[1];
            for (int c = start; c < T.Length; c++)
            {
                // A 0x0A not at index 0 becomes a line break, and the extra c++ skips the byte
                // after it; that skipped byte is the per-line value CBsetting collects. Example:
                // {'O','K',0x0A,0x05,'X'} gives "OK\nX". A 0x0A at index 0 falls through and is
                // dropped as a control byte.
                if (T[c] == 0x0a && c != 0)
                {
                    tmp += "\r\n";
                    c++;
                }
                else
                {
                    // With show set, a 0x0D reached directly is replaced by the previous byte in
                    // hex followed by ">". The loop lands on a 0x0D itself only after a skip or at
                    // start, because a byte followed by 0x0D is consumed together with it below.
                    if (show && T[c] == 0x0d && c != 0)
                    {
                        hT[0] = T[c - 1];
                        hex = BitConverter.ToString(hT);
                        tmp = tmp + hex + ">";
                    }
                    else
                    {
                        // A byte directly before 0x0D is dropped along with the 0x0D: c++ moves
                        // onto the 0x0D and the loop step moves past it. So {'A','B',0x0D} gives
                        // "A".
                        if (c < T.Length-1 && T[c + 1] == 0x0d) c++;
                        else
                        {
                            if (T[c] >= 32 && T[c] != 0xaa) tmp += Convert.ToChar(((int)T[c])).ToString();
                        }
                    }
                }
            }
            return tmp.Replace("\r\n", "\n");
		}
		
		/// <summary>
		/// Swaps the two 2-character halves of each 4-character group, reversing the byte order of
		/// each 16-bit hex value; e.g. "41004200" becomes "00410042". The length must be a multiple
		/// of four, or Substring throws on the last group.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static string Text2Unicode(string InS)
		{
			string Ret = string.Empty;
			for (int i = 0; i < InS.Length; i = i + 4)
			{
				string ss = InS.Substring(i, 4);
				Ret = Ret + ss.Substring(2, 2) + ss.Substring(0, 2);
			}
			return Ret;
		}
		
		/// <summary>
		/// Maps an exact reported device name to the model family it is handled as, and returns ""
		/// for any name not listed. The string switch is ordinal and case-sensitive, so a different
		/// case or spacing gives "".
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static string CheckDeviceModel(string strDeviceName)
		{
			switch (strDeviceName)
			{
				case "DLI DL-20":
				case "2X10E-U1B3-D01-R":
				case "2X10E-U1B3-D01-W":
				case "2X10E-U2B3-D01-R":
				case "2X10E-U2B3-D01-W":
				case "H.Protocol DLI DL-20":
				case "2X20E-U1B3-D01-R":
				case "2X20E-U1B3-D01-W":
				case "2X20LU-U1B3-D01-E":
				case "DL-220":
				{
					return "DLI DL-20";
				}
				case "CD-5220":
				case "40E9F-U1B3-D01-R":
				case "40E9K-U1B3-D01-W2":
				case "40E9L-U1B3-D01-W1":
				case "CD-5220 - Rev.B":
				{
					return "CD-5220";
				}
				case "2X20DP":
				case "RPLCD2X20CPC-ENU":
				case "Rongta RPLCD2X20CPC-ENU":
				case "DL1000":
				case "DL1000-002":
				case "POS5006":
				case "DN-CD30":
				{
					return "2X20DP";
				}
				case "CD5220-35A":
				case "CD5220 - 35":
				case "DN-VFD-V2X10":
				case "米朗达":
				case "DN-VFD-V2X10-USB":
				case "DN-VFD-V2X20-USB":
				case "DN-CD504-N-L1":
				case "DN-CD502-N-L1":
				case "DN-CD504-N":
				case "DN-CD502-N":
				case "DN-CD502":
				case "DN-CD504-O-R1":
				case "DN-CD502-O-R1":
				case "CD-5220_V11":
				case "CD-5220_V12":
				case "DN-CD504-O1":
				{
					return "CD5220-35A";
				}
				case "CD2000":
				case "DN-CD510-O":
				case "CD340":
				case "DN-CD504-O":
				case "CD300":
				case "DN-V9800":
				{
					return "CD2000";
				}
				case "CD512":
				case "DN-V9800H":
				{
					return "CD512";
				}
				case "CD50-N":
				{
					return "CD50-N";
				}
				case "CD240-R":
				{
					return "CD240-R";
				}
				case "DN-CD502-O":
				case "CD240-U":
				{
					return "CD240-U";
				}
				case "CD502":
				{
					return "CD502";
				}
				case "CD511":
				{
					return "CD511";
				}
				case "CD540":
				{
					return "CD540";
				}
				case "CD525":
				case "DN-CD510-N":
				case "CD50 - 30":
				case "DN-CD510":
				{
					return "CD525";
				}
				case "DN-CD100":
				case "DN-VFD-V2X20":
				case "DN-CD50":
				case "DN-CD50-N":
				{
					return "DN-CD100";
				}
				case "CD5220 - 30":
				case "DN-V9800C-5":
				{
					return "CD5220 - 30";
				}
			}
			return "";
		}
		
		/// <summary>
		/// Looser fallback that tests substrings in a fixed order and returns the first family that
		/// matches, so the order decides overlaps. A name containing "CD502" returns "CD502" here
		/// even where the exact table maps that full name to another family.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static string ReCheckDeviceModel(string sName)
		{
			if (sName.Contains("DLI DL-20") || sName.Contains("2X10E-U1B3-D01-R") || sName.Contains("2X10E-U1B3-D01-W") || sName.Contains("2X10E-U2B3-D01-R") || sName.Contains("2X10E-U2B3-D01-W") || sName.Contains("H.Protocol DLI DL-20") || sName.Contains("2X10LU-U1B3-D01-E")) return "DLI DL-20";
			if (sName.Contains("CD-5220")) return "CD-5220";
			if (sName.Contains("2X20DP") || sName.Contains("RPLCD2X20CPC-ENU") || sName.Contains("2X20DP2")) return "2X20DP";
			if (sName.Contains("CD5220-35A") || sName.Contains("DN-VFD-V2X10") || sName.Contains("米朗达") || sName.Contains("DN-VFD-V2X20-USB") || sName.Contains("DN-VFD-V2X10-USB") || sName.Contains("CD5220 - 35") || sName.Contains("Rongta RPLCD2X20CPC-ENU")) return "CD5220-35A";
			if (sName.Contains("CD502")) return "CD502";
			if (sName.Contains("CD525") || sName.Contains("CD50 - 30")) return "CD525";
			if (sName.Contains("CD5220 - 30")) return "CD5220 - 30";
			if (sName.Contains("CD100") || sName.Contains("DN-CD100")) return "DN-CD100";
			// For these names the family depends only on whether "70" occurs anywhere in the name,
			// not at a fixed position.
			if (sName.Contains("960CU-B1")) return sName.Contains("70") ? "DLI DL-20" : "CD-5220";
			if (sName.Contains("960CW-B1") || sName.Contains("960CE-B1") || sName.Contains("960CX-B1")) return sName.Contains("70") ? "2X20DP" : "CD5220-35A";
			return "";
		}
		
		/// <summary>
		/// Maps a code page number to a short name. Several numbers share one name: 850 and 1252
		/// both give "WE", and 855, 866 and 1251 give "CYRILLIC". Unlisted numbers give "".
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static string CheckCountry(int CP)
		{
			switch (CP)
			{
				case 437:
				{
					return "CP437";
				}
				case 737:
				{
					return "GREEK";
				}
				case 775:
				{
					return "BALTIC";
				}
				case 850:
				{
					return "WE";
				}
				case 852:
				{
					return "EE";
				}
				case 855:
				{
					return "CYRILLIC";
				}
				case 857:
				{
					return "TURKISH";
				}
				case 858:
				{
					return "WE858";
				}
				case 860:
				{
					return "PORTUGUE";
				}
				case 861:
				{
					return "ICELANDI";
				}
				case 862:
				{
					return "HEBREW";
				}
				case 863:
				{
					return "CANADA";
				}
				case 864:
				{
					return "ARABIC";
				}
				case 865:
				{
					return "NORDIC";
				}
				case 866:
				{
					return "CYRILLIC";
				}
				case 874:
				{
					return "THAI";
				}
				case 932:
				{
					return "JAPAN";
				}
				case 936:
				{
					return "CHINA";
				}
				case 949:
				{
					return "KOREA";
				}
				case 950:
				{
					return "TAIWAN";
				}
				case 997:
				{
					return "AOSCODE";
				}
				case 1250:
				{
					return "EE";
				}
				case 1251:
				{
					return "CYRILLIC";
				}
				case 1252:
				{
					return "WE";
				}
				case 1253:
				{
					return "GREEK";
				}
				case 1254:
				{
					return "TURKISH";
				}
				case 1255:
				{
					return "HEBREW";
				}
				case 1256:
				{
					return "ARABIC";
				}
				case 1257:
				{
					return "BALTIC";
				}
				case 1258:
				{
					return "VIETNAM";
				}
				case 9320:
				{
					return "UNICHINA";
				}
			}
			return "";
		}
		
		/// <summary>
		/// Counts each 10 byte and how many are directly followed by an 11 byte, and returns true
		/// when fewer than 80% are. Example: 5 line feeds with 3 followed by 11 gives 3 &lt; 4.0,
		/// so true; 4 of 5 gives false; no line feeds gives 0 &lt; 0, so false. The byte after
		/// every 10 is consumed, and after an 11 one more, so bytes there are never counted.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static bool CheckCodepage0D(byte[] T)
		{
			try
			{
				int _0a = 0;
				int _0d = 0;
				for (int c = 0; c < T.Length; c++) if (T[c] == 10)
					{
						c++;
						_0a++;
						if (c < T.Length && T[c] == 11)
						{
							c++;
							_0d++;
						}
						
					}
				return ((double) _0d) < _0a * 0.8d;
			}
			catch
			{
				// A null array throws on the Length access, and this turns it into false.
				return false;
			}
		}
		
		/// <summary>
		/// Case-insensitive reverse lookup from a code page name to its number, or 0 when unknown.
		/// It is not an exact inverse of CheckCountry: CheckCountry(1252) gives "WE", but "WE" maps
		/// back to 850.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static int Country2Acp(string Country)
		{
			Country = Country.ToLower();
			switch (Country)
			{
				case "cp437":
				{
					return 437;
				}
				case "greek":
				{
					return 737;
				}
				case "baltic":
				{
					return 775;
				}
				case "we":
				{
					return 850;
				}
				case "portugue":
				{
					return 860;
				}
				case "canada":
				{
					return 863;
				}
				case "nordic":
				{
					return 865;
				}
				case "cyrillic850":
				{
					return 851;
				}
				case "icelandic":
				{
					return 853;
				}
				case "turkish":
				{
					return 857;
				}
				case "icelandic2":
				{
					return 861;
				}
				case "croatia":
				{
					return 1252;
				}
				case "cyrillic866":
				{
					return 866;
				}
				case "ee":
				{
					return 852;
				}
				case "romania":
				{
					return 1250;
				}
				case "caraiso":
				{
					return 1252;
				}
				case "cyrillic12":
				{
					return 1251;
				}
				case "hungary":
				{
					return 1252;
				}
				case "armscii":
				{
					return 1252;
				}
				case "turkish2":
				{
					return 858;
				}
				case "thai":
				{
					return 874;
				}
				case "unicache":
				{
					return 9271;
				}
				case "hebrew":
				{
					return 862;
				}
				case "arabic":
				{
					return 864;
				}
				case "unichina":
				{
					return 9320;
				}
				case "jis":
				{
					return 932;
				}
				case "gbk":
				{
					return 936;
				}
				case "ksc":
				{
					return 949;
				}
				case "big5":
				{
					return 950;
				}
				case "aoscode":
				{
					return 997;
				}
				default:
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// Translates a code page number into the index Country2str reads. Unknown code pages fall
		/// to 0, the same index as 437, so the two cannot be told apart afterwards. Example: 852
		/// gives 18, which Country2str turns into "EE852".
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static int CP2Num(int CP)
		{
			switch (CP)
			{
				case 437:
					{
						return 0;
					}
				case 850:
					{
						return 2;
					}
				case 860:
					{
						return 3;
					}
				case 863:
					{
						return 4;
					}
				case 865:
					{
						return 5;
					}
				case 851:
					{
						return 11;
					}
				case 853:
					{
						return 12;
					}
				case 857:
					{
						return 13;
					}
				case 737:
					{
						return 14;
					}
				case 1252:
					{
						return 16;
					}
				case 866:
					{
						return 17;
					}
				case 852:
					{
						return 18;
					}
				case 858:
					{
						return 19;
					}
				case 874:
					{
						return 21;
					}
				case 720:
					{
						return 32;
					}
				case 775:
					{
						return 33;
					}
				case 855:
					{
						return 34;
					}
				case 861:
					{
						return 35;
					}
				case 862:
					{
						return 36;
					}
				case 864:
					{
						return 37;
					}
				case 869:
					{
						return 38;
					}
				case 1250:
					{
						return 45;
					}
				case 1251:
					{
						return 46;
					}
				case 1253:
					{
						return 47;
					}
				case 1254:
					{
						return 48;
					}
				case 1255:
					{
						return 49;
					}
				case 1256:
					{
						return 50;
					}
				case 1257:
					{
						return 51;
					}
				case 1258:
					{
						return 52;
					}
				case 950:
					{
						return 241;
					}
				case 936:
					{
						return 242;
					}
				case 949:
					{
						return 243;
					}
				case 932:
					{
						return 244;
					}
				case 997:
					{
						return 255;
					}
				default:
					{
						return 0;
					}
			}
		}

		/// <summary>
		/// Maps an index from CP2Num to a display name. Indices 241–244 give the code page number
		/// as text, and any unlisted index comes back as its own decimal text; e.g. 99 gives "99".
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static string Country2str(int CP)
		{
			switch (CP)
			{
				case 0:
					{
						return "CP437";
					}
				case 1:
					{
						return "UNICHINA";
					}
				case 2:
					{
						return "WE";
					}
				case 3:
					{
						return "PORTUGUE";
					}
				case 4:
					{
						return "CANADA";
					}
				case 5:
					{
						return "NORDIC";
					}
				case 11:
					{
						return "CP851";
					}
				case 12:
					{
						return "ICELANDI";
					}
				case 13:
					{
						return "TURKISH";
					}
				case 14:
					{
						return "GREEK";
					}
				case 16:
					{
						return "CP1252";
					}
				case 17:
					{
						return "CYRILLIC";
					}
				case 18:
					{
						return "EE852";
					}
				case 19:
					{
						return "WE858";
					}
				case 21:
					{
						return "THAI";
					}
				case 32:
					{
						return "CP720";
					}
				case 33:
					{
						return "BALTIC";
					}
				case 34:
					{
						return "CYRILLIC";
					}
				case 35:
					{
						return "ICELANDI";
					}
				case 36:
					{
						return "HEBREW";
					}
				case 37:
					{
						return "ARABIC";
					}
				case 38:
					{
						return "CP869";
					}
				case 45:
					{
						return "CP1250";
					}
				case 46:
					{
						return "CYRILLIC";
					}
				case 47:
					{
						return "GREEK";
					}
				case 48:
					{
						return "TURKISH";
					}
				case 49:
					{
						return "HEBREW";
					}
				case 50:
					{
						return "ARABIC";
					}
				case 51:
					{
						return "BALTIC";
					}
				case 52:
					{
						return "VIETNAM";
					}
				case 241:
					{
						return "950";
					}
				case 242:
					{
						return "936";
					}
				case 243:
					{
						return "949";
					}
				case 244:
					{
						return "932";
					}
				case 255:
					{
						return "AOSCODE";
					}
			}
			return CP.ToString();
		}
		
		/// <summary>
		/// Decodes Base64 text and reads the bytes as UTF-16 little-endian. Invalid Base64 makes
		/// Convert.FromBase64String throw FormatException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private static string ProtectString(string str)
		{
			byte[] barr = Convert.FromBase64String(str);
			string tp = System.Text.Encoding.Unicode.GetString(barr, 0, barr.Length);
			return tp;
		}
		
		/// <summary>
		/// Encodes one character as a single byte through a fixed table keyed on its code point.
		/// Every result is in 128–255. Any character not in the table, plain ASCII included,
		/// returns 63, so callers must pass lower characters through themselves.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static byte CharToCp858Byte(char lByte)
		{
			switch (System.Convert.ToInt32(lByte))
			{
				case 0xc7:
					{
						return 128;
					}
				case 0xfc:
					{
						return 129;
					}
				case 0xe9:
					{
						return 130;
					}
				case 0xe2:
					{
						return 131;
					}
				case 0xe4:
					{
						return 132;
					}
				case 0xe0:
					{
						return 133;
					}
				case 0xe5:
					{
						return 134;
					}
				case 0xe7:
					{
						return 135;
					}
				case 0xea:
					{
						return 136;
					}
				case 0xeb:
					{
						return 137;
					}
				case 0xe8:
					{
						return 138;
					}
				case 0xef:
					{
						return 139;
					}
				case 0xee:
					{
						return 140;
					}
				case 0xec:
					{
						return 141;
					}
				case 0xc4:
					{
						return 142;
					}
				case 0xc5:
					{
						return 143;
					}
				case 0xc9:
					{
						return 144;
					}
				case 0xe6:
					{
						return 145;
					}
				case 0xc6:
					{
						return 146;
					}
				case 0xf4:
					{
						return 147;
					}
				case 0xf6:
					{
						return 148;
					}
				case 0xf2:
					{
						return 149;
					}
				case 0xfb:
					{
						return 150;
					}
				case 0xf9:
					{
						return 151;
					}
				case 0xff:
					{
						return 152;
					}
				case 0xd6:
					{
						return 153;
					}
				case 0xdc:
					{
						return 154;
					}
				case 0xf8:
					{
						return 155;
					}
				case 0xa3:
					{
						return 156;
					}
				case 0xd8:
					{
						return 157;
					}
				case 0xd7:
					{
						return 158;
					}
				case 0x192:
					{
						return 159;
					}
				case 0xe1:
					{
						return 160;
					}
				case 0xed:
					{
						return 161;
					}
				case 0xf3:
					{
						return 162;
					}
				case 0xfa:
					{
						return 163;
					}
				case 0xf1:
					{
						return 164;
					}
				case 0xd1:
					{
						return 165;
					}
				case 0xaa:
					{
						return 166;
					}
				case 0xba:
					{
						return 167;
					}
				case 0xbf:
					{
						return 168;
					}
				case 0xae:
					{
						return 169;
					}
				case 0xac:
					{
						return 170;
					}
				case 0xbd:
					{
						return 171;
					}
				case 0xbc:
					{
						return 172;
					}
				case 0xa1:
					{
						return 173;
					}
				case 0xab:
					{
						return 174;
					}
				case 0xbb:
					{
						return 175;
					}
				case 0x2591:
					{
						return 176;
					}
				case 0x2592:
					{
						return 177;
					}
				case 0x2593:
					{
						return 178;
					}
				case 0x2502:
					{
						return 179;
					}
				case 0x2524:
					{
						return 180;
					}
				case 0xc1:
					{
						return 181;
					}
				case 0xc2:
					{
						return 182;
					}
				case 0xc0:
					{
						return 183;
					}
				case 0xa9:
					{
						return 184;
					}
				case 0x2563:
					{
						return 185;
					}
				case 0x2551:
					{
						return 186;
					}
				case 0x2557:
					{
						return 187;
					}
				case 0x255d:
					{
						return 188;
					}
				case 0xa2:
					{
						return 189;
					}
				case 0xa5:
					{
						return 190;
					}
				case 0x2510:
					{
						return 191;
					}
				case 0x2514:
					{
						return 192;
					}
				case 0x2534:
					{
						return 193;
					}
				case 0x252c:
					{
						return 194;
					}
				case 0x251c:
					{
						return 195;
					}
				case 0x2500:
					{
						return 196;
					}
				case 0x253c:
					{
						return 197;
					}
				case 0xe3:
					{
						return 198;
					}
				case 0xc3:
					{
						return 199;
					}
				case 0x255a:
					{
						return 200;
					}
				case 0x2554:
					{
						return 201;
					}
				case 0x2569:
					{
						return 202;
					}
				case 0x2566:
					{
						return 203;
					}
				case 0x2560:
					{
						return 204;
					}
				case 0x2550:
					{
						return 205;
					}
				case 0x256c:
					{
						return 206;
					}
				case 0xa4:
					{
						return 207;
					}
				case 0xf0:
					{
						return 208;
					}
				case 0xd0:
					{
						return 209;
					}
				case 0xca:
					{
						return 210;
					}
				case 0xcb:
					{
						return 211;
					}
				case 0xc8:
					{
						return 212;
					}
				case 0x20ac:
					{
						return 213;
					}
				case 0xcd:
					{
						return 214;
					}
				case 0xce:
					{
						return 215;
					}
				case 0xcf:
					{
						return 216;
					}
				case 0x2518:
					{
						return 217;
					}
				case 0x250c:
					{
						return 218;
					}
				case 0x2588:
					{
						return 219;
					}
				case 0x2584:
					{
						return 220;
					}
				case 0xa6:
					{
						return 221;
					}
				case 0xcc:
					{
						return 222;
					}
				case 0x2580:
					{
						return 223;
					}
				case 0xd3:
					{
						return 224;
					}
				case 0xdf:
					{
						return 225;
					}
				case 0xd4:
					{
						return 226;
					}
				case 0xd2:
					{
						return 227;
					}
				case 0xf5:
					{
						return 228;
					}
				case 0xd5:
					{
						return 229;
					}
				case 0xb5:
					{
						return 230;
					}
				case 0xfe:
					{
						return 231;
					}
				case 0xde:
					{
						return 232;
					}
				case 0xda:
					{
						return 233;
					}
				case 0xdb:
					{
						return 234;
					}
				case 0xd9:
					{
						return 235;
					}
				case 0xfd:
					{
						return 236;
					}
				case 0xdd:
					{
						return 237;
					}
				case 0xaf:
					{
						return 238;
					}
				case 0xb4:
					{
						return 239;
					}
				case 0xad:
					{
						return 240;
					}
				case 0xb1:
					{
						return 241;
					}
				case 0x2017:
					{
						return 242;
					}
				case 0xbe:
					{
						return 243;
					}
				case 0xb6:
					{
						return 244;
					}
				case 0xa7:
					{
						return 245;
					}
				case 0xf7:
					{
						return 246;
					}
				case 0xb8:
					{
						return 247;
					}
				case 0xb0:
					{
						return 248;
					}
				case 0xa8:
					{
						return 249;
					}
				case 0xb7:
					{
						return 250;
					}
				case 0xb9:
					{
						return 251;
					}
				case 0xb3:
					{
						return 252;
					}
				case 0xb2:
					{
						return 253;
					}
				case 0x25a0:
					{
						return 254;
					}
				case 0xa0:
					{
						return 255;
					}

			}

			return 63;
		}
		
		/// <summary>
		/// Maps a character by its code point through a fixed table to a byte in 151–159 or
		/// 224–255. Anything unlisted, ASCII included, returns 63.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static byte toKatakana(char lByte)
		{
			switch (System.Convert.ToInt32(lByte))
			{
				case 0x81a8:
					{
						return 151;
					}
				case 0x81a9:
					{
						return 152;
					}
				case 0x81aa:
					{
						return 153;
					}
				case 0x81ab:
					{
						return 154;
					}
				case 0x817e:
					{
						return 155;
					}
				case 0x8180:
					{
						return 156;
					}
				case 0x817d:
					{
						return 157;
					}
				case 0x8185:
					{
						return 158;
					}
				case 0x8186:
					{
						return 159;
					}
				case 0x81a0:
					{
						return 224;
					}
				case 0x81a1:
					{
						return 225;
					}
				case 0x819b:
					{
						return 227;
					}
				case 0x819c:
					{
						return 228;
					}
				case 0x819e:
					{
						return 229;
					}
				case 0x819f:
					{
						return 230;
					}
				case 0x81a3:
					{
						return 234;
					}
				case 0x8173:
					{
						return 236;
					}
				case 0x8174:
					{
						return 237;
					}
				case 0x81a5:
					{
						return 235;
					}
				case 0x81e1:
					{
						return 236;
					}
				case 0x93fa:
					{
						return 240;
					}
				case 0x8c8e:
					{
						return 241;
					}
				case 0x89ce:
					{
						return 242;
					}
				case 0x9085:
					{
						return 243;
					}
				case 0x96d8:
					{
						return 244;
					}
				case 0x8be0:
					{
						return 245;
					}
				case 0x9379:
					{
						return 246;
					}
				case 0x944e:
					{
						return 247;
					}
				case 0x897e:
					{
						return 248;
					}
				case 0x95aa:
					{
						return 249;
					}
				case 0x906c:
					{
						return 250;
					}
				case 0x91e5:
					{
						return 251;
					}
				case 0x9286:
					{
						return 252;
					}
				case 0x8fac:
					{
						return 253;
					}
				case 0x81a7:
					{
						return 254;
					}
				case 0x818e:
					{
						return 255;
					}
			}
			return 63;
		}
		
		/// <summary>
		/// Tests an integer code point against fixed single values and inclusive ranges; &amp;&amp;
		/// binds tighter than ||, so each pair of bounds forms one range. Some ranges lie above
		/// 65535, so those only match when a full code point is passed rather than one UTF-16 unit.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static bool IsRightToLeftChar(int c)
		{
			if (c == 1470 || c == 1472 || c == 1475 || c == 1478 || c >= 1488 && c <= 1524 || c == 1544 || c == 1547 || c == 1549 || c >= 1563 && c <= 1610 || c >= 1645 && c <= 1647 || c >= 1649 && c <= 1749 || c >= 1765 && c <= 1766 || c >= 1774 && c <= 1775 || c >= 1786 && c <= 1808 || c >= 1810 && c <= 1839 || c >= 1869 && c <= 1957 || c >= 1969 && c <= 2026 || c >= 2036 && c <= 2037 || c >= 2042 && c <= 2069 || c == 2074 || c == 2084 || c == 2088 || c >= 2096 && c <= 2136 || c >= 2142 && c <= 2220 || c == 8207 || c == 64285 || c >= 64287 && c <= 64296 || c >= 64298 && c <= 64829 || c >= 64848 && c <= 65020 || c >= 65136 && c <= 65276 || c >= 67584 && c <= 67867 || c >= 67872 && c <= 68096 || c >= 68112 && c <= 68147 || c >= 68160 && c <= 68405 || c >= 68416 && c <= 68680 || c >= 126464 && c <= 126651) return true;
			return false;
		}
		
		/// <summary>
		/// Same style of test for a second fixed set of code points: true for the listed single
		/// values and inclusive ranges, false otherwise.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static bool CheckCombineWord(int c)
		{
			if (c == 3633 || c >= 3636 && c <= 3642 || c >= 3655 && c <= 3662 || c == 1471 || c == 1472 || c == 1473 || c >= 1456 && c <= 1469) return true;
			return false;
		}
		
		/// <summary>
		/// Classifies a pair of values into 0–3, looking first at B1 and then at B0. B1 0x1E gives
		/// 2 and B1 0xEE gives 3. B1 0x01 gives 2 for B0 0x28, 0x29, 0x68 or 0x69 and 1 otherwise.
		/// B1 0x00 gives 3 for the listed B0 values and 0 otherwise. Any other B1 gives 0; e.g. B0
		/// 0xE3 with B1 0x00 gives 3.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static int CheckVietnam(int B0, int B1)
		{
			switch (B1)
			{
				case 0x1E:
					{
						return 2;
					}
				case 0x01:
					{
						switch (B0)
						{
							case 0x28:
							case 0x29:
							case 0x68:
							case 0x69:
								{
									return 2;
								}
							default:
								{
									return 1;
								}
						}
					}
				case 0x00:
					{
						switch (B0)
						{
							case 0xC3:
							case 0xCC:
							case 0xD2:
							case 0xD5:
							case 0xDD:
							case 0xE3:
							case 0xEC:
							case 0xF2:
							case 0xF5:
							case 0xFD:
								{
									return 3;
								}
							default:
								{
									return 0;
								}
						}
					}
				case 0xEE:
					{
						return 3;
					}
			}
 		return 0;   
		}
		
		/// <summary>
		/// Turns a property index into a bilingual label. Indices come in separate groups (1–14,
		/// 501–505, 5001–5025, 5501–5515, 1000001–1000004, 1005001–1005003), and any other index
		/// comes back as its decimal text.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static string TraceProperty(int PropIndex)
		{
			switch (PropIndex)
			{
				case 1:
					{
						return "切換回主畫面(Resets)";
					}
				case 2:
					{
						return "自動切換主畫面(if display idle too long,reset to the beginning screen)";
					}
				case 3:
					{
						return "顯示均分(double width full mode)";
					}
				case 4:
					{
						return "光標開啟(show cursor)";
					}
				case 5:
					{
						return "閃爍開啟(auto chinese ocsillation)";
					}
				case 6:
					{
						return "畫面左右換位(double width right mode)";
					}
				case 7:
					{
						return "自動左右換位(auto chinese scrolling display language)";
					}
				case 8:
					{
						return "英數字體寬度(english font width,number font width)";
					}
				case 9:
					{
						return "自動捲動(each english's screen can only display 20)";
					}
				case 10:
					{
						return "自動換行(24 characters will change to next line)";
					}
				case 11:
					{
						return "捲動方向(scroll screen messages from up to down)";
					}
				case 12:
					{
						return "螢幕管理(switch defined buffer to see,max-6)";
					}
				case 13:
					{
						return "輸入延長(add this many seconds to input running total)";
					}
				case 14:
					{
						return "單行字數(this line can only display this many chanracters)";
					}
				case 501:
					{
						return "拍打模式(beat mode)";
					}
				case 502:
					{
						return "拍打延遲(beat delay)";
					}
				case 503:
					{
						return "休眠時間(standby time)";
					}
				case 504:
					{
						return "拍打時間(beat duration)";
					}
				case 505:
					{
						return "拍打強度(beat times)";
					}
				case 5001:
					{
						return "狀態顯示(status display)";
					}
				case 5002:
					{
						return "雙行插字(interpolation)";
					}
				case 5003:
					{
						return "滾動功能(scroll function)";
					}
				case 5004:
					{
						return "滾動延遲(scroll delay)";
					}
				case 5005:
					{
						return "掃描功能(sweep function)";
					}
				case 5006:
					{
						return "滾動間隔(scroll interval)";
					}
				case 5007:
					{
						return "延遲時間(delay time)";
					}
				case 5008:
					{
						return "滾動方式(scroll type)";
					}
				case 5009:
					{
						return "滾動次數(scroll cycles)";
					}
				case 5010:
					{
						return "多字顯示(multi display)";
					}
				case 5011:
					{
						return "流逝時間(glide time)";
					}
				case 5012:
					{
						return "內閃閃爍(flash time)";
					}
				case 5013:
					{
						return "自動換屏(screen switch)";
					}
				case 5014:
					{
						return "閃爍時間(flash time)";
					}
				case 5015:
					{
						return "造字功能(font mode)";
					}
				case 5016:
					{
						return "格式字串(NUL command)";
					}
				case 5017:
					{
						return "設定時鐘(setting clock)";
					}
				case 5018:
					{
						return "儲存格式(stored format)";
					}
				case 5019:
					{
						return "亮滅時間(on/off time)";
					}
				case 5020:
					{
						return "閃爍次數(on/off times)";
					}
				case 5021:
					{
						return "單行格式(single row mode)";
					}
				case 5022:
					{
						return "雙行格式(double row mode)";
					}
				case 5023:
					{
						return "捲動格式(scroll mode)";
					}
				case 5024:
					{
						return "符號格式(symbol mode)";
					}
				case 5025:
					{
						return "預留百分(percentage reserved)";
					}
				case 5501:
					{
						return "穿梭效果(show through)";
					}
				case 5502:
					{
						return "兩種語系(two languages)";
					}
				case 5503:
					{
						return "自動切換(switch on time)";
					}
				case 5504:
					{
						return "穿梭速度(show through speed)";
					}
				case 5505:
					{
						return "穿梭方式(through type)";
					}
				case 5506:
					{
						return "穿梭帶字(through character)";
					}
				case 5507:
					{
						return "顯示延遲(through delay)";
					}
				case 5508:
					{
						return "字元方向(scroll direction)";
					}
				case 5509:
					{
						return "穿梭程式(through selection)";
					}
				case 5510:
					{
						return "顯示暫停(show pause time)";
					}
				case 5511:
					{
						return "符號元件(symbol device)";
					}
				case 5512:
					{
						return "雙字軸向(interpolation axis)";
					}
				case 5513:
					{
						return "拍打方式(beat method)";
					}
				case 5514:
					{
						return "語系元件(language device)";
					}
				case 5515:
					{
						return "走馬燈時間(arousing duration)";
					}
				case 1000001:
					{
						return "訊息結束(message terminator)";
					}
				case 1000002:
					{
						return "訊息等待(message waiting time)";
					}
				case 1000003:
					{
						return "字體語系(text fontset)";
					}
				case 1000004:
					{
						return "內建語系(internal fontset)";
					}
				case 1005001:
					{
						return "滾動訊息(scrolling mode)";
					}
				case 1005002:
					{
						return "緊急訊息(emergent mode)";
					}
				case 1005003:
					{
						return "顯示速度(display speed)";
					}
			}
 		return PropIndex.ToString();   
		}
		
		/// <summary>
		/// Uploads Bin from 0x4000 up to 0x7FFFF in 256-byte blocks, highest address first, so Bin
		/// must hold at least 0x80000 bytes. It first tries the loader at 115200 baud; if that
		/// fails it reopens at iBund, sends a command and MSBEGIN, then returns to 115200 to try
		/// again. Doing is -2 while connecting, -1 during the handshake, then 0–99. Exceptions are
		/// not caught, but the finally block closes the port and resets Doing on every exit.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static bool UpdateLCM960(byte[] Bin, CSerial serial, string iPort, int iBund, ref int Doing)
		{
			byte[] BOOTCMD = new byte[] {0x02, 0x55, 0xAA};
			byte[] BOOTACK = new byte[] {0x00, 0x55, 0xAA};
			byte[] FINNCMD = new byte[] {0x05, 0x55, 0xAA};
			byte[] MSBEGIN = new byte[] {0x1D, 0x49, 0x80, 0x4C, 0x41, 0x42, 0x41, 0x55, 0x4C, 0x41, 0x42, 0x41, 0x55};
			byte[] RW = new byte[1];
			
			bool isOK = false;
			try
			{
				Doing = -2;
				isOK = true;
				// Returning here still runs the finally block, so Doing ends at 0.
				if (!serial.Open(iPort, 115200)) return false;
				serial.ClearComPortBuff();
				if (!serial.Check_return(BOOTCMD, 0xAA, 1))
				{
					serial.Close();
					serial.Open(iPort, iBund);
					serial.SendData(SetupHelpers.ToByteArray("1D 49 45"), false);
					serial.ClearComPortBuff();
					// The assignment inside the condition leaves isOK false when MSBEGIN fails.
					// The short-circuit && below then skips the BOOTACK check.
					if (isOK = serial.Check_return(MSBEGIN, 0xAA, 1))
					{
						serial.Close();
						serial.Open(iPort, 115200);
						System.Threading.Thread.Sleep(2000);
						isOK = serial.Check_return(BOOTCMD, 0xAA, 1);
					}
				}
				
				Doing = -1;
				// The block loop below runs whatever isOK holds, and isOK is later overwritten by
				// the FINNCMD result, so the return value reflects only the final step.
				isOK = isOK && serial.Check_return(BOOTACK, 0xAA, 5);
				
				// Packet layout: three fixed header bytes, a three-byte big-endian address at
				// offsets 3–5, and 256 data bytes at 6–261.
				byte[] Cmds = new byte[262];
				Cmds[0] = 1;
				Cmds[1] = 85;
				Cmds[2] = 170;
				// 1984 blocks of 0x100 bytes: c = 0 sends address 0x7FF00 and c = 1983 sends
				// 0x80000 − 0x7C000 = 0x4000, so the range goes out in descending order.
				for (int c = 0; c < 1984; c++)
                {
					int r = 0;
                    while (true)
                    {
						// Subtraction binds tighter than >>, so each byte is taken from the full
						// address; e.g. 0x7FF00 gives 0x07, 0xFF, 0x00.
						Cmds[3] = (byte) (0x080000 - 0x100 * (c + 1) >> 16);
						Cmds[4] = (byte) (0x080000 - 0x100 * (c + 1) >> 8);
						Cmds[5] = (byte) (0x080000 - 0x100 * (c + 1));
						for (int i = 0; i < 0x100; i++) Cmds[i + 0x06] = Bin[0x080000 - 0x100 * (c + 1) + i];
						// Each block is tried up to three times (r = 0, 1, 2); a third failure
						// aborts the whole upload with false.
						if (serial.Check_return(Cmds, 170, 1)) break;
						else
						{
							if (r == 2) return false;
							r++;
						}
                    }
					
					// Percent of blocks done with integer division: 0 on the first block and 1983
					// × 100 / 1984 = 99 on the last.
					Doing = c * 100 / 1984;
					
					// Processes pending UI events between blocks so a progress display can update
					// during the long loop.
					System.Windows.Forms.Application.DoEvents();
                }
				
				isOK = serial.Check_return(FINNCMD, 170, 1);
				return isOK;
			}
            finally
            {
				serial.Close();
				Doing = 0;
            }
		}
		
		/// <summary>
		/// Same block protocol as UpdateLCM960 over a 64 KB range: 240 blocks from 0xFF00 down to
		/// 0x10000 − 0xF000 = 0x1000. Bin needs at least 0x10000 bytes, and the top address byte is
		/// always 0. The port stays at iBund throughout. BOOTCMD and BOOTACK here hold the opposite
		/// byte values from UpdateLCM960.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static bool UpdateLD960(byte[] Bin, CSerial serial, string iPort, int iBund, ref int Doing)
		{
			byte[] BOOTCMD = new byte[]{0x00, 0x55, 0xAA};
			byte[] BOOTACK = new byte[]{0x02, 0x55, 0xAA};
			byte[] FINNCMD = new byte[]{0x05, 0x55, 0xAA};
			byte[] MSBEGIN = new byte[]{0x1B, 0xEA, 0x4C, 0x41, 0x42, 0x41, 0x55, 0x4C, 0x41, 0x42, 0x41, 0x55};
			byte[] RW = new byte[1];
			
			bool isOK = false;
			try
			{
				Doing = -2;
				isOK = true;
				if (!serial.Open(iPort, iBund)) return false;
				serial.ClearComPortBuff();
				// If the loader does not answer at once, MSBEGIN is sent and the check repeated
				// after one second. That result is replaced by the BOOTCMD check before the
				// upload, and neither stops the loop.
				if (!serial.Check_return(BOOTACK, 0xAA, 1))
				{
					serial.SendData(MSBEGIN, false);
					System.Threading.Thread.Sleep(1000);
					isOK = serial.Check_return(BOOTACK, 0xAA, 1);
				}
				
				Doing = -1;
				isOK = serial.Check_return(BOOTCMD, 0xAA, 1);
				
				byte[] Cmds = new byte[262];
				Cmds[0] = 1;
				Cmds[1] = 85;
				Cmds[2] = 170;
				for (int c = 0; c < 240; c++)
                {
					Cmds[3] = 0;
					Cmds[4] = (byte) (0x10000 - 0x100 * (c + 1) >> 8);
					Cmds[5] = (byte) (0x10000 - 0x100 * (c + 1));
					for (int i = 0; i < 0x100; i++) Cmds[i + 0x06] = Bin[0x10000 - 0x100 * (c + 1) + i];
					// The packet is filled once before the retry loop because its contents do not
					// change between attempts; each block gets up to three attempts.
					int r = 0;
                    while (true)
                    {
						if (serial.Check_return(Cmds, 170, 1)) break;
						else
						{
							if (r == 2) return false;
							r++;
						}
                    }
					
					// Reaches 239 × 100 / 240 = 99 on the last block.
					Doing = c * 100 / 240;
					
					System.Windows.Forms.Application.DoEvents();
                }
				
				isOK = serial.Check_return(FINNCMD, 170, 1);
				return isOK;
			}
            finally
            {
				serial.Close();
				Doing = 0;
            }
		}
		
		/// <summary>
		/// Uploads 126 blocks of 512 bytes at 19200 baud, from address 0xFA00 down to 0, so Bin
		/// must hold at least 0xFC00 bytes. If the device does not answer the probe with 0x55, it
		/// is reached at iBund and sent BOOTCMD and 0x0A, then reopened at 19200 after three
		/// seconds. Doing is -2, then -1, then 0–100, and is reset to 0 when the finally block
		/// closes the port.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static bool UpdateLD220(byte[] Bin, CSerial serial, string iPort, int iBund, ref int Doing)
		{
			byte[] BOOTCMD = new byte[]{0x1B, 0xCC, 0xDD, 0x4C, 0x41, 0x42, 0x41, 0x55, 0x4C, 0x41, 0x42, 0x41, 0x55, 0x05, 0x06, 0x07, 0x08};
			byte[] RW = new byte[1];
			byte[] BOOTACK = new byte[]{0x55, 0xAA};
			byte[] FACK = new byte[]{0x00, 0x55, 0xAA};
			// Packet: bytes 1 and 3 hold the high byte of the block's first and last address (0xFA
			// and 0xFB for 0xFA00–0xFBFF). Bytes 5–0x204 carry the 512 data bytes, and 0x205–0x206
			// are a fixed trailer.
			byte[] Cmds = new byte[519];
			Cmds[0] = 1;
			Cmds[1] = (byte) 0xFA;
			Cmds[2] = 0;
			Cmds[3] = (byte) 0xFB;
			Cmds[4] = 0xFF;
			Cmds[0x205] = 0x55;
			Cmds[0x206] = 0xAA;
			
			try
			{
				Doing = -2;
				
				if (!serial.Open(iPort, 19200)) return false;
				serial.SendData(BOOTACK, false);
				serial.ReadData(ref RW, 1, 800);
				// Only a reply of 0x55 counts as the loader already running; anything else
				// triggers the switch-over path.
				if (RW[0] != 0x55)
				{
					serial.Close();
					if (!serial.Open(iPort, iBund)) return false;
					
					if (!serial.Check_return(BOOTCMD, 9, 1)) return false;
					serial.SendData(SetupHelpers.ToByteArray("0A"), false);
					serial.Close();
					System.Threading.Thread.Sleep(3000);
					if (!serial.Open(iPort, 19200)) return false;
					serial.ClearComPortBuff();
				}
				
				Doing = -1;
				// Seeding RW[0] with 0x55 makes the first pass send FACK. A second FACK is sent
				// only if 0x55 comes back again, and an earlier 0xAA breaks out. Anything other
				// than 0xAA at the end aborts.
				RW[0] = 0x55;
				for (int i = 0; i < 2; i++)
				{
					if (RW[0] == 0x55)
					{
						serial.SendData(FACK, false);
						serial.CheckComPortBuffSize(1, 5000);
						serial.ReadData(ref RW, 1, 800);
					}
					else if (RW[0] == 0xAA) break;
				}
				if (RW[0] != 0xAA) return false;
				// i runs from 0 to 0x7D inclusive, 126 blocks. addr and the two address bytes move
				// down together by 0x200 per block, and 0xFA00 − 125 × 0x200 = 0, so the last
				// block starts at 0 and is left unchanged after it.
				int addr = 0x0FA00;
				for (int i = 0; i <= 0x7D; i++)
				{
					for (int j = 0; j < 0x0200; j++) Cmds[j + 5] = Bin[addr + j];
					// There is no retry here: one failed block ends the upload with false.
					if (!serial.Check_return(Cmds, 0xAA, 1)) return false;
					if (i < 0x7D)
					{
						addr -= 0x0200;
						Cmds[1] -= 2;
						Cmds[3] -= 2;
					}
					
					// i × 100 / 125 reaches exactly 100 on the last block.
					Doing = i * 100 / 125;
					
					System.Windows.Forms.Application.DoEvents();
				}
				// No closing command is sent; success is returned right after the last block.
				return true;
			}
			finally
			{
				serial.Close();
				Doing = 0;
			}
		}
		
		/// <summary>
		/// Uploads the firmware image embedded as a resource in 256-byte blocks, from the top down
		/// to 0x2800. It owns its CSerial: it starts at 9600 baud, and if BOOTACK fails it sends
		/// MSBEGIN and reopens at 115200 after about two seconds. Any exception gives false, and
		/// the finally block always closes the port.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static bool UpdateLM730B(string sCom)
		{
			CSerial serial = new CSerial();
			byte[] BOOTCMD = new byte[]{0x00, 0x55, 0xAA};
			byte[] BOOTACK = new byte[]{0x02, 0x55, 0xAA};
			byte[] FINNCMD = new byte[]{0x05, 0x55, 0xAA};
			byte[] MSBEGIN = new byte[]{0x1D, 0x49, 0x88, 0x4C, 0x41, 0x42, 0x41, 0x55, 0x4C, 0x41, 0x42, 0x41, 0x55};
			try
			{
				serial.Open(sCom, 9600);
				serial.ClearComPortBuff();
				if (!serial.Check_return(BOOTACK, 0xAA, 1))
				{
					serial.SendData(MSBEGIN, false);
					System.Threading.Thread.Sleep(2);
					serial.Close();
					System.Threading.Thread.Sleep(2000);
					if (!serial.Open(sCom, SetupHelpers.ToInt("115200"))) return false;
					serial.ClearComPortBuff();
				}
				
				serial.SendData(BOOTCMD, false);
				
				// The first byte ReadByte returns must be 0xAA, or the upload stops with false.
				if (serial.ReadByte(1, 2000, RT.NONE)[0] != 0xAA) return false;
				
				byte[] Cmds = new byte[262];
				Cmds[0] = 1;
				Cmds[1] = 85;
				Cmds[2] = 170;

				int iAddress = 0x17F00;
				byte[] memory = new byte[0x20000];
				byte[] image = global::VFD_Setup.Properties.Resources.Two_Display_V1_02_00;
				// The image is copied to offset 0x2800 of a zero-filled 128 KB buffer, so bytes
				// past the image end are sent as zeros. The image plus 0x2800 plus the extra top
				// block must fit in 0x20000, or an exception turns the call into false.
				Buffer.BlockCopy(image, 0, memory, 0x2800, image.Length);
				
				// Start address is the image length rounded down to 256, plus one block, plus
				// 0x2800. For length 0x1234 that is 0x1200 + 0x100 + 0x2800 = 0x3B00, and 20
				// blocks go out from 0x3B00 down to 0x2800 inclusive. The first block sent always
				// lies past the image and is all zeros.
				iAddress = image.Length / 256 * 256 + 256 + 0x2800;
				while (iAddress >= 0x2800)
                {
					for (int i = 0; i < 0x100; i++) Cmds[i + 0x06] = memory[iAddress + i];
					// Big-endian address at offsets 3–5 as in the other uploaders; Cmds[3] becomes
					// 1 for addresses from 0x10000 up.
					Cmds[3] = (byte) (iAddress >> 16);
					Cmds[4] = (byte) (iAddress >> 8);
					Cmds[5] = (byte) iAddress;
					if (!serial.Check_return(Cmds, 170, 1)) return false;
					System.Windows.Forms.Application.DoEvents();
					iAddress -= 256;
                }
				System.Threading.Thread.Sleep(100);
				return serial.Check_return(FINNCMD, 170, 1);
			}
			catch
			{
				return false;
			}
			finally
			{
				serial.Close();
			}
		}
		
		/// <summary>
		/// Probes the device on sCom and returns a firmware type: 0–5, 7, 8, 12 or 14, 6 when only
		/// the alternative settings query answers, or -1 when nothing usable answers or an
		/// exception occurs. It may run UpdateLM730B first and may change baudIndex to the rate
		/// that answered. It fills sASetting with reply texts and closes the port on every exit.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static int CKBuad_Firmware(string sCom, string[] baudRates, ref int baudIndex, ref string[] sASetting)
		{
			CSerial serial = new CSerial();
			int firmwareType = 0;
			try
			{
				// The first probe at the current rate looks for a loader reply. "C" or text
				// containing "0B" makes it flash the embedded image with UpdateLM730B and wait 8
				// seconds before continuing.
				serial.Open(sCom, SetupHelpers.ToInt(baudRates[baudIndex]));
				serial.ClearComPortBuff();
				serial.SendData(SetupHelpers.ToByteArray("1D 49 C0"), false);
				if (serial.CheckComPortBuffSize(3, 500))
				{
					string loaderReply = SetupHelpers.ReadByte2Str(serial.TransferComplete(0, 999), false, 0);
					if (loaderReply == "C" || loaderReply.Contains("0B"))
					{
						serial.Close();
						SetupHelpers.UpdateLM730B(sCom);
						System.Threading.Thread.Sleep(8000);
					}
				}
				
				
				// The update path may already have closed the port, so it is closed only if open
				// and then reopened at the same rate for the queries below.
				if (serial.IsOpen) serial.Close();
				if (!serial.IsOpen)
                {
					serial.Open(sCom, SetupHelpers.ToInt(baudRates[baudIndex]));
					serial.ClearComPortBuff();
                }
						
				//VID -> PID -> Description -> VFDMatrix/DType -> DevName -> Firmware
				int i = 0;
				// An array shorter than six is replaced by six empty strings, discarding what it
				// held. A longer array is kept and written in place.
				if (sASetting.Length < 6) {
					sASetting = null;
					GC.Collect();
					sASetting = new string[6] {"", "", "", "", "", ""};
				}
				serial.SendData(CMD.GetVID, false);
				// A VID reply of at least 4 bytes at the current rate counts as an answer.
				// Otherwise every other rate in baudRates is tried once with a 1-byte threshold,
				// and the first that answers becomes baudIndex.
				if (serial.CheckComPortBuffSize(4, 500)) sASetting[0] = SetupHelpers.ReadByte2Str(serial.TransferComplete(0, 999), false, 0);
				else
				{
					serial.Close();
					int firstIndex = baudIndex;
					for (int ai = 0; ai < baudRates.Length; ai++)
					{
						if (ai != firstIndex)
						{
							serial.Open(sCom, SetupHelpers.ToInt(baudRates[ai]));
							serial.SendData(CMD.GetVID, false);
							if (serial.CheckComPortBuffSize(1, 500))
							{
								sASetting[0] = SetupHelpers.ReadByte2Str(serial.TransferComplete(0, 999), false, 0);
								baudIndex = ai;
								break;
							}
							serial.Close();
						}
						// i becomes -1 only when the loop reaches the last index without a break,
						// meaning no rate answered; a success at the last index breaks before this
						// line. With a single-entry list this always marks failure.
						if (ai == baudRates.Length - 1) i = -1;
					}
				}
				
				// With no VID answer at any rate, the alternative settings query is tried at 9600
				// and then at 19200, returning 6 on any reply. baudIndex is set to 1 before the
				// 19200 attempt and stays 1 even when that attempt fails.
				if (i == -1)
                {
					serial.Close();
					serial.Open(sCom, 9600);
					serial.SendData(CMD.GetSetting_HP220, false);
					if (serial.CheckComPortBuffSize(1, 500))
					{
						serial.TransferComplete(0, 999);
						return 6;
					}
					else
					{
						serial.Close();
						baudIndex = 1;
						serial.Open(sCom, 19200);
						serial.SendData(CMD.GetSetting_HP220, false);
						if (serial.CheckComPortBuffSize(1, 300))
						{
							serial.TransferComplete(0, 999);
							return 6;
						}
						
						return -1;
					}
                }
				
				serial.SendData(CMD.GetPID, false);
				sASetting[1] = SetupHelpers.ReadByte2Str(serial.TransferComplete(0, 999), false, 0);
				// An empty PID reply ends detection with -1 even though VID answered.
				if (sASetting[1] == "") return -1;
								
				serial.SendData(CMD.Getdescription, false);
				// The raw description bytes are kept because a later branch tests their last byte
				// rather than the decoded text.
				byte[] descriptionReply = serial.TransferComplete(0, 999);
				sASetting[2] = SetupHelpers.ReadByte2Str(descriptionReply, false, 0);
				// Two commands are sent before one read, so sASetting[4] holds whatever
				// TransferComplete gathers for both.
				serial.SendData(CMD.GetDeviceName, false);
				serial.SendData(SetupHelpers.ToByteArray("1D 49 43 00"), false);
				sASetting[4] = SetupHelpers.ReadByte2Str(serial.TransferComplete(0, 999), false, 0);
							
				// Branches are tested in order and the first match sets firmwareType. An "LD960"
				// VID comes first, then name lists checked with Contains on sASetting[4], so a
				// name containing several tested strings takes the earliest branch.
				if (sASetting[0] == "LD960")
                {
					serial.SendData(CMD.GetFirmware, false);
					sASetting[5] = SetupHelpers.ReadByte2Str(serial.TransferComplete(0, 999), false, 0);
					firmwareType = 0;
                }
				else if (sASetting[4].Contains("CD5220 - 30") || sASetting[4].Contains("CD50 - 30") || sASetting[4].Contains("CD50-N") || sASetting[4].Contains("CD240-R") || sASetting[4].Contains("CD240-U") || sASetting[4].Contains("CD2000") || sASetting[4].Contains("CD512") || sASetting[4].Contains("CD340") || sASetting[4].Contains("CD300"))
                {
					// These names keep type 0 but answer GetFirmware_R; every "C" is stripped from
					// the reply text.
					firmwareType = 0;
					serial.SendData(CMD.GetFirmware_R, false);
					sASetting[5] = SetupHelpers.ReadByte2Str(serial.TransferComplete(0, 999), false, 0).Replace("C", "");
                }
				else if (sASetting[4].Contains("CD525"))
                {
					firmwareType = 7;
					serial.SendData(CMD.GetFirmware_R, false);
					sASetting[5] = SetupHelpers.ReadByte2Str(serial.TransferComplete(0, 999), false, 0).Replace("C", "");
				}
				else if (sASetting[4].Contains("CD502"))
                {
					firmwareType = 8;
					serial.SendData(CMD.GetFirmware_R, false);
					sASetting[5] = SetupHelpers.ReadByte2Str(serial.TransferComplete(0, 999), false, 0).Replace("C", "");
				}
				else if (sASetting[4].Contains("CD511"))
                {
					firmwareType = 12;
					serial.SendData(CMD.GetFirmware_R, false);
					sASetting[5] = SetupHelpers.ReadByte2Str(serial.TransferComplete(0, 999), false, 0).Replace("C", "");
				}
				else if (sASetting[4].Contains("CD540"))
				{
					firmwareType = 14;
					serial.SendData(CMD.GetFirmware_R, false);
					sASetting[5] = SetupHelpers.ReadByte2Str(serial.TransferComplete(0, 999), false, 0).Replace("C", "");
				}
				else if (descriptionReply.Length > 1 && descriptionReply[descriptionReply.Length-1] != 0xAA)
                {
					// Reached for other names when the description reply has more than one byte
					// and its last byte is not 0xAA. A dot-matrix reply of "6002" gives type 2,
					// anything else 1. The firmware is read only when that reply parses to 0
					// (empty included) or is longer than two characters and starts with "70".
					serial.SendData(CMD.GetDotMatrixSize, false);
					sASetting[3] = SetupHelpers.ReadByte2Str(serial.TransferComplete(0, 999), false, 0);
					firmwareType = (sASetting[3] == "6002" ? 2 : 1);
					if (SetupHelpers.ToInt(sASetting[3]) == 0 || (sASetting[3].Length > 2 && sASetting[3].Substring(0, 2) == "70"))
					{
						serial.SendData(CMD.GetFirmware, false);
						sASetting[5] = SetupHelpers.ReadByte2Str(serial.TransferComplete(0, 999), false, 0);
						// The firmware text goes through the digit-only ToInt, so "13.10.00"
						// becomes 131000, which is in the list below and gives type 4. 7700 gives
						// 3, and unlisted numbers keep the 1 or 2 set above.
						int firmwareNumber = SetupHelpers.ToInt(sASetting[5]);
						if (firmwareNumber == 7700) firmwareType = 3;
						else if (sASetting[3].Contains("2X10E-U2B3-D01-R")) firmwareType = 1;
						else if (sASetting[3].Contains("2X20DP")) firmwareType = 5;
						else
                        {
							switch (firmwareNumber)
							{
								case 117000:
								case 118000:
								case 123000:
								case 127100:
								case 131000:
								case 141000:
								case 627000:
								case 657300:
									firmwareType = 4;
									break;
							}
						}
					}
                }
				else
				{
					// firmwareType stays 0. The CheckComPortBuffSize call only delays the read;
					// its result is not tested.
					serial.SendData(CMD.GetFirmware, false);
					serial.CheckComPortBuffSize(4, 1000);
					sASetting[5] = SetupHelpers.ReadByte2Str(serial.TransferComplete(0, 999), false, 0);
				}
				return firmwareType;
			}
			catch
			{
				// Any exception, including an index outside baudRates, ends detection with -1
				// after the port is closed.
				return -1;
			}
			finally
			{
				serial.Close();
			}
		}
		
		/// <summary>
		/// Maps the codes -1 to 7 from CKBuad_Firmware to labels. The other codes it can return, 8,
		/// 12 and 14, give an empty string.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static string GetFirmwareName(int iFirmware)
		{
			string rFW = string.Empty;
			if (iFirmware == -1) rFW = "?";
			else if (iFirmware == 0) rFW = "VFD2x20DN beta(default 2400)";
			else if (iFirmware == 1) rFW = "蜂鳴器(2400)";
			else if (iFirmware == 2) rFW = "客戶COP960(9600)";
			else if (iFirmware == 3) rFW = "客戶COP960(19200)";
			else if (iFirmware == 4) rFW = "聲光型(9600)";
			else if (iFirmware == 5) rFW = "聲光型(19200)";
			else if (iFirmware == 6) rFW = "客戶專用板";
			else if (iFirmware == 7) rFW = "客戶專用板2";
			return rFW;
		}
		
		/// <summary>
		/// Sends a command and splits the reply into text entries (saAdd) and one value byte per
		/// entry (the returned array). It returns null when the port is closed or nothing comes
		/// back. Example: reply {x, 0x02, 'W', 'E', 0x0A, 0x05, 'T', 'H'} gives saAdd {"WE", "TH"}
		/// and values {2, 5}.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private int[] CBsetting(CSerial serial, byte[] command, ref string[] saAdd, bool RDmode, byte stop = 11, string spr = "\r\n")
		{
			if (!serial.IsOpen) return null;
			serial.SendData(command, false);
			byte[] b = serial.TransferComplete(stop, 999);
			if (b.Length == 0) return null;
			string[] sa = new string[2] {"\n", spr};
			// Decoding starts at index 1, so the first reply byte never appears in the text.
			string s = SetupHelpers.ReadByte2Str(b, false, 1);
			if (!RDmode)
			{
				// Outside RDmode the char 0xF7 and the text "AOSCODE" are removed before
				// splitting. An entry left empty by this is dropped by the split.
				s = s.Replace(((char) 0xF7).ToString(), "").Replace("AOSCODE", "");
			}
			saAdd = null;
			GC.Collect();
			saAdd = s.Split(sa, System.StringSplitOptions.RemoveEmptyEntries);
			int[] icb = new int[saAdd.Length];
			// With several entries the first value is b[1]; with one entry it is b[0]. Each later
			// value is the byte right after a 0x0A that is not at index 0, the same byte
			// ReadByte2Str leaves out of the text.
			icb[0] = (saAdd.Length > 1 ? b[1] : b[0]);
			for (int c = 0, i = 1; c < b.Length && i < icb.Length; c++) if (c != 0 && b[c] == 0x0a) icb[i++] = b[++c];

			return icb;
		}
		
		
		
		/// <summary>
		/// Asks the device for its code page list and parses the replies with a state machine.
		/// State 0 takes one value byte, state 1 collects name characters up to CR (13), and state
		/// 2 ends the entry on LF (10) or the whole list on 11 (state 4). The loop also stops when
		/// CheckComPortBuffSize(1, 2000) reports nothing waiting. Names come back as "CP" plus the
		/// received text, and iCodePageList gets the value bytes, or null when none were parsed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static string[] GetCodepage_1D4970(CSerial serial, ref int[] iCodePageList)
		{
			serial.SendData(CMD.Ask_Codepage, false);
			bool oneEntryPerReply = true;
			byte c = 0;
			string valueHex = string.Empty;
			string names = string.Empty;
			int tmpnum = 0;
			int state = 0;
			while (!(state == 4))
            {
                if (!serial.CheckComPortBuffSize(1, 2000)) {
					break;
				}
				byte[] b = serial.TransferComplete(0, 999);
				// tmpnum stays 0, so this test runs on every reply until one carries more than one
				// entry: more than two LFs if the reply starts with LF, otherwise more than one.
				// From then on the whole list is treated as arriving at once.
				if (tmpnum == 0 & oneEntryPerReply)
                {
					int lineFeeds = 0;
					for (int i = 0; i < b.Length; ++i) lineFeeds += (b[i] == 10 ? 1 : 0);
					if ((b[0] == 0x0a && lineFeeds > 2) || (b[0] != 0x0a && lineFeeds>1)) oneEntryPerReply = false;
				}
				string name = string.Empty;
				for (int j = 0; j < b.Length; ++j)
				{
					c = b[j];
					if (state == 0)
					{
						// Each value byte is stored as two hex digits plus "|" and turned back
						// into bytes after the loop.
						valueHex = valueHex + string.Format("{0:X2}", c) + "|";
						state++;
						name = string.Empty;
					}
					else if (state == 1)
					{
						state = (c == 13 ? 2 : 1);
						if (state == 1) name += Convert.ToChar(c).ToString();
					}
					else if (state == 2)
					{
						// In state 2, any byte other than 10 or 11 goes straight into names. It
						// therefore lands ahead of the "CP" + name written when the terminator
						// arrives.
						if (c == 10 || c == 11)
						{
							if (name.Length > 0 && name != " ") names = names + "CP" + name + "|";
							if (c == 11) state = 4;
							else
							{
								state = 0;
								// The extra "|" leaves an empty field that the final split drops.
								names += "|";
								// In one-entry-per-reply mode, once an entry's LF has been read
								// and nothing more is waiting, a single 0x0A is sent to request
								// the next entry.
								if (oneEntryPerReply && c == 10 && serial.BytesToRead < 1)
                                {
									serial.SendData(SetupHelpers.ToByteArray("0A"), false);
                                }
							}
						}
						else
						{
							names += Convert.ToChar(c).ToString();
						}
					}
				}
			}
			string[] sk = { "|" };
			iCodePageList = null;
			// Example: replies {0x02,'4','3','7',0x0D,0x0A} and {0x00,'8','5','0',0x0D,0x0B} give
			// names {"CP437", "CP850"} and iCodePageList {2, 1}. A zero value after the first
			// entry is replaced by its position.
			byte[] values = SetupHelpers.ToByteArray(valueHex.Replace("|", ""));
			if (values.Length != 0) 
            {
				iCodePageList = new int[values.Length];
				iCodePageList[0] = values[0];
				for (int i = 1; i < values.Length; i++) iCodePageList[i] = (values[i] == 0 ? i : values[i]);
			}
			// Spaces are removed from the whole name text before splitting on "|", and empty
			// fields are dropped.
			return names.Replace(" ", "").Split(sk, StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>
		/// Waits about TimeOut milliseconds in 2 ms sleeps while processing UI events, so the
		/// window keeps responding. It always makes at least one pass, even for 0 or negative
		/// values. It compares against DateTime.Now, so a change of the system clock changes the
		/// wait.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static void Sleep_ms(int TimeOut)
		{
			DateTime end = System.DateTime.Now.AddMilliseconds(TimeOut);
			do
			{
				System.Threading.Thread.Sleep(2);
				System.Windows.Forms.Application.DoEvents();
			}
			while (System.DateTime.Now < end);
		}
		
	}
}
