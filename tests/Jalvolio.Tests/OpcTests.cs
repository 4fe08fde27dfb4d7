/*
 * Drives the OPC watch control inside a real form, and the OPC client directly, against a
 * simulated server whose data file is named through OPCSIM_FILE in the constructor. The WinForms
 * collection keeps these tests from running in parallel with each other. Host builds and shows the
 * form and collects the control's Error texts, and tests use the list view and its context menu as
 * a user would. A menu click opens a modal dialog that blocks, so Answer is called before the
 * click. Values arrive asynchronously, so WaitFor pumps messages until a condition holds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using jalvolio.Opc.OpcWatch;
using Xunit;
using Client = jalvolio.Lanmerex.OpcClient;

namespace Jalvolio.Tests
{
    /// <summary>
    /// OPC watch control (jalvolio.Opc.OpcWatch) in a form under Xvfb and the OPC client library
    /// (jalvolio.Lanmerex.OpcClient), both against the simulated DA server of stubs/OpcNetApi
    /// loaded from Data/Opc/opcsim.txt.
    /// </summary>
    [Collection("WinForms")]
    public class OpcTests
    {
        /// <summary>
        /// A watch path is this URL, a backslash and then the item id, e.g. Url\Plant.Pump.Speed.
        /// </summary>
        private const string Url = "opcda://localhost/Test.Sim.1";
        /// <summary>
        /// Subitem indices of a row; column 0, the row text, holds the part of the id after its
        /// last dot, such as Speed.
        /// </summary>
        private const int ColPath = 1, ColValue = 2, ColDatatype = 3, ColQuality = 4, ColTimestamp = 5;

        public OpcTests()
        {
            // The data file is found next to the test assembly, so its path does not depend on the
            // current directory.
            string dir = Path.GetDirectoryName(new Uri(typeof(OpcTests).Assembly.CodeBase).LocalPath);
            Environment.SetEnvironmentVariable("OPCSIM_FILE", Path.Combine(dir, "Data", "Opc", "opcsim.txt"));
        }

        [Fact]
        public void AddPath_ShowsRowWhoseValueFollowsAWrite()
        {
            using (Host host = new Host())
            {
                host.Control.AddPath(Url + @"\Plant.Pump.Speed");

                // Exactly one row appears, named after the last part of the id.
                ListViewItem row = (ListViewItem)Assert.Single(host.List.Items);
                Assert.Equal("Speed", row.Text);
                Assert.Equal(Url + @"\Plant.Pump.Speed", row.SubItems[ColPath].Text);
                // The value shows at once, while data type and quality arrive later and need
                // WaitFor.
                Assert.Equal("1200", row.SubItems[ColValue].Text);
                host.WaitFor(() => row.SubItems[ColDatatype].Text == "VT_I4" && row.SubItems[ColQuality].Text == "good");

                // A second client connection writes the item, so the change reaches the control
                // through the server and not through the control itself.
                Client.OpcServerWrapper other = new Client.OpcServerWrapper(Url);
                other.Connect();
                try
                {
                    Client.OpcVariable speed = other.Subscribe("Plant.Pump.Speed");
                    while (DateTime.Now.Millisecond >= 50) Thread.Sleep(1);
                    // The loop above waits until the clock is in the first 50 ms of a second, so
                    // the write and its timestamp fall within the first 100 ms.
                    speed.Value = 1500;
                    host.WaitFor(() => row.SubItems[ColValue].Text == "1500");
                    // written in the first 100 ms of a second: the milliseconds show as .0NN
                    Assert.Matches(@"\.0\d\d$", row.SubItems[ColTimestamp].Text);
                }
                finally
                {
                    // Disconnecting in finally releases the second connection even when an
                    // assertion fails.
                    other.Disconnect();
                }
                Assert.Empty(host.Errors);
            }
        }

        [Fact]
        public void SetValueMenu_WritesEnteredTextToTheItem()
        {
            using (Host host = new Host())
            {
                host.Control.AddPath(Url + @"\Plant.Tank.Level");
                ListViewItem row = host.List.Items[0];
                // The context menu acts on the selected row.
                row.Selected = true;

                string info = null;
                // The dialog shows the item id in a label starting with "ID:", which is captured
                // to check that it named the selected row.
                host.Answer<NewValueDialog>(dialog =>
                {
                    info = Find<Label>(dialog, l => l.Text.StartsWith("ID:")).Text;
                    Find<TextBox>(dialog, t => true).Text = "17.25";
                });
                host.Menu("Set value...").PerformClick();
                Assert.Contains("ID: Plant.Tank.Level", info);

                // A separate connection then reads 17.25 back as a double, so the text reached the
                // server as a number.
                host.WaitFor(() => row.SubItems[ColValue].Text == "17.25");
                Client.OpcServerWrapper other = new Client.OpcServerWrapper(Url);
                other.Connect();
                try
                {
                    Assert.Equal(17.25, other.Subscribe("Plant.Tank.Level").Value);
                }
                finally
                {
                    other.Disconnect();
                }
                Assert.Empty(host.Errors);
            }
        }

        [Fact]
        public void RemoveMenu_DropsRowAndSubscription()
        {
            using (Host host = new Host())
            {
                string path = Url + @"\Plant.Pump.Speed";
                host.Control.AddPath(path);
                host.Control.AddPath(Url + @"\Plant.Tank.Level");
                // Row 0 is Speed, the first one added.
                host.List.Items[0].Selected = true;

                host.Menu("Remove watch").PerformClick();

                ListViewItem left = (ListViewItem)Assert.Single(host.List.Items);
                Assert.Equal("Level", left.Text);
                // The id was unsubscribed, so watching it again works.
                host.Control.AddPath(path);
                // Two rows again: Level and the re-added Speed.
                Assert.Equal(2, host.List.Items.Count);
                Assert.Empty(host.Errors);
            }
        }

        [Fact]
        public void SetPathMenu_RepointsTheWatch()
        {
            using (Host host = new Host())
            {
                host.Control.AddPath(Url + @"\Plant.Pump.Speed");
                ListViewItem row = host.List.Items[0];
                row.Selected = true;

                // The watch dialog's combo box receives the new full path.
                host.Answer<NewWatchDialog>(dialog => Find<ComboBox>(dialog, c => true).Text = Url + @"\Plant.Tank.Level");
                host.Menu("Set path...").PerformClick();

                // The same row object is reused: its text and path change at once, and value and
                // type follow once the new item reports.
                Assert.Equal("Level", row.Text);
                Assert.Equal(Url + @"\Plant.Tank.Level", row.SubItems[ColPath].Text);
                host.WaitFor(() => row.SubItems[ColValue].Text == "42.5" && row.SubItems[ColDatatype].Text == "VT_R8");
                // The old id was released: it can be watched again.
                host.Control.AddPath(Url + @"\Plant.Pump.Speed");
                Assert.Empty(host.Errors);
            }
        }

        [Fact]
        public void SetUpdateRateMenu_AppliesToAllWatchesOfTheServer()
        {
            using (Host host = new Host())
            {
                host.Control.AddPath(Url + @"\Plant.Pump.Speed");
                host.Control.AddPath(Url + @"\Plant.Tank.Level");
                host.List.Items[0].Selected = true;

                decimal shown = 0;
                host.Answer<SetUpdateRateDialog>(dialog =>
                {
                    NumericUpDown rate = Find<NumericUpDown>(dialog, n => true);
                    shown = rate.Value;
                    rate.Value = 250;
                });
                host.Menu("Set update rate...").PerformClick();
                // The dialog opened at 1000 for the first row. After 250 is applied, the other row
                // of the same server opens at 250.
                Assert.Equal(1000, shown);

                host.List.Items[1].Selected = true;
                host.Answer<SetUpdateRateDialog>(dialog => shown = Find<NumericUpDown>(dialog, n => true).Value);
                host.Menu("Set update rate...").PerformClick();
                Assert.Equal(250, shown);
                Assert.Empty(host.Errors);
            }
        }

        [Fact]
        public void BadPaths_ReportThroughErrorEventAndAddNoRow()
        {
            using (Host host = new Host())
            {
                // The unknown server is reported on each attempt with the same text, and a path
                // without the backslash delimiter is refused as illegal.
                host.Control.AddPath("opcda://localhost/No.Such.Server\\X");
                host.Control.AddPath("opcda://localhost/No.Such.Server\\X");
                host.Control.AddPath("no server delimiter");
                host.Control.AddPath(Url + @"\Plant.Pump.Speed");
                // The repeated path is refused as an existing subscription, so only one row is
                // added.
                host.Control.AddPath(Url + @"\Plant.Pump.Speed");

                Assert.Single(host.List.Items);
                Assert.Equal(4, host.Errors.Count);
                Assert.Contains("No.Such.Server", host.Errors[0]);
                Assert.Equal(host.Errors[0], host.Errors[1]);
                Assert.Equal("Illegal path.", host.Errors[2]);
                Assert.Equal("Subscription already exists.", host.Errors[3]);
            }
        }

        [Fact]
        public void UnknownItemAndUnconvertibleValue_ReportThroughErrorEvent()
        {
            using (Host host = new Host())
            {
                host.Control.AddPath(Url + @"\Plant.No.Such.Item");
                Assert.Empty(host.List.Items);
                // An unknown item reports the server's E_UNKNOWN_ITEM_NAME code and adds no row.
                Assert.Contains("E_UNKNOWN_ITEM_NAME", Assert.Single(host.Errors));

                host.Control.AddPath(Url + @"\Plant.Pump.Speed");
                host.List.Items[0].Selected = true;
                host.Answer<NewValueDialog>(dialog => Find<TextBox>(dialog, t => true).Text = "fast");
                host.Menu("Set value...").PerformClick();
                Assert.Equal(2, host.Errors.Count);
                // Text that does not convert to the item's VT_I4 type gives E_BADTYPE as a second
                // error.
                Assert.Contains("E_BADTYPE", host.Errors[1]);
            }
        }

        [Fact]
        public void ReadAndWriteAfterDisconnect_DoNothing()
        {
            // Both the watch library's wrapper and the client library's wrapper are checked: after
            // Disconnect a read gives null and a write returns without throwing.
            OpcServerWrapper server = new OpcServerWrapper(Url);
            server.Connect();
            OpcVariable level = server.Subscribe("Plant.Tank.Level");
            server.Disconnect();

            Assert.Null(level.Value);
            level.Value = 3.5;

            Client.OpcServerWrapper client = new Client.OpcServerWrapper(Url);
            client.Connect();
            Client.OpcVariable speed = client.Subscribe("Plant.Pump.Speed");
            client.Disconnect();

            Assert.Null(speed.Value);
            speed.Value = 1500;
        }

        [Fact]
        public void OpcClient_SubscribeReadWriteRoundTrip()
        {
            // The static rate applies to the wrapper created next, as GetUpdateRate shows; finally
            // sets it to 200 again.
            Client.OpcConfiguration.SubsriptionUpdateRate = 100;
            Client.OpcServerWrapper server = new Client.OpcServerWrapper(Url);
            server.Connect();
            try
            {
                Assert.Equal(100, server.GetUpdateRate());
                List<Client.DataChangedEventArgs> changes = new List<Client.DataChangedEventArgs>();
                AutoResetEvent changed = new AutoResetEvent(false);
                // The handler may run off the test thread, hence the lock around the list and the
                // event to wait on.
                server.DataChanged += (s, e) => { lock (changes) changes.Add(e); changed.Set(); };

                Client.OpcVariable level = server.Subscribe("Plant.Tank.Level");
                // A second subscription of the same id returns null instead of a second variable.
                Assert.Null(server.Subscribe("Plant.Tank.Level"));
                Assert.Equal(42.5, level.Value);
                Assert.Equal("VT_R8", level.Datatype);
                Assert.Equal(Url + @"\Plant.Tank.Level", level.Path);
                // A first data change arrives after subscribing, before any write.
                Assert.True(changed.WaitOne(5000));

                level.Value = 3.5;
                // The write shows on the variable at once, and the event then reports id, new
                // value and type.
                Assert.Equal(3.5, level.Value);
                Assert.True(changed.WaitOne(5000));
                lock (changes)
                {
                    Client.DataChangedEventArgs last = changes[changes.Count - 1];
                    Assert.Equal("Plant.Tank.Level", last.Id);
                    Assert.Equal(3.5, last.NewValue);
                    Assert.Equal("VT_R8", last.Datatype);
                }

                Assert.True(server.ChangeUpdateRate(500));
                Assert.Equal(500, server.GetUpdateRate());

                server.Unsubscribe(level);
                // Unsubscribing the same variable again throws, and afterwards the id can be
                // subscribed anew.
                Assert.Throws<Client.OpcDataSourceException>(() => server.Unsubscribe(level));
                Assert.NotNull(server.Subscribe("Plant.Tank.Level"));
            }
            finally
            {
                server.Disconnect();
                Client.OpcConfiguration.SubsriptionUpdateRate = 200;
            }
        }

        /// <summary>
        /// Searches only the direct children of parent, not nested containers, and throws when
        /// nothing matches so a missing control fails the test clearly.
        /// </summary>
        private static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                T t = c as T;
                if (t != null && match(t)) return t;
            }
            throw new InvalidOperationException("No " + typeof(T).Name + " found.");
        }

        /// <summary>A form holding the control, as the IDE did; collects the Error event.</summary>
        private sealed class Host : IDisposable
        {
            internal readonly Form Form = new Form();
            internal readonly OpcWatchControl Control = new OpcWatchControl();
            internal readonly ListView List;
            /// <summary>
            /// Each Error text, in order of arrival.
            /// </summary>
            internal readonly List<string> Errors = new List<string>();

            internal Host()
            {
                Control.Dock = DockStyle.Fill;
                Control.Error += message => Errors.Add(message);
                Form.Controls.Add(Control);
                Form.Show();
                // After Show, the list view is taken as the control's first child.
                List = (ListView)Control.Controls[0];
            }

            /// <summary>
            /// Looks up a context menu entry by its exact text and throws with that text when
            /// absent.
            /// </summary>
            internal MenuItem Menu(string text)
            {
                foreach (MenuItem item in List.ContextMenu.MenuItems)
                {
                    if (item.Text == text) return item;
                }
                throw new InvalidOperationException(text);
            }

            /// <summary>Once the modal dialog T is open, lets fill it, then presses its OK button.</summary>
            internal void Answer<T>(Action<T> fill) where T : Form
            {
                // A WinForms timer ticks on the UI thread, so it keeps running while the modal
                // dialog's own message loop is active.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    foreach (Form open in Application.OpenForms)
                    {
                        T dialog = open as T;
                        // Forms that are not T or not yet visible are skipped, and the timer ticks
                        // again 50 ms later.
                        if (dialog == null || !dialog.Visible) continue;
                        // The timer is disposed before filling so that the dialog is answered only
                        // once.
                        timer.Dispose();
                        fill(dialog);
                        Find<Button>(dialog, b => b.DialogResult == DialogResult.OK).PerformClick();
                        return;
                    }
                };
                timer.Start();
            }

            internal void WaitFor(Func<bool> condition)
            {
                // A ten-second deadline, after which the assertion fails with "timed out".
                DateTime end = DateTime.Now.AddSeconds(10);
                while (!condition())
                {
                    Assert.True(DateTime.Now < end, "timed out");
                    // DoEvents processes pending messages so that updates posted to the UI thread
                    // reach the list view between checks.
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
            }

            public void Dispose()
            {
                // Disposing the form also disposes the control it contains.
                Form.Dispose();
            }
        }
    }
}
