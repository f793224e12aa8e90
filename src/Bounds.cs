/*
 * Models an optional numeric range. Each side is a Bound that is either set or absent. Checks only
 * compare against the sides that are set. A range whose two set sides are inverted makes every
 * value fail IsWithinLimit.
 */
namespace Solar
{
    public class Bound
    {
        public double Value { get; }

        public bool Available { get; }

        /// <summary>
        /// The parameterless constructor leaves Available false and Value 0, meaning the side is
        /// not set.
        /// </summary>
        public Bound() { }

        public Bound(double Value)
        {
            this.Value = Value;
            this.Available = true;
        }
    }

    public class Bounds
    {
        public Bound Lower { get; private set; } = new Bound();

        public Bound Upper { get; private set; } = new Bound();

        public double Difference
        {
            get
            {
                // An absent side contributes its default 0. For example, with only Upper = 5 set,
                // the difference is 5.
                return Upper.Value - Lower.Value;
            }
        }

        public bool Available
        {
            get
            {
                // A range missing either side cannot be inverted, so it counts as usable.
                if (!Lower.Available || !Upper.Available)
                    return true;
                else
                    return Lower.Value <= Upper.Value;
            }
        }

        public Bounds() { }

        public Bounds(double LowerLimit, double UpperLimit)
        {
            this.Lower = new Bound(LowerLimit);
            this.Upper = new Bound(UpperLimit);
        }

        /// <summary>
        /// Bounds replace the whole Bound rather than mutating it. A BoundType other than Upper or
        /// Lower leaves both sides unchanged.
        /// </summary>
        public void SetLimit(double Value, BoundType LimitCAT)
        {
            switch (LimitCAT)
            {
                case BoundType.Upper:
                    this.Upper = new Bound(Value);
                    break;
                case BoundType.Lower:
                    this.Lower = new Bound(Value);
                    break;
            }
        }

        public bool IsWithinLimit(double Value)
        {
            // For example, Bounds(10, 5) is not Available, so IsWithinLimit is false even for 7.
            return Available && IsWithinLowerLimit(Value) && IsWithinUpperLimit(Value);
        }

        public bool IsWithinLowerLimit(double Value)
        {
            return !Lower.Available || Value >= Lower.Value;
        }

        public bool IsWithinUpperLimit(double Value)
        {
            return !Upper.Available || Value <= Upper.Value;
        }
    }
}
