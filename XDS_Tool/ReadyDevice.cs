/*
 * Keeps two lists of probe records: every one found, added through Add, and the checked subset.
 * AddToReady fills the checked list only from records already in the first list, and Clear empties
 * both together.
 */
using System.Collections.Generic;

namespace XDS_Tool
{
    /// <summary>
    /// Every probe found by the last Refresh, in the order found, and the checked ones.
    /// </summary>
    class ReadyDevice
    {
        public List<ProgObj> Device;
        public List<ProgObj> Ready;
        public ReadyDevice()
        {
            Device = new List<ProgObj>();
            Ready = new List<ProgObj>();
        }
        public void Add(ProgObj node)
        {
            Device.Add(node);
        }
        public void Clear()
        {
            Device.Clear();
            Ready.Clear();
        }
        /// <summary>
        /// Matches by device id. An unknown id, or a record already ready, is ignored, so checking
        /// twice neither duplicates the record nor changes its Index.
        /// </summary>
        public void AddToReady(string deviceId, int index)
        {
            ProgObj node = Device.Find(x => x.Device == deviceId);
            if (node == null || Ready.Contains(node))
                return;
            node.Index = index;
            Ready.Add(node);
        }
        public void RemoveFromReady(string deviceId)
        {
            Ready.RemoveAll(x => x.Device == deviceId);
        }
    }
}
