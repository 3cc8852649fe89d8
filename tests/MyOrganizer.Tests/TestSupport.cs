using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MyLib;
using MyOrganizer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MyOrganizer.Tests
{
    /// <summary>
    /// Each test starts in a new empty folder that is the current directory (so the database and
    /// backups default there) with a new Config.xml.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        protected readonly string folder = Path.Combine(Path.GetTempPath(), "MyOrganizerTests", Guid.NewGuid().ToString("N"));
        readonly string startFolder = Environment.CurrentDirectory;
        protected static readonly string configPath = new Settings().configPath;
        /// <summary>Captions of the message boxes that the test answered.</summary>
        protected readonly List<string> messages = new List<string>();
        protected DialogResult messageAnswer = DialogResult.OK;

        protected AppTest()
        {
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
            File.Delete(configPath);
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = startFolder;
            File.Delete(configPath);
        }

        protected string DatabaseFile
        {
            get { return Path.Combine(folder, "NotesDB.sqdb"); }
        }

        /// <summary>
        /// The one thread that does all window work, as in the program: WinForms under Mono posts
        /// every asynchronous result to the first thread that made a window.
        /// </summary>
        static readonly BlockingCollection<Action> uiWork = new BlockingCollection<Action>();

        static AppTest()
        {
            var ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                // Made here first, so that its window belongs to this thread.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                ready.Set();
                foreach (Action action in uiWork.GetConsumingEnumerable())
                    action();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
        }

        /// <summary>
        /// Runs body on the window thread; meanwhile every message box is answered with
        /// messageAnswer and its caption recorded, and each dialog handler gets the next open form
        /// of its type.
        /// </summary>
        protected void RunUi(Action body, params Dialog[] dialogs)
        {
            Exception error = null;
            var finished = new ManualResetEvent(false);
            uiWork.Add(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                var done = new HashSet<Dialog>();
                var handled = new HashSet<Form>();
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in OpenForms())
                    {
                        if (!form.Visible || form.IsDisposed || handled.Contains(form))
                            continue;
                        if (form.GetType().Name == "MessageBoxForm")
                        {
                            handled.Add(form);
                            messages.Add(form.Text);
                            form.DialogResult = messageAnswer;
                            continue;
                        }
                        foreach (Dialog dialog in dialogs)
                        {
                            if (!done.Contains(dialog) && dialog.Type.IsInstanceOfType(form))
                            {
                                done.Add(dialog);
                                handled.Add(form);
                                // Outside the tick, so that a message box the handler opens is answered too.
                                form.BeginInvoke(new Action(() => dialog.Handle(form)));
                                break;
                            }
                        }
                    }
                };
                timer.Start();
                try { body(); }
                catch (Exception ex) { error = ex; }
                timer.Stop();
                foreach (Form form in OpenForms())
                    form.Dispose();
                finished.Set();
            });
            Assert.True(finished.WaitOne(TimeSpan.FromSeconds(120)), "the window work did not finish");
            if (error != null)
                throw new Exception("window work failed", error);
        }

        protected static IEnumerable<Form> OpenForms()
        {
            var forms = new List<Form>();
            foreach (Form form in Application.OpenForms)
                forms.Add(form);
            return forms;
        }

        protected static T Open<T>() where T : Form
        {
            foreach (Form form in OpenForms())
                if (form is T && !form.IsDisposed)
                    return (T)form;
            return null;
        }

        /// <summary>Keeps the message loop going until done() holds, for at most the given time.</summary>
        protected static void PumpUntil(Func<bool> done, int milliseconds = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>A field of owner, or a static one when owner is a Type.</summary>
        protected static T Get<T>(object owner, string name)
        {
            Type type = owner as Type ?? owner.GetType();
            FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            return (T)field.GetValue(owner is Type ? null : owner);
        }

        protected static object Call(object owner, string name, params object[] args)
        {
            MethodInfo method = owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            return method.Invoke(owner, args);
        }

        protected static void Click(object owner, string name)
        {
            object item = Get<object>(owner, name);
            if (item is ToolStripItem)
                ((ToolStripItem)item).PerformClick();
            else
                ((Button)item).PerformClick();
        }
    }

    /// <summary>
    /// A test that starts the program on a database it fills itself.
    /// </summary>
    public abstract class NoteAppTest : AppTest
    {
        static readonly string[] dbColNames = Get<string[]>(typeof(frmMain), "dbColNames");
        static readonly bool[] allowNulls = Get<bool[]>(typeof(frmMain), "allowNulls");
        static readonly DbType[] dbTypes = Get<DbType[]>(typeof(frmMain), "dbTypes");

        protected SQLiteHelper.SQLiteHelper helper;

        public NoteAppTest()
        {
            new Settings().CheckSettingsFile();
            helper = new SQLiteHelper.SQLiteHelper();
        }

        protected void AddCategory(string name)
        {
            helper.CreateTable(name, dbColNames, allowNulls, dbTypes);
        }

        protected void AddNote(string category, string name, string created, string reminder, string text, bool bold = false)
        {
            var rtf = new RichTextBox { Text = text };
            if (bold)
            {
                rtf.SelectAll();
                rtf.SelectionFont = new System.Drawing.Font(rtf.Font, System.Drawing.FontStyle.Bold);
            }
            helper.CreateEntry(category, new object[] { null, name, created, created, reminder, rtf.Rtf });
        }

        protected frmMain Start()
        {
            new Startup();
            return Open<frmMain>();
        }

        protected static EnhancedListView Notes(frmMain main)
        {
            return Get<EnhancedListView>(main, "listNotes");
        }

        protected static void Select(ListView list, int index)
        {
            list.Items[index].Selected = true;
            list.FocusedItem = list.Items[index];
        }

        protected static string PlainText(string rtf)
        {
            return new RichTextBox { Rtf = rtf }.Text.Trim();
        }
    }

    /// <summary>What a test does with a dialog of one type once it is open.</summary>
    public class Dialog
    {
        public Type Type;
        public Action<Form> Handle;

        public static Dialog Of<T>(Action<T> handle) where T : Form
        {
            return new Dialog { Type = typeof(T), Handle = form => handle((T)form) };
        }
    }
}
