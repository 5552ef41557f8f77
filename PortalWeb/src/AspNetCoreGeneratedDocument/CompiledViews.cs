// Registers the three views that ship compiled (no .cshtml), so that MVC finds them by path.
using Microsoft.AspNetCore.Razor.Hosting;

[assembly: RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Views_Insights__BuscadorInsights), "mvc.1.0.view", "/Views/Insights/_BuscadorInsights.cshtml")]
[assembly: RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Views_Insights__CarruselInsights), "mvc.1.0.view", "/Views/Insights/_CarruselInsights.cshtml")]
[assembly: RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Views_Insights__ModalDescargaDossier), "mvc.1.0.view", "/Views/Insights/_ModalDescargaDossier.cshtml")]
