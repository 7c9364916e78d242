using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ScanManage.Tests
{
    /// <summary>
    /// Runs WinForms code on one UI thread and answers the modal dialogs it opens, as a user
    /// would: queued answers first, then OK for a message box and Cancel for any other dialog.
    /// </summary>
    public static class Ui
    {
        private static Form host;
        private static readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        private static readonly HashSet<Form> seen = new HashSet<Form>();
        /// <summary>The texts of the message boxes shown, in order.</summary>
        public static readonly List<string> Messages = new List<string>();
        /// <summary>The titles of the other dialogs shown, in order.</summary>
        public static readonly List<string> Dialogs = new List<string>();

        private static void Start()
        {
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                host = new Form();
                IntPtr handle = host.Handle;
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += Tick;
                timer.Start();
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
        }

        public static T Run<T>(Func<T> f)
        {
            if (host == null)
            {
                Start();
            }
            try
            {
                return (T)host.Invoke(f);
            }
            catch (TargetInvocationException ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        public static void Run(Action a)
        {
            Run<object>(() => { a(); return null; });
        }

        /// <summary>Queues the answer for the next modal window that opens.</summary>
        public static void Answer(Action<Form> answer)
        {
            lock (answers)
            {
                answers.Enqueue(answer);
            }
        }

        public static void Reset()
        {
            lock (answers)
            {
                answers.Clear();
            }
            Messages.Clear();
            Dialogs.Clear();
        }

        private static void Tick(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Modal || !form.Visible || seen.Contains(form))
                {
                    continue;
                }
                seen.Add(form);
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    Messages.Add((string)text.GetValue(form));
                }
                else
                {
                    Dialogs.Add(form.Text);
                }
                Action<Form> answer = null;
                lock (answers)
                {
                    if (answers.Count > 0)
                    {
                        answer = answers.Dequeue();
                    }
                }
                Form current = form;
                host.BeginInvoke(new Action(() =>
                {
                    if (answer != null)
                    {
                        try
                        {
                            answer(current);
                        }
                        catch (Exception ex)
                        {
                            // A wrong answer fails the test instead of leaving the window open.
                            Messages.Add("answer failed on " + current.Text + ": " + ex.Message);
                            current.DialogResult = DialogResult.Cancel;
                        }
                    }
                    else
                    {
                        current.DialogResult = text != null ? DialogResult.OK : DialogResult.Cancel;
                    }
                }));
            }
        }

        /// <summary>Answers a message box or a dialog with this result.</summary>
        public static Action<Form> Result(DialogResult result)
        {
            return f => f.DialogResult = result;
        }

        /// <summary>Answers a folder or file dialog by choosing these paths and OK.</summary>
        public static Action<Form> Choose(params string[] paths)
        {
            return f =>
            {
                object dialog = Field(f, "owner");
                if (dialog is FolderBrowserDialog)
                {
                    SetField(dialog, "selectedPath", paths[0]);
                }
                else
                {
                    // Mono's dialog hangs when Open is pressed while its thumbnail thread holds its
                    // lock and waits on this thread: press it while holding that lock, else later.
                    object thumbnails = Field(Field(dialog, "mwfFileView"), "thumbCreator");
                    object busy = thumbnails == null ? new object() : Field(thumbnails, "lockobject");
                    if (!Monitor.TryEnter(busy))
                    {
                        host.BeginInvoke(new Action(() => Choose(paths)(f)));
                        return;
                    }
                    try
                    {
                        ((ComboBox)Field(dialog, "fileNameComboBox")).Text = paths[0];
                        ((Button)Field(dialog, "openSaveButton")).PerformClick();
                    }
                    finally
                    {
                        Monitor.Exit(busy);
                    }
                    return;
                }
                f.DialogResult = DialogResult.OK;
            };
        }

        /// <summary>The form's control of this name, searched through all its children.</summary>
        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }

        public static object Field(object obj, string name)
        {
            for (Type t = obj.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
                if (f != null)
                {
                    return f.GetValue(obj);
                }
            }
            throw new MissingFieldException(obj.GetType().Name, name);
        }

        /// <summary>Sets the field of the object, or the static field when obj is a Type.</summary>
        public static void SetField(object obj, string name, object value)
        {
            for (Type t = obj as Type ?? obj.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
                if (f != null)
                {
                    f.SetValue(obj is Type ? null : obj, value);
                    return;
                }
            }
            throw new MissingFieldException(obj.GetType().Name, name);
        }

        /// <summary>Calls the object's method of this name (an event handler, say).</summary>
        public static object Call(object obj, string name, params object[] args)
        {
            MethodInfo m = obj.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .First(x => x.Name == name && x.GetParameters().Length == args.Length);
            try
            {
                return m.Invoke(obj, args);
            }
            catch (TargetInvocationException ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        /// <summary>A new empty folder under the system's temp folder.</summary>
        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "smtest_" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Writes a w x h picture in one colour with a black square in its top left quarter.</summary>
        public static string MakeImage(string path, int w, int h, Color color)
        {
            using (Bitmap bmp = new Bitmap(w, h))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(color);
                g.FillRectangle(Brushes.Black, 0, 0, w / 4, h / 4);
                string ext = Path.GetExtension(path).ToLower();
                bmp.Save(path, ext == ".bmp" ? System.Drawing.Imaging.ImageFormat.Bmp
                    : ext == ".png" ? System.Drawing.Imaging.ImageFormat.Png
                    : ext == ".tif" ? System.Drawing.Imaging.ImageFormat.Tiff
                    : System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            return path;
        }
    }
}
