/*
 * Short-backed status codes for connection, file lookup, process start and IPC reports.
 */
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace RainData
{
    public enum ReportType : short
    {
        SocketConnected = 0,
        WSConnected = 1,
        /// <summary>
        /// Success has value 1, the same as WSConnected, so the two compare equal.
        /// </summary>
        Success = 1,
        NotFoundFile = 2,
        StartExeFailed = 3,
        WSConnectError = 4,
        IPCError = 5,
        ExistProcError = 6
    }
}
