/*
 * Keeps the serial-port picker and the debug COM menu in sync with the ports the system reports,
 * and adjusts the form when a port is chosen or group box 4 changes visibility. On drop-down, the
 * port list is rebuilt only when the joined port-name string differs from the cached sComPort.
 * Each entry from OPOSReg.GetPortInf is split into the parallel arrays rePortPV, rePortSN,
 * reCOMport and rePortName, which share one index per entry. Selecting an item sets bBluetooth and
 * passes the text to ChangeModel.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Management;

using System.Windows.Forms;

using FFmpeg.NET;

namespace VFD_Setup
{
    public partial class Form1 : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void COMselect_CB_DropDown(object sender, EventArgs e)
        {
            // Joining the names gives a cheap signature of the current port set, so registry
            // parsing and list rebuilding are skipped while it is unchanged.
            string sComp = string.Join("", SerialPort.GetPortNames());
            if (sComPort != sComp)
            {
                sComPort = sComp;
                //  get reg
                string[] portInfo = OPOSReg.GetPortInf(); 

            //  segment port-inf
                int nCount  = portInfo.Length;

                rePortName  =
                reCOMport   =
                rePortPV    =
                rePortSN    = null;

                reCOMport   = new string[nCount];
                rePortPV    = new string[nCount];
                rePortSN    = new string[nCount];

                // Each entry must look like PV#SN@NAME REST, for example "AB#12@COM3 x" gives PV
                // "AB", SN "12", rePortName "COM3 x" and reCOMport "COM3"; an entry without '#',
                // '@' or a later space throws.
                for (int i = 0; i < nCount; i++)
                {
                    rePortPV[i]     = portInfo[i].Substring(0, portInfo[i].IndexOf('#'));
                    if (rePortPV[i].Contains(StringTable.StringLookup.GetString(1548)))
                    {
                        // Filtered entries stay in the array as empty strings so indices still
                        // line up with rePortPV; their rePortSN and reCOMport slots remain null.
                        portInfo[i] = "";
                        continue;
                    }
                    rePortSN[i]     = portInfo[i].Substring(rePortPV[i].Length + 1, 
                        portInfo[i].IndexOf('@') - rePortPV[i].Length - 1     );
                    portInfo[i]     = portInfo[i].Substring(portInfo[i].IndexOf('@') + 1);
                    reCOMport[i]    = portInfo[i].Substring(0, portInfo[i].IndexOf(' '));
                }

                // rePortName refers to the same array as portInfo, so it holds the text after '@'
                // or an empty string.
                rePortName = portInfo;

                COMselect_CB.Items.Clear();
            //  clean & add considering TSMI_COM item!
                foreach (string s in rePortName)
                    if (s.Length > 0)   COMselect_CB.Items.Add(s);
                // This lookup entry is always appended after the ports, so the list is never empty
                // even when no port qualifies.
                COMselect_CB.Items.Add(StringTable.StringLookup.GetString(1570));

           //  extra: debug mode
                if (RDmode)
                {
                    TSMI_COM.DropDownItems.Clear();   //  remove all TSMI_COM 

                    TSMI_COM.DropDownItems.Add(TSMI_Refresh);
                    TSMI_COM.DropDownItems.Add(TSMI_COM_TSS);

                    // gTSMI_COM is sized to every entry, so slots for empty entries stay null.
                    gTSMI_COM = new ToolStripMenuItem[rePortName.Length];
                    string portName;
                    for (int i = 0; i < rePortName.Length; i++)
                    {
                        if (rePortName[i].Length == 0) continue;
                        portName = rePortName[i].Substring(0, rePortName[i].IndexOf(' '));
                        gTSMI_COM[i] = new ToolStripMenuItem
                        {
                            Name = StringTable.StringLookup.GetString(1634) + portName,
                            Text = rePortName[i]
                        };
                        gTSMI_COM[i].Click += tsmi_COMs_Clicked;
                        TSMI_COM.DropDownItems.Add(gTSMI_COM[i]);
                    }
                }

                if(rePortName.Length != 0)
                    SelectCom("");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmi_COMs_Clicked(object sender, EventArgs e)
        {
            ToolStripMenuItem eTS = (ToolStripMenuItem)sender;
            // Only the check mark flips; nothing here opens or closes a port.
            eTS.Checked = !eTS.Checked;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void COMselect_CB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (COMselect_CB.SelectedIndex > -1)
            {
                string selected = COMselect_CB.SelectedItem.ToString();
                // Compares the final character's code with 7, so only item texts ending in that
                // control character count as Bluetooth.
                bBluetooth = (selected[selected.Length - 1] == 7);

                LB_Basic01.Visible =
                    CB_Basic01.Visible = !bBluetooth;

                ChangeModel(selected);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void groupBox4_VisibleChanged(object sender, EventArgs e)
        {
            Bt_Basic_Click(Bt_Basic, null);
            if (bAdvMode)
            {
                groupBox4.Location = new Point(groupBox4.Location.X + 75, groupBox4.Location.Y);
                // groupBox3 takes groupBox4's Y, so both end up on the same row.
                groupBox3.Location = new Point(groupBox3.Location.X + 75, groupBox4.Location.Y);
                bAdvMode = false;
            }
            else
            {
                groupBox4.Location = new Point(groupBox4.Location.X - 75, groupBox4.Location.Y);
                groupBox3.Location = new Point(groupBox3.Location.X - 75, groupBox4.Location.Y);
                bAdvMode = true;
            }

            // Lets pending layout and paint messages run before the handler returns.
            Application.DoEvents();
        }
    }
}
