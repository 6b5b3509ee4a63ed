using StringTable;
using System.Drawing;
using System.Windows.Forms;
namespace VFD_Setup;

public partial class Form1 : Form
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void create_LM730CP_CB(GroupBox addGB)
	{
		// Layout is held off until all six controls are added, then done once.
		addGB.SuspendLayout();
		// Clearing first lets this run again on the same group box without stacking duplicate
		// controls.
		addGB.Controls.Clear();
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
			comboBox.Font = new Font(StringLookup.ol99ukmDA(630), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			comboBox.ForeColor = Color.FromArgb(51, 102, 153);
			comboBox.FormattingEnabled = true;
			comboBox.Items.AddRange(new object[40]
			{
				StringLookup.ol99ukmDA(644),
				StringLookup.ol99ukmDA(660),
				StringLookup.ol99ukmDA(680),
				StringLookup.ol99ukmDA(696),
				StringLookup.ol99ukmDA(712),
				StringLookup.ol99ukmDA(728),
				StringLookup.ol99ukmDA(744),
				StringLookup.ol99ukmDA(760),
				StringLookup.ol99ukmDA(776),
				StringLookup.ol99ukmDA(792),
				StringLookup.ol99ukmDA(808),
				StringLookup.ol99ukmDA(828),
				StringLookup.ol99ukmDA(846),
				StringLookup.ol99ukmDA(862),
				StringLookup.ol99ukmDA(878),
				StringLookup.ol99ukmDA(894),
				StringLookup.ol99ukmDA(910),
				StringLookup.ol99ukmDA(930),
				StringLookup.ol99ukmDA(950),
				StringLookup.ol99ukmDA(966),
				StringLookup.ol99ukmDA(982),
				StringLookup.ol99ukmDA(998),
				StringLookup.ol99ukmDA(1014),
				StringLookup.ol99ukmDA(1030),
				StringLookup.ol99ukmDA(1046),
				StringLookup.ol99ukmDA(1062),
				StringLookup.ol99ukmDA(1082),
				StringLookup.ol99ukmDA(1102),
				StringLookup.ol99ukmDA(1118),
				StringLookup.ol99ukmDA(1134),
				StringLookup.ol99ukmDA(1150),
				StringLookup.ol99ukmDA(1168),
				StringLookup.ol99ukmDA(1186),
				StringLookup.ol99ukmDA(1204),
				StringLookup.ol99ukmDA(1222),
				StringLookup.ol99ukmDA(1240),
				StringLookup.ol99ukmDA(1258),
				StringLookup.ol99ukmDA(1276),
				StringLookup.ol99ukmDA(1294),
				StringLookup.ol99ukmDA(1312)
			});
			rowOffset = i * 30;
			// Only the fifth list (i = 4) trips this: 20 + 120 = 140 > 130, so it moves to a
			// second column at x = 350, y = 20, while lists 0 to 3 sit at x = 230, y = 20, 50, 80,
			// 110.
			if (20 + rowOffset > 130)
			{
				rowOffset = 0;
				columnOffset += 120;
			}
			comboBox.Location = new Point(230 + columnOffset, 20 + rowOffset);
			comboBox.Margin = new Padding(6);
			comboBox.Name = StringLookup.ol99ukmDA(1328) + i;
			comboBox.Size = new Size(100, 23);
			// Tag keeps the list's position so handlers can tell the five lists apart.
			comboBox.Tag = i;
			// Must come after the items are added, since setting an index beyond the item count
			// throws. With 40 items, indices 0 to 4 are always valid.
			comboBox.SelectedIndex = i;
			addGB.Controls.Add(comboBox);
		}
		addGB.ResumeLayout();
	}
}
