using Infragistics.Shared;
using Infragistics.Win.UltraWinOfficeNavBar;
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
    }
}
