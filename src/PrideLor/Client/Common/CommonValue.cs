using System;
using System.IO;

namespace PrideLor.Client.Common
{
    /// <summary>
    /// Where the client finds its static data.
    /// </summary>
    public static class CommonValue
    {
        /// <summary>
        /// The static data shipped with the client.
        /// </summary>
        public static readonly string InStaDataDir = Path.Combine(AppContext.BaseDirectory, "Data");

        /// <summary>
        /// The downloaded, web and network data folders: this client has only the data shipped with it.
        /// </summary>
        public static readonly string StaDataDir = InStaDataDir, StaDataWWWDir = InStaDataDir, InStaDataWWWDir = InStaDataDir, NetStaDataDir = InStaDataDir;
    }
}
