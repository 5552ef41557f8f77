#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line default
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Abstractions;
    using Microsoft.AspNetCore.Mvc.Diagnostics;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Razor;
    using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
#line 9 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable restore
    using System.Net.Mail;

#line default
#line hidden
#nullable disable
    using global::System;
    using global::System.IO;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Builder;
    using global::Microsoft.AspNetCore.Hosting;
    using global::Microsoft.AspNetCore.Http;
    using global::Microsoft.AspNetCore.Routing;
    using global::Microsoft.Extensions.Configuration;
    using global::PortalWeb;
    using global::PortalWeb.BLL;
    using global::PortalWeb.Models;
    using global::PortalWeb.Translate;
    using global::PortalWeb.DAL;
#line 4 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\_ViewImports.cshtml"
    using Resources;

#line default
#line hidden
#nullable restore
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Insights/_BuscadorInsights.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Insights__BuscadorInsights : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<PortalWeb.Models.QInsights>
    {
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("class", new global::Microsoft.AspNetCore.Html.HtmlString("d-flex flex-column modulo-form"), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("onsubmit", new global::Microsoft.AspNetCore.Html.HtmlString("BuscarInsights(); return false;"), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_2 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "_ValidationScriptsPartial", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private string __tagHelperStringValueBuffer;
        private Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        private Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        private Microsoft.AspNetCore.Mvc.TagHelpers.FormTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_FormTagHelper;
        private Microsoft.AspNetCore.Mvc.TagHelpers.RenderAtEndOfFormTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper;
        private Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper;
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            WriteLiteral("\n");
#nullable restore
#line 3 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_BuscadorInsights.cshtml"
  
    string identif = "Insights";

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
<div class=""modulo-header d-flex"">
    <img class=""lazy"" src=""/images/secciones/FondoGeneral2_600.webp"" data-srcset=""/images/secciones/FondoGeneral2_600.webp 600w, /images/secciones/FondoGeneral2_800.webp 800w,
         /images/secciones/FondoGeneral2_1200.webp 1200w, /images/secciones/FondoGeneral2_1900.webp 1900w""
         data-sizes=""(max-width: 600px) 600px, (max-width: 992px) 800px, (max-width: 1300px) 1200px, 1900px"" alt=""Insights"" />
    <div class=""d-flex modulo-content"">
        <div class=""fLight modulo-titulo""");
            BeginWriteAttribute("style", " style=\"", 600, "\"", 608, 0);
            EndWriteAttribute();
            WriteLiteral(">Insights</div>\n        ");
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("form", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "40345153e99e9caa708a04d444ede4667f2137d4d306c57a5ef463ec5f0801ee5887", async() => {
                WriteLiteral(@"
            <input type=""hidden"" id=""NroPag"" name=""NroPag"" value=""1"">
            ");
#nullable restore
#line 19 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_BuscadorInsights.cshtml"
       Write(Html.HiddenFor(model => model.Profesionales, new { id = "hProfesional" + identif, IncludeHidden = "IncludeHidden" }));

#line default
#line hidden
#nullable disable
                WriteLiteral(@"
            <div class=""d-flex modulo-row"">
                <div class=""input-container w400"">
                    ");
#nullable restore
#line 22 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_BuscadorInsights.cshtml"
               Write(Html.TextBoxFor(model => model.Palabras, new { @class = "input", placeholder = @RInsights.Palabras }));

#line default
#line hidden
#nullable disable
                WriteLiteral("\n                </div>\n                ");
#nullable restore
#line 24 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_BuscadorInsights.cshtml"
           Write(Html.HiddenFor(model => model.AreaPractica, new { id = "hAreas" + identif, IncludeHidden = "IncludeHidden" }));

#line default
#line hidden
#nullable disable
                WriteLiteral("\n                <div");
                BeginWriteAttribute("id", " id=\"", 1323, "\"", 1346, 2);
                WriteAttributeValue("", 1328, "pnlAreas", 1328, 8, true);
#nullable restore
#line 25 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_BuscadorInsights.cshtml"
WriteAttributeValue("", 1336, identif, 1336, 10, false);

#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                WriteLiteral(@" class=""input-container w400"">
                    <div class=""skeleton input""></div>
                </div>
            </div>
            <div class=""d-flex modulo-row"">
                ");
#nullable restore
#line 29 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_BuscadorInsights.cshtml"
           Write(Html.HiddenFor(model => model.Tipo, new { id = "hTipo" + identif, IncludeHidden = "IncludeHidden" }));

#line default
#line hidden
#nullable disable
                WriteLiteral("\n                <div");
                BeginWriteAttribute("id", " id=\"", 1650, "\"", 1672, 2);
                WriteAttributeValue("", 1655, "pnlTipo", 1655, 7, true);
#nullable restore
#line 30 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_BuscadorInsights.cshtml"
WriteAttributeValue("", 1662, identif, 1662, 10, false);

#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                WriteLiteral(@" class=""input-container w400"">
                    <div class=""skeleton input""></div>
                </div>
                <div class=""d-flex w400"" style=""flex-wrap: wrap;"">
                  <div class=""input-container w190 date position-relative"">
                        <input type=""datetime"" name=""FechaDesde"" id=""FechaDesde"" readonly class=""input""");
                BeginWriteAttribute("placeholder", " placeholder=\"", 2028, "\"", 2056, 1);
#nullable restore
#line 34 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_BuscadorInsights.cshtml"
WriteAttributeValue("", 2042, RGlobal.Desde, 2042, 14, false);

#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                WriteLiteral(@">
                        <div class=""input-group-addon""><span class=""material-icons"">calendar_month</span></div>
                  </div>
                    <div class=""input-container w190 date position-relative"">
                        <input type=""datetime"" name=""FechaHasta"" id=""FechaHasta"" readonly class=""input""");
                BeginWriteAttribute("placeholder", " placeholder=\"", 2377, "\"", 2405, 1);
#nullable restore
#line 37 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_BuscadorInsights.cshtml"
WriteAttributeValue("", 2391, RGlobal.Hasta, 2391, 14, false);

#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                WriteLiteral(@">
                        <div class=""input-group-addon""><span class=""material-icons"">calendar_month</span></div>
                  </div>
                </div>
            </div>
            <div><button type=""submit"" class=""btn btn-primary btn-border btn-transparent shadow-none"" >");
#nullable restore
#line 41 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_BuscadorInsights.cshtml"
                                                                                                    Write(RGlobal.Buscar);

#line default
#line hidden
#nullable disable
                WriteLiteral("</button></div>\n        ");
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_FormTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.FormTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_FormTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.RenderAtEndOfFormTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper);
            BeginAddHtmlAttributeValues(__tagHelperExecutionContext, "id", 2, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            AddHtmlAttributeValue("", 643, "frmBusqueda", 643, 11, true);
#nullable restore
#line 15 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_BuscadorInsights.cshtml"
AddHtmlAttributeValue("", 654, identif, 654, 10, false);

#line default
#line hidden
#nullable disable
            EndAddHtmlAttributeValues(__tagHelperExecutionContext);
            __tagHelperExecutionContext.AddHtmlAttribute(__tagHelperAttribute_0);
            __tagHelperExecutionContext.AddHtmlAttribute(__tagHelperAttribute_1);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral(@"
    </div>

    <div class=""modulo-result-content""");
            BeginWriteAttribute("style", " style=\"", 2787, "\"", 2795, 0);
            EndWriteAttribute();
            WriteLiteral(">\n        <div class=\"fLight modulo-titulo\"");
            BeginWriteAttribute("style", " style=\"", 2839, "\"", 2847, 0);
            EndWriteAttribute();
            WriteLiteral(">");
#nullable restore
#line 47 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_BuscadorInsights.cshtml"
                                                       Write(RGlobal.ResultadoBusqueda);

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\n        <div class=\"d-flex\" style=\"margin-bottom: 10px;\">\n            <span id=\"nroResultados\"></span>&nbsp;");
#nullable restore
#line 49 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_BuscadorInsights.cshtml"
                                            Write(RGlobal.ResultadoBusquedaTexto);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
        </div>
        <div class=""d-flex"" style=""margin-bottom: 30px;"">
            <span id=""datosBusqueda"" style=""font-size: var(--v24px);""></span>
        </div>
        <div><button type=""button"" class=""btn btn-primary btn-border btn-transparent shadow-none"" onclick=""VolverAlBuscador();"">");
#nullable restore
#line 53 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_BuscadorInsights.cshtml"
                                                                                                                                      Write(RGlobal.BuscarNuevo);

#line default
#line hidden
#nullable disable
            WriteLiteral("</button></div>\n    </div>\n\n</div>\n\n<div class=\"loadNext\" data-func=\"\"></div>\n\n");
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "40345153e99e9caa708a04d444ede4667f2137d4d306c57a5ef463ec5f0801ee14466", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_2.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_2);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\n\n<script type=\"text/javascript\">\n\t$(document).ready(function () {\n\n        ObtenerSearchParams(\'");
#nullable restore
#line 64 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_BuscadorInsights.cshtml"
                        Write(identif);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"');
        InicializarCombosBusqueda();
        InicializarDatePickers();
        lazyLoadInstance.update();
        //document.querySelector('#pnlBuscador').querySelectorAll('.animate, .animateL').forEach(el => { obsAnimation.observe(el) });
        //scroll.update();

	})
</script>");
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.Extensions.Configuration.IConfiguration Configuration { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<PortalWeb.Models.QInsights> Html { get; private set; } = default!;
        #nullable disable
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        #nullable restore
    }
}
#pragma warning restore 1591
