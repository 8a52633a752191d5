using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Ink;
using Microsoft.Ink;
using Xunit;

namespace Library.Tests
{
    public class PenInputPanelTests
    {
        // Behind the licence check: the panel's ink collector manager queues enable and input
        // rectangle changes and applies them, disable first, when the main element has laid out.
        [Fact]
        public void InkCollectorChangesApplyWhenLayoutCompletes()
        {
            using (Form owner = new Form())
            {
                // Reading Handle creates the window the collectors attach to.
                IntPtr handle = owner.Handle;
                InkCollectorManager manager = new InkCollectorManager(owner);
                InkCollector writing = new InkCollector(handle);
                InkCollector gestures = new InkCollector(handle) { Enabled = true };

                manager.SetEnabled(writing, true);
                manager.SetEnabled(gestures, false);
                manager.SetWindowInputRectangle(writing, new Rectangle(6, 72, 534, 146));

                // Nothing is applied before layout completes, but the manager already reports the
                // queued rectangle.
                Assert.False(writing.Enabled);
                Assert.True(gestures.Enabled);
                Assert.Equal(new Rectangle(6, 72, 534, 146), manager.GetWindowInputRectangle(writing));

                manager.OnMainElementVerifyComplete();

                Assert.True(writing.Enabled);
                Assert.False(gestures.Enabled);
                Rectangle applied;
                writing.GetWindowInputRectangle(out applied);
                Assert.Equal(new Rectangle(6, 72, 534, 146), applied);
            }
        }

        [Fact]
        public void LastEnabledRequestWinsWhenLayoutCompletes()
        {
            using (Form owner = new Form())
            {
                InkCollectorManager manager = new InkCollectorManager(owner);
                // The collector starts enabled, so a final false can only come from applying the
                // last request.
                InkCollector collector = new InkCollector(owner.Handle) { Enabled = true };

                manager.SetEnabled(collector, false);
                manager.SetEnabled(collector, true);
                manager.SetEnabled(collector, false);
                manager.OnMainElementVerifyComplete();

                Assert.False(collector.Enabled);
            }
        }
    }
}
