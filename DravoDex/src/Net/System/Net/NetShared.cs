/*
 * Holds a shared logger that discards everything until a caller assigns a real one.
 */
using System.Net.NetworkInformation;
using System.Management;
using NLog;

namespace DravoDex.Net.System.Net
{
    public static class NetShared
    {
        public static NLog.Logger Logger { get; set; } = new NLog.NullLogger(new LogFactory());
    }
}
