/*
 * Checks how the weight frames among the node's start frames reach the weight display and its
 * statistics, the scan panel and the node guard indicator.
 */
using Xunit;

namespace CanMonitor.Tests
{
    public class WeightTests
    {
        [Fact]
        public void SelectedSubAddressShowsItsWeightAndStatistics()
        {
            CanMonitorForm form = Bus.Start();
            // Sub address 0 takes the frames whose last byte is 00, 41200000 and 41300000, floats
            // 10 and 11; the statistics read lowest, highest, count.
            Bus.Until(() => form.tbMaxMin.Text == "10,11,2");
            Assert.Equal(new[] { "11", "Net", "0010" }, new[] { form.tbWeight.Text, form.lbGrossNet.Text, form.tbQualifier.Text });

            form.nudSubAddr.Value = 2;
            form.btStart.PerformClick();
            // Changing the sub address keeps the statistics, so -25 joins them; changing the node
            // address clears them.
            Bus.Until(() => form.tbMaxMin.Text == "-25,11,3");
            Assert.Equal(new[] { "-25", "0012" }, new[] { form.tbWeight.Text, form.tbQualifier.Text });

            form.cbxCanAddr.SelectedIndex = 3;
            form.cbxCanAddr.SelectedIndex = 1;
            Bus.Until(() => form.tbMaxMin.Text == "-25,-25,1");
        }

        [Fact]
        public void MappingThatIsNotFloatShowsIntegers()
        {
            // The line maps object 2100.01, 32 bits, so the same data shows as integers,
            // 0x41200000 being 1092616192.
            CanMonitorForm form = Bus.Start("1A00.01=21000120");
            Bus.Until(() => form.tbMaxMin.Text == "1092616192,1093664768,2");
            Assert.Equal(new[] { "1093664768", "Gross" }, new[] { form.tbWeight.Text, form.lbGrossNet.Text });
        }

        [Fact]
        public void LdmItemsOfTheSourcesOnTheBusFill()
        {
            CanMonitorForm form = Bus.Start();
            // Each panel item takes the frames whose last byte is its index; item 5 gets 42F68000,
            // 123.25.
            Bus.Until(() => form.ldmScanPanel1[5].NetWeight == "123.25");
            Assert.Equal("0020", form.ldmScanPanel1[5].Qualifier);
            Assert.Equal(new[] { "11", "12.5", "-25" }, new[] { form.ldmScanPanel1[0].NetWeight, form.ldmScanPanel1[1].NetWeight, form.ldmScanPanel1[2].NetWeight });
            foreach (int i in new[] { 3, 4, 6, 15 })
            {
                Assert.Equal("", form.ldmScanPanel1[i].NetWeight + form.ldmScanPanel1[i].Qualifier);
            }
        }

        [Fact]
        public void NodeGuardingShowsWhetherTheNodeAnswers()
        {
            CanMonitorForm form = Bus.Start();
            Assert.True(form.cbNodeGuard.Checked);
            Bus.Until(() => form.lbComms.Text.EndsWith("node answering"));
            form.cbNodeGuard.Checked = false;
            Bus.Until(() => form.lbComms.Text.EndsWith("silent"));
            form.cbNodeGuard.Checked = true;
            Bus.Until(() => form.lbComms.Text.EndsWith("node answering"));
            // No node answers guarding at address index 3, so the indicator turns silent.
            form.cbxCanAddr.SelectedIndex = 3;
            Bus.Until(() => form.lbComms.Text.EndsWith("silent"));
        }
    }
}
