using Solar;

namespace Package.Options.IO
{
    public static class Tools
    {
        /// <summary>
        /// NaN and both infinities count as null.
        /// </summary>
        public static bool IsNull(double Value)
        {
            return double.IsNaN(Value) || double.IsInfinity(Value);
        }

        /// <summary>
        /// Checks a row's value before it is stored: a number (a whole number unless IsDecimal),
        /// within Range, and within Limit while Strict Mode is on. Otherwise a notice names the row
        /// and what it accepts, and the row rolls back.
        /// </summary>
        public static bool Update_DataStorage(Template_CommandValue Ele, bool IsDecimal, NumberRange Range, Bounds Limit)
        {
            bool IsStrict = Core.Settings.StrictMode;
            if (double.TryParse(Ele.CommandValue, out double Value) && (IsDecimal || int.TryParse(Ele.CommandValue, out _))
                && new Number(Value, Range).Available && (!IsStrict || Limit == null || Limit.IsWithinLimit(Value)))
                return true;

            string Accepted = IsDecimal ? "a number" : "a whole number";
            if (IsStrict && Limit != null)
                Accepted += $" from {Limit.Lower.Value} to {Limit.Upper.Value}";
            _ = Core.DisplayAlert("Notice", $"{Ele.Header} accepts {Accepted} only.", "OK");
            return false;
        }
    }
}
