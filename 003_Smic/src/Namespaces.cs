// Namespaces that files import and that hold no type of this program.
namespace Smic.Global { }
namespace Smic.Style { }
namespace Smic.Dialogs.SortForm { }
namespace Smic.Documents { }
namespace Smic.Book { }
namespace Smic.DataAccess { }
namespace Smic.Filters { }
namespace Smic.ElementLists.OtherElements { }
