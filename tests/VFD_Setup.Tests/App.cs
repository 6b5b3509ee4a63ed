using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VFD_Setup;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VFD_Setup.Tests
{
    /// <summary>
    /// Runs the program's main window on its own UI thread, as Program.Main does, and lets a
    /// test act on it there.
    /// </summary>
    public sealed class App : IDisposable
    {
        public Form1 Form;
        readonly Thread thread;

        public App()
        {
            ManualResetEvent shown = new ManualResetEvent(false);
            Exception error = null;
            thread = new Thread(() =>
            {
                try
                {
                    Form = new Form1();
                    Form.Shown += (s, e) => shown.Set();
                    Application.Run(Form);
                }
                catch (Exception ex)
                {
                    error = ex;
                    shown.Set();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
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
            FieldInfo field = typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return (T)field.GetValue(Form);
        }

        public void Dispose()
        {
            Do(() => Form.Close());
            thread.Join(30000);
        }
    }
}
