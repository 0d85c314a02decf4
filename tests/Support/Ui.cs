namespace IxreNex.WF.Tests.Support
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.ExceptionServices;
    using System.Threading;
    using System.Windows.Forms;
    using IxreNex.WF.Forms;

    /// <summary>
    ///     Runs the program's code on a UI thread of its own and answers its dialogs as a user would:
    ///     each answer, in turn, takes the next open form that it accepts. Message boxes are closed with
    ///     MessageBoxAnswer and their texts kept; a modal form that nothing answers is cancelled after
    ///     a while and noted, so a test fails instead of hanging.
    /// </summary>
    public static class Ui
    {
        public const string Company = "6f1c2a34-7d4e-4b8a-9c21-3e5f7a9b0c11";

        public static List<string> Run(Action action, params Func<Form, bool>[] answers)
        {
            return Run(DialogResult.OK, action, answers);
        }

        public static List<string> Run(DialogResult messageBoxAnswer, Action action, params Func<Form, bool>[] answers)
        {
            var messages = new List<string>();
            var pending = new Queue<Func<Form, bool>>(answers);
            Exception error = null;
            var thread = new Thread(() =>
            {
                var waiting = Stopwatch.StartNew();
                var timer = new System.Windows.Forms.Timer { Interval = 150 };
                timer.Tick += (s, e) =>
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(x => x.Visible).ToList())
                    {
                        if (form.GetType().Name == "MessageBoxForm")
                        {
                            messages.Add(form.Text + ": " + typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm").GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                            form.DialogResult = messageBoxAnswer;
                        }
                        else if (pending.Count > 0 && pending.Peek()(form))
                        {
                            pending.Dequeue();
                            waiting.Restart();
                        }
                        else if (form.Modal && waiting.Elapsed > TimeSpan.FromSeconds(20))
                        {
                            messages.Add("unanswered: " + form.GetType().Name);
                            form.DialogResult = DialogResult.Cancel;
                        }
                    }
                };
                timer.Start();
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                timer.Dispose();
                foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                {
                    form.Dispose();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
            return messages;
        }

        /// <summary>
        ///     The answer that fills a form of type T and accepts it.
        /// </summary>
        public static Func<Form, bool> Accept<T>(Action<T> fill) where T : Form
        {
            return form =>
            {
                if (!(form is T typed))
                {
                    return false;
                }
                // Run after the timer's tick, so that a dialog that the click opens is answered too.
                form.BeginInvoke((Action)(() =>
                {
                    fill(typed);
                    ((IButtonControl)form.AcceptButton).PerformClick();
                }));
                return true;
            };
        }

        public static Func<Form, bool> Cancel<T>() where T : Form
        {
            return form =>
            {
                if (!(form is T))
                {
                    return false;
                }
                form.DialogResult = DialogResult.Cancel;
                return true;
            };
        }

        /// <summary>
        ///     The answer to an open-file dialog: these names chosen, or the dialog cancelled when none
        ///     is given.
        /// </summary>
        public static Func<Form, bool> PickFiles(params string[] files)
        {
            return form =>
            {
                var dialogForm = typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic);
                var owner = dialogForm.IsInstanceOfType(form) ? dialogForm.GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form) as FileDialog : null;
                if (owner == null)
                {
                    return false;
                }
                typeof(FileDialog).GetField("fileNames", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(owner, files);
                // Mono's dialog takes any other way of closing it for Cancel.
                typeof(FileDialog).GetField("disable_form_closed_event", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(owner, files.Length > 0);
                form.DialogResult = files.Length > 0 ? DialogResult.OK : DialogResult.Cancel;
                return true;
            };
        }

        /// <summary>
        ///     The main window, as the start makes it, with its page loaded.
        /// </summary>
        public static frmMain MainWindow()
        {
            var main = new frmMain(Company);
            main.Show();
            return main;
        }
    }
}
