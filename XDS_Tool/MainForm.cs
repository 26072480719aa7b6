/*
 * Runs a Windows Forms front end for a command-line flash tool. It lists attached debug probes,
 * lets the user tick boards and pick up to two image files, and feeds each board a command line
 * through a pool of srfprog workers. Workers report back through PrintfText, which hands off to
 * the UI thread, where TextBoxDisp drains ProgTextQueue and reads each line according to AppMode:
 * device listing, programming progress or firmware update. Slot 0 of the pool is never removed and
 * serves enumeration and updates; ticking rows grows the pool to one worker per ready board.
 * myTimer paces enumeration and clears the success prompt, while ProgTime watches for stalled
 * boards each second.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Collections;

namespace XDS_Tool
{

    public partial class MainForm : Form
    {
        /// <summary>
        /// Serves two purposes: the limit on stalls a board may have during programming, and the
        /// number of quiet 1 s ticks that end an enumeration that has produced output.
        /// </summary>
        const byte TRY_2_TIMES = 2;
        const string BTN_LIST_NAME = "Refresh";

        /// <summary>
        /// Written into a row's chip column when the probe reports it needs new firmware;
        /// LstDevice_ItemChecked refuses to tick such rows.
        /// </summary>
        const string EB_NEED_UPDATE = "Need Update";
        const string EB_FIRMWARE_UPDATE = "A firmware update";
        /// <summary>
        /// SearchXDSID only treats a line as a probe line if it contains both this label and
        /// DEVICE_ID_STR.
        /// </summary>
        const string DEVICE_LABEL_STR = "XDS110,";
        const string DEVICE_ID_STR = "ID:";
        const string CHIP_MODE_STR = "Chip:";
        const string PROG_CMD = "libdrv -t soc";
        /// <summary>
        /// Quoted startup folder followed by the tool subfolder; it is the prefix of every command
        /// string sent to a worker.
        /// </summary>
        string  m_PROG_EXE_PATH = "\"" + Application.StartupPath + "\"" + "\\common\\sfp\\";
        const string OPEN_FILE_FILTER = "Image Files(*.hex*.hem;*.bin;*.elf;*.out)|*.hex;*.hem;*.bin;*.elf;*.out|All files (*.*)|*.*";
        /// <summary>
        /// Caption of every message box the form shows.
        /// </summary>
        const string COMPANY_NAME = "Cytevel.com";
        /// <summary>
        /// Used as a count of 1 s ticks, and times 1000 as 5 s in milliseconds.
        /// </summary>
        const int TIME_OUT_5S = 5;
        /// <summary>
        /// One-based row numbers of boards that failed in the current run; they are listed in the
        /// failure prompt.
        /// </summary>
        List<int> m_ErrorInDown;
        /// <summary>
        /// One-based row numbers of boards that finished in the current run; when its count equals
        /// the ready count, "Success!" is shown.
        /// </summary>
        List<int> m_SuccessDevice;
        
        /// <summary>
        /// Holds up to two image paths, rebuilt from the two text boxes by GetDownHexFile at the
        /// start of each run.
        /// </summary>
        List<string> m_HexFile;
        

        ContextMenuStrip ContextMenu_LstFile;
        Color m_BtnOldColor;
        /// <summary>
        /// Public and static; TextBoxDisp, myTimer_Tick and BtnProg_Click all branch on it. IDLE is
        /// the only state in which a programming run may start.
        /// </summary>
        public static ModeEnum AppMode;
        /// <summary>
        /// True between a probe ID line and the moment its chip type is known and the pending node
        /// is committed.
        /// </summary>
        bool m_acquireDevice;

        /// <summary>
        /// Probe still being assembled from enumeration output. It is committed when its chip is
        /// known or when the next probe's ID line arrives.
        /// </summary>
        ProgObj m_tmpNode;
        /// <summary>
        /// Worker pool. Slot 0 is created in the constructor. Extra slots are added in
        /// StartDownFileProcess and removed in CloseDownFileProcess or on refresh.
        /// </summary>
        List<srfprog> m_srfprogList;
        ReadyDevice m_DeviceXDS;
        /// <summary>
        /// Shared line buffer. TextBoxDisp dequeues it until empty, so one PrintfText call may
        /// handle several queued lines.
        /// </summary>
        public static Queue ProgTextQueue = new Queue();

        event ListNode ListAdd;

        System.Windows.Forms.Timer myTimer;

        /// <summary>
        /// Action option chosen by the radio buttons: " -e", " -e forced", " -e -p" or " -e -p -v".
        /// Each option fragment starts with a space so the fragments can be appended one after
        /// another.
        /// </summary>
        string m_ProgParam = "";
        /// <summary>
        /// Disable-bootloader option. When set, it is sent as a separate command before the main
        /// one.
        /// </summary>
        string m_ProgParam_w = "";
        string m_ProgParam_k = "";
        string m_ProgParam_c = "";
        /// <summary>
        /// Write-protect list built by WPPCheckValid from TxtPages, for example " wpp(1,2,3-6)".
        /// </summary>
        string m_ProgParam_cwpp = "";

        XML m_XmlModule;
        /// <summary>
        /// Two paths read from the XML settings. An entry ending in a backslash names a folder
        /// whose first file is loaded.
        /// </summary>
        string[] m_LoadFilePath;

        /// <summary>
        /// The text box that opened the context menu, remembered so that LoadFile_Click knows which
        /// path to store.
        /// </summary>
        object m_SourceControl;
        /// <summary>
        /// One entry per ready board in the current run. It is indexed by list row, with procIndex
        /// pointing at the worker.
        /// </summary>
        List<ProgramResult> m_ProgStatus;
        System.Windows.Forms.Timer ProgTime;
        bool m_isOnlyErase;
        /// <summary>
        /// Status that counts as finished in programming modes: PROG_END for erase+program,
        /// VERIFY_END for erase+program+verify.
        /// </summary>
        DeviceStatus_e m_OKFlag;
        /// <summary>
        /// Countdown shown on the Refresh button during enumeration. It is for display only and is
        /// not the stop condition.
        /// </summary>
        int m_EBEnumProgress;
        /// <summary>
        /// Value of m_EbMsgCount at the previous myTimer tick, used to detect whether new output
        /// arrived.
        /// </summary>
        int m_PreDeviceCount;
        int m_EbMsgCount;
        /// <summary>
        /// Consecutive 1 s ticks with no new enumeration output.
        /// </summary>
        int m_RefreshTimeout;
        EBUpdate m_FirmwareUpdate;
        UpdateInfo m_UpdateInfo;
        event Progress ProgressEvent;
        public MainForm()
        {
            InitializeComponent();
            m_XmlModule = new XML();
            // Starts with two empty entries so MainForm_Load can iterate the array even before
            // settings are read.
            m_LoadFilePath = new string[2] { "", "" };
            m_ErrorInDown = new List<int>();
            m_SuccessDevice = new List<int>();
            m_BtnOldColor = BtnPrompt.BackColor;
            m_srfprogList = new List<srfprog>();
            // Slot 0 is created here but not started. MainForm_Load starts it after the
            // environment variable is set.
            m_srfprogList.Add(new srfprog(PrintfText));
            m_acquireDevice = false;
            m_HexFile = new List<string>();
            AppMode = ModeEnum.IDLE;
            m_DeviceXDS = new ReadyDevice();
            ListAdd += new ListNode(LstDevice_ListAdd);

            ContextMenu_LstFile = new ContextMenuStrip();
            ContextMenu_LstFile.Opening += new System.ComponentModel.CancelEventHandler(ContextMenu_LstFile_Opening);
            ProgressEvent += new Progress(MainForm_ProgressEvent);
            m_ProgStatus = new List<ProgramResult>();
            myTimer = new System.Windows.Forms.Timer();
            myTimer.Tick += new EventHandler(myTimer_Tick);
            // Placeholder interval; MyTimerStart always sets the real interval before starting the
            // timer.
            myTimer.Interval = 5000;
            ProgTime = new System.Windows.Forms.Timer();
            ProgTime.Tick += new EventHandler(ProgTime_Tick);
            // ProgTime ticks every second. Together with TIME_OUT_5S, a board that shows no change
            // for 5 consecutive ticks is flagged as an error.
            ProgTime.Interval = 1000;
            m_isOnlyErase = false;
            // Matches the erase, program and verify radio button that MainForm_Load checks.
            m_OKFlag = DeviceStatus_e.VERIFY_END;
            m_EbMsgCount = 0;
            m_EBEnumProgress = 0;
            m_RefreshTimeout = 0;
            m_FirmwareUpdate = new EBUpdate();
            m_UpdateInfo = new UpdateInfo();
        }
        /// <summary>
        /// Keeps the pool at one worker per ready probe. For example, ticking the first board gives
        /// Ready.Count 1 against a pool of 1, so nothing is started. Ticking a second board gives 2
        /// against 1, so a new worker tagged with that row is added and started.
        /// </summary>
        void StartDownFileProcess(int index)
        {
            // Called after AddToReady, so the count already includes this probe. While there are
            // as many slots as ready probes, slot 0 included, no process is started.
            if (m_DeviceXDS.Ready.Count <= m_srfprogList.Count)
                return;
            
            srfprog process = new srfprog(PrintfText);
            process.Index = index;
            m_srfprogList.Add(process);
            process.start();
        }
        /// <summary>
        /// Stops and removes the first extra worker tagged with this row; slot 0 is never touched.
        /// It returns false for a negative row or when only slot 0 exists, and true otherwise, even
        /// if no worker matched.
        /// </summary>
        bool CloseDownFileProcess(int index)
        {
            if (index < 0)
                return false;
            if (m_srfprogList.Count <= 1)
                return false;
            for (int i = 1; i < m_srfprogList.Count; i++)
            {
                if (m_srfprogList[i].Index == index)
                {
                    m_srfprogList[i].stop();
                    m_srfprogList.RemoveAt(i);
                    break;
                }
            }
            return true;
        }
        /// <summary>
        /// Always stops the timer first, so calling again restarts the countdown. Passing 0 leaves
        /// it stopped.
        /// </summary>
        void MyTimerStart(int ms)
        {
           
            myTimer.Stop();
            if (ms == 0)
            {
                return;
            }
            myTimer.Interval = ms;
            
            myTimer.Start();
        }
        /// <summary>
        /// The menu is rebuilt on every opening, so its single item and handler never pile up, and
        /// the text box that opened it is recorded.
        /// </summary>
        void ContextMenu_LstFile_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

            this.ContextMenu_LstFile.Items.Clear();
            ContextMenuStrip tsSender = (ContextMenuStrip)(sender);
            m_SourceControl = tsSender.SourceControl;


            ToolStripItem tsi_sl = this.ContextMenu_LstFile.Items.Add("save file");
            tsi_sl.Name = "LoadFile";
           
            tsi_sl.Click += new EventHandler(LoadFile_Click);
        }
        /// <summary>
        /// Stores the chosen text box's trimmed path in the XML settings through AddFile.
        /// </summary>
        void LoadFile_Click(object sender, EventArgs e)
        {
            TextBox tb = (m_SourceControl as TextBox);
            m_XmlModule.AddFile(tb.Text.Trim());
           
        }
        void MainForm_Load(object sender, EventArgs e)
        {

            // Set at process scope before any worker starts, so child processes launched
            // afterwards inherit it.
            Environment.SetEnvironmentVariable("SRFPROG2", Application.StartupPath + "\\common\\sfp", EnvironmentVariableTarget.Process);

            m_srfprogList[0].start();
            // Checking this raises RadioEPV_CheckedChanged, which sets the default action to
            // erase, program and verify.
            RadioEPV.Checked = true;
            if (!CheckWPP.Checked)
            {
                TxtPages.Enabled = false;
            }


            m_XmlModule.Load();
            m_LoadFilePath = m_XmlModule.ReadPaths();
            string[] getFiles=null;
            foreach (string act_path in m_LoadFilePath)
            {
                if (string.IsNullOrEmpty(act_path))
                    continue;
                // A trailing backslash marks a folder entry. Only the first file that GetFiles
                // returns is loaded from it.
                if (act_path.Substring(act_path.Length - 1).Equals("\\"))
                {
                    if (System.IO.Directory.Exists(act_path))//Determines whether the given path refers to an existing directory on disk.
                    {
                        getFiles = System.IO.Directory.GetFiles(act_path);
                        if ((getFiles != null) && (getFiles.Length > 0) && (!string.IsNullOrEmpty(getFiles[0])))
                        {
                            TextFileAdd(getFiles[0]);
                        }
                    }
                    
                }
                else
                {
                    if (System.IO.File.Exists(act_path))
                    {
                        // Both kinds of entry go through TextFileAdd, which fills the first empty
                        // text box.
                        TextFileAdd(act_path);
                    }
                }
            }
            this.TxtHexfileOne.ContextMenuStrip = ContextMenu_LstFile;
            this.TxtHexFileSec.ContextMenuStrip = ContextMenu_LstFile;
        }
        /// <summary>
        /// Called from worker threads. BeginInvoke runs TextBoxDisp on the UI thread and EndInvoke
        /// blocks the caller until it finishes. The string only acts as a trigger, because
        /// TextBoxDisp replaces it with queued lines.
        /// </summary>
        void PrintfText(string info)
        {
            if (string.IsNullOrEmpty(info))
                return;
            EndInvoke(BeginInvoke(new SendString(TextBoxDisp), info));
        }
        /// <summary>
        /// Confirming stops every worker, slot 0 included, before the form closes; Cancel keeps the
        /// form open.
        /// </summary>
        void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (MessageBox.Show("Do you want to exit?", COMPANY_NAME,
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)
                == DialogResult.OK)
            {
                foreach (srfprog process in m_srfprogList)
                {
                    process.stop();
                }
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }

        }
        /// <summary>
        /// Starts enumeration. It clears the list, the ready set and every worker except slot 0,
        /// sends the listing command to slot 0, and lets myTimer decide when output has stopped.
        /// </summary>
        void BtnList_Click(object sender, EventArgs e)
        {
            if (LstDevice.Items.Count > 0)
            {
                LstDevice.Items.Clear();
                m_DeviceXDS.Clear();
                // Workers are removed from the end down to slot 1 so the indices still to visit
                // stay valid while items are removed.
                if (m_srfprogList.Count > 1)
                {
                    for (int i = m_srfprogList.Count - 1; i > 0; i--)
                    {
                        m_srfprogList[i].stop();
                        m_srfprogList.RemoveAt(i);
                    }
                }
            }

            // Drops any half-built probe from an earlier listing.
            m_tmpNode = null;

            BtnList.Enabled = false;
            // The countdown starts at 10, and the timer below ticks every 1000 ms.
            m_EBEnumProgress = TIME_OUT_5S * 2;
            m_RefreshTimeout = 0;
            m_PreDeviceCount = 0;
            m_EbMsgCount = 0;
            BtnList.Text = m_EBEnumProgress.ToString();//关键-- 在timer中更新LIST会出错。 7月11日
            // Must be set before the command is sent, so that output arriving early is parsed as
            // device lines.
            AppMode = ModeEnum.ENUM_DEVICE_MODE;
            m_srfprogList[0].ParamInput( m_PROG_EXE_PATH +"libdrv -ls auto");
            MyTimerStart(1000);
        }

        /// <summary>
        /// The parameter is overwritten by each dequeued line. An empty line stops draining at
        /// once, and any lines behind it wait for the next call.
        /// </summary>
        void TextBoxDisp(string data)
        {
            string deviceID = "";
            string chipID = "";
            while (ProgTextQueue.Count > 0)
            {
                data = (string)ProgTextQueue.Dequeue();

                if (string.IsNullOrEmpty(data))
                {
                    return;
                }
                switch (AppMode)
                {
                    case ModeEnum.ENUM_DEVICE_MODE:
                        // A probe line opens a new pending node. Any other line, while a node is
                        // pending, is checked for a chip type.
                        deviceID = SearchXDSID(data);
                        if (string.IsNullOrEmpty(deviceID))
                        {
                            if (m_acquireDevice)//获取信息
                            {
                                chipID = SearchChip(data);
                                if (string.IsNullOrEmpty(chipID))
                                {
                                    // A node whose chip was reported as "Unknown" waits for the
                                    // next non-chip line. If that line mentions a firmware update,
                                    // the node is marked as needing one. Either way it is then
                                    // committed.
                                    if (m_tmpNode.Chip.Equals("Unknown"))
                                    {
                                        if (data.IndexOf(EB_FIRMWARE_UPDATE) >= 0)
                                        {
                                            m_tmpNode.Chip = EB_NEED_UPDATE;
                                            m_tmpNode.Update = true;
                                        }
                                        m_DeviceXDS.Add(m_tmpNode);
                                        ListAdd(m_tmpNode);
                                        m_acquireDevice = false;
                                        m_tmpNode = null;
                                    }
                                }
                                else
                                {
                                    m_tmpNode.Chip = chipID.Trim();
                                    // A known chip commits the node at once. "Unknown" keeps it
                                    // pending for the firmware check above.
                                    if (!m_tmpNode.Chip.Equals("Unknown"))
                                    {
                                        m_DeviceXDS.Add(m_tmpNode);
                                        ListAdd(m_tmpNode);
                                        m_acquireDevice = false;
                                        m_tmpNode = null;
                                    }
                                }
                                
                            }
                        }
                        else
                        {
                            // A new ID while a node is still pending commits the old node with
                            // whatever chip it has.
                            if (m_tmpNode != null)
                            {
                                m_DeviceXDS.Add(m_tmpNode);
                                ListAdd(m_tmpNode);
                            }
                            m_tmpNode = new ProgObj();
                            m_tmpNode.Device = deviceID;
                            m_acquireDevice = true;

                        }
                        // Every dequeued line counts, not only probe lines; myTimer_Tick uses this
                        // to see whether output is still flowing.
                        m_EbMsgCount++;
                        break;
                    case ModeEnum.PROG_MODE:
                        // A true return means a percentage changed. Status-only changes are left
                        // for ProgTime_Tick to pick up through node.change.
                        if (LstDevice_Progress(data))
                        {
                            ProgressEvent();
                        }
                        break;
                    case ModeEnum.FIRMWARE_UPDATE:
                        if (EBUpdateProgress(data))
                        {
                            MainForm_UpdateProgressEvent();
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the text between "ID:" and the last comma of the line. Example:
        /// "XDS110,ID:L1234,rev" gives start 7, last comma 15, length 15-7-3 = 5, so the result is
        /// "L1234". It returns null when either marker is missing.
        /// </summary>
        string SearchXDSID(string data)
        {
            int start = -1;int end=0;
            end = data.IndexOf(DEVICE_LABEL_STR);
            if (end < 0)
                return null;
           

            
            start = data.IndexOf(DEVICE_ID_STR);
            if (start < 0)
                return null;
            end = data.LastIndexOf(",") - start- DEVICE_ID_STR.Length;
            return data.Substring(start + DEVICE_ID_STR.Length, end);
        }
        /// <summary>
        /// Returns everything after "Chip:", leading space included; the caller trims it.
        /// </summary>
        string SearchChip(string data)
        {
            int start=-1;
            if (string.IsNullOrEmpty(data))
                return null;
            start = data.IndexOf(CHIP_MODE_STR);
            if (start < 0)
                return null;
            return data.Substring(start + CHIP_MODE_STR.Length);
        }
        /// <summary>
        /// Ignores a probe whose ID is already in column 1. It numbers the row as count+1, and only
        /// adds rows whose chip text is not empty.
        /// </summary>
        void LstDevice_ListAdd(ProgObj node) {
            if (node == null)
                return;
            if (node.Chip == null)
                node.Chip = "";
            foreach (ListViewItem LV in LstDevice.Items)
            {
                if (LV.SubItems[1].Text.Equals(node.Device))
                    return;
            }
            string[] str ={ "", node.Device,node.Chip, "" };//最后列的work
            str[0] = (LstDevice.Items.Count + 1).ToString();
            ListViewItem Item = new ListViewItem(str);
            LstDevice.BeginUpdate();// 先暂停更新LstDevice
            if (!string.IsNullOrEmpty(node.Chip))
            {
                bool cc_mode = false;
                // Rows whose chip contains "CC" are ticked automatically. Setting Checked raises
                // LstDevice_ItemChecked, so those boards join the ready set and may get their own
                // worker.
                if (node.Chip.IndexOf("CC") >= 0)
                {
                    cc_mode = true;
                }
                ListViewItem ANewItem = LstDevice.Items.Add(Item);
                ANewItem.Checked = false;
                if (cc_mode)
                {
                    ANewItem.Checked = true;
                }
                // Boards needing a firmware update are shown in red; clicking such a row offers
                // the update through LstDevice_Click.
                if (node.Update)
                {
                    ANewItem.BackColor = Color.Red;
                }
            }
            LstDevice.EndUpdate();// 全部Item添加完后更新一次。
           
        }

        /// <summary>
        /// Parses "&lt;row&gt;-&gt;&lt;text&gt;" lines from workers. Keyword tests run in order and
        /// the first match wins. An "OK" closes whichever phase is current. Returns the node's
        /// pending list refresh flag.
        /// </summary>
        bool LstDevice_Progress(string inputStr)
        {
            int index = -1;
            int arrow = -1;
            ProgramResult node = null;
            if (string.IsNullOrEmpty(inputStr))
                return false;
            // Lines look like "<row>-><text>", where <row> is the list index the process was
            // given. Without "->", arrow is -1, Substring throws, and the line is ignored.
            arrow = inputStr.IndexOf("->");
            try
            {
                index = Convert.ToInt32(inputStr.Substring(0, arrow));
            }
            catch (Exception e)
            {
                return false;
            }
            // Rows that are not part of the current run are ignored.
            node = m_ProgStatus.Find(x => x.index == index);//找到该节点
            if (node == null)
                return false;

            // The tests use > 0 rather than >= 0. Every valid line starts with its row digits, so
            // a keyword can never be at position 0.
            if (inputStr.IndexOf("flash erase") > 0)
            {
                node.status = DeviceStatus_e.ERASE;
            }
            else if (inputStr.IndexOf("flash programming") > 0)
            {
                node.status = DeviceStatus_e.PROG;
            }
            else if (inputStr.IndexOf("flash verify") > 0)
            {
                node.status = DeviceStatus_e.VERIFY;
            }
            else if (inputStr.IndexOf("OK") > 0)
            {
                switch (node.status)
                {
                    case DeviceStatus_e.ERASE:
                        node.status = DeviceStatus_e.ERASE_END;
                        node.change = true;
                        break;
                    case DeviceStatus_e.PROG:
                        node.status = DeviceStatus_e.PROG_END;
                        node.change = true;
                        break;
                    case DeviceStatus_e.VERIFY:
                        node.status = DeviceStatus_e.VERIFY_END;
                        node.change = true;
                        break;
                    default:
                        break;
                }
            }
           else if (inputStr.LastIndexOf("%") > 0)
            {
                string tmp = "";
                int value = 0;
                try
                {
                    // Example: "0->45%" gives arrow 1, row 0, text "45%" and value 45. A change
                    // marks both activity and a list redraw. Text that does not parse as a number
                    // is ignored.
                    tmp = inputStr.Substring(arrow + "->".Length);
                    value = Convert.ToInt32(tmp.Replace("%", ""));
                    if (value != node.value_per)
                    {
                        node.value_per = value;
                        node.change = true;
                        node.lstRefresh = true;
                    }
                }
                catch (Exception e)
                {

                }
            }
            return node.lstRefresh;
        }
        /// <summary>
        /// Maps the two known update messages to 50% and 100%, and marks completion on the second.
        /// Any other line leaves the state unchanged and returns false.
        /// </summary>
        bool EBUpdateProgress(string inputStr)
        {
            bool isChange = false;
            if(string.IsNullOrEmpty(inputStr))
                return false;
            if (inputStr.IndexOf("Firmware update in progress") >= 0)
	        {
                 m_UpdateInfo.value_per = 50;
                 isChange = true;
	        }
            else if (inputStr.IndexOf("The update finished successfully") >= 0)
            {
                m_UpdateInfo.value_per = 100;
                m_UpdateInfo.isOk = true;
                isChange = true;
            }
            return isChange;
        }
        /// <summary>
        /// Ticking a row with an empty, "Unknown" or needs-update chip is undone with a message.
        /// Valid rows join the ready set and grow the pool. Unticking removes the row from the
        /// ready set and stops its worker.
        /// </summary>
        void LstDevice_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Checked)
            {
                string chipType = e.Item.SubItems[2].Text.Trim();
                if (chipType.Equals("") || chipType.Equals("Unknown") || chipType.Equals(EB_NEED_UPDATE))
                {
                    MessageBox.Show("Chip type is illegal!", COMPANY_NAME, MessageBoxButtons.OK, MessageBoxIcon.Question);
                    e.Item.Checked = false;
                    return;
                }
                m_DeviceXDS.AddToReady(e.Item.SubItems[1].Text, e.Item.Index);
                StartDownFileProcess(e.Item.Index);
            }
            else
            {
                m_DeviceXDS.RemoveFromReady(e.Item.SubItems[1].Text);
                CloseDownFileProcess(e.Item.Index);
            }
        }
        /// <summary>
        /// Starts a run only in IDLE with at least one ready board, at least one ticked image, and
        /// a valid page list. An image is required even for erase-only actions.
        /// </summary>
        void BtnProg_Click(object sender, EventArgs e)
        {
            if (AppMode != ModeEnum.IDLE)
                return;
            if (m_DeviceXDS.Ready.Count == 0)
            {
                MessageBox.Show("No Device!", COMPANY_NAME, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            GetDownHexFile();
            if (m_HexFile.Count == 0)
            {
                MessageBox.Show("Select hex files,please!", COMPANY_NAME, MessageBoxButtons.OK, MessageBoxIcon.Question);
                return;
            }
            if (!WPPCheckValid())
                return;
            LstDeviceResultClear();
            m_ErrorInDown.Clear();
            m_SuccessDevice.Clear();
            m_ProgStatus.Clear();
            // Stops the prompt-reset timer and any stall check left over from an earlier run.
            if (myTimer.Enabled)
            {
                myTimer.Enabled = false;
            }
            if (ProgTime.Enabled)
            {
                ProgTime.Enabled = false;
            }
            BtnPrompt.BackColor = m_BtnOldColor;
            BtnPrompt.Text = "Working...";
            AppMode = ModeEnum.PROG_MODE;
            string progCmd = "";
            string socCmd = "";
            // Worker i serves ready board i. The pool was grown to Ready.Count by
            // StartDownFileProcess, and each worker is re-tagged with its board's row.
            for (int i = 0; i < m_DeviceXDS.Ready.Count; i++)
            {
                ProgramResult status = new ProgramResult();
                ProgObj device = m_DeviceXDS.Ready[i];
                m_srfprogList[i].Index = device.Index;
                status.index = device.Index;
                status.procIndex = i;
                m_ProgStatus.Add(status);
                // Example: device "L1234" and chip "CC2652" give the prefix, then "libdrv -t
                // soc(L1234,CC2652)".
                socCmd = m_PROG_EXE_PATH + PROG_CMD + "(" + device.Device + "," + device.Chip + ")";
                // The disable-bootloader option is sent as its own command before the main action.
                if (!string.IsNullOrEmpty(m_ProgParam_w))
                {
                    progCmd = socCmd + " " + m_ProgParam_w;
                    m_srfprogList[i].ParamInput(progCmd);
                }
                if (m_isOnlyErase)
                {
                    progCmd = socCmd + m_ProgParam;
                    m_srfprogList[i].ParamInput(progCmd);
                }
                else
                {
                    string verify = "";
                    m_srfprogList[i].HexOne = "";
                    m_srfprogList[i].HexTwo = "";
                    if (m_OKFlag == DeviceStatus_e.VERIFY_END)
                    {
                        verify = "-v";
                    }
                    // First image command, for example with verify and lock debug: prefix plus "
                    // -e -p -v -f \"C:\a.hex\" -c ldbg". It is stored in HexOne and sent now.
                    progCmd = socCmd + m_ProgParam + " -f \"" + m_HexFile[0] + "\"" + m_ProgParam_c + m_ProgParam_cwpp + m_ProgParam_k;
                    m_srfprogList[i].HexOne = progCmd;
                    if (m_HexFile.Count > 1)
                    {
                        // The second image is only programmed (with " -p"), plus "-v" when
                        // verification is chosen. It is kept in HexTwo and not sent here.
                        m_srfprogList[i].HexTwo = socCmd + " -p " + verify + " -f \"" + m_HexFile[1] + "\"";
                    }
                    m_srfprogList[i].ParamInput(progCmd);
                }
            }
            // From here, ProgTime watches each board for stalls every second.
            ProgTime.Start();
        }
        void LstDeviceResultClear()
        {
            LstDevice.BeginUpdate();
            foreach (ListViewItem LV in LstDevice.Items)
            {
                LV.SubItems[3].Text = "";
            }
            LstDevice.EndUpdate();
        }
        /// <summary>
        /// A path is used only when its box is ticked and not blank; the first box always comes
        /// first in the list.
        /// </summary>
        void GetDownHexFile()
        {
            m_HexFile.Clear();
            if (CheckHexFileOne.Checked && !TxtHexfileOne.Text.Trim().Equals(""))
            {
                m_HexFile.Add(TxtHexfileOne.Text);
            }
            if (CheckHexFileSec.Checked && !TxtHexFileSec.Text.Trim().Equals(""))
            {
                m_HexFile.Add(TxtHexFileSec.Text);
            }
        }
        void BtnLoadFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Filter = OPEN_FILE_FILTER;
            openDialog.FilterIndex = 1;
            openDialog.Title = "Select flash image";
            openDialog.RestoreDirectory = true;
            if (openDialog.ShowDialog(this) == DialogResult.OK)
            {
                TextFileAdd(openDialog.FileName);
            }
        }
        /// <summary>
        /// Fills the first empty text box and ticks it. When both are taken, it shows a message.
        /// Blank or nonexistent paths are silently ignored.
        /// </summary>
        void TextFileAdd(string fpath)
        {
            if (fpath.Trim().Equals(""))
                return;
            if (System.IO.File.Exists(fpath))
            {
                if (TxtHexfileOne.Text.Trim().Equals(""))
                {
                    TxtHexfileOne.Text = fpath;
                    CheckHexFileOne.Checked = true;
                }
                else if (TxtHexFileSec.Text.Trim().Equals(""))
                {
                    TxtHexFileSec.Text = fpath;
                    CheckHexFileSec.Checked = true;
                }
                else
                {
                    MessageBox.Show("The TextBoxs are full,Please clear", COMPANY_NAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        /// <summary>
        /// Clears the second box if it has text, otherwise the first, so repeated clicks empty the
        /// boxes in reverse order of filling.
        /// </summary>
        void TextFileDel()
        {
            if (!TxtHexFileSec.Text.Trim().Equals(""))
            {
                TxtHexFileSec.Text = "";
                CheckHexFileSec.Checked = false;
            }
            else
            {
                TxtHexfileOne.Text = "";
                CheckHexFileOne.Checked = false;
            }
        }
        void BtnClearLast_Click(object sender, EventArgs e)
        {
            TextFileDel();
        }
        /// <summary>
        /// m_isOnlyErase follows the button's state both ways. Switching to a program mode clears
        /// it through this handler when the button becomes unchecked.
        /// </summary>
        void RadioE_CheckedChanged(object sender, EventArgs e)
        {
            if (RadioE.Checked)
            {
                m_ProgParam = " -e";
            }
            m_isOnlyErase = RadioE.Checked;
        }
        void RadioEM_CheckedChanged(object sender, EventArgs e)
        {
            if (RadioEM.Checked)
            {
                m_ProgParam = " -e forced";
            }
            m_isOnlyErase = RadioEM.Checked;
        }
        /// <summary>
        /// The program radio buttons only set the action and finish status; they rely on the erase
        /// buttons' unchecking to clear m_isOnlyErase.
        /// </summary>
        void RadioEP_CheckedChanged(object sender, EventArgs e)
        {
            if (RadioEP.Checked)
            {
                m_ProgParam = " -e -p";
                m_OKFlag = DeviceStatus_e.PROG_END;
            }
        }
        void RadioEPV_CheckedChanged(object sender, EventArgs e)
        {
            if (RadioEPV.Checked)
            {
                m_ProgParam = " -e -p -v";
                m_OKFlag = DeviceStatus_e.VERIFY_END;
            }
        }
        void CheckCCFG_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckCCFG.Checked)
                m_ProgParam_k = " -k ccfg";
            else
                m_ProgParam_k = "";
        }
        void CheckDisloader_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckDisloader.Checked)
                m_ProgParam_w = " -w ccfg disbl";
            else
                m_ProgParam_w = "";
        }
        void CheckLD_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckLD.Checked)
                m_ProgParam_c = " -c ldbg";
            else
                m_ProgParam_c = "";
        }
        void CheckWPP_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckWPP.Checked)
                TxtPages.Enabled = true;
            else
                TxtPages.Enabled = false;
        }
        /// <summary>
        /// Rejects any character other than digits, commas and hyphens. Syntax such as "3-" is not
        /// checked further. The option is rebuilt only when the box is ticked and not blank, so an
        /// empty list adds nothing.
        /// </summary>
        bool WPPCheckValid()
        {
            Regex pagesFormat = new Regex("[^0-9,-]");
            if (pagesFormat.IsMatch(TxtPages.Text.Trim()))
            {
                MessageBox.Show(this, "Invalid format of the write protection pages \n\rThe string should be on form\"1,2,3-6,9\"", COMPANY_NAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            m_ProgParam_cwpp = "";
            if (CheckWPP.Checked && !TxtPages.Text.Trim().Equals(""))
            {
                m_ProgParam_cwpp = " wpp(" + TxtPages.Text + ")";
            }
            return true;
        }
        /// <summary>
        /// Writes the stored percentage into the Progress column of the row being updated. Reaching
        /// success returns the form to IDLE.
        /// </summary>
        void MainForm_UpdateProgressEvent()
        {
            LstDevice.BeginUpdate();
            LstDevice.Items[m_UpdateInfo.item_index].SubItems[3].Text = m_UpdateInfo.value_per.ToString() + "%";
            LstDevice.EndUpdate();
            if (m_UpdateInfo.isOk)
            {
                AppMode = ModeEnum.IDLE;
            }
        }
        /// <summary>
        /// Runs after each percentage change and each ProgTime tick with activity. It applies
        /// retries, records successes and failures, redraws the progress column, updates the
        /// prompt, and ends the run once every ready board has an outcome.
        /// </summary>
        void MainForm_ProgressEvent()
        {
            int result = 0;
            bool errorStatus = false;
            bool valueChange = false;
            foreach (ProgramResult node in m_ProgStatus)
            {
                if (node.isError)
                {
                    // With TRY_2_TIMES at 2, the first stall resends the last command through
                    // ReInput and clears the error. The second stall records the board as failed,
                    // using its one-based row.
                    node.errorTick++;
                    if (node.errorTick < TRY_2_TIMES)
                    {
                        node.change = true;
                        node.isError = false;
                        m_srfprogList[node.procIndex].ReInput();
                    }
                    else if (!m_ErrorInDown.Contains(node.index + 1))
                    {
                        m_ErrorInDown.Add(node.index + 1);
                        errorStatus = true;
                    }
                }
                if (m_isOnlyErase)
                {
                    // In erase-only runs, ERASE_END means done. Percentages are not shown in this
                    // mode; the column shows "OK" or nothing.
                    if (node.status == DeviceStatus_e.ERASE_END)
                    {
                        valueChange = true;
                        node.isOk = true;
                        if (!m_SuccessDevice.Contains(node.index + 1))
                        {
                            m_SuccessDevice.Add(node.index + 1);
                            errorStatus = true;
                        }
                    }
                }
                else
                {
                    if (node.lstRefresh)
                    {
                        node.lstRefresh = false;
                        valueChange = true;
                    }
                    if (node.status == m_OKFlag)
                    {
                        // When ProgContinue reports more work, the node returns to PROG with a
                        // fresh retry count instead of finishing.
                        if (!m_srfprogList[node.procIndex].ProgContinue()) {
                            node.isOk = true;
                            if (!m_SuccessDevice.Contains(node.index + 1))
                            {
                                m_SuccessDevice.Add(node.index + 1);
                                errorStatus = true;
                            }
                        }
                        else{
                            node.status = DeviceStatus_e.PROG;
                            node.errorTick = 0;
                            node.change = true;
                        }
                    }
                }
               
               // Sums per-board percentages for the average below. For example, boards at 40 and
               // 100 give a bar value of 70.
               result += node.value_per;
            }
            if (valueChange)
            {
                string showStr = "";
                LstDevice.BeginUpdate();// 先暂停更新LstDevice
                foreach (ProgramResult node in m_ProgStatus)
                {
                    if (m_isOnlyErase)
                    {
                        if (node.status == DeviceStatus_e.ERASE_END)
                        {
                            showStr = "OK";
                        }
                        else
                        {
                            showStr = "";
                        }
                    }
                    else
                    {
                        showStr = node.value_per.ToString() + "%";
                    }
                    LstDevice.Items[node.index].SubItems[3].Text = showStr;// 显示进度值
                }
                LstDevice.EndUpdate();// 全部Item添加完后更新一次。
            }
            if (errorStatus)
            {
                // Any failure takes priority in the prompt. For example, failed rows 1 and 3 show
                // "1,3 Failed..." in red; the trailing comma is cut off first.
                if (m_ErrorInDown.Count > 0)
                {
                    string tmpStr = "";
                    foreach (int index in m_ErrorInDown)
                    {
                        tmpStr += index.ToString() + ",";
                    }
                    tmpStr = tmpStr.Substring(0, tmpStr.Length - 1);
                    BtnPrompt.Text = tmpStr + " Failed...";
                    BtnPrompt.BackColor = Color.Red;
                    ProgressBar.Value = 100;
                }
                else if (m_SuccessDevice.Count == m_DeviceXDS.Ready.Count)
                {
                    BtnPrompt.Text = "Success!";
                    BtnPrompt.BackColor = Color.Green;
                    // After 5 s, myTimer_Tick resets the prompt to "Idle".
                    MyTimerStart(TIME_OUT_5S*1000);
                }
            }
            // Stops stall checks and ends the run once every ready board has either succeeded or
            // failed.
            if (m_ErrorInDown.Count + m_SuccessDevice.Count == m_DeviceXDS.Ready.Count)
            {
                ProgTime.Stop();
                AppMode = ModeEnum.IDLE;
            }

           
            //Calculate average value
            ProgressBar.Value=result / m_DeviceXDS.Ready.Count;
            
        }
        /// <summary>
        /// Counts seconds since each board last showed activity. A change resets the count; 5 quiet
        /// ticks on a board that is not finished flag it as an error. ProgressEvent is raised only
        /// when something changed or stalled.
        /// </summary>
        void ProgTime_Tick(object sender, EventArgs e)
        {
            bool isUpdate = false;
            foreach(ProgramResult node in m_ProgStatus)//pass time too long, a error is occurred,
            {
                node.tick++;
                if (node.change)
                {
                    node.tick = 0;
                    node.change = false;
                    isUpdate = true;
                }
                if (node.tick >= TIME_OUT_5S && !node.isOk)
                {
                    node.isError = true;
                    isUpdate = true;
                }

            }
            if (isUpdate)
            {
                ProgressEvent();
            }
        }
        /// <summary>
        /// In enumeration, each 1 s tick compares the line count with the previous tick. Listing
        /// ends after 2 quiet ticks once any output has arrived, or after 5 quiet ticks if none
        /// has. Until then, the button countdown drops by one.
        /// </summary>
        void myTimer_Tick(object sender, EventArgs e)
        {

            switch (AppMode)
            {
              

                case ModeEnum.ENUM_DEVICE_MODE:
                    if (m_PreDeviceCount != m_EbMsgCount)
                    {
                        m_PreDeviceCount = m_EbMsgCount;
                        m_RefreshTimeout = 0;
                    }
                    else
                    {
                        m_RefreshTimeout++;
                    }
                    if (((m_EbMsgCount> 0) && (m_RefreshTimeout >= TRY_2_TIMES)) 
                        || ((m_EbMsgCount == 0) && (m_RefreshTimeout >= TIME_OUT_5S)))
                    {
                        myTimer.Stop();
                        BtnList.Enabled = true;
                        BtnList.Text = BTN_LIST_NAME;
                        AppMode = ModeEnum.IDLE;
                       
                    }
                    else
                    {
                        m_EBEnumProgress--;
                        BtnList.Text = m_EBEnumProgress.ToString();
                    }
                    break;
                case ModeEnum.IDLE:
                case ModeEnum.PROG_MODE:
                    // The reset 5 s after success; the run has already returned to IDLE.
                    myTimer.Stop();
                    BtnPrompt.BackColor = m_BtnOldColor;
                    BtnPrompt.Text = "Idle";
                    break;
                case ModeEnum.FIRMWARE_UPDATE:
                    break;
                default:
                    break;
            }
        }
        void ToolMenuAbout_Click(object sender, EventArgs e)
        {

            systemAbout sys = new systemAbout();
            sys.Show();
        }
     
        /// <summary>
        /// Only rows flagged for update react. With no selection, SelectedIndices[0] throws, and
        /// the exception is written to the console. On Yes, slot 0 receives the update command, for
        /// example "lsidx(2) -up" for row 2, and 0% is shown at once.
        /// </summary>
        void LstDevice_Click(object sender, EventArgs e)
        {
            ListView LstDevice_Child = sender as ListView;
            int idx;
            ProgObj node;
            try
            {
                idx = LstDevice_Child.SelectedIndices[0];
                node = m_DeviceXDS.Device[idx];
                if (node.Update)
                {
                    m_FirmwareUpdate.ShowDialog();
                    if (m_FirmwareUpdate.DialogResult == DialogResult.Yes)
                    {
                        m_UpdateInfo.item_index = idx;
                        m_UpdateInfo.value_per = 0;
                        m_UpdateInfo.isOk = false;
                        string update_code = string.Format(m_PROG_EXE_PATH +"libdrv -t lsidx({0}) -up", idx);
                        m_srfprogList[0].ParamInput(update_code);
                        AppMode = ModeEnum.FIRMWARE_UPDATE;
                        MainForm_UpdateProgressEvent();
                    }
                }
            }
            catch (Exception E)
            {
                Console.WriteLine(E.Message);
            }
        }

        /// <summary>
        /// Per-board run state. index is the list row and procIndex is the worker slot. tick counts
        /// quiet seconds, change marks activity since the last tick, lstRefresh marks a percentage
        /// that still needs drawing, and errorTick counts stalls.
        /// </summary>
        class ProgramResult
        {
            public int index;
            public int procIndex;
            public int value_per;
            public bool isError;
            public byte tick;
            public bool change;
            public bool lstRefresh;
            public byte errorTick;
            public DeviceStatus_e status;
            public bool isOk;
            public ProgramResult()
            {
                index = -1;
                value_per = 0;
                isError = false;
                tick = 0;
                change = false;
                lstRefresh = false;
                procIndex = -1;
                status = DeviceStatus_e.READY;
                errorTick = 0;
                isOk = false;
            }
        }
        /// <summary>
        /// State of the single firmware update in progress. item_index is the list row whose
        /// progress column is written.
        /// </summary>
        class UpdateInfo
        {
            public int item_index;
            public int value_per;
            public bool isOk;
            public UpdateInfo()
            {
                item_index = 0;
                value_per = 0;
                isOk = false;
            }
        }
        /// <summary>
        /// ListNode and Progress are the handler types of ListAdd and ProgressEvent. Both events
        /// are raised directly on the UI thread from TextBoxDisp or ProgTime_Tick.
        /// </summary>
        delegate void ListNode(ProgObj node);
        delegate void Progress();
    }

}
