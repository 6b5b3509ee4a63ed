/*
 * Two event handlers that ignore their sender and arguments and forward to the form's
 * parameterless ButtonClick and ButtonClick2 methods.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace VFD_Setup
{
    public partial class Form1 : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleButtonClick(object sender, EventArgs e) { this.ButtonClick(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleButtonClick2(object sender, EventArgs e) { this.ButtonClick2(); }
    }
}
