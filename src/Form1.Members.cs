using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;

namespace VFD_Setup
{
    public partial class Form1 : Form
    {
        int Firmware_type { get { return _Firmware_type; } set { _Firmware_type = value; } }

        /// <summary>
        /// Setting it shows or hides the R&amp;D controls.
        /// </summary>
        bool RDmode { get { return _RDmode; } set { _RDmode = value; RDmodeset(); } }

        /// <summary>
        /// Messages are sent reversed (Text2Unicode) on the models Model_Def marks so.
        /// </summary>
        bool brev { get { return ReverseDisplay; } set { ReverseDisplay = value; } }

        string[] codePageNames = null;
        string[] interCharNames = null;

        /// <summary>
        /// The display's code page names, which the test page lists; _sCodePageList keeps their
        /// numbers.
        /// </summary>
        string[] sCodePageList { get { return codePageNames; } set { codePageNames = value; _sCodePageList = value == null ? null : SetupHelpers.ToInt(value); Listed(CB_Codepage, value); } }

        string[] sInterCharList { get { return interCharNames; } set { interCharNames = value; _sInterCharList = value == null ? null : SetupHelpers.ToInt(value); Listed(CB_InterChar, value); } }

        static void Listed(ComboBox list, string[] items)
        {
            list.Items.Clear();
            if (items != null) list.Items.AddRange(items);
        }

        int[] bAdvSup00 = new int[8];
        string ispFirmwareVer = string.Empty;

        /// <summary>
        /// Prefixes of the update label, by step.
        /// </summary>
        string[] Status = { "", "", "", "", "", "", "", "Connecting ", "Writing ", "Writing " };

        ToolStripMenuItem[] gTSMI_COM = null;
        TextBox[] MsgL1 = null;
        TextBox[] MsgL2 = null;
        int[] customFTColorarry = null;
        byte[] GrayImage = null;
        byte[] BWImage = null;

        /// <summary>
        /// Fills the media list from the saved playlist, one "id:name#second-size" line a file.
        /// </summary>
        void TP_TDGraphic_Init()
        {
            mediaList.Items.Clear();
            TD820DownloadTotalSize = 0;
            foreach (string line in Properties.Settings.Default.playList.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] field = line.Split(':', '#', '-');
                if (field.Length < 4) continue;
                ListViewItem item = new ListViewItem((mediaList.Items.Count + 1).ToString());
                item.SubItems.Add(field[1]);
                item.SubItems.Add(field[2]);
                item.SubItems.Add(field[3]);
                item.SubItems.Add("Waiting");
                mediaList.Items.Add(item);
                TD820DownloadTotalSize += SetupHelpers.ToInt(field[3]);
            }
            LB_tlsize.Text = (TD820DownloadTotalSize / 1048576) + " MB";
        }

        void dataTableaddRow(string id, string name, string second, string size)
        {
            dataTableRefresh(mediaList);
        }

        void dataTableChangeValue(int index, string id, string second)
        {
            dataTableRefresh(mediaList);
        }

        /// <summary>
        /// Saves the media list as the playlist that TP_TDGraphic_Init reads.
        /// </summary>
        void dataTableRefresh(ListView list)
        {
            StringBuilder sb = new StringBuilder();
            foreach (ListViewItem item in list.Items)
                sb.AppendLine(item.SubItems[0].Text + ":" + item.SubItems[1].Text + "#" + item.SubItems[2].Text + "-" + item.SubItems[3].Text);
            Properties.Settings.Default.playList = sb.ToString();
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// An 8-bit bitmap whose palette index is the grey level.
        /// </summary>
        static Bitmap GreyBitmap(int width, int height)
        {
            Bitmap bmp = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
            ColorPalette palette = bmp.Palette;
            for (int i = 0; i < 256; i++) palette.Entries[i] = Color.FromArgb(i, i, i);
            bmp.Palette = palette;
            return bmp;
        }
    }
}
