// Stand-ins for outside libraries that the program imports with `using` and never calls:
// Microsoft Office's Excel interop, the Visual Basic PowerPacks and the SMS provider's XML helper.
// Empty namespace declarations, so the imports compile; none of them has a member.
namespace Microsoft.Office.Interop.Excel { }
namespace Microsoft.VisualBasic.PowerPacks { }
namespace Microsoft.VisualBasic.PowerPacks.Printing.Compatibility.VB6 { }
namespace BioteknoSmsXmlHelper { }
