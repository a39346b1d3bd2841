// A namespace that DomainConverter.cs names in a `using` line and whose types no file uses.
namespace ClpModel.Optimization { }
