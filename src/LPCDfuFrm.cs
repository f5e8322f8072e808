/*
 * Runs a background programming session over DFU and keeps the form's controls and INI settings in
 * step with it. The session reads an algorithm file and an image file and may patch a checksum
 * word into the image. It then walks a numbered state machine: load the algorithm, wait for idle,
 * open a session, erase, send the image in chunks, read it back and compare. On each pass it polls
 * the device, reads lastHdrFromProg, fills hdrFromHost for commands and touches controls only
 * through Invoke. The other handlers persist checkbox and path changes through SecIni, restore
 * them at startup, choose when DownloadButton is enabled from tabnum and device state, and build a
 * 16-byte-header copy of a raw binary.
 */
namespace LPCDfu
{
    using System.Windows.Forms;
    using System;
    using System.IO;
    using System.Threading;

    public partial class LPCDfuFrm : Form
    {
        // This is the main programming thread
        private void link2_prog_process()
        {
            // Parsed from the selected image's hex erase address and used as the address field of
            // the session, erase, program and read-back commands.
            uint ramAddr;
            // Only compared with the image size to print a warning; a larger image is still
            // programmed.
            uint DEFAULT_BUFFER_SIZE = 524288;
            // Erase length: the image size rounded up to a whole multiple of 65536 bytes.
            uint regionSize = 0;
            // Any failing step clears this; after each step a false value ends the thread through
            // the shared failure path.
            bool success = true;
            int algoSize;
            int imageSize;
            byte[] AlgoBuf;
            byte[] ImageBuf;
            int tmpint;
            int word;
            // Read on the UI thread and used as the index into every per-image array (paths, erase
            // addresses, checksum flags); a -1 selection throws on first use and is caught below.
            int selIndexTmp = 0;

            // Invoke blocks until the delegate has run on the UI thread, so selIndexTmp holds the
            // combo box index before the file checks use it.
            this.Invoke((MethodInvoker)delegate
            {
                this.Cursor = Cursors.WaitCursor;
                selIndexTmp = Link2ProgSelBox.SelectedIndex;
            });

            try
            {
                // Cleared before any polling, so fields left over from an earlier run are not read
                // as the current device status.
                lastHdrFromProg.cmdResponse = 0;
                lastHdrFromProg.progStatus = 0;
                // The algorithm file is checked first; the image file is checked only if the
                // algorithm exists, so at most one missing-file message is shown.
                if (!File.Exists(Link2ImageProgAlgoPath))
                {
                    Link2ProgStatusOut("Programming algorithm file (" + Link2ImageProgAlgoPath + ") does not exist");
                    success = false;
                }
                else if (!File.Exists(Link2ImagePath[selIndexTmp]))
                {
                    Link2ProgStatusOut("Program image file (" + Link2ImagePath[selIndexTmp] + ") does not exist");
                    success = false;
                }

                if (!success)
                {
                    // Early exit before any device traffic: the thread flag and detection flag are
                    // cleared so the rest of the form treats the device as gone.
                    DFUThreadOn = false;
                    m_DeviceDetected = false;

                    this.Invoke((MethodInvoker)delegate
                    {
                        this.Cursor = Cursors.Default;
                    });
                    return;
                }
            }
            catch (Exception e)
            {
                // Any exception from the checks, such as a selection index outside the arrays, is
                // reported in a message box and ends the thread the same way as a missing file.
                MessageBox.Show("Error in programming operation : " + e.Message);
                DFUThreadOn = false;
                m_DeviceDetected = false;

                this.Invoke((MethodInvoker)delegate
                {
                    this.Cursor = Cursors.Default;
                });
                return;
            }

            try
            {
                this.Invoke((MethodInvoker)delegate
                {
                    this.Cursor = Cursors.WaitCursor;
                });
                // Both files are read whole into memory. The image is written and then compared on
                // read-back.
                var br = new BinaryReader(File.Open(Link2ImageProgAlgoPath, FileMode.Open, FileAccess.Read));
                // Each file is read whole into a buffer sized from its stream length; algoSize and
                // imageSize are the lengths used for every later transfer.
                algoSize = (int)br.BaseStream.Length;
                AlgoBuf = new byte[br.BaseStream.Length];
                br.Read(AlgoBuf, 0, (int)br.BaseStream.Length);
                br.Close();

                var br2 = new BinaryReader(File.Open(Link2ImagePath[selIndexTmp], FileMode.Open, FileAccess.Read));
                imageSize = (int)br2.BaseStream.Length;
                ImageBuf = new byte[br2.BaseStream.Length];
                br2.Read(ImageBuf, 0, (int)br2.BaseStream.Length);
                br2.Close();

                // The CRC output is for display only and does not affect the run.
                if (Link2DebugEnableState)
                {
                    // Checksum check
                    ComputeAndShowCRCLink2(AlgoBuf, algoSize, "Algorithm file");
                    ComputeAndShowCRCLink2(ImageBuf, imageSize, "Image file");
                }

                // Word 7 is set to the two's complement of the sum of words 0 to 6, so the 32-bit
                // sum of words 0 to 7 wraps to zero; for example, if words 0 to 6 sum to 0x100,
                // word 7 becomes 0xFFFFFF00.
                if (Link2InsertChecksum[selIndexTmp])
                {
                    int[] newImageChecksum = new int[2];
                    // Eight 32-bit words need 32 bytes; a shorter image fails the run, which still
                    // enters the loop once and then stops.
                    if (imageSize < 32)
                    {
                        Link2ProgStatusOut("Program image size too small for checksum");
                        success = false;
                    }
                    else
                    {
                        Link2ProgStatusOut("Inserting checksum at 32-bit offset 7 in program image");
                        newImageChecksum[0] = 0;
                        for (word = 0; word < 7; word++)
                        {
                            // Words are read in the machine's byte order, the same order
                            // Buffer.BlockCopy uses to write the result back, and the int sum
                            // wraps on overflow.
                            newImageChecksum[0] += BitConverter.ToInt32(ImageBuf, word * 4);
                        }
                        // ~x + 1 equals -x in two's complement.
                        newImageChecksum[0] = ~newImageChecksum[0] + 1;

                        // Copies the 4 bytes of element 0 over image bytes 28 to 31; the second
                        // array element is never used.
                        Buffer.BlockCopy(newImageChecksum, 0, ImageBuf, (7 * 4), 4);
                    }
                }

                // Shared buffer for status polls, 16-byte command headers, outgoing image chunks
                // and the whole read-back image during verify, so the image must fit within its 32
                // MiB.
                byte[] TxBuffer = new byte[32 * 1024 * 1024];
                // Each DFU upload reads into this buffer, at most one device block at a time.
                byte[] uploadBuf = new byte[m_dfuDevice.GetBlockSize()];
                DateTime lastProg = DateTime.Now;
                var nBytes = 0;
                var bufoffset = 0;

                uint transferBufSize = 0;
                // Counts bytes sent while programming and is reset to zero when read-back starts.
                var progressValue = 0L;
                int stepState = 0;

                // Base-16 parse; for example "10000" gives 65536. A malformed value throws and is
                // caught by the handler at the end.
                ramAddr = Convert.ToUInt32(Link2EraseADDR[selIndexTmp], 16);
                // A run that has already failed still enters the loop once, for its failure handling.
                bool inProg = true;

                // With the skip box checked the algorithm is taken as already running and the run
                // starts at the idle wait; otherwise it first downloads the algorithm.
                if (checkBoxSkipStage1.Checked)
                {
                    stepState = 0;
                }
                else
                {
                    stepState = -1;
                }

				// The 2-second idle timeout in state 0 is measured from this moment, or from the end
				// of the helper download in state -1.
				lastProg = DateTime.Now;

				if (imageSize > DEFAULT_BUFFER_SIZE)
                {
                    Link2ProgStatusOut("WARNING: IMAGE SIZE TOO BIG");
                }
                progressValue = 0;

                // One pass per step: poll status (except in state -1), run one state step, check
                // for error status codes 1 to 4, then stop on failure.
                while (inProg)
                {
                    // In state -1 no algorithm is running yet to answer a status request, so the
                    // poll is skipped.
                    bool doStateAction = stepState != -1;
                    // Polls repeatedly until the header shows progStatus 7 or strBytes 0, so the
                    // states below always see the latest header; a negative return ends the poll
                    // and fails the run.
                    while (doStateAction)
                    {
                        if (prog_get_status(TxBuffer, 256) < 0)
                        {
                            doStateAction = false;
                            success = false;
                            Link2ProgStatusOut("Error polling status");
                        }
                        else if ((lastHdrFromProg.progStatus == 7) || (lastHdrFromProg.strBytes == 0))
                        {
                            doStateAction = false;
                        }
                    }

                    if (success)
                    {
                        switch (stepState)
                        {
                            case -1:
                                Link2ProgStatusOut("Downloading programming algorithm via DFU ROM boot");
                                // The low six bits of the first byte are the same test the header
                                // generator uses to detect a file that already has a header; if
                                // they do not match, this step only pauses and advances.
                                tmpint = AlgoBuf[0] & 0x3f;
                                if ((tmpint == 0x1a) || (tmpint == 0x25))
                                {
                                    // Probably a VID/PID that requires a manual switch to DFU mode
                                    // (ie, a 1342:0101 != 1fc9:000c). Perform PHDC->DFU mode switch
                                    if (basic_dfu_download(AlgoBuf, algoSize))
                                    {
                                        if (Link2DebugEnableState)
                                        {
                                            Link2ProgStatusOut("DFU programming algorithm download complete");
                                        }
                                    }
                                    else
                                    {
                                        Link2ProgStatusOut("DFU download of programming algorithm failed");
                                        success = false;
                                        // break leaves the switch, not the loop; the success check
                                        // after the switch then ends the thread.
                                        break;
                                    }
                                    if (!usb_dfu_renumerate())
                                    {
                                        Link2ProgStatusOut("Board programming algorithm failed to start");
                                        success = false;
                                        break;
                                    }
                                    if (Link2DebugEnableState)
                                    {
                                        Link2ProgStatusOut("Device detected: Programming algorithm");
                                    }
                                }
                                // Advancing to state 0 restarts lastProg so the 2-second idle wait
                                // starts now.
                                System.Threading.Thread.Sleep(50);
                                stepState++;
                                lastProg = DateTime.Now;
                                break;
                            case 0:
                                // Waits up to 2 seconds for progStatus 0, sleeping 10 ms between
                                // polls; a timeout fails the run.
                                if ((DateTime.Now - lastProg).TotalSeconds >= 2.0)
                                {
                                    success = false;
                                    Link2ProgStatusOut("Programming algorithm did not enter idle state");
                                }
                                else if (lastHdrFromProg.progStatus == 0)
                                {
                                    stepState++;
                                }
                                System.Threading.Thread.Sleep(10);
                                break;
                            case 1:
                                // Command 1 carries zero address and size; progBuildCmd places the
                                // header at the start of TxBuffer and only its first 16 bytes are
                                // sent.
                                hdrFromHost.hostCmd = 1;
                                hdrFromHost.addr = 0;
                                hdrFromHost.size = 0;
                                hdrFromHost.magic = DFUPROG_VALIDVAL;

                                progBuildCmd(TxBuffer, 0);
                                if (!basic_dfu_download(TxBuffer, 16))
                                {
                                    success = false;
                                    Link2ProgStatusOut("Error sending erase command to programming algorithm");
                                }
                                // The state advances even when sending failed; the success check
                                // after the switch is what stops the run.
                                stepState++;
                                lastProg = DateTime.Now;
                                break;

                            case 2:
                                // Command 4 opens the session with the erase address and the full
                                // image size.
                                hdrFromHost.hostCmd = 4;
                                hdrFromHost.addr = ramAddr;
                                hdrFromHost.size = (uint)imageSize;
                                hdrFromHost.magic = DFUPROG_VALIDVAL;

                                progBuildCmd(TxBuffer, 0);
                                if (!basic_dfu_download(TxBuffer, 16))
                                {
                                    success = false;
                                    TextWindowOutThread("Error starting new session");
                                }
                                stepState++;
                                lastProg = DateTime.Now;
                                break;
                            case 3:
                                // Waits for idle up to Stage2Timeout seconds; the idle header's
                                // reserved field gives the largest chunk the algorithm accepts.
                                if ((DateTime.Now - lastProg).TotalSeconds >= Stage2Timeout)
                                {
                                    success = false;
                                    TextWindowOutThread("Programming algorithm did not enter idle state");
                                }
                                else if (lastHdrFromProg.progStatus == 0)
                                {
                                    // Sets the chunk size used by state 8 for every image
                                    // transfer.
                                    transferBufSize = lastHdrFromProg.reserved;
                                    TextWindowOutThread("Program algorithm reports a " + transferBufSize.ToString() + " byte transfer buffer size");
                                    stepState++;
                                    lastProg = DateTime.Now;
                                }
                                System.Threading.Thread.Sleep(10);
                                break;
                            case 4:
                                // A second idle wait, again limited to 2 seconds from the end of
                                // the previous state.
                                if ((DateTime.Now - lastProg).TotalSeconds >= 2.0)
                                {
                                    success = false;
                                    Link2ProgStatusOut("Programming algorithm did not enter idle state");
                                }
                                else if (lastHdrFromProg.progStatus == 0)
                                {
                                    stepState++;
                                }
                                System.Threading.Thread.Sleep(10);
                                break;
                            case 5:
                                // Rounds up to 64 KiB: 70000 masks down to 65536, which differs
                                // from 70000, so 131072 is erased; an image of exactly 65536 bytes
                                // stays at 65536.
                                regionSize = (uint)(imageSize & ~(65535));
                                if ((int)regionSize != imageSize)
                                {
                                    regionSize += 65536;
                                }
                                if (Link2DebugEnableState)
                                {
                                    Link2ProgStatusOut("*Region size: " + regionSize);
                                }
                                hdrFromHost.addr = ramAddr;
                                hdrFromHost.size = regionSize;
                                hdrFromHost.magic = DFUPROG_VALIDVAL;
                                if (Link2DebugEnableState)
                                {
                                    Link2ProgStatusOut("*Erasing program area");
                                }
                                // Command 7 erases regionSize bytes from ramAddr; completion is
                                // awaited in state 6.
                                hdrFromHost.hostCmd = 7;

                                progBuildCmd(TxBuffer, 0);
                                if (!basic_dfu_download(TxBuffer, 16))
                                {
                                    success = false;
                                    Link2ProgStatusOut("Error sending erase command to programming algorithm");
                                }
                                stepState++;
                                lastProg = DateTime.Now;
                                break;
                            case 6:
                                // Erase completion is awaited for up to eraseAllTimeout seconds
                                // from when the command was sent.
                                if ((DateTime.Now - lastProg).TotalSeconds >= eraseAllTimeout)
                                {
                                    success = false;
                                    Link2ProgStatusOut("Programming erase operation timed out");
                                }
                                else if (lastHdrFromProg.progStatus == 0)
                                {
                                    stepState++;
                                }
                                System.Threading.Thread.Sleep(10);
                                break;
                            case 7:
                                if (Link2DebugEnableState)
                                {
                                    Link2ProgStatusOut("*Program image into Link2");
                                }
                                hdrFromHost.addr = ramAddr;
                                hdrFromHost.size = (uint)imageSize;
                                hdrFromHost.magic = DFUPROG_VALIDVAL;
                                // Command 8 starts programming; here the four header words are
                                // packed explicitly at byte offsets 0, 4, 8 and 12 of TxBuffer.
                                hdrFromHost.hostCmd = 8;
                                uinttobytes(hdrFromHost.hostCmd, TxBuffer, 0);
                                uinttobytes(hdrFromHost.addr, TxBuffer, 4);
                                uinttobytes(hdrFromHost.size, TxBuffer, 8);
                                uinttobytes(hdrFromHost.magic, TxBuffer, 12);
                                if (!basic_dfu_download(TxBuffer, 16))
                                {
                                    success = false;
                                    Link2ProgStatusOut("Program command failed");
                                }
                                // Goes to state 9, not 8, so the first chunk is sent only after
                                // the algorithm reports status 14.
                                stepState = 9;
                                // nBytes counts the bytes still to send and bufoffset is the read
                                // position in ImageBuf. Both are reset for the transfer.
                                nBytes = imageSize;
                                bufoffset = 0;
                                lastProg = DateTime.Now;
                                break;
                            case 8:
                                // Chunk length is the smaller of the bytes left and
                                // transferBufSize; for a 10000-byte image and a 4096-byte buffer
                                // the chunks are 4096, 4096 and 1808.
                                tmpint = nBytes;
                                if (tmpint > transferBufSize)
                                {
                                    tmpint = (int)transferBufSize;
                                }
                                // The chunk is copied to the start of TxBuffer before bufoffset
                                // and nBytes move past it.
                                Buffer.BlockCopy(ImageBuf, bufoffset, TxBuffer, 0, tmpint);
                                bufoffset += tmpint;
                                nBytes -= tmpint;
                                progressValue += tmpint;

                                if (!basic_dfu_download(TxBuffer, tmpint))
                                {
                                    success = false;
                                    Link2ProgStatusOut("Program image download failed");
                                }
                                // Back to state 9 to wait for the algorithm to ask for the next
                                // chunk.
                                stepState = 9;
                                break;

                            case 9:
                                // The timeout runs from the last chunk request, since lastProg
                                // resets each time status 14 is seen.
                                if ((DateTime.Now - lastProg).TotalSeconds >= ProgAllTimeout)
                                {
                                    Link2ProgStatusOut("Programming operation timed out");
                                    success = false;
                                }
                                else if (nBytes > 0)
                                {
                                    // Status 14 requests the next chunk; 12 and 13 are accepted as
                                    // still busy and any other status fails the run.
                                    if (lastHdrFromProg.progStatus == 14)
                                    {
                                        stepState = 8;
                                        lastProg = DateTime.Now;
                                    }
                                    else if ((lastHdrFromProg.progStatus != 13) && (lastHdrFromProg.progStatus != 12))
                                    {
                                        Link2ProgStatusOut("Programming operational state is not valid");
                                        success = false;
                                    }
                                }
                                else if (lastHdrFromProg.progStatus == 0)
                                {
                                    // All bytes sent and the algorithm idle: programming is done
                                    // and read-back begins.
                                    stepState = 10;
                                }
                                break;
                            case 10:
                                if (Link2DebugEnableState)
                                {
                                    Link2ProgStatusOut("*Starting verify operation*");
                                }
                                hdrFromHost.addr = ramAddr;
                                hdrFromHost.size = (uint)imageSize;
                                hdrFromHost.magic = DFUPROG_VALIDVAL;
                                // Command 9 starts read-back of the same address and size; the
                                // counters are reset so TxBuffer refills from offset 0.
                                hdrFromHost.hostCmd = 9;
                                uinttobytes(hdrFromHost.hostCmd, TxBuffer, 0);
                                uinttobytes(hdrFromHost.addr, TxBuffer, 4);
                                uinttobytes(hdrFromHost.size, TxBuffer, 8);
                                uinttobytes(hdrFromHost.magic, TxBuffer, 12);
                                if (!basic_dfu_download(TxBuffer, 16))
                                {
                                    success = false;
                                    Link2ProgStatusOut("Readback command failed");
                                }
                                nBytes = imageSize;
                                bufoffset = 0;
                                lastProg = DateTime.Now;
                                stepState++;
                                progressValue = 0;
                                break;

                            case 11:
                                // Status 7 means data is ready to upload, 6 means keep waiting
                                // until ReadAllTimeout, and any other status fails the run.
                                if (lastHdrFromProg.progStatus == 7)
                                {
                                    ushort tmpbufsiz = (ushort)m_dfuDevice.GetBlockSize();

                                    // The request is limited to the bytes still expected, so the
                                    // last upload asks only for the remainder.
                                    if (tmpbufsiz > nBytes)
                                    {
                                        tmpbufsiz = (ushort)nBytes;
                                    }
                                    int readSize = m_dfuDevice.Do_DFU_UPLOAD(0, uploadBuf, tmpbufsiz);

                                    if (readSize < 0)
                                    {
                                        Link2ProgStatusOut("Read data upload failure :" + readSize);
                                        success = false;
                                    }
                                    else if (readSize > 0)
                                    {
                                        // Only a non-empty read restarts the read-back timeout.
                                        lastProg = DateTime.Now;

                                        Buffer.BlockCopy(uploadBuf, 0, TxBuffer, bufoffset, tmpbufsiz);
                                        // Offsets and counters advance by the count actually read.
                                        bufoffset += readSize;
                                        nBytes -= readSize;
                                        progressValue += readSize;

                                        // Once the read-back reaches imageSize, ImageByteCheck
                                        // compares it with the image; only a return equal to
                                        // imageSize counts as a match.
                                        if (bufoffset == imageSize)
                                        {
                                            readSize = ImageByteCheck(ImageBuf, TxBuffer, imageSize);
                                            if (readSize == imageSize)
                                            {
                                                Link2ProgStatusOut("Image verified by read back successfully");
                                            } 
                                            else
                                            {
                                                Link2ProgStatusOut("Image verification failed");
                                                success = false;
                                            }
                                            stepState++;
                                        }
                                    }
                                    else
                                    {
                                        // A zero-length read changes no counters, so the next pass
                                        // polls and tries again.
                                        Link2ProgStatusOut("ZLP RECEVIED");
                                    }
                                }
                                else if (lastHdrFromProg.progStatus == 6)
                                {
                                    if ((DateTime.Now - lastProg).TotalSeconds > ReadAllTimeout)
                                    {
                                        Link2ProgStatusOut("Read back operation timed out");
                                        success = false;
                                    }
                                }
                                else
                                {
                                    Link2ProgStatusOut("Invalid read back state = " + lastHdrFromProg.progStatus);
                                    success = false;
                                }
                                break;

                            // States 12 and 13 only advance, adding two more poll passes before
                            // the final check.
                            case 12:
                            case 13:
                                stepState++;
                                break;

                            case 14:
                                // State 14 ends the loop whatever the status; a non-idle status
                                // only produces a warning.
                                if (lastHdrFromProg.progStatus != 0)
                                {
                                    Link2ProgStatusOut("*Non-idle status on completion! Might be a problem!*");
                                }
                                hdrFromHost.size = 0;
                                hdrFromHost.magic = DFUPROG_VALIDVAL;
                                inProg = false;
                                break;
                        }

                        // After every step, status codes 1 to 4 fail the run and both header
                        // fields are logged.
                        switch (lastHdrFromProg.progStatus)
                        {
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                                success = false;

                                Link2ProgStatusOut("Programming algorithm cmdResponse: " + lastHdrFromProg.cmdResponse);
                                Link2ProgStatusOut("Programming algorithm progStatus: " + lastHdrFromProg.progStatus);

                                break;
                        }
                    }

                    // Shared failure path: clears the thread and device flags, restores the cursor
                    // and unticks auto-programming before the thread returns.
                    if (!success)
                    {
                        DFUThreadOn = false;
                        m_DeviceDetected = false;

                        this.Invoke((MethodInvoker)delegate
                        {
                            this.Cursor = Cursors.Default;
                            Link2AutoProgCheckBox.Checked = false;
                        });
                        return;
                    }
                }
                // Success path: the device flag stays set, LinkStep advances and UpdateLink2State
                // runs on the UI thread.
                DFUThreadOn = false;
                LinkStep++;

                this.Invoke((MethodInvoker)delegate
                {
                    this.Cursor = Cursors.Default;
                    UpdateLink2State();
                });
            }
            catch (Exception e)
            {
                // Any exception during the run, including file, address parse and transfer errors,
                // takes the same cleanup as a failed step before the message box appears.
                DFUThreadOn = false;
                m_DeviceDetected = false;

                this.Invoke((MethodInvoker)delegate
                {
                    this.Cursor = Cursors.Default;
                    Link2AutoProgCheckBox.Checked = false;
                });
                MessageBox.Show("Error in programming algorithm : " + e.Message);
            }
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            // Only sets the close flag; this handler does not close the form itself.
            m_CloseApp = true;
        }

        private void RAWfileBrowseButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            // RestoreDirectory keeps the working directory unchanged, which the relative path
            // stored below depends on when it is later checked with File.Exists.
            openFileDialog1.Filter = "bin/enc/hdr files|*.bin;*.enc;*.hdr| All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 0;
            openFileDialog1.RestoreDirectory = true;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Setting Text fires RAWfileTextBox_TextChanged, which checks that the file
                    // exists and saves the path to the INI file.
                    RAWfileTextBox.Text = GetRelativePath(openFileDialog1.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                }
            }
        }

        private void RAWAutoDFUBootCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Saves the setting and disables DownloadButton until update_start_button enables it
            // again.
            SecIni.IniWriteValue("Raw Mode", "AutoDFUBoot", SecIni.boolToString(RAWAutoDFUBootCheckBox.Checked));
            DownloadButton.Enabled = false;
        }

        private void RAWAutoGenHeaderCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SecIni.IniWriteValue("Raw Mode", "AutoAppendHeader", SecIni.boolToString(RAWAutoGenHeaderCheckBox.Checked));
        }

        /// <summary>
        /// Sets tabnum from the selected tab (HDR 0, PROG 1, any other 2), which
        /// update_start_button uses to pick the enable rule, and refreshes the speed label.
        /// </summary>
        private void miscdisp_update()
        {
            // Check for Tab 

            if (ModeTabControl.SelectedTab == HDR)
            {
                tabnum = 0;
                ModeStatusLabel.Text = "HDR/RAW mode";
            }
            else if (ModeTabControl.SelectedTab == PROG)
            {
                tabnum = 1;
                ModeStatusLabel.Text = "PROG mode";
            }
            else
            {
                tabnum = 2;
                ModeStatusLabel.Text = "Settings";
            }

            // Check speed if device connected
            if (m_DeviceDetected == true)
            {
                m_dfuDevice.QueryDeviceSpeed();
                // Speed codes 1 and 2 both show full speed and 3 shows high speed; any other code
                // leaves the label unchanged.
                switch (m_dfuDevice.myDevInfo.devicespeed)
                {
                    case 1:
                        SpeedStatusLabel.Text = "FULL SPEED USB";
                        break;
                    case 2:
                        SpeedStatusLabel.Text = "FULL SPEED USB";
                        break;
                    case 3:
                        SpeedStatusLabel.Text = "HIGH SPEED USB";
                        break;
                }
            }
            else
            {
                SpeedStatusLabel.Text = "NO CONN";
            }
        }

        private void updateMenuModeIni()
        {
            // Delegates to miscdisp_update; nothing is written to the INI file here.
            miscdisp_update();
        }

        /// <summary>
        /// When locked, Link2Mode is forced on and four menu items are hidden; otherwise the mode
        /// comes from the INI file and the items are shown. SwitchOpMode runs in both cases.
        /// </summary>
        private void SelLockLink2Mode()
        {
            // Lock to Link2 mode
            if (LockLink2Mode == true)
            {
                Link2Mode = true;
                saveLogsToFilesToolStripMenuItem.Visible = false;
                locateINIFileToolStripMenuItem.Visible = false;
                operatingModeToolStripMenuItem.Visible = false;
                helpPagesOnLpcwarecomToolStripMenuItem.Visible = false;
            }
            else
            {
                Link2Mode = SecIni.StringToBool(SecIni.IniReadValue("DFUUTIL", "Link2Mode"));
                saveLogsToFilesToolStripMenuItem.Visible = true;
                locateINIFileToolStripMenuItem.Visible = true;
                operatingModeToolStripMenuItem.Visible = true;
                helpPagesOnLpcwarecomToolStripMenuItem.Visible = true;
            }
            SwitchOpMode();
        }

        private void InitialStateFromIni()
        {
            int i;
            
            // Program controls are disabled before any saved state is loaded.
            ProgEnableDisableAll(false);
            LoadProgIniState();
            LoadOtpIniState();

            firstMin = SecIni.StringToBool(SecIni.IniReadValue("DFUUTIL", "NoFirMinMsg"));


            // Setting Text fires RAWfileTextBox_TextChanged, which may clear a path that no longer
            // exists, so the header button update comes after it.
            RAWfileTextBox.Text = SecIni.IniReadValue("Raw Mode", "BinaryFile");
            GenBinFileHeaderbuttonUpdate();

            // Setting Checked to a new value fires the CheckedChanged handlers, which write the
            // same value back to the INI file; the AutoDFUBoot handler also disables
            // DownloadButton.
            RAWAutoDFUBootCheckBox.Checked = SecIni.StringToBool(SecIni.IniReadValue("Raw Mode", "AutoDFUBoot"));
            RAWAutoGenHeaderCheckBox.Checked = SecIni.StringToBool(SecIni.IniReadValue("Raw Mode", "AutoAppendHeader"));
            RAWAutoVerifyCheckBox.Checked = SecIni.StringToBool(SecIni.IniReadValue("Raw Mode", "AutoVerifyHeader"));

            // Any LastTab value other than "HDR" or "PROG" selects the settings tab.
            if (SecIni.IniReadValue("DFUUTIL", "LastTab") == "HDR")
            {
                ModeTabControl.SelectedTab = HDR;
            }
            else if (SecIni.IniReadValue("DFUUTIL", "LastTab") == "PROG")
            {
                ModeTabControl.SelectedTab = PROG;
            }
            else
            {
                ModeTabControl.SelectedTab = SETTINGS;
            }

            // Run after the tab is restored so tabnum matches the visible tab.
            miscdisp_update();

            Link2ImageCount = SecIni.StringToInt(SecIni.IniReadValue("LINK2", "Link2ImageCount"));
            Link2AutoProgCheckBox.Checked = SecIni.StringToBool(SecIni.IniReadValue("LINK2", "Link2AutoProgState"));
            Link2DebugEnableState = SecIni.StringToBool(SecIni.IniReadValue("LINK2", "Link2DebugEnableState"));
            Link2DebugEnable.Checked = Link2DebugEnableState;

            // Caps the count so the per-image arrays are never indexed past MAXPROGIMAGES; a zero
            // or negative count loads no images.
            if (Link2ImageCount > MAXPROGIMAGES)
            {
                // bogus ini field or bad hack
                Link2ImageCount = MAXPROGIMAGES;
            }

            for (i = 0; i < Link2ImageCount; i++)
            {
                Link2ImageName[i] = SecIni.IniReadValue("LINK2", "Link2ImageName" + i);
                Link2ImagePath[i] = SecIni.IniReadValue("LINK2", "Link2ImagePath" + i);
                Link2ImageDesc[i] = SecIni.IniReadValue("LINK2", "Link2ImageDesc" + i);
                Link2Picture[i] = SecIni.IniReadValue("LINK2", "Link2Picture" + i);
                Link2EraseADDR[i] = SecIni.IniReadValue("LINK2", "Link2EraseADDR" + i);
                Link2InsertChecksum[i] = SecIni.StringToBool(SecIni.IniReadValue("LINK2", "Link2InsertChecksum" + i));
                // Items are appended in array order, so the combo box index equals the array index
                // that link2_prog_process uses.
                Link2ProgSelBox.Items.Add(Link2ImageName[i]);
            }
            Link2ImageProgAlgoPath = SecIni.IniReadValue("LINK2", "Link2ImageProgAlgoPath");
            LockLink2Mode = SecIni.StringToBool(SecIni.IniReadValue("DFUUTIL", "LockLink2Mode"));
            // Update menu
            lockUnlockDFUUtilityToolStripMenuItem.Checked = LockLink2Mode;
            // Called last because it reads LockLink2Mode, which is loaded just above.
            SelLockLink2Mode();
        }

        private void ProgModeStartEnable()
        {
            int i;
            // While a program sequence is running the button is left as it is.
            if (InProgSequence == false)
            {
                if (ProgMaxSteps > 0)
                {
                    for (i = 0; i < ProgMaxSteps; i++)
                    {
                        // Every step from 0 to ProgMaxSteps-1 needs both an algorithm path and an
                        // image path; one empty path disables the button.
                        if ((ProgAlgopath[i] == "") || (ProgImagePath[i] == ""))
                        {
                            DownloadButton.Enabled = false;
                            return;
                        }
                    }
                    DownloadButton.Enabled = true;
                    return;
                }
                // Reached only when ProgMaxSteps is zero or negative.
                DownloadButton.Enabled = false;
            }
        }

        private void RawHDRModeStartEnable()
        {
            // Raw/HDR mode needs only a non-empty file path to enable downloading.
            if (RAWfileTextBox.Text == string.Empty)
            {
                DownloadButton.Enabled = false;
                return;
            }
            DownloadButton.Enabled = true;
        }

        private void update_start_button()
        {
            // While the programming thread runs the button is left untouched; otherwise no device
            // disables it, and each tab has its own rule.
            if (DFUThreadOn == false)
            {
                if (m_DeviceDetected == false)
                {
                    DownloadButton.Enabled = false;
                    return;
                }

                if (tabnum == 0)
                {
                    RawHDRModeStartEnable();
                }
                else if (tabnum == 1)
                {
                    ProgModeStartEnable();
                }
                else
                {
                    DownloadButton.Enabled = false;
                }
            }
        }

        private void GenBinFileHeaderbuttonUpdate()
        {
            if (RAWfileTextBox.Text == string.Empty)
            {
                GenBinFileHeaderbutton.Enabled = false;
                return;
            }
            GenBinFileHeaderbutton.Enabled = true;
        }

        private void RAWfileTextBox_TextChanged(object sender, EventArgs e)
        {
            // An empty path returns at once, so clearing the box saves nothing to the INI file.
            if (RAWfileTextBox.Text == string.Empty)
            {
                return;
            }

            if (!File.Exists(RAWfileTextBox.Text))
            {
                TextWindowOut("Input file (" + RAWfileTextBox.Text + ") does not exist");
                // Clearing the text re-enters this handler, which returns at the empty check; the
                // INI file keeps the previous path and the header button is not updated on this
                // path.
                RAWfileTextBox.Text = string.Empty;
                return;
            }
            SecIni.IniWriteValue("Raw Mode", "BinaryFile", RAWfileTextBox.Text);
            GenBinFileHeaderbuttonUpdate();
        }

        private void GenBinFileHeaderbutton_Click(object sender, EventArgs e)
        {
            // The output name appends ".hdr" to the full input path, so "app.bin" becomes
            // "app.bin.hdr".
            string dstname = RAWfileTextBox.Text + ".hdr";
            byte pcnt;

            try
            {
                if (!File.Exists(RAWfileTextBox.Text))
                {
                    TextWindowOut("Input file (" + RAWfileTextBox.Text + ") does not exist");
                    return;
                }

                if (File.Exists(dstname))
                {
                    if (MessageBox.Show("Output file " + dstname + " already exists, overwrite?", "File already exists",
                                        MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }

                // The reader opens before the size and header checks, and each early return closes
                // it.
                var br = new BinaryReader(File.Open(RAWfileTextBox.Text, FileMode.Open, FileAccess.Read));
                var DataBuf = new byte[br.BaseStream.Length];

                // Check file size
                if (br.BaseStream.Length > (128 * 1024))
                {
                    TextWindowOut("Length of image exceeds 128K");
                    br.Close();
                    return;
                }

                br.Read(DataBuf, 0, (int)br.BaseStream.Length);
                // With auto-verify on, a first byte whose low six bits match the header pattern
                // aborts; an empty file skips this check.
                if ((RAWAutoVerifyCheckBox.Checked == true) && (DataBuf.Length > 0))
                {
                    int tmpint = DataBuf[0] & 0x3f;
                    if ((tmpint == 0x1a) || (tmpint == 0x25))
                    {
                        TextWindowOut("File already has a header, aborting...");
                        br.Close();
                        return;
                    }
                }

                // Page count in 512-byte units, rounded up: 1000 bytes gives 1, then 512 differs
                // from 1000, so 2; 1024 bytes gives exactly 2.
                pcnt = (byte)(br.BaseStream.Length / 512);
                if (pcnt * 512 != br.BaseStream.Length)
                {
                    pcnt++;
                }
                // Only byte 2 of the header array changes per file; the other 15 bytes written are
                // whatever header already holds.
                header[2] = pcnt;

                // The output is created only after the size and header checks, so an aborted run
                // leaves an existing .hdr file as it was. The 16-byte header is written first,
                // then the unchanged image.
                var fsout = File.Create(dstname);
                fsout.Write(header, 0, 16);
                fsout.Write(DataBuf, 0, (int)br.BaseStream.Length);
                TextWindowOut("Binary with header created (" + dstname + "):");
                br.Close();
                fsout.Close();
            }
            catch (Exception ee)
            {
                throw ee;
            }
        }

        private void ModeTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A tab change refreshes tabnum and the status labels.
            updateMenuModeIni();
        }

        private void ClearTextButton_Click(object sender, EventArgs e)
        {
            // Clears both the results list and the programming status list.
            lstResults.Items.Clear();
            progStatusText.Items.Clear();
        }

        private void RAWAutoVerifyCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SecIni.IniWriteValue("Raw Mode", "AutoVerifyHeader", SecIni.boolToString(RAWAutoVerifyCheckBox.Checked));
        }

        private void LPCDfuFrm_Resize(object sender, EventArgs e)
        {
            // Minimizing hides the taskbar button; the tray icon handlers bring the window back.
            if (FormWindowState.Minimized == this.WindowState)
            {
                if (!firstMin)
                {
                    MessageBox.Show("Appplication will dock in the system tray, double click it or right click to restart.");
                    // The flag is saved as NoFirMinMsg and loaded at startup, so the tray message
                    // appears only once across runs.
                    firstMin = true;
                    SecIni.IniWriteValue("DFUUTIL", "NoFirMinMsg", SecIni.boolToString(firstMin));
                }
                ShowInTaskbar = false;
            }
        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking the tray icon undoes the minimize: taskbar button back, normal size,
            // to the front.
            ShowInTaskbar = true;
            WindowState = FormWindowState.Normal;
            this.BringToFront();
        }

        private void toolStripMenuItemShutdown_Click(object sender, EventArgs e)
        {
            ShowInTaskbar = true;
            WindowState = FormWindowState.Normal;
            this.BringToFront();
            // Restores the window first, then sets the close flag.
            m_CloseApp = true;
        }

        private void toolStripMenuItemLPCware_Click(object sender, EventArgs e)
        {
            string targetURL = "http://www.devsupport.example";
            try
            {
                // Process.Start opens the address with the shell's default handler.
                System.Diagnostics.Process.Start(targetURL);
            }
            catch (System.ComponentModel.Win32Exception noBrowser)
            {
                // Only this one Win32 error code is shown; other Win32Exception codes are ignored,
                // and any other exception is shown below.
                if (noBrowser.ErrorCode == -2147467259)
                    MessageBox.Show(noBrowser.Message);
            }
            catch (System.Exception other)
            {
                MessageBox.Show(other.Message);
            }
        }

        private void toolStripMenuItemRestore_Click(object sender, EventArgs e)
        {
            ShowInTaskbar = true;
            WindowState = FormWindowState.Normal;
            this.BringToFront();
        }
        /// <summary>
        /// Loads the OTP tab's saved settings in order; any exception is swallowed, so a step that
        /// throws (such as a boot source index outside the combo box range) leaves every later
        /// field as it was.
        /// </summary>
        private void LoadOtpIniState()
        {
            try
            {
                simOTPCheckbox.Checked = SecIni.StringToBool(SecIni.IniReadValue("OTP Programming", "simOTPCheckboxState"));
                // The chained assignment disables the fuse chain box and clears its tick whatever
                // the INI file holds.
                progFuseChainCheckbox.Checked = progFuseChainCheckbox.Enabled =  false;
                otpFeatureEnableCheckbox.Checked = SecIni.StringToBool(SecIni.IniReadValue("OTP Programming", "otpFeatureEnableCheckboxState"));
                progOTP1EnableCheckbox.Checked = SecIni.StringToBool(SecIni.IniReadValue("OTP Programming", "progOTP1CheckboxState"));
                progOTP2EnableCheckbox.Checked = SecIni.StringToBool(SecIni.IniReadValue("OTP Programming", "progOTP2CheckboxState"));
                OTP1LockcheckBox.Checked = SecIni.StringToBool(SecIni.IniReadValue("OTP Programming", "OTP1LockcheckBoxState"));
                OTP2LockcheckBox.Checked  = SecIni.StringToBool(SecIni.IniReadValue("OTP Programming", "OTP2LockcheckBoxState"));
                vendorUsbIdEnableCheckbox.Checked = SecIni.StringToBool(SecIni.IniReadValue("OTP Programming", "vendorUsbIdEnableCheckboxState"));
                bootSourceEnableCheckbox.Checked = SecIni.StringToBool(SecIni.IniReadValue("OTP Programming", "bootSourceEnableCheckboxState"));
                jtagDisableCheckbox.Checked = SecIni.StringToBool(SecIni.IniReadValue("OTP Programming", "jtajDisableCheckboxState"));
                gp21ProgEnableCheckbox.Checked = SecIni.StringToBool(SecIni.IniReadValue("OTP Programming", "gp21ProgEnableCheckboxState"));
                gp22ProgEnableCheckbox.Checked = SecIni.StringToBool(SecIni.IniReadValue("OTP Programming", "gp22ProgEnableCheckboxState"));
                
                userProductIdTextbox.Text = SecIni.IniReadValue("OTP Programming", "userProductId");
                // An empty saved product ID falls back to a fixed default; the vendor ID below
                // does the same.
                if( string.IsNullOrEmpty(userProductIdTextbox.Text))
                {
                    userProductIdTextbox.Text = "0x000C";
                }

                userVendorIdTextbox.Text = SecIni.IniReadValue("OTP Programming", "userVendorId");
                if(string.IsNullOrEmpty(userVendorIdTextbox.Text))
                {
                    userVendorIdTextbox.Text = "0x1FC9";
                }
                // An empty or non-numeric boot source selects the first entry.
                if(string.IsNullOrEmpty(SecIni.IniReadValue("OTP Programming", "bootSource")))
                {
                    bootSourceCombobox.SelectedIndex = 0;
                }
                else
                   bootSourceCombobox.SelectedIndex = SecIni.StringToInt(SecIni.IniReadValue("OTP Programming", "bootSource"));

                otp1FileTextBox.Text = SecIni.IniReadValue("OTP Programming", "otp1FilePath");
                otp2FileTextBox.Text = SecIni.IniReadValue("OTP Programming", "otp21FilePath");
                gp21ProgEnableTextFileBox.Text = SecIni.IniReadValue("OTP Programming", "gp21ProgFilePath");
                gp22ProgEnableTextFileBox.Text = SecIni.IniReadValue("OTP Programming", "gp22ProgFilePath");
                // Records the boot source index actually selected after loading.
                savedBootsrc = (uint) bootSourceCombobox.SelectedIndex;
                // Called after every value is loaded, so it runs against the restored checkbox and
                // text states.
                updateOTPControls(otpFeatureEnableCheckboxState);

            }
            catch (Exception)
            {}
        }
    }
}
