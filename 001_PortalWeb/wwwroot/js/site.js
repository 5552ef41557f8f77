// Loader: every element with data-url is filled by an XHR to that address (jQuery sends
// X-Requested-With, which the [AjaxOnly] actions need). An empty answer hides the element.
// Sections inside a loaded section are loaded in turn.
function CargarSecciones(raiz) {
    $(raiz || document).find('[data-url]').each(function () {
        var url = $(this).attr('data-url');
        $(this).removeAttr('data-url');
        CargarSeccion(this, url);
    });
}

// Fills el with the answer of url for the query datos (a serialised form, or nothing); el
// remembers both, so that its pager can ask for another page.
function CargarSeccion(el, url, datos) {
    var $el = $(el);
    $el.addClass('panel-cargado').data('carga', { url: url, datos: datos || '' });
    return $.ajax({ url: url, data: datos || '', cache: false }).done(function (html) {
        $el.html(html).toggle($.trim(html) !== '');
        CargarSecciones($el);
        if (window.lazyLoadInstance) lazyLoadInstance.update();
    });
}

// A pager link reloads the nearest loaded panel with NroPag set to its page.
$(document).on('click', '[data-pagina]', function (e) {
    e.preventDefault();
    var $panel = $(this).closest('.panel-cargado');
    var carga = $panel.data('carga');
    var datos = new URLSearchParams(carga.datos);
    datos.set('NroPag', $(this).data('pagina'));
    CargarSeccion($panel, carga.url, datos.toString());
});

var lazyLoadInstance;

$(function () {
    lazyLoadInstance = new LazyLoad({ elements_selector: '.lazy' });
    CargarSecciones();
});

// With an address, loads it into the page's modal and shows it; without one, closes the modal.
function AbrirModalPersonalizado(url) {
    var $modal = $('#modalPersonalizado');
    if (!url) {
        $modal.hide().empty();
        return;
    }
    CargarSeccion($modal, url);
}

// Puts the marketing form formId into the element selector (the forms service is set in
// AppSettings:URL_FORMULARIOS).
function CargarFormularioDynamics(selector, formId) {
    var src = $('body').data('formularios') + encodeURIComponent(formId);
    $(selector).html($('<iframe class="formulario-dynamics"></iframe>').attr('src', src));
}

function AnimacionCarruselInsights() {
    new Swiper('#pnlCarruselInsights-inside .swiper-container', {
        slidesPerView: 'auto',
        spaceBetween: 20,
        navigation: { nextEl: '.swiper-button-next', prevEl: '.swiper-button-prev' }
    });
}

// Insights (issue 4)

// Runs the search of the insights form: loads the results panel, shows the total and the
// filters chosen, and hides the form and the initial panels until VolverAlBuscador.
function BuscarInsights() {
    var $form = $('#frmBusquedaInsights'), $panel = $('#pnlResultadosInsights');
    $form.find('#NroPag').val(1);
    var filtros = [$form.find('[name=Palabras]').val(), NombreFiltro('Areas'), NombreFiltro('Tipo'),
        NombreFiltro('Profesional'), $('#FechaDesde').val(), $('#FechaHasta').val()];
    $('#datosBusqueda').text(filtros.filter(Boolean).join(' | '));
    CargarSeccion($panel, '/Insights/ObtenerInsightsPorParams', $form.serialize()).done(function () {
        $('#nroResultados').text($panel.find('[data-total]').data('total') || 0);
        $form.addClass('d-none'); // hide() loses to Bootstrap's d-flex
        $('#pnlContenidoInicialInsights').hide();
        $('.modulo-result-content').show();
    });
}

// The name of the value of the hidden field h{cosa}Insights: the combo's text, else the name
// found by ObtenerSearchParams.
function NombreFiltro(cosa) {
    var $h = $('#h' + cosa + 'Insights'), valor = $h.val();
    var $opcion = $('#pnl' + cosa + 'Insights option').filter(function () { return valor && this.value === valor; });
    return valor ? ($opcion.text() || $h.data('nombre') || '') : '';
}

function VolverAlBuscador() {
    $('#frmBusquedaInsights').removeClass('d-none');
    $('.modulo-result-content').hide();
    $('#pnlResultadosInsights').hide().empty();
    $('#pnlContenidoInicialInsights').show();
}

// hTipo, hAreas and hProfesional in the address (the "see all" links) preset the filters and
// run the search, once the names of the area and the professional are known.
function ObtenerSearchParams(identif) {
    var q = new URLSearchParams(location.search), buscar = false;
    $('.modulo-result-content').hide();
    ['Tipo', 'Areas', 'Profesional'].forEach(function (cosa) {
        if (q.get('h' + cosa)) { $('#h' + cosa + identif).val(q.get('h' + cosa)); buscar = true; }
    });
    if (!buscar) return;
    var nombre = function (cosa, url, datos) {
        return datos[Object.keys(datos)[0]] && $.getJSON(url, datos).done(function (n) { $('#h' + cosa + identif).data('nombre', n); });
    };
    $.when(nombre('Areas', '/AreasPracticas/ObtenerNombreAreaPractica', { idArea: q.get('hAreas') }),
        nombre('Profesional', '/Profesionales/ObtenerProfesional', { idProfesional: (q.get('hProfesional') || '').split(',')[0] }))
        .always(BuscarInsights);
}

// The combos of areas and types; the choice goes to the hidden field the form sends.
function InicializarCombosBusqueda() {
    [['Areas', '/AreasPracticas/ObtenerComboAreas'], ['Tipo', '/Insights/ObtenerComboTipo']].forEach(function (c) {
        var $h = $('#h' + c[0] + 'Insights');
        $('#pnl' + c[0] + 'Insights').load(c[1] + '?identif=cbo' + c[0] + 'Insights', function () {
            $(this).find('select').val($h.val()).on('change', function () { $h.val(this.value); });
        });
    });
}

function InicializarDatePickers() {
    $('#FechaDesde, #FechaHasta').datepicker({ format: 'dd/mm/yyyy', language: $('html').attr('lang'), autoclose: true, clearBtn: true });
}

// Events and news (issue 5)

// Practice areas and professionals (issue 6)

// Podcasts and awards (issue 7)

// Share by e-mail and read aloud (issue 9)

// Firm pages and careers (issue 10)
