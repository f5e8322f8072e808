/*
 * Drives the main form in Link2 mode against the simulated board, then checks the board's flash
 * and the form's controls and programming log. Link2Ini writes an algorithm, two images, their RTF
 * descriptions and their pictures into the working folder, and returns INI text that each test
 * hands to a FormHarness. A test changes one setting by passing its own INI line. Program waits
 * for the start button, picks an image and clicks Start. Succeeds waits for the step-3 lamp to
 * show its success text.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LPCDevice;
using Xunit;

public class Link2Tests
{
    /// <summary>
    /// The image is 70000 bytes, larger than the board's 16384-byte transfer buffer, so it must be
    /// sent in several chunks. Adding i &gt;&gt; 8 makes each 256-byte stretch differ by one from
    /// the stretch before it, so a misplaced chunk would not match.
    /// </summary>
    public static readonly byte[] Image0 = Enumerable.Range(0, 70000).Select(i => (byte)(i * 31 + (i >> 8))).ToArray();
    /// <summary>
    /// Nine bytes, under the 32 bytes a checksum needs, as AnImageUnder32BytesGetsNoChecksum relies
    /// on.
    /// </summary>
    public static readonly byte[] Image1 = Encoding.ASCII.GetBytes("123456789");

    /// <summary>
    /// An INI in Link2 mode with two images of its own, and their files: an algorithm with a
    /// header, the images, RTF descriptions and pictures.
    /// </summary>
    public static string Link2Ini(params string[] link2Lines)
    {
        // A 64-byte algorithm whose first byte passes the board's Bootable test: 0xDA & 0x3F is
        // 0x1A.
        File.WriteAllBytes("algo.bin", new byte[] { 0xDA, 0xFF, 1, 0 }.Concat(new byte[60]).ToArray());
        File.WriteAllBytes("image0.bin", Image0);
        File.WriteAllBytes("image1.bin", Image1);
        // The pictures are 8 and 9 pixels wide, so a test can tell from the width which one is
        // shown.
        for (int i = 0; i < 2; i++)
        {
            File.WriteAllText("image" + i + ".rtf", @"{\rtf1 Description of image " + i + "}");
            using (var picture = new Bitmap(8 + i, 8))
            {
                picture.Save("image" + i + ".png", System.Drawing.Imaging.ImageFormat.Png);
            }
        }
        // The first of two equal keys counts, so the test's own lines come first.
        return string.Join("\n", new[] { "[DFUUTIL]", "Link2Mode = 1", "NoFirMinMsg = 1", "[LINK2]" }.Concat(link2Lines).Concat(new[] { "Link2ImageCount = 2",
            "Link2ImageProgAlgoPath = algo.bin",
            "Link2ImageName0 = Checksummed image", "Link2ImagePath0 = image0.bin", "Link2ImageDesc0 = image0.rtf",
            "Link2Picture0 = image0.png", "Link2EraseADDR0 = 1A000000", "Link2InsertChecksum0 = 1",
            "Link2ImageName1 = Small image", "Link2ImagePath1 = image1.bin", "Link2ImageDesc1 = image1.rtf",
            "Link2Picture1 = image1.png", "Link2EraseADDR1 = 1A080000", "Link2InsertChecksum1 = 0" })) + "\n";
    }

    static void Program(FormHarness h, int image)
    {
        // PerformClick does nothing while the button is disabled, so the helper waits for Start to
        // be enabled before selecting and clicking.
        Assert.True(FormHarness.PumpUntil(() => h.Get<Button>("Link2ProgStartButton").Enabled));
        h.Get<ComboBox>("Link2ProgSelBox").SelectedIndex = image;
        h.Get<Button>("Link2ProgStartButton").PerformClick();
    }

    static bool Succeeds(FormHarness h)
    {
        // Returns PumpUntil's result, so a run that never reaches the success text fails the
        // Assert.True around this call.
        return FormHarness.PumpUntil(() => h.Get<Label>("Step3Lamp").Text == "Program operation successful");
    }

    [Fact]
    public void StartProgramsTheSelectedImageAndShowsTheCrcs()
    {
        using (var h = new FormHarness(Link2Ini("Link2DebugEnableState = 1")))
        {
            // Image 1 is erased and programmed at 0x1A080000, which is offset 0x80000 in the Flash
            // array because the array starts at FlashBase 0x1A000000.
            Program(h, 1);
            Assert.True(Succeeds(h));
            Assert.Equal(Image1, DFUDevice.Board.Flash.Skip(0x80000).Take(Image1.Length));
            // 0xCBF43926 is the standard CRC-32 check value of the ASCII digits 1 to 9, which make
            // up all of Image1.
            Assert.Contains("Image file CRC-32: 0xCBF43926", h.Log("progStatusText"));
            Assert.Contains(h.Log("progStatusText"), l => l.StartsWith("Algorithm file CRC-32: 0x"));
            Assert.Contains("Image verified by read back successfully", h.Log("progStatusText"));
            Assert.Equal("HIGH SPEED USB", h.Get<ToolStripStatusLabel>("SpeedStatusLabel").Text);
        }
    }

    [Fact]
    public void ChecksumAutoProgAndSkipStage1()
    {
        using (var h = new FormHarness(Link2Ini()))
        {
            // Image 0 has Link2InsertChecksum0 = 1.
            Program(h, 0);
            Assert.True(Succeeds(h));
            byte[] flash = DFUDevice.Board.Flash;
            // From byte 32 on, the flash must match the image exactly. The first 32 bytes are
            // eight 32-bit words that may be changed by the checksum, and the next assert requires
            // their sum to be zero.
            Assert.Equal(Image0.Skip(32), flash.Skip(32).Take(Image0.Length - 32));
            Assert.Equal(0, Enumerable.Range(0, 8).Aggregate(0, (sum, w) => sum + BitConverter.ToInt32(flash, w * 4)));

            // The board runs the algorithm now: a new start skips its download and starts by itself.
            DFUDevice.Board.Flash[0] = 0;
            h.Get<CheckBox>("checkBoxSkipStage1").Checked = true;
            h.Get<CheckBox>("Link2AutoProgCheckBox").Checked = true;
            h.Get<ToolStripMenuItem>("link2ToolStripMenuItem").PerformClick();
            // The lamp turns red again as soon as the mode click starts the automatic run, before
            // that run succeeds.
            Assert.Equal(Color.Red, h.Get<Label>("Step3Lamp").BackColor);
            Assert.True(Succeeds(h));
            Assert.Equal(Image0[0], DFUDevice.Board.Flash[0]);
            // The ROM-boot download is logged only once. The first run moved the board out of its
            // boot ROM and nothing put it back, so the second run skips stage 1.
            Assert.Single(h.Log("progStatusText"), l => l == "Downloading programming algorithm via DFU ROM boot");
        }
    }

    /// <summary>
    /// Each case breaks one thing: the algorithm file, the image file, or the erase address. The
    /// address 0x10000000 is below FlashBase, so the board's InFlash check sets progStatus 2.
    /// </summary>
    [Theory]
    [InlineData("Link2ImageProgAlgoPath = none.bin", "Programming algorithm file (none.bin) does not exist")]
    [InlineData("Link2ImagePath1 = none.bin", "Program image file (none.bin) does not exist")]
    [InlineData("Link2EraseADDR1 = 10000000", "Programming algorithm progStatus: 2")]
    public void FailuresStopTheRun(string iniLine, string message)
    {
        using (var h = new FormHarness(Link2Ini(iniLine)))
        {
            Program(h, 1);
            Assert.True(FormHarness.PumpUntil(() => h.Log("progStatusText").Contains(message)));
            // The board is found again and can be started again; nothing restarts by itself.
            Assert.True(FormHarness.PumpUntil(() => h.Get<Button>("Link2ProgStartButton").Enabled));
            // After a failure the lamp stays red.
            Assert.Equal(Color.Red, h.Get<Label>("Step3Lamp").BackColor);
        }
    }

    [Fact]
    public void ABoardSlowToRestartWithTheAlgorithmIsProgrammed()
    {
        using (var h = new FormHarness(Link2Ini()))
        {
            // The board is gone for 2.5 s once it starts the algorithm, then found again.
            SimulatedBoard board = DFUDevice.Board;
            // The thread waits until Run has switched the board to the algorithm, then detaches it
            // for 2.5 s. IsBackground keeps this thread from holding the test process open.
            new Thread(() =>
            {
                SpinWait.SpinUntil(() => !board.InBootRom);
                board.Attached = false;
                Thread.Sleep(2500);
                board.Attached = true;
            }) { IsBackground = true }.Start();
            Program(h, 1);
            // Confirms the detach really happened, so the success that follows covers the 2.5 s
            // gap.
            Assert.True(FormHarness.PumpUntil(() => !board.Attached));
            Assert.True(Succeeds(h));
        }
    }

    [Fact]
    public void AStartWithNoImageShowsOneError()
    {
        // This count of 0 comes before the default count of 2, so the image list is empty.
        using (var h = new FormHarness(Link2Ini("Link2ImageCount = 0")))
        {
            Assert.True(FormHarness.PumpUntil(() => h.Get<Button>("Link2ProgStartButton").Enabled));
            // Answer runs the clicks and returns the dialogs shown meanwhile. It waits up to 2 s
            // for the DFU thread to start and then for it to end. The extra 1.5 s lets a late
            // second dialog be counted.
            var dialogs = FormHarness.Answer(() =>
            {
                h.Get<Button>("Link2ProgStartButton").PerformClick();
                FormHarness.PumpUntil(() => h.Get<bool>("DFUThreadOn"), 2000);
                FormHarness.PumpUntil(() => !h.Get<bool>("DFUThreadOn"));
                FormHarness.Pump(1500);
            });
            Assert.Single(dialogs);
            // Flash offset 0 still holds the erased value, so nothing was programmed.
            Assert.Equal(0xFF, DFUDevice.Board.Flash[0]);
        }
    }

    [Fact]
    public void AFailureUnchecksAutoProg()
    {
        // With Link2AutoProgState = 1 the run starts with no click. The 70000-byte image from
        // 0x1A0F0000 would end at offset 0x101170, past the 0x100000 bytes of flash, so the board
        // reports progStatus 2.
        using (var h = new FormHarness(Link2Ini("Link2AutoProgState = 1", "Link2EraseADDR0 = 1A0F0000")))
        {
            Assert.True(FormHarness.PumpUntil(() => h.Log("progStatusText").Contains("Programming algorithm progStatus: 2")));
            Assert.True(FormHarness.PumpUntil(() => !h.Get<CheckBox>("Link2AutoProgCheckBox").Checked));
            Assert.True(FormHarness.PumpUntil(() => h.Get<Button>("Link2ProgStartButton").Enabled));
        }
    }

    [Fact]
    public void AnImageUnder32BytesGetsNoChecksum()
    {
        // This line turns on the checksum for the 9-byte image, overriding the default 0.
        using (var h = new FormHarness(Link2Ini("Link2InsertChecksum1 = 1")))
        {
            var dialogs = FormHarness.Answer(() =>
            {
                Program(h, 1);
                FormHarness.PumpUntil(() => h.Log("progStatusText").Contains("Program image size too small for checksum") &&
                                            !h.Get<bool>("DFUThreadOn"));
                FormHarness.Pump(1000);
            });
            Assert.Contains("Program image size too small for checksum", h.Log("progStatusText"));
            Assert.NotEqual("Program operation successful", h.Get<Label>("Step3Lamp").Text);
            // Offset 0x80000 still holds the erased value, so the run stopped before image 1 was
            // programmed.
            Assert.Equal(0xFF, DFUDevice.Board.Flash[0x80000]);
        }
    }
}
