using System.Windows.Forms;

namespace VFD_Setup
{
    /// <summary>
    /// The progress bar of the media download.
    /// </summary>
    public class CustomProgressBar : ProgressBar
    {
    }
}
