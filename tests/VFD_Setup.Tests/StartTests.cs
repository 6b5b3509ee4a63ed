/*
 * Opens the main window and checks two lists. The model list must equal DevicesModel with
 * ADM2x12S-U1 selected, and the port list must start with the system's port names and have one
 * selected.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VFD_Setup.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensWithModelAndPortLists()
        {
            using (App app = new App())
            {
                ComboBox models = app.Get<ComboBox>("Model_CB");
                ComboBox ports = app.Get<ComboBox>("COMselect_CB");
                Assert.True(app.Do(() => app.Form.Visible));
                Assert.Equal(app.Get<string[]>("DevicesModel"), app.Do(() => models.Items.Cast<string>().ToArray()));
                Assert.Equal("ADM2x12S-U1", app.Do(() => models.SelectedItem));
                // Each port entry keeps only the text after '@', so x@COM3 becomes COM3. The
                // window may list further ports after these.
                string[] expected = self.OPOSReg.GetPortInf().Select(p => p.Substring(p.IndexOf('@') + 1)).ToArray();
                Assert.NotEmpty(expected);
                Assert.Equal(expected, app.Do(() => ports.Items.Cast<string>().Take(expected.Length).ToArray()));
                Assert.True(app.Do(() => ports.SelectedIndex) >= 0);
            }
        }
    }
}
