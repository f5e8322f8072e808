// Stand-in for the board (shared/board-protocol.md): a simulated chip with its DFU boot ROM, the
// programming algorithm it boots, and NOR flash, driven by DFUDevice instead of USB.
namespace LPCDevice
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    public class SimulatedBoard
    {
        public const int BlockSize = 2048;
        public const uint FlashBase = 0x1A000000;
        public const uint FlashSize = 0x100000;
        public const uint TransferBufferSize = 16384;

        // The host's DFUPROG_VALIDVAL
        private const uint ValidMagic = 0x5AA55AA5;

        public bool Attached = true;
        // Counts the board's restarts: a handle opened before one is no longer valid.
        public int Enumeration;
        public int Speed = 3;
        public bool InBootRom = true;
        public byte[] Flash = NewFlash();

        private readonly MemoryStream transfer = new MemoryStream();
        private readonly Queue<string> messages = new Queue<string>();
        private uint cmdResponse;
        private uint progStatus;
        private uint reserved;
        private uint opAddr;
        private uint opRemaining;
        // Status 7 was just reported, so the next upload is data
        private bool dataNext;

        private static byte[] NewFlash()
        {
            byte[] flash = new byte[FlashSize];
            for (int i = 0; i < flash.Length; i++)
            {
                flash[i] = 0xFF;
            }
            return flash;
        }

        /// <summary>
        /// Plugs the board in afresh: it starts in its boot ROM, its flash kept.
        /// </summary>
        public void PowerCycle()
        {
            Restart(true);
            Attached = true;
        }

        private void Restart(bool bootRom)
        {
            InBootRom = bootRom;
            Enumeration++;
            progStatus = 0;
            dataNext = false;
            messages.Clear();
        }

        private static bool Bootable(byte[] image)
        {
            int tmpint = image.Length > 0 ? image[0] & 0x3f : 0;
            return (tmpint == 0x1a) || (tmpint == 0x25);
        }

        private static uint Word(byte[] buf, int offset)
        {
            return BitConverter.ToUInt32(buf, offset);
        }

        public int Download(int block, byte[] buf, ushort len)
        {
            if (len > 0)
            {
                if (block == 0)
                {
                    transfer.SetLength(0);
                }
                transfer.Write(buf, 0, len);
                return len;
            }
            byte[] data = transfer.ToArray();
            transfer.SetLength(0);
            return Run(data) ? 0 : -1;
        }

        private bool Run(byte[] data)
        {
            bool command = data.Length == 16 && Word(data, 12) == ValidMagic;

            if (InBootRom || (progStatus == 0 && !command && Bootable(data)))
            {
                if (!Bootable(data))
                {
                    return false;
                }
                // The image runs as the programming algorithm once the host reopens the board.
                Restart(false);
                messages.Enqueue("Programming algorithm started");
                return true;
            }
            if (progStatus == 14)
            {
                return Program(data);
            }
            if (!command)
            {
                return false;
            }
            Command(Word(data, 0), Word(data, 4), Word(data, 8));
            return true;
        }

        private bool InFlash(uint addr, uint size)
        {
            if ((addr >= FlashBase) && ((ulong)addr + size <= (ulong)FlashBase + FlashSize))
            {
                return true;
            }
            Fail(2, "Address range 0x" + addr.ToString("X8") + " + " + size + " is outside flash");
            return false;
        }

        private void Fail(uint status, string message)
        {
            progStatus = status;
            messages.Enqueue(message);
        }

        private void Command(uint cmd, uint addr, uint size)
        {
            cmdResponse = cmd;
            progStatus = 0;
            switch (cmd)
            {
                case 1:
                    Flash = NewFlash();
                    messages.Enqueue("Device erased");
                    break;
                case 2:
                    // Held in reset the board restarts in its boot ROM; else it boots from flash
                    // and leaves DFU.
                    if (size != 0)
                    {
                        Restart(true);
                    }
                    else
                    {
                        Attached = false;
                    }
                    break;
                case 3:
                    Attached = false;
                    break;
                case 4:
                    if (InFlash(addr, size))
                    {
                        reserved = TransferBufferSize;
                        messages.Enqueue("Session started");
                    }
                    break;
                case 7:
                    if (InFlash(addr, size))
                    {
                        for (uint i = 0; i < size; i++)
                        {
                            Flash[addr - FlashBase + i] = 0xFF;
                        }
                        messages.Enqueue("Region erased");
                    }
                    break;
                case 8:
                case 9:
                    if (InFlash(addr, size))
                    {
                        opAddr = addr;
                        opRemaining = size;
                        if (size > 0)
                        {
                            progStatus = (cmd == 8) ? 14u : 7u;
                        }
                    }
                    break;
                default:
                    Fail(1, "Unknown command " + cmd);
                    break;
            }
        }

        // NOR flash: programming can only clear bits.
        private bool Program(byte[] chunk)
        {
            if ((chunk.Length > TransferBufferSize) || (chunk.Length > opRemaining))
            {
                Fail(3, "Program chunk of " + chunk.Length + " bytes is too large");
                return false;
            }
            for (int i = 0; i < chunk.Length; i++)
            {
                Flash[opAddr - FlashBase + i] &= chunk[i];
            }
            opAddr += (uint)chunk.Length;
            opRemaining -= (uint)chunk.Length;
            progStatus = (opRemaining > 0) ? 14u : 0u;
            return true;
        }

        public int Upload(byte[] buf, ushort len)
        {
            // The boot ROM answers no status polls.
            if (InBootRom)
            {
                return -1;
            }
            if (dataNext)
            {
                dataNext = false;
                int count = (int)Math.Min(len, opRemaining);
                Array.Copy(Flash, opAddr - FlashBase, buf, 0, count);
                opAddr += (uint)count;
                opRemaining -= (uint)count;
                if (opRemaining == 0)
                {
                    progStatus = 0;
                }
                return count;
            }
            if (len < 16)
            {
                return -1;
            }
            byte[] text = Encoding.ASCII.GetBytes(messages.Count > 0 ? messages.Dequeue() : "");
            int textLen = Math.Min(text.Length, len - 16);
            BitConverter.GetBytes(cmdResponse).CopyTo(buf, 0);
            BitConverter.GetBytes(progStatus).CopyTo(buf, 4);
            BitConverter.GetBytes((uint)textLen).CopyTo(buf, 8);
            BitConverter.GetBytes(reserved).CopyTo(buf, 12);
            Array.Copy(text, 0, buf, 16, textLen);
            dataNext = progStatus == 7;
            return 16 + textLen;
        }
    }
}
