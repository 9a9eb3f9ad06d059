using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace foldshot.View
{
    partial class FoldTreePanel
    {
        /// <summary> 
        /// Освобождение всех используемых ресурсов.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.foldTreeView = new foldshot.FoldTreeView();
            this.openFilePanel = new System.Windows.Forms.Panel();
            this.fileNameLabel = new System.Windows.Forms.Label();
            this.openFileBtn = new System.Windows.Forms.Button();
            this.statusLabel = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.tableLayoutPanel.SuspendLayout();
            this.openFilePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.foldTreeView, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.openFilePanel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.statusLabel, 0, 2);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(232, 313);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // foldTreeView
            // 
            this.foldTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.foldTreeView.IsBinded = false;
            this.foldTreeView.Location = new System.Drawing.Point(3, 37);
            this.foldTreeView.Name = "foldTreeView";
            this.foldTreeView.Size = new System.Drawing.Size(226, 253);
            this.foldTreeView.TabIndex = 0;
            this.foldTreeView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.foldTreeView_MouseDoubleClick);
            // 
            // openFilePanel
            // 
            this.openFilePanel.Controls.Add(this.fileNameLabel);
            this.openFilePanel.Controls.Add(this.openFileBtn);
            this.openFilePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.openFilePanel.Location = new System.Drawing.Point(3, 3);
            this.openFilePanel.Name = "openFilePanel";
            this.openFilePanel.Size = new System.Drawing.Size(226, 28);
            this.openFilePanel.TabIndex = 1;
            // 
            // fileNameLabel
            // 
            this.fileNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.fileNameLabel.AutoSize = true;
            this.fileNameLabel.Location = new System.Drawing.Point(3, 6);
            this.fileNameLabel.Name = "fileNameLabel";
            this.fileNameLabel.Size = new System.Drawing.Size(65, 17);
            this.fileNameLabel.TabIndex = 1;
            this.fileNameLabel.Text = "Open file";
            // 
            // openFileBtn
            // 
            this.openFileBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.openFileBtn.Location = new System.Drawing.Point(190, 4);
            this.openFileBtn.Name = "openFileBtn";
            this.openFileBtn.Size = new System.Drawing.Size(33, 21);
            this.openFileBtn.TabIndex = 0;
            this.openFileBtn.Text = "...";
            this.openFileBtn.UseVisualStyleBackColor = true;
            this.openFileBtn.Click += new System.EventHandler(this.button1_Click);
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusLabel.Location = new System.Drawing.Point(3, 293);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(226, 20);
            this.statusLabel.TabIndex = 2;
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "xml";
            this.openFileDialog.Filter = "snapshot (*.xml)|*.xml";
            // 
            // FoldTreePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "FoldTreePanel";
            this.Size = new System.Drawing.Size(232, 313);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.openFilePanel.ResumeLayout(false);
            this.openFilePanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel;
        private FoldTreeView foldTreeView;
        private Panel openFilePanel;
        private Button openFileBtn;
        private Label fileNameLabel;
        private Label statusLabel;
        private ToolTip toolTip;
        private System.IO.FileInfo file;
        private OpenFileDialog openFileDialog;
    }
}
