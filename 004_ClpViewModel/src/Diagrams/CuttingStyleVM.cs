/*
 * Describes one cutting geometry style for a chooser: its display name, whether the diagram can
 * use it, and a selection flag the caller sets; a null name is rejected.
 */
using System;
using ClpModel;

namespace ClpViewModel.Diagrams 
{
    public class CuttingStyleVM
    {
        public CuttingStyleVM(GeometryStyle geoStyle, String name, Boolean isAvailable)
        {
            if ( name == null )
            {
                throw new ArgumentNullException("name");
            }
            GeoStyle = geoStyle;
            Name = name;
            IsAvailable = isAvailable;
        }

        public String Name { get; private set; }
        public Boolean IsAvailable { get; private set; }
        public Boolean IsSelected { get; set; }
        public GeometryStyle GeoStyle { get; private set;  }
    }
}
