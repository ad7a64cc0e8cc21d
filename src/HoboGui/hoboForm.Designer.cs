using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
	public partial class hoboForm : Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckedListBox sourcePaths;
		private System.Windows.Forms.Button butAddPath;
		private System.Windows.Forms.GroupBox groupSource;
		private System.Windows.Forms.GroupBox groupDestination;
		private System.Windows.Forms.Button butTarget;
		private System.Windows.Forms.TextBox labelTarget;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.GroupBox groupType;
		private System.Windows.Forms.RadioButton radioIncremental;
		private System.Windows.Forms.RadioButton radioFull;
		private System.Windows.Forms.Button butRemovePath;
		private System.Windows.Forms.Button butBackup;
		private System.Windows.Forms.Button butToggle;
		private System.Windows.Forms.Button butSelAll;
		private System.Windows.Forms.Button butFindHobo;
		private System.ComponentModel.BackgroundWorker bckThread;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripProgressBar pbBackup;
		private System.Windows.Forms.ToolStripStatusLabel pbLabel;
		private System.Windows.Forms.ToolStripDropDownButton toolStripDDLang;
		private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem françaisToolStripMenuItem;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose (bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent ()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof (hoboForm));
			this.sourcePaths = new System.Windows.Forms.CheckedListBox ();
			this.butAddPath = new System.Windows.Forms.Button ();
			this.groupSource = new System.Windows.Forms.GroupBox ();
			this.butToggle = new System.Windows.Forms.Button ();
			this.butSelAll = new System.Windows.Forms.Button ();
			this.butRemovePath = new System.Windows.Forms.Button ();
			this.groupDestination = new System.Windows.Forms.GroupBox ();
			this.labelTarget = new System.Windows.Forms.TextBox ();
			this.butTarget = new System.Windows.Forms.Button ();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog ();
			this.groupType = new System.Windows.Forms.GroupBox ();
			this.radioIncremental = new System.Windows.Forms.RadioButton ();
			this.radioFull = new System.Windows.Forms.RadioButton ();
			this.butBackup = new System.Windows.Forms.Button ();
			this.butFindHobo = new System.Windows.Forms.Button ();
			this.bckThread = new System.ComponentModel.BackgroundWorker ();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip ();
			this.pbBackup = new System.Windows.Forms.ToolStripProgressBar ();
			this.pbLabel = new System.Windows.Forms.ToolStripStatusLabel ();
			this.toolStripDDLang = new System.Windows.Forms.ToolStripDropDownButton ();
			this.françaisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			this.groupSource.SuspendLayout();
			this.groupDestination.SuspendLayout();
			this.groupType.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// sourcePaths
			// 
			this.sourcePaths.FormattingEnabled = true;
			this.sourcePaths.Location = new System.Drawing.Point (6, 19);
			this.sourcePaths.Name = "sourcePaths";
			this.sourcePaths.Size = new System.Drawing.Size (266, 94);
			this.sourcePaths.TabIndex = 0;
			// 
			// butAddPath
			// 
			this.butAddPath.Location = new System.Drawing.Point (6, 118);
			this.butAddPath.Name = "butAddPath";
			this.butAddPath.Size = new System.Drawing.Size (55, 23);
			this.butAddPath.TabIndex = 1;
			this.butAddPath.Text = "Add";
			this.butAddPath.UseVisualStyleBackColor = true;
			this.butAddPath.Click += new System.EventHandler (this.butAddPath_Click);
			// 
			// groupSource
			// 
			this.groupSource.Controls.Add (this.butToggle);
			this.groupSource.Controls.Add (this.butSelAll);
			this.groupSource.Controls.Add (this.butRemovePath);
			this.groupSource.Controls.Add (this.sourcePaths);
			this.groupSource.Controls.Add (this.butAddPath);
			this.groupSource.Location = new System.Drawing.Point (1, 2);
			this.groupSource.Name = "groupSource";
			this.groupSource.Size = new System.Drawing.Size (279, 147);
			this.groupSource.TabIndex = 3;
			this.groupSource.TabStop = false;
			this.groupSource.Text = "Source";
			// 
			// butToggle
			// 
			this.butToggle.Location = new System.Drawing.Point (212, 118);
			this.butToggle.Name = "butToggle";
			this.butToggle.Size = new System.Drawing.Size (55, 23);
			this.butToggle.TabIndex = 4;
			this.butToggle.Text = "Toggle";
			this.butToggle.UseVisualStyleBackColor = true;
			this.butToggle.Click += new System.EventHandler (this.butToggle_Click);
			// 
			// butSelAll
			// 
			this.butSelAll.Location = new System.Drawing.Point (146, 118);
			this.butSelAll.Name = "butSelAll";
			this.butSelAll.Size = new System.Drawing.Size (60, 23);
			this.butSelAll.TabIndex = 3;
			this.butSelAll.Text = "Check All";
			this.butSelAll.UseVisualStyleBackColor = true;
			this.butSelAll.Click += new System.EventHandler (this.butSelAll_Click);
			// 
			// butRemovePath
			// 
			this.butRemovePath.Location = new System.Drawing.Point (67, 118);
			this.butRemovePath.Name = "butRemovePath";
			this.butRemovePath.Size = new System.Drawing.Size (55, 23);
			this.butRemovePath.TabIndex = 2;
			this.butRemovePath.Text = "Remove";
			this.butRemovePath.UseVisualStyleBackColor = true;
			this.butRemovePath.Click += new System.EventHandler (this.butRemovePath_Click);
			// 
			// groupDestination
			// 
			this.groupDestination.Controls.Add (this.labelTarget);
			this.groupDestination.Controls.Add (this.butTarget);
			this.groupDestination.Location = new System.Drawing.Point (286, 2);
			this.groupDestination.Name = "groupDestination";
			this.groupDestination.Size = new System.Drawing.Size (232, 52);
			this.groupDestination.TabIndex = 4;
			this.groupDestination.TabStop = false;
			this.groupDestination.Text = "Destination";
			// 
			// labelTarget
			// 
			this.labelTarget.Location = new System.Drawing.Point (7, 19);
			this.labelTarget.Name = "labelTarget";
			this.labelTarget.ReadOnly = true;
			this.labelTarget.Size = new System.Drawing.Size (187, 20);
			this.labelTarget.TabIndex = 6;
			// 
			// butTarget
			// 
			this.butTarget.Location = new System.Drawing.Point (200, 19);
			this.butTarget.Name = "butTarget";
			this.butTarget.Size = new System.Drawing.Size (27, 23);
			this.butTarget.TabIndex = 5;
			this.butTarget.Text = "...";
			this.butTarget.UseVisualStyleBackColor = true;
			this.butTarget.Click += new System.EventHandler (this.butTarget_Click);
			// 
			// groupType
			// 
			this.groupType.Controls.Add (this.radioIncremental);
			this.groupType.Controls.Add (this.radioFull);
			this.groupType.Location = new System.Drawing.Point (286, 61);
			this.groupType.Name = "groupType";
			this.groupType.Size = new System.Drawing.Size (97, 62);
			this.groupType.TabIndex = 5;
			this.groupType.TabStop = false;
			this.groupType.Text = "Type";
			// 
			// radioIncremental
			// 
			this.radioIncremental.AutoSize = true;
			this.radioIncremental.Location = new System.Drawing.Point (7, 37);
			this.radioIncremental.Name = "radioIncremental";
			this.radioIncremental.Size = new System.Drawing.Size (86, 17);
			this.radioIncremental.TabIndex = 1;
			this.radioIncremental.TabStop = true;
			this.radioIncremental.Text = "Incrementale";
			this.radioIncremental.UseVisualStyleBackColor = true;
			// 
			// radioFull
			// 
			this.radioFull.AutoSize = true;
			this.radioFull.Location = new System.Drawing.Point (7, 20);
			this.radioFull.Name = "radioFull";
			this.radioFull.Size = new System.Drawing.Size (41, 17);
			this.radioFull.TabIndex = 0;
			this.radioFull.TabStop = true;
			this.radioFull.Text = "Full";
			this.radioFull.UseVisualStyleBackColor = true;
			// 
			// butBackup
			// 
			this.butBackup.Font = new System.Drawing.Font ("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.butBackup.Location = new System.Drawing.Point (407, 115);
			this.butBackup.Name = "butBackup";
			this.butBackup.Size = new System.Drawing.Size (111, 33);
			this.butBackup.TabIndex = 6;
			this.butBackup.Text = "Backup";
			this.butBackup.UseVisualStyleBackColor = true;
			this.butBackup.MouseUp += new System.Windows.Forms.MouseEventHandler (this.butBackup_MouseUp);
			// 
			// butFindHobo
			// 
			this.butFindHobo.Location = new System.Drawing.Point (443, 61);
			this.butFindHobo.Name = "butFindHobo";
			this.butFindHobo.Size = new System.Drawing.Size (75, 23);
			this.butFindHobo.TabIndex = 7;
			this.butFindHobo.Text = "find Hobo";
			this.butFindHobo.UseVisualStyleBackColor = true;
			this.butFindHobo.Click += new System.EventHandler (this.butFindHobo_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange (new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDDLang,
            this.pbBackup,
            this.pbLabel});
			this.statusStrip1.Location = new System.Drawing.Point (0, 149);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size (522, 22);
			this.statusStrip1.TabIndex = 8;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// pbBackup
			// 
			this.pbBackup.Name = "pbBackup";
			this.pbBackup.Size = new System.Drawing.Size (100, 16);
			this.pbBackup.Step = 1;
			this.pbBackup.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			// 
			// pbLabel
			// 
			this.pbLabel.Name = "pbLabel";
			this.pbLabel.Size = new System.Drawing.Size (16, 17);
			this.pbLabel.Text = "   ";
			// 
			// toolStripDDLang
			// 
			this.toolStripDDLang.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripDDLang.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
            this.englishToolStripMenuItem,
            this.françaisToolStripMenuItem});
			this.toolStripDDLang.Image = ((System.Drawing.Image)(resources.GetObject ("toolStripDDLang.Image")));
			this.toolStripDDLang.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripDDLang.Name = "toolStripDDLang";
			this.toolStripDDLang.Size = new System.Drawing.Size (29, 20);
			this.toolStripDDLang.Text = "toolStripDropDownButton1";
			// 
			// françaisToolStripMenuItem
			// 
			this.françaisToolStripMenuItem.Image = global::HoboGui.Properties.Resources.fr;
			this.françaisToolStripMenuItem.Name = "françaisToolStripMenuItem";
			this.françaisToolStripMenuItem.Size = new System.Drawing.Size (152, 22);
			this.françaisToolStripMenuItem.Text = "Français";
			this.françaisToolStripMenuItem.Click += new System.EventHandler (this.françaisToolStripMenuItem_Click);
			// 
			// englishToolStripMenuItem
			// 
			this.englishToolStripMenuItem.Image = global::HoboGui.Properties.Resources.en;
			this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
			this.englishToolStripMenuItem.Size = new System.Drawing.Size (152, 22);
			this.englishToolStripMenuItem.Text = "English";
			this.englishToolStripMenuItem.Click += new System.EventHandler (this.englishToolStripMenuItem_Click);
			// 
			// hoboForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size (522, 171);
			this.Controls.Add (this.statusStrip1);
			this.Controls.Add (this.butFindHobo);
			this.Controls.Add (this.butBackup);
			this.Controls.Add (this.groupType);
			this.Controls.Add (this.groupDestination);
			this.Controls.Add (this.groupSource);
			this.Name = "hoboForm";
			this.Text = "Hobo GUI v1.0";
			this.Load += new System.EventHandler (this.hoboForm_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler (this.hoboForm_FormClosing);
			this.groupSource.ResumeLayout (false);
			this.groupDestination.ResumeLayout (false);
			this.groupDestination.PerformLayout ();
			this.groupType.ResumeLayout (false);
			this.groupType.PerformLayout ();
			this.statusStrip1.ResumeLayout (false);
			this.statusStrip1.PerformLayout ();
			this.ResumeLayout (false);
			this.PerformLayout ();

		}

		#endregion
	}
}
