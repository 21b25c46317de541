using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;


namespace PortFlowMonitor
{
    /// <summary>
    /// Gives one PortDetails per IPv4 TCP connection and UDP endpoint, from the IP Helper API's
    /// owner-PID tables and the process that owns each.
    /// </summary>
    public class PortTrafficFetcher
    {
        private const int AF_INET = 2;
        private const int TCP_TABLE_OWNER_PID_ALL = 5;
        private const int UDP_TABLE_OWNER_PID = 1;
        private const int TcpConnectionEstatsData = 1;
        private const uint NO_ERROR = 0;
        private const uint ERROR_INSUFFICIENT_BUFFER = 122;

        private enum MIB_TCP_STATE { CLOSED = 1, LISTEN, SYN_SENT, SYN_RCVD, ESTABLISHED, FIN_WAIT1, FIN_WAIT2, CLOSE_WAIT, CLOSING, LAST_ACK, TIME_WAIT, DELETE_TCB }

        [StructLayout(LayoutKind.Sequential)]
        private struct MIB_TCPROW
        {
            public uint dwState, dwLocalAddr, dwLocalPort, dwRemoteAddr, dwRemotePort;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct MIB_TCPROW_OWNER_PID
        {
            public uint dwState, dwLocalAddr, dwLocalPort, dwRemoteAddr, dwRemotePort, dwOwningPid;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct MIB_UDPROW_OWNER_PID
        {
            public uint dwLocalAddr, dwLocalPort, dwOwningPid;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct TCP_ESTATS_DATA_RW_v0
        {
            public byte EnableCollection;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct TCP_ESTATS_DATA_ROD_v0
        {
            public ulong DataBytesOut;
            public uint DataSegsOut;
            public ulong DataBytesIn;
            public uint DataSegsIn, SegsOut, SegsIn, SoftErrors, SoftErrorReason, SndUna, SndNxt, SndMax;
            public ulong ThruBytesAcked;
            public uint RcvNxt;
            public ulong ThruBytesReceived;
        }

        private delegate uint GetTable(IntPtr table, ref int size, bool order, int af, int tableClass, uint reserved);

        [DllImport("iphlpapi.dll")]
        private static extern uint GetExtendedTcpTable(IntPtr pTcpTable, ref int pdwSize, bool bOrder, int ulAf, int TableClass, uint Reserved);
        [DllImport("iphlpapi.dll")]
        private static extern uint GetExtendedUdpTable(IntPtr pUdpTable, ref int pdwSize, bool bOrder, int ulAf, int TableClass, uint Reserved);
        [DllImport("iphlpapi.dll")]
        private static extern uint SetPerTcpConnectionEStats(ref MIB_TCPROW Row, int EstatsType, ref TCP_ESTATS_DATA_RW_v0 Rw, uint RwVersion, uint RwSize, uint Offset);
        [DllImport("iphlpapi.dll")]
        private static extern uint GetPerTcpConnectionEStats(ref MIB_TCPROW Row, int EstatsType, IntPtr Rw, uint RwVersion, uint RwSize, IntPtr Ros, uint RosVersion, uint RosSize, out TCP_ESTATS_DATA_ROD_v0 Rod, uint RodVersion, uint RodSize);

        /// <summary>
        /// The rows of the previous fetch by protocol, endpoints and PID. A row that still stands
        /// keeps its PortDetails, so that its CPU counter measures from the previous read.
        /// </summary>
        private Dictionary<string, PortDetails> previousRows = new Dictionary<string, PortDetails>();

        public PortTrafficFetcher() { }

        public List<PortDetails> getPortDetails()
        {
            List<PortDetails> list = new List<PortDetails>();
            Dictionary<string, PortDetails> rows = new Dictionary<string, PortDetails>();
            foreach (MIB_TCPROW_OWNER_PID owned in readTable<MIB_TCPROW_OWNER_PID>(GetExtendedTcpTable, TCP_TABLE_OWNER_PID_ALL))
            {
                MIB_TCPROW row = new MIB_TCPROW { dwState = owned.dwState, dwLocalAddr = owned.dwLocalAddr, dwLocalPort = owned.dwLocalPort, dwRemoteAddr = owned.dwRemoteAddr, dwRemotePort = owned.dwRemotePort };
                PortDetails details = findOrAdd(rows, list, "TCP", owned.dwLocalAddr, owned.dwLocalPort, owned.dwRemoteAddr, owned.dwRemotePort, owned.dwOwningPid);
                if (details.STATE == null)
                {
                    // Windows counts a connection's bytes only from the moment collection is
                    // enabled, so it is enabled once, when the row first appears.
                    TCP_ESTATS_DATA_RW_v0 rw = new TCP_ESTATS_DATA_RW_v0 { EnableCollection = 1 };
                    SetPerTcpConnectionEStats(ref row, TcpConnectionEstatsData, ref rw, 0, (uint)Marshal.SizeOf(rw), 0);
                }
                details.STATE = ((MIB_TCP_STATE)owned.dwState).ToString();
                TCP_ESTATS_DATA_ROD_v0 rod;
                if (GetPerTcpConnectionEStats(ref row, TcpConnectionEstatsData, IntPtr.Zero, 0, 0, IntPtr.Zero, 0, 0, out rod, 0, (uint)Marshal.SizeOf(typeof(TCP_ESTATS_DATA_ROD_v0))) == NO_ERROR)
                {
                    details.BYTESENT = rod.DataBytesOut;
                    details.BYTESRECEIVED = rod.DataBytesIn;
                }
            }
            foreach (MIB_UDPROW_OWNER_PID owned in readTable<MIB_UDPROW_OWNER_PID>(GetExtendedUdpTable, UDP_TABLE_OWNER_PID))
            {
                findOrAdd(rows, list, "UDP", owned.dwLocalAddr, owned.dwLocalPort, 0, 0, owned.dwOwningPid);
            }
            previousRows = rows;
            return list;
        }

        /// <summary>
        /// Takes the previous fetch's PortDetails for these endpoints and PID, or a new one, and
        /// reads its process's figures afresh.
        /// </summary>
        private PortDetails findOrAdd(Dictionary<string, PortDetails> rows, List<PortDetails> list, string protocol, uint localAddress, uint localPort, uint remoteAddress, uint remotePort, uint processId)
        {
            string key = protocol + " " + localAddress + ":" + localPort + " " + remoteAddress + ":" + remotePort + " " + processId;
            PortDetails details;
            if (previousRows.TryGetValue(key, out details))
            {
                // A second row with the same key gets a PortDetails of its own.
                previousRows.Remove(key);
            }
            else
            {
                details = new PortDetails();
                details.PROTOCOL = protocol;
                details.LOCALADDRESS = new IPAddress(localAddress).ToString();
                details.LOCALPORT = (ushort)IPAddress.NetworkToHostOrder((short)localPort);
                details.REMOTEADDRESS = new IPAddress(remoteAddress).ToString();
                details.REMOTEPORT = (ushort)IPAddress.NetworkToHostOrder((short)remotePort);
                details.PROCESSID = (int)processId;
            }
            try
            {
                Process process = Process.GetProcessById(details.PROCESSID);
                // PROCESS opens the CPU counter and asks for the owner, so it is set only once.
                if (details.PROCESS == null)
                    details.PROCESS = process.ProcessName;
                details.MEMORYUSAGE = process.WorkingSet64;
                details.THREADS = process.Threads.Count;
                details.PRIORITY = process.BasePriority;
                details.BASEPRIORITY = process.PriorityClass.ToString();
            }
            catch (Exception ex) { }
            rows[key] = details;
            list.Add(details);
            return details;
        }

        /// <summary>
        /// Reads an owner-PID table: a DWORD count followed by that many rows.
        /// </summary>
        private static T[] readTable<T>(GetTable getTable, int tableClass)
        {
            int size = 0;
            IntPtr buffer = IntPtr.Zero;
            try
            {
                uint result;
                // The table can grow between the size query and the read, so it asks again until
                // the buffer fits.
                while ((result = getTable(buffer, ref size, false, AF_INET, tableClass, 0)) == ERROR_INSUFFICIENT_BUFFER)
                {
                    Marshal.FreeHGlobal(buffer);
                    buffer = Marshal.AllocHGlobal(size);
                }
                if (result != NO_ERROR)
                    return new T[0];
                T[] rows = new T[Marshal.ReadInt32(buffer)];
                for (int i = 0; i < rows.Length; i++)
                    rows[i] = (T)Marshal.PtrToStructure(buffer + 4 + i * Marshal.SizeOf(typeof(T)), typeof(T));
                return rows;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }
    }
}
