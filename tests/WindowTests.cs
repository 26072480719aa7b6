/*
 * Tests of the main window that involve no probe run: the About box, filling and clearing the two
 * image boxes, saving image paths that return at the next start, and the question asked on exit.
 * Each test gets a fresh window, and the settings file is removed first unless a test restarts
 * with Ui.Start(true) to keep it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using XDS_Tool;

/// <summary>
/// What the window does by itself: About, the image boxes, the saved paths, the exit question.
/// </summary>
[Collection("Window")]
public class WindowTests : IDisposable
{
    MainForm m_Form;

    public WindowTests()
    {
        m_Form = Ui.Start();
    }

    public void Dispose()
    {
        Ui.Close(m_Form);
    }

    void SaveFile(TextBox box)
    {
        // Opens the box's menu as a right click does on Windows; Mono's TextBox shows its own
        // edit menu instead.
        typeof(ContextMenuStrip).GetMethod("SetSourceControl", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box.ContextMenuStrip, new object[] { box });
        box.ContextMenuStrip.Show(box, System.Drawing.Point.Empty);
        // LoadFile in this menu saves the box's path; from an empty box it saves nothing.
        box.ContextMenuStrip.Items["LoadFile"].PerformClick();
        // Closing the menu keeps it from staying open into the next call.
        box.ContextMenuStrip.Close();
    }

    [Fact]
    public void AboutShowsNameVersionAndCompany()
    {
        ((ToolStripMenuItem)m_Form.MainMenuStrip.Items[0]).DropDownItems["ToolMenuAbout"].PerformClick();
        // The pump lets the About box open before its controls are read.
        Ui.Pump(200);
        Form about = Application.OpenForms.Cast<Form>().Single(f => f is systemAbout);
        string[] texts = about.Controls.Cast<Control>().Select(c => c.Text).ToArray();
        // ToString(3) of the assembly version gives the three-part text.
        Assert.Contains("MassFlash V1.0.0", texts);
        Assert.Contains("Cytevel.com", texts);
        Ui.Get<Button>(about, "BtnOK").PerformClick();
        Ui.Pump(100);
        // OK's Close leaves the box disposed, not merely hidden.
        Assert.True(about.IsDisposed);
    }

    [Fact]
    public void BrowseFillsTheEmptyBoxesThenSaysFull_ClearEmptiesTheLastFilled()
    {
        Button browse = Ui.Get<Button>(m_Form, "BtnLoadFile");
        TextBox one = Ui.Get<TextBox>(m_Form, "TxtHexfileOne");
        TextBox two = Ui.Get<TextBox>(m_Form, "TxtHexFileSec");
        string first = Ui.Image("first.hex", "1");
        string second = Ui.Image("second.hex", "2");
        // Each browse needs its answer scheduled first, since the file dialog is modal and blocks
        // the click.
        Ui.Answer("Select flash image", "Open", first);
        browse.PerformClick();
        Assert.Equal(first, one.Text);
        Assert.Equal("", two.Text);
        Ui.Answer("Select flash image", "Open", second);
        browse.PerformClick();
        Assert.Equal(second, two.Text);
        // Filling the second box also checks its box.
        Assert.True(Ui.Get<CheckBox>(m_Form, "CheckHexFileSec").Checked);

        // With both boxes full, a third browse still opens the file dialog, then refuses with a
        // message, so two answers are queued.
        Ui.Answer("Select flash image", "Open", first);
        var full = Ui.Answer("Cytevel.com", "OK");
        browse.PerformClick();
        Assert.Equal(new[] { "The TextBoxs are full,Please clear" }, full);

        // Clear empties the last filled box first, the second, and unchecks it; a second click
        // empties the first.
        Ui.Get<Button>(m_Form, "BtnClearLast").PerformClick();
        Assert.Equal(first, one.Text);
        Assert.Equal("", two.Text);
        Assert.False(Ui.Get<CheckBox>(m_Form, "CheckHexFileSec").Checked);
        Ui.Get<Button>(m_Form, "BtnClearLast").PerformClick();
        Assert.Equal("", one.Text);
    }

    [Fact]
    public void SaveFileShowsThePathAgainAtTheNextStart_AnEmptyBoxSavesNothing()
    {
        string image = Ui.Image("saved.hex", "1");
        Ui.Get<TextBox>(m_Form, "TxtHexfileOne").Text = image;
        SaveFile(Ui.Get<TextBox>(m_Form, "TxtHexfileOne"));
        string saved = File.ReadAllText(Path.Combine(Application.StartupPath, "MassFlash.xml"));
        SaveFile(Ui.Get<TextBox>(m_Form, "TxtHexFileSec"));
        // Saving from the empty second box must leave the file as it was.
        Assert.Equal(saved, File.ReadAllText(Path.Combine(Application.StartupPath, "MassFlash.xml")));
        Ui.Close(m_Form);

        // Restarting while keeping the file puts the saved path back in the first box, checked.
        m_Form = Ui.Start(true);
        Assert.Equal(image, Ui.Get<TextBox>(m_Form, "TxtHexfileOne").Text);
        Assert.True(Ui.Get<CheckBox>(m_Form, "CheckHexFileOne").Checked);
        Assert.Equal("", Ui.Get<TextBox>(m_Form, "TxtHexFileSec").Text);
    }

    [Fact]
    public void SavedPathsAreTheNewestTwoWithoutRepeats()
    {
        TextBox one = Ui.Get<TextBox>(m_Form, "TxtHexfileOne");
        string a = Ui.Image("a.hex", "a"), b = Ui.Image("b.hex", "b"), c = Ui.Image("c.hex", "c");
        // In the order a, b, a, c: the repeated a moves to the end, giving b then a, and c then
        // pushes out b, the oldest, leaving a then c.
        foreach (string path in new[] { a, b, a, c })
        {
            one.Text = path;
            SaveFile(one);
        }
        Ui.Close(m_Form);

        m_Form = Ui.Start(true);
        // Saved paths fill the boxes in file order, oldest first.
        Assert.Equal(a, Ui.Get<TextBox>(m_Form, "TxtHexfileOne").Text);
        Assert.Equal(c, Ui.Get<TextBox>(m_Form, "TxtHexFileSec").Text);
    }

    [Fact]
    public void ExitQuestionKeepsTheWindowOnCancelAndClosesItOnOk()
    {
        // Cancel on the exit question keeps the window open; Ui.Close later answers OK.
        var question = Ui.Answer("Cytevel.com", "Cancel");
        m_Form.Close();
        Ui.Pump(100);
        Assert.Equal(new[] { "Do you want to exit?" }, question);
        Assert.True(m_Form.Visible);

        Ui.Close(m_Form);
        Assert.True(m_Form.IsDisposed);
    }
}
