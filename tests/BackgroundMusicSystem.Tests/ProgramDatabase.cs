// The program's tests that write Properties.Settings (one per process) share one SQL Server
// stand-in and run one after another. The settings are loaded on first use, which Mono's
// settings provider does not guard against two threads: no test classes of the program run in
// parallel.
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BackgroundMusicSystem.Tests
{
    [CollectionDefinition("Program database")]
    public class ProgramDatabase : ICollectionFixture<DatabaseFixture>
    {
    }
}
