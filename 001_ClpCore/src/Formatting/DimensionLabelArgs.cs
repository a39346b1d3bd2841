/*
 * Holds the parts of a lumber label (actual or nominal thickness, width, length and free text),
 * with each constructor setting only the parts it takes and raising their flags. The Has
 * properties read those flags, and the thickness ones also honour the switch set by
 * SetHideThickness. Equals and GetHashCode compare parts, flags, HideNominalLabel and text, but
 * not that switch.
 */
using System;
using ClpCore.Dimensions;

namespace ClpCore.Formatting
{
    /// <summary>
    /// A label for a lumber item can encompass one or more dimensional parts.
    /// The left-most position is the thickness,
    /// followed by optional width and length.
    /// Eg.
    /// 1x4:   Thickness = 1x, Width = 4
    /// 1x4x6: Thickness = 1x, Width = 4, Length = 6 
    /// </summary>
    public class DimensionLabelArgs
    {
        private readonly Dimension _thickness;
        private readonly Dimension _width;
        private readonly Dimension _length;
        /// <summary>
        /// Set only by constructors that take that part; a false flag means the matching field
        /// holds only its default value.
        /// </summary>
        private readonly bool _hasT;
        private readonly bool _hasW;
        private readonly bool _hasL;
        /// <summary>
        /// Has no flag of its own: a non-null value is what marks a nominal thickness as present.
        /// </summary>
        private readonly NominalDimension _nomT; // An alternative representation of a dimension in thickness position
        private readonly string _text; // independent text, not nec. a dimension
        /// <summary>
        /// Left writable for SetHideThickness; it masks every thickness test except IsNominal, yet
        /// Equals and GetHashCode ignore it.
        /// </summary>
        private bool _hideThickness;
        
        public bool HideNominalLabel { get; set; }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DimensionLabelArgs"/> class. 
        /// </summary>
        public DimensionLabelArgs(NominalDimension nt, Dimension w, Dimension l)
        {
            // Nominal thickness needs no flag, so only the width and length flags are raised and
            // HasActualThickness stays false.
            _nomT = nt;
            _width = w;
            _hasW = (true);
            _length = l;
            _hasL = (true);
        }

        public DimensionLabelArgs(NominalDimension nt)
        {
            _nomT = nt;
        }

        public DimensionLabelArgs(Dimension t)
        {
            _thickness = t;
            _hasT = (true);
        }

        public DimensionLabelArgs(NominalDimension nt, string text)
        {
            _nomT = nt;
            _text = text;
        }

        /// <summary>
        /// Width x Length
        /// </summary>
        public DimensionLabelArgs(Dimension w, Dimension l)
        {
            _width = w;
            _hasW = (true);
            _length = l;
            _hasL = (true);
        }
        /// <summary>
        /// thickness x width x length
        /// </summary>
        public DimensionLabelArgs(Dimension t, Dimension w, Dimension l)
        {
            _thickness = t;
            _hasT = (true);
            _width = w;
            _hasW = (true);
            _length = l;
            _hasL = (true);
        }

        public DimensionLabelArgs(Dimension t, string text)
        {
            _thickness = t;
            _hasT = (true);
            _text = text;
        }

        public DimensionLabelArgs(string text)
        {
            _text = text;
        }

        public void SetHideThickness(bool hide)
        {
            _hideThickness = hide;
        }

        public bool HasDimensions
        {
            // A label built from a thickness alone and then hidden reports false, while a hidden
            // thickness beside a width still reports true.
            get { return HasAnyThickness || _hasW || _hasL; }
        }

        public bool IsNominal
        {
            // Ignores the hide switch, so a hidden nominal thickness still reports true here but
            // false from HasNominalThickness.
            get { return _nomT != null; }
        }

        public bool HasAnyThickness
        {
            get { return !_hideThickness && (_hasT || _nomT != null); }
        }

        public bool HasActualThickness
        {
            get { return !_hideThickness && _hasT; }
        }

        /// <summary>
        /// Returns the field whatever the hide switch or _hasT say, so it is meaningful only when
        /// HasActualThickness is true.
        /// </summary>
        public Dimension Thickness
        {
            get { return _thickness; }
        }


        public bool HasNominalThickness
        {
            get { return !_hideThickness && _nomT != null; }
        }

        public NominalDimension NomThickness
        {
            get { return _nomT; }
        }

        public bool HasWidth
        {
            get { return _hasW; }
        }

        public Dimension Width
        {
            get { return _width; }
        }

        public bool HasLength
        {
            get { return _hasL; }
        }

        public Dimension Length
        {
            get { return _length; }
        }

        public string Text
        {
            // Null text reads as an empty string here, though Equals still treats null and empty
            // text as different.
            get { return _text ?? string.Empty; }
        }

        public override bool Equals(Object obj)
        {
            if (obj == null || obj.GetType() != GetType())
            {
                return false;
            }
            var other = (DimensionLabelArgs)obj;
            // Nominal thickness must be the same instance, so two distinct nominal objects with
            // equal contents make the labels unequal.
            return _thickness == other._thickness &&
                _width == other._width && _length == other._length &&
                (
                 _hasT == other._hasT &&
                 _hasW == other._hasW && _hasL == other._hasL &&
                 ReferenceEquals(_nomT, other._nomT)
                 )
                 && HideNominalLabel == other.HideNominalLabel
                 && _text == other._text;
        }
        public override int GetHashCode()
        {
            // Null nominal thickness and null text are left out of the XOR; equal labels share one
            // nominal instance, so its hash keeps their codes equal.
            int code = _thickness.GetHashCode() ^
            _width.GetHashCode() ^ _length.GetHashCode() ^ _hasT.GetHashCode() ^ _hasW.GetHashCode() ^ HideNominalLabel.GetHashCode() ^ _hasL.GetHashCode();
            if (_nomT != null)
            {
                code ^= _nomT.GetHashCode();
            }
            if (_text != null)
            {
                code ^= _text.GetHashCode();
            }
            return code;
        }

    }

}
