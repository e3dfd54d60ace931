// Namespaces that some sources import but that hold nothing the library uses.
namespace Lanromex.DiagNow.Shared { }
namespace Lanromex.DiagNow.Design.Components.Text { }
namespace Lanromex.DiagNow.Design.Components.Loaders { }
