// Stand-in for the NClone library (deep copies of object graphs): Clone.ObjectGraph hands on to the
// served DeepCloner package. 001's zone player schedules from a copy of its playlist this way.
using Force.DeepCloner;

namespace NClone
{
    public static class Clone
    {
        /// <summary>A deep copy of <paramref name="source"/> and everything it references.</summary>
        public static T ObjectGraph<T>(T source)
        {
            return source.DeepClone();
        }
    }
}
