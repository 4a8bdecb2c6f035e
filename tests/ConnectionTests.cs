/*
 * Checks the main window's connection controls against the simulated node: the start-up status,
 * NMT stop and start, node address and bit rate selection, and typed frames. Most tests add
 * 100C.00=00000000, which the status line shows as a guard time of 0 ms.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CanMonitor.Tests
{
    public class ConnectionTests
    {
        /// <summary>
        /// The first of the node's start frames; seeing it again shows the node was started again.
        /// </summary>
        const string WeightPdo = "181,41200000,0010,00";

        [Fact]
        public void StartupReadsTheNodeTimesAndStartsItsFrames()
        {
            CanMonitorForm form = Bus.Start("100C.00=00000000");
            Assert.Equal("Running   Node guard time 0 ms, life time factor 3, heartbeat time 2000 ms", form.lbStatus.Text);
            Bus.Until(() => Bus.Traffic(form).Contains(WeightPdo) && Bus.Traffic(form).Contains("081,00,00,00,00,00,00,00,00"));
        }

        [Fact]
        public void StopAndStartChangeTheState()
        {
            CanMonitorForm form = Bus.Start();
            Assert.StartsWith("Running   Node guard time 350 ms, life time factor 3,", form.lbStatus.Text);
            form.btStop.PerformClick();
            Assert.StartsWith("Stopped", form.lbStatus.Text);
            // The guard reply carries state 04 for stopped, with bit 7 flipping on each reply, so
            // either form may come.
            Bus.Until(() => Bus.Traffic(form).Contains("701,04") || Bus.Traffic(form).Contains("701,84"));
            form.lbxTraffic.Items.Clear();
            form.btStart.PerformClick();
            Assert.StartsWith("Running", form.lbStatus.Text);
            Bus.Until(() => Bus.Traffic(form).Contains(WeightPdo));
        }

        [Fact]
        public void AddressChangeStartsTheNewNode()
        {
            CanMonitorForm form = Bus.Start("100C.00=00000000");
            Bus.Until(() => Bus.Traffic(form).Contains(WeightPdo));
            // No node answers at address index 2, so nothing arrives; index 1 is the node again
            // and its start frames return.
            form.cbxCanAddr.SelectedIndex = 2;
            form.lbxTraffic.Items.Clear();
            Bus.Wait(200);
            Assert.Empty(form.lbxTraffic.Items);
            form.cbxCanAddr.SelectedIndex = 1;
            Bus.Until(() => Bus.Traffic(form).Contains(WeightPdo));
        }

        [Fact]
        public void AnotherSpeedSilencesTheBus()
        {
            CanMonitorForm form = Bus.Start("100C.00=00000000");
            // At speed index 2 the channel's rate differs from the bus's, so writes are refused:
            // no start frames, and SDO read and write report errors.
            form.cbxCanSpeed.SelectedIndex = 2;
            form.lbxTraffic.Items.Clear();
            form.btStart.PerformClick();
            Bus.Wait(200);
            Assert.Empty(form.lbxTraffic.Items);
            Assert.True(form.Can.ReadSDO(0x100D, 0).Error);
            Assert.True(form.Can.WriteSDO(new SDOIndex(0x2200, 1)).Error);
            form.cbxCanSpeed.SelectedIndex = 1;
            // Choosing index 1 again restores SDO without a Start click.
            Assert.False(form.Can.ReadSDO(0x100D, 0).Error);
        }

        [Fact]
        public void TypedFrameIsSentAndListed()
        {
            CanMonitorForm form = Bus.Start("100C.00=00000000");
            form.btStop.PerformClick();
            form.lbxTraffic.Items.Clear();
            // The frame is NMT start, command 01, for node 01, so the node sends its start frames
            // again.
            form.tbFrame.Text = "000,01,01";
            form.btSend.PerformClick();
            Assert.Equal("Sent 000,01,01", form.lbxTraffic.Items[0]);
            Bus.Until(() => Bus.Traffic(form).Contains(WeightPdo));
        }

        [Fact]
        public void TextThatIsNotAFrameIsRefused()
        {
            CanMonitorForm form = Bus.Start("100C.00=00000000");
            // Each is refused with one message box: empty text, id 800 beyond 11 bits, data byte
            // 1FF, nine data bytes, and text that is not hex.
            foreach (string text in new[] { "", "800,01", "000,1FF", "000,01,02,03,04,05,06,07,08,09", "x" })
            {
                form.lbxTraffic.Items.Clear();
                form.tbFrame.Text = text;
                Dialogs.Expect(form.btSend.PerformClick);
                Assert.Empty(form.lbxTraffic.Items);
            }
        }
    }
}
