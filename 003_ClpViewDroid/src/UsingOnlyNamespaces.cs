// Namespaces that this part's files name in `using` lines and whose types no file uses.
namespace ClpCore.DataModel.Diagrams { }
namespace ClpCore.MillwrightModes.PartModes { }
namespace ClpViewModel.MillModes.Strings { }
namespace ClpModel.Primitive { }
namespace ClpModel.V2 { }
namespace Java.Interop { }
namespace Android.Graphics.Drawables { }
namespace Android.Support.V4.Widget { }
namespace Android.Views.Animations { }
