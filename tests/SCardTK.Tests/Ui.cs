using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SCardTK.Tests
{
    /// <summary>
    /// Runs the tests' window code on one UI thread, answers the modal dialogs that the program
    /// opens (in the order given, then with OK) and reaches the window's private controls.
    /// </summary>
    static class Ui
    {
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        static readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        static readonly List<Form> answered = new List<Form>();
        public static readonly List<string> Seen = new List<string>();

        static Ui()
        {
            Thread thread = new Thread(() =>
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 100;
                timer.Tick += AnswerDialog;
                timer.Start();
                foreach (Action action in work.GetConsumingEnumerable())
                    action();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
        }

        public static void Run(Action action)
        {
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            work.Add(() =>
            {
                try { action(); }
                catch (Exception e) { error = e; }
                finally { done.Set(); }
            });
            if (!done.Wait(TimeSpan.FromSeconds(90)))
                throw new TimeoutException("the UI thread is blocked, by a dialog left open?");
            if (error is TargetInvocationException)
                error = error.InnerException;
            if (error != null)
                throw new Exception(error.GetType().Name + ": " + error.Message, error);
        }

        public static void Answer(params Action<Form>[] next)
        {
            foreach (Action<Form> answer in next)
                answers.Enqueue(answer);
        }

        static void AnswerDialog(object sender, EventArgs e)
        {
            Form dialog = null;
            foreach (Form form in Application.OpenForms)
                if (form.Modal && form.Visible && !answered.Contains(form))
                    dialog = form;
            if (dialog == null)
                return;
            answered.Add(dialog);
            FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            Seen.Add(text != null ? (string)text.GetValue(dialog) : dialog.GetType().Name + ":" + dialog.Text);
            if (answers.Count > 0)
                answers.Dequeue()(dialog);
            else if (dialog is ConfigReaderForm)
                Get<Button>(dialog, "buttonOK").PerformClick();
            else
                dialog.DialogResult = DialogResult.OK;
        }

        /// <summary>Answers a YesNo message box with Yes.</summary>
        public static void Yes(Form dialog)
        {
            dialog.DialogResult = DialogResult.Yes;
        }

        /// <summary>
        /// A new working folder holding the program's data files and the card, made current.
        /// </summary>
        public static string NewFolder(bool withCard = true)
        {
            string folder = Path.Combine(Path.GetTempPath(), "scardtk-" + Guid.NewGuid().ToString("N"));
            string output = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(folder, "icons"));
            Directory.CreateDirectory(Path.Combine(folder, "Base_de_donnee"));
            foreach (string name in new[] { "Nom_etablissement.txt", "ticket_Approuved.txt", "ticket_Abandon.txt", "icons/logo.jpg", "icons/logo.png", "icons/logo_MELNOVEL.png", "Base_de_donnee/STOCK7.sql" })
                File.Copy(Path.Combine(output, name), Path.Combine(folder, name));
            if (withCard)
                File.Copy(Path.Combine(output, "card.txt"), Path.Combine(folder, "card.txt"));
            Directory.SetCurrentDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Opens the main window as the program does (behind the login; the reader dialog is
        /// answered with its first reader), shows the tab holding the control named, if any, runs
        /// the steps on the UI thread and closes the window.
        /// </summary>
        public static void Window(string control, Action<PBCARDForm> steps)
        {
            PBCARDForm window = null;
            try
            {
                Run(() =>
                {
                    window = new PBCARDForm();
                    window.Show();
                    Application.DoEvents();
                    if (control != null)
                        Show(window, Get<Control>(window, control));
                    steps(window);
                });
            }
            finally
            {
                if (window != null)
                    Run(() => window.Dispose());
                answers.Clear();
            }
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        public static void Set(object owner, string field, object value)
        {
            owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(owner, value);
        }

        /// <summary>Selects the main tab that holds the control, then clicks it.</summary>
        public static void Click(PBCARDForm window, string button)
        {
            Button control = Get<Button>(window, button);
            Show(window, control);
            control.PerformClick();
        }

        /// <summary>Selects the tab pages that hold the control, as the user does before using it.</summary>
        public static void Show(PBCARDForm window, Control control)
        {
            for (Control parent = control.Parent; parent != null; parent = parent.Parent)
                if (parent is TabPage)
                    ((TabControl)parent.Parent).SelectedTab = (TabPage)parent;
        }

        /// <summary>Raises a control's event as the user's action would (a click on a text box, a key).</summary>
        public static void Raise(Control control, string onEvent, EventArgs args)
        {
            typeof(Control).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { args.GetType() }, null).Invoke(control, new object[] { args });
        }

        public static string Text(PBCARDForm window, string control)
        {
            return Get<Control>(window, control).Text;
        }
    }
}
