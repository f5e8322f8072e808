/*
 * Drives the DFU form through its HDR and PROG tabs against the simulated board and checks flash
 * contents, boot ROM state and log lines. Start is the common click path: it waits for the
 * download button, clicks it, then waits until a named log line appears and the DFU thread has
 * stopped. ProgIni and DirtyFlash set up a two-step programming run whose outcome depends on
 * whether the region is erased.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LPCDevice;
using Xunit;

public class StartTests
{
    /// <summary>
    /// 1000 bytes of i*3 truncated to a byte, so values wrap (i = 100 gives 300, stored as 44).
    /// </summary>
    static readonly byte[] Raw = Enumerable.Range(0, 1000).Select(i => (byte)(i * 3)).ToArray();

    static void Start(FormHarness h, string done)
    {
        Assert.True(FormHarness.PumpUntil(() => h.Get<Button>("DownloadButton").Enabled));
        h.Get<Button>("DownloadButton").PerformClick();
        // The log is joined into the failure message so a timeout shows what the form reported.
        Assert.True(FormHarness.PumpUntil(() => h.Log().Any(l => l.Contains(done)) && !h.Get<bool>("DFUThreadOn")), string.Join("\n", h.Log()));
    }

    /// <summary>Two PROG steps: program with region erase, checksum and verify, then read back and execute.</summary>
    static string ProgIni(params string[] lines)
    {
        Link2Tests.Link2Ini();
        // Removed first so the tests can tell from its presence whether step 1 ran.
        File.Delete("read.bin");
        // Extra lines go before the fixed keys. The failure cases expect their line to win over
        // the later default.
        return string.Join("\n", new[] { "[DFUUTIL]", "LastTab = PROG", "[PROG Mode]" }.Concat(lines).Concat(new[] {
            "ProgMaxSteps = 2", "ProgStep = 0", "ProgAlgopath0 = algo.bin", "ProgImagePath0 = image0.bin", "ProgHexAddress0 = 0x1A010000",
            "ProgHexSize0 = 0x00020000", "ProgRegionErase0 = 1", "ProgImageGenCksum0 = 1", "VerifyImage0 = 1", "progRadioState0 = 0",
            "progReadOnlyMode1 = 1", "ProgAlgopath1 = algo.bin", "ProgImagePath1 = read.bin", "ProgHexAddress1 = 0x1A010000",
            "ProgHexSize1 = 0x00000100", "progRadioState1 = 2", "ProgExecAddr1 = 0x1A010000" })) + "\n";
    }

    /// <summary>
    /// Zeroes flash offsets 0x10000 to 0x2FFFF, the 0x20000 bytes at 0x1A010000 that step 0
    /// programs. Only a region erase makes verification pass.
    /// </summary>
    static void DirtyFlash()
    {
        for (int i = 0x10000; i < 0x30000; i++)
        {
            DFUDevice.Board.Flash[i] = 0;
        }
    }

    [Fact]
    public void HdrRawStartDownloadsToTheBootRom()
    {
        using (var h = new FormHarness())
        {
            h.SelectTab("HDR");
            File.WriteAllBytes("app.bin", Raw);
            File.Delete("app.bin.hdr");
            h.Get<TextBox>("RAWfileTextBox").Text = "app.bin";
            // Without a header the download fails and the board stays in the boot ROM.
            Start(h, "DFU download of app.bin failed");
            Assert.True(DFUDevice.Board.InBootRom);

            // Generates app.bin.hdr, which is then downloaded and leaves the boot ROM.
            h.Get<Button>("GenBinFileHeaderbutton").PerformClick();
            h.Get<TextBox>("RAWfileTextBox").Text = "app.bin.hdr";
            Start(h, "DFU download of app.bin.hdr complete");
            Assert.False(DFUDevice.Board.InBootRom);

            // The power cycle and 700 ms pump return the board to DFU before the auto-header path
            // is tried on the plain file.
            DFUDevice.Board.PowerCycle();
            FormHarness.Pump(700);
            h.Get<TextBox>("RAWfileTextBox").Text = "app.bin";
            h.Get<CheckBox>("RAWAutoGenHeaderCheckBox").Checked = true;
            Start(h, "DFU download of app.bin complete");
            Assert.False(DFUDevice.Board.InBootRom);
        }
    }

    [Fact]
    public void ProgStartRunsTheSteps()
    {
        using (var h = new FormHarness(ProgIni()))
        {
            DirtyFlash();
            Start(h, "All 2 programming steps complete");
            byte[] programmed = DFUDevice.Board.Flash.Skip(0x10000).Take(Link2Tests.Image0.Length).ToArray();
            // The first 32 bytes differ from the image because ProgImageGenCksum0 rewrites them.
            Assert.Equal(Link2Tests.Image0.Skip(32), programmed.Skip(32));
            // Those first eight 32-bit words must sum to zero with int wraparound.
            Assert.Equal(0, Enumerable.Range(0, 8).Aggregate(0, (sum, w) => sum + System.BitConverter.ToInt32(programmed, w * 4)));
            Assert.Contains("Image verified by read back successfully", h.Log());
            // Step 1 reads 0x100 bytes back into read.bin.
            Assert.Equal(programmed.Take(0x100), File.ReadAllBytes("read.bin"));
            // Execute leaves DFU: the board is no longer detected.
            Assert.True(FormHarness.PumpUntil(() => h.Get<ToolStripStatusLabel>("SpeedStatusLabel").Text == "NO CONN"));
            Assert.False(h.Get<Button>("DownloadButton").Enabled);
        }
    }

    [Theory]
    [InlineData("ProgRegionErase0 = 0", "Image verification failed")]
    [InlineData("ProgAlgopath0 = image1.bin", "DFU download of programming algorithm failed")]
    [InlineData("ProgHexAddress0 = 0x10000000", "progStatus: 2")]
    public void AFailingStepStopsTheRun(string iniLine, string message)
    {
        using (var h = new FormHarness(ProgIni(iniLine)))
        {
            DirtyFlash();
            h.Get<CheckBox>("ProgAutoStart").Checked = true;
            // Every case fails in step 0, so read.bin is never written and auto start is cleared.
            Start(h, "Step 0 failed, programming stopped");
            Assert.Contains(h.Log(), l => l.Contains(message));
            Assert.False(File.Exists("read.bin"));
            Assert.False(h.Get<CheckBox>("ProgAutoStart").Checked);
        }
    }

    [Fact]
    public void AutoStartRunsWhenABoardIsFound()
    {
        File.WriteAllBytes("app.bin", Raw);
        using (var h = new FormHarness("[DFUUTIL]\nLastTab = HDR\n[Raw Mode]\nBinaryFile = app.bin\nAutoDFUBoot = 1\nAutoAppendHeader = 1\n"))
        {
            Assert.True(FormHarness.PumpUntil(() => h.Log().Contains("DFU download of app.bin complete")));
            // Detaching, then power cycling after a 700 ms pump, makes the board be found again,
            // which must trigger a second automatic download.
            DFUDevice.Board.Attached = false;
            FormHarness.Pump(700);
            DFUDevice.Board.PowerCycle();
            Assert.True(FormHarness.PumpUntil(() => h.Log().Count(l => l == "DFU download of app.bin complete") == 2));
        }
        // ProgAutoStartState runs both steps without a click.
        using (var h = new FormHarness(ProgIni("ProgAutoStartState = 1")))
        {
            Assert.True(FormHarness.PumpUntil(() => h.Log().Contains("All 2 programming steps complete")));
        }
    }
}
