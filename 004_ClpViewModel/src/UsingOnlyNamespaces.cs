// A namespace that PartDetailVM.cs names in a `using` line and whose types no file uses.
namespace ClpModel.Extensions { }
