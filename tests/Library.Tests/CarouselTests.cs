using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using Infragistics.Win.UltraWinCarousel;
using Xunit;

namespace Library.Tests
{
    public class CarouselTests
    {
        public class Album
        {
            public string Title { get; set; }
        }

        // Behind the licence check: the items made from a bound list take their text from the
        // display member, follow the list, and can't be edited while bound.
        [Fact]
        public void BoundItemsFollowTheListAndShowTheDisplayMember()
        {
            BindingList<Album> albums = new BindingList<Album> { new Album { Title = "Blue" }, new Album { Title = "Red" } };
            CarouselItemsCollection items = new CarouselItemsCollection(null);
            items.DisplayMember = "Title";
            items.DataSource = albums;

            Assert.True(items.IsBound);
            Assert.Equal(2, items.Count);
            Assert.Equal("Red", items[1].Text);
            Assert.Same(albums[0], items[0].ListObject);
            Assert.Throws<NotSupportedException>(() => items[0].Text = "Green");
            Assert.Throws<NotSupportedException>(() => items.Add(new CarouselItem("x")));

            items.DataSource = null;
            Assert.Empty(items);
            items.Add("green", "Green");
            Assert.Equal("Green", items["green"].Text);
        }

        // A predefined path with its stops is saved and loaded again with its points and stops.
        [Fact]
        public void PredefinedPathKeepsItsPointsAndStopsThroughSaving()
        {
            CarouselPath path = UltraCarousel.GetPredefinedPath(PredefinedPath.HorizontalLine);
            path.ScalingStops.Add(0f, 0.5f);
            path.ScalingStops.Add(1f, 1f);
            path.ItemSlots = 7;

            SoapFormatter formatter = new SoapFormatter();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, path);
            stream.Position = 0;
            CarouselPath loaded = (CarouselPath)formatter.Deserialize(stream);

            Assert.Equal(path.PointCount, loaded.PointCount);
            Assert.True(loaded.PointCount >= 2);
            Assert.Equal(7, loaded.ItemSlots);
            Assert.Equal(2, loaded.ScalingStops.Count);
            Assert.Equal(0.5f, loaded.ScalingStops[0].Scaling);
        }

        // A path loaded from XML keeps margins that differ per side, and a stop of a deserialized
        // path that is moved past another is sorted into place.
        [Fact]
        public void LoadedPathKeepsItsMarginAndSortsMovedStops()
        {
            CarouselPath path = UltraCarousel.GetPredefinedPath(PredefinedPath.HorizontalLine);
            path.PathMargin = new Padding(1, 2, 3, 4);
            path.ScalingStops.Add(0f, 0.5f);
            path.ScalingStops.Add(0.5f, 1f);

            MemoryStream stream = new MemoryStream();
            path.SaveAsXml(stream);
            stream.Position = 0;
            CarouselPath loaded = new CarouselPath();
            loaded.LoadFromXml(stream);
            Assert.Equal(new Padding(1, 2, 3, 4), loaded.PathMargin);

            stream = new MemoryStream();
            new SoapFormatter().Serialize(stream, path);
            stream.Position = 0;
            CarouselPath deserialized = (CarouselPath)new SoapFormatter().Deserialize(stream);
            deserialized.ScalingStops[0].Percentage = 1f;
            Assert.Equal(0.5f, deserialized.ScalingStops[0].Percentage);
        }
    }
}
