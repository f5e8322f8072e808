/*
 * Saves and restores the programming-step list and the OTP settings through the SecIni INI
 * wrapper, edits that step list through one shared set of controls, and switches the form between
 * its normal layout and the Link 2 layout. ProgStep selects which element of every per-step array
 * the controls show. ProgUpdate copies that element into the controls, and each control's change
 * handler writes its value back into the same element, so ProgStep must be settled before those
 * handlers run. ProgAddStepButton_Click, ProgClearSteps_Click and ProgStepUpDown_ValueChanged
 * change ProgMaxSteps and ProgStep as the list grows, shrinks or is browsed. OTP check boxes store
 * their state in fields and call updateOTPControls, which works out from the master OTP flag and
 * the confirmation box which dependent controls are enabled.
 */
using LPCDevice;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO.Ports;

namespace LPCDfu
{
    public partial class LPCDfuFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Restores the programming setup from the "PROG Mode" section. All reads run in sequence
        /// inside one try, so if any read, conversion or control assignment throws, the remaining
        /// keys are skipped without a message and the values already assigned stay in place.
        /// Setting a NumericUpDown Value outside the control's Minimum and Maximum throws, so an
        /// out-of-range timeout in the file also ends the load here.
        /// </summary>
        void LoadProgIniState()
        {
            try
            {
                // ProgMaxSteps goes through Convert.ToInt32 rather than StringToInt, so stored
                // text that is not a whole number throws and ends the load before any timeout is
                // read.
                ProgMaxSteps = Convert.ToInt32(SecIni.IniReadValue("PROG Mode", "ProgMaxSteps"));
                eraseAllTimeout = SecIni.StringToInt(SecIni.IniReadValue("PROG Mode", "EraseTimeout"));
                // Assigning Value raises the matching ValueChanged handler when the value differs,
                // which applies its own floor of 2 and calls ProgUpdate with whatever ProgStep
                // currently holds.
                this.to_erase_all.Value = eraseAllTimeout;
                ProgAllTimeout = SecIni.StringToInt(SecIni.IniReadValue("PROG Mode", "ProgTimeout"));
                this.to_prog_all.Value = ProgAllTimeout;
                ReadAllTimeout = SecIni.StringToInt(SecIni.IniReadValue("PROG Mode", "ReadTimeout"));
                this.to_read_all.Value = ReadAllTimeout;
                ProgAutoStartState = SecIni.StringToBool(SecIni.IniReadValue("PROG Mode", "ProgAutoStartState"));
                ProgAutoStart.Checked = ProgAutoStartState;
                ProgHoldOnResetState = SecIni.StringToBool(SecIni.IniReadValue("PROG Mode", "ProgHoldOnResetState"));
                ProgHoldOnResetCheckbox.Checked = ProgHoldOnResetState;
                Stage2Timeout = SecIni.StringToInt(SecIni.IniReadValue("PROG Mode", "Stage2Timeout"));
                // Same floor as to_stage2num_ValueChanged: a stored 0 or 1 becomes 2 before it
                // reaches the control.
                if (Stage2Timeout < 2)
                {
                    Stage2Timeout = 2;
                }
                this.to_stage2num.Value = Stage2Timeout;
                // With no steps stored, ProgStep and the per-step arrays keep their current values
                // and the step controls are not enabled.
                if (ProgMaxSteps > 0)
                {
                    ProgStep = SecIni.StringToInt(SecIni.IniReadValue("PROG Mode", "ProgStep"));
                    // Per-step keys carry the step index as a suffix, so step 2's image path is
                    // read from ProgImagePath2. These names must match the ones SaveProgIniState
                    // writes, including VerifyImage and ProgParameter, which differ from their
                    // field names. The arrays must hold at least ProgMaxSteps entries; an index
                    // past their end throws and lands in the catch.
                    for (int i = 0; i < ProgMaxSteps; i++)
                    {
                        progReadOnlyMode[i] = SecIni.StringToBool(SecIni.IniReadValue("PROG Mode", "progReadOnlyMode" + i.ToString()));
                        ProgAlgopath[i] = SecIni.IniReadValue("PROG Mode", "ProgAlgopath" + i.ToString());
                        ProgImagePath[i] = SecIni.IniReadValue("PROG Mode", "ProgImagePath" + i.ToString());
                        ProgHexAddress[i] = SecIni.IniReadValue("PROG Mode", "ProgHexAddress" + i.ToString());
                        ProgHexSize[i] = SecIni.IniReadValue("PROG Mode", "ProgHexSize" + i.ToString());
                        ProgParameters[i] = SecIni.IniReadValue("PROG Mode", "ProgParameter" + i.ToString());
                        ProgRegionErase[i] = SecIni.StringToBool(SecIni.IniReadValue("PROG Mode", "ProgRegionErase" + i.ToString()));
                        ProgDeviceErase[i] = SecIni.StringToBool(SecIni.IniReadValue("PROG Mode", "ProgDeviceErase" + i.ToString()));
                        ProgImageGenCksum[i] = SecIni.StringToBool(SecIni.IniReadValue("PROG Mode", "ProgImageGenCksum" + i.ToString()));
                        ProgverifyImage[i] = SecIni.StringToBool(SecIni.IniReadValue("PROG Mode", "VerifyImage" + i.ToString()));
                        progExecAddr[i] = SecIni.IniReadValue("PROG Mode", "ProgExecAddr" + i.ToString());
                        progRadioState[i] = SecIni.StringToInt(SecIni.IniReadValue("PROG Mode", "progRadioState" + i.ToString()));
                    }
                    // ProgUpdate sets the up-down control to the stored ProgStep, and its handler
                    // pulls a value past the last step back to ProgMaxSteps - 1. For example, a
                    // stored ProgStep of 7 with 3 steps ends up showing step 2.
                    ProgUpdate();
                    ProgEnableDisableAll(true);
                }
            }
            catch (System.Exception)
            {
                return;
            }
        }

        /// <summary>
        /// Writes every OTP check box state, the boot source index and the OTP and GP file paths to
        /// the "OTP Programming" section. The state fields are written rather than the live check
        /// boxes, so this relies on each CheckedChanged handler below having copied its box into
        /// its field. Key names are written exactly as spelled here, such as
        /// jtajDisableCheckboxState and otp21FilePath, and whatever reads them back must use the
        /// same spelling.
        /// </summary>
        void SaveOtpIniState()
        {
            SecIni.IniWriteValue("OTP Programming", "simOTPCheckboxState", SecIni.boolToString(simOTPCheckboxState));
            SecIni.IniWriteValue("OTP Programming", "otpFeatureEnableCheckboxState", SecIni.boolToString(otpFeatureEnableCheckboxState));
            SecIni.IniWriteValue("OTP Programming", "progOTP1CheckboxState", SecIni.boolToString(progOTP1CheckboxState));
            SecIni.IniWriteValue("OTP Programming", "progOTP2CheckboxState", SecIni.boolToString(progOTP2CheckboxState));
            SecIni.IniWriteValue("OTP Programming", "OTP1LockcheckBoxState", SecIni.boolToString(OTP1LockcheckBoxState));
            SecIni.IniWriteValue("OTP Programming", "OTP2LockcheckBoxState", SecIni.boolToString(OTP2LockcheckBoxState));
            SecIni.IniWriteValue("OTP Programming", "vendorUsbIdEnableCheckboxState", SecIni.boolToString(vendorUsbIdEnableCheckboxState));
            SecIni.IniWriteValue("OTP Programming", "bootSourceEnableCheckboxState", SecIni.boolToString(bootSourceEnableCheckboxState));
            SecIni.IniWriteValue("OTP Programming", "jtajDisableCheckboxState", SecIni.boolToString(jtagDisableCheckboxState));
            SecIni.IniWriteValue("OTP Programming", "gp21ProgEnableCheckboxState", SecIni.boolToString(gp21ProgEnableCheckboxState));
            SecIni.IniWriteValue("OTP Programming", "gp22ProgEnableCheckboxState", SecIni.boolToString(gp22ProgEnableCheckboxState));
            // SelectedIndex is -1 when no boot source is selected, and that -1 is what gets
            // stored.
            SecIni.IniWriteValue("OTP Programming", "bootSource", this.bootSourceCombobox.SelectedIndex.ToString());
            SecIni.IniWriteValue("OTP Programming", "userProductId", this.userProductIdTextbox.Text);
            SecIni.IniWriteValue("OTP Programming", "userVendorId", this.userVendorIdTextbox.Text);
            SecIni.IniWriteValue("OTP Programming", "otp1FilePath", this.otp1FileTextBox.Text);
            SecIni.IniWriteValue("OTP Programming", "otp21FilePath", this.otp2FileTextBox.Text);
            SecIni.IniWriteValue("OTP Programming", "gp21ProgFilePath", gp21ProgEnableTextFileBox.Text);
            SecIni.IniWriteValue("OTP Programming", "gp22ProgFilePath", gp22ProgEnableTextFileBox.Text);
        }


        /// <summary>
        /// Mirror of LoadProgIniState: it writes the same keys in the same section, so a key name
        /// changed in one method must also be changed in the other.
        /// </summary>
        void SaveProgIniState()
        {
            SecIni.IniWriteValue("PROG Mode", "ProgMaxSteps", ProgMaxSteps.ToString());
            SecIni.IniWriteValue("PROG Mode", "EraseTimeout", SecIni.intToString(eraseAllTimeout));
            SecIni.IniWriteValue("PROG Mode", "ProgTimeout", SecIni.intToString(ProgAllTimeout));
            SecIni.IniWriteValue("PROG Mode", "ReadTimeout", SecIni.intToString(ReadAllTimeout));
            SecIni.IniWriteValue("PROG Mode", "Stage2Timeout", SecIni.intToString(Stage2Timeout));
            SecIni.IniWriteValue("PROG Mode", "ProgAutoStartState", SecIni.boolToString(ProgAutoStartState));
            SecIni.IniWriteValue("PROG Mode", "ProgHoldOnResetState", SecIni.boolToString(ProgHoldOnResetState));
            // Only indices below ProgMaxSteps are written. Keys left from an earlier, longer list
            // are not overwritten here, and LoadProgIniState reads only as many steps as the
            // stored ProgMaxSteps says.
            if (ProgMaxSteps > 0)
            {
                SecIni.IniWriteValue("PROG Mode", "ProgStep", ProgStep.ToString());
                for (int i = 0; i < ProgMaxSteps; i++)
                {
                    SecIni.IniWriteValue("PROG Mode", "progReadOnlyMode" + i.ToString(), SecIni.boolToString(progReadOnlyMode[i]));
                    SecIni.IniWriteValue("PROG Mode", "ProgAlgopath" + i.ToString(), ProgAlgopath[i]);
                    SecIni.IniWriteValue("PROG Mode", "ProgImagePath" + i.ToString(), ProgImagePath[i]);
                    SecIni.IniWriteValue("PROG Mode", "ProgHexAddress" + i.ToString(), ProgHexAddress[i]);
                    SecIni.IniWriteValue("PROG Mode", "ProgHexSize" + i.ToString(), ProgHexSize[i]);
                    SecIni.IniWriteValue("PROG Mode", "ProgParameter" + i.ToString(), ProgParameters[i]);
                    SecIni.IniWriteValue("PROG Mode", "ProgRegionErase" + i.ToString(), SecIni.boolToString(ProgRegionErase[i]));
                    SecIni.IniWriteValue("PROG Mode", "ProgDeviceErase" + i.ToString(), SecIni.boolToString(ProgDeviceErase[i]));
                    SecIni.IniWriteValue("PROG Mode", "ProgImageGenCksum" + i.ToString(), SecIni.boolToString(ProgImageGenCksum[i]));
                    SecIni.IniWriteValue("PROG Mode", "VerifyImage" + i.ToString(), SecIni.boolToString(ProgverifyImage[i]));
                    SecIni.IniWriteValue("PROG Mode", "ProgExecAddr" + i.ToString(), progExecAddr[i]);
                    SecIni.IniWriteValue("PROG Mode", "progRadioState" + i.ToString(), SecIni.intToString(progRadioState[i]));
                }
            }
        }

        /// <summary>
        /// Appends a step with default values and selects it. Example: with 3 steps, ProgMaxSteps
        /// becomes 4 and ProgStep becomes 3. The new step has no files, address 0x00000000, size
        /// 0x00008000, no erase, no checksum, no verify and no post-program action.
        /// </summary>
        private void ProgAddStepButton_Click(object sender, System.EventArgs e)
        {
            // Checked before anything changes, so at the limit both the list and the selection
            // stay as they are.
            if (ProgMaxSteps >= MAXPROGSTEPS)
            {
                TextWindowOut("There is a limit of " + MAXPROGSTEPS + " steps for programming setup!");
                return;
            }
            // Enabling the step controls matters when the list was empty, because
            // ProgClearSteps_Click disables them when it clears from the first step.
            ProgEnableDisableAll(true);
            // The count is raised before ProgUpdate runs. The up-down handler that ProgUpdate
            // triggers clamps ProgStep to ProgMaxSteps - 1, and with the old count it would pull
            // the selection back to the previous last step.
            ProgMaxSteps++;
            ProgStep = ProgMaxSteps - 1;
            progReadOnlyMode[ProgStep] = false;
            ProgAlgopath[ProgStep] = "";
            ProgImagePath[ProgStep] = "";
            ProgHexAddress[ProgStep] = "0x00000000";
            ProgHexSize[ProgStep] = "0x00008000";
            ProgParameters[ProgStep] = "0x00000000";
            ProgRegionErase[ProgStep] = false;
            ProgDeviceErase[ProgStep] = false;
            ProgImageGenCksum[ProgStep] = false;
            ProgverifyImage[ProgStep] = false;
            // Stored straight into progExecAddr: the box may already show this value, and then
            // no change event would store it. ProgUpdate shows it in the box.
            progExecAddr[ProgStep] = "0x00000000";
            progRadioState[ProgStep] = 0; // default none
            ProgUpdate();
        }

        /// <summary>
        /// Enables or disables every step-editing control together, along with the auto-start and
        /// hold-on-reset boxes.
        /// </summary>
        void ProgEnableDisableAll(bool enable)
        {
            this.ProgStepUpDown.Enabled = enable;
            this.ProgAlgoTextBox.Enabled = enable;
            this.ProgFileTextBox.Enabled = enable;
            this.ProgOffsetTextBox.Enabled = enable;
            this.ProgClearSteps.Enabled = enable;
            this.progNoEraseRadio.Enabled = enable;
            this.progRegionEraseRadio.Enabled = enable;
            this.ProgEraseDeviceRadio.Enabled = enable;
            this.ProgSizeTextBox.Enabled = enable;
            this.ParamSizeTextBox.Enabled = enable;
            this.ProgInsertCheckSum.Enabled = enable;
            this.ProgAutoStart.Enabled = enable;
            this.ProgHoldOnResetCheckbox.Enabled = enable;
            this.verifyCheckbox.Enabled = enable;
            this.ProgFileBrowseButton.Enabled = enable;
            this.ProgAlgoBrowseButton.Enabled = enable;
            this.progNothingRadio.Enabled = enable;
            this.progResetRadio.Enabled = enable;
            this.ProgExecRadio.Enabled = enable;
            checkBoxReadState.Enabled = enable;
            // The execute-address box follows the execute radio. Enabling leaves it off unless
            // execute is chosen, while disabling always turns it off.
            if (this.ProgExecRadio.Checked == true)
            {
                ExecAddrTextBox.Enabled = enable;
            }
            else
            {
                ExecAddrTextBox.Enabled = false;
            }
        }
        void ProgUpdate()
        {
            // Setting Value raises ProgStepUpDown_ValueChanged, which clamps and calls this
            // method again. The second call sets the same value, so no further event fires and the
            // recursion ends.
            ProgStepUpDown.Value = ProgStep;
            // The step index is settled by this point, so each TextChanged handler fired by these
            // assignments writes the same text back into the same step and not into a different
            // one.
            ProgAlgoTextBox.Text = ProgAlgopath[ProgStep];
            ProgFileTextBox.Text = ProgImagePath[ProgStep];
            ProgOffsetTextBox.Text = ProgHexAddress[ProgStep];
            ProgSizeTextBox.Text = ProgHexSize[ProgStep];
            ParamSizeTextBox.Text = ProgParameters[ProgStep];
            checkBoxReadState.Checked = progReadOnlyMode[ProgStep];
            // A read-only step has nothing to write, so the verify, checksum, post-program action
            // and erase choices are all disabled while it is set.
            verifyCheckbox.Enabled = !(checkBoxReadState.Checked);
            ProgInsertCheckSum.Enabled = !(checkBoxReadState.Checked);
            ProgActionGroupBox.Enabled = !(checkBoxReadState.Checked);
            ProgEraseGroupBox.Enabled = !(checkBoxReadState.Checked);
            // The two erase flags encode three choices. The region flag wins if both are set, and
            // with neither set the no-erase radio is checked.
            if (ProgRegionErase[ProgStep] == true)
            {
                progRegionEraseRadio.Checked = true;
            }
            else if (ProgDeviceErase[ProgStep] == true)
            {
                ProgEraseDeviceRadio.Checked = true;
            }
            else
            {
                progNoEraseRadio.Checked = true;
            }
            ProgInsertCheckSum.Checked = ProgImageGenCksum[ProgStep];
            verifyCheckbox.Checked = ProgverifyImage[ProgStep];
            this.ExecAddrTextBox.Text = progExecAddr[ProgStep];
            // progRadioState codes match the action radio handlers: 0 is none, 1 is reset, and any
            // other value shows execute.
            if (progRadioState[ProgStep] == 0) // none
            {
                progNothingRadio.Checked = true;
            }
            else if (progRadioState[ProgStep] == 1) // reset
            {
                progResetRadio.Checked = true;
            }
            else // execute
            {
                ProgExecRadio.Checked = true;
            }
        }
        /// <summary>
        /// Takes the step the user spun to, clamped to the last step in use. Example: with 3 steps,
        /// a value of 5 gives ProgStep 2, and ProgUpdate then sets the control back to 2.
        /// </summary>
        void ProgStepUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            ProgStep = (int)ProgStepUpDown.Value;
            if (ProgStep >= ProgMaxSteps - 1)
            {
                ProgStep = ProgMaxSteps - 1;
            }
            ProgUpdate();
        }
        /// <summary>
        /// Removes the shown step and every step after it. Example: with 5 steps and step 2 shown,
        /// the message reports 3 steps cleared, ProgMaxSteps becomes 2 and step 1 is shown. Array
        /// entries past the new count keep their old values until ProgAddStepButton_Click
        /// overwrites them with defaults.
        /// </summary>
        void ProgClearSteps_Click(object sender, System.EventArgs e)
        {
            // Clearing from the first step empties the list and disables the step controls; step
            // 0's old values still appear in the controls after ProgUpdate.
            if (ProgStep == 0)
            {
                ProgEnableDisableAll(false);
                // Value is reset before the counts, because setting it raises
                // ProgStepUpDown_ValueChanged, which reads ProgMaxSteps.
                ProgStepUpDown.Value = 0;
                ProgMaxSteps = ProgStep = 0;
            }
            else
            {
                // The message appears only when more than one step goes, so removing just the last
                // step is silent.
                if (ProgMaxSteps - ProgStep > 1)
                {
                    TextWindowOut((ProgMaxSteps - ProgStep) + " steps have been cleared");
                }
                ProgMaxSteps = ProgStep;
                ProgStep--;
            }
            ProgUpdate();
        }
        /// <summary>
        /// This handler and the other step-field handlers store into the element chosen by
        /// ProgStep. They are correct only while ProgStep matches the step the controls show.
        /// </summary>
        void ProgOffsetTextBox_TextChanged(object sender, System.EventArgs e)
        {
            ProgHexAddress[ProgStep] = ProgOffsetTextBox.Text;
        }
        void ProgSizeTextBox_TextChanged(object sender, System.EventArgs e)
        {
            ProgHexSize[ProgStep] = ProgSizeTextBox.Text;
        }
        /// <summary>
        /// Lets the user pick the step's algorithm file, and GetRelativePath converts the chosen
        /// full path before it is shown and stored. Setting Text already fires
        /// ProgAlgoTextBox_TextChanged, which stores the same value. Cancelling the dialog leaves
        /// the step unchanged.
        /// </summary>
        void ProgAlgoBrowseButton_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "bin/enc/hdr files|*.bin;*.enc;*.hdr| All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 0;
            openFileDialog1.RestoreDirectory = true;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    ProgAlgoTextBox.Text = GetRelativePath(openFileDialog1.FileName);
                    ProgAlgopath[ProgStep] = ProgAlgoTextBox.Text;
                }
                catch (Exception ex)
                {
                    // Any exception from GetRelativePath or the assignments is shown in a message
                    // box, and the step keeps its previous path.
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                }
            }
        }
        void ProgAlgoTextBox_TextChanged(object sender, System.EventArgs e)
        {
            ProgAlgopath[ProgStep] = ProgAlgoTextBox.Text;
        }
        void ProgFileTextBox_TextChanged(object sender, System.EventArgs e)
        {
            ProgImagePath[ProgStep] = ProgFileTextBox.Text;
        }
        /// <summary>
        /// Same flow as ProgAlgoBrowseButton_Click, for the step's image file.
        /// </summary>
        void ProgFileBrowseButton_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "bin/enc/hdr files|*.bin;*.enc;*.hdr| All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 0;
            openFileDialog1.RestoreDirectory = true;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    ProgFileTextBox.Text = GetRelativePath(openFileDialog1.FileName);
                    ProgImagePath[ProgStep] = ProgFileTextBox.Text;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                }
            }
        }

        void ParamSizeTextBox_TextChanged(object sender, System.EventArgs e)
        {
            ProgParameters[ProgStep] = ParamSizeTextBox.Text;
        }
        void ProgInsertCheckSum_CheckedChanged(object sender, System.EventArgs e)
        {
            ProgImageGenCksum[ProgStep] = ProgInsertCheckSum.Checked;
        }

        /// <summary>
        /// Timeouts below 2 are raised to 2. Setting Value back to 2 raises this handler again,
        /// which reads 2, passes the check and refreshes the view; the outer call then refreshes it
        /// a second time. Example: typing 1 leaves both eraseAllTimeout and the control at 2.
        /// </summary>
        void to_erase_all_ValueChanged(object sender, System.EventArgs e)
        {
            eraseAllTimeout = (int)to_erase_all.Value;
            if (eraseAllTimeout <= 1)
            {
                eraseAllTimeout = 2;
                to_erase_all.Value = 2;
            }
            ProgUpdate();
        }
        /// <summary>
        /// The three action radios record the step's post-program action with the same codes that
        /// ProgUpdate reads back, and only execute enables the address box.
        /// </summary>
        void progNothingRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            ExecAddrTextBox.Enabled = false;
            progRadioState[ProgStep] = 0; //nothing
        }
        void progResetRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            ExecAddrTextBox.Enabled = false;
            progRadioState[ProgStep] = 1; // reset
        }
        void ProgExecRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            ExecAddrTextBox.Enabled = true;
            progRadioState[ProgStep] = 2; // execute
        }

        void ExecAddrTextBox_TextChanged(object sender, System.EventArgs e)
        {
            progExecAddr[ProgStep] = ExecAddrTextBox.Text;
        }
        /// <summary>
        /// Each erase radio sets both flags, so once a radio has been chosen, at most one of region
        /// erase and device erase is true for the step.
        /// </summary>
        void progNoEraseRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            ProgRegionErase[ProgStep] = false;
            ProgDeviceErase[ProgStep] = false;
        }
        void progRegionEraseRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            ProgRegionErase[ProgStep] = true;
            ProgDeviceErase[ProgStep] = false;
        }
        void ProgEraseDeviceRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            ProgRegionErase[ProgStep] = false;
            ProgDeviceErase[ProgStep] = true;
        }
        /// <summary>
        /// Same floor of 2 as to_erase_all_ValueChanged, for the programming timeout.
        /// </summary>
        void to_prog_all_ValueChanged(object sender, System.EventArgs e)
        {
            ProgAllTimeout = (int)to_prog_all.Value;
            if (ProgAllTimeout <= 1)
            {
                ProgAllTimeout = 2;
                to_prog_all.Value = 2;
            }
            ProgUpdate();
        }
        void verifyCheckbox_CheckedChanged(object sender, System.EventArgs e)
        {
            ProgverifyImage[ProgStep] = verifyCheckbox.Checked;
        }
        /// <summary>
        /// Same floor of 2 as to_erase_all_ValueChanged, for the read timeout.
        /// </summary>
        void to_read_all_ValueChanged(object sender, System.EventArgs e)
        {
            ReadAllTimeout = (int)to_read_all.Value;
            if (ReadAllTimeout <= 1)
            {
                ReadAllTimeout = 2;
                to_read_all.Value = 2;
            }
            ProgUpdate();
        }
        void ProgAutoStart_CheckedChanged(object sender, System.EventArgs e)
        {
            ProgAutoStartState = ProgAutoStart.Checked;
        }

        /// <summary>
        /// Writes the results list to output.log and the programming status list to program.log,
        /// both in the process's current directory; a StreamWriter opened with a path replaces any
        /// existing file. Each list is copied to an array first, and the foreach casts every item
        /// to string, so a non-string item throws InvalidCastException.
        /// </summary>
        void saveLogsToFilesToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            StreamWriter outfile = new StreamWriter("output.log");
            int count = lstResults.Items.Count;
            object[] source = new object[count];
            lstResults.Items.CopyTo(source, 0);
            foreach (string item in source)
            {
                outfile.WriteLine(item);
            }
            outfile.Close();

            StreamWriter progfile = new StreamWriter("program.log");
            count = progStatusText.Items.Count;
            object[] source1 = new object[count];
            progStatusText.Items.CopyTo(source1, 0);
            foreach (string item in source1)
            {
                progfile.WriteLine(item);
            }
            progfile.Close();

            TextWindowOut("output.log and program.log files save in folder " + Directory.GetCurrentDirectory());
        }

        /// <summary>
        /// Reports where the settings file is, using the path held by SecIni.
        /// </summary>
        void locateINIFileToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            TextWindowOut("DFUUTIL.ini file located at " + SecIni.path);
        }

        void ProgHoldOnResetCheckbox_CheckedChanged(object sender, System.EventArgs e)
        {
            ProgHoldOnResetState = this.ProgHoldOnResetCheckbox.Checked;

        }

        /// <summary>
        /// Opens the download page with the system's default handler for the address. A
        /// Win32Exception is shown only when its ErrorCode equals the value tested below, and one
        /// with any other code is dropped without a message. Any other exception is shown.
        /// </summary>
        void dFUUtilityDownloadPageToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            string targetURL = "http://www.vendor.example/downloads/dfu-download-and-secure-image-generator";
            try
            {
                System.Diagnostics.Process.Start(targetURL);
            }
            catch (System.ComponentModel.Win32Exception noBrowser)
            {
                if (noBrowser.ErrorCode == -2147467259)
                    MessageBox.Show(noBrowser.Message);
            }
            catch (System.Exception other)
            {
                MessageBox.Show(other.Message);
            }
        }

        /// <summary>
        /// Same pattern as the download page handler, for the support page.
        /// </summary>
        void helpPagesOnDraterocomToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            string targetURL = "http://www.vendor.example/support/dfu-download-support";
            try
            {
                System.Diagnostics.Process.Start(targetURL);
            }
            catch (System.ComponentModel.Win32Exception noBrowser)
            {
                if (noBrowser.ErrorCode == -2147467259)
                    MessageBox.Show(noBrowser.Message);
            }
            catch (System.Exception other)
            {
                MessageBox.Show(other.Message);
            }
        }

        /// <summary>
        /// Only raises the m_CloseApp flag; the form is not closed in this handler.
        /// </summary>
        void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            m_CloseApp = true;
        }

        /// <summary>
        /// Both OTP programming boxes store their state, then refresh the dependent controls using
        /// the stored master flag. That refresh also unticks the confirmation box.
        /// </summary>
        void progOTP1Checkbox_CheckedChanged(object sender, System.EventArgs e)
        {
            progOTP1CheckboxState = progOTP1EnableCheckbox.Checked;
            updateOTPControls(otpFeatureEnableCheckboxState);
        }

        void progOTP2Checkbox_CheckedChanged(object sender, System.EventArgs e)
        {
            progOTP2CheckboxState = progOTP2EnableCheckbox.Checked;
            updateOTPControls(otpFeatureEnableCheckboxState);
        }

        /// <summary>
        /// Maps LinkStep to the panels, lamps and status text of the three-step Link 2 layout.
        /// States 0 and 2 also clear LinkStartProg; state 1 leaves it as it is and re-enables the
        /// start button, the only place in this code that turns that button back on. Any other
        /// LinkStep value changes nothing.
        /// </summary>
        void UpdateLink2State()
        {
            switch (LinkStep)
            {
                // Step 1 ready: the step 2 panel is locked and only the first lamp is green.
                case 0:
                    this.LinkStep1Panel.Enabled = true;
                    this.LinkStep2Panel.Enabled = false;
                    this.LinkStep3Panel.Enabled = true;
                    Step1Lamp.BackColor = Color.Green;
                    Step2Lamp.BackColor = Color.Red;
                    Step3Lamp.BackColor = Color.Red;
                    Step3Lamp.Text = "Verify Program Operation";
                    LinkStartProg = false;
                    break;
                // Step 2 ready: all panels are usable, waiting for the user to start programming.
                case 1:
                    this.LinkStep1Panel.Enabled = true;
                    this.LinkStep2Panel.Enabled = true;
                    this.LinkStep3Panel.Enabled = true;
                    Step1Lamp.BackColor = Color.Green;
                    Step2Lamp.BackColor = Color.Green;
                    Step3Lamp.BackColor = Color.Red;
                    Step3Lamp.Text = "Waiting for Program operation";
                    this.Link2ProgStartButton.Enabled = true;
                    break;
                // Programming done: only the step 3 panel stays usable and all lamps are green.
                case 2:
                    this.LinkStep1Panel.Enabled = false;
                    this.LinkStep2Panel.Enabled = false;
                    this.LinkStep3Panel.Enabled = true;
                    Step1Lamp.BackColor = Color.Green;
                    Step2Lamp.BackColor = Color.Green;
                    Step3Lamp.BackColor = Color.Green;
                    Step3Lamp.Text = "Program operation successful";
                    LinkStartProg = false;
                    break;
            }
        }
        /// <summary>
        /// Shows the layout chosen by Link2Mode. Normal mode shows the tab controls and the
        /// download and clear buttons and hides the Link 2 panels; Link 2 mode does the reverse and
        /// restarts at step 0. The menu check marks are set to match in both cases.
        /// </summary>
        void SwitchOpMode()
        {
            if (Link2Mode == false)
            {
                normalToolStripMenuItem.Checked = true;
                link2ToolStripMenuItem.Checked = false;
                LinkStep1Panel.Hide();
                LinkStep2Panel.Hide();
                LinkStep3Panel.Hide();
                ModeTabControl.Show();
                LogTabControl.Show();
                DownloadButton.Show();
                ClearTextButton.Show();
            }
            else
            {
                normalToolStripMenuItem.Checked = false;
                link2ToolStripMenuItem.Checked = true;
                ModeTabControl.Hide();
                LogTabControl.Hide();
                DownloadButton.Hide();
                ClearTextButton.Hide();
                LinkStep = 0;
                LinkStep1Panel.Show();
                LinkStep2Panel.Show();
                LinkStep3Panel.Show();
                UpdateLink2State();
                // Setting SelectedIndex raises Link2ProgSelBox_SelectedIndexChanged when the index
                // changes, so the description may load once there and again in the call below.
                // With no images the list is left alone and Link2DescBoxSet does nothing.
                if (Link2ImageCount > 0)
                {
                    this.Link2ProgSelBox.SelectedIndex = 0; // Force select of first device
                }
                Link2DescBoxSet();
                LinkStartProg = false;
            }
        }


        /// <summary>
        /// Mode changes are refused while DFUThreadOn is set; otherwise the new mode is saved to
        /// the INI file before the layout switches.
        /// </summary>
        void normalToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (!DFUThreadOn)
            {
                Link2Mode = false;
                SecIni.IniWriteValue("DFUUTIL", "Link2Mode", SecIni.boolToString(Link2Mode));
                // Switch to Normal operation
                SwitchOpMode();
            }
        }

        /// <summary>
        /// Same as normalToolStripMenuItem_Click, selecting Link 2 mode instead.
        /// </summary>
        void link2ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (!DFUThreadOn)
            {
                Link2Mode = true;
                SecIni.IniWriteValue("DFUUTIL", "Link2Mode", SecIni.boolToString(Link2Mode));
                // Switch to LinkII operation
                SwitchOpMode();
            }
        }

        /// <summary>
        /// The button stays disabled until UpdateLink2State reaches state 1 again. LinkStartProg
        /// stays set until state 0 or 2, or SwitchOpMode into Link 2 mode, clears it.
        /// </summary>
        void Link2ProgStartButton_Click(object sender, System.EventArgs e)
        {
            this.Link2ProgStartButton.Enabled = false;
            LinkStartProg = true;
        }
        /// <summary>
        /// Loads the description file and picture listed for the selected image. Whenever
        /// Link2ImageCount is above 0, SelectedIndex must be a valid index into both Link2ImageDesc
        /// and Link2Picture, because an index of -1 would throw. Load errors are not caught here.
        /// </summary>
        void Link2DescBoxSet()
        {
            if (Link2ImageCount > 0)
            {
                Link2ProgSelDesc.LoadFile(Link2ImageDesc[Link2ProgSelBox.SelectedIndex]);
                Link2PictureBox.Load(Link2Picture[Link2ProgSelBox.SelectedIndex]);
            }
        }
        void Link2ProgSelBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Link2DescBoxSet();
        }

        void link2ProgrammingUtilityToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            string targetURL = "http://www.vendor.example/project/link2-programming/";
            try
            {
                System.Diagnostics.Process.Start(targetURL);
            }
            catch (System.ComponentModel.Win32Exception noBrowser)
            {
                if (noBrowser.ErrorCode == -2147467259)
                    MessageBox.Show(noBrowser.Message);
            }
            catch (System.Exception other)
            {
                MessageBox.Show(other.Message);
            }
        }

        /// <summary>
        /// Saved straight to the "LINK2" section on every change; no field holds this state in this
        /// code.
        /// </summary>
        void Link2AutoProgCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            SecIni.IniWriteValue("LINK2", "Link2AutoProgState", SecIni.boolToString(Link2AutoProgCheckBox.Checked));
        }

        /// <summary>
        /// Unlike the auto-program box, this state is also kept in Link2DebugEnableState.
        /// </summary>
        void Link2DebugEnable_CheckedChanged(object sender, System.EventArgs e)
        {
            Link2DebugEnableState = Link2DebugEnable.Checked;
            SecIni.IniWriteValue("LINK2", "Link2DebugEnableState", SecIni.boolToString(Link2DebugEnableState));
        }
        /// <summary>
        /// Toggles LockLink2Mode and the menu check mark together, saves the new value, then calls
        /// SelLockLink2Mode.
        /// </summary>
        void lockUnlockDFUUtilityToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (LockLink2Mode == true)
            {
                LockLink2Mode = lockUnlockDFUUtilityToolStripMenuItem.Checked = false;
            }
            else
            {
                LockLink2Mode = lockUnlockDFUUtilityToolStripMenuItem.Checked = true;
            }
            SecIni.IniWriteValue("DFUUTIL", "LockLink2Mode", SecIni.boolToString(LockLink2Mode));
            SelLockLink2Mode();
        }
        /// <summary>
        /// Same floor of 2 that LoadProgIniState applies to the stored value.
        /// </summary>
        void to_stage2num_ValueChanged(object sender, System.EventArgs e)
        {
            Stage2Timeout = (int)this.to_stage2num.Value;
            if (Stage2Timeout < 2)
            {
                Stage2Timeout = 2;
                this.to_stage2num.Value = 2;
            }
            ProgUpdate();
        }

        void ProgramProgressBar_Click(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Loads another configuration file. The Link 2 image list is emptied, SecIni is pointed at
        /// the chosen file, and the form state is rebuilt from it. If a step throws, the message
        /// box reports it and the earlier steps are not undone, so the list may stay empty.
        /// </summary>
        void loadToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "DFUSec configuration files|*.ini| All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 0;
            openFileDialog1.RestoreDirectory = true;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    Link2ProgSelBox.Items.Clear();
                    SecIni.IniUpdate(openFileDialog1.FileName);
                    InitialStateFromIni();
                    miscdisp_update();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                }
            }
        }
        /// <summary>
        /// The refresh makes the verify, checksum, action and erase controls follow the new
        /// read-only setting straight away.
        /// </summary>
        void checkBoxReadState_CheckedChanged(object sender, System.EventArgs e)
        {
            progReadOnlyMode[ProgStep] = checkBoxReadState.Checked;
            ProgUpdate();
        }
        /// <summary>
        /// Puts the confirmation box back to unticked and red, so OTP programming must be confirmed
        /// again.
        /// </summary>
        void SetOTPWarningCheckBox()
        {
            this.OTPEnableAreYouSureCheckbox.Checked = false;
            this.OTPEnableAreYouSureCheckbox.ForeColor = Color.Red;
        }
        /// <summary>
        /// Enables the OTP controls from the master flag enabledState. Each dependent field is
        /// enabled only when both the master flag and its own check box are set. Example: with the
        /// master on and the vendor USB ID box off, the product and vendor ID text boxes stay
        /// disabled.
        /// </summary>
        void updateOTPControls(bool enabledState)
        {
            // Because the box is unticked here, the last two lines of this method always leave the
            // fuse-chain box disabled and progFuseChainCheckboxState false. Ticking the
            // confirmation box later re-enables the fuse-chain box through its own handler.
            this.OTPEnableAreYouSureCheckbox.Checked = false; // force off on a change in one of the check box states
            otp1label.Enabled = enabledState;
            otp2label.Enabled = enabledState;
            this.progOTP1EnableCheckbox.Enabled = enabledState;
            this.progOTP2EnableCheckbox.Enabled = enabledState;
            this.vendorUsbIdEnableCheckbox.Enabled = enabledState;
            this.bootSourceEnableCheckbox.Enabled = enabledState;
            this.jtagDisableCheckbox.Enabled = enabledState;
            this.OTPEnableAreYouSureCheckbox.Enabled = enabledState;
            USBVIDPIDGroupBox.Enabled = enabledState;
            gp21ProgEnableTextFileButton.Enabled = enabledState;
            gp22ProgEnableTextFileButton.Enabled = enabledState;
            gp21ProgEnableCheckbox.Enabled = enabledState;
            gp22ProgEnableCheckbox.Enabled = enabledState;
            gp21ProgEnableText.Enabled = enabledState;
            gp22ProgEnableText.Enabled = enabledState;
            bootSourceGroup.Enabled = enabledState;
            if (enabledState == false)
            {
                this.SetOTPWarningCheckBox();
            }
            // The OTP file boxes and lock boxes use the stored state fields, while the buttons
            // below read the check boxes directly. The two agree once the CheckedChanged handlers
            // have copied the boxes into their fields.
            this.otp1FileTextBox.Enabled = (progOTP1CheckboxState) && enabledState;
            this.otp2FileTextBox.Enabled = (progOTP2CheckboxState) && enabledState;
            this.OTP1LockcheckBox.Enabled = (progOTP1CheckboxState) && enabledState;
            this.OTP2LockcheckBox.Enabled = (progOTP2CheckboxState) && enabledState;

            this.otp1FileButton.Enabled = (this.progOTP1EnableCheckbox.Checked) && enabledState;
            this.otp2FileButton.Enabled = (this.progOTP2EnableCheckbox.Checked) && enabledState;
            this.userProductIdTextbox.Enabled = (this.vendorUsbIdEnableCheckbox.Checked) && enabledState;
            this.userVendorIdTextbox.Enabled = (this.vendorUsbIdEnableCheckbox.Checked) && enabledState;
            this.bootSourceCombobox.Enabled = (this.bootSourceEnableCheckbox.Checked) && enabledState;
            SelBootSourceText.Enabled = (this.bootSourceEnableCheckbox.Checked) && enabledState;
            this.productIdText.Enabled = (this.vendorUsbIdEnableCheckbox.Checked) && enabledState;
            this.vendorIdText.Enabled = (this.vendorUsbIdEnableCheckbox.Checked) && enabledState;
            gp21ProgEnableTextFileBox.Enabled = (this.gp21ProgEnableCheckbox.Checked) && enabledState;
            gp22ProgEnableTextFileBox.Enabled = (this.gp22ProgEnableCheckbox.Checked) && enabledState;
            gp21ProgEnableTextFileButton.Enabled = (this.gp21ProgEnableCheckbox.Checked) && enabledState;
            gp22ProgEnableTextFileButton.Enabled = (this.gp22ProgEnableCheckbox.Checked) && enabledState;
            progFuseChainCheckbox.Enabled = (enabledState) && this.OTPEnableAreYouSureCheckbox.Checked;
            progFuseChainCheckboxState = (progFuseChainCheckbox.Enabled && progFuseChainCheckbox.Checked) && this.OTPEnableAreYouSureCheckbox.Checked;
        }
        /// <summary>
        /// The master OTP switch; every dependent box's handler passes this stored value back into
        /// updateOTPControls.
        /// </summary>
        void otpFeatureEnableCheckbox_CheckedChanged(object sender, System.EventArgs e)
        {
            otpFeatureEnableCheckboxState = otpFeatureEnableCheckbox.Checked;
            updateOTPControls(otpFeatureEnableCheckboxState);
        }
        /// <summary>
        /// This handler and the lock and JTAG handlers below only store their box's state for
        /// SaveOtpIniState and do not refresh other controls.
        /// </summary>
        void simOTPCheckbox_CheckedChanged(object sender, System.EventArgs e)
        {
            simOTPCheckboxState = simOTPCheckbox.Checked;
        }
        void OTP1LockcheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            OTP1LockcheckBoxState = OTP1LockcheckBox.Checked;
        }
        void OTP2LockcheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            OTP2LockcheckBoxState = OTP2LockcheckBox.Checked;
        }
        void jtagDisableCheckbox_CheckedChanged(object sender, System.EventArgs e)
        {
            jtagDisableCheckboxState = jtagDisableCheckbox.Checked;
        }
        void vendorUsbIdEnableCheckbox_CheckedChanged(object sender, System.EventArgs e)
        {
            vendorUsbIdEnableCheckboxState = vendorUsbIdEnableCheckbox.Checked;
            updateOTPControls(otpFeatureEnableCheckboxState);
        }
        void bootSourceEnableCheckbox_CheckedChanged(object sender, System.EventArgs e)
        {
            bootSourceEnableCheckboxState = bootSourceEnableCheckbox.Checked;
            updateOTPControls(otpFeatureEnableCheckboxState);
        }
        void gp21ProgEnableCheckbox_CheckedChanged(object sender, System.EventArgs e)
        {
            gp21ProgEnableCheckboxState = gp21ProgEnableCheckbox.Checked;
            updateOTPControls(otpFeatureEnableCheckboxState);
        }
        void gp22ProgEnableCheckbox_CheckedChanged(object sender, System.EventArgs e)
        {
            gp22ProgEnableCheckboxState = gp22ProgEnableCheckbox.Checked;
            updateOTPControls(otpFeatureEnableCheckboxState);
        }
        /// <summary>
        /// Enables the fuse-chain box only when OTP is on and confirmed; progFuseChainCheckboxState
        /// is not updated here.
        /// </summary>
        void OTPEnableAreYouSureCheckbox_CheckedChanged(object sender, System.EventArgs e)
        {
            progFuseChainCheckbox.Enabled = otpFeatureEnableCheckboxState && OTPEnableAreYouSureCheckbox.Checked;
        }
        /// <summary>
        /// The OTP and GP file buttons each fill the text box in their Tag.
        /// </summary>
        void otpFileButton_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "bin/enc/hdr files|*.bin;*.enc;*.hdr| All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 0;
            openFileDialog1.RestoreDirectory = true;
            // The Tag of the clicked button must hold a TextBox, because any other Tag makes the
            // cast throw. Cancelling the dialog leaves the text box unchanged.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                ((TextBox)((Button)sender).Tag).Text = GetRelativePath(openFileDialog1.FileName);
            }
        }
    }
}
