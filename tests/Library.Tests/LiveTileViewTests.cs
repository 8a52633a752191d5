using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Infragistics.Win.UltraWinLiveTileView;
using Xunit;

namespace Library.Tests
{
    public class LiveTileViewTests
    {
        // The control refuses without a licence; behind it, the job its frame timer drives: a live
        // tile's view moves to the next frame on each tick, wrapping after the last, hands on the
        // transition (from, to, the new frame's animation) once, and gives the new frame's interval.
        [Fact]
        public void LiveTileViewRotatesItsFramesWithEachFramesAnimationAndInterval()
        {
            LiveTile tile = new LiveTile();
            FramesCollectionBase<LiveTileMediumContentBase> frames = tile.DefaultView.MediumFrames;
            for (int i = 0; i < 3; i++)
                ((LiveTileFrameMedium)frames.Add()).Content = new LiveTileMediumCustomContent();
            frames[2].Animation = TileFrameAnimation.Fade;
            frames[2].Interval = TimeSpan.FromSeconds(8);

            LiveTileView view = tile.CurrentView;
            TileFrameAnimation animation;
            int from, to;

            Assert.Equal(LiveTile.DefaultFrameInterval, view.IncrementFrame(out animation));
            Assert.Equal(TimeSpan.FromSeconds(8), view.IncrementFrame(out animation));
            Assert.True(view.GetAnimationInfo(out from, out to, out animation));
            Assert.Equal(new[] { 1, 2 }, new[] { from, to });
            Assert.Equal(TileFrameAnimation.Fade, animation);
            Assert.False(view.GetAnimationInfo(out from, out to, out animation));

            view.IncrementFrame(out animation);
            Assert.Equal(0, view.CurrentFrameIndex);
            Assert.Same(((LiveTileFrameMedium)frames[0]).Content, view.CurrentContent);
        }

        // A template image whose default alpha is 230, made fully opaque by the user, stays
        // opaque after it is saved and loaded again.
        [Fact]
        public void LiveTileViewKeepsAnExplicitOpaqueImageAlphaThroughSaveAndLoad()
        {
            LiveTileTemplateImage image = new TileLargeImageAndTextOverlay03().Image;
            image.Alpha = 255;

            MemoryStream stream = new MemoryStream();
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize(stream, image);
            stream.Position = 0;

            Assert.Equal(255, ((LiveTileTemplateImage)formatter.Deserialize(stream)).Alpha);
        }

        // A static or live tile's view whose Tag is set counts as state to save, and has its Tag
        // again after it is saved and loaded.
        [Fact]
        public void TileViewsKeepTheirTagThroughSaveAndLoad()
        {
            StaticTileView view = new StaticTileView();
            view.Tag = "pinned";
            LiveTileView liveView = new LiveTileView();
            liveView.Tag = "pinned";

            MemoryStream stream = new MemoryStream();
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize(stream, view);
            formatter.Serialize(stream, liveView);
            stream.Position = 0;

            Assert.Equal("pinned", ((StaticTileView)formatter.Deserialize(stream)).Tag);
            Assert.Equal("pinned", ((LiveTileView)formatter.Deserialize(stream)).Tag);
        }
    }
}
