/*
 * Drives hoboForm through its Backup button against temporary folders and checks what lands in the
 * destination and what the status label then says. Start points a form at the hobocopy in the
 * test's base directory, a destination and checked sources. Each test then presses Backup through
 * Ui and waits until the button no longer reads HoboGui.running. The cases cover unchecked
 * sources, unreadable folders, incremental runs, a missing hobocopy and cancelling between
 * sources.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WindowsFormsApplication1;
using Xunit;

namespace HoboGui.Tests
{
	public class BackupTests
	{
		// Where the backup of source lands in target: target and the source's path without its root.
		static string Copy (string target, string source, string file)
		{
			// The source's absolute path is joined by plain concatenation, so target /tmp/t/A and
			// source /tmp/t/B give /tmp/t/A/tmp/t/B before file is appended.
			return Path.Combine (target + source, file);
		}

		// A form whose Hobo folder, chosen with "find Hobo", holds the hobocopy stand-in, that backs up the given sources into a new destination.
		static hoboForm Start (string target, params string[] sources)
		{
			hoboForm  form = Ui.Start ();
			Ui.ChooseFolder (Ui.Get<Button> (form, "butFindHobo"), AppDomain.CurrentDomain.BaseDirectory);
			Ui.ChooseFolder (Ui.Get<Button> (form, "butTarget"), target);
			foreach (string source in sources)
				Ui.Get<CheckedListBox> (form, "sourcePaths").Items.Add (source, true);
			return form;
		}

		[Fact]
		public void BackupCopiesTheCheckedSourcesThroughHobocopy ()
		{
			string  target = Ui.NewFolder (), first = Ui.NewFolder ("a.txt", "sub/deeper/b.txt"), second = Ui.NewFolder ("c.txt"), skipped = Ui.NewFolder ("d.txt");
			using (hoboForm form = Start (target, first, skipped, second)) {
				// Index 1 is the skipped folder, because Start adds the sources in the order
				// first, skipped, second; only it is unchecked.
				Ui.Get<CheckedListBox> (form, "sourcePaths").SetItemChecked (1, false);
				Ui.Backup (form);

				// NewFolder writes each file's relative path as its text, so this content shows
				// that the nested file itself was copied.
				Assert.Equal ("sub/deeper/b.txt", File.ReadAllText (Copy (target, first, "sub/deeper/b.txt")));
				Assert.True (File.Exists (Copy (target, first, "a.txt")));
				// Each copied source gets its own backup.xml state file inside its destination
				// folder.
				Assert.True (File.Exists (Copy (target, first, "backup.xml")));
				Assert.True (File.Exists (Copy (target, second, "c.txt")));
				Assert.True (File.Exists (Copy (target, second, "backup.xml")));
				Assert.False (Directory.Exists (target + skipped));
				Assert.Equal (HoboGui.backupDone, Ui.Get<StatusStrip> (form, "statusStrip1").Items["pbLabel"].Text);
			}
		}

		[DllImport ("libc")]
		static extern int chmod (string path, int mode);

		[DllImport ("libc")]
		static extern int seteuid (int uid);

		[Fact]
		public void BackupSkipsFoldersThatMayNotBeRead ()
		{
			string  target = Ui.NewFolder (), source = Ui.NewFolder ("a.txt", "denied/b.txt", "sub/c.txt");
			// Mode 0 takes every permission off the denied folder. The target gets mode 777 (511
			// in decimal) so that the backup can still write into it after dropping privileges.
			chmod (Path.Combine (source, "denied"), 0);
			chmod (target, Convert.ToInt32 ("777", 8));
			using (hoboForm form = Start (target, source)) {
				// root may read any folder: where the tests run as root, the backup runs as nobody
				seteuid (65534);
				try {
					Ui.Backup (form);
				} finally {
					// Restores euid 0 even when the backup throws, so later tests run as before.
					seteuid (0);
				}
				Assert.True (File.Exists (Copy (target, source, "a.txt")));
				Assert.True (File.Exists (Copy (target, source, "sub/c.txt")));
				Assert.False (File.Exists (Copy (target, source, "denied/b.txt")));
				Assert.Equal (HoboGui.backupDone, Ui.Get<StatusStrip> (form, "statusStrip1").Items["pbLabel"].Text);
			}
		}

		[Fact]
		public void IncrementalCopiesOnlyWhatChangedSinceTheLastBackup ()
		{
			string  target = Ui.NewFolder (), source = Ui.NewFolder ("same.txt", "changed.txt");
			using (hoboForm form = Start (target, source)) {
				Ui.Get<RadioButton> (form, "radioIncremental").Checked = true;
				Ui.Backup (form);
				Assert.True (File.Exists (Copy (target, source, "same.txt")));

				// The second run shows whether same.txt is copied again. Its write time predates
				// the time the first run recorded, so it stays absent. changed.txt, rewritten
				// after that run, is copied.
				File.Delete (Copy (target, source, "same.txt"));
				File.WriteAllText (Path.Combine (source, "changed.txt"), "new");
				Ui.Backup (form);
				Assert.Equal ("new", File.ReadAllText (Copy (target, source, "changed.txt")));
				Assert.False (File.Exists (Copy (target, source, "same.txt")));
			}
		}

		[Fact]
		public void BackupWithoutHoboRunsNothingAndSaysWhy ()
		{
			string  target = Ui.NewFolder (), source = Ui.NewFolder ("a.txt");
			using (hoboForm form = Ui.Start ()) {
				Ui.ChooseFolder (Ui.Get<Button> (form, "butTarget"), target);
				Ui.Get<CheckedListBox> (form, "sourcePaths").Items.Add (source, true);
				Button  backup = Ui.Get<Button> (form, "butBackup");
				string[]  texts = null;
				Ui.Answer (() => Ui.MouseUp (backup), box => {
					// Reads every non-public instance field of the modal dialog as a string, with
					// null where it is not one, so the expected message is found without knowing
					// which field holds it.
					texts = box.GetType ().GetFields (BindingFlags.NonPublic | BindingFlags.Instance).Select (f => f.GetValue (box) as string).ToArray ();
					box.Close ();
				});
				Assert.Contains (HoboGui.helpHoboMissing, texts);
				Assert.Equal ("Backup", backup.Text);

				// a Hobo folder without hobocopy.exe: the error is shown, not backupDone
				Ui.ChooseFolder (Ui.Get<Button> (form, "butFindHobo"), Ui.NewFolder ());
				Ui.Backup (form);
				Assert.Contains ("hobocopy.exe", Ui.Get<StatusStrip> (form, "statusStrip1").Items["pbLabel"].Text);
				// Not even a state file may reach the destination.
				Assert.Empty (Directory.GetFileSystemEntries (target));
			}
		}

		[Fact]
		public void CancelStopsBeforeTheNextSource ()
		{
			string  target = Ui.NewFolder (), first = Ui.NewFolder ("a.txt"), second = Ui.NewFolder ("b.txt"), third = Ui.NewFolder ("c.txt");
			using (hoboForm form = Start (target, first, second, third)) {
				Button  backup = Ui.Get<Button> (form, "butBackup");
				ToolStripItem  label = Ui.Get<StatusStrip> (form, "statusStrip1").Items["pbLabel"];
				Ui.MouseUp (backup);
				// The second press comes only once the label shows the full-backup text, while the
				// run is under way. The asserts then expect the first source to be copied and
				// neither later source to be started.
				Ui.Pump (() => label.Text.StartsWith (HoboGui.doFull));
				Ui.MouseUp (backup);
				Ui.Pump (() => backup.Text != HoboGui.running);

				Assert.True (File.Exists (Copy (target, first, "a.txt")));
				Assert.False (Directory.Exists (target + second));
				Assert.False (Directory.Exists (target + third));
				Assert.Equal (HoboGui.backupCancelled, label.Text);
			}
		}
	}
}
