using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VFD_Setup;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VFD_Setup.Tests
{
    /// <summary>
    /// Opens the program's main window on a UI thread, as Program.Main does, and lets a test act
    /// on it there.
    /// </summary>
    public sealed class App : IDisposable
    {
        public Form1 Form;
        // One UI thread serves every window: Mono's synchronisation context, which the forms'
        // awaits return through, only ever serves the first thread that runs a message loop.
        static Control ui;

        static App()
        {
            // Mono's file dialog falls back to the desktop folder when its last folder is gone, and
            // warns when that does not exist.
            System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            ManualResetEvent ready = new ManualResetEvent(false);
            Control control = null;
            Thread thread = new Thread(() =>
            {
                control = new Control();
                control.Handle.ToString();
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            ui = control;
        }

        public App()
        {
            ManualResetEvent shown = new ManualResetEvent(false);
            Exception error = null;
            ui.BeginInvoke(new Action(() =>
            {
                try
                {
                    Form = new Form1();
                    Form.Shown += (s, e) => shown.Set();
                    Form.Show();
                }
                catch (Exception ex)
                {
                    error = ex;
                    shown.Set();
                }
            }));
            Assert.True(shown.WaitOne(60000), "the main window did not open");
            if (error != null) throw error;
        }

        /// <summary>Runs f on the UI thread.</summary>
        public T Do<T>(Func<T> f)
        {
            return (T)Form.Invoke(f);
        }

        public void Do(Action a)
        {
            Form.Invoke(a);
        }

        /// <summary>A control or field of the window, by its name in the code.</summary>
        public T Get<T>(string name)
        {
            return Field<T>(Form, name);
        }

        /// <summary>A control or field of any of the program's windows.</summary>
        public static T Field<T>(object owner, string name)
        {
            FieldInfo field = owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return (T)field.GetValue(owner);
        }

        /// <summary>
        /// Clicks the button as a user does, and returns once its handler has returned. Every
        /// message box it shows is answered with its first button and its text returned; a file
        /// dialog is given the file (or cancelled where there is none). Each of the program's own
        /// dialogs is handed once to dialog; with until, it goes on until that holds.
        /// </summary>
        public List<string> Press(Button button, string file = null, int seconds = 600, Action<Form> dialog = null, Func<bool> until = null)
        {
            return Run(() => button.PerformClick(), file, seconds, dialog, until);
        }

        public List<string> Run(Action action, string file = null, int seconds = 600, Action<Form> dialog = null, Func<bool> until = null)
        {
            List<string> shown = new List<string>();
            HashSet<Form> handed = new HashSet<Form>();
            bool done = false;
            Form.BeginInvoke(new Action(() => { try { action(); } finally { done = true; } }));
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done || (until != null && !Do(until)))
            {
                Assert.True(DateTime.Now < end, "the handler did not return");
                Thread.Sleep(100);
                // A message box first: a file dialog may show one of its own.
                Form[] open = Do(() => Application.OpenForms.Cast<Form>().Where(f => f != Form && f.Visible).OrderBy(f => f.GetType().Name == "MessageBoxForm" ? 0 : 1).ToArray());
                if (open.Length == 0) continue;
                Form box = open[0];
                FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (text != null)
                {
                    if (open.Length == 1) shown.Add((string)text.GetValue(box));
                    Do(() => ((Button[])box.GetType().GetField("buttons", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box))[0].PerformClick());
                    continue;
                }
                if (box.GetType().Assembly == typeof(Form1).Assembly)
                {
                    if (handed.Add(box)) dialog(box);
                    continue;
                }
                Do(() =>
                {
                    Button[] buttons = box.Controls.OfType<Button>().ToArray();
                    if (box.Text == "Color")
                    {
                        // A colour dialog: file names the base colour to pick, which is also added
                        // to the custom colours.
                        Control picked = Controls(box).Where(c => c.GetType().Name == "SmallColorControl").ElementAt(int.Parse(file));
                        typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(picked, new object[] { EventArgs.Empty });
                        buttons.First(b => b.Text == "Add To Custom Colors").PerformClick();
                        buttons.First(b => b.Text == "OK").PerformClick();
                    }
                    else if (file == null) buttons.First(b => b.Text == "Cancel").PerformClick();
                    else
                    {
                        box.Controls.OfType<ComboBox>().ElementAt(1).Text = file;
                        buttons.First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                    }
                });
            }
            return shown;
        }

        static IEnumerable<Control> Controls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }

        /// <summary>Drops files on the window, as a user does.</summary>
        public List<string> Drop(params string[] files)
        {
            DragEventArgs drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.All, DragDropEffects.All);
            return Run(() => typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Form, new object[] { drop }));
        }

        /// <summary>The text of a control, as the user sees it.</summary>
        public string Text(string name)
        {
            return Do(() => Get<Control>(name).Text);
        }

        /// <summary>Types text into a box and leaves it, as a user does.</summary>
        public void Type(string name, string text)
        {
            Do(() =>
            {
                TextBox box = Get<TextBox>(name);
                box.Text = text;
                typeof(Control).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });
            });
        }

        /// <summary>Picks the entry of a list by its text.</summary>
        public void Pick(string name, string item)
        {
            Do(() => Get<ComboBox>(name).SelectedItem = item);
        }

        /// <summary>Turns R&amp;D mode on or off by pasting "R&amp;D" into the first hex cell.</summary>
        public void RD()
        {
            Do(() => Get<TextBox>("MsgL1_01").Text = "R&D");
        }

        public void Dispose()
        {
            Do(() => Form.Close());
        }
    }
}
