using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DigestCalc.Tests
{
    /// <summary>
    /// Each test drives a real, shown formMain: controls are reached by their names, and events
    /// are pumped until the results arrive. Settings start and end at their defaults.
    /// </summary>
    public class FormMainTests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own empty directory and
        /// files never leak between tests.
        /// </summary>
        private readonly string mDir = Path.Combine(Path.GetTempPath(), "DigestCalcTests" + Guid.NewGuid().ToString("N"));
        private readonly List<formMain> mForms = new List<formMain>();

        private static ApplicationSettingsBase Settings
        {
            // Settings is internal to the application assembly, so it is reached by reflection.
            get { return (ApplicationSettingsBase)typeof(formMain).Assembly.GetType("DigestCalc.Properties.Settings").GetProperty("Default").GetValue(null); }
        }

        public FormMainTests()
        {
            // A Windows Forms context on this thread makes continuations captured on it post to
            // the message queue, where the DoEvents calls in PumpUntil run them.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Directory.CreateDirectory(mDir);
            // Reset restores the defaults (only MD5 and SHA1 ticked) and saves them, which the
            // expected row lists rely on.
            Settings.Reset();
        }

        public void Dispose()
        {
            mForms.ForEach(f => f.Dispose());
            // Reset runs after the forms are disposed, so nothing a form saved while closing
            // carries into the next test.
            Settings.Reset();
            Directory.Delete(mDir, true);
        }

        private formMain Open()
        {
            formMain f = new formMain(new string[0]);
            mForms.Add(f);
            f.Show();
            // Lets the load and shown handlers run before a test touches any control.
            Application.DoEvents();
            return f;
        }

        private static T Get<T>(object owner, string name)
        {
            // GetField returns null for a renamed field, so a stale name fails here with a
            // NullReferenceException.
            return (T)owner.GetType().GetField(name, Private).GetValue(owner);
        }

        private string MakeFile(string name, byte[] data)
        {
            string path = Path.Combine(mDir, name);
            File.WriteAllBytes(path, data);
            return path;
        }

        private static void PumpUntil(Func<bool> done)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done())
            {
                // Fails the test after 60 seconds instead of hanging the run.
                Assert.True(sw.Elapsed < TimeSpan.FromSeconds(60), "timed out waiting for the form");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private static List<string[]> Rows(formMain f)
        {
            return Get<DataGridView>(f, "dataGridView").Rows.Cast<DataGridViewRow>()
                .Select(r => new[] { r.Cells[0].Value?.ToString(), r.Cells[1].Value?.ToString() }).ToList();
        }

        private static int Blocks(formMain f)
        {
            // Every finished block ends with a row whose label is empty, so this counts finished
            // blocks.
            return Rows(f).Count(r => r[0] == string.Empty);
        }

        /// <summary>Types the paths into the File box, clicks Calculate and waits for a block per file.</summary>
        private static List<string[]> Calculate(formMain f, params string[] files)
        {
            int before = Blocks(f);
            // Several paths go in one box, joined by " | ".
            Get<TextBox>(f, "textBoxFile").Text = string.Join(" | ", files);
            Get<Button>(f, "buttonCalculate").PerformClick();
            // Earlier blocks stay in the grid, so the wait is for this many more than were there
            // before.
            PumpUntil(() => Blocks(f) >= before + files.Length);
            return Rows(f);
        }

        /// <summary>The rows of one file's block, from its File row to the blank row after it.</summary>
        private static Dictionary<string, string> Block(List<string[]> rows, string file)
        {
            // Starts at the File row for this path and stops at the blank row; no such block gives
            // an empty dictionary, and a repeated label would throw.
            return rows.SkipWhile(r => r[0] != "File" || r[1] != file).TakeWhile(r => r[0] != string.Empty)
                .ToDictionary(r => r[0], r => r[1]);
        }

        /// <summary>Runs an action that opens a modal window, and lets handle answer it once it is there.</summary>
        private static void WhileModal(Action action, Func<bool> handle)
        {
            // A Forms timer ticks inside the modal loop that action starts, polling handle every
            // 50 ms until it returns true.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    if (handle())
                    {
                        timer.Stop();
                    }
                };
                timer.Start();
                action();
            }
        }

        /// <summary>The text of the open message box, which is then closed; null while there is none.</summary>
        private static string TakeMessage()
        {
            // The box is found by its type name and its text read from a private field of that
            // type.
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.GetType().Name == "MessageBoxForm");
            string text = (string)box?.GetType().GetField("msgbox_text", Private).GetValue(box);
            box?.Close();
            return text;
        }

        private static string Hex(HashAlgorithm h, byte[] data)
        {
            // Upper-case hex without separators, e.g. MD5 of "abc" gives
            // "900150983CD24FB0D6963F7D28E17F72".
            return BitConverter.ToString(h.ComputeHash(data)).Replace("-", string.Empty);
        }

        [Fact]
        public void TypedFileGivesFileInfoAndDigests()
        {
            string file = MakeFile("a.txt", Encoding.ASCII.GetBytes("hello\n"));
            Dictionary<string, string> block = Block(Calculate(Open(), file), file);
            Assert.Equal(new[] { "File", "Size", "Date Modified", "MD5", "SHA1" }, block.Keys);
            // "hello\n" is 6 bytes.
            Assert.Equal("6 bytes (6 bytes)", block["Size"]);
            Assert.Equal("B1946AC92492D2347C6235B4D2611184", block["MD5"]);
            Assert.Equal("F572D396FAE9206628714FB2CE00F72E94F2258F", block["SHA1"]);
        }

        [Fact]
        public void RHashComputesItsAlgorithms()
        {
            string file = MakeFile("abc.txt", Encoding.ASCII.GetBytes("abc"));
            formMain f = Open();
            Assert.True(Get<GroupBox>(f, "groupBoxRHash").Visible, "rhash.exe must be on PATH");
            Get<CheckBox>(f, "checkBoxCRC32").Checked = true;
            Get<CheckBox>(f, "checkBoxSHA3256").Checked = true;
            Dictionary<string, string> block = Block(Calculate(f, file), file);
            Assert.Equal("3 bytes (3 bytes)", block["Size"]);
            // Digests from rhash come in lower case, as MD5 does here, while the .NET path gives
            // upper case.
            Assert.Equal("352441c2", block["CRC32"]);
            Assert.Equal("3a985da74fe225b2045c172d6bd390bd855f086e3e9d525b46bfe24511431532", block["SHA3-256"]);
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", block["MD5"]);
        }

        [Fact]
        public void WithoutRHashTheGroupHidesAndDotNetCalculates()
        {
            string file = MakeFile("abc.txt", Encoding.ASCII.GetBytes("abc"));
            string path = Environment.GetEnvironmentVariable("PATH");
            formMain f;
            try
            {
                // PATH holds only the empty test directory while the form opens, so no rhash.exe
                // can be found; it is put back at once.
                Environment.SetEnvironmentVariable("PATH", mDir);
                f = Open();
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
            Assert.False(Get<GroupBox>(f, "groupBoxRHash").Visible);
            Get<CheckBox>(f, "checkBoxCRC32").Checked = true;
            Dictionary<string, string> block = Block(Calculate(f, file), file);
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", block["MD5"]);
            // CRC32 is ticked but gives no row once the rhash group is hidden.
            Assert.False(block.ContainsKey("CRC32"));
        }

        [Fact]
        public void ClearEmptiesGridAndFileBox()
        {
            formMain f = Open();
            Calculate(f, MakeFile("a.txt", new byte[] { 1 }));
            Get<Button>(f, "buttonClear").PerformClick();
            Assert.Empty(Rows(f));
            Assert.Equal(string.Empty, Get<TextBox>(f, "textBoxFile").Text);
        }

        [Fact]
        public void CopyAndCopyAllPutRowsOnClipboard()
        {
            formMain f = Open();
            string a = MakeFile("a.txt", new byte[] { 1 });
            string b = MakeFile("b.txt", new byte[] { 2 });
            Calculate(f, a);
            List<string[]> rows = Calculate(f, b);
            DataGridView grid = Get<DataGridView>(f, "dataGridView");
            // The newest block is on top, so the first MD5 row belongs to b.
            grid.CurrentCell = grid.Rows[rows.FindIndex(r => r[0] == "MD5")].Cells[1];
            Get<ToolStripMenuItem>(f, "toolStripMenuItemCopy").PerformClick();
            Assert.Equal(Block(rows, b)["MD5"], Clipboard.GetText());
            // The blank separator row has nothing to copy.
            grid.CurrentCell = grid.Rows[rows.FindIndex(r => r[0] == string.Empty)].Cells[1];
            Get<ToolStripMenuItem>(f, "toolStripMenuItemCopy").PerformClick();

            Get<ToolStripMenuItem>(f, "toolStripMenuItemCopyAll").PerformClick();
            string nl = Environment.NewLine;
            // Copy All writes "label: value" per row and an empty line for each blank row.
            string expected = string.Concat(rows.Select(r => (r[0] == string.Empty ? string.Empty : r[0] + ": " + r[1]) + nl));
            Assert.Equal(expected, Clipboard.GetText());
            // b's block comes first, then an empty line, then a's block.
            Assert.Contains("SHA1: " + Block(rows, b)["SHA1"] + nl + nl + "File: " + a + nl, expected);
        }

        [Fact]
        public void CompareWithClipboard()
        {
            formMain f = Open();
            string file = MakeFile("a.txt", Encoding.ASCII.GetBytes("abc"));
            List<string[]> rows = Calculate(f, file);
            DataGridView grid = Get<DataGridView>(f, "dataGridView");
            ToolStripMenuItem compare = Get<ToolStripMenuItem>(f, "toolStripMenuItemCompare");
            // Raising OnCellMouseUp with a right button stands in for a right-click on column 1 of
            // the named row.
            MethodInfo onCellMouseUp = typeof(DataGridView).GetMethod("OnCellMouseUp", Private);
            Func<string, bool> rightClick = item =>
            {
                onCellMouseUp.Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(1, rows.FindIndex(r => r[0] == item), 1, 1, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)) });
                // Closes the menu the right-click opened, so the next click starts from none.
                Get<ContextMenuStrip>(f, "contextMenuStrip").Close();
                return compare.Enabled;
            };
            // Compare is offered on digest rows only, not on Size or on the blank row.
            Assert.False(rightClick("Size"));
            Assert.False(rightClick(string.Empty));
            Assert.True(rightClick("MD5"));

            Func<string> click = () =>
            {
                string text = null;
                WhileModal(compare.PerformClick, () => (text = TakeMessage()) != null);
                return text;
            };
            Clipboard.Clear();
            Assert.Equal("Copy the expected value to the clipboard first.", click());
            // The second clipboard line must not stop a match.
            Clipboard.SetText("900150983cd24fb0d6963f7d28e17f72\nsecond line");
            string match = click();
            Assert.StartsWith("MD5 matches the clipboard." + Environment.NewLine, match);
            // The message must not show the escape text \r\n literally.
            Assert.DoesNotContain("\\r\\n", match);
            Clipboard.SetText("0123");
            Assert.StartsWith("MD5 does not match the clipboard.", click());
        }

        [Fact]
        public void OpenButtonCalculatesChosenFile()
        {
            formMain f = Open();
            string file = MakeFile("a.txt", Encoding.ASCII.GetBytes("abc"));
            OpenFileDialog dialog = Get<OpenFileDialog>(f, "openFileDialog");
            Func<string, object> part = name => typeof(FileDialog).GetField(name, Private).GetValue(dialog);
            WhileModal(Get<Button>(f, "buttonOpenFile").PerformClick, () =>
            {
                // The dialog's own form appears some ticks after the click, so the handle waits
                // for it before typing the path.
                if (!((Form)part("form")).Visible)
                {
                    return false;
                }
                ((ComboBox)part("fileNameComboBox")).Text = file;
                ((Button)part("openSaveButton")).PerformClick();
                return true;
            });
            // A new form holds no blocks, so one block means this file is done.
            PumpUntil(() => Blocks(f) == 1);
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", Block(Rows(f), file)["MD5"]);
        }

        [Fact]
        public void SettingsAreSavedOnCloseAndRestored()
        {
            formMain f = Open();
            Get<CheckBox>(f, "checkBoxSHA256").Checked = true;
            f.Close();
            // Reload drops the values in memory and rereads the saved ones, so the check proves
            // Close saved them.
            Settings.Reload();
            Assert.True(Get<CheckBox>(Open(), "checkBoxSHA256").Checked);
        }

        [Theory]
        [InlineData("zh-CN", "DigestCalc.zh_CN")]
        [InlineData("zh-TW", "DigestCalc.zh_TW")]
        [InlineData("fr-FR", "DigestCalc.en_US")]
        public void TextsFollowUICulture(string culture, string resources)
        {
            CultureInfo old = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
                formMain f = Open();
                ResourceManager res = new ResourceManager(resources, typeof(formMain).Assembly);
                Assert.Equal(res.GetString("appname"), f.Text);
                Assert.Equal(res.GetString("buttontext_calculate"), Get<Button>(f, "buttonCalculate").Text);
                Assert.Equal(res.GetString("buttontext_clear"), Get<Button>(f, "buttonClear").Text);
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = old;
            }
        }

        [Fact]
        public void DroppedFilesAreCalculatedAndMissingOnesLeftOut()
        {
            formMain f = Open();
            string a = MakeFile("a.txt", new byte[] { 1 });
            string b = MakeFile("b.txt", new byte[] { 2 });
            DataObject data = new DataObject(DataFormats.FileDrop, new[] { a, Path.Combine(mDir, "missing"), b });
            typeof(Control).GetMethod("OnDragDrop", Private).Invoke(f, new object[] { new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });
            PumpUntil(() => Blocks(f) == 2);
            // Only the paths that exist reach the File box, in drop order.
            Assert.Equal(a + " | " + b, Get<TextBox>(f, "textBoxFile").Text);
            // Blocks may finish in any order, so the paths are compared sorted.
            Assert.Equal(new[] { a, b }, Rows(f).Where(r => r[0] == "File").Select(r => r[1]).OrderBy(p => p));
        }

        [Fact]
        public void CalculateIsEnabledOnlyWhenEveryPathExists()
        {
            formMain f = Open();
            string a = MakeFile("a.txt", new byte[] { 1 });
            string b = MakeFile("b.txt", new byte[] { 2 });
            TextBox box = Get<TextBox>(f, "textBoxFile");
            Button calculate = Get<Button>(f, "buttonCalculate");
            // Spaces around the separator and at the ends are ignored.
            box.Text = a + "  |" + b + " ";
            Assert.True(calculate.Enabled);
            box.Text = a + " | " + Path.Combine(mDir, "missing");
            Assert.False(calculate.Enabled);
            // A box with only blanks names no file.
            box.Text = " ";
            Assert.False(calculate.Enabled);
        }

        [Fact]
        public void NothingTickedTicksMD5AndSHA1()
        {
            formMain f = Open();
            Get<CheckBox>(f, "checkBoxMD5").Checked = false;
            Get<CheckBox>(f, "checkBoxSHA1").Checked = false;
            string file = MakeFile("a.txt", Encoding.ASCII.GetBytes("abc"));
            // Calculating with nothing ticked ticks MD5 and SHA1 again before it runs.
            Dictionary<string, string> block = Block(Calculate(f, file), file);
            Assert.True(Get<CheckBox>(f, "checkBoxMD5").Checked && Get<CheckBox>(f, "checkBoxSHA1").Checked);
            Assert.Equal("A9993E364706816ABA3E25717850C26C9CD0D89D", block["SHA1"]);
            Assert.True(block.ContainsKey("MD5"));
        }

        [Fact]
        public void ChunkedAndEmptyFilesGiveWholeInputDigests()
        {
            // 9 << 20 is 9,437,184 bytes of seeded random data, enough to be read in more than one
            // piece; the fixed seed keeps runs alike.
            byte[] data = new byte[9 << 20];
            new Random(1).NextBytes(data);
            string big = MakeFile("big.bin", data);
            string empty = MakeFile("empty.bin", new byte[0]);
            formMain f = Open();
            Get<CheckBox>(f, "checkBoxSHA256").Checked = true;
            List<string[]> rows = Calculate(f, big, empty);
            Assert.Equal(Hex(SHA256.Create(), data), Block(rows, big)["SHA-256"]);
            Assert.Equal(Hex(MD5.Create(), data), Block(rows, big)["MD5"]);
            // Digests of zero bytes of input.
            Assert.Equal("E3B0C44298FC1C149AFBF4C8996FB92427AE41E4649B934CA495991B7852B855", Block(rows, empty)["SHA-256"]);
            Assert.Equal("D41D8CD98F00B204E9800998ECF8427E", Block(rows, empty)["MD5"]);

            // A file deleted while it is read gives an error message and no block.
            string gone = MakeFile("gone.bin", new byte[64 << 20]);
            formMain g = Open();
            Get<TextBox>(g, "textBoxFile").Text = gone;
            Get<Button>(g, "buttonCalculate").PerformClick();
            // Waits until reading has begun, so the delete happens mid-read.
            PumpUntil(() => Get<ToolStripProgressBar>(g, "progressBar").Value > 0);
            File.Delete(gone);
            string text = null;
            // The error box opens while PumpUntil is pumping; the timer takes its text and closes
            // it, which ends the pump.
            WhileModal(() => PumpUntil(() => text != null), () => (text = TakeMessage()) != null);
            Assert.Contains(gone, text);
            Assert.Empty(Rows(g));
        }

        [Fact]
        public void NewerBlockStandsOnTopAndEachEndsWithBlankRow()
        {
            formMain f = Open();
            string a = MakeFile("a.txt", new byte[] { 1 });
            string b = MakeFile("b.txt", new byte[] { 2 });
            Calculate(f, a);
            List<string[]> rows = Calculate(f, b);
            Assert.Equal(new[] { "File", b }, rows[0]);
            int blank = rows.FindIndex(r => r[0] == string.Empty);
            Assert.Equal(new[] { "File", a }, rows[blank + 1]);
            Assert.Equal(new[] { string.Empty, string.Empty }, rows[rows.Count - 1]);
            // Both one-byte files give blocks of the same length, so the grid holds exactly two of
            // them.
            Assert.Equal(2 * (blank + 1), rows.Count);
        }
    }
}
