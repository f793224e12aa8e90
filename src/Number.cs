/*
 * Wraps a complex value with an Available flag, which is set once at construction from a range
 * check on the value's magnitude. Constructors accept a Complex, a real double, or two coordinates
 * in Cartesian or polar form. The arithmetic methods change Value in place but leave Available as
 * it was. Output renders the value as text in either form.
 */
using System;
using System.Numerics;
using static Package.Options.IO.Tools;

namespace Solar
{
    public class Number
    {
        public string Id { get; set; } = "";

        /// <summary>
        /// Stays 0 + 0i when a double constructor skips its inputs, and Available then stays false.
        /// </summary>
        public Complex Value { get; private set; } = new Complex(0, 0);

        public bool Available { get; private set; }

        public double Magnitude
        {
            get
            {
                // Complex.Magnitude is the modulus, so −3 reads as 3.
                return Value.Magnitude;
            }
        }

        /// <summary>
        /// This constructor does not apply the IsNull check that the double constructors do.
        /// </summary>
        public Number(Complex Value, NumberRange Range = NumberRange.Real)
        {
            this.Value = Value;
            this.Available = CheckRange(Value.Magnitude, Range);
        }

        public Number(double Real, NumberRange Range = NumberRange.Real)
        {
            if (!IsNull(Real))
            {
                Value = new Complex(Real, 0);
                Available = CheckRange(Value.Magnitude, Range);
            }
        }

        public Number(double X, double Y, ComplexNumberCAT Format, NumberRange Range = NumberRange.Real)
        {
            if (!IsNull(X) && !IsNull(Y))
            {
                switch (Format)
                {
                    case ComplexNumberCAT.Cartesian:
                        Value = new Complex(X, Y); break;
                    case ComplexNumberCAT.Polar:
                        // The angle Y is given in degrees. For example, (2, 90) gives roughly 0 +
                        // 2i.
                        Value = Complex.FromPolarCoordinates(X, Y * Math.PI / 180); break;
                }
                // An unknown Format leaves Value at zero, but the range check still runs on that
                // zero.
                Available = CheckRange(Value.Magnitude, Range);
            }
        }

        public void Add(Complex Value)
        {
            this.Value += Value;
        }

        public void Subtract(Complex Value)
        {
            this.Value -= Value;
        }

        public void Multiply(Complex Value)
        {
            this.Value *= Value;
        }

        public void Divide(Complex Value)
        {
            this.Value /= Value;
        }

        /// <summary>
        /// Combines the two values as reciprocals, like parallel impedances: 1/(1/a + 1/b). A
        /// current magnitude of 0 is treated as empty, so the first call just takes the argument.
        /// For example, 4 in parallel with 4 gives 2.
        /// </summary>
        public void Parallel(Complex Value)
        {
            if (this.Value.Magnitude == 0)
                this.Value = Value;
            else
                this.Value = Complex.Reciprocal(Complex.Reciprocal(this.Value) + Complex.Reciprocal(Value));
        }

        public void Negate()
        {
            Value = Complex.Negate(Value);
        }

        public string Output(ComplexNumberCAT Format)
        {
            switch (Format)
            {
                case ComplexNumberCAT.Cartesian:
                    // For example, 3 − 4i prints as "3 - 4 i", 5 + 0i as "5", and 0 + 2i as "2 i".
                    if (Value.Imaginary == 0)
                        return Value.Real.ToString();
                    else if (Value.Real == 0)
                        return Value.Imaginary.ToString() + " i";
                    else
                        return Value.Real.ToString() + (Value.Imaginary < 0 ? " - " + Math.Abs(Value.Imaginary).ToString() : " + " + Value.Imaginary.ToString()) + " i";
                case ComplexNumberCAT.Polar:
                    // The phase is converted from radians to degrees. For example, 0 + 2i prints
                    // as "2 ∠ 90 °".
                    return Value.Magnitude.ToString() + " ∠ " + (Value.Phase * 180 / Math.PI).ToString() + " °";
            }
            return "";
        }

        private bool CheckRange(double Magnitude, NumberRange Range)
        {
            switch (Range)
            {
                case NumberRange.NonZero:
                    return Magnitude != 0;
                case NumberRange.NonZeroPositive:
                    return Magnitude > 0;
                case NumberRange.NonZeroNegative:
                    return Magnitude < 0;
                case NumberRange.ZeroPositive:
                    return Magnitude >= 0;
                case NumberRange.ZeroNegative:
                    return Magnitude <= 0;
                case NumberRange.Real:
                    return true;
            }
            // A NumberRange not listed above counts as out of range.
            return false;
        }
    }
}
