// Hand polyfill: System.TimeOnly (.NET 6+) for net48, which neither PolySharp nor Polyfill gives.
#if !NET6_0_OR_GREATER
namespace System
{
    /// <summary>
    /// A time of day from 00:00:00 up to but not including 24:00:00.
    /// </summary>
    public readonly struct TimeOnly : IEquatable<TimeOnly>
    {
        private readonly TimeSpan value;

        public TimeOnly(int hour, int minute, int second)
        {
            if (hour < 0 || hour > 23 || minute < 0 || minute > 59 || second < 0 || second > 59)
            {
                throw new ArgumentOutOfRangeException(nameof(hour), "Not a valid time of day.");
            }

            value = new TimeSpan(hour, minute, second);
        }

        public int Hour => value.Hours;

        public int Minute => value.Minutes;

        public int Second => value.Seconds;

        public bool Equals(TimeOnly other) => value == other.value;

        public override bool Equals(object obj) => obj is TimeOnly other && Equals(other);

        public override int GetHashCode() => value.GetHashCode();

        public static bool operator ==(TimeOnly left, TimeOnly right) => left.Equals(right);

        public static bool operator !=(TimeOnly left, TimeOnly right) => !left.Equals(right);

        public override string ToString() => value.ToString(@"hh\:mm\:ss");
    }
}
#endif
