/*
 * A sparse table of 186 message slots in which only indexes 72 and 182–185 are filled, so any
 * other index gives null.
 */
namespace VFD_Setup
{
    /// <summary>
    /// Messages of the media page, by number.
    /// </summary>
    internal static class 환영합니다
    {
        public static string[] msgs = MakeMsgs();

        static string[] MakeMsgs()
        {
            string[] m = new string[186];
            m[72] = "포트를 열 수 없습니다.";
            // Entries 182 and 183 use the "label|patterns" form that Windows Forms file dialogs
            // take as a Filter.
            m[182] = "Media|*.jpg;*.gif;*.mp4;*.avi;*.mov;*.wmv;*.mkv";
            m[183] = "Picture|*.jpg;*.gif";
            m[184] = "미디어 파일 추가";
            m[185] = "변환 폴더의 파일은 추가할 수 없습니다.";
            return m;
        }
    }
}
