// Stand-in for the LogToAutodetectedLog builder step of older dbup-core versions, which the served
// dbup-core 6 no longer has: it sends the upgrade's log to the console, the log that is there in
// every process that has no other one configured.
using DbUp.Builder;
using DbUp.Engine.Output;

namespace DbUp
{
    public static class AutodetectedLogExtensions
    {
        public static UpgradeEngineBuilder LogToAutodetectedLog(this UpgradeEngineBuilder builder)
        {
            return builder.LogTo(new ConsoleUpgradeLog());
        }
    }
}
