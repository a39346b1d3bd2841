namespace ClpCore.Dimensions
{
 using System;

 /// <summary>A dimension is an absolute measurement in inches. Unlike an offset,
 /// a dimension cannot be negative.</summary>
 public struct Dimension : IComparable<Dimension>
 {
  /// <summary>
  /// Offset uses the same encoding, so conversions between the two hand this value across instead
  /// of going back through inches.
  /// </summary>
  private readonly EncodedIntDimRepresentation _rep;

  /// <summary>A zero-length dimension of 0 inches.</summary>
  public static Dimension Zero = default(Dimension);

  /// <summary>Construct from the indicated number of inches.</summary>
  private Dimension(double inches)
  {
   // Inches go through the shared encoding, so the stored value may differ slightly from the
   // input.
   _rep = EncodedIntDimRepresentation.FromInches(inches);
  }

  /// <summary>Construct from intrinsic representation.</summary>
  internal Dimension(EncodedIntDimRepresentation rep)
  {
   _rep = rep;
  }

  /// <summary>Build a dimension from the input. Returns true if successful,
  /// false if the input is outside of the range -- in the latter case, the
  /// output is not altered. If allowZero is false, values smaller than
  /// the limit of representation are considered illegal.</summary>
  public static bool TryConvert(double inches, bool allowZero, ref Dimension dim)
  {
   // Negative input is refused before encoding is attempted.
   if (inches < 0)
    return false;

   // With allowZero false, anything below Epsilon is refused, so tiny positives that would encode
   // as zero are not accepted.
   if (!allowZero && inches < EncodedIntDimRepresentation.Epsilon)
    return false;

   try {
    // Built into a local first so that dim is written only after construction succeeds.
    Dimension dx = new Dimension(inches);
    dim = dx;
    return true;
   }
   catch (ArgumentOutOfRangeException) {
    // Only an ArgumentOutOfRangeException from encoding becomes false; any other exception still
    // propagates.
    return false;
   }
  }

  /// <summary>Absolute size in inches.</summary>
  public double Inches {
   get {
    return _rep.Inches;
   }
  }

  /// <summary>Implicit widening conversion to offset.</summary>
  public static implicit operator Offset(Dimension dim)
  {
   return new Offset(dim._rep);
  }

  /// <summary>A string representation of the inches.</summary>
  public override string ToString()
  {
   // N2 follows the current culture: two decimals with group separators, e.g. 1234.5 gives
   // "1,234.50" under en-US.
   return Inches.ToString("N2");
  }

  /// <summary>The dimension B is the absolute dimension A reduced by the
  /// signed offset (A - B). Just conveneince operator.</summary>
  public Dimension DecrementedBy(Offset off)
  {
   // Subtraction happens in Offset so the intermediate may go negative; a negative result throws
   // InvalidOperationException from the explicit cast.
   return (Dimension)((Offset)this - off);
  }

  public override bool Equals(object obj)
  {
   // A boxed Offset never equals a Dimension here, even with the same encoding.
   if (obj == null || GetType() != obj.GetType()) {
    return false;
   }

   Dimension rhsDim = (Dimension)obj;
   return _rep == rhsDim._rep;
  }

  public override int GetHashCode()
  {
   return _rep.GetHashCode();
  }

  public static bool operator ==(Dimension d1, Dimension d2)
  {
   return d1._rep == d2._rep;
  }

  public static bool operator !=(Dimension d1, Dimension d2)
  {
   return !(d1 == d2);
  }

  public static Dimension operator +(Dimension lhs, Dimension rhs)
  {
   return new Dimension(lhs._rep + rhs._rep);
  }

  /// <summary>
  /// The difference of two dimensions is signed, e.g. 2 minus 5 gives an Offset of -3 inches.
  /// </summary>
  public static Offset operator -(Dimension lhs, Dimension rhs)
  {
   return (Offset)lhs - (Offset)rhs;
  }

  public static Dimension operator *(Dimension lhs, uint rhs)
  {
   return new Dimension(lhs._rep * rhs);
  }

  public static Dimension operator *(uint lhs, Dimension rhs)
  {
   return rhs * lhs;
  }

  public static bool operator <(Dimension lhs, Dimension rhs)
  {
   return lhs._rep < rhs._rep;
  }

  public static bool operator >(Dimension lhs, Dimension rhs)
  {
   return lhs._rep > rhs._rep;
  }

  public static bool operator <=(Dimension lhs, Dimension rhs)
  {
   return !(lhs._rep > rhs._rep);
  }

  public static bool operator >=(Dimension lhs, Dimension rhs)
  {
   return !(lhs._rep < rhs._rep);
  }

  public int CompareTo(Dimension rhs)
  {
   return _rep.CompareTo(rhs._rep);
  }

  /// <summary>
  /// Compares the shared encoding, so a Dimension and an Offset of equal inches compare as 0.
  /// </summary>
  public int CompareTo(Offset rhs)
  {
   return _rep.CompareTo(rhs.EncodedIntRep);
  }

  public static Dimension FromEncodedInt(int encodedVal, bool allowZero)
  {
   // A negative encoding is rejected even though Offset would accept it.
   if (encodedVal < 0) {
    throw new ArgumentOutOfRangeException("encodedVal", "may not be negative");
   }

   // this doesn't guarantee purity of value, just failing fast
   if (!allowZero && encodedVal == 0) {
    throw new ArgumentOutOfRangeException("encodedVal", "may not be zero");
   }

   var rep = EncodedIntDimRepresentation.FromEncodedInt(encodedVal);
   return new Dimension(rep);
  }

  public int ToEncodedInt()
  {
   return _rep.ToEncodedInt();
  }

  internal EncodedIntDimRepresentation EncodedIntRep {
   get {
    return _rep;
   }
  }

  public static Dimension FromInches(double inches)
  {
   return new Dimension(inches);
  }

  /// <summary>Add the indicated decimal components, as though given in a
  /// fractional notation like W NUM/DEN. If the output is negative, throw.</summary>
  public static Dimension FromComponents(uint wholePart, uint numerator, uint denominator, bool negative)
  {
   // Example: 3, 7, 8 gives 3.875 inches; a zero numerator or denominator keeps only the whole
   // part, so 3, 5, 0 gives 3.
   double inches = wholePart;
   if (numerator != 0 && denominator != 0) {
    inches += ((double)numerator / denominator);
   }
   // NOTE: we do NOT consider the use of negative = true as a signal that the
   // dimension should be negated -- that operation belongs in the Offset structure.
   return new Dimension(inches);
  }
 }
}
