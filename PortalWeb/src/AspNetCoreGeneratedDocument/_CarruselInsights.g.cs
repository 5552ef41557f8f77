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
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Insights/_CarruselInsights.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Insights__CarruselInsights : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<PortalWeb.Models.CarruselInsightsVM>
    {
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            WriteLiteral("\n");
#nullable restore
#line 3 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_CarruselInsights.cshtml"
  
    string publicationRouteNoticia = "/publicacion/";
    string publicationRouteDossier = "/Landing/";
    string publicationRouteCaseStudy = "/CaseStudy/";
    string pathImgNoticias = "Articulos/";
    string pathImgDossier = "LandingPages/{id}/";
    string pathImgCaseStudy = "CasosDeEstudio/{id}/";

#line default
#line hidden
#nullable disable
            WriteLiteral("<div class=\"loadNext\" data-func=\"\"></div>\n\n<div id=\"pnlCarruselInsights-inside\" class=\"seccion-container\">\n\n\t<div class=\"seccion-header d-flex\" >\n        <div class=\"d-flex header-left\">\n            <span class=\"titulo\">Insights</span><span class=\"material-icons horizontal-line\">horizontal_rule</span>\n        </div>\n");
#nullable restore
#line 16 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_CarruselInsights.cshtml"
         if (Model.VerTodosVisible)
        {

#line default
#line hidden
#nullable disable
            WriteLiteral("\t\t\t<a type=\"button\" style=\"display: flex;\" href=\"/publicaciones\">\n\t\t\t\t<div class=\"d-flex header-right\" style=\"align-items: center;\">\n\t\t\t\t\t<span class=\"fMedium\">");
#nullable restore
#line 19 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_CarruselInsights.cshtml"
                                   Write(RGlobal.VerTodos);

#line default
#line hidden
#nullable disable
            WriteLiteral("</span><span class=\"material-icons ms-4\">east</span>\n\t\t\t\t</div>\n\t\t\t</a>\n");
#nullable restore
#line 22 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_CarruselInsights.cshtml"
        }

#line default
#line hidden
#nullable disable
            WriteLiteral(@"    </div>
    <div class=""d-flex"">
		<!-- Slider main container -->
		<div class=""swiper-container"">
			<!-- Additional required wrapper -->
			<div class=""swiper-wrapper"">

");
#nullable restore
#line 32 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_CarruselInsights.cshtml"
                 foreach (Insight insight in Model.items)
                {
                    string url = string.Empty;
                    string titleId = string.Empty;
                    string publicationRoute = string.Empty;

                    switch (insight.TipoPublicacion)
                    {
                        case "Article":
                            url = Model.RutaBaseImagenes + pathImgNoticias;
                            publicationRoute = publicationRouteNoticia;
                            titleId = RGlobal.Articulo;
                            break;
                        case "Dossier":
                            url = Model.RutaBaseImagenes + pathImgDossier;
                            publicationRoute = publicationRouteDossier;
                            titleId = RGlobal.Dossier;
                            break;
                        case "CaseStudy":
                            url = Model.RutaBaseImagenes + pathImgCaseStudy;
                            publicationRoute = publicationRouteCaseStudy;
                            titleId = RGlobal.CasoEstudio;
                            break;
                    }

                    url = url.Replace("{id}", insight.Id.ToString());

                    string srcImg300, srcImg640, srcImg1000;

                    if (insight.Picture != null)
                    {
                        var namePicture = insight.Picture.LastIndexOf(".") > -1 ? insight.Picture.Substring(0, insight.Picture.LastIndexOf(".")) : insight.Picture;
                        string versionPicture = string.Empty;
                        if (insight.Picture.LastIndexOf("?v=") > -1)
                        {
                            versionPicture = insight.Picture.Substring(insight.Picture.LastIndexOf("?v="));
                        }
                        srcImg300 = url + namePicture + "_300.webp" + versionPicture;
                        srcImg640 = url + namePicture + "_640.webp" + versionPicture;
                        srcImg1000 = url + namePicture + "_1000.webp" + versionPicture;
                    }
                    else
                    {
                        srcImg300 = "/Images/default-content-image_300.webp";
                        srcImg640 = "/Images/default-content-image_640.webp";
                        srcImg1000 = "/Images/default-content-image_1000.webp";
                    }

#line default
#line hidden
#nullable disable
            WriteLiteral(@"					<!-- Slide -->		
					<div class=""swiper-slide swiper-slide-insights"">
						<a");
            BeginWriteAttribute("href", " href=\"", 2814, "\"", 2848, 1);
#nullable restore
#line 77 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_CarruselInsights.cshtml"
WriteAttributeValue("", 2821, publicationRoute + insight.Route, 2821, 27, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" target=\"_blank\">\n\t\t\t\t\t\t<div class=\"picture\">\n\t\t\t\t\t\t\t\t<img class=\"lazy\"");
            BeginWriteAttribute("src", " src=\"", 2920, "\"", 2934, 1);
#nullable restore
#line 79 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_CarruselInsights.cshtml"
WriteAttributeValue("", 2926, srcImg300, 2926, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" data-srcset=\"");
#nullable restore
#line 79 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_CarruselInsights.cshtml"
                                                                Write(srcImg640);

#line default
#line hidden
#nullable disable
            WriteLiteral(" 640w\" data-sizes=\"640px\"");
            BeginWriteAttribute("alt", " alt=\"", 2982, "\"", 3013, 1);
#nullable restore
#line 79 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_CarruselInsights.cshtml"
WriteAttributeValue("", 2988, insight.Picture_Description, 2988, 25, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" />\n\t\t\t\t\t\t</div>\n\t\t\t\t\t\t<div class=\"detail\">\n\t\t\t\t\t\t\t<div class=\"detail-header\">\n\t\t\t\t\t\t\t\t<span style=\"color: var(--base-color-tertiary);\">");
#nullable restore
#line 83 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_CarruselInsights.cshtml"
                                                                         Write(titleId.ToUpper());

#line default
#line hidden
#nullable disable
            WriteLiteral(" | </span>\n\t\t\t\t\t\t\t\t<span");
            BeginWriteAttribute("style", " style=\"", 3196, "\"", 3204, 0);
            EndWriteAttribute();
            WriteLiteral(">");
#nullable restore
#line 84 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_CarruselInsights.cshtml"
                                                         Write(insight.AreasPracticas?.Replace(";", " - ").ToUpper());

#line default
#line hidden
#nullable disable
            WriteLiteral("</span> ");
            WriteLiteral("\n\t\t\t\t\t\t\t</div>\n\t\t\t\t\t\t\t<div class=\"detail-content-title fBold\" >\n\t\t\t\t\t\t\t\t");
#nullable restore
#line 88 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_CarruselInsights.cshtml"
                           Write(insight.Titulo);

#line default
#line hidden
#nullable disable
            WriteLiteral("\n\t\t\t\t\t\t\t</div>\n\t\t\t\t\t\t\t<div class=\"detail-content-header removeStyles\">\n\t\t\t\t\t\t\t\t");
#nullable restore
#line 91 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_CarruselInsights.cshtml"
                           Write(Html.Raw(insight.Copete));

#line default
#line hidden
#nullable disable
            WriteLiteral("\n\t\t\t\t\t\t\t</div>\n\t\t\t\t\t\t\t<div class=\"detail-footer d-flex\" style=\"justify-content: space-between;\">\n\t\t\t\t\t\t\t\t<div class=\"detail-footer-content d-flex\" >\n\t\t\t\t\t\t\t\t\t");
#nullable restore
#line 94 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_CarruselInsights.cshtml"
                               Write(insight.FechaPublicacion.ToUpper());

#line default
#line hidden
#nullable disable
            WriteLiteral("\n\t\t\t\t\t\t\t\t</div>\n");
            WriteLiteral("\t\t\t\t\t\t\t</div>\n\t\t\t\t\t\t</div>\n\t\t\t\t\t\t</a>\n\t\t\t\t\t</div>\t\t\t\n");
#nullable restore
#line 100 "D:\Projects\Portal_Quadadex_20250603 - Produccion\PortalWeb\PortalWeb\PortalWeb\Views\Insights\_CarruselInsights.cshtml"
                }

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
			</div>

			<!-- If we need pagination -->
			<!-- <div class=""swiper-pagination""></div> -->
			<!-- If we need navigation buttons -->
			<div class=""swiper-button-container"">
				<div class=""swiper-button-prev""><span style=""margin-left: 5px;"" class=""material-icons"">arrow_left</span><span style=""margin-left: -20px;"" class=""material-icons"">arrow_left</span></div>
				<div class=""swiper-button-next""><span style=""margin-right: -20px;"" class=""material-icons"">arrow_right</span><span style=""margin-right: 5px;"" class=""material-icons"">arrow_right</span></div>
			</div>
			<!-- If we need scrollbar -->
			<!-- <div class=""swiper-scrollbar""></div> -->
		</div>
    </div>

</div>

<script type=""text/javascript"">
    $(document).ready(function () {

		AnimacionCarruselInsights();
        lazyLoadInstance.update();

        //scroll.update();
		//document.querySelector('#pnlCarruselInsights-inside').querySelectorAll('.animate, .animateL').forEach(el => { obsAnimation.observe(el) });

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
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<PortalWeb.Models.CarruselInsightsVM> Html { get; private set; } = default!;
        #nullable disable
    }
}
#pragma warning restore 1591
