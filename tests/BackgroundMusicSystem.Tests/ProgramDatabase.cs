// The program's tests that write Properties.Settings (one per process) share one SQL Server
// stand-in and run one after another.
using Xunit;

namespace BackgroundMusicSystem.Tests
{
    [CollectionDefinition("Program database")]
    public class ProgramDatabase : ICollectionFixture<DatabaseFixture>
    {
    }
}
