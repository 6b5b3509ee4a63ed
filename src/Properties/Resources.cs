namespace VFD_Setup.Properties
{
    /// <summary>
    /// Placeholders for the maker's font tables and firmware images, which cannot be had: each
    /// is a blank (zero-filled) array of the size its callers need.
    /// </summary>
    internal static class Resources
    {
        internal static byte[] BIDI { get { return new byte[65536]; } }
        internal static byte[] CP852_FontJust { get { return new byte[65536]; } }
        internal static byte[] CP932 { get { return new byte[65536]; } }
        internal static byte[] CP936 { get { return new byte[65536]; } }
        internal static byte[] CP949 { get { return new byte[65536]; } }
        internal static byte[] CP950 { get { return new byte[65536]; } }
        internal static byte[] Codepage_107 { get { return new byte[65536]; } }
        internal static byte[] HP_v288 { get { return new byte[65536]; } }
        internal static byte[] LCM_Unicode_16x16_110 { get { return new byte[65536]; } }
        internal static byte[] LD960_BootLoader_103 { get { return new byte[65536]; } }
        internal static byte[] Two_Display_V1_02_00 { get { return new byte[65536]; } }
    }
}
