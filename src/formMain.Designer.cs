namespace DigestCalc
{
    partial class formMain
    {

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCompare;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopy;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopyAll;
        private System.Windows.Forms.ToolStripStatusLabel labelStatus;
        private System.Windows.Forms.ToolStripProgressBar progressBar;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.Label labelFile;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel labelPercentage;
        private System.Windows.Forms.TextBox textBoxFile;
        private System.Windows.Forms.GroupBox groupBoxDotNet;
        private System.Windows.Forms.CheckBox checkBoxSHA512;
        private System.Windows.Forms.CheckBox checkBoxSHA384;
        private System.Windows.Forms.CheckBox checkBoxSHA256;
        private System.Windows.Forms.CheckBox checkBoxSHA1;
        private System.Windows.Forms.CheckBox checkBoxMD5;
        private System.Windows.Forms.CheckBox checkBoxRIPEMD160;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonCalculate;
        private System.Windows.Forms.Button buttonOpenFile;
        private System.Windows.Forms.GroupBox groupBoxRHash;
        private System.Windows.Forms.CheckBox checkBoxALL;
        private System.Windows.Forms.CheckBox checkBoxSHA3512;
        private System.Windows.Forms.CheckBox checkBoxSHA3384;
        private System.Windows.Forms.CheckBox checkBoxSHA3256;
        private System.Windows.Forms.CheckBox checkBoxBTIH;
        private System.Windows.Forms.CheckBox checkBoxED2K;
        private System.Windows.Forms.CheckBox checkBoxMD4;
        private System.Windows.Forms.CheckBox checkBoxCRC32;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            openFileDialog = new System.Windows.Forms.OpenFileDialog();
            contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(components);
            toolStripMenuItemCompare = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemCopyAll = new System.Windows.Forms.ToolStripMenuItem();
            labelStatus = new System.Windows.Forms.ToolStripStatusLabel();
            progressBar = new System.Windows.Forms.ToolStripProgressBar();
            dataGridView = new System.Windows.Forms.DataGridView();
            labelFile = new System.Windows.Forms.Label();
            statusStrip = new System.Windows.Forms.StatusStrip();
            labelPercentage = new System.Windows.Forms.ToolStripStatusLabel();
            textBoxFile = new System.Windows.Forms.TextBox();
            groupBoxDotNet = new System.Windows.Forms.GroupBox();
            checkBoxSHA512 = new System.Windows.Forms.CheckBox();
            checkBoxSHA384 = new System.Windows.Forms.CheckBox();
            checkBoxSHA256 = new System.Windows.Forms.CheckBox();
            checkBoxSHA1 = new System.Windows.Forms.CheckBox();
            checkBoxMD5 = new System.Windows.Forms.CheckBox();
            checkBoxRIPEMD160 = new System.Windows.Forms.CheckBox();
            buttonClear = new System.Windows.Forms.Button();
            buttonCalculate = new System.Windows.Forms.Button();
            buttonOpenFile = new System.Windows.Forms.Button();
            groupBoxRHash = new System.Windows.Forms.GroupBox();
            checkBoxALL = new System.Windows.Forms.CheckBox();
            checkBoxSHA3512 = new System.Windows.Forms.CheckBox();
            checkBoxSHA3384 = new System.Windows.Forms.CheckBox();
            checkBoxSHA3256 = new System.Windows.Forms.CheckBox();
            checkBoxBTIH = new System.Windows.Forms.CheckBox();
            checkBoxED2K = new System.Windows.Forms.CheckBox();
            checkBoxMD4 = new System.Windows.Forms.CheckBox();
            checkBoxCRC32 = new System.Windows.Forms.CheckBox();
            contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
            statusStrip.SuspendLayout();
            groupBoxDotNet.SuspendLayout();
            groupBoxRHash.SuspendLayout();
            SuspendLayout();
            //
            // openFileDialog
            //
            openFileDialog.Filter = "All Files (*.*)|*.*";
            openFileDialog.Multiselect = true;
            //
            // contextMenuStrip
            //
            contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripMenuItemCompare,
            toolStripMenuItemCopy,
            toolStripMenuItemCopyAll});
            contextMenuStrip.Name = "contextMenuStrip";
            contextMenuStrip.Size = new System.Drawing.Size(220, 70);
            //
            // toolStripMenuItemCompare
            //
            toolStripMenuItemCompare.Name = "toolStripMenuItemCompare";
            toolStripMenuItemCompare.Size = new System.Drawing.Size(219, 22);
            toolStripMenuItemCompare.Text = "Com&pare with Clipboard";
            toolStripMenuItemCompare.Click += new System.EventHandler(this.toolStripMenuItemCompare_Click);
            //
            // toolStripMenuItemCopy
            //
            toolStripMenuItemCopy.Name = "toolStripMenuItemCopy";
            toolStripMenuItemCopy.Size = new System.Drawing.Size(219, 22);
            toolStripMenuItemCopy.Text = "&Copy to Clipboard";
            toolStripMenuItemCopy.Click += new System.EventHandler(this.toolStripMenuItemCopy_Click);
            //
            // toolStripMenuItemCopyAll
            //
            toolStripMenuItemCopyAll.Name = "toolStripMenuItemCopyAll";
            toolStripMenuItemCopyAll.Size = new System.Drawing.Size(219, 22);
            toolStripMenuItemCopyAll.Text = "Copy &All to Clipboard";
            toolStripMenuItemCopyAll.Click += new System.EventHandler(this.toolStripMenuItemCopyAll_Click);
            //
            // labelStatus
            //
            labelStatus.Name = "labelStatus";
            labelStatus.Size = new System.Drawing.Size(667, 17);
            labelStatus.Spring = true;
            labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            labelStatus.Visible = false;
            //
            // progressBar
            //
            progressBar.Name = "progressBar";
            progressBar.Size = new System.Drawing.Size(100, 16);
            progressBar.Visible = false;
            //
            // dataGridView
            //
            dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView.Location = new System.Drawing.Point(17, 47);
            dataGridView.MultiSelect = false;
            dataGridView.Name = "dataGridView";
            dataGridView.ReadOnly = true;
            dataGridView.RowTemplate.Height = 23;
            dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            dataGridView.Size = new System.Drawing.Size(520, 399);
            dataGridView.TabIndex = 7;
            dataGridView.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseUp);
            //
            // labelFile
            //
            labelFile.AutoSize = true;
            labelFile.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            labelFile.Location = new System.Drawing.Point(14, 19);
            labelFile.Name = "labelFile";
            labelFile.Size = new System.Drawing.Size(30, 17);
            labelFile.TabIndex = 0;
            labelFile.Text = "File:";
            //
            // statusStrip
            //
            statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            progressBar,
            labelPercentage,
            labelStatus});
            statusStrip.Location = new System.Drawing.Point(0, 459);
            statusStrip.Name = "statusStrip";
            statusStrip.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
            statusStrip.Size = new System.Drawing.Size(684, 22);
            statusStrip.TabIndex = 8;
            //
            // labelPercentage
            //
            labelPercentage.Name = "labelPercentage";
            labelPercentage.Size = new System.Drawing.Size(0, 17);
            labelPercentage.Visible = false;
            //
            // textBoxFile
            //
            textBoxFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            textBoxFile.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            textBoxFile.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            textBoxFile.Location = new System.Drawing.Point(58, 16);
            textBoxFile.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            textBoxFile.Name = "textBoxFile";
            textBoxFile.Size = new System.Drawing.Size(479, 23);
            textBoxFile.TabIndex = 1;
            textBoxFile.WordWrap = false;
            textBoxFile.TextChanged += new System.EventHandler(this.textBoxFile_TextChanged);
            //
            // groupBoxDotNet
            //
            groupBoxDotNet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            groupBoxDotNet.Controls.Add(checkBoxSHA512);
            groupBoxDotNet.Controls.Add(checkBoxSHA384);
            groupBoxDotNet.Controls.Add(checkBoxSHA256);
            groupBoxDotNet.Controls.Add(checkBoxSHA1);
            groupBoxDotNet.Controls.Add(checkBoxMD5);
            groupBoxDotNet.Controls.Add(checkBoxRIPEMD160);
            groupBoxDotNet.Location = new System.Drawing.Point(553, 106);
            groupBoxDotNet.Name = "groupBoxDotNet";
            groupBoxDotNet.Size = new System.Drawing.Size(115, 146);
            groupBoxDotNet.TabIndex = 5;
            groupBoxDotNet.TabStop = false;
            groupBoxDotNet.Text = ".NET";
            //
            // checkBoxSHA512
            //
            checkBoxSHA512.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            checkBoxSHA512.AutoSize = true;
            checkBoxSHA512.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            checkBoxSHA512.Location = new System.Drawing.Point(13, 123);
            checkBoxSHA512.Name = "checkBoxSHA512";
            checkBoxSHA512.Size = new System.Drawing.Size(77, 21);
            checkBoxSHA512.TabIndex = 5;
            checkBoxSHA512.Text = "SHA-512";
            checkBoxSHA512.UseVisualStyleBackColor = true;
            //
            // checkBoxSHA384
            //
            checkBoxSHA384.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            checkBoxSHA384.AutoSize = true;
            checkBoxSHA384.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            checkBoxSHA384.Location = new System.Drawing.Point(13, 102);
            checkBoxSHA384.Name = "checkBoxSHA384";
            checkBoxSHA384.Size = new System.Drawing.Size(77, 21);
            checkBoxSHA384.TabIndex = 4;
            checkBoxSHA384.Text = "SHA-384";
            checkBoxSHA384.UseVisualStyleBackColor = true;
            //
            // checkBoxSHA256
            //
            checkBoxSHA256.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            checkBoxSHA256.AutoSize = true;
            checkBoxSHA256.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            checkBoxSHA256.Location = new System.Drawing.Point(13, 81);
            checkBoxSHA256.Name = "checkBoxSHA256";
            checkBoxSHA256.Size = new System.Drawing.Size(77, 21);
            checkBoxSHA256.TabIndex = 3;
            checkBoxSHA256.Text = "SHA-256";
            checkBoxSHA256.UseVisualStyleBackColor = true;
            //
            // checkBoxSHA1
            //
            checkBoxSHA1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            checkBoxSHA1.AutoSize = true;
            checkBoxSHA1.Checked = true;
            checkBoxSHA1.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxSHA1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            checkBoxSHA1.Location = new System.Drawing.Point(13, 39);
            checkBoxSHA1.Name = "checkBoxSHA1";
            checkBoxSHA1.Size = new System.Drawing.Size(58, 21);
            checkBoxSHA1.TabIndex = 1;
            checkBoxSHA1.Text = "SHA1";
            checkBoxSHA1.UseVisualStyleBackColor = true;
            //
            // checkBoxMD5
            //
            checkBoxMD5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            checkBoxMD5.AutoSize = true;
            checkBoxMD5.Checked = true;
            checkBoxMD5.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxMD5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            checkBoxMD5.Location = new System.Drawing.Point(13, 18);
            checkBoxMD5.Name = "checkBoxMD5";
            checkBoxMD5.Size = new System.Drawing.Size(55, 21);
            checkBoxMD5.TabIndex = 0;
            checkBoxMD5.Text = "MD5";
            checkBoxMD5.UseVisualStyleBackColor = true;
            //
            // checkBoxRIPEMD160
            //
            checkBoxRIPEMD160.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            checkBoxRIPEMD160.AutoSize = true;
            checkBoxRIPEMD160.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            checkBoxRIPEMD160.Location = new System.Drawing.Point(13, 60);
            checkBoxRIPEMD160.Name = "checkBoxRIPEMD160";
            checkBoxRIPEMD160.Size = new System.Drawing.Size(100, 21);
            checkBoxRIPEMD160.TabIndex = 2;
            checkBoxRIPEMD160.Text = "RIPEMD-160";
            checkBoxRIPEMD160.UseVisualStyleBackColor = true;
            //
            // buttonClear
            //
            buttonClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            buttonClear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            buttonClear.Location = new System.Drawing.Point(553, 46);
            buttonClear.Name = "buttonClear";
            buttonClear.Size = new System.Drawing.Size(115, 23);
            buttonClear.TabIndex = 3;
            buttonClear.Text = "Clea&r";
            buttonClear.UseVisualStyleBackColor = true;
            buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            //
            // buttonCalculate
            //
            buttonCalculate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            buttonCalculate.Enabled = false;
            buttonCalculate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            buttonCalculate.Location = new System.Drawing.Point(553, 76);
            buttonCalculate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            buttonCalculate.Name = "buttonCalculate";
            buttonCalculate.Size = new System.Drawing.Size(115, 23);
            buttonCalculate.TabIndex = 4;
            buttonCalculate.Text = "&Calculate";
            buttonCalculate.UseVisualStyleBackColor = true;
            buttonCalculate.Click += new System.EventHandler(this.buttonCalculate_Click);
            //
            // buttonOpenFile
            //
            buttonOpenFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            buttonOpenFile.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            buttonOpenFile.Location = new System.Drawing.Point(553, 15);
            buttonOpenFile.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            buttonOpenFile.Name = "buttonOpenFile";
            buttonOpenFile.Size = new System.Drawing.Size(115, 25);
            buttonOpenFile.TabIndex = 2;
            buttonOpenFile.Text = "&Open";
            buttonOpenFile.UseVisualStyleBackColor = true;
            buttonOpenFile.Click += new System.EventHandler(this.buttonOpenFile_Click);
            //
            // groupBoxRHash
            //
            groupBoxRHash.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            groupBoxRHash.BackColor = System.Drawing.SystemColors.Control;
            groupBoxRHash.Controls.Add(checkBoxALL);
            groupBoxRHash.Controls.Add(checkBoxSHA3512);
            groupBoxRHash.Controls.Add(checkBoxSHA3384);
            groupBoxRHash.Controls.Add(checkBoxSHA3256);
            groupBoxRHash.Controls.Add(checkBoxBTIH);
            groupBoxRHash.Controls.Add(checkBoxED2K);
            groupBoxRHash.Controls.Add(checkBoxMD4);
            groupBoxRHash.Controls.Add(checkBoxCRC32);
            groupBoxRHash.Location = new System.Drawing.Point(553, 257);
            groupBoxRHash.Name = "groupBoxRHash";
            groupBoxRHash.Size = new System.Drawing.Size(115, 189);
            groupBoxRHash.TabIndex = 6;
            groupBoxRHash.TabStop = false;
            groupBoxRHash.Text = "RHash";
            //
            // checkBoxALL
            //
            checkBoxALL.AutoSize = true;
            checkBoxALL.Location = new System.Drawing.Point(13, 166);
            checkBoxALL.Name = "checkBoxALL";
            checkBoxALL.Size = new System.Drawing.Size(47, 21);
            checkBoxALL.TabIndex = 7;
            checkBoxALL.Text = "ALL";
            checkBoxALL.UseVisualStyleBackColor = true;
            //
            // checkBoxSHA3512
            //
            checkBoxSHA3512.AutoSize = true;
            checkBoxSHA3512.Location = new System.Drawing.Point(13, 145);
            checkBoxSHA3512.Name = "checkBoxSHA3512";
            checkBoxSHA3512.Size = new System.Drawing.Size(84, 21);
            checkBoxSHA3512.TabIndex = 6;
            checkBoxSHA3512.Text = "SHA3-512";
            checkBoxSHA3512.UseVisualStyleBackColor = true;
            //
            // checkBoxSHA3384
            //
            checkBoxSHA3384.AutoSize = true;
            checkBoxSHA3384.Location = new System.Drawing.Point(13, 124);
            checkBoxSHA3384.Name = "checkBoxSHA3384";
            checkBoxSHA3384.Size = new System.Drawing.Size(84, 21);
            checkBoxSHA3384.TabIndex = 5;
            checkBoxSHA3384.Text = "SHA3-384";
            checkBoxSHA3384.UseVisualStyleBackColor = true;
            //
            // checkBoxSHA3256
            //
            checkBoxSHA3256.AutoSize = true;
            checkBoxSHA3256.Location = new System.Drawing.Point(13, 103);
            checkBoxSHA3256.Name = "checkBoxSHA3256";
            checkBoxSHA3256.Size = new System.Drawing.Size(84, 21);
            checkBoxSHA3256.TabIndex = 4;
            checkBoxSHA3256.Text = "SHA3-256";
            checkBoxSHA3256.UseVisualStyleBackColor = true;
            //
            // checkBoxBTIH
            //
            checkBoxBTIH.AutoSize = true;
            checkBoxBTIH.Location = new System.Drawing.Point(13, 82);
            checkBoxBTIH.Name = "checkBoxBTIH";
            checkBoxBTIH.Size = new System.Drawing.Size(55, 21);
            checkBoxBTIH.TabIndex = 3;
            checkBoxBTIH.Text = "BTIH";
            checkBoxBTIH.UseVisualStyleBackColor = true;
            //
            // checkBoxED2K
            //
            checkBoxED2K.AutoSize = true;
            checkBoxED2K.Location = new System.Drawing.Point(13, 61);
            checkBoxED2K.Name = "checkBoxED2K";
            checkBoxED2K.Size = new System.Drawing.Size(58, 21);
            checkBoxED2K.TabIndex = 2;
            checkBoxED2K.Text = "ED2K";
            checkBoxED2K.UseVisualStyleBackColor = true;
            //
            // checkBoxMD4
            //
            checkBoxMD4.AutoSize = true;
            checkBoxMD4.Location = new System.Drawing.Point(13, 40);
            checkBoxMD4.Name = "checkBoxMD4";
            checkBoxMD4.Size = new System.Drawing.Size(55, 21);
            checkBoxMD4.TabIndex = 1;
            checkBoxMD4.Text = "MD4";
            checkBoxMD4.UseVisualStyleBackColor = true;
            //
            // checkBoxCRC32
            //
            checkBoxCRC32.AutoSize = true;
            checkBoxCRC32.Location = new System.Drawing.Point(13, 19);
            checkBoxCRC32.Name = "checkBoxCRC32";
            checkBoxCRC32.Size = new System.Drawing.Size(65, 21);
            checkBoxCRC32.TabIndex = 0;
            checkBoxCRC32.Text = "CRC32";
            checkBoxCRC32.UseVisualStyleBackColor = true;
            //
            // formMain
            //
            AllowDrop = true;
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(684, 481);
            Controls.Add(statusStrip);
            Controls.Add(groupBoxDotNet);
            Controls.Add(buttonClear);
            Controls.Add(buttonCalculate);
            Controls.Add(buttonOpenFile);
            Controls.Add(groupBoxRHash);
            Controls.Add(dataGridView);
            Controls.Add(labelFile);
            Controls.Add(textBoxFile);
            Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            MinimumSize = new System.Drawing.Size(600, 520);
            Name = "formMain";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Hash Calculator";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formMain_FormClosing);
            Load += new System.EventHandler(this.formMain_Load);
            Shown += new System.EventHandler(this.formMain_Shown);
            DragDrop += new System.Windows.Forms.DragEventHandler(this.formMain_DragDrop);
            DragEnter += new System.Windows.Forms.DragEventHandler(this.formMain_DragEnter);
            contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            groupBoxDotNet.ResumeLayout(false);
            groupBoxDotNet.PerformLayout();
            groupBoxRHash.ResumeLayout(false);
            groupBoxRHash.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
