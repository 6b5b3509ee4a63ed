namespace VFD_Setup
{
    internal static class Digitools
    {
        /// <summary>
        /// The model that takes its logos as numbered pages.
        /// </summary>
        public static string VFD4pD5()
        {
            return "VFD4.5";
        }
    }
}
