/*
 * Rebuilds a group box's contents as the DownCW_Bt button plus five identical drop-down lists,
 * each filled with the same 40 entries from the string lookup table. The lists are placed in a
 * grid of rows and columns, and each one starts on a different entry. Layout of the group box is
 * suspended during the rebuild and resumed at the end.
 */
using StringTable;
using System.Drawing;
using System.Windows.Forms;
namespace VFD_Setup;

public partial class Form1 : Form
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void create_LM730CP_CB(GroupBox addGB)
	{
		// Suspending layout while clearing and re-adding controls lets the box lay itself out
		// once, at ResumeLayout.
		addGB.SuspendLayout();
		addGB.Controls.Clear();
		// Clear removed DownCW_Bt, so it gets this click handler and is added back before the
		// lists.
		DownCW_Bt.Click += DownLM730CP_Bt_Click;
		addGB.Controls.Add(DownCW_Bt);
		int columnOffset = 0;
		int rowOffset = 0;
		for (int i = 0; i < 5; i++)
		{
			ComboBox comboBox = new ComboBox();
			comboBox.BackColor = Color.White;
			comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox.FlatStyle = FlatStyle.Flat;
			comboBox.Font = new Font(StringLookup.GetString(630), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			comboBox.ForeColor = Color.FromArgb(51, 102, 153);
			comboBox.FormattingEnabled = true;
			comboBox.Items.AddRange(new object[40]
			{
				StringLookup.GetString(644),
				StringLookup.GetString(660),
				StringLookup.GetString(680),
				StringLookup.GetString(696),
				StringLookup.GetString(712),
				StringLookup.GetString(728),
				StringLookup.GetString(744),
				StringLookup.GetString(760),
				StringLookup.GetString(776),
				StringLookup.GetString(792),
				StringLookup.GetString(808),
				StringLookup.GetString(828),
				StringLookup.GetString(846),
				StringLookup.GetString(862),
				StringLookup.GetString(878),
				StringLookup.GetString(894),
				StringLookup.GetString(910),
				StringLookup.GetString(930),
				StringLookup.GetString(950),
				StringLookup.GetString(966),
				StringLookup.GetString(982),
				StringLookup.GetString(998),
				StringLookup.GetString(1014),
				StringLookup.GetString(1030),
				StringLookup.GetString(1046),
				StringLookup.GetString(1062),
				StringLookup.GetString(1082),
				StringLookup.GetString(1102),
				StringLookup.GetString(1118),
				StringLookup.GetString(1134),
				StringLookup.GetString(1150),
				StringLookup.GetString(1168),
				StringLookup.GetString(1186),
				StringLookup.GetString(1204),
				StringLookup.GetString(1222),
				StringLookup.GetString(1240),
				StringLookup.GetString(1258),
				StringLookup.GetString(1276),
				StringLookup.GetString(1294),
				StringLookup.GetString(1312)
			});
			// Rows are 30 apart, and a row whose top would pass 130 wraps to a new column 120 to
			// the right. For i=0..3 the tops are 20, 50, 80 and 110 at x=230. For i=4, 20+120=140
			// exceeds 130, so that list goes to (350,20).
			rowOffset = i * 30;
			if (20 + rowOffset > 130)
			{
				rowOffset = 0;
				columnOffset += 120;
			}
			comboBox.Location = new Point(230 + columnOffset, 20 + rowOffset);
			comboBox.Margin = new Padding(6);
			comboBox.Name = StringLookup.GetString(1328) + i;
			comboBox.Size = new Size(100, 23);
			// Tag keeps the list's position 0–4, and SelectedIndex starts list i on entry i of the
			// 40.
			comboBox.Tag = i;
			comboBox.SelectedIndex = i;
			addGB.Controls.Add(comboBox);
		}
		addGB.ResumeLayout();
	}
}
