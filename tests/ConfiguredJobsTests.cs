/*
 * Drives the configured function buttons, the Filter parameter page and the parameter tree of a
 * started main window, and checks each outcome by reading or writing the node's objects directly
 * through form.Can. Modal dialogs are answered inside Dialogs.Expect. Raising nudSubAddr moves the
 * addressed objects onto indexes the node lacks, which reaches the error paths.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CanMonitor.Tests
{
    public class ConfiguredJobsTests
    {
        /// <summary>
        /// The functions tab is selected first; Find searches nested controls and throws if no
        /// button of that id exists.
        /// </summary>
        static void ClickFunction(CanMonitorForm form, int id)
        {
            form.tabControl1.SelectedTab = form.tpFunctions;
            Dialogs.Find<Button>(form.functionButtonPanel1, "FButton" + id.ToString()).PerformClick();
        }

        static void Ok(Form dialog)
        {
            Dialogs.Find<Button>(dialog, "btOK").PerformClick();
        }

        static string Box(Control parent, string name)
        {
            return Dialogs.Find<TextBox>(parent, name).Text;
        }

        [Fact]
        public void ReadWriteButtonEditsTheValue()
        {
            CanMonitorForm form = Bus.Start();
            Dialogs.Expect(() => ClickFunction(form, 0), f =>
            {
                Assert.Equal("5", Box(f, "textBox1"));
                Dialogs.Find<TextBox>(f, "textBox1").Text = "7";
                Ok(f);
            });
            // Reading 7 back on the second opening shows that OK wrote the edited value to the
            // node.
            Dialogs.Expect(() => ClickFunction(form, 0), f =>
            {
                Assert.Equal("7", Box(f, "textBox1"));
                Dialogs.Find<Button>(f, "btCancel").PerformClick();
            });
        }

        [Fact]
        public void EditOfAnObjectTheNodeLacksShowsTheError()
        {
            CanMonitorForm form = Bus.Start();
            form.nudSubAddr.Value = 1;
            // Sub address 1 points the button at an object the node lacks; after OK on the error
            // dialog a message box follows, which the empty act just closes.
            var dialogs = Dialogs.Expect(() => ClickFunction(form, 0), f =>
            {
                Assert.Equal("Error = 0", Box(f, "textBox1"));
                Ok(f);
            }, box => { });
            Assert.Equal("ERR_NONE", Dialogs.Message(dialogs[1]));
        }

        [Fact]
        public void ReadOnlyButtonFollowsTheValue()
        {
            CanMonitorForm form = Bus.Start();
            ClickFunction(form, 1);
            // EditFormShow is not modal, so it is taken from the open forms rather than through
            // Dialogs.Expect.
            Form view = Application.OpenForms.OfType<EditFormShow>().Single();
            Assert.Equal("10", Box(view, "textBox1"));
            form.Can.WriteSDO(new SDOIndex(0x2900, 1), 20.5f);
            // The view picks up the changed node value by itself, without another click.
            Bus.Until(() => Box(view, "textBox1") == "20.5");
            view.Close();
        }

        [Fact]
        public void CommandButtonWritesItsObject()
        {
            CanMonitorForm form = Bus.Start();
            ClickFunction(form, 2);
            Assert.Equal(0, form.Can.ReadSDO(0x2200, 1).iValue);

            form.nudSubAddr.Value = 1;
            // Sub address 1 moves the target to 2201.01, which the node lacks; 581 in the message
            // is 0x580 plus node 1.
            var dialogs = Dialogs.Expect(() => ClickFunction(form, 2));
            Assert.Equal(" {581,2201.01}\nERR_NONE", Dialogs.Message(dialogs[0]));
        }

        [Fact]
        public void PdoButtonSendsAndListsItsFrame()
        {
            CanMonitorForm form = Bus.Start("100C.00=00000000");
            // Clearing first makes the frame that function 3 sends the first entry, listed with a
            // Sent prefix.
            form.lbxTraffic.Items.Clear();
            ClickFunction(form, 3);
            Assert.Equal("Sent 201,00000001,0000,00", form.lbxTraffic.Items[0]);
        }

        [Fact]
        public void SetpointDialogWritesOnlyEditedValuesAndReReadsARow()
        {
            CanMonitorForm form = Bus.Start();
            Dialogs.Expect(() => ClickFunction(form, 4), f =>
            {
                EditFormSetpointItem[] rows = Enumerable.Range(0, 4).Select(i => Dialogs.Find<EditFormSetpointItem>(f, "editFormSetpointItem" + i.ToString())).ToArray();
                Assert.Equal("100,5,0 200,10,1 300,15,0 400,20,1", string.Join(" ", rows.Select(r => r.tbSet.Text + "," + r.tbHyst.Text + "," + r.tbAction.Text)));
                rows[0].tbSet.Text = "999";
                // bt0 re-reads row 0, dropping the unsaved 999.
                Dialogs.Find<Button>(f, "bt0").PerformClick();
                Assert.Equal("100", rows[0].tbSet.Text);
                rows[1].tbHyst.Text = "12";
                // Setpoints 1 and 2 change on the node behind the dialog; OK writes only edited
                // fields, so they keep 150 and 250, and row 1's hysteresis of 12 lands on 2700.02.
                form.Can.WriteSDO(new SDOIndex(0x2600, 1), 150);
                form.Can.WriteSDO(new SDOIndex(0x2600, 2), 250);
                Ok(f);
            });
            Assert.Equal(new[] { 150, 250, 12 }, new[] { form.Can.ReadSDO(0x2600, 1).iValue, form.Can.ReadSDO(0x2600, 2).iValue, form.Can.ReadSDO(0x2700, 2).iValue });
        }

        static ParameterPage Page(CanMonitorForm form)
        {
            ParameterPage page = form.tabControl1.TabPages.OfType<ParameterPage>().Single(p => p.Text == "Filter");
            form.tabControl1.SelectedTab = page;
            return page;
        }

        [Fact]
        public void ParameterPageRefreshesAndSetsItsItems()
        {
            CanMonitorForm form = Bus.Start();
            ParameterPage page = Page(form);
            Dialogs.Find<Button>(page, "btRead").PerformClick();
            Assert.Equal(new[] { "5", "1.5", "350" }, page.Select(item => item.Value));
            Assert.All(page, item => Assert.True(item.ValueEnabled));
            ParameterItem gain = page.ElementAt(1);
            Dialogs.Find<TextBox>(gain, "textBox1").Text = "2.25";
            Dialogs.Find<Button>(gain, "btSet").PerformClick();
            Assert.Equal(2.25f, form.Can.ReadSDO(0x2100, 2).fValue);
        }

        [Fact]
        public void ParameterPageShowsErrorsAndRefusedSets()
        {
            CanMonitorForm form = Bus.Start();
            ParameterPage page = Page(form);
            form.nudSubAddr.Value = 3;
            Dialogs.Find<Button>(page, "btRead").PerformClick();
            // Sub address 3 moves the first two items onto missing indexes, so they show Error and
            // are disabled; the third, 100C.00, is not moved and still reads 350.
            Assert.Equal(new[] { "Error", "Error", "350" }, page.Select(item => item.Value));
            Assert.Equal(new[] { false, false, true }, page.Select(item => item.ValueEnabled));
            ParameterItem filter = page.First();
            foreach (string text in new[] { "8", "eight" })
            {
                Dialogs.Find<TextBox>(filter, "textBox1").Text = text;
                var dialogs = Dialogs.Expect(Dialogs.Find<Button>(filter, "btSet").PerformClick);
                // The number reaches the node, which refuses 2103.01, that is 2100.01 moved by 3;
                // the word fails to parse.
                Assert.Equal(text == "8" ? " {581,2103.01}\nERR_NONE" : "Input string was not in a correct format.", Dialogs.Message(dialogs[0]));
            }
        }

        [Fact]
        public void SelectingATreeNodeShowsItsValue()
        {
            CanMonitorForm form = Bus.Start();
            form.tabControl1.SelectedTab = form.tpTree;
            Assert.Equal(new[] { "Function buttons", "Filter" }, form.tvParameters.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("[03]  Zero: RPDO1,00000001", form.tvParameters.Nodes[0].Nodes[3].Text);
            form.tvParameters.SelectedNode = form.tvParameters.Nodes[0].Nodes[3];
            Assert.Equal("", form.tbParameter.Text);
            form.tvParameters.SelectedNode = form.tvParameters.Nodes[1].Nodes[0];
            // Index, value in decimal and hexadecimal, then the CANopen and Modbus addresses; line
            // breaks follow the platform.
            Assert.Equal("2100.01 = 5 (00000005)\r\nCanOpen: SDO2100sub01\r\nModBus: 40,1,RW".Replace("\r\n", System.Environment.NewLine), form.tbParameter.Text);
            // Speed index 0 is not the bus's rate, so reading 100C.00 fails and the text reports
            // the error.
            form.cbxCanSpeed.SelectedIndex = 0;
            form.tvParameters.SelectedNode = form.tvParameters.Nodes[1].Nodes[2];
            Assert.StartsWith("100C.00 Error", form.tbParameter.Text);
        }
    }
}
