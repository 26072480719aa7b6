namespace XDS_Tool
{
    /// <summary>
    /// What the output of the command sessions is read as; see MainForm.TextBoxDisp.
    /// </summary>
    public enum ModeEnum
    {
        IDLE,
        ENUM_DEVICE_MODE,
        PROG_MODE,
        FIRMWARE_UPDATE
    }

    /// <summary>
    /// Stage of one board in a run; each *_END is reached by the "OK" that closes the stage.
    /// </summary>
    enum DeviceStatus_e
    {
        READY,
        ERASE,
        ERASE_END,
        PROG,
        PROG_END,
        VERIFY,
        VERIFY_END
    }

    delegate void SendString(string info);
}
