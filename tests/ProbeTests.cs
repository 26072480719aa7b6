/*
 * Drives the main window against the probe list that Ui writes: four probes, the fourth of which
 * needs a firmware update. Each test opens a fresh window through Ui.Start and closes it in
 * Dispose. Prepare, Perform and Flash wrap the common steps: checking rows, choosing an image,
 * starting a run and reading what a probe was given. Assertions read list cells, the prompt button
 * and the programmer's log, and count private lists of MainForm by reflection.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using XDS_Tool;

/// <summary>
/// What the window does with the probes, on the stand-in programmer: Refresh, checking probes,
/// Perform actions and the firmware update.
/// </summary>
[Collection("Window")]
public class ProbeTests : IDisposable
{
    MainForm m_Form;
    ListView m_List;
    /// <summary>
    /// The button whose text shows the run state: Idle, Working..., Success! or the failed rows.
    /// </summary>
    Button m_Prompt;

    public ProbeTests()
    {
        m_Form = Ui.Start();
        m_List = Ui.Get<ListView>(m_Form, "LstDevice");
        m_Prompt = Ui.Get<Button>(m_Form, "BtnPrompt");
    }

    public void Dispose()
    {
        Ui.Close(m_Form);
    }

    /// <summary>
    /// Columns as the asserts use them: 0 the row number from 1, 1 the probe id, 2 the chip, 3 the
    /// progress.
    /// </summary>
    string Cell(int row, int column)
    {
        return m_List.Items[row].SubItems[column].Text;
    }

    /// <summary>
    /// Refreshes, leaves only the given rows checked and chooses an image for the first box.
    /// </summary>
    string Prepare(params int[] rows)
    {
        Ui.Refresh(m_Form);
        // Refresh checks some rows by itself, so every row is set here, unchecking those not asked
        // for.
        foreach (ListViewItem item in m_List.Items)
            item.Checked = rows.Contains(item.Index);
        string image = Ui.Image("one.hex", ":020000040000FA\n:00000001FF\n");
        Ui.Get<TextBox>(m_Form, "TxtHexfileOne").Text = image;
        Ui.Get<CheckBox>(m_Form, "CheckHexFileOne").Checked = true;
        return image;
    }

    void Perform(string radio)
    {
        Ui.Get<RadioButton>(m_Form, radio).Checked = true;
        Ui.Get<Button>(m_Form, "BtnProg").PerformClick();
    }

    string Flash(int row)
    {
        // The state folder holds one file per probe id with the content last flashed to it.
        return File.ReadAllText(Path.Combine(Ui.State, Cell(row, 1) + ".flash"));
    }

    [Fact]
    public void RefreshCountsDownAndListsTheProbes()
    {
        Button refresh = Ui.Get<Button>(m_Form, "BtnList");
        refresh.PerformClick();
        // Right after the click the button counts down from 10 and stays disabled until it reads
        // Refresh again.
        Assert.Equal("10", refresh.Text);
        Assert.False(refresh.Enabled);
        Ui.WaitFor(() => refresh.Text == "Refresh");
        Assert.True(refresh.Enabled);

        Assert.Equal(new[] { "1", "L1100001", "CC2652R1F" }, new[] { Cell(0, 0), Cell(0, 1), Cell(0, 2) });
        Assert.Equal(new[] { "L1100002", "CC1352P1F3" }, new[] { Cell(1, 1), Cell(1, 2) });
        Assert.Equal(new[] { "L1100003", "MSP432E401Y" }, new[] { Cell(2, 1), Cell(2, 2) });
        // The probe needing an update shows that text instead of a chip.
        Assert.Equal(new[] { "4", "L1100004", "Need Update" }, new[] { Cell(3, 0), Cell(3, 1), Cell(3, 2) });
        // After Refresh only the first two rows are checked; the last row is also painted red.
        Assert.Equal(new[] { true, true, false, false }, m_List.Items.Cast<ListViewItem>().Select(i => i.Checked));
        Assert.Equal(Color.Red, m_List.Items[3].BackColor);

        // A second Refresh must not add duplicates: still four rows, two ready records and two
        // sessions.
        Ui.Refresh(m_Form);
        Assert.Equal(4, m_List.Items.Count);
        Assert.Equal(2, Ui.Count(m_Form, "m_DeviceXDS", "Ready"));
        Assert.Equal(2, Ui.Count(m_Form, "m_srfprogList"));
    }

    [Fact]
    public void CheckingRowsStartsAndStopsSessions_AnIllegalChipIsRefused()
    {
        Ui.Refresh(m_Form);
        // Checking a row adds one ready record and one session; unchecking removes one of each.
        m_List.Items[2].Checked = true;
        Assert.Equal(3, Ui.Count(m_Form, "m_DeviceXDS", "Ready"));
        Assert.Equal(3, Ui.Count(m_Form, "m_srfprogList"));
        m_List.Items[1].Checked = false;
        Assert.Equal(2, Ui.Count(m_Form, "m_DeviceXDS", "Ready"));
        Assert.Equal(2, Ui.Count(m_Form, "m_srfprogList"));

        // The answer is scheduled before the check, because the refusal box is modal and blocks
        // the next line.
        var refused = Ui.Answer("Cytevel.com", "OK");
        m_List.Items[3].Checked = true;
        Assert.Equal(new[] { "Chip type is illegal!" }, refused);
        // The refused row is unchecked again and the ready count is unchanged.
        Assert.False(m_List.Items[3].Checked);
        Assert.Equal(2, Ui.Count(m_Form, "m_DeviceXDS", "Ready"));
    }

    [Fact]
    public void EraseProgramAndVerifyFlashesEveryCheckedProbe()
    {
        string image = Prepare(0, 1);
        Perform("RadioEPV");
        Assert.Equal("Working...", m_Prompt.Text);
        Ui.WaitFor(() => m_Prompt.Text == "Success!");
        Assert.Equal(new[] { "100%", "100%" }, new[] { Cell(0, 3), Cell(1, 3) });
        Assert.Equal(File.ReadAllText(image), Flash(0));
        Assert.Equal(File.ReadAllText(image), Flash(1));
        // Erase, program and verify go to the programmer as -e -p -v with the image, in one
        // command per probe.
        Assert.Contains("-t soc(L1100002,CC1352P1F3) -e -p -v -f " + image, Ui.Log());
        // After Success! the prompt goes back to Idle by itself within seven seconds.
        Ui.WaitFor(() => m_Prompt.Text == "Idle", 7000);
    }

    [Fact]
    public void EraseProgramWritesTheSecondImageAfterTheFirst()
    {
        string image = Prepare(0);
        string second = Ui.Image("two.hex", ":00000001FF\n");
        Ui.Get<TextBox>(m_Form, "TxtHexFileSec").Text = second;
        Ui.Get<CheckBox>(m_Form, "CheckHexFileSec").Checked = true;
        Perform("RadioEP");
        Ui.WaitFor(() => m_Prompt.Text == "Success!");
        Assert.Equal("100%", Cell(0, 3));
        // The probe holds the first image followed by the second, so the second was written after
        // the first without erasing it.
        Assert.Equal(File.ReadAllText(image) + File.ReadAllText(second), Flash(0));
        Assert.Contains("-t soc(L1100001,CC2652R1F) -e -p -f " + image, Ui.Log());
        // The second command carries -p only, with no -e.
        Assert.Contains("-t soc(L1100001,CC2652R1F) -p -f " + second, Ui.Log());
    }

    [Fact]
    public void PerformActionsRunsAgainOnTheSameProbesOnceARunEnds()
    {
        Prepare(0);
        Perform("RadioEP");
        Ui.WaitFor(() => m_Prompt.Text == "Success!");
        // Deleting the flash file shows whether the next click really runs the programmer again.
        File.Delete(Path.Combine(Ui.State, "L1100001.flash"));
        // No Refresh and no new choice in between: the same checked probes and action are reused.
        Ui.Get<Button>(m_Form, "BtnProg").PerformClick();
        Assert.Equal("Working...", m_Prompt.Text);
        Ui.WaitFor(() => m_Prompt.Text == "Success!");
        Assert.True(File.Exists(Path.Combine(Ui.State, "L1100001.flash")));
    }

    [Fact]
    public void ForcedMassEraseShowsOkInEachRow()
    {
        Prepare(0, 1);
        // Old content proves that the forced erase empties the flash.
        File.WriteAllText(Path.Combine(Ui.State, "L1100001.flash"), "old");
        Perform("RadioEM");
        Ui.WaitFor(() => m_Prompt.Text == "Success!");
        // Erase-only actions show OK rather than a percentage.
        Assert.Equal(new[] { "OK", "OK" }, new[] { Cell(0, 3), Cell(1, 3) });
        Assert.Equal("", Flash(0));
        Assert.Contains("-t soc(L1100001,CC2652R1F) -e forced\n", Ui.Log());
    }

    [Fact]
    public void EraseErasesOnlyAndSucceeds()
    {
        Prepare(0);
        Perform("RadioE");
        Ui.WaitFor(() => m_Prompt.Text == "Success!", 8000);
        Assert.Equal("OK", Cell(0, 3));
        Assert.Contains("-t soc(L1100001,CC2652R1F) -e\n", Ui.Log());
    }

    [Fact]
    public void OptionsReachTheProgrammer()
    {
        string image = Prepare(0);
        Ui.Get<CheckBox>(m_Form, "CheckCCFG").Checked = true;
        Ui.Get<CheckBox>(m_Form, "CheckLD").Checked = true;
        Ui.Get<CheckBox>(m_Form, "CheckDisloader").Checked = true;
        Ui.Get<CheckBox>(m_Form, "CheckWPP").Checked = true;
        Ui.Get<TextBox>(m_Form, "TxtPages").Text = "1,2-3";
        Perform("RadioEPV");
        Ui.WaitFor(() => m_Prompt.Text == "Success!");
        // With all four options checked, a separate command comes first, and the run command gets
        // -c ldbg, wpp with the pages text as typed, then -k ccfg.
        Assert.Contains("-t soc(L1100001,CC2652R1F) -w ccfg disbl\n-t soc(L1100001,CC2652R1F) -e -p -v -f " + image + " -c ldbg wpp(1,2-3) -k ccfg\n", Ui.Log());

        // Unchecking page protection drops only the wpp part from the next run.
        Ui.Get<CheckBox>(m_Form, "CheckWPP").Checked = false;
        Ui.Get<Button>(m_Form, "BtnProg").PerformClick();
        Ui.WaitFor(() => m_Prompt.Text == "Success!");
        Assert.EndsWith("-e -p -v -f " + image + " -c ldbg -k ccfg\n", Ui.Log());
    }

    [Fact]
    public void AWrongPagesEntryStopsNothingOnceItIsCorrected()
    {
        Prepare(0);
        Ui.Get<CheckBox>(m_Form, "CheckWPP").Checked = true;
        TextBox pages = Ui.Get<TextBox>(m_Form, "TxtPages");
        // A semicolon and a letter make the pages text invalid, so the run is refused with a
        // message and the prompt stays Idle.
        pages.Text = "1;a";
        var invalid = Ui.Answer("Cytevel.com", "OK");
        Perform("RadioEP");
        Assert.StartsWith("Invalid format of the write protection pages", invalid.Single());
        Assert.Equal("Idle", m_Prompt.Text);

        // Once corrected, the same click runs normally and passes wpp(1).
        pages.Text = "1";
        Ui.Get<Button>(m_Form, "BtnProg").PerformClick();
        Ui.WaitFor(() => m_Prompt.Text == "Success!");
        Assert.Contains(" wpp(1)", Ui.Log());
    }

    [Fact]
    public void AnUnreadableImageIsRetriedOnceThenTheRowFails()
    {
        string image = Prepare(0, 1);
        // With the image gone, every probe fails to read it.
        File.Delete(image);
        Perform("RadioEPV");
        // The prompt names the failed rows by number and turns red; the long wait leaves time for
        // the retry.
        Ui.WaitFor(() => m_Prompt.Text == "1,2 Failed...", 20000);
        Assert.Equal(Color.Red, m_Prompt.BackColor);
        // The first probe's command appears exactly twice: the first try and one retry.
        Assert.Equal(2, Ui.Log().Split('\n').Count(line => line.StartsWith("-t soc(L1100001,CC2652R1F) -e -p -v")));
    }

    [Fact]
    public void PerformActionsAsksForAProbeThenForAnImage()
    {
        // With no Refresh yet there is no probe, and that is reported before the missing image.
        var noDevice = Ui.Answer("Cytevel.com", "OK");
        Ui.Get<Button>(m_Form, "BtnProg").PerformClick();
        Assert.Equal(new[] { "No Device!" }, noDevice);

        Ui.Refresh(m_Form);
        var noImage = Ui.Answer("Cytevel.com", "OK");
        Ui.Get<Button>(m_Form, "BtnProg").PerformClick();
        Assert.Equal(new[] { "Select hex files,please!" }, noImage);
        Assert.Equal("Idle", m_Prompt.Text);
    }

    [Fact]
    public void ClickingTheRedRowOffersTheFirmwareUpdate()
    {
        Ui.Refresh(m_Form);
        // Setting Selected raises no Click, so the protected OnClick is invoked directly.
        MethodInfo click = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
        m_List.Items[3].Selected = true;
        Ui.Answer("Firmware update", "No");
        // Answering No leaves the progress cell empty and starts nothing.
        click.Invoke(m_List, new object[] { EventArgs.Empty });
        Assert.Equal("", Cell(3, 3));

        Ui.Answer("Firmware update", "Yes");
        click.Invoke(m_List, new object[] { EventArgs.Empty });
        // Yes shows 0% at once, then the cell climbs through 50% to 100%.
        Assert.Equal("0%", Cell(3, 3));
        Ui.WaitFor(() => Cell(3, 3) == "50%", 3000);
        Ui.WaitFor(() => Cell(3, 3) == "100%", 3000);
        // The update goes out once, addressing the probe by its zero-based row index, 3.
        Assert.Equal(1, Ui.Log().Split('\n').Count(line => line == "-t lsidx(3) -up"));

        Ui.Refresh(m_Form);
        // After the update a new Refresh shows the chip, and the row is checked with the first
        // two, giving three ready records.
        Assert.Equal("CC2640R2F", Cell(3, 2));
        Assert.Equal(3, Ui.Count(m_Form, "m_DeviceXDS", "Ready"));
    }
}
