namespace foldshot
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.foldTreeSplitContainer = new System.Windows.Forms.SplitContainer();
            this.foldTreePanel1 = new foldshot.View.FoldTreePanel();
            this.foldTreePanel2 = new foldshot.View.FoldTreePanel();
            this.diffOnlyCB = new System.Windows.Forms.CheckBox();
            this.filterTextBox = new System.Windows.Forms.TextBox();
            this.filterBtn = new System.Windows.Forms.Button();
            this.nameLbl = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.foldTreeSplitContainer)).BeginInit();
            this.foldTreeSplitContainer.Panel1.SuspendLayout();
            this.foldTreeSplitContainer.Panel2.SuspendLayout();
            this.foldTreeSplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // foldTreeSplitContainer
            // 
            this.foldTreeSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.foldTreeSplitContainer.Location = new System.Drawing.Point(2, 33);
            this.foldTreeSplitContainer.Name = "foldTreeSplitContainer";
            // 
            // foldTreeSplitContainer.Panel1
            // 
            this.foldTreeSplitContainer.Panel1.Controls.Add(this.foldTreePanel1);
            // 
            // foldTreeSplitContainer.Panel2
            // 
            this.foldTreeSplitContainer.Panel2.Controls.Add(this.foldTreePanel2);
            this.foldTreeSplitContainer.Size = new System.Drawing.Size(686, 555);
            this.foldTreeSplitContainer.SplitterDistance = 341;
            this.foldTreeSplitContainer.TabIndex = 4;
            // 
            // foldTreePanel1
            // 
            this.foldTreePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.foldTreePanel1.Location = new System.Drawing.Point(0, 0);
            this.foldTreePanel1.Name = "foldTreePanel1";
            this.foldTreePanel1.Size = new System.Drawing.Size(341, 555);
            this.foldTreePanel1.TabIndex = 0;
            // 
            // foldTreePanel2
            // 
            this.foldTreePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.foldTreePanel2.Location = new System.Drawing.Point(0, 0);
            this.foldTreePanel2.Name = "foldTreePanel2";
            this.foldTreePanel2.Size = new System.Drawing.Size(341, 555);
            this.foldTreePanel2.TabIndex = 0;
            // 
            // diffOnlyCB
            // 
            this.diffOnlyCB.AutoSize = true;
            this.diffOnlyCB.Location = new System.Drawing.Point(12, 6);
            this.diffOnlyCB.Name = "diffOnlyCB";
            this.diffOnlyCB.Size = new System.Drawing.Size(148, 21);
            this.diffOnlyCB.TabIndex = 5;
            this.diffOnlyCB.Text = "show only different";
            this.diffOnlyCB.UseVisualStyleBackColor = true;
            this.diffOnlyCB.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // filterTextBox
            // 
            this.filterTextBox.Location = new System.Drawing.Point(289, 3);
            this.filterTextBox.Name = "filterTextBox";
            this.filterTextBox.Size = new System.Drawing.Size(126, 22);
            this.filterTextBox.TabIndex = 6;
            // 
            // filterBtn
            // 
            this.filterBtn.Enabled = false;
            this.filterBtn.Location = new System.Drawing.Point(421, 3);
            this.filterBtn.Name = "filterBtn";
            this.filterBtn.Size = new System.Drawing.Size(75, 23);
            this.filterBtn.TabIndex = 7;
            this.filterBtn.Text = "filter";
            this.filterBtn.UseVisualStyleBackColor = true;
            this.filterBtn.Click += new System.EventHandler(this.button1_Click);
            // 
            // nameLbl
            // 
            this.nameLbl.AutoSize = true;
            this.nameLbl.Location = new System.Drawing.Point(205, 6);
            this.nameLbl.Name = "nameLbl";
            this.nameLbl.Size = new System.Drawing.Size(78, 17);
            this.nameLbl.TabIndex = 8;
            this.nameLbl.Text = "name filter:";

            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(691, 589);
            this.Controls.Add(this.nameLbl);
            this.Controls.Add(this.filterBtn);
            this.Controls.Add(this.filterTextBox);
            this.Controls.Add(this.diffOnlyCB);
            this.Controls.Add(this.foldTreeSplitContainer);
            this.Name = "MainForm";
            this.Text = "FoldShot";
            this.foldTreeSplitContainer.Panel1.ResumeLayout(false);
            this.foldTreeSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.foldTreeSplitContainer)).EndInit();
            this.foldTreeSplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.SplitContainer foldTreeSplitContainer;
        private foldshot.View.FoldTreePanel foldTreePanel1;
        private foldshot.View.FoldTreePanel foldTreePanel2;
        private System.Windows.Forms.CheckBox diffOnlyCB;
        private System.Windows.Forms.TextBox filterTextBox;
        private System.Windows.Forms.Button filterBtn;
        private System.Windows.Forms.Label nameLbl;
    }
}
