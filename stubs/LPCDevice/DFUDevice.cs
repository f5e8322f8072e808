// Stand-in for the LPCDevice USB DFU library, which this machine lacks (shared/board-protocol.md):
// the device class with the members the form calls, talking to the simulated board in
// SimulatedBoard.cs instead of USB.
namespace LPCDevice
{
    public class DevInfo
    {
        // 1 or 2 full speed, 3 high speed
        public int devicespeed;
    }

    public class DFUDevice
    {
        // The one board plugged into this machine
        public static SimulatedBoard Board = new SimulatedBoard();

        public DevInfo myDevInfo = new DevInfo();

        // The board's enumeration this device was opened on; -1 when closed
        private int handle = -1;

        private bool IsOpen
        {
            get { return Board.Attached && handle == Board.Enumeration; }
        }

        /// <summary>
        /// Finds and opens the board; false when none is attached.
        /// </summary>
        public bool Open()
        {
            handle = Board.Attached ? Board.Enumeration : -1;
            return handle >= 0;
        }

        public void Close()
        {
            handle = -1;
        }

        public int GetBlockSize()
        {
            return SimulatedBoard.BlockSize;
        }

        public void QueryDeviceSpeed()
        {
            myDevInfo.devicespeed = IsOpen ? Board.Speed : 0;
        }

        /// <summary>
        /// Downloads one block; a zero-length block ends the transfer. Returns len, or &lt; 0 on
        /// an error.
        /// </summary>
        public int Do_DFU_DNLOAD(int block, byte[] buf, ushort len)
        {
            return IsOpen ? Board.Download(block, buf, len) : -1;
        }

        /// <summary>
        /// Uploads at most len bytes; returns the count read, 0 for a zero-length packet, &lt; 0
        /// on an error.
        /// </summary>
        public int Do_DFU_UPLOAD(int block, byte[] buf, ushort len)
        {
            return IsOpen ? Board.Upload(buf, len) : -1;
        }
    }
}
