#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line default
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
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Insights/_ModalDescargaDossier.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Insights__ModalDescargaDossier : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<string>
    {
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            WriteLiteral("\n<div class=\"modal-personalizado\" role=\"document\">\n    <div class=\"modal-content-personalizado\">\n        <div class=\"modal-personalizado-header\">\n            <span class=\"modal-title-personalizado fRegular\">");
#nullable restore
#line 5 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_ModalDescargaDossier.cshtml"
                                                        Write(RInsights.DescargaMaterial);

#line default
#line hidden
#nullable disable
            WriteLiteral("</span>\n        </div>\n        <div class=\"modal-personalizado-body modal-DescargaDossier-body\">\n            \n        </div>\n        <div class=\"modal-footer-personalizado\">\n            <button type=\"button\" class=\"boton-cerrar fMedium\" onclick=\"AbrirModalPersonalizado()\">");
#nullable restore
#line 12 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_ModalDescargaDossier.cshtml"
                                                                                            Write(Resources.RModalEmail.btnCerrar);

#line default
#line hidden
#nullable disable
            WriteLiteral("</button>\n        </div>\n    </div>\n\n</div>\n\n<script type=\"text/javascript\">\n    $(document).ready(function () {\n\n        CargarFormularioDynamics(\'.modal-personalizado-body\', \'");
#nullable restore
#line 21 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_ModalDescargaDossier.cshtml"
                                                                Write(Model);

#line default
#line hidden
#nullable disable
            WriteLiteral("');\n\n    })\n</script>\n\n\n");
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
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<string> Html { get; private set; } = default!;
        #nullable disable
    }
}
#pragma warning restore 1591
