using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinOfficeNavBar;
using Infragistics.Win.UltraWinOfficeNavBar.Serialization;
using Xunit;

namespace Library.Tests
{
    public class OfficeNavBarTests
    {
        // Behind the licence check: the bar's items, found by key, shown by text, then key, then
        // the numbered default; their settings' changes reach the collection's listeners.
        [Fact]
        public void ItemsResolveTheirTextAndReportSettingChanges()
        {
            NavBarItemsCollection items = new NavBarItemsCollection(null);
            NavBarItem mail = items.Add("mail", "Mail");
            NavBarItem calendar = new NavBarItem("calendar");
            items.Add(calendar);
            NavBarItem unnamed = new NavBarItem();
            items.Add(unnamed);

            Assert.Same(calendar, items["calendar"]);
            Assert.Equal("Mail", mail.TextResolved);
            Assert.Equal("calendar", calendar.TextResolved);
            Assert.Equal("Item 2", unnamed.TextResolved);

            PropChangeInfo reported = null;
            items.SubObjectPropChanged += delegate (PropChangeInfo info) { reported = info; };
            mail.Settings.DisplayStyle = ItemDisplayStyle.Image;
            Assert.NotNull(reported);
            Assert.NotNull(reported.FindTrigger(typeof(ItemSettings)));

            items.Remove(mail);
            Assert.Equal(2, items.Count);
            Assert.Null(mail.ParentCollection);
        }

        // The items of a layout, written as the bar's save writes them (colours, images, margins),
        // load through the binder the bar's LoadFrom reads with; a type no layout holds is refused.
        [Fact]
        public void LayoutBinderReadsSavedItemsAndRefusesOtherTypes()
        {
            NavBarItemsCollection items = new NavBarItemsCollection(null);
            NavBarItem mail = items.Add("mail", "Mail");
            mail.Settings.ItemAppearances.Appearance = new Infragistics.Win.Appearance { BackColor = Color.Red, Image = new Bitmap(2, 2) };
            mail.Settings.PeekCaptionMargin = new Padding(3);
            MemoryStream stream = new MemoryStream();
            new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Persistence, PropertyCategories.All)).Serialize(stream, items);

            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new Binder();
            stream.Position = 0;
            NavBarItemsCollection loaded = (NavBarItemsCollection)formatter.Deserialize(stream);
            Assert.Equal("Mail", loaded["mail"].Text);
            Assert.Equal(new Padding(3), loaded["mail"].Settings.PeekCaptionMargin);

            stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, new ArrayList { "mail" });
            stream.Position = 0;
            Assert.Throws<SerializationException>(() => formatter.Deserialize(stream));
        }
    }
}
