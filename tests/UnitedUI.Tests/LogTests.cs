/*
 * Tests the log writer in three cases: two instances printing from two threads into one file, the
 * startup folder used when no path is given, and a failed print that must not block a later print
 * on another thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using PelneMex;
using Xunit;

namespace UnitedUI.Tests
{
    public class LogTests
    {
        [Fact]
        public async Task PrintWritesHeaderOnceThenOneLineACallFromEveryInstanceAndThread()
        {
            string sDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            MonitoringLog[] logs = Enumerable.Range(0, 2)
                .Select(i => new MonitoringLog(sDir) { PrefixFileName = "mon", HeaderText = "HEAD" })
                .ToArray();

            await Task.WhenAll(logs.Select(log => Task.Run(() =>
            {
                for (int i = 0; i < 50; i++) log.Print("msg");
            })).ToArray());

            string[] lines = File.ReadAllLines(sDir + "mon.txt");
            Directory.Delete(sDir, true);
            Assert.Equal("HEAD", lines[0]);
            // One header plus 2 × 50 prints gives 101 lines. Every line after the header must be
            // exactly one timestamped message, so no writes may interleave.
            Assert.Equal(101, lines.Length);
            Assert.All(lines.Skip(1), l => Assert.Matches(@"^\[\d{2}:\d{2}:\d{2}:\d{3}\] msg$", l));
        }

        [Fact]
        public void DefaultPathWritesInsideTheStartupFolder()
        {
            string sName = Guid.NewGuid().ToString("N");
            new MonitoringLog { PrefixFileName = sName }.Print("msg");

            string sFile = Path.Combine(Application.StartupPath, sName + ".txt");
            Assert.True(File.Exists(sFile));
            File.Delete(sFile);
        }

        [Fact]
        public void FailedPrintReleasesTheLogForOtherThreads()
        {
            string sDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            // A folder named bad.txt makes the first print fail to open its file.
            Directory.CreateDirectory(sDir + "bad.txt");
            Assert.ThrowsAny<Exception>(() => new MonitoringLog(sDir) { PrefixFileName = "bad" }.Print("msg"));

            Thread other = new Thread(() => new MonitoringLog(sDir) { PrefixFileName = "good" }.Print("msg")) { IsBackground = true };
            other.Start();
            // The second print must finish within five seconds; a lock still held after the
            // failure would make it hang.
            Assert.True(other.Join(5000));
            Directory.Delete(sDir, true);
        }
    }
}
