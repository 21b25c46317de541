/*
 * Holds one network connection's endpoints, ports and state together with details of the process
 * that owns it. Setting PROCESS does the extra work: it creates a CPU counter for that process
 * instance name and asks WMI for the owner of a matching executable. CPUUSAGE reads that counter,
 * so it returns 0 until PROCESS has been set. BASEPRIORITY turns the numeric PRIORITY into a name
 * when it can.
 */
using System;
using System.Management;
using System.Diagnostics;


namespace PortFlowMonitor
{
    public class PortDetails
    {
        /// <summary>
        /// Created by the PROCESS setter and null until then.
        /// </summary>
        PerformanceCounter procinfo;
        int threads;
        string protocol = null; string localAddress = null; string remoteAddress = null; int processId = 0; string state = null; int localPort = 0; int remotePort = 0;
        string process = null; double bytesSent = 0; double bytesReceived = 0; long memoryusage = 0; string username = null; string basepriority = null; int priority = 0;
        #region variables

        public string PROTOCOL
        {
            get { return protocol; }
            set { protocol = value; }
        }
        public string LOCALADDRESS
        {
            get { return localAddress; }
            set { localAddress = value; }
        }
        public string REMOTEADDRESS
        {
            get { return remoteAddress; }
            set { remoteAddress = value; }
        }
        public int PROCESSID
        {
            get { return processId; }
            set { processId = value; }
        }
        public string STATE
        {
            get { return state; }
            set { state = value; }
        }
        public int LOCALPORT
        {
            get { return localPort; }
            set { localPort = value; }
        }
        public int REMOTEPORT
        {
            get { return remotePort; }
            set { remotePort = value; }
        }
        public string PROCESS
        {
            get { return process; }
            set 
            { 
                try
                {
                    process = value;
                    // A counter from an earlier set is released before it is replaced.
                    procinfo?.Dispose();
                    procinfo = new PerformanceCounter("Process", "% Processor Time", value);
                    // Processor time is a rate measured between two samples, so the first reading
                    // is 0. Taking it here makes the next CPUUSAGE read return a real value.
                    procinfo.NextValue();
                    // Escapes backslashes and single quotes so the name fits inside the quoted WQL
                    // literal. For example, a'b becomes a\'b.exe.
                    string exeName = (value + ".exe").Replace("\\", "\\\\").Replace("'", "\\'");
                    ObjectQuery processquery = new ObjectQuery("Select * From Win32_Process where Name='"+exeName+"'");
                    using (ManagementObjectSearcher processsearcher = new ManagementObjectSearcher(processquery))
                    using (ManagementObjectCollection processes = processsearcher.Get())
                    {
                        foreach (ManagementObject processManagementObject in processes)
                        {
                            String[] OwnerInfo = new String[2];
                            // GetOwner fills the array with the user name first and the domain
                            // second.
                            processManagementObject.InvokeMethod("GetOwner", OwnerInfo);
                            username = OwnerInfo[0].ToString();
                            // Only the owner of the first matching process is kept.
                            break;
                        }
                    }
                }
                catch (Exception ex) { }
            }
        }
        public double BYTESENT
        {
            get { return bytesSent; }
            set { bytesSent = value; }
        }
        public double BYTESRECEIVED
        {
            get { return bytesReceived; }
            set { bytesReceived = value; }
        }
        public long MEMORYUSAGE
        {
            get { return memoryusage; }
            set { memoryusage = value; }
        }
        public float CPUUSAGE
        {
            get 
            {
                float returnvalue = 0;
                try
                {
                    // Rounds to two places, so 12.3456 becomes 12.35.
                    returnvalue = (float)Math.Round(procinfo.NextValue(), 2); 
                }
                catch (Exception ex) { }
                return returnvalue; 
            }
        }
        public string USERNAME
        {
            get { return username; }
            set { username = value; }
        }
        public int THREADS
        {
            get { return threads; }
            set { threads = value; }
        }
        public string BASEPRIORITY
        {
            // Only 4, 8, 13 and 24 are mapped, and a match overwrites any value set earlier. Any
            // other priority returns the stored string, which is null unless it was set.
            get { if (priority == 8) { basepriority = "Normal"; } else if (priority == 4) { basepriority = "Idle"; } else if (priority == 13) { basepriority = "High"; } else if (priority == 24) { basepriority = "RealTime"; } return basepriority; }
            set { basepriority = value; }
        }
        public int PRIORITY
        {
            get { return priority; }
            set { priority = value; }
        }
        #endregion

        public PortDetails()
        {

        }
    }
}
