/*
 * Groups three 16-bit values: a block's start index, its coefficient count and its sub-interval
 * count.
 */
namespace DalleRo
{
    internal struct CoeffBlockInfo
    {
        internal short BlockStartIndex;
        internal short NumCoefficients;
        internal short SubIntervals;
    }

}
