/*
 * Checks that the main form's settings follow their enabling rules and are kept across a restart,
 * with each test driving a FormHarness in the working folder. Get finds controls and fields by
 * name, and Log reads a log list. Answer handles the file dialogs and message boxes that a click
 * opens. The checks after Restart show which settings the form keeps in its INI file. Tests that
 * need Link2 images reuse Link2Tests.Link2Ini to write them.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class SettingsTests
{
    /// <summary>
    /// Joins the lines with newlines and ends the text with one, the same shape Link2Ini returns.
    /// </summary>
    static string Ini(params string[] lines)
    {
        return string.Join("\n", lines) + "\n";
    }

    [Fact]
    public void StartsWithoutIniAndRestoresTheLastTab()
    {
        // With no INI text the form opens on the Settings tab, in normal mode.
        using (var h = new FormHarness())
        {
            Assert.Same(h.Get<TabPage>("SETTINGS"), h.Get<TabControl>("ModeTabControl").SelectedTab);
            Assert.Equal("Settings", h.Get<ToolStripStatusLabel>("ModeStatusLabel").Text);
            Assert.True(h.Get<ToolStripMenuItem>("normalToolStripMenuItem").Checked);
            h.SelectTab("PROG");
            // Selecting PROG and restarting shows that the last tab is saved as LastTab in the INI
            // file and restored from it.
            h.Restart();
            Assert.Same(h.Get<TabPage>("PROG"), h.Get<TabControl>("ModeTabControl").SelectedTab);
            Assert.Contains("LastTab = PROG", File.ReadAllText(FormHarness.Ini));
        }
        // An INI that names HDR as LastTab selects that tab at start and sets the mode label to
        // match.
        using (var h = new FormHarness(Ini("[DFUUTIL]", "LastTab = HDR")))
        {
            Assert.Same(h.Get<TabPage>("HDR"), h.Get<TabControl>("ModeTabControl").SelectedTab);
            Assert.Equal("HDR/RAW mode", h.Get<ToolStripStatusLabel>("ModeStatusLabel").Text);
        }
    }

    [Fact]
    public void HdrRawPicksAFileAndGeneratesTheHeader()
    {
        using (var h = new FormHarness())
        {
            h.SelectTab("HDR");
            var file = h.Get<TextBox>("RAWfileTextBox");
            // A file name that does not exist is rejected: the box is emptied and the log gives
            // the reason.
            file.Text = "missing.bin";
            Assert.Equal("", file.Text);
            Assert.Contains("Input file (missing.bin) does not exist", h.Log());

            byte[] image = Enumerable.Range(0, 1000).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllBytes("raw.bin", image);
            // Deleting any older header file first ensures the bytes read below come from this
            // click.
            File.Delete("raw.bin.hdr");
            // The browse dialog is answered with the full path, yet the box shows only the name
            // relative to the working folder.
            FormHarness.Answer(() => h.Get<Button>("RAWfileBrowseButton").PerformClick(), Path.Combine(FormHarness.Dir, "raw.bin"));
            Assert.Equal("raw.bin", file.Text);
            h.Get<CheckBox>("RAWAutoVerifyCheckBox").Checked = true;
            h.Get<CheckBox>("RAWAutoGenHeaderCheckBox").Checked = true;
            h.Get<Button>("GenBinFileHeaderbutton").PerformClick();
            byte[] hdr = File.ReadAllBytes("raw.bin.hdr");
            // The output is a 16-byte header followed by the 1000 input bytes unchanged, 1016
            // bytes in all.
            Assert.Equal(new byte[] { 0xDA, 0xFF, 2, 0, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF }, hdr.Take(16));
            Assert.Equal(image, hdr.Skip(16));

            // With verify on, a file that already has a header gets no second one.
            file.Text = "raw.bin.hdr";
            // Deleting first means the File.Exists check below shows that this click wrote
            // nothing.
            File.Delete("raw.bin.hdr.hdr");
            h.Get<Button>("GenBinFileHeaderbutton").PerformClick();
            Assert.Contains("File already has a header, aborting...", h.Log());
            Assert.False(File.Exists("raw.bin.hdr.hdr"));

            // The file name and both checkboxes come back after a restart.
            h.Restart();
            Assert.Equal("raw.bin.hdr", h.Get<TextBox>("RAWfileTextBox").Text);
            Assert.True(h.Get<CheckBox>("RAWAutoVerifyCheckBox").Checked);
            Assert.True(h.Get<CheckBox>("RAWAutoGenHeaderCheckBox").Checked);
        }
    }

    [Fact]
    public void ProgStepsAreAddedEditedClearedAndKept()
    {
        using (var h = new FormHarness())
        {
            h.SelectTab("PROG");
            Assert.False(h.Get<TextBox>("ProgAlgoTextBox").Enabled);
            // Eleven clicks against a limit of ten: the last click is refused with a logged
            // message. The step selector stops at 9 because steps are counted from 0.
            for (int i = 0; i < 11; i++)
            {
                h.Get<Button>("ProgAddStepButton").PerformClick();
            }
            Assert.Contains("There is a limit of 10 steps for programming setup!", h.Log());
            Assert.Equal(9m, h.Get<NumericUpDown>("ProgStepUpDown").Value);

            h.Get<NumericUpDown>("ProgStepUpDown").Value = 1;
            // A new step's execute address starts at 0x00000000.
            Assert.Equal("0x00000000", h.Get<TextBox>("ExecAddrTextBox").Text);
            File.WriteAllBytes("image1.bin", new byte[] { 1 });
            FormHarness.Answer(() => h.Get<Button>("ProgFileBrowseButton").PerformClick(), Path.Combine(FormHarness.Dir, "image1.bin"));
            h.Get<TextBox>("ProgAlgoTextBox").Text = "algo.bin";
            h.Get<TextBox>("ProgOffsetTextBox").Text = "0x1A000000";
            h.Get<TextBox>("ProgSizeTextBox").Text = "0x00010000";
            h.Get<TextBox>("ParamSizeTextBox").Text = "0x00000005";
            h.Get<RadioButton>("progRegionEraseRadio").Checked = true;
            h.Get<CheckBox>("ProgInsertCheckSum").Checked = true;
            h.Get<CheckBox>("verifyCheckbox").Checked = true;
            h.Get<RadioButton>("ProgExecRadio").Checked = true;
            h.Get<TextBox>("ExecAddrTextBox").Text = "0x1A000100";
            // Checking checkBoxReadState disables the erase group. It is unchecked again before
            // the step's other settings are checked after the restart.
            h.Get<CheckBox>("checkBoxReadState").Checked = true;
            Assert.False(h.Get<GroupBox>("ProgEraseGroupBox").Enabled);
            h.Get<CheckBox>("checkBoxReadState").Checked = false;

            // Clearing from step 3 leaves steps 0 to 2.
            h.Get<NumericUpDown>("ProgStepUpDown").Value = 3;
            // Step 3 was never edited, so its algorithm box is empty.
            Assert.Equal("", h.Get<TextBox>("ProgAlgoTextBox").Text);
            h.Get<Button>("ProgClearSteps").PerformClick();
            // Steps 3 to 9 are removed, seven in all, which leaves ProgMaxSteps at 3.
            Assert.Contains("7 steps have been cleared", h.Log());
            Assert.Equal(3, h.Get<int>("ProgMaxSteps"));

            // The timeouts have a floor of 2 seconds.
            foreach (var name in new[] { "to_erase_all", "to_prog_all", "to_read_all", "to_stage2num" })
            {
                // Each timeout set to 1 reads back as 2.
                h.Get<NumericUpDown>(name).Value = 1;
                Assert.Equal(2m, h.Get<NumericUpDown>(name).Value);
            }
            h.Get<NumericUpDown>("to_erase_all").Value = 45;
            h.Get<CheckBox>("ProgAutoStart").Checked = true;

            // After the restart, the step count, the timeout of 45, the raised floor value of 2,
            // auto start and every field of step 1 are as they were set.
            h.Restart();
            Assert.Equal(3, h.Get<int>("ProgMaxSteps"));
            Assert.Equal(45m, h.Get<NumericUpDown>("to_erase_all").Value);
            Assert.Equal(2m, h.Get<NumericUpDown>("to_stage2num").Value);
            Assert.True(h.Get<CheckBox>("ProgAutoStart").Checked);
            h.Get<NumericUpDown>("ProgStepUpDown").Value = 1;
            Assert.Equal("algo.bin", h.Get<TextBox>("ProgAlgoTextBox").Text);
            Assert.Equal("image1.bin", h.Get<TextBox>("ProgFileTextBox").Text);
            Assert.Equal("0x1A000000", h.Get<TextBox>("ProgOffsetTextBox").Text);
            Assert.Equal("0x00010000", h.Get<TextBox>("ProgSizeTextBox").Text);
            Assert.Equal("0x00000005", h.Get<TextBox>("ParamSizeTextBox").Text);
            Assert.True(h.Get<RadioButton>("progRegionEraseRadio").Checked);
            Assert.True(h.Get<CheckBox>("ProgInsertCheckSum").Checked);
            Assert.True(h.Get<CheckBox>("verifyCheckbox").Checked);
            Assert.True(h.Get<RadioButton>("ProgExecRadio").Checked);
            Assert.Equal("0x1A000100", h.Get<TextBox>("ExecAddrTextBox").Text);

            // Clearing at step 0 removes every step; new steps keep none of their options.
            h.Get<NumericUpDown>("ProgStepUpDown").Value = 0;
            // Choosing erase-device before clearing shows that the next new step does not inherit
            // it: that step starts with no erase.
            h.Get<RadioButton>("ProgEraseDeviceRadio").Checked = true;
            h.Get<Button>("ProgClearSteps").PerformClick();
            Assert.Equal(0, h.Get<int>("ProgMaxSteps"));
            // With no steps left, the algorithm browse button is disabled.
            Assert.False(h.Get<Button>("ProgAlgoBrowseButton").Enabled);
            h.Get<Button>("ProgAddStepButton").PerformClick();
            Assert.True(h.Get<RadioButton>("progNoEraseRadio").Checked);
            // A second new step also starts with checksum and verify turned off.
            h.Get<Button>("ProgAddStepButton").PerformClick();
            Assert.False(h.Get<CheckBox>("ProgInsertCheckSum").Checked);
            Assert.False(h.Get<CheckBox>("verifyCheckbox").Checked);
        }
    }

    [Fact]
    public void OtpOptionsFollowTheEnableRulesAndAreKept()
    {
        using (var h = new FormHarness())
        {
            h.SelectTab("SETTINGS");
            // The OTP options stay disabled until otpFeatureEnableCheckbox is checked. After that,
            // each file box or combo box is enabled only by its own checkbox.
            Assert.False(h.Get<CheckBox>("progOTP1EnableCheckbox").Enabled);
            h.Get<CheckBox>("otpFeatureEnableCheckbox").Checked = true;
            Assert.True(h.Get<CheckBox>("progOTP1EnableCheckbox").Enabled);
            Assert.False(h.Get<TextBox>("otp1FileTextBox").Enabled);
            h.Get<CheckBox>("progOTP1EnableCheckbox").Checked = true;
            Assert.True(h.Get<TextBox>("otp1FileTextBox").Enabled);
            h.Get<CheckBox>("vendorUsbIdEnableCheckbox").Checked = true;
            Assert.True(h.Get<TextBox>("userVendorIdTextbox").Enabled);
            h.Get<CheckBox>("bootSourceEnableCheckbox").Checked = true;
            Assert.True(h.Get<ComboBox>("bootSourceCombobox").Enabled);
            // Boot source index 2 is checked again after the restart.
            h.Get<ComboBox>("bootSourceCombobox").SelectedIndex = 2;
            h.Get<CheckBox>("gp21ProgEnableCheckbox").Checked = true;
            Assert.True(h.Get<Button>("gp21ProgEnableTextFileButton").Enabled);
            File.WriteAllBytes("gp21.bin", new byte[] { 1 });
            // The GP21 file is picked through its dialog, and the box shows only the file name.
            FormHarness.Answer(() => h.Get<Button>("gp21ProgEnableTextFileButton").PerformClick(), Path.Combine(FormHarness.Dir, "gp21.bin"));
            Assert.Equal("gp21.bin", h.Get<TextBox>("gp21ProgEnableTextFileBox").Text);
            // Four more options are checked so the restart can show that they are kept.
            foreach (var name in new[] { "simOTPCheckbox", "OTP1LockcheckBox", "jtagDisableCheckbox", "gp22ProgEnableCheckbox" })
            {
                h.Get<CheckBox>(name).Checked = true;
            }
            // The fuse chain needs the confirmation, which any option change clears.
            Assert.False(h.Get<CheckBox>("progFuseChainCheckbox").Enabled);
            h.Get<CheckBox>("OTPEnableAreYouSureCheckbox").Checked = true;
            Assert.True(h.Get<CheckBox>("progFuseChainCheckbox").Enabled);

            // After the restart, every checked option, the boot source and the GP21 file name
            // return. OTP2 lock was never checked and stays off, and the fuse chain checkbox is
            // disabled again.
            h.Restart();
            foreach (var name in new[] { "otpFeatureEnableCheckbox", "progOTP1EnableCheckbox", "vendorUsbIdEnableCheckbox", "bootSourceEnableCheckbox",
                                         "gp21ProgEnableCheckbox", "gp22ProgEnableCheckbox", "simOTPCheckbox", "OTP1LockcheckBox", "jtagDisableCheckbox" })
            {
                Assert.True(h.Get<CheckBox>(name).Checked, name);
            }
            Assert.False(h.Get<CheckBox>("OTP2LockcheckBox").Checked);
            Assert.Equal(2, h.Get<ComboBox>("bootSourceCombobox").SelectedIndex);
            Assert.Equal("gp21.bin", h.Get<TextBox>("gp21ProgEnableTextFileBox").Text);
            Assert.False(h.Get<CheckBox>("progFuseChainCheckbox").Enabled);

            // Turning the feature off also disables the dependent file box and the confirmation
            // checkbox.
            h.Get<CheckBox>("otpFeatureEnableCheckbox").Checked = false;
            Assert.False(h.Get<TextBox>("otp1FileTextBox").Enabled);
            Assert.False(h.Get<CheckBox>("OTPEnableAreYouSureCheckbox").Enabled);
        }
    }

    [Fact]
    public void ModeAndLockMenusAreKeptAndLink2ListsTheIniImages()
    {
        // The default INI is in Link2 mode, so the image list holds its two names in order, with
        // the first one selected.
        using (var h = new FormHarness(Link2Tests.Link2Ini()))
        {
            var list = h.Get<ComboBox>("Link2ProgSelBox");
            Assert.Equal(new[] { "Checksummed image", "Small image" }, list.Items.Cast<string>());
            Assert.Equal(0, list.SelectedIndex);
            Assert.Equal("Description of image 0", h.Get<RichTextBox>("Link2ProgSelDesc").Text.Trim());
            // Choosing image 1 loads its RTF description and its 9-pixel-wide picture. The tab
            // control stays hidden while Link2 mode is on.
            list.SelectedIndex = 1;
            Assert.Equal("Description of image 1", h.Get<RichTextBox>("Link2ProgSelDesc").Text.Trim());
            Assert.Equal(9, h.Get<PictureBox>("Link2PictureBox").Image.Width);
            Assert.False(h.Get<TabControl>("ModeTabControl").Visible);

            // Normal mode shows the tabs and hides the Link2 step panel, and the restart keeps
            // that mode.
            h.Get<ToolStripMenuItem>("normalToolStripMenuItem").PerformClick();
            Assert.True(h.Get<TabControl>("ModeTabControl").Visible);
            Assert.False(h.Get<Panel>("LinkStep2Panel").Visible);
            h.Restart();
            Assert.True(h.Get<ToolStripMenuItem>("normalToolStripMenuItem").Checked);

            // The lock forces Link2 mode and hides the setup menus, across a restart too.
            h.Get<ToolStripMenuItem>("lockUnlockDFUUtilityToolStripMenuItem").PerformClick();
            Assert.True(h.Get<ToolStripMenuItem>("link2ToolStripMenuItem").Checked);
            h.Restart();
            Assert.True(h.Get<ToolStripMenuItem>("lockUnlockDFUUtilityToolStripMenuItem").Checked);
            Assert.True(h.Get<Panel>("LinkStep2Panel").Visible);
            Assert.False(h.Get<ToolStripMenuItem>("operatingModeToolStripMenuItem").Available);
            // Unlocking brings the setup menu back, and normal mode is checked again.
            h.Get<ToolStripMenuItem>("lockUnlockDFUUtilityToolStripMenuItem").PerformClick();
            Assert.True(h.Get<ToolStripMenuItem>("operatingModeToolStripMenuItem").Available);
            Assert.True(h.Get<ToolStripMenuItem>("normalToolStripMenuItem").Checked);
        }
    }

    [Fact]
    public void LogsAreClearedAndSavedAndAnotherIniIsLoaded()
    {
        using (var h = new FormHarness())
        {
            // Locating the INI writes its full path to the main log.
            h.Get<ToolStripMenuItem>("locateINIFileToolStripMenuItem").PerformClick();
            Assert.Contains("DFUUTIL.ini file located at " + FormHarness.Ini, h.Log());
            // A line added straight to the programming list shows that program.log holds only that
            // list, while output.log holds the main log.
            h.Get<ListBox>("progStatusText").Items.Add("programming line");
            h.Get<ToolStripMenuItem>("saveLogsToFilesToolStripMenuItem").PerformClick();
            Assert.Contains("DFUUTIL.ini file located at " + FormHarness.Ini, File.ReadAllLines("output.log"));
            Assert.Equal(new[] { "programming line" }, File.ReadAllLines("program.log"));
            // One button empties both lists.
            h.Get<Button>("ClearTextButton").PerformClick();
            Assert.Empty(h.Log());
            Assert.Empty(h.Log("progStatusText"));

            string other = Path.Combine(FormHarness.Dir, "other.ini");
            // Replacing Link2Mode = 1 with LastTab = HDR gives an INI that selects the HDR tab.
            // Its Link2ImageCount = 1 comes before the default 2, so only one image is listed.
            File.WriteAllText(other, Link2Tests.Link2Ini("Link2ImageCount = 1").Replace("Link2Mode = 1", "LastTab = HDR"));
            // The load dialog is answered with that file. Afterwards the form shows its tab and
            // image list and reports it as the INI in use.
            FormHarness.Answer(() => h.Get<ToolStripMenuItem>("loadToolStripMenuItem").PerformClick(), other);
            Assert.Same(h.Get<TabPage>("HDR"), h.Get<TabControl>("ModeTabControl").SelectedTab);
            Assert.Single(h.Get<ComboBox>("Link2ProgSelBox").Items);
            h.Get<ToolStripMenuItem>("locateINIFileToolStripMenuItem").PerformClick();
            Assert.Contains("DFUUTIL.ini file located at " + other, h.Log());
        }
    }

    [Fact]
    public void TrayMinimizesRestoresAndHelpLinksSurviveNoBrowser()
    {
        using (var h = new FormHarness(Ini("[DFUUTIL]", "NoFirMinMsg = 1")))
        {
            // Minimizing must hide the form from the taskbar within 3 s. If it does not, the
            // window state becomes the assert's message.
            h.Form.WindowState = FormWindowState.Minimized;
            Assert.True(FormHarness.PumpUntil(() => !h.Form.ShowInTaskbar, 3000), h.Form.WindowState.ToString());
            // The tray Restore item puts the form back in the taskbar in the normal window state.
            h.Get<ToolStripMenuItem>("toolStripMenuItemRestore").PerformClick();
            Assert.True(h.Form.ShowInTaskbar);
            Assert.Equal(FormWindowState.Normal, h.Form.WindowState);
            // Each help link is clicked inside Answer, so any dialog it opens is answered, and the
            // form must still be open afterwards.
            foreach (var link in new[] { "helpPagesOnLpcwarecomToolStripMenuItem", "dFUUtilityDownloadPageToolStripMenuItem",
                                         "link2ProgrammingUtilityToolStripMenuItem", "toolStripMenuItemLPCware" })
            {
                FormHarness.Answer(() => h.Get<ToolStripMenuItem>(link).PerformClick());
            }
            Assert.False(h.Form.IsDisposed);
        }
    }

    [Theory]
    [InlineData("CloseButton")]
    [InlineData("exitToolStripMenuItem")]
    [InlineData("toolStripMenuItemShutdown")]
    public void CloseExitAndShutdownEndTheProgram(string control)
    {
        using (var h = new FormHarness())
        {
            // Get<object> fetches either a button or a menu item by name, and each kind is clicked
            // its own way.
            var item = h.Get<object>(control);
            if (item is Button)
            {
                ((Button)item).PerformClick();
            }
            else
            {
                ((ToolStripMenuItem)item).PerformClick();
            }
            // The form must be disposed within 3 s, and the INI must record the tab it was on.
            // That tab is Settings, the tab a form opens on with no INI.
            Assert.True(FormHarness.PumpUntil(() => h.Form.IsDisposed, 3000));
            Assert.Contains("LastTab = SETTINGS", File.ReadAllText(FormHarness.Ini));
        }
    }
}
