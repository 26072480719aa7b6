using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using XDS_Tool;

/// <summary>
/// Drives MainForm as a user would: the stand-ins from stubs/ (cmd.exe on PATH, libdrv where
/// MainForm looks for it), a probe list and state folder of the test's own, and modal dialogs
/// answered from a timer.
/// </summary>
static class Ui
{
    const string PROBES = "L1100001 CC2652R1F\nL1100002 CC1352P1F3\nL1100003 MSP432E401Y\nL1100004 CC2640R2F update\n";
    public static string State;

    static Ui()
    {
        Environment.SetEnvironmentVariable("PATH", Application.StartupPath + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
    }

    /// <summary>
    /// Opens the window on a fresh probe state, and without saved image paths unless they are
    /// kept from the window before.
    /// </summary>
    public static MainForm Start(bool keepSavedPaths = false)
    {
        State = Path.Combine(Path.GetTempPath(), "massflash-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(State);
        File.WriteAllText(Path.Combine(State, "probes"), PROBES);
        Environment.SetEnvironmentVariable("LIBDRV_PROBES", Path.Combine(State, "probes"));
        Environment.SetEnvironmentVariable("LIBDRV_STATE", State);
        if (!keepSavedPaths)
            File.Delete(Path.Combine(Application.StartupPath, "MassFlash.xml"));
        MainForm form = new MainForm();
        form.Show();
        Pump(200);
        return form;
    }

    public static void Close(MainForm form)
    {
        if (form.IsDisposed)
            return;
        Answer("Cytevel.com", "OK");
        form.Close();
        // The program ends with its window; here the next test's window follows, so the timers
        // of this one stop too.
        foreach (string timer in new[] { "myTimer", "ProgTime" })
            ((System.Windows.Forms.Timer)typeof(MainForm).GetField(timer, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Stop();
        Pump(100);
    }

    public static T Get<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true).Single();
    }

    public static string Image(string name, string text)
    {
        string path = Path.Combine(State, name);
        File.WriteAllText(path, text);
        return path;
    }

    public static string Log()
    {
        return File.ReadAllText(Path.Combine(State, "libdrv.log"));
    }

    /// <summary>
    /// Count of a list held by a private field of MainForm, or of an object in one.
    /// </summary>
    public static int Count(object owner, params string[] fields)
    {
        foreach (string field in fields)
            owner = owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        return ((ICollection)owner).Count;
    }

    public static void Pump(int ms)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (watch.ElapsedMilliseconds < ms)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    public static void WaitFor(Func<bool> done, int ms = 15000)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done() && watch.ElapsedMilliseconds < ms)
            Pump(20);
        Assert.True(done());
    }

    public static void Refresh(MainForm form)
    {
        Button refresh = Get<Button>(form, "BtnList");
        refresh.PerformClick();
        WaitFor(() => refresh.Text == "Refresh");
    }

    /// <summary>
    /// The next modal window titled <paramref name="title"/> is answered by clicking
    /// <paramref name="button"/>, after typing <paramref name="fileName"/> into a file dialog.
    /// The list gets the window's message.
    /// </summary>
    public static List<string> Answer(string title, string button, string fileName = null)
    {
        List<string> messages = new List<string>();
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        timer.Interval = 100;
        timer.Tick += delegate
        {
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && f.Text == title);
            if (dialog == null)
                return;
            timer.Stop();
            FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            messages.Add(text == null ? dialog.Text : (string)text.GetValue(dialog));
            if (fileName != null)
                dialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList).Text = fileName;
            dialog.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
        };
        timer.Start();
        return messages;
    }
}
