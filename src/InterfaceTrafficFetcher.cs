/*
 * Turns IPv4 byte counters into upload and download speeds in kilobits per second. Each
 * getBandWidth call reads either the sum over every adapter or one adapter, then compares it with
 * the totals and the time kept from the previous successful call. If an adapter's statistics
 * cannot be read, the removed event is raised and no reading is returned. The shift helpers keep
 * fixed-length histories by dropping the oldest entry.
 */
using System;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Collections;


namespace PortFlowMonitor
{
    public class InterfaceTrafficFetcher
    {

        public delegate void InterfaceRemoved(NetworkInterface removedInterface);

        /// <summary>
        /// Counter totals from the last successful reading, which are the baseline for the next
        /// difference.
        /// </summary>
        private double initialBytesSent = 0;
        private double initialBytesReceived = 0;
        private double bytesSentSpeed = 0;
        private double bytesReceivedSpeed = 0;
        /// <summary>
        /// Started at construction, so the first interval is measured from when the object was
        /// created.
        /// </summary>
        private Stopwatch sinceLastReading = Stopwatch.StartNew();
        public event InterfaceRemoved removed;

        public InterfaceTrafficFetcher() { }

        public Hashtable getBandWidth(int selectedIndex,NetworkInterface[] interfaceList)
        {                        

            double bytesSend = 0;
            double bytesReceived = 0;
            NetworkInterface device = null;
            IPv4InterfaceStatistics stat = null;
            Hashtable speeds = null;
            
            // Index 0 means the sum of all adapters, and index n selects interfaceList[n - 1].
            if (selectedIndex == 0)
                for(int i = 0;i<interfaceList.Length;i++)
                {
                    try
                    {
                        IPv4InterfaceStatistics intstats = interfaceList[i].GetIPv4Statistics();
                        bytesSend = bytesSend + intstats.BytesSent;
                        bytesReceived = bytesReceived + intstats.BytesReceived;
                    }
                    catch (Exception e)
                    {
                        // A failing adapter is reported to subscribers, and the pass gives no
                        // reading: a sum without it would read as a drop and move the baseline.
                        removed(interfaceList[i]);
                        return null;
                    }
                }
            else
            {
                try
                {
                    device = interfaceList[selectedIndex - 1];
                    stat = device.GetIPv4Statistics();
                    bytesSend = stat.BytesSent;
                    bytesReceived = stat.BytesReceived;
                }
                catch (Exception e)
                {
                    // No reading either: zero counts would give a negative speed and a zero
                    // baseline.
                    removed(device);
                    return null;
                }
            }

            // Kilobits per second since the previous reading. For example, 2048 more bytes sent
            // over half a second gives 2048 * 8 / 1024 / 0.5 = 32.
            double seconds = sinceLastReading.Elapsed.TotalSeconds;
            sinceLastReading.Restart();
            bytesSentSpeed = ((bytesSend - initialBytesSent) * 8)/(1024 * seconds);
            bytesReceivedSpeed = ((bytesReceived - initialBytesReceived) * 8)/(1024 * seconds);
            
            speeds = AddSpeeds(this.bytesSentSpeed, this.bytesReceivedSpeed);            
            // The baselines move only here, after speeds are computed, because every failure path
            // has already returned.
            initialBytesSent = bytesSend;
            initialBytesReceived = bytesReceived;
            
            return speeds;
        }

        /// <summary>
        /// The table holds boxed doubles under the keys "uploadSpeed" and "downloadSpeed".
        /// </summary>
        private Hashtable AddSpeeds(double byteSentSpeed, double bytesReceivedSpeed)
        {
            Hashtable h = new Hashtable();
            h.Add("uploadSpeed", byteSentSpeed);
            h.Add("downloadSpeed", bytesReceivedSpeed);
            return h;
        }

        /// <summary>
        /// Works in place and returns the same array. For example, [1, 2, 3] with 4 becomes [2, 3,
        /// 4].
        /// </summary>
        public double[] shiftDataArray(double[] data, double newValue)
        {
            for (int i = 1; i < data.Length; ++i)
                data[i - 1] = data[i];
            data[data.Length - 1] = newValue;
            return data;
        }

        /// <summary>
        /// Applies the same left shift to timestamps.
        /// </summary>
        public DateTime[] shiftTimeArray(DateTime[] data, DateTime newValue)
        {
            for (int i = 1; i < data.Length; ++i)
                data[i - 1] = data[i];
            data[data.Length - 1] = newValue;
            return data;
        }

        /// <summary>
        /// Only the byte baselines go back to zero; the stopwatch keeps running.
        /// </summary>
        public void clearOldValues()
        {
            initialBytesSent = 0;
            initialBytesReceived = 0;
        }
    }
}
