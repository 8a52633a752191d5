// The default users and the encrypted audio files, through the program's own classes.
using System;
using System.IO;
using System.Linq;
using BackgroundMusicSystem.Security;
using Xunit;

namespace BackgroundMusicSystem.Tests
{
    [Collection("Program database")]
    public class UserAndEncryptionTests
    {
        readonly DatabaseFixture db;
        public UserAndEncryptionTests(DatabaseFixture db) { this.db = db; }

        [Fact]
        public void TheDefaultLoginSeedsTheDefaultUsersWithEveryFeature()
        {
            LoginDefault.LoginDefaultUser();
            Assert.Equal("Default", Current.CurrentUser.Name);
            foreach (Features.ProductFeatures feature in Enum.GetValues(typeof(Features.ProductFeatures)))
                Assert.Equal(feature != Features.ProductFeatures.None, Current.CurrentUser.CheckPermission((int)feature));
            Assert.True(LoadUser.GetUser("Admin").ValidateUser(""));
        }

        /// <summary>The program's own scrambling (type 0); the default type 1 is read by the zone player, import and updater tests.</summary>
        [Fact]
        public void AnEncryptedFileReadsBackAsTheOriginal()
        {
            byte saved = Properties.Settings.Default.EncryptionType;
            string original = Path.GetTempFileName(), encrypted = original + ".enc";
            try
            {
                Properties.Settings.Default.EncryptionType = 0;
                var bytes = Enumerable.Range(0, 20000).Select(i => (byte)(i * 7 + i / 256)).ToArray();
                File.WriteAllBytes(original, bytes);

                Encryption.File.EncryptFile(original, encrypted);
                Assert.NotEqual(bytes, File.ReadAllBytes(encrypted).Take(bytes.Length).ToArray());
                using (var stream = Encryption.File.OpenFileStream(encrypted))
                {
                    var read = new MemoryStream();
                    stream.CopyTo(read);
                    Assert.Equal(bytes, read.ToArray());
                    // the audio engine seeks: a read from the middle gives the original bytes there
                    stream.Position = 12345;
                    var part = new byte[100];
                    Assert.Equal(100, stream.Read(part, 0, 100));
                    Assert.Equal(bytes.Skip(12345).Take(100), part);
                }
                // a shorter download saved over it leaves none of the old bytes behind
                Assert.True(Encryption.File.SaveStreamToEncryptedFile(new MemoryStream(bytes, 0, 100), encrypted));
                using (var stream = Encryption.File.OpenFileStream(encrypted))
                {
                    var read = new MemoryStream();
                    stream.CopyTo(read);
                    Assert.Equal(bytes.Take(100), read.ToArray());
                }
            }
            finally
            {
                Properties.Settings.Default.EncryptionType = saved;
                File.Delete(original);
                File.Delete(encrypted);
            }
        }
    }
}
