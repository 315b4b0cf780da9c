/*
 * Main window of a file hash calculator. Paths come from the text box, the open dialog,
 * drag-and-drop or the command line, and each becomes a JobList.Job holding the chosen algorithms.
 * StartSomeJob runs jobs on BackgroundWorkers, at most one per processor, and each completed
 * worker starts the next. A worker hashes in-process with .NET algorithms, or runs rhash.exe when
 * the startup probe found it and an rhash-only option is ticked. Each result dictionary is
 * prepended to ResultList and rebound to the grid, and progress is byte-weighted over all queued
 * jobs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace DigestCalc
{
    public partial class formMain : Form
    {
        /// <summary>
        /// Win32 Shlwapi function that writes a short human-readable size into the caller's buffer;
        /// the one-argument overload below wraps it.
        /// </summary>
        [DllImport("Shlwapi.dll", CharSet = CharSet.Auto)]
        public static extern int StrFormatByteSize(long fileSize, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder buffer, int bufferSize);

        /// <summary>
        /// Chosen once from the UI culture. Every visible string and every file-info row label is
        /// looked up through it, so those grid keys are localized text.
        /// </summary>
        private ResourceManager mLangResMgr;
        /// <summary>
        /// Per-file job queue shared by the UI thread and the workers, which record their byte
        /// progress in it.
        /// </summary>
        private JobList mJobList;
        /// <summary>
        /// Rows bound to the grid; the newest result is inserted at the top.
        /// </summary>
        private ResultList mResultList;
        /// <summary>
        /// Set by Clear so that completing workers stop chaining new jobs; Calculate resets it.
        /// </summary>
        private bool mIsCancelling;

        public formMain(string[] args)
        {
            InitializeComponent();
            mLangResMgr = GetLanguageResourceManager();
            mJobList = new JobList();
            mResultList = new ResultList();
        }

        #region Form

        /// <summary>
        /// Only the exact names zh-CN and zh-TW get Chinese resources; any other culture, including
        /// a neutral "zh", falls back to English.
        /// </summary>
        private ResourceManager GetLanguageResourceManager()
        {
            switch (Thread.CurrentThread.CurrentUICulture.Name)
            {
                case "zh-CN":
                    return DigestCalc.zh_CN.ResourceManager;
                case "zh-TW":
                    return DigestCalc.zh_TW.ResourceManager;
                default:
                    return DigestCalc.en_US.ResourceManager;
            }
        }

        private void formMain_Load(object sender, EventArgs e)
        {
            // Localized texts replace the designer's English defaults, including the open-dialog
            // filter.
            LoadLanguageResources();
            LoadConfig();
        }

        private void LoadLanguageResources()
        {
            Text = mLangResMgr.GetString("appname");
            labelFile.Text = mLangResMgr.GetString("labeltext_file");
            buttonOpenFile.Text = mLangResMgr.GetString("buttontext_open");
            buttonCalculate.Text = mLangResMgr.GetString("buttontext_calculate");
            buttonClear.Text = mLangResMgr.GetString("buttontext_clear");
            groupBoxDotNet.Text = mLangResMgr.GetString("groupboxtext_poweredby_dotnet");
            groupBoxRHash.Text = mLangResMgr.GetString("groupboxtext_poweredby_rhash");
            checkBoxALL.Text = mLangResMgr.GetString("checkboxtext_all");
            toolStripMenuItemCompare.Text = mLangResMgr.GetString("menuitemtext_compare");
            toolStripMenuItemCopy.Text = mLangResMgr.GetString("menuitemtext_copy");
            toolStripMenuItemCopyAll.Text = mLangResMgr.GetString("menuitemtext_copyall");
            openFileDialog.Filter = mLangResMgr.GetString("openfiledialog_filter");
        }

        private void LoadConfig()
        {
            checkBoxMD5.Checked = Properties.Settings.Default.CalcMD5;
            checkBoxSHA1.Checked = Properties.Settings.Default.CalcSHA1;
            checkBoxRIPEMD160.Checked = Properties.Settings.Default.CalcRIPEMD160;
            checkBoxSHA256.Checked = Properties.Settings.Default.CalcSHA256;
            checkBoxSHA384.Checked = Properties.Settings.Default.CalcSHA384;
            checkBoxSHA512.Checked = Properties.Settings.Default.CalcSHA512;
            checkBoxCRC32.Checked = Properties.Settings.Default.CalcCRC32;
            checkBoxMD4.Checked = Properties.Settings.Default.CalcMD4;
            checkBoxED2K.Checked = Properties.Settings.Default.CalcED2K;
            checkBoxBTIH.Checked = Properties.Settings.Default.CalcBTIH;
            checkBoxSHA3256.Checked = Properties.Settings.Default.CalcSHA3256;
            checkBoxSHA3384.Checked = Properties.Settings.Default.CalcSHA3384;
            checkBoxSHA3512.Checked = Properties.Settings.Default.CalcSHA3512;
            checkBoxALL.Checked = Properties.Settings.Default.CalcALL;
            int iLocX = Properties.Settings.Default.WindowLocationX;
            int iLocY = Properties.Settings.Default.WindowLocationY;
            int iWidth = Properties.Settings.Default.WindowWidth;
            int iHeight = Properties.Settings.Default.WindowHeight;
            // Saved bounds are applied only when the stored size meets the minimum size. For
            // example, a stored width of 0 keeps the designer size and the centered start
            // position.
            if (iWidth >= MinimumSize.Width && iHeight >= MinimumSize.Height)
            {
                Location = new Point(iLocX, iLocY);
                Size = new Size(iWidth, iHeight);
            }
            // Maximizing after the bounds are set means that restoring the window returns it to
            // the saved normal bounds.
            if (Properties.Settings.Default.WindowState == (int)FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// Runs once the window is visible. The rhash probe must come first, because StartSomeJob
        /// picks the rhash path from groupBoxRHash.Visible.
        /// </summary>
        private void formMain_Shown(object sender, EventArgs e)
        {
            CheckRHash();
            ProcessExeArgs();
        }

        private void CheckRHash()
        {
            // Stays false on any exception, for example when rhash.exe cannot be found.
            bool bOK = false;
            Process pRHash = new Process();
            try
            {
                pRHash.StartInfo.FileName = "rhash.exe";
                pRHash.StartInfo.Arguments = "--help";
                pRHash.StartInfo.UseShellExecute = false;
                pRHash.StartInfo.CreateNoWindow = true;
                pRHash.StartInfo.RedirectStandardOutput = true;
                pRHash.StartInfo.RedirectStandardError = true;
                pRHash.Start();
                pRHash.WaitForExit();
                if (pRHash.ExitCode == 0)
                {
                    string strOutput = pRHash.StandardOutput.ReadToEnd().ToLower();
                    // The output is lowercased, then must start with "rhash" and mention "md5"
                    // later, so a program that merely exits with 0 is not accepted.
                    bOK = !string.IsNullOrEmpty(strOutput) && strOutput.IndexOf("rhash") == 0 && strOutput.IndexOf("md5") > 0;
                }
            }
            catch
            {
            }
            groupBoxRHash.Visible = bOK;
            if (!groupBoxRHash.Visible)
            {
                // Without the RHash box the form may be shorter: the minimum height drops by the
                // group's height plus a 6-pixel gap, e.g. 520 - 189 - 6 = 325.
                MinimumSize = new Size(MinimumSize.Width, MinimumSize.Height - groupBoxRHash.Height - 6);
            }
        }

        private void ProcessExeArgs()
        {
            // Element 0 of GetCommandLineArgs is the program itself, hence Skip(1). Paths that do
            // not exist are dropped silently.
            List<string> lstFiles = Environment.GetCommandLineArgs().Skip(1).Where(a => File.Exists(a)).ToList();
            if (lstFiles.Count > 0)
            {
                // Setting the text fires textBoxFile_TextChanged, which enables Calculate because
                // every listed file exists. PerformClick only raises the click on an enabled
                // button.
                textBoxFile.Text = string.Join(" | ", lstFiles);
                buttonCalculate.PerformClick();
            }
        }

        private void formMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing first cancels every worker and waits for it, so no job is still running
            // while settings are saved and the form closes.
            buttonClear.PerformClick();
            SaveConfig();
        }

        private void SaveConfig()
        {
            // A window closed while minimized saves nothing. Instead, if the per-user roaming
            // config file lies under %appdata%\DigestCalc, that folder is deleted recursively, and
            // any failure is ignored.
            if (WindowState == FormWindowState.Minimized)
            {
                string strUnwantedAppPath = Environment.ExpandEnvironmentVariables("%appdata%\\DigestCalc");
                if (ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoaming).FilePath.IndexOf(strUnwantedAppPath) == 0)
                {
                    try
                    {
                        Directory.Delete(strUnwantedAppPath, true);
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                Properties.Settings.Default.CalcMD5 = checkBoxMD5.Checked;
                Properties.Settings.Default.CalcSHA1 = checkBoxSHA1.Checked;
                Properties.Settings.Default.CalcRIPEMD160 = checkBoxRIPEMD160.Checked;
                Properties.Settings.Default.CalcSHA256 = checkBoxSHA256.Checked;
                Properties.Settings.Default.CalcSHA384 = checkBoxSHA384.Checked;
                Properties.Settings.Default.CalcSHA512 = checkBoxSHA512.Checked;
                Properties.Settings.Default.CalcCRC32 = checkBoxCRC32.Checked;
                Properties.Settings.Default.CalcMD4 = checkBoxMD4.Checked;
                Properties.Settings.Default.CalcED2K = checkBoxED2K.Checked;
                Properties.Settings.Default.CalcBTIH = checkBoxBTIH.Checked;
                Properties.Settings.Default.CalcSHA3256 = checkBoxSHA3256.Checked;
                Properties.Settings.Default.CalcSHA3384 = checkBoxSHA3384.Checked;
                Properties.Settings.Default.CalcSHA3512 = checkBoxSHA3512.Checked;
                Properties.Settings.Default.CalcALL = checkBoxALL.Checked;
                // Bounds are stored only in the normal state, so closing while maximized keeps the
                // last normal bounds for LoadConfig.
                if (WindowState == FormWindowState.Normal)
                {
                    Properties.Settings.Default.WindowLocationX = Location.X;
                    Properties.Settings.Default.WindowLocationY = Location.Y;
                    Properties.Settings.Default.WindowWidth = Size.Width;
                    Properties.Settings.Default.WindowHeight = Size.Height;
                }
                // Stored as the enum's integer value; LoadConfig reacts only to Maximized.
                Properties.Settings.Default.WindowState = (int)WindowState;
                Properties.Settings.Default.Save();
            }
        }

        #endregion

        #region ButtonOrOther

        private void buttonOpenFile_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Multiselect is on, so several chosen files become one line joined by " | ".
                textBoxFile.Text = string.Join(" | ", openFileDialog.FileNames);
                buttonCalculate.PerformClick();
            }
        }

        private void textBoxFile_TextChanged(object sender, EventArgs e)
        {

            // Whitespace around each bar is removed, e.g. "a.txt | b.txt " becomes "a.txt|b.txt".
            // An empty segment, such as one left by a trailing bar, fails File.Exists and keeps
            // Calculate disabled.
            string text = Regex.Replace(textBoxFile.Text.Trim(), @"\s*\|\s*", "|");
            buttonCalculate.Enabled = !string.IsNullOrWhiteSpace(text) && text.Split('|').All(f => File.Exists(f));
        }

        private void buttonCalculate_Click(object sender, EventArgs e)
        {
            // With nothing ticked, MD5 and SHA1 are ticked and used as the default set.
            if (!checkBoxMD5.Checked && !checkBoxSHA1.Checked && !checkBoxRIPEMD160.Checked && !checkBoxSHA256.Checked
                && !checkBoxSHA384.Checked && !checkBoxSHA512.Checked && !checkBoxCRC32.Checked && !checkBoxMD4.Checked
                && !checkBoxED2K.Checked && !checkBoxBTIH.Checked && !checkBoxSHA3256.Checked && !checkBoxSHA3384.Checked
                && !checkBoxSHA3512.Checked && !checkBoxALL.Checked)
            {
                checkBoxMD5.Checked = true;
                checkBoxSHA1.Checked = true;
            }
            // Finished jobs are dropped first so their bytes stop counting toward the overall
            // percentage; jobs still running or waiting stay queued.
            mJobList.RemoveDone();
            // Same splitting as textBoxFile_TextChanged, but files that vanished since typing are
            // skipped. A file that is already queued is replaced by a fresh job (see JobList.Add).
            foreach (string f in Regex.Replace(textBoxFile.Text.Trim(), @"\s*\|\s*", "|").Split('|').Where(f => File.Exists(f)))
            {
                mJobList.Add(f,
                    checkBoxMD5.Checked, checkBoxSHA1.Checked, checkBoxRIPEMD160.Checked, checkBoxSHA256.Checked,
                    checkBoxSHA384.Checked, checkBoxSHA512.Checked, checkBoxCRC32.Checked, checkBoxMD4.Checked,
                    checkBoxED2K.Checked, checkBoxBTIH.Checked, checkBoxSHA3256.Checked, checkBoxSHA3384.Checked,
                    checkBoxSHA3512.Checked, checkBoxALL.Checked);
            }
            // Clearing the flag lets RunWorkerCompleted resume chaining after a previous Clear.
            mIsCancelling = false;
            StartSomeJob();
        }

        /// <summary>
        /// Starts unstarted jobs until Environment.ProcessorCount workers are busy. For example, 4
        /// processors and 10 queued files start 4 jobs, and each RunWorkerCompleted calls back here
        /// to start the next. JobsUnstarted returns a separate list, so assigning Worker inside the
        /// loop is allowed.
        /// </summary>
        private void StartSomeJob()
        {
            foreach (JobList.Job j in mJobList.JobsUnstarted)
            {
                if (mIsCancelling || mJobList.JobsActive.Count >= Environment.ProcessorCount)
                {
                    break;
                }

                BackgroundWorker w = new BackgroundWorker();
                w.WorkerReportsProgress = true;
                w.WorkerSupportsCancellation = true;
                // Decided from the current checkboxes. If rhash is available and an rhash-only
                // option or ALL is ticked, rhash computes all selected algorithms for this job,
                // the .NET ones included. Otherwise only the six .NET algorithms run in-process.
                if (groupBoxRHash.Visible && (checkBoxCRC32.Checked || checkBoxMD4.Checked || checkBoxED2K.Checked
                    || checkBoxBTIH.Checked || checkBoxSHA3256.Checked || checkBoxSHA3384.Checked || checkBoxSHA3512.Checked || checkBoxALL.Checked))
                {
                    w.DoWork += BackgroundWorker_DoWorkByRHash;
                }
                else
                {
                    w.DoWork += BackgroundWorker_DoWork;
                }
                w.ProgressChanged += BackgroundWorker_ProgressChanged;
                w.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
                // Once Worker is set, the job leaves JobsUnstarted; after RunWorkerAsync it counts
                // in JobsActive.
                j.Worker = w;
                w.RunWorkerAsync(j);
            }
        }

        //大文件分块计算，内存消耗只跟块大小有关，跟文件大小无关。
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // All six hashers are created, but only the ticked ones receive data.
            JobList.Job j = (JobList.Job)e.Argument;
            HashAlgorithm hashMD5 = MD5.Create();
            HashAlgorithm hashSHA1 = SHA1.Create();
            HashAlgorithm hashRIPEMD160 = RIPEMD160.Create();
            HashAlgorithm hashSHA256 = SHA256.Create();
            HashAlgorithm hashSHA384 = SHA384.Create();
            HashAlgorithm hashSHA512 = SHA512.Create();
            long bytesDone = 0;
            try
            {
                using Stream fs = File.OpenRead(j.File);
                // 4 << 20 = 4,194,304 bytes, one 4 MiB block.
                byte[] buf = new byte[4 << 20];
                int lenBuf = fs.Read(buf, 0, buf.Length);
                while (true)
                {
                    // Cancellation is checked once per block, so it takes effect after at most one
                    // more block.
                    if (((BackgroundWorker)sender).CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }
                    int len = lenBuf;
                    byte[] tbuf = buf;
                    buf = new byte[4 << 20];
                    // The next block is read before the current one is hashed, so the loop knows
                    // whether the current block is the last one. A new array is needed because
                    // tbuf still holds the current block.
                    lenBuf = fs.Read(buf, 0, buf.Length);
                    // For a 10 MiB file the blocks are 4, 4 and 2 MiB: the first two go to
                    // TransformBlock and the 2 MiB block is final. For an empty file, a
                    // zero-length final block yields the hash of empty input.
                    if (lenBuf > 0)
                    {
                        if (j.CalcMD5)
                            hashMD5.TransformBlock(tbuf, 0, len, null, 0);
                        if (j.CalcSHA1)
                            hashSHA1.TransformBlock(tbuf, 0, len, null, 0);
                        if (j.CalcRIPEMD160)
                            hashRIPEMD160.TransformBlock(tbuf, 0, len, null, 0);
                        if (j.CalcSHA256)
                            hashSHA256.TransformBlock(tbuf, 0, len, null, 0);
                        if (j.CalcSHA384)
                            hashSHA384.TransformBlock(tbuf, 0, len, null, 0);
                        if (j.CalcSHA512)
                            hashSHA512.TransformBlock(tbuf, 0, len, null, 0);
                    }
                    else
                    {
                        if (j.CalcMD5)
                            hashMD5.TransformFinalBlock(tbuf, 0, len);
                        if (j.CalcSHA1)
                            hashSHA1.TransformFinalBlock(tbuf, 0, len);
                        if (j.CalcRIPEMD160)
                            hashRIPEMD160.TransformFinalBlock(tbuf, 0, len);
                        if (j.CalcSHA256)
                            hashSHA256.TransformFinalBlock(tbuf, 0, len);
                        if (j.CalcSHA384)
                            hashSHA384.TransformFinalBlock(tbuf, 0, len);
                        if (j.CalcSHA512)
                            hashSHA512.TransformFinalBlock(tbuf, 0, len);
                    }
                    bytesDone += len;
                    // Progress is stored per file, but the report is the percentage over all
                    // queued jobs.
                    mJobList.UpdateProgress(j.File, bytesDone);
                    ((BackgroundWorker)sender).ReportProgress(mJobList.ProgressPercentage);
                    if (lenBuf <= 0)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any read or hash error marks the job cancelled, so RunWorkerCompleted adds no
                // rows for it.
                e.Cancel = true;
                MessageBox.Show(ex.Message, mLangResMgr.GetString("msg_runtimeerror"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Whether the job finished, was cancelled or failed, it is set to its full size. This
            // lets the overall bar reach 100 and makes the job count as done in RemoveDone.
            FileInfo fi = new FileInfo(j.File);
            mJobList.UpdateProgress(j.File, fi.Length);
            ((BackgroundWorker)sender).ReportProgress(mJobList.ProgressPercentage);
            if (!e.Cancel)
            {
                // Algorithm keys are fixed names, while the file-info keys are localized; all of
                // them become the grid's Item column.
                Dictionary<string, string> dic = new Dictionary<string, string>();
                DictionaryCommonAddFileInfo(dic, fi);
                if (j.CalcMD5)
                    dic.Add("MD5", BytesToStr(hashMD5.Hash));
                if (j.CalcSHA1)
                    dic.Add("SHA1", BytesToStr(hashSHA1.Hash));
                if (j.CalcRIPEMD160)
                    dic.Add("RIPEMD-160", BytesToStr(hashRIPEMD160.Hash));
                if (j.CalcSHA256)
                    dic.Add("SHA-256", BytesToStr(hashSHA256.Hash));
                if (j.CalcSHA384)
                    dic.Add("SHA-384", BytesToStr(hashSHA384.Hash));
                if (j.CalcSHA512)
                    dic.Add("SHA-512", BytesToStr(hashSHA512.Hash));
                e.Result = dic;
            }
        }

        /// <summary>
        /// Adds the rows shared by both hashing paths, in this order: full path, then the file
        /// version or else the product version, then size, then last-modified time.
        /// </summary>
        private void DictionaryCommonAddFileInfo(Dictionary<string, string> dic, FileInfo fi)
        {
            dic.Add(mLangResMgr.GetString("datagrid_rowheader_file"), fi.FullName);
            FileVersionInfo fiVi = FileVersionInfo.GetVersionInfo(fi.FullName);
            string fileVerFull = mLangResMgr.GetString("datagrid_fileversionformat_full");
            string fileVerNormal = mLangResMgr.GetString("datagrid_fileversionformat_normal");
            string strVersion = "0.0.0.0";
            // If a version string exists, the full format also receives that raw string as its
            // fifth argument.
            if (!string.IsNullOrWhiteSpace(fiVi.FileVersion))
            {
                strVersion = string.Format(fileVerFull, fiVi.FileMajorPart, fiVi.FileMinorPart, fiVi.FileBuildPart, fiVi.FilePrivatePart, fiVi.FileVersion);
            }
            else
            {
                strVersion = string.Format(fileVerNormal, fiVi.FileMajorPart, fiVi.FileMinorPart, fiVi.FileBuildPart, fiVi.FilePrivatePart);
            }
            if (strVersion != "0.0.0.0")
            {
                dic.Add(mLangResMgr.GetString("datagrid_rowheader_fileversion"), strVersion);
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(fiVi.ProductVersion))
                {
                    strVersion = string.Format(fileVerFull, fiVi.ProductMajorPart, fiVi.ProductMinorPart, fiVi.ProductBuildPart, fiVi.ProductPrivatePart, fiVi.ProductVersion);
                }
                else
                {
                    strVersion = string.Format(fileVerNormal, fiVi.ProductMajorPart, fiVi.ProductMinorPart, fiVi.ProductBuildPart, fiVi.ProductPrivatePart);
                }
                if (strVersion != "0.0.0.0")
                {
                    dic.Add(mLangResMgr.GetString("datagrid_rowheader_productversion"), strVersion);
                }
            }
            // The size row receives both the exact byte count and Shlwapi's short form as format
            // arguments.
            dic.Add(mLangResMgr.GetString("datagrid_rowheader_size"), string.Format(mLangResMgr.GetString("datagrid_filesizeformat"), fi.Length, StrFormatByteSize(fi.Length)));
            dic.Add(mLangResMgr.GetString("datagrid_rowheader_datemodified"), fi.LastWriteTime.ToString());
        }

        /// <summary>
        /// Runs rhash.exe on one file. Percentages from stderr drive progress, and the BSD-style
        /// lines on stdout become the result dictionary.
        /// </summary>
        private void BackgroundWorker_DoWorkByRHash(object sender, DoWorkEventArgs e)
        {
            JobList.Job j = (JobList.Job)e.Argument;
            FileInfo fi = new FileInfo(j.File);
            List<string> stdOutput = new List<string>();
            Process pRHash = new Process();
            try
            {
                pRHash.StartInfo.FileName = "rhash.exe";
                // The path is quoted so spaces survive. --bsd gives "NAME (file) = hash" lines,
                // and --percents makes rhash print its progress to stderr.
                pRHash.StartInfo.Arguments = $"\"{j.File}\" --bsd --percents";
                if (j.CalcALL)
                {
                    // --all replaces the individual algorithm flags.
                    pRHash.StartInfo.Arguments += " --all";
                }
                else
                {
                    if (j.CalcMD5)
                        pRHash.StartInfo.Arguments += " --md5";
                    if (j.CalcSHA1)
                        pRHash.StartInfo.Arguments += " --sha1";
                    if (j.CalcRIPEMD160)
                        pRHash.StartInfo.Arguments += " --ripemd160";
                    if (j.CalcSHA256)
                        pRHash.StartInfo.Arguments += " --sha256";
                    if (j.CalcSHA384)
                        pRHash.StartInfo.Arguments += " --sha384";
                    if (j.CalcSHA512)
                        pRHash.StartInfo.Arguments += " --sha512";
                    if (j.CalcCRC32)
                        pRHash.StartInfo.Arguments += " --crc32";
                    if (j.CalcMD4)
                        pRHash.StartInfo.Arguments += " --md4";
                    if (j.CalcED2K)
                        pRHash.StartInfo.Arguments += " --ed2k";
                    if (j.CalcBTIH)
                        pRHash.StartInfo.Arguments += " --btih";
                    if (j.CalcSHA3256)
                        pRHash.StartInfo.Arguments += " --sha3-256";
                    if (j.CalcSHA3384)
                        pRHash.StartInfo.Arguments += " --sha3-384";
                    if (j.CalcSHA3512)
                        pRHash.StartInfo.Arguments += " --sha3-512";
                }
                pRHash.StartInfo.UseShellExecute = false;
                pRHash.StartInfo.CreateNoWindow = true;
                pRHash.StartInfo.RedirectStandardError = true;
                pRHash.StartInfo.RedirectStandardOutput = true;
                pRHash.ErrorDataReceived += (s, a) =>
                {
                    if (!string.IsNullOrWhiteSpace(a.Data))
                    {
                        // Matches stderr lines ending in whitespace, digits and a percent sign.
                        // For example, "... 42%" on a 1,000,000-byte file records 420,000 bytes
                        // done.
                        Regex reProgress = new Regex(@"^.+\s+(?<percent>\d+)\%$");
                        Match m = reProgress.Match(a.Data);
                        if (m.Success)
                        {
                            int iPercentage = 0;
                            if (int.TryParse(m.Result("${percent}"), out iPercentage))
                            {
                                long iBytesDone = (long)(iPercentage / 100D * fi.Length);
                                mJobList.UpdateProgress(j.File, iBytesDone);
                                ((BackgroundWorker)sender).ReportProgress(mJobList.ProgressPercentage);
                            }
                        }
                    }
                };
                // Lines arrive on a pool thread and are only parsed after WaitForExit below.
                pRHash.OutputDataReceived += (s, a) =>
                {
                    stdOutput.Add(a.Data);
                };
                pRHash.Start();
                // Asynchronous reading of both streams can begin only after Start.
                pRHash.BeginErrorReadLine();
                pRHash.BeginOutputReadLine();
                // Polls every 100 ms for cancellation and kills rhash when it is requested.
                while (!pRHash.HasExited)
                {
                    if (((BackgroundWorker)sender).CancellationPending)
                    {
                        pRHash.Kill();
                        break;
                    }
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
                // WaitForExit without a timeout also waits for the redirected output events to
                // finish, so stdOutput is complete before parsing.
                pRHash.WaitForExit();
                // Any nonzero exit code marks the job cancelled, so no result rows are produced.
                e.Cancel = pRHash.ExitCode != 0;
                pRHash.Close();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                MessageBox.Show(string.Format(mLangResMgr.GetString("msg_errorrunning_rhash"), ex.Message), mLangResMgr.GetString("appname"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // As in the .NET path, the job is set to its full size whatever the outcome.
            mJobList.UpdateProgress(j.File, fi.Length);
            ((BackgroundWorker)sender).ReportProgress(mJobList.ProgressPercentage);
            if (!e.Cancel)
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                DictionaryCommonAddFileInfo(dic, fi);
                foreach (string s in stdOutput)
                {
                    if (!string.IsNullOrWhiteSpace(s))
                    {
                        // The key is the text before the first "(", and the value is everything
                        // after "=". For example, "SHA1 (a.txt) = <hex>" gives key "SHA1".
                        Regex reOutput = new Regex(@"^(?<key>.+?)\s*\(.*\)\s*\=\s*(?<value>.+)$");
                        Match m = reOutput.Match(s);
                        if (m.Success)
                        {
                            dic.Add(m.Result("${key}"), m.Result("${value}"));
                        }
                    }
                }
                e.Result = dic;
            }
        }

        /// <summary>
        /// A 20-character buffer holds the short size text.
        /// </summary>
        public static string StrFormatByteSize(long fileSize)
        {
            StringBuilder sb = new StringBuilder(20);
            StrFormatByteSize(fileSize, sb, 20);
            return sb.ToString();
        }

        /// <summary>
        /// Two uppercase hex digits per byte, e.g. {0x0A, 0xFF} gives "0AFF".
        /// </summary>
        public static string BytesToStr(Byte[] bytes)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                sb.AppendFormat("{0:X2}", bytes[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Bar and label hide once the overall percentage reaches 100.
        /// </summary>
        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar.Value = e.ProgressPercentage;
            labelPercentage.Text = string.Format(mLangResMgr.GetString("progressbar_percentagetext"), progressBar.Value);
            progressBar.Visible = progressBar.Value < 100;
            labelPercentage.Visible = progressBar.Visible;
        }

        /// <summary>
        /// Runs on the UI thread after each worker ends. It shows errors, adds results for jobs
        /// that were not cancelled, then starts further jobs unless Clear is in progress.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, mLangResMgr.GetString("msg_runtimeerror"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (!e.Cancelled && e.Result != null)
            {
                // Inserted first, the blank row ends up below this result and separates it from
                // older ones.
                mResultList.Insert(0, string.Empty, string.Empty);
                Dictionary<string, string> ret = (Dictionary<string, string>)e.Result;
                // Inserting at index 0 from last to first keeps the dictionary's enumeration
                // order. For example, {File, Size, MD5} becomes rows File, Size, MD5, blank,
                // followed by the older rows.
                for (int i = ret.Count - 1; i >= 0; i--)
                {
                    KeyValuePair<string, string> kvp = ret.ElementAt(i);
                    mResultList.Insert(0, kvp.Key, kvp.Value);
                }
                // The List raises no change events, so the source is cleared and set again to make
                // the grid reload it and regenerate its Item and Value columns.
                dataGridView.DataSource = null;
                dataGridView.DataSource = mResultList.Rows;
                dataGridView.Columns[0].HeaderText = mLangResMgr.GetString("datagrid_columnheader_item");
                dataGridView.Columns[1].HeaderText = mLangResMgr.GetString("datagrid_columnheader_value");
                dataGridView.AutoResizeColumns();
                // The Value column takes the width left after the margin, row headers, Item column
                // and a vertical scrollbar.
                dataGridView.Columns[1].Width = dataGridView.Width - dataGridView.Margin.Left - dataGridView.RowHeadersWidth - dataGridView.Columns[0].Width - SystemInformation.VerticalScrollBarWidth;
                Application.DoEvents();
            }
            // Chaining here keeps up to one running worker per processor until the queue is empty.
            if (!mIsCancelling)
            {
                StartSomeJob();
            }
        }

        /// <summary>
        /// Sets mIsCancelling before JobList.Clear cancels and waits, so completion handlers that
        /// run during the wait start nothing new.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            mIsCancelling = true;
            mJobList.Clear();
            textBoxFile.Text = string.Empty;
            mResultList.Clear();
            dataGridView.DataSource = null;
            progressBar.Value = 0;
            labelPercentage.Text = string.Empty;
            progressBar.Visible = false;
            labelPercentage.Visible = progressBar.Visible;
        }

        private void formMain_DragEnter(object sender, DragEventArgs e)
        {
            // A copy drop is offered if at least one dragged path is an existing file; directories
            // do not count.
            if ((e.Data.GetData(DataFormats.FileDrop) as string[])?.Any(f => File.Exists(f)) == true)
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void formMain_DragDrop(object sender, DragEventArgs e)
        {
            // Only existing files are kept, joined the same way as in the open dialog, then
            // calculated.
            List<string> lstFiles = (e.Data.GetData(DataFormats.FileDrop) as string[]).Where(f => File.Exists(f)).ToList();
            if (lstFiles.Count > 0)
            {
                textBoxFile.Text = string.Join(" | ", lstFiles);
                buttonCalculate.PerformClick();
            }
        }

        #endregion

        #region ContextMenuStrip

        /// <summary>
        /// A right-click selects the cell under the mouse so the menu items act on it; header
        /// clicks (index -1) are ignored.
        /// </summary>
        private void dataGridView_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                dataGridView.ClearSelection();
                dataGridView.CurrentCell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                dataGridView.CurrentCell.Selected = true;
                string itemText = dataGridView.Rows[e.RowIndex].Cells[0].Value.ToString();
                string readOnlyKeys = mLangResMgr.GetString("datagrid_rowheader_file");
                readOnlyKeys += "|" + mLangResMgr.GetString("datagrid_rowheader_fileversion");
                readOnlyKeys += "|" + mLangResMgr.GetString("datagrid_rowheader_productversion");
                readOnlyKeys += "|" + mLangResMgr.GetString("datagrid_rowheader_size");
                readOnlyKeys += "|" + mLangResMgr.GetString("datagrid_rowheader_datemodified");
                // Compare stays disabled for blank separator rows and for file-info rows. The
                // check is a substring search in the joined labels, so any item text found inside
                // them also disables it.
                toolStripMenuItemCompare.Enabled = !string.IsNullOrEmpty(itemText) && (readOnlyKeys.IndexOf(itemText) < 0);
                contextMenuStrip.Show(Cursor.Position);
            }
        }

        private void toolStripMenuItemCompare_Click(object sender, EventArgs e)
        {
            int rowIndex = dataGridView.CurrentCell.RowIndex;
            if (rowIndex >= 0)
            {
                string name = dataGridView.Rows[rowIndex].Cells[0].Value.ToString();
                string value = dataGridView.Rows[rowIndex].Cells[1].Value.ToString();
                string clipboardText = Clipboard.GetDataObject()?.GetData(DataFormats.Text)?.ToString();
                string msg = string.Empty;
                MessageBoxIcon icon = MessageBoxIcon.None;
                if (!string.IsNullOrWhiteSpace(clipboardText))
                {
                    // Only the clipboard's first line is compared, so copied text with a trailing
                    // newline still matches.
                    int idx = clipboardText.IndexOfAny(new char[] { '\r', '\n' });
                    clipboardText = idx < 0 ? clipboardText : clipboardText.Substring(0, idx);
                    // The comparison ignores case, so lowercase hex on the clipboard matches the
                    // uppercase output of BytesToStr.
                    if (string.Equals(value, clipboardText, StringComparison.OrdinalIgnoreCase))
                    {
                        msg = string.Format(mLangResMgr.GetString("compareresult_windowtext_match"), name, value, clipboardText);
                        icon = MessageBoxIcon.Asterisk;
                    }
                    else
                    {
                        msg = string.Format(mLangResMgr.GetString("compareresult_windowtext_notmatch"), name, value, clipboardText);
                        icon = MessageBoxIcon.Error;
                    }
                }
                else
                {
                    msg = mLangResMgr.GetString("msg_copy_expected_to_clipboard_first");
                    icon = MessageBoxIcon.Warning;
                }
                // The resource messages contain the literal characters \r\n, which are turned into
                // real line breaks here.
                msg = msg.Replace("\\r\\n", Environment.NewLine);
                MessageBox.Show(msg, mLangResMgr.GetString("compareresult_windowcaption"), MessageBoxButtons.OK, icon);
            }
        }

        private void toolStripMenuItemCopy_Click(object sender, EventArgs e)
        {
            // A blank separator row has nothing to copy, and SetText refuses an empty string.
            if (!string.IsNullOrEmpty(dataGridView.CurrentCell.Value.ToString()))
                Clipboard.SetText(dataGridView.CurrentCell.Value.ToString());
        }

        /// <summary>
        /// Blank separator rows become empty lines; every other row is formatted with the localized
        /// row pattern.
        /// </summary>
        private void toolStripMenuItemCopyAll_Click(object sender, EventArgs e)
        {
            string s = string.Empty;
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                string name = dataGridView.Rows[i].Cells[0].Value.ToString();
                string value = dataGridView.Rows[i].Cells[1].Value.ToString();
                if (string.IsNullOrEmpty(name))
                {
                    s += Environment.NewLine;
                }
                else
                {
                    s += string.Format(mLangResMgr.GetString("datagrid_copyall_rowformat"), name, value) + Environment.NewLine;
                }
            }
            Clipboard.SetText(s);
        }

        #endregion

        /// <summary>
        /// Holds at most one job per file path and sums their byte counts into a single overall
        /// percentage.
        /// </summary>
        class JobList
        {
            private List<Job> mJobList;

            public Job this[string file]
            {
                get
                {
                    // Looks up by exact, case-sensitive path equality and returns null when there
                    // is no match.
                    return mJobList.Where(j => j.File == file).FirstOrDefault();
                }
            }

            public List<Job> Jobs
            {
                get { return mJobList; }
            }

            public List<Job> JobsUnstarted
            {
                get
                {
                    // Returns a new list, so callers may change jobs while looping over it.
                    return mJobList.Where(j => j.Worker == null).ToList();
                }
            }

            public List<Job> JobsActive
            {
                get
                {
                    return mJobList.Where(j => j.IsBusy).ToList();
                }
            }

            public long BytesTotal
            {
                get
                {
                    return mJobList.Sum(j => j.BytesTotal);
                }
            }

            public long BytesDone
            {
                get
                {
                    return mJobList.Sum(j => j.BytesDone);
                }
            }

            public int ProgressPercentage
            {
                get
                {
                    if (BytesTotal != 0)
                    {
                        // Byte-weighted, e.g. files of 100 MB and 300 MB with 200 MB done in total
                        // give 50.
                        return (int)((double)BytesDone / BytesTotal * 100);
                    }
                    else
                    {
                        // No bytes to do, including an empty list or only empty files, counts as
                        // complete.
                        return 100;
                    }
                }
            }

            public JobList()
            {
                mJobList = new List<Job>();
            }

            /// <summary>
            /// Adding a path that is already queued cancels its busy worker, waits for it and
            /// removes it, so the new settings replace the old job.
            /// </summary>
            public void Add(string file, bool calcMD5, bool calcSHA1, bool calcRIPEMD160, bool calcSHA256,
                bool calcSHA384, bool calcSHA512, bool calcCRC32, bool calcMD4, bool calcED2K, bool calcBTIH,
                bool calcSHA3256, bool calcSHA3384, bool calcSHA3512, bool calcALL)
            {
                Job j = this[file];
                if (j != null)
                {
                    if (j.IsBusy)
                    {
                        // Blocks while pumping messages until the old worker stops.
                        j.Cancel();
                    }
                    mJobList.Remove(j);
                }
                j = new Job();
                j.File = file;
                j.CalcMD5 = calcMD5;
                j.CalcSHA1 = calcSHA1;
                j.CalcRIPEMD160 = calcRIPEMD160;
                j.CalcSHA256 = calcSHA256;
                j.CalcSHA384 = calcSHA384;
                j.CalcSHA512 = calcSHA512;
                j.CalcCRC32 = calcCRC32;
                j.CalcMD4 = calcMD4;
                j.CalcED2K = calcED2K;
                j.CalcBTIH = calcBTIH;
                j.CalcSHA3256 = calcSHA3256;
                j.CalcSHA3384 = calcSHA3384;
                j.CalcSHA3512 = calcSHA3512;
                j.CalcALL = calcALL;
                j.BytesTotal = new FileInfo(file).Length;
                j.BytesDone = 0;
                mJobList.Add(j);
            }

            public void UpdateProgress(string file, long bytesDone)
            {
                Job j = this[file];
                if (j != null)
                {
                    // A file that grew after it was queued is counted at its queued size, so the
                    // percentage stays within 100.
                    j.BytesDone = Math.Min(bytesDone, j.BytesTotal);
                }
            }

            /// <summary>
            /// Signals every worker first, then pumps messages so completion events, which run on
            /// this UI thread, can fire until none is busy.
            /// </summary>
            public void CancelAll()
            {
                foreach (Job j in mJobList)
                {
                    j.CancelAsync();
                }
                while (mJobList.Any(j => j.IsBusy))
                {
                    Application.DoEvents();
                }
            }

            /// <summary>
            /// Done jobs are copied to a separate list first, because removing items while
            /// enumerating mJobList would throw.
            /// </summary>
            public void RemoveDone()
            {
                List<Job> lst = new List<Job>();
                lst.AddRange(mJobList.Where(j => j.IsDone));
                foreach (Job j in lst)
                {
                    mJobList.Remove(j);
                }
            }

            public void Clear()
            {
                CancelAll();
                mJobList.Clear();
            }

            /// <summary>
            /// One file's request: the algorithm flags chosen at queue time, the byte counts used
            /// for progress, and its worker.
            /// </summary>
            public class Job
            {
                public string File { get; set; }

                public bool CalcMD5 { get; set; }

                public bool CalcSHA1 { get; set; }

                public bool CalcRIPEMD160 { get; set; }

                public bool CalcSHA256 { get; set; }

                public bool CalcSHA384 { get; set; }

                public bool CalcSHA512 { get; set; }

                public bool CalcCRC32 { get; set; }

                public bool CalcMD4 { get; set; }

                public bool CalcED2K { get; set; }

                public bool CalcBTIH { get; set; }

                public bool CalcSHA3256 { get; set; }

                public bool CalcSHA3384 { get; set; }

                public bool CalcSHA3512 { get; set; }

                public bool CalcALL { get; set; }

                public long BytesTotal { get; set; }

                public long BytesDone { get; set; }

                /// <summary>
                /// Null until StartSomeJob runs the job; "unstarted" means exactly that.
                /// </summary>
                public BackgroundWorker Worker { get; set; }

                public bool IsBusy
                {
                    get { return Worker != null && Worker.IsBusy; }
                }

                public bool IsDone
                {
                    // A zero-byte file counts as done as soon as a worker is assigned.
                    get { return Worker != null && BytesDone >= BytesTotal; }
                }

                public void Cancel()
                {
                    if (Worker != null)
                    {
                        Worker.CancelAsync();
                    }
                    while (Worker.IsBusy)
                    {
                        Application.DoEvents();
                    }
                }

                public void CancelAsync()
                {
                    if (Worker != null)
                    {
                        Worker.CancelAsync();
                    }
                }
            }
        }

        /// <summary>
        /// Backing list for the grid; its rows bind to two columns, Item then Value.
        /// </summary>
        class ResultList
        {
            private List<ResultRow> mResultRowList;

            public List<ResultRow> Rows
            {
                get { return mResultRowList; }
            }

            public ResultList()
            {
                mResultRowList = new List<ResultRow>();
            }

            public void Insert(int index, string item, string value)
            {
                mResultRowList.Insert(index, new ResultRow(item, value));
            }

            public void Clear()
            {
                mResultRowList.Clear();
            }

            public class ResultRow
            {
                public string Item { get; set; }

                public string Value { get; set; }

                /// <summary>
                /// Empty strings mark a separator row, which Copy All turns into a blank line and
                /// Compare ignores.
                /// </summary>
                public ResultRow()
                {
                    Item = string.Empty;
                    Value = string.Empty;
                }

                public ResultRow(string item, string value)
                {
                    Item = item;
                    Value = value;
                }
            }
        }
    }
}
