using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LPCDevice;
using LPCDfu;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the program's form as Program.Main does, with a fresh board and the settings file in the
/// test folder (the program's folder here), and pumps its messages.
/// </summary>
public sealed class FormHarness : IDisposable
{
    public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
    public static readonly string Ini = Path.Combine(Dir, "DFUUTIL.ini");
    public LPCDfuFrm Form;

    public FormHarness(string ini = null)
    {
        Environment.CurrentDirectory = Dir;
        DFUDevice.Board = new SimulatedBoard();
        File.Delete(Ini);
        if (ini != null)
        {
            File.WriteAllText(Ini, ini);
        }
        Start();
    }

    public void Start()
    {
        Form = new LPCDfuFrm();
        Form.Show();
        Pump(700);
    }

    /// <summary>Closes the program (which saves its settings) and starts it again.</summary>
    public void Restart()
    {
        Form.Close();
        Form.Dispose();
        Start();
    }

    public T Get<T>(string name)
    {
        return (T)typeof(LPCDfuFrm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
    }

    public void SelectTab(string name)
    {
        Get<TabControl>("ModeTabControl").SelectedTab = Get<TabPage>(name);
        Pump(50);
    }

    public static void Pump(int ms)
    {
        PumpUntil(() => false, ms);
    }

    public static bool PumpUntil(Func<bool> done, int ms = 30000)
    {
        DateTime end = DateTime.Now.AddMilliseconds(ms);
        while (!done() && DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(5);
        }
        return done();
    }

    public List<string> Log(string list = "lstResults")
    {
        return Get<ListBox>(list).Items.Cast<string>().ToList();
    }

    /// <summary>
    /// Runs act and answers the modal dialogs it opens: a file dialog gets fileName and Open, a
    /// message box is closed. Returns the dialogs' captions.
    /// </summary>
    public static List<string> Answer(Action act, string fileName = null)
    {
        var seen = new List<string>();
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += delegate
        {
            foreach (Form dialog in new ArrayList(Application.OpenForms))
            {
                if (!dialog.Modal)
                {
                    continue;
                }
                seen.Add(dialog.Text);
                var name = dialog.Controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                if (name != null && fileName != null)
                {
                    name.Text = fileName;
                    dialog.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                }
                else
                {
                    dialog.Close();
                }
            }
        };
        timer.Start();
        act();
        timer.Stop();
        return seen;
    }

    public void Dispose()
    {
        if (!Form.IsDisposed)
        {
            Form.Close();
            Form.Dispose();
        }
    }
}
