using System.Runtime.CompilerServices;

// The gauges themselves (XamRadialGauge, XamLinearGauge, XamBulletGraph) are internal: the tests
// and the short example use them directly, since the public controls' licence check refuses here.
[assembly: InternalsVisibleTo("Library.Tests")]
[assembly: InternalsVisibleTo("Gauges")]
