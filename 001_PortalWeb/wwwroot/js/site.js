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

// Events and news (issue 5)
// Search forms of /events and /novedades-y-eventos (Shared/_BuscadorContenido, identif Eventos or
// Novedades): area combo, date pickers, and the filters a "see all" link passes (?hAreas=,
// ?hProfesional=), which search at once; otherwise the initial content is shown.
function InicializarBuscadorContenido(identif) {
    var params = new URLSearchParams(location.search);
    var filtrado = false;
    ['hAreas', 'hProfesional'].forEach(function (p) {
        if (params.get(p)) { $('#' + p + identif).val(params.get(p)); filtrado = true; }
    });
    $('#frmBusqueda' + identif + ' .date input').datepicker({ format: 'dd/mm/yyyy', language: $('html').attr('lang'), autoclose: true, clearBtn: true });
    $.get('/AreasPracticas/ObtenerComboAreas', { identif: 'ddlAreas' + identif }).done(function (html) {
        $('#pnlAreas' + identif).html(html).find('select').val($('#hAreas' + identif).val())
            .on('change', function () { $('#hAreas' + identif).val(this.value); });
    }).always(function () {
        if (filtrado) BuscarContenido(identif);
        else NuevaBusquedaContenido(identif);
    });
}

// Loads the first page of results into #pnlResultados{identif}, with their count and the filters used.
function BuscarContenido(identif) {
    var $form = $('#frmBusqueda' + identif);
    var $panel = $('#pnlResultados' + identif);
    var filtros = [$form.find('[name=Palabras]').val(), $('#hAreas' + identif).val() ? $('#ddlAreas' + identif + ' option:selected').text() : '',
        $.grep([$form.find('[name=FechaDesde]').val(), $form.find('[name=FechaHasta]').val()], Boolean).join(' - ')];
    CargarSeccion($panel, $form.data('buscar'), $form.serialize()).done(function () {
        $('#nroResultados').text($panel.find('[data-total]').data('total') || 0);
        $('#datosBusqueda').text($.grep(filtros, Boolean).join(' | '));
        $('#resultado' + identif).show();
    });
    var idProfesional = $('#hProfesional' + identif).val();
    if (idProfesional) $.getJSON('/Profesionales/ObtenerProfesional', { idProfesional: idProfesional }).done(function (nombre) {
        filtros.push(nombre);
        $('#datosBusqueda').text($.grep(filtros, Boolean).join(' | '));
    });
}

// Clears the form and shows the initial content again.
function NuevaBusquedaContenido(identif) {
    var $form = $('#frmBusqueda' + identif);
    $form[0].reset();
    $form.find('input[type=hidden]:not([name=NroPag])').val('');
    $('#resultado' + identif).hide();
    var $panel = $('#pnlResultados' + identif);
    CargarSeccion($panel, $panel.data('inicial'), 'NroPag=1');
}

// Agenda of an event: the chosen day's entries (the placeholder option stands for day 1).
$(document).on('change', '#ddlAgenda', function () {
    CargarSeccion('#pnlDetalleAgenda', '/Eventos/GetDetalleAgenda', 'idAgenda=' + (this.value || $(this).find('option').eq(1).val()));
});

// Practice areas and professionals (issue 6)

// Podcasts and awards (issue 7)

// Share by e-mail and read aloud (issue 9)

// Firm pages and careers (issue 10)
