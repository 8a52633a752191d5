// Users (passwords and permission flags) and the encrypted audio files, through the program's
// own classes.
using System;
using System.IO;
using System.Linq;
using BackgroundMusicSystem.Security;
using BackgroundMusicSystem.Tools;
using Xunit;

namespace BackgroundMusicSystem.Tests
{
    [Collection("Program database")]
    public class UserAndEncryptionTests
    {
        readonly DatabaseFixture db;
        public UserAndEncryptionTests(DatabaseFixture db) { this.db = db; }

        [Fact]
        public void ASavedPasswordVerifiesAndAWrongOneDoesNot()
        {
            string name = "user" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var user = new User { Id = 0, Name = name };
            user.SetPassword("Secret1");
            SaveUser.Save(user);

            var loaded = LoadUser.GetUser(name);
            Assert.True(loaded.ValidateUser("Secret1"));
            Assert.False(loaded.ValidateUser("secret1"));
            Assert.False(loaded.ValidateUser(""));
        }

        [Fact]
        public void PermissionFlagsSetAndClearedReadBackAfterSaving()
        {
            string name = "perm" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var user = new User { Id = 0, Name = name };
            user.SetPassword(string.Empty);
            user.SetPermission((int)Features.ProductFeatures.Settings, true);
            user.SetPermission((int)Features.ProductFeatures.Licensing, true);
            user.SetPermission((int)Features.ProductFeatures.Licensing, false);
            SaveUser.Save(user);

            var loaded = LoadUser.GetUser(name);
            Assert.True(loaded.CheckPermission((int)Features.ProductFeatures.Settings));
            Assert.False(loaded.CheckPermission((int)Features.ProductFeatures.Licensing));
            // MusicEditor (3) is its own flag, not MusicLibrary | CommercialLibrary
            Assert.False(loaded.CheckPermission((int)Features.ProductFeatures.MusicEditor));
            Assert.False(loaded.CheckPermission((int)Features.ProductFeatures.None));
        }

        [Fact]
        public void TheDefaultLoginSeedsTheDefaultUsersWithEveryFeature()
        {
            LoginDefault.LoginDefaultUser();
            Assert.Equal("Default", Current.CurrentUser.Name);
            foreach (Features.ProductFeatures feature in Enum.GetValues(typeof(Features.ProductFeatures)))
                Assert.Equal(feature != Features.ProductFeatures.None, Current.CurrentUser.CheckPermission((int)feature));
            Assert.True(LoadUser.GetUser("Admin").ValidateUser(""));
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        public void AnEncryptedFileReadsBackAsTheOriginal(byte encryptionType)
        {
            byte saved = Properties.Settings.Default.EncryptionType;
            string original = Path.GetTempFileName(), encrypted = original + ".enc";
            try
            {
                Properties.Settings.Default.EncryptionType = encryptionType;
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
            }
            finally
            {
                Properties.Settings.Default.EncryptionType = saved;
                File.Delete(original);
                File.Delete(encrypted);
            }
        }

        [Fact]
        public void SettingSecretsReadBackDecrypted()
        {
            Assert.Equal("api-secret", Encrypt.DecryptString(Encrypt.EncryptData("api-secret")));
            Assert.NotEqual("api-secret", Encrypt.EncryptData("api-secret"));
            Assert.Equal(string.Empty, Encrypt.DecryptString(string.Empty));
        }
    }
}
