/*
 * Drives a board over USB DFU in two ways: a plain download of one boot image, or a run of PROG
 * steps that each load a programming algorithm and then talk to it. DownloadButton_Click captures
 * the settings and starts a worker thread running raw_download or prog_run_steps, then hands the
 * result back to the UI thread through Invoke. For each step, prog_run_step downloads the
 * algorithm, waits for the board to reopen, and then alternates between sending a 16-byte command
 * and polling for a status. prog_send_command builds each command in hdrFromHost, and
 * prog_get_status stores each reply in lastHdrFromProg.
 */
namespace LPCDfu
{
    using System;
    using System.IO;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    public partial class LPCDfuFrm
    {
        // Every command to the programming algorithm carries this word, or it is refused.
        const uint DFUPROG_VALIDVAL = 0x5AA55AA5;

        // A command to the programming algorithm: four little-endian words
        struct DfuProgCommand
        {
            /// <summary>
            /// The command number; the shown code sends 1, 2, 3, 4, 7, 8 and 9.
            /// </summary>
            public uint hostCmd;
            public uint addr;
            /// <summary>
            /// A byte count for most commands, but command 2 uses it for the hold-on-reset flag as
            /// 1 or 0.
            /// </summary>
            public uint size;
            public uint magic;
        }

        // A status from the programming algorithm: four little-endian words, then strBytes bytes
        // of text
        struct DfuProgStatus
        {
            public uint cmdResponse;
            /// <summary>
            /// 0 is the idle state and 1 to 4 are failures; prog_read waits for 7 before each
            /// upload, and image programming waits for 14 before each chunk.
            /// </summary>
            public uint progStatus;
            public uint strBytes;
            /// <summary>
            /// After the session start in prog_run_step, this value is taken as the largest chunk
            /// of image data sent per download.
            /// </summary>
            public uint reserved;
        }

        /// <summary>
        /// Overwritten by every prog_send_command, so it holds only the most recent command.
        /// </summary>
        DfuProgCommand hdrFromHost;
        /// <summary>
        /// Updated only by an upload of at least 16 bytes; a shorter or failed upload leaves the
        /// previous values in place.
        /// </summary>
        DfuProgStatus lastHdrFromProg;

        /// <summary>
        /// Least significant byte first: 0x12345678 is stored as 78 56 34 12.
        /// </summary>
        private void uinttobytes(uint value, byte[] buf, int offset)
        {
            buf[offset] = (byte)value;
            buf[offset + 1] = (byte)(value >> 8);
            buf[offset + 2] = (byte)(value >> 16);
            buf[offset + 3] = (byte)(value >> 24);
        }

        /// <summary>
        /// Lays out the command as four words at offsets 0, 4, 8 and 12, which is 16 bytes in all.
        /// </summary>
        private void progBuildCmd(byte[] buf, int offset)
        {
            uinttobytes(hdrFromHost.hostCmd, buf, offset);
            uinttobytes(hdrFromHost.addr, buf, offset + 4);
            uinttobytes(hdrFromHost.size, buf, offset + 8);
            uinttobytes(hdrFromHost.magic, buf, offset + 12);
        }

        /// <summary>
        /// Sends size bytes of buf as one DFU download: blocks of the device's block size, then a
        /// zero-length block that ends the transfer.
        /// </summary>
        private bool basic_dfu_download(byte[] buf, int size)
        {
            int blockSize = m_dfuDevice.GetBlockSize();
            byte[] block = new byte[blockSize];
            int blockNum = 0;

            // With a 64-byte block size and 150 bytes of data, blocks 0 and 1 carry 64 bytes each
            // and block 2 carries 22; a size of 0 sends only the ending block.
            for (int offset = 0; offset < size; offset += blockSize)
            {
                int len = Math.Min(blockSize, size - offset);
                Buffer.BlockCopy(buf, offset, block, 0, len);
                if (m_dfuDevice.Do_DFU_DNLOAD(blockNum++, block, (ushort)len) < 0)
                {
                    return false;
                }
            }
            // The ending block takes the next block number, 3 in the example above, with a length
            // of 0.
            return m_dfuDevice.Do_DFU_DNLOAD(blockNum, block, 0) >= 0;
        }

        /// <summary>
        /// Uploads the algorithm's status and its message into lastHdrFromProg and the programming
        /// log. The upload goes to a buffer of its own, since buf may hold read-back data.
        /// </summary>
        private int prog_get_status(byte[] buf, int len)
        {
            byte[] status = new byte[len];
            // The caller's buf is never written; prog_wait_status requests 256 bytes.
            int readSize = m_dfuDevice.Do_DFU_UPLOAD(0, status, (ushort)len);

            // Negative error results also land here, because any value under the 16-byte header
            // counts as a failure.
            if (readSize < 16)
            {
                return -1;
            }
            lastHdrFromProg.cmdResponse = BitConverter.ToUInt32(status, 0);
            lastHdrFromProg.progStatus = BitConverter.ToUInt32(status, 4);
            lastHdrFromProg.strBytes = BitConverter.ToUInt32(status, 8);
            lastHdrFromProg.reserved = BitConverter.ToUInt32(status, 12);
            if (lastHdrFromProg.strBytes != 0)
            {
                // The text length is clamped to the bytes that arrived: with strBytes 300 and
                // readSize 100, 84 characters are shown.
                Link2ProgStatusOut(Encoding.ASCII.GetString(status, 16, Math.Min((int)lastHdrFromProg.strBytes, readSize - 16)));
            }
            return readSize;
        }

        /// <summary>
        /// Reopens the board once it has restarted with the downloaded image.
        /// </summary>
        private bool usb_dfu_renumerate()
        {
            m_dfuDevice.Close();
            // Waits 100 ms before every try, up to 50 tries (about 5 seconds), so the board has
            // time to drop off the bus first.
            for (int i = 0; i < 50; i++)
            {
                Thread.Sleep(100);
                if (m_dfuDevice.Open())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The number of leading bytes that are equal in both buffers.
        /// </summary>
        private int ImageByteCheck(byte[] image, byte[] readBack, int size)
        {
            int i = 0;
            // Stops at the first difference: if byte 5 is the first mismatch, the result is 5, and
            // the result equals size only when every byte matches.
            while ((i < size) && (image[i] == readBack[i]))
            {
                i++;
            }
            return i;
        }

        private void ComputeAndShowCRCLink2(byte[] buf, int size, string name)
        {
            // Standard reflected CRC-32: start at all ones, use polynomial 0xEDB88320, then invert
            // the result; the ASCII text 123456789 gives 0xCBF43926.
            uint crc = 0xFFFFFFFF;
            for (int i = 0; i < size; i++)
            {
                crc ^= buf[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc >> 1) ^ ((crc & 1) != 0 ? 0xEDB88320 : 0);
                }
            }
            Link2ProgStatusOut(name + " CRC-32: 0x" + (~crc).ToString("X8"));
        }

        /// <summary>
        /// Start: downloads the HDR/RAW file to the boot ROM, or runs the PROG steps, on a thread
        /// of its own. A failure unchecks that tab's auto start.
        /// </summary>
        private void DownloadButton_Click(object sender, EventArgs e)
        {
            // The tab, file name and checkbox are read here on the UI thread, so the worker thread
            // never reads controls.
            int tab = tabnum;
            string rawFile = RAWfileTextBox.Text;
            bool appendHeader = RAWAutoGenHeaderCheckBox.Checked;

            DownloadButton.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            // While this flag is set, timer1_Tick leaves the device alone, so the poll does not
            // compete with the transfer.
            DFUThreadOn = true;
            InProgSequence = (tab == 1);
            new Thread(delegate()
            {
                bool success;
                try
                {
                    // Exceptions thrown during the operation, such as missing files or bad hex
                    // text, become a logged failure instead of ending the thread.
                    success = (tab == 0) ? raw_download(rawFile, appendHeader) : prog_run_steps();
                }
                catch (Exception ex)
                {
                    TextWindowOutThread("Error in programming operation : " + ex.Message);
                    success = false;
                }
                // Invoke blocks the worker until the UI thread has restored the flags and the
                // cursor.
                this.Invoke((MethodInvoker)delegate
                {
                    DFUThreadOn = false;
                    InProgSequence = false;
                    this.Cursor = Cursors.Default;
                    if (!success)
                    {
                        if (tab == 0)
                        {
                            RAWAutoDFUBootCheckBox.Checked = false;
                        }
                        else
                        {
                            ProgAutoStart.Checked = false;
                        }
                    }
                    update_start_button();
                });
            }).Start();
        }

        private bool raw_download(string fileName, bool appendHeader)
        {
            byte[] image = File.ReadAllBytes(fileName);
            // The low six bits of the first byte identify a header: 0xDA from the generated header
            // gives 0x1A. An empty file throws here and is reported as a failure.
            int tmpint = image[0] & 0x3f;

            // A file without a header gets the one GenBinFileHeaderbutton_Click writes.
            if (appendHeader && (tmpint != 0x1a) && (tmpint != 0x25))
            {
                byte[] withHeader = new byte[16 + image.Length];
                Buffer.BlockCopy(header, 0, withHeader, 0, 16);
                // The page count covers only the image, not the 16 header bytes: a 1000-byte image
                // gives (1000 + 511) / 512 = 2.
                withHeader[2] = (byte)((image.Length + 511) / 512);
                Buffer.BlockCopy(image, 0, withHeader, 16, image.Length);
                image = withHeader;
            }
            if (!basic_dfu_download(image, image.Length))
            {
                TextWindowOutThread("DFU download of " + fileName + " failed");
                return false;
            }
            TextWindowOutThread("DFU download of " + fileName + " complete");
            return true;
        }

        /// <summary>
        /// Polls the programming algorithm until it reports the wanted status. False, with the
        /// message, on a polling error, a failure status (1 to 4) or the timeout in seconds.
        /// </summary>
        private bool prog_wait_status(uint wanted, int timeout, string timeoutMessage)
        {
            DateTime start = DateTime.Now;

            while (true)
            {
                // prog_get_status uploads into a buffer of its own, so no buffer is handed to it.
                if (prog_get_status(null, 256) < 0)
                {
                    TextWindowOutThread("Error polling status");
                    return false;
                }
                // The failure check runs before the match, so a failure status ends the wait even
                // if a caller asks for it.
                if ((lastHdrFromProg.progStatus >= 1) && (lastHdrFromProg.progStatus <= 4))
                {
                    TextWindowOutThread("Programming algorithm cmdResponse: " + lastHdrFromProg.cmdResponse + ", progStatus: " + lastHdrFromProg.progStatus);
                    return false;
                }
                if (lastHdrFromProg.progStatus == wanted)
                {
                    return true;
                }
                // The timeout is checked only after a poll, so a timeout of 0 still polls once;
                // between polls the loop sleeps 10 ms.
                if ((DateTime.Now - start).TotalSeconds >= timeout)
                {
                    TextWindowOutThread(timeoutMessage);
                    return false;
                }
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Sends one command to the programming algorithm.
        /// </summary>
        private bool prog_send_command(uint cmd, uint addr, uint size)
        {
            byte[] cmdBuf = new byte[16];

            hdrFromHost.hostCmd = cmd;
            hdrFromHost.addr = addr;
            hdrFromHost.size = size;
            hdrFromHost.magic = DFUPROG_VALIDVAL;
            progBuildCmd(cmdBuf, 0);
            if (!basic_dfu_download(cmdBuf, 16))
            {
                TextWindowOutThread("Error sending command " + cmd + " to programming algorithm");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads size bytes at addr back through the programming algorithm; null on a failure.
        /// </summary>
        private byte[] prog_read(uint addr, int size)
        {
            byte[] data = new byte[size];
            byte[] block = new byte[m_dfuDevice.GetBlockSize()];
            int got = 0;

            // The read request carries the whole size; the data then comes back in uploads of up
            // to one DFU block each.
            if (!prog_send_command(9, addr, (uint)size))
            {
                return null;
            }
            while (got < size)
            {
                // The algorithm must report status 7 before each upload, not just the first one.
                if (!prog_wait_status(7, ReadAllTimeout, "Read back operation timed out"))
                {
                    return null;
                }
                // Each request is capped at the bytes still missing, so data is never written past
                // size.
                int readSize = m_dfuDevice.Do_DFU_UPLOAD(0, block, (ushort)Math.Min(block.Length, size - got));
                if (readSize < 0)
                {
                    TextWindowOutThread("Read data upload failure :" + readSize);
                    return null;
                }
                Buffer.BlockCopy(block, 0, data, got, readSize);
                got += readSize;
            }
            return data;
        }

        /// <summary>
        /// Runs the PROG steps in order and stops at the first that fails.
        /// </summary>
        private bool prog_run_steps()
        {
            // With zero steps the loop is skipped and the run counts as a success.
            for (int i = 0; i < ProgMaxSteps; i++)
            {
                TextWindowOutThread("Step " + i + ": starting");
                if (!prog_run_step(i))
                {
                    TextWindowOutThread("Step " + i + " failed, programming stopped");
                    return false;
                }
            }
            TextWindowOutThread("All " + ProgMaxSteps + " programming steps complete");
            return true;
        }

        private bool prog_run_step(int i)
        {
            // Hex text may carry a 0x prefix; an empty or non-hex field throws, and
            // DownloadButton_Click reports that as a failure.
            uint addr = Convert.ToUInt32(ProgHexAddress[i], 16);
            byte[] algo = File.ReadAllBytes(ProgAlgopath[i]);
            byte[] image = progReadOnlyMode[i] ? null : File.ReadAllBytes(ProgImagePath[i]);
            // A read-only step takes its length from the size field, and a write step from the
            // image file.
            uint size = progReadOnlyMode[i] ? Convert.ToUInt32(ProgHexSize[i], 16) : (uint)image.Length;

            // The algorithm goes in through the boot ROM, then the session is started.
            if (!basic_dfu_download(algo, algo.Length))
            {
                TextWindowOutThread("DFU download of programming algorithm failed");
                return false;
            }
            if (!usb_dfu_renumerate())
            {
                TextWindowOutThread("Board programming algorithm failed to start");
                return false;
            }
            if (!prog_wait_status(0, Stage2Timeout, "Programming algorithm did not enter idle state") ||
                !prog_send_command(4, addr, size) ||
                !prog_wait_status(0, Stage2Timeout, "Programming algorithm did not enter idle state"))
            {
                return false;
            }
            // Read from the status that confirmed idle after the session start, before any other
            // status replaces it.
            uint transferBufSize = lastHdrFromProg.reserved;

            if (progReadOnlyMode[i])
            {
                byte[] data = prog_read(addr, (int)size);
                if (data == null)
                {
                    return false;
                }
                File.WriteAllBytes(ProgImagePath[i], data);
                TextWindowOutThread("Read " + size + " bytes into " + ProgImagePath[i]);
            }
            else
            {
                // The checksum word as Link2 inserts it: word 7 makes words 0 to 7 sum to zero.
                if (ProgImageGenCksum[i])
                {
                    if (image.Length < 32)
                    {
                        TextWindowOutThread("Program image size too small for checksum");
                        return false;
                    }
                    // Words are summed as int with wraparound: if words 0 to 6 sum to 0x100, word
                    // 7 becomes 0xFFFFFF00. Only the copy in memory changes, not the file.
                    int checksum = 0;
                    for (int word = 0; word < 7; word++)
                    {
                        checksum += BitConverter.ToInt32(image, word * 4);
                    }
                    BitConverter.GetBytes(-checksum).CopyTo(image, 28);
                }
                // The idle wait runs even when neither erase is chosen. A region erase covers the
                // size field's range, not the image length.
                if ((ProgDeviceErase[i] && !prog_send_command(1, 0, 0)) ||
                    (ProgRegionErase[i] && !prog_send_command(7, addr, Convert.ToUInt32(ProgHexSize[i], 16))) ||
                    !prog_wait_status(0, eraseAllTimeout, "Programming erase operation timed out"))
                {
                    return false;
                }
                if (!prog_send_command(8, addr, size))
                {
                    return false;
                }
                // Each chunk is a separate DFU download with its own ending block: 10000 bytes
                // with a 4096-byte buffer go as 4096, 4096 and 1808.
                for (int sent = 0; sent < image.Length; )
                {
                    if (!prog_wait_status(14, ProgAllTimeout, "Programming operation timed out"))
                    {
                        return false;
                    }
                    int chunk = Math.Min(image.Length - sent, (int)transferBufSize);
                    byte[] chunkBuf = new byte[chunk];
                    Buffer.BlockCopy(image, sent, chunkBuf, 0, chunk);
                    if (!basic_dfu_download(chunkBuf, chunk))
                    {
                        TextWindowOutThread("Program image download failed");
                        return false;
                    }
                    sent += chunk;
                }
                // The algorithm must be back at idle after the last chunk before verifying or
                // ending the step.
                if (!prog_wait_status(0, ProgAllTimeout, "Programming operation timed out"))
                {
                    return false;
                }
                if (ProgverifyImage[i])
                {
                    // The read-back is compared with the image in memory, so an inserted checksum
                    // word must also match.
                    byte[] readBack = prog_read(addr, image.Length);
                    if ((readBack == null) || (ImageByteCheck(image, readBack, image.Length) != image.Length))
                    {
                        TextWindowOutThread("Image verification failed");
                        return false;
                    }
                    TextWindowOutThread("Image verified by read back successfully");
                }
            }

            // The step's end action: 0 nothing, 1 reset, 2 execute
            if (progRadioState[i] == 1)
            {
                // The size field carries the hold flag; the board is reopened only when hold is
                // set.
                if (!prog_send_command(2, 0, ProgHoldOnResetState ? 1u : 0u))
                {
                    return false;
                }
                // Held in reset, the board comes back in its boot ROM for the next step.
                if (ProgHoldOnResetState && !usb_dfu_renumerate())
                {
                    TextWindowOutThread("Board did not come back after reset");
                    return false;
                }
            }
            else if (progRadioState[i] == 2)
            {
                // The execute result is the step's result; values other than 1 and 2 take no end
                // action.
                return prog_send_command(3, Convert.ToUInt32(progExecAddr[i], 16), 0);
            }
            return true;
        }
    }
}
