/*
 * Checks the form's controls: the English captions, tooltips and flag at start, and the buttons
 * that add, remove, check and toggle sources. It also covers the destination dialog, the language
 * menu and the settings that survive a close. Each test opens a fresh form through Ui.Start, which
 * first clears the saved settings. The one exception is the restart in the last test, which passes
 * true to keep them.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using HoboGui.Properties;
using WindowsFormsApplication1;
using Xunit;

namespace HoboGui.Tests
{
	public class HoboFormTests
	{
		static ToolStripDropDownButton Flag (hoboForm form)
		{
			// The language menu is the status strip's drop-down item toolStripDDLang, and its
			// image shows the current flag.
			return (ToolStripDropDownButton)Ui.Get<StatusStrip> (form, "statusStrip1").Items["toolStripDDLang"];
		}

		static bool Shows (ToolStripItem item, Bitmap flag)
		{
			// Only the top-left pixel of the item's image is compared with the same pixel of the
			// flag bitmap, so two flags are told apart by that single pixel.
			return ((Bitmap)item.Image).GetPixel (0, 0).ToArgb () == flag.GetPixel (0, 0).ToArgb ();
		}

		[Fact]
		public void StartShowsEnglishCaptionsTooltipsAndFlag ()
		{
			using (hoboForm form = Ui.Start ()) {
				Assert.Equal ("Hobo GUI v1.0", form.Text);
				Assert.Equal ("Add", Ui.Get<Button> (form, "butAddPath").Text);
				Assert.Equal ("Source(s)", Ui.Get<GroupBox> (form, "groupSource").Text);
				ToolTip  tips = (ToolTip)Ui.Field (form, "tt1");
				Assert.Equal ("Performs the backup with the current settings.", tips.GetToolTip (Ui.Get<Button> (form, "butBackup")));
				Assert.StartsWith ("This button allows for...\n", tips.GetToolTip (Ui.Get<Button> (form, "butToggle")));
				Assert.True (Shows (Flag (form), Resources.en));
				Assert.True (Ui.Get<RadioButton> (form, "radioFull").Checked);
			}
		}

		[Fact]
		public void AddPutsTheChosenFolderCheckedInTheList ()
		{
			using (hoboForm form = Ui.Start ()) {
				CheckedListBox  sources = Ui.Get<CheckedListBox> (form, "sourcePaths");
				string  dir = Ui.NewFolder ();
				// Passing null cancels the folder dialog, and the list must then stay empty.
				Ui.ChooseFolder (Ui.Get<Button> (form, "butAddPath"), null);
				Assert.Empty (sources.Items.Cast<object> ());

				Ui.ChooseFolder (Ui.Get<Button> (form, "butAddPath"), dir);
				// The chosen folder is added as its path string and comes in checked.
				Assert.Equal (new object[] { dir }, sources.Items.Cast<object> ());
				Assert.True (sources.GetItemChecked (0));
			}
		}

		static CheckedListBox ThreeSources (hoboForm form)
		{
			CheckedListBox  sources = Ui.Get<CheckedListBox> (form, "sourcePaths");
			// One unchecked source between two checked ones gives each list test its own
			// expectation. Removing index 1 leaves a and c, Check All gives 3 checked, and Toggle
			// leaves only b checked.
			sources.Items.Add ("a", true);
			sources.Items.Add ("b", false);
			sources.Items.Add ("c", true);
			return sources;
		}

		[Fact]
		public void RemoveDropsEverySelectedSource ()
		{
			using (hoboForm form = Ui.Start ()) {
				CheckedListBox  sources = ThreeSources (form);
				sources.SetSelected (1, true);
				Ui.Get<Button> (form, "butRemovePath").PerformClick ();
				Assert.Equal (new object[] { "a", "c" }, sources.Items.Cast<object> ());
			}
		}

		[Fact]
		public void CheckAllChecksEverySource ()
		{
			using (hoboForm form = Ui.Start ()) {
				CheckedListBox  sources = ThreeSources (form);
				Ui.Get<Button> (form, "butSelAll").PerformClick ();
				Assert.Equal (3, sources.CheckedItems.Count);
			}
		}

		[Fact]
		public void ToggleInvertsEveryCheck ()
		{
			using (hoboForm form = Ui.Start ()) {
				CheckedListBox  sources = ThreeSources (form);
				Ui.Get<Button> (form, "butToggle").PerformClick ();
				Assert.Equal (new object[] { "b" }, sources.CheckedItems.Cast<object> ());
			}
		}

		[Fact]
		public void DestinationDialogStartsAtTheCurrentOneAndShowsTheChoice ()
		{
			using (hoboForm form = Ui.Start ()) {
				Button  target = Ui.Get<Button> (form, "butTarget");
				string  first = Ui.NewFolder (), second = Ui.NewFolder ();
				Ui.ChooseFolder (target, first);
				Assert.Equal (first, Ui.Get<TextBox> (form, "labelTarget").Text);

				// ChooseFolder returns the path the dialog opened at, so this asserts that the
				// second opening starts at the first choice.
				Assert.Equal (first, Ui.ChooseFolder (target, second));
				Assert.Equal (second, Ui.Get<TextBox> (form, "labelTarget").Text);
			}
		}

		[Fact]
		public void LanguageSwitchesCaptionsTooltipsAndFlag ()
		{
			using (hoboForm form = Ui.Start ()) {
				ToolStripDropDownButton  flag = Flag (form);
				Button  add = Ui.Get<Button> (form, "butAddPath");
				ToolTip  tips = (ToolTip)Ui.Field (form, "tt1");

				flag.DropDownItems["françaisToolStripMenuItem"].PerformClick ();
				Assert.Equal ("Ajouter", add.Text);
				Assert.Equal ("Complète", Ui.Get<RadioButton> (form, "radioFull").Text);
				Assert.StartsWith ("Ajoute", tips.GetToolTip (add));
				Assert.True (Shows (flag, Resources.fr));

				// Switching back to English must restore both the caption and the flag, so the
				// language change works in both directions.
				flag.DropDownItems["englishToolStripMenuItem"].PerformClick ();
				Assert.Equal ("Add", add.Text);
				Assert.True (Shows (flag, Resources.en));
			}
		}

		[Fact]
		public void ClosingSavesTheStateThatTheNextStartRestores ()
		{
			string  hobo = Ui.NewFolder (), target = Ui.NewFolder ();
			using (hoboForm form = Ui.Start ()) {
				CheckedListBox  sources = ThreeSources (form);
				Ui.Get<RadioButton> (form, "radioIncremental").Checked = true;
				Ui.ChooseFolder (Ui.Get<Button> (form, "butTarget"), target);
				Ui.ChooseFolder (Ui.Get<Button> (form, "butFindHobo"), hobo);
				Flag (form).DropDownItems["françaisToolStripMenuItem"].PerformClick ();
				// Everything set before Close is expected back after the restart: the source
				// items, incremental mode, the destination, the Hobo folder, the French captions
				// and the window position.
				form.Location = new Point (40, 50);
				form.Close ();
			}
			// Passing true keeps the settings that Ui.Start otherwise deletes from the registry
			// key Software\HoboGui, so this form reads what the first one saved on closing.
			using (hoboForm form = Ui.Start (true)) {
				Assert.Equal (new object[] { "a", "b", "c" }, Ui.Get<CheckedListBox> (form, "sourcePaths").Items.Cast<object> ());
				Assert.True (Ui.Get<RadioButton> (form, "radioIncremental").Checked);
				Assert.Equal (target, Ui.Get<TextBox> (form, "labelTarget").Text);
				// strHoboPath is a private field, so it is read by reflection through Ui.Field.
				Assert.Equal (hobo, Ui.Field (form, "strHoboPath"));
				Assert.Equal ("Ajouter", Ui.Get<Button> (form, "butAddPath").Text);
				Assert.Equal (new Point (40, 50), form.Location);
			}
		}
	}
}
