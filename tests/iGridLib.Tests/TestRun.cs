// libgdiplus measures and draws text through Pango, which is not safe on two threads at once (the
// test host crashed in pango_layout_get_size): the test classes, which draw, run one after another.
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
