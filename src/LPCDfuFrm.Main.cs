namespace LPCDfu
{
    using System;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using LPCDevice;

    public partial class LPCDfuFrm
    {
        const int MAXPROGIMAGES = 16;
        const int MAXPROGSTEPS = 10;

        IniFile SecIni;
        DFUDevice m_dfuDevice;

        // Set by Close, Exit and the tray's Shutdown; the timer then closes the form.
        bool m_CloseApp;
        bool m_DeviceDetected;
        bool DFUThreadOn;
        bool InProgSequence;
        bool firstMin;
        int tabnum;

        // The 16-byte boot image header. Byte 2 (the image length in 512-byte pages) is set when
        // a header is generated.
        byte[] header = { 0xDA, 0xFF, 0x00, 0x00, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };

        // PROG mode: the steps and their timeouts in seconds
        int ProgMaxSteps;
        int ProgStep;
        int eraseAllTimeout = 30;
        int ProgAllTimeout = 30;
        int ReadAllTimeout = 30;
        int Stage2Timeout = 5;
        bool ProgAutoStartState;
        bool ProgHoldOnResetState;
        bool[] progReadOnlyMode = new bool[MAXPROGSTEPS];
        string[] ProgAlgopath = new string[MAXPROGSTEPS];
        string[] ProgImagePath = new string[MAXPROGSTEPS];
        string[] ProgHexAddress = new string[MAXPROGSTEPS];
        string[] ProgHexSize = new string[MAXPROGSTEPS];
        string[] ProgParameters = new string[MAXPROGSTEPS];
        bool[] ProgRegionErase = new bool[MAXPROGSTEPS];
        bool[] ProgDeviceErase = new bool[MAXPROGSTEPS];
        bool[] ProgImageGenCksum = new bool[MAXPROGSTEPS];
        bool[] ProgverifyImage = new bool[MAXPROGSTEPS];
        string[] progExecAddr = new string[MAXPROGSTEPS];
        int[] progRadioState = new int[MAXPROGSTEPS];

        // Link2 mode
        bool Link2Mode;
        bool LockLink2Mode;
        bool Link2DebugEnableState;
        bool LinkStartProg;
        int LinkStep;
        int Link2ImageCount;
        string Link2ImageProgAlgoPath;
        string[] Link2ImageName = new string[MAXPROGIMAGES];
        string[] Link2ImagePath = new string[MAXPROGIMAGES];
        string[] Link2ImageDesc = new string[MAXPROGIMAGES];
        string[] Link2Picture = new string[MAXPROGIMAGES];
        string[] Link2EraseADDR = new string[MAXPROGIMAGES];
        bool[] Link2InsertChecksum = new bool[MAXPROGIMAGES];

        // OTP options
        bool simOTPCheckboxState;
        bool otpFeatureEnableCheckboxState;
        bool progOTP1CheckboxState;
        bool progOTP2CheckboxState;
        bool OTP1LockcheckBoxState;
        bool OTP2LockcheckBoxState;
        bool vendorUsbIdEnableCheckboxState;
        bool bootSourceEnableCheckboxState;
        bool jtagDisableCheckboxState;
        bool gp21ProgEnableCheckboxState;
        bool gp22ProgEnableCheckboxState;
        bool progFuseChainCheckboxState;
        uint savedBootsrc;

        public LPCDfuFrm()
        {
            InitializeComponent();
            SecIni = new IniFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DFUUTIL.ini"));
            m_dfuDevice = new DFUDevice();
            InitialStateFromIni();
        }

        private void TextWindowOut(string text)
        {
            lstResults.Items.Add(text);
            lstResults.TopIndex = lstResults.Items.Count - 1;
        }

        private void TextWindowOutThread(string text)
        {
            this.Invoke((MethodInvoker)delegate { TextWindowOut(text); });
        }

        private void Link2ProgStatusOut(string text)
        {
            this.Invoke((MethodInvoker)delegate
            {
                progStatusText.Items.Add(text);
                progStatusText.TopIndex = progStatusText.Items.Count - 1;
            });
        }

        /// <summary>
        /// The path of a file relative to the program's folder.
        /// </summary>
        private string GetRelativePath(string fileName)
        {
            Uri folder = new Uri(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar);
            string relative = Uri.UnescapeDataString(folder.MakeRelativeUri(new Uri(fileName)).ToString());
            return relative.Replace('/', Path.DirectorySeparatorChar);
        }

        private void LPCDfuFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // What InitialStateFromIni reads back and no handler writes as it changes
            if (ModeTabControl.SelectedTab == HDR)
            {
                SecIni.IniWriteValue("DFUUTIL", "LastTab", "HDR");
            }
            else if (ModeTabControl.SelectedTab == PROG)
            {
                SecIni.IniWriteValue("DFUUTIL", "LastTab", "PROG");
            }
            else
            {
                SecIni.IniWriteValue("DFUUTIL", "LastTab", "SETTINGS");
            }
            SaveProgIniState();
            SaveOtpIniState();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (m_CloseApp)
            {
                Close();
                return;
            }
            // The board is watched only while no programming thread uses it.
            if (DFUThreadOn)
            {
                return;
            }
            bool found = m_dfuDevice.Open();
            bool newlyFound = found && !m_DeviceDetected;
            bool autoStart = false;

            if (Link2Mode)
            {
                // LinkStep goes to 1 when a board is found, or found again after a failed run,
                // and back to 0 when it goes. Auto-prog starts only a board that is new at step 0.
                if (found && ((LinkStep == 0) || newlyFound))
                {
                    autoStart = (LinkStep == 0) && Link2AutoProgCheckBox.Checked;
                    LinkStep = 1;
                    UpdateLink2State();
                }
                else if (!found && (LinkStep != 0))
                {
                    LinkStep = 0;
                    UpdateLink2State();
                }
            }
            m_DeviceDetected = found;
            miscdisp_update();
            update_start_button();

            if (Link2Mode && (LinkStep == 1) && (LinkStartProg || autoStart))
            {
                // The request is used up, so a failed run does not restart itself.
                LinkStartProg = false;
                DFUThreadOn = true;
                new Thread(link2_prog_process).Start();
            }
            else if (!Link2Mode && newlyFound && DownloadButton.Enabled &&
                     (((tabnum == 0) && RAWAutoDFUBootCheckBox.Checked) || ((tabnum == 1) && ProgAutoStart.Checked)))
            {
                DownloadButton_Click(DownloadButton, EventArgs.Empty);
            }
        }
    }
}
