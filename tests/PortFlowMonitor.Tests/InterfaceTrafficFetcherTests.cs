/*
 * Checks the rate readings that InterfaceTrafficFetcher.getBandWidth returns in a Hashtable under
 * uploadSpeed and downloadSpeed. The tests use FakeInterface adapters whose byte counters they
 * move by hand. Each test primes a fetcher with one call, changes the counters, then calls again,
 * since a reading measures the change between two calls. The tests cover the unit, the meaning of
 * the index argument, and what happens when an adapter throws.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Threading;
using Xunit;

namespace PortFlowMonitor.Tests
{
    public class InterfaceTrafficFetcherTests
    {
        [Fact]
        public void BandwidthIsInKilobitsPerSecond()
        {
            FakeInterface adapter = new FakeInterface("eth0");
            NetworkInterface[] list = { adapter };
            InterfaceTrafficFetcher fetcher = new InterfaceTrafficFetcher();
            // The first call sets the baseline that the next reading measures from.
            fetcher.getBandWidth(1, list);
            Stopwatch elapsed = Stopwatch.StartNew();
            Thread.Sleep(500);
            adapter.BytesSent += 64000;
            Hashtable speeds = fetcher.getBandWidth(1, list);

            // 64000 bytes are 512000 bits, which is 500 kilobits; over about 0.5 seconds that
            // comes to near 1000. The stopwatch starts just after the priming call and so runs
            // slightly short, hence the 5% band.
            double expected = 64000 * 8 / 1024.0 / elapsed.Elapsed.TotalSeconds;
            Assert.InRange((double)speeds["uploadSpeed"], expected * 0.95, expected * 1.05);
            Assert.Equal(0.0, (double)speeds["downloadSpeed"]);
        }

        [Fact]
        public void IndexZeroSumsAllAdaptersAndIndexNReadsAdapterNMinusOne()
        {
            FakeInterface first = new FakeInterface("eth0");
            FakeInterface second = new FakeInterface("eth1");
            NetworkInterface[] list = { first, second };
            InterfaceTrafficFetcher all = new InterfaceTrafficFetcher();
            // Each index is primed by its own fetcher's call before any counter moves.
            InterfaceTrafficFetcher secondOnly = new InterfaceTrafficFetcher();
            all.getBandWidth(0, list);
            secondOnly.getBandWidth(2, list);
            first.BytesSent += 1000;
            first.BytesReceived += 5000;
            second.BytesSent += 3000;

            Hashtable sum = all.getBandWidth(0, list);
            Hashtable one = secondOnly.getBandWidth(2, list);

            // Both directions share one interval, so their ratio is that of the byte counts.
            Assert.Equal(5000.0 / 4000.0, (double)sum["downloadSpeed"] / (double)sum["uploadSpeed"], 9);
            Assert.True((double)one["uploadSpeed"] > 0);
            Assert.Equal(0.0, (double)one["downloadSpeed"]);
        }

        [Fact]
        public void AFailingAdapterIsReportedRemovedAndGivesNoReading()
        {
            // The large starting count makes any reading taken from zero, instead of from the last
            // good count, show up as a large upload.
            FakeInterface good = new FakeInterface("eth0") { BytesSent = 1000000 };
            FakeInterface bad = new FakeInterface("eth1") { Fails = true };
            NetworkInterface[] list = { good, bad };
            InterfaceTrafficFetcher fetcher = new InterfaceTrafficFetcher();
            List<NetworkInterface> removed = new List<NetworkInterface>();
            fetcher.removed += removed.Add;

            Assert.Null(fetcher.getBandWidth(0, list));
            Assert.Null(fetcher.getBandWidth(2, list));
            // The failing adapter is reported once per call, and repeats are kept.
            Assert.Equal(new NetworkInterface[] { bad, bad }, removed);

            // An adapter that fails once: the reading after it measures from the last good one.
            fetcher.getBandWidth(1, list);
            good.Fails = true;
            Assert.Null(fetcher.getBandWidth(1, list));
            good.Fails = false;
            // The counters stayed at 1000000 between the two good reads, so the expected rate is
            // 0.0; measuring from zero would count the whole million bytes as upload.
            Assert.Equal(0.0, (double)fetcher.getBandWidth(1, list)["uploadSpeed"]);
        }
    }
}
