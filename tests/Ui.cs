using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using WindowsFormsApplication1;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace HoboGui.Tests
{
	// Starts hoboForm as Program.Main does and works it as its user would.
	static class Ui
	{
		/// <summary>
		/// One folder per run. The tests share it and the real user registry key, which is why
		/// parallel runs are disabled.
		/// </summary>
		static readonly string  Temp = Path.Combine (Path.GetTempPath (), "hobogui-tests-" + Guid.NewGuid ().ToString ("N"));

		public static hoboForm Start (bool keepState = false)
		{
			if (!keepState)
				Registry.CurrentUser.DeleteSubKeyTree (@"Software\HoboGui", false);
			// BackgroundWorker posts ProgressChanged and RunWorkerCompleted through the context
			// current at RunWorkerAsync. Without a Windows Forms context, they would run off the
			// UI thread.
			SynchronizationContext.SetSynchronizationContext (new WindowsFormsSynchronizationContext ());
			hoboForm  form = new hoboForm ();
			form.Show ();
			return form;
		}

		public static T Get<T> (Form form, string name) where T : Control
		{
			// Searches all children because the controls sit inside group boxes. A missing name
			// throws.
			return (T)form.Controls.Find (name, true)[0];
		}

		public static object Field (object obj, string name)
		{
			return obj.GetType ().GetField (name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue (obj);
		}

		// A new folder holding the given files (paths relative to it), each with its own path as text.
		public static string NewFolder (params string[] files)
		{
			string  dir = Path.Combine (Temp, Guid.NewGuid ().ToString ("N"));
			Directory.CreateDirectory (dir);
			foreach (string file in files) {
				Directory.CreateDirectory (Path.GetDirectoryName (Path.Combine (dir, file)));
				File.WriteAllText (Path.Combine (dir, file), file);
			}
			return dir;
		}

		// Does click, and hands the modal dialog that it opens to answer, which must close it.
		public static void Answer (Action click, Action<Form> answer)
		{
			Form  dialog = null;
			using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer ()) {
				timer.Interval = 50;
				// Ticks run on the UI thread inside the modal loop that click is blocked in.
				timer.Tick += delegate {
					dialog = Application.OpenForms.Cast<Form> ().FirstOrDefault (f => f.Modal);
					if (dialog != null) {
						timer.Stop ();
						answer (dialog);
					}
				};
				timer.Start ();
				click ();
			}
			// Fails when click opened no modal form.
			Assert.NotNull (dialog);
		}

		// Clicks button and chooses path in the folder dialog that it opens, or cancels the dialog when path is null.
		// Gives the folder that the dialog started at.
		public static string ChooseFolder (Button button, string path)
		{
			string  start = null;
			Answer (button.PerformClick, dialog => {
				// The dialog's form holds its FolderBrowserDialog in the private field owner.
				FolderBrowserDialog  browser = (FolderBrowserDialog)Field (dialog, "owner");
				start = browser.SelectedPath;
				if (path == null)
					dialog.CancelButton.PerformClick ();
				else {
					browser.SelectedPath = path;
					dialog.AcceptButton.PerformClick ();
				}
			});
			return start;
		}

		public static void MouseUp (Button button)
		{
			// The backup handler listens to MouseUp, which PerformClick does not raise.
			typeof (Control).GetMethod ("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke (button, new object[] { new MouseEventArgs (MouseButtons.Left, 1, 5, 5, 0) });
		}

		public static void Pump (Func<bool> done)
		{
			for (DateTime  end = DateTime.Now.AddSeconds (60); !done (); Thread.Sleep (10)) {
				Assert.True (DateTime.Now < end, "timed out");
				// Lets the posted progress and completion callbacks run. The wait gives up after
				// 60 seconds.
				Application.DoEvents ();
			}
		}

		// Clicks Backup and waits until the backup ends.
		public static void Backup (hoboForm form)
		{
			Button  backup = Get<Button> (form, "butBackup");
			MouseUp (backup);
			// RunWorkerCompleted sets the text back when the backup ends.
			Pump (() => backup.Text != HoboGui.running);
		}
	}
}
