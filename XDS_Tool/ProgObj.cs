namespace XDS_Tool
{
    /// <summary>
    /// One probe found by enumeration.
    /// </summary>
    class ProgObj
    {
        public string Device;
        public string Chip;
        /// <summary>
        /// The probe's firmware needs an update.
        /// </summary>
        public bool Update;
        /// <summary>
        /// Its row in the device list; also prefixes its session's output lines.
        /// </summary>
        public int Index;
    }
}
