using System;
using System.Diagnostics.CodeAnalysis;

namespace ClpCore.Dimensions
{
    /// <summary>
    /// This class provides an efficient integer encoding that is capable of
    /// exactly storing many common measurements, including:
    /// * All binary fractions down to 1/16384 of an inch
    /// Values in lumber dimensions are bounded to 12000 inches. The range and precision
    /// are compressed to fit into a single 32 bit int.
    /// </summary>
    struct EncodedIntDimRepresentation
    {
        /// <summary>
        /// We use 2^14 = 16384 to encode fractional inches. This allows us to exactly encode the
        /// binary fractions of an inch that are used for lumber dimensions:
        ///  fraction of inch  inverseInches  number of allocated bits
        ///  ----------------  -------------  -----------
        ///  1/64              64 = 2^6       6
        ///  1/32              32             5
        ///  1/16              16             4
        ///  1/8               8              3
        ///  1/4               4              2
        ///  1/2               2              1
        /// </summary>
        private const int SCALE_FACTOR = 16384; // 2^14.

        /// <summary>
        /// This is the absolute maximum value allowed by this encoding.
        /// It corresponds to lumber parts of 1000 ft.
        /// </summary>
        public const double MAX_INCHES = 12000;
        
        /// <summary>
        /// This is the upper (and lower) bound for encoded values.
        /// MAX_ENCODED_VAL / SCALE_FACTOR => MAX_INCHES
        /// </summary>
        private const int MAX_ENCODED_VAL = 196608000; // MAX_INCHES * SCALE_FACTOR

        /// <summary>
        /// This is our actual encoded value.
        /// </summary>
        private readonly int _encodedValue;

        /// <summary>
        /// Store the encoded value.
        /// </summary>
        /// <param name="encodedVal">
        /// </param>
        private EncodedIntDimRepresentation(int encodedVal)
        {
            // Every instance passes through this check, so arithmetic results are bounded too. A
            // sum or difference beyond 12000 inches throws here instead of producing an
            // out-of-range value. The bound is 12000 * 16384 = 196608000, well inside int range.
            if (Math.Abs(encodedVal) > MAX_ENCODED_VAL)
            {
                throw new ArgumentOutOfRangeException("encodedVal", "exceeds max abs value");
            }

            _encodedValue = encodedVal;
        }

        /// <summary>
        /// Encode the actual measurement.
        /// </summary>
        /// <param name="inches">
        /// </param>
        public static EncodedIntDimRepresentation FromInches(double inches)
        {
            // The input is checked before scaling so the product cannot overflow int, and exactly
            // 12000 is allowed. The rounding below adds half a tick and then floors, so ties go
            // up: 1.5 inches becomes 24576, 1/64 inch becomes 256, and -1/32768 inch becomes 0.
            if (Math.Abs(inches) > MAX_INCHES)
            {
                throw new ArgumentOutOfRangeException("inches", "exceeds max abs value");
            }

            // Round the value to the nearest scaled value.
            return new EncodedIntDimRepresentation((int)Math.Floor(inches * SCALE_FACTOR + 0.5));
        }

        /// <summary>
        /// Return the decoded actual measurement.
        /// </summary>
        public double Inches
        {
            get
            {
                return InchesFromEncodedInt(_encodedValue);
            }
        }

        /// <summary>
        /// Only two decimals are shown, in the current culture's number format. So 1/64 inch prints
        /// as 0.02, and distinct values can print alike.
        /// </summary>
        public override string ToString()
        {
            return Inches.ToString("N2");
        }

        public bool IsPositive
        {
            get
            {
                return _encodedValue > 0;
            }
        }

        public bool IsNegative
        {
            get
            {
                return _encodedValue < 0;
            }
        }

        /// <summary>
        /// Null and boxed values of any other type are unequal. Otherwise this is exact tick
        /// equality, matching == and GetHashCode.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || obj.GetType() != GetType())
            {
                return false;
            }

            var other = (EncodedIntDimRepresentation)obj;
            return _encodedValue == other._encodedValue;
        }

        public override int GetHashCode()
        {
            return _encodedValue.GetHashCode();
        }

        public static bool operator ==(EncodedIntDimRepresentation d1, EncodedIntDimRepresentation d2)
        {
            return d1._encodedValue == d2._encodedValue;
        }

        public static bool operator !=(EncodedIntDimRepresentation d1, EncodedIntDimRepresentation d2)
        {
            return !(d1 == d2);
        }

        public static EncodedIntDimRepresentation operator +(EncodedIntDimRepresentation lhs, EncodedIntDimRepresentation rhs)
        {
            return new EncodedIntDimRepresentation(lhs._encodedValue + rhs._encodedValue);
        }

        public static EncodedIntDimRepresentation operator -(EncodedIntDimRepresentation lhs, EncodedIntDimRepresentation rhs)
        {
            return new EncodedIntDimRepresentation(lhs._encodedValue - rhs._encodedValue);
        }

        /// <summary>
        /// The absolute value of an in-range value stays in range, so this never throws.
        /// </summary>
        public EncodedIntDimRepresentation Abs()
        {
            return new EncodedIntDimRepresentation(Math.Abs(_encodedValue));
        }

        public static EncodedIntDimRepresentation operator *(EncodedIntDimRepresentation lhs, uint rhs)
        {
            return new EncodedIntDimRepresentation(lhs._encodedValue * (int)rhs);
        }

        public static EncodedIntDimRepresentation operator *(uint lhs, EncodedIntDimRepresentation rhs)
        {
            return rhs * lhs;
        }

        /// <summary>
        /// The quotient is truncated toward zero, not rounded: 3 ticks / 2 gives 1 tick. The result
        /// is range-checked again.
        /// </summary>
        public static EncodedIntDimRepresentation operator /(EncodedIntDimRepresentation lhs, float rhs)
        {
            return new EncodedIntDimRepresentation((int)(lhs._encodedValue / rhs));
        }

        public static bool operator <(EncodedIntDimRepresentation lhs, EncodedIntDimRepresentation rhs)
        {
            return lhs._encodedValue < rhs._encodedValue;
        }

        public static bool operator <=(EncodedIntDimRepresentation lhs, EncodedIntDimRepresentation rhs)
        {
            return lhs._encodedValue <= rhs._encodedValue;
        }

        public static bool operator >(EncodedIntDimRepresentation lhs, EncodedIntDimRepresentation rhs)
        {
            return lhs._encodedValue > rhs._encodedValue;
        }

        public static bool operator >=(EncodedIntDimRepresentation lhs, EncodedIntDimRepresentation rhs)
        {
            return lhs._encodedValue >= rhs._encodedValue;
        }

        /// <summary>
        /// This subtraction cannot overflow, because both values lie within ±196608000 and the
        /// difference stays within ±393216000. The sign gives the order.
        /// </summary>
        public int CompareTo(EncodedIntDimRepresentation rhs)
        {
            return this._encodedValue - rhs._encodedValue;
        }

        /// <summary>
        /// MinTick is one tick, 1/16384 inch. Epsilon is half of that, the largest rounding error
        /// FromInches introduces.
        /// </summary>
        public static float MinTick = (float)1 / SCALE_FACTOR;
        public static float Epsilon = MinTick / 2;

        public static EncodedIntDimRepresentation FromEncodedInt(int encodedVal)
        {
            return new EncodedIntDimRepresentation(encodedVal);
        }

        /// <summary>
        /// This is exact for any in-range value, because a double holds these integers and the
        /// divisor is a power of two.
        /// </summary>
        public static double InchesFromEncodedInt(int encodedVal)
        {
            return (double)(encodedVal) / SCALE_FACTOR;
        }

        internal int ToEncodedInt()
        {
            return _encodedValue;
        }
    }
}
