/*
 * Pairs a fixed value with a mutable count. Remove takes away at most what is there and returns
 * how many were actually removed.
 */
namespace Solar
{
    public class ValueCount
    {
        public double Value { get; }

        public int Count { get; private set; }

        public ValueCount(double Value, int Count)
        {
            this.Value = Value;
            this.Count = Count;
        }

        /// <summary>
        /// No bounds check: a negative AddCount lowers the count, possibly below zero.
        /// </summary>
        public void Add(int AddCount)
        {
            this.Count += AddCount;
        }

        public int Remove(int RemoveCount)
        {
            // For example, with Count 3, Remove(5) returns 3 and leaves Count at 0. Remove(2)
            // returns 2 and leaves 1.
            if (RemoveCount > Count)
            {
                int ActuallyRemoveCount = Count;
                Count = 0;
                return ActuallyRemoveCount;
            }
            else
            {
                Count -= RemoveCount;
                return RemoveCount;
            }
        }
    }
}
