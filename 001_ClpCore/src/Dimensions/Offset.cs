/*
 * Models a signed distance as a thin wrapper around EncodedIntDimRepresentation, which does all
 * the storage, arithmetic and comparison while Offset only forwards to it. Dimension widens to
 * Offset implicitly. The way back goes through ToDimension or an explicit cast, and both reject
 * negative values. Offset2D pairs two offsets, one with the grain and one against it, and adds,
 * subtracts and compares them component by component.
 */
namespace ClpCore.Dimensions
{
 using System;

 /// <summary>Represents a signed distance between two absolute dimensions, much like an
 /// integer in a 32-bit architecture. Dimensions may not be negative.
 /// For comparison, think of the typical integer as the distance between points A and B,
 /// both given in the natural coordinates of the piece: that is offset = B - A, with the
 /// offset negative iff B < A.</summary>
 public struct Offset
 {
  private readonly EncodedIntDimRepresentation _rep;

  /// <summary>
  /// Public and sign-agnostic, unlike the private Dimension constructor: negative inches are
  /// accepted, and any range checking is left to EncodedIntDimRepresentation.FromInches.
  /// </summary>
  public Offset(double inches)
  {
   _rep = EncodedIntDimRepresentation.FromInches(inches);
  }

  /// <summary>Construct from intrinsic representation.</summary>
  internal Offset(EncodedIntDimRepresentation rep)
  {
   _rep = rep;
  }

  private static Offset _zero = default(Offset); // equivalent to = new Offset(0)

  public double Inches {
   get {
    return _rep.Inches;
   }
  }

  public override string ToString()
  {
   return Inches.ToString("N2");
  }

  /// <summary>
  /// Only a negative offset is refused, and the encoded value is reused unchanged. This path throws
  /// InvalidCastException, while the explicit cast below throws InvalidOperationException for the
  /// same case, so callers must catch the type that matches the route they use.
  /// </summary>
  public Dimension ToDimension()
  {
   if (IsNegative) {
    throw new InvalidCastException();
   }
   return new Dimension(_rep);
  }

  public override bool Equals(object obj)
  {
   if (obj == null || GetType() != obj.GetType()) {
    return false;
   }

   Offset rhsOffs = (Offset)obj;
   return _rep == rhsOffs._rep;
  }

  public override int GetHashCode()
  {
   return _rep.GetHashCode();
  }

  public static bool operator ==(Offset d1, Offset d2)
  {
   return d1._rep == d2._rep;
  }

  public static bool operator !=(Offset d1, Offset d2)
  {
   return !(d1 == d2);
  }

  public static bool operator <(Offset lhs, Offset rhs)
  {
   return lhs._rep < rhs._rep;
  }

  public static bool operator <=(Offset lhs, Offset rhs)
  {
   return lhs._rep <= rhs._rep;
  }

  public static bool operator >(Offset lhs, Offset rhs)
  {
   return lhs._rep > rhs._rep;
  }

  public static bool operator >=(Offset lhs, Offset rhs)
  {
   return lhs._rep >= rhs._rep;
  }

  public int CompareTo(Offset rhs)
  {
   return _rep.CompareTo(rhs._rep);
  }

  /// <summary>
  /// Compares encoded values directly, so a Dimension can be ranked against an Offset without
  /// converting either one.
  /// </summary>
  public int CompareTo(Dimension rhs)
  {
   return _rep.CompareTo(rhs.EncodedIntRep);
  }

  public static Offset operator -(Offset lhs, Offset rhs)
  {
   return new Offset(lhs._rep - rhs._rep);
  }

  public static Offset operator +(Offset lhs, Offset rhs)
  {
   return new Offset(lhs._rep + rhs._rep);
  }

  /// <summary>
  /// Scaling, including any rounding back into the encoding, is done by the representation's own
  /// division operator.
  /// </summary>
  public static Offset operator /(Offset lhs, float rhs)
  {
   return new Offset(lhs._rep / rhs);
  }

  public Offset Abs()
  {
   return new Offset(_rep.Abs());
  }

  public bool IsPositive {
   get {
    return _rep.IsPositive;
   }
  }

  public bool IsNegative {
   get {
    return _rep.IsNegative;
   }
  }

  public static explicit operator Dimension(Offset off)
  {
   if (off.IsNegative) {
    throw new InvalidOperationException("Offset is negative");
   }

   return new Dimension(off._rep);
  }

  public static Offset Zero {
   get {
    return _zero;
   }
  }

  /// <summary>
  /// Unlike Dimension.FromEncodedInt, no sign or zero check is made here, so negative encoded
  /// values are passed straight to the representation.
  /// </summary>
  public static Offset FromEncodedInt(int encodedVal)
  {
   var repr = EncodedIntDimRepresentation.FromEncodedInt(encodedVal);
   return new Offset(repr);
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
 }

 /// <summary>
 /// Pairs two independent offsets, one along the grain and one across it; neither component is
 /// constrained in sign.
 /// </summary>
 public struct Offset2D
 {
  public Offset WithGrainOffset;
  public Offset AntiGrainOffset;

  public Offset2D(Offset withGrain, Offset antiGrain)
  {
   this.WithGrainOffset = withGrain;
   this.AntiGrainOffset = antiGrain;
  }

  public static Offset2D operator +(Offset2D lhs, Offset2D rhs)
  {
   return new Offset2D(lhs.WithGrainOffset + rhs.WithGrainOffset,
    lhs.AntiGrainOffset + rhs.AntiGrainOffset);
  }

  public static Offset2D operator -(Offset2D lhs, Offset2D rhs)
  {
   return new Offset2D(lhs.WithGrainOffset - rhs.WithGrainOffset,
    lhs.AntiGrainOffset - rhs.AntiGrainOffset);
  }

  public override bool Equals(object obj)
  {
   if (obj == null || GetType() != obj.GetType()) {
    return false;
   }

   Offset2D rhsOffs = (Offset2D)obj;
   return this.WithGrainOffset == rhsOffs.WithGrainOffset && this.AntiGrainOffset == rhsOffs.AntiGrainOffset;
  }

  /// <summary>
  /// Combining the two hashes with XOR keeps equal pairs on equal hashes; a pair and its swapped
  /// pair, such as (a, b) and (b, a), also hash alike.
  /// </summary>
  public override int GetHashCode()
  {
   return WithGrainOffset.GetHashCode() ^ AntiGrainOffset.GetHashCode();
  }

  public static bool operator ==(Offset2D lhs, Offset2D rhs)
  {
   return lhs.AntiGrainOffset == rhs.AntiGrainOffset && lhs.WithGrainOffset == rhs.WithGrainOffset;
  }

  public static bool operator !=(Offset2D lhs, Offset2D rhs)
  {
   return !(lhs == rhs);
  }
 }
}
