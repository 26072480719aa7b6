using System;

namespace XDSCheck
{
    public sealed class XdsNameValidator
    {
        static private string[] GY_XDS = new string[] { "XDS-0000000000", "XDS-12345678", "XDS-GY201625" };
        /// <summary>
        /// 黑名单，如果显示false则是白名单，如果返回true则是黑名单
        /// </summary>
        public bool IsKnownXdsName(string xds_name)
        {
            int index = -1;
            if (string.IsNullOrEmpty(xds_name))
            {
                return false;
            }
            // The "XDS-" prefix that every listed name carries may appear anywhere in the value,
            // not only at the start, and the search is culture-sensitive.
            index = xds_name.IndexOf("XDS-");
            if (index < 0)
            {
                return false;
            }
            foreach (var item in GY_XDS)
            {
                // Only an exact, case-sensitive match after trimming counts as blocked.
                if (item.Equals(xds_name.Trim()))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
