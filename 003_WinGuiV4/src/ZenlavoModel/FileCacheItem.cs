/*
 * File bytes with creation and last-request times; Data starts null.
 */
using System;

namespace WinGuiV4.ZenlavoModel
{
    public class FileCacheItem
    {
        public DateTime CreationTime;
        public DateTime LastRequestTime;
        public byte[] Data;
    }
}
