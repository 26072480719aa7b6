using System.Diagnostics;

namespace XDS_Tool
{
    /// <summary>
    /// One hidden session of the Windows command interpreter, through which the flash programmer
    /// runs. Each line it prints goes onto MainForm.ProgTextQueue as "<Index>-><line>", then to the
    /// SendString callback.
    /// </summary>
    class srfprog
    {
        SendString m_SendString;
        Process m_Process;
        string m_LastCmd;
        bool m_Stopped;
        public int Index;
        /// <summary>
        /// The commands for the first and the second image of a run.
        /// </summary>
        public string HexOne;
        public string HexTwo;
        public srfprog(SendString sendString)
        {
            m_SendString = sendString;
            m_LastCmd = "";
            HexOne = "";
            HexTwo = "";
        }
        public void start()
        {
            m_Process = new Process();
            m_Process.StartInfo.FileName = "cmd.exe";
            m_Process.StartInfo.UseShellExecute = false;
            m_Process.StartInfo.CreateNoWindow = true;
            m_Process.StartInfo.RedirectStandardInput = true;
            m_Process.StartInfo.RedirectStandardOutput = true;
            m_Process.OutputDataReceived += new DataReceivedEventHandler(Process_OutputDataReceived);
            m_Process.Start();
            m_Process.BeginOutputReadLine();
        }
        void Process_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data == null)
                return;
            string line = Index.ToString() + "->" + e.Data;
            // Sessions print at once: one at a time queues its line and waits until the window has
            // read the queue, so the window never reads it while another session writes.
            lock (MainForm.ProgTextQueue.SyncRoot)
            {
                // Lines still buffered when the session was stopped are dropped.
                if (m_Stopped)
                    return;
                MainForm.ProgTextQueue.Enqueue(line);
                m_SendString(line);
            }
        }
        public void ParamInput(string cmd)
        {
            m_LastCmd = cmd;
            m_Process.StandardInput.WriteLine(cmd);
        }
        /// <summary>
        /// Sends the last command again, the retry after a stall.
        /// </summary>
        public void ReInput()
        {
            ParamInput(m_LastCmd);
        }
        /// <summary>
        /// Sends the pending second image, if any; false when there is none.
        /// </summary>
        public bool ProgContinue()
        {
            if (string.IsNullOrEmpty(HexTwo))
                return false;
            ParamInput(HexTwo);
            HexTwo = "";
            return true;
        }
        /// <summary>
        /// Ends the session at once, without waiting for the lines it may still print.
        /// </summary>
        public void stop()
        {
            m_Stopped = true;
            if (!m_Process.HasExited)
                m_Process.Kill();
        }
    }
}
