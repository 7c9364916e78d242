using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ScanManage.Tests
{
    /// <summary>
    /// Starts JYScanner on a case folder of its own, as the program does: yOption.ini beside the
    /// program names the folder.
    /// </summary>
    public class Scanner : IDisposable
    {
        public readonly string CaseDir;
        public JYScanner Form;

        static Scanner()
        {
            // The program's folder ends with a separator when the program runs, as the code's
            // joins expect; the test runner's domain has none.
            AppDomainSetup setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(AppDomain.CurrentDomain);
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
            // The stand-ins beside the program are found on PATH, as the start command puts them.
            Environment.SetEnvironmentVariable("PATH", AppDomain.CurrentDomain.BaseDirectory + ":" + Environment.GetEnvironmentVariable("PATH"));
        }

        /// <summary>Sets the program's folder and PATH up, once.</summary>
        public static void Prepare()
        {
        }

        public Scanner()
        {
            Ui.Reset();
            CaseDir = Ui.TempDir();
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "yOption.ini"), "[settings]\nfilepath0=" + CaseDir + "\n");
        }

        /// <summary>A case folder with the given pictures, each a 200 x 150 image.</summary>
        public string Folder(string name, params string[] files)
        {
            string dir = Path.Combine(CaseDir, name);
            Directory.CreateDirectory(dir);
            foreach (string f in files)
            {
                Ui.MakeImage(Path.Combine(dir, f), 200, 150, Color.Red);
            }
            return dir;
        }

        public Scanner Start()
        {
            Ui.Run(() => { Form = new JYScanner(); Form.Show(); });
            return this;
        }

        public T Get<T>(string field)
        {
            return Ui.Run(() => (T)Ui.Field(Form, field));
        }

        public TreeView Tree { get { return Get<TreeView>("treeView"); } }
        public TreeView List { get { return Get<TreeView>("treeViewSavePath"); } }

        /// <summary>Clicks the tree node whose text is given, in the case tree or the file list.</summary>
        public void Click(TreeView tree, string text)
        {
            Ui.Run(() =>
            {
                TreeNode node = tree.Nodes.Find(text, true).Length > 0 ? tree.Nodes.Find(text, true)[0] : FindText(tree.Nodes, text);
                tree.SelectedNode = node;
                Rectangle b = node.Bounds;
                string handler = tree.Name == "treeView" ? "treeView_MouseClick" : "treeViewSavePath_MouseClick";
                Ui.Call(Form, handler, tree, new MouseEventArgs(MouseButtons.Left, 1, b.X + 2, b.Y + b.Height / 2, 0));
            });
        }

        public static TreeNode FindText(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode n in nodes)
            {
                if (n.Text == text)
                {
                    return n;
                }
                TreeNode found = FindText(n.Nodes, text);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>Runs a handler of the window with an empty event.</summary>
        public void Handler(string name, object sender = null)
        {
            Ui.Run(() => Ui.Call(Form, name, sender, EventArgs.Empty));
        }

        public void Dispose()
        {
            if (Form != null)
            {
                Ui.Run(() => Form.Dispose());
            }
        }
    }
}
