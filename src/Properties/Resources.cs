namespace VFD_Setup.Properties
{
    /// <summary>
    /// Placeholders for the maker's font tables and firmware images, which cannot be had: each
    /// is a blank (zero-filled) array of the size its callers need.
    /// </summary>
    internal static class Resources
    {
        /// <summary>256 blocks of 256 bytes (LM930_BIDI_Update).</summary>
        internal static byte[] BIDI { get { return new byte[65536]; } }
        /// <summary>One LM730 slot's glyphs, 0x1000 bytes apart (DownLM730CP_Bt_Click).</summary>
        internal static byte[] CP852_FontJust { get { return new byte[4096]; } }
        /// <summary>The CJK tables: 192 blocks of 256 bytes each.</summary>
        internal static byte[] CP932 { get { return new byte[49152]; } }
        internal static byte[] CP936 { get { return new byte[49152]; } }
        internal static byte[] CP949 { get { return new byte[49152]; } }
        internal static byte[] CP950 { get { return new byte[49152]; } }
        /// <summary>40 code pages of 512 bytes, sent as 80 blocks of 256.</summary>
        internal static byte[] Codepage_107 { get { return new byte[20480]; } }
        /// <summary>A 64 KiB LD960 image (UpdateLD960_V2).</summary>
        internal static byte[] HP_v288 { get { return new byte[65536]; } }
        /// <summary>8192 blocks of 256 bytes, the 16x16 glyphs of the code points.</summary>
        internal static byte[] LCM_Unicode_16x16_110 { get { return new byte[2097152]; } }
        /// <summary>The LD960 V3 loader, sent as 4-byte words (JumpToLD960_V3).</summary>
        internal static byte[] LD960_BootLoader_103 { get { return new byte[4096]; } }
        /// <summary>The LM730B image placed at 0x2800 below 0x18000 (UpdateLM730B).</summary>
        internal static byte[] Two_Display_V1_02_00 { get { return new byte[0x15600]; } }
    }
}
