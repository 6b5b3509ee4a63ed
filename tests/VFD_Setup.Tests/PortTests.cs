/*
 * Checks that the port list and the COM menu are rebuilt once a Display port appears, and that the
 * Display's port is then picked. DropDown runs the combo box's drop-down handling by calling the
 * protected OnDropDown through reflection, so the list never has to open.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace VFD_Setup.Tests
{
    public class PortTests
    {
        static void DropDown(App app, ComboBox list)
        {
            app.Do(() => typeof(ComboBox).GetMethod("OnDropDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { EventArgs.Empty }));
        }

        [Fact]
        public void PortListIsRebuiltWhenAPortAppearsAndPicksThePortHoldingDsr()
        {
            using (App app = new App())
            {
                ComboBox ports = app.Get<ComboBox>("COMselect_CB");
                ToolStripMenuItem comMenu = app.Get<ToolStripMenuItem>("TSMI_COM");
                app.Do(() => app.Get<TextBox>("MsgL1_01").Text = "R&D");
                // Before the Display exists, no item starts with its port name followed by a
                // space.
                Assert.DoesNotContain(app.Do(() => ports.Items.Cast<string>().ToArray()), p => p.StartsWith(Display.Port + " "));
                using (new Display())
                {
                    DropDown(app, ports);
                    // Each entry keeps only the text after its first '@'. An entry without '@'
                    // stays whole, because IndexOf then returns -1 and the substring starts at 0.
                    string[] expected = self.OPOSReg.GetPortInf().Select(p => p.Substring(p.IndexOf('@') + 1)).ToArray();
                    // The list holds those ports followed by one extra "#1570" item, which the COM
                    // menu does not carry.
                    Assert.Equal(expected.Concat(new[] { "#1570" }), app.Do(() => ports.Items.Cast<string>().ToArray()));
                    Assert.StartsWith(Display.Port + " ", app.Do(() => ports.Text));
                    Assert.True(app.Do(() => app.Get<Label>("LB_Basic01").Visible));

                    ToolStripMenuItem[] menu = app.Do(() => comMenu.DropDownItems.OfType<ToolStripMenuItem>().Skip(1).ToArray());
                    Assert.Equal(expected, menu.Select(m => m.Text));
                    ToolStripMenuItem item = menu.First(m => m.Text.StartsWith(Display.Port + " "));
                    app.Do(() => item.PerformClick());
                    Assert.True(app.Do(() => item.Checked));
                }
            }
        }
    }
}
