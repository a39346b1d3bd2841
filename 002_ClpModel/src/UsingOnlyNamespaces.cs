// Namespaces that files of this part name in `using` lines and whose types no file uses.
namespace Clp.ListOptimizerService { }
namespace Clp.UserSettingService { }
namespace Clp.Layout { }
namespace Clp.Helpers { }
namespace Clp.Fields { }
