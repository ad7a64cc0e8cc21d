/*
 * Drives an external backup tool from a form: the user picks checked source folders, a
 * destination, a full or incremental mode and the folder holding hobocopy.exe, and all of this is
 * saved under HKCU\Software\HoboGui on close and restored on load. Pressing Backup starts the
 * BackgroundWorker, which counts every subdirectory of the checked sources and then runs hobocopy
 * once per source. It moves the progress bar by counting the "Copied directory" lines the tool
 * prints. UpdateUI reloads every caption and tooltip from the resource set for the current UI
 * culture, so m_ResourceManager and tt1 must exist before it runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;
using System.IO;

namespace WindowsFormsApplication1
{
	/// <summary>
	/// The main GUI form
	/// </summary>
	public partial class hoboForm : Form
	{
		public hoboForm ()
		{
			InitializeComponent ();
		}

		private void butAddPath_Click (object sender, System.EventArgs e)
		{
			FolderBrowserDialog  folderBrowserDialog = new FolderBrowserDialog ();
			folderBrowserDialog.ShowDialog ();
		
			string  selectedPath = folderBrowserDialog.SelectedPath;

			// A new dialog starts with an empty SelectedPath, so a cancelled dialog adds nothing;
			// each added path starts checked.
			if (selectedPath.Length != 0)
				sourcePaths.Items.Add (selectedPath, true);
		}

		private void hoboForm_FormClosing (object sender, FormClosingEventArgs e)
		{
			RegistryKey  key = Registry.CurrentUser.OpenSubKey (@"Software\HoboGui", true);
			string  source = "";

			// source paths
			foreach (string dir in sourcePaths.Items) {
				// Every path gets a trailing ";", e.g. "C:\A;D:\B;"; Load splits with
				// RemoveEmptyEntries, so the final empty piece is dropped. Check states are not
				// saved, and Load re-adds every path as checked.
				source += dir;
				source += ";";
			}
			key.SetValue ("SourcePaths", source);

			// mode
			if (radioFull.Checked)
				key.SetValue ("mode", 0);
			else
				if (radioIncremental.Checked)
					key.SetValue ("mode", 1);
			key.SetValue ("TargetPath", labelTarget.Text);

			if (strHoboPath != null)
				key.SetValue ("HoboPath", strHoboPath);

			// Stored as "fr" or "en"; Load maps only "fr" to French and anything else to English.
			if (System.Threading.Thread.CurrentThread.CurrentUICulture == m_FrenchCulture)
				key.SetValue ("lang", "fr");
			else
				key.SetValue ("lang", "en");

			//window position
			key = Registry.CurrentUser.OpenSubKey ("Software\\HoboGui\\WindowPos", true);
			key.SetValue ("X", Location.X);
			key.SetValue ("Y", Location.Y);
		}

		string  strHoboPath;
		string  strCurDirectory;

		private void hoboForm_Load (object sender, System.EventArgs e)
		{
			m_ResourceManager = new System.Resources.ResourceManager ("HoboGui.HoboGui",
			System.Reflection.Assembly.GetExecutingAssembly ());

			m_EnglishCulture = new System.Globalization.CultureInfo ("en-US");
			m_FrenchCulture = new System.Globalization.CultureInfo ("fr-FR");
			//
			// recall window position
			RegistryKey  key = Registry.CurrentUser.OpenSubKey (@"Software\HoboGui\WindowPos");

			// On first run, CreateSubKey also creates the parent Software\HoboGui, so the
			// OpenSubKey calls below and in FormClosing find both keys.
			if (key != null) {
				if (key.GetValue ("X") != null)
					Location = new Point ((int)key.GetValue ("X"), (int)key.GetValue ("Y"));
			} else
				key = Registry.CurrentUser.CreateSubKey (@"Software\HoboGui\WindowPos");
			//
			// recall GUI state
			key = Registry.CurrentUser.OpenSubKey (@"Software\HoboGui");
			string  data = (string)key.GetValue ("SourcePaths");
			
			// source paths
			if (data != null) {
				string[]  sources = data.Split (new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
        
				foreach (string dir in sources)
					sourcePaths.Items.Add (dir, true);
			}
			// mode
			{
				// With no stored mode, the default 0 selects Full.
				int  mode = 0;

				if (key.GetValue ("mode") != null)
					mode = (int)key.GetValue ("mode");

				if (mode == 0)
					radioFull.Select ();
				else
					radioIncremental.Select ();
			}
			// destination
			data = (string)key.GetValue ("TargetPath");
			if (data != null)
				labelTarget.Text = data;

			strHoboPath = (string)key.GetValue ("HoboPath");

			// The tooltip must exist before UpdateUI, which sets a tooltip on each button.
			tt1 = new ToolTip ();

			bckThread.DoWork += new DoWorkEventHandler (this.bckThread_DoWork);
			bckThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler (this.bckThread_RunWorkerCompleted);
			bckThread.ProgressChanged += new ProgressChangedEventHandler (this.bckThread_ProgressChanged);

			// ReportProgress and CancelAsync throw InvalidOperationException unless these flags
			// are set.
			bckThread.WorkerReportsProgress = true;
			bckThread.WorkerSupportsCancellation = true;

			// language
			{
				string  lang;

				lang = (string)key.GetValue ("lang");
				if (lang != null && lang.CompareTo ("fr") == 0)
					System.Threading.Thread.CurrentThread.CurrentUICulture = m_FrenchCulture;
				else
					System.Threading.Thread.CurrentThread.CurrentUICulture = m_EnglishCulture;

				UpdateUI ();
			}
		}

		private void butSelAll_Click (object sender, System.EventArgs e)
		{
			for (int  i = 0; i < sourcePaths.Items.Count; i++)
				sourcePaths.SetItemChecked (i, true);
		}

		private void butToggle_Click (object sender, System.EventArgs e)
		{
			for (int  i = 0; i < sourcePaths.Items.Count; i++)
				sourcePaths.SetItemChecked (i, !sourcePaths.GetItemChecked (i));
		}

		private void butRemovePath_Click (object sender, System.EventArgs e)
		{
			// Walks backwards so that removing an item doesn't shift the indices still to be
			// visited.
			for (int  i = sourcePaths.Items.Count - 1; i >= 0; i--)
				if (sourcePaths.GetSelected (i))
					sourcePaths.Items.RemoveAt (i);
		}

		private void butTarget_Click (object sender, System.EventArgs e)
		{
			FolderBrowserDialog  folderBrowserDialog = new FolderBrowserDialog ();

			if (labelTarget.Text != null)
				folderBrowserDialog.SelectedPath = labelTarget.Text;
			folderBrowserDialog.ShowDialog ();
			
			string  selectedPath = folderBrowserDialog.SelectedPath;
			
			// The dialog was preset to the current target, so cancelling just writes the same path
			// back.
			if (selectedPath.Length != 0)
				labelTarget.Text = selectedPath;
		}

		private void butFindHobo_Click (object sender, System.EventArgs e)
		{
			FolderBrowserDialog  folderBrowserDialog = new FolderBrowserDialog ();

			if (strHoboPath != null)
				folderBrowserDialog.SelectedPath = strHoboPath;
			folderBrowserDialog.ShowDialog ();
			
			string  selectedPath = folderBrowserDialog.SelectedPath;
			
			if (selectedPath.Length != 0)
				strHoboPath = selectedPath;
		}

		private void bckThread_DoWork (object sender, DoWorkEventArgs e)
		{
			long  totalDirs = 0;
			long  numDirs = 0;
			
			strCurDirectory = "Counting directories";
			bckThread.ReportProgress (0);
			for (int  i = 0; i < sourcePaths.Items.Count; i++)
				if (sourcePaths.GetItemChecked (i)) {
					// Counts the source folder itself plus all its subdirectories, matching the
					// one "Copied directory" line per folder that the loop below counts.
					totalDirs++;
					totalDirs += GetDirectoryCountOfASingleDirectory ((string)(sourcePaths.Items[i]));
				}

			// Cancellation is checked only between sources; a running hobocopy finishes its
			// current folder.
			for (int  i = 0; i < sourcePaths.Items.Count && !bckThread.CancellationPending; i++)
				if (sourcePaths.GetItemChecked (i)) {
					// Full mode is forced below when the destination has no backup.xml state file
					// yet, because an incremental run needs earlier state.
					bool  firstTime = radioFull.Checked;
          
					string  srcDirPath = (string)(sourcePaths.Items[i]);
					// Keeps the path without its drive letter, keeping the leading separator:
					// "C:\Data\Docs" has root "C:\" of length 3, so Substring(2) gives
					// "\Data\Docs", and a target of "E:\Bak" yields "E:\Bak\Data\Docs".
					string  srcDirName = srcDirPath.Substring (Path.GetPathRoot (srcDirPath).Length - 1);
					string  tgtDirPath = labelTarget.Text + srcDirName;
					if (!File.Exists (Path.Combine (tgtDirPath, "backup.xml"))) {
						strCurDirectory = m_ResourceManager.GetString ("doFull") + srcDirPath;
						// Percent done so far, e.g. numDirs 30 of totalDirs 120 gives 25.
						bckThread.ReportProgress ((int)((100 * numDirs) / totalDirs));
						firstTime = true;
					} else {
						strCurDirectory = m_ResourceManager.GetString ("prepDir") + srcDirPath;
						bckThread.ReportProgress ((int)((100 * numDirs) / totalDirs));
					}

					// For example: /statefile="E:\Bak\Data\backup.xml" /incremental /recursive
					// /skipdenied /y "C:\Data" "E:\Bak\Data".
					string  arguments = string.Format ("/statefile=\"{0}\" {1} /recursive /skipdenied /y \"{2}\" \"{3}\"",
                                                                  Path.Combine (tgtDirPath, "backup.xml"), (firstTime ? "/full" : "/incremental"), EscapeQuotedArgument (srcDirPath), EscapeQuotedArgument (tgtDirPath));

					Process  proc = new Process ();
					proc.StartInfo = new ProcessStartInfo ();
					proc.StartInfo.Arguments = arguments;
					proc.StartInfo.FileName = Path.Combine (strHoboPath, "hobocopy.exe");
					proc.StartInfo.UseShellExecute = false;
					// Redirecting output requires UseShellExecute to be false.
					proc.StartInfo.RedirectStandardOutput = true;
					proc.StartInfo.CreateNoWindow = true;
					proc.Start ();

					StreamReader  reader = proc.StandardOutput;
					// Reads output lines until the process exits; only lines starting with "Copied
					// directory" advance the count.
					while (!proc.HasExited) {
						string  r = reader.ReadLine ();
						if (r != null && r.StartsWith ("Copied directory")) {
							numDirs++;
							// "Copied directory" is 16 characters, so Substring(16) is the rest of
							// the line; for a line longer than 48 it keeps 20 characters after the
							// prefix, then "...", then the last 24.
							if (r.Length > 48)
								strCurDirectory = r.Substring (16, 20) + "..." + r.Substring (r.Length - 24, 24);
							else
								strCurDirectory = r.Substring (16);
							bckThread.ReportProgress ((int)((100 * numDirs) / totalDirs));
						}
					}

					proc.WaitForExit ();
					proc.Close ();
				}
			// Lets RunWorkerCompleted report Cancelled instead of done.
			e.Cancel = bckThread.CancellationPending;
		}

		/// <summary>
		/// Runs on the UI thread after DoWork returns or throws; an exception from DoWork arrives
		/// as e.Error.
		/// </summary>
		private void bckThread_RunWorkerCompleted (object sender, RunWorkerCompletedEventArgs e)
		{
			butBackup.Text = "Backup";
			if (e.Error != null)
				pbLabel.Text = e.Error.Message;
			else if (e.Cancelled)
				pbLabel.Text = m_ResourceManager.GetString ("backupCancelled");
			else {
				pbBackup.Value = 100;
				pbLabel.Text = m_ResourceManager.GetString ("backupDone");
			}
		}

		private void bckThread_ProgressChanged (object sender, ProgressChangedEventArgs e)
		{
			pbBackup.Value = e.ProgressPercentage;
			pbLabel.Text = strCurDirectory;
		}

		private void butBackup_MouseUp (object sender, MouseEventArgs e)
		{
			if (strHoboPath == null) {
				MessageBox.Show (m_ResourceManager.GetString ("helpHoboMissing"));
				return;
			}

			// The button caption doubles as the running flag: if it shows the localized "running"
			// text, a second press requests cancellation instead of starting again.
			if (butBackup.Text.CompareTo (m_ResourceManager.GetString ("running")) != 0) {
				bckThread.RunWorkerAsync ();
				butBackup.Text = m_ResourceManager.GetString ("running");
			} else {
				bckThread.CancelAsync ();
				return;
			}
		}

		public static long GetDirectoryCountOfASingleDirectory (string dir)
		{
			long          dirCount = 0;
			
			// Leaves exactly one trailing separator: "C:\" becomes "C:" then "C:\" again, so a
			// bare drive letter never means the drive's current directory.
			dir = dir.TrimEnd (Path.DirectorySeparatorChar);
			dir += Path.DirectorySeparatorChar;
    
			// Get all entries in the current dir; one that may not be read is skipped, as hobocopy /skipdenied does.
			string[]      entries;
			try {
				entries = Directory.GetFileSystemEntries (dir);
			} catch (UnauthorizedAccessException) {
				// A folder that can't be read adds no subdirectories to the total.
				return dirCount;
			}

			foreach (string d in entries)
				if (Directory.Exists (d))
					dirCount += 1 + GetDirectoryCountOfASingleDirectory (d);

			return dirCount;
		}

		// Doubles trailing backslashes so that a quoted argument keeps its closing quote.
		static string EscapeQuotedArgument (string arg)
		{
			if (arg == null)
				return arg;

			// "D:\Src\\" has 2 trailing backslashes, so 2 more are added; once quoted, the four
			// pairs leave the closing quote unescaped.
			int  trailing = arg.Length - arg.TrimEnd ('\\').Length;
			return arg + new string ('\\', trailing);
		}

		
		private System.Resources.ResourceManager  m_ResourceManager;
		private System.Globalization.CultureInfo  m_EnglishCulture;
		private System.Globalization.CultureInfo  m_FrenchCulture;
		private System.Windows.Forms.ToolTip      tt1;

		private void englishToolStripMenuItem_Click (object sender, EventArgs e)
		{
			System.Threading.Thread.CurrentThread.CurrentUICulture = m_EnglishCulture;
			UpdateUI ();
		}

		private void françaisToolStripMenuItem_Click (object sender, EventArgs e)
		{
			System.Threading.Thread.CurrentThread.CurrentUICulture = m_FrenchCulture;
			UpdateUI ();
		}

		/// <summary>
		/// GetString resolves each key for the calling thread's current UI culture, so the caller
		/// sets that culture first.
		/// </summary>
		void UpdateUI ()
		{
			butAddPath.Text = m_ResourceManager.GetString ("addPath");
			butRemovePath.Text = m_ResourceManager.GetString ("removePath");
			butSelAll.Text = m_ResourceManager.GetString ("checkAll");
			butToggle.Text = m_ResourceManager.GetString ("toggleAll");
			butFindHobo.Text = m_ResourceManager.GetString ("findHobo");
			butBackup.Text = m_ResourceManager.GetString ("butBackup");
			radioFull.Text = m_ResourceManager.GetString ("full");
			radioIncremental.Text = m_ResourceManager.GetString ("incremental");
			groupSource.Text = m_ResourceManager.GetString ("source");
			groupDestination.Text = m_ResourceManager.GetString ("destination");
			groupType.Text = m_ResourceManager.GetString ("type");

			tt1.SetToolTip (butBackup, m_ResourceManager.GetString ("butBackupTip"));
			tt1.SetToolTip (butFindHobo, m_ResourceManager.GetString ("butFindHoboTip"));
			tt1.SetToolTip (butAddPath, m_ResourceManager.GetString ("butAddPathTip"));
			tt1.SetToolTip (butRemovePath, m_ResourceManager.GetString ("butRemovePathTip"));
			tt1.SetToolTip (butSelAll, m_ResourceManager.GetString ("butSelAllTip"));
			tt1.SetToolTip (butToggle, m_ResourceManager.GetString ("butToggleTip"));
			tt1.SetToolTip (butTarget, m_ResourceManager.GetString ("butTargetTip"));

			// Reference comparison works because the culture is only ever assigned from these two
			// fields.
			if (System.Threading.Thread.CurrentThread.CurrentUICulture == m_FrenchCulture)
				toolStripDDLang.Image = global::HoboGui.Properties.Resources.fr;
			else
				toolStripDDLang.Image = global::HoboGui.Properties.Resources.en;
		}
	}
}
