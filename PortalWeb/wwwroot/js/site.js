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
// AppSettings:URL_FORMULARIOS); the values of campos, if any, are sent with the form.
function CargarFormularioDynamics(selector, formId, campos) {
    var src = $('body').data('formularios') + encodeURIComponent(formId) + (campos ? '?' + $.param(campos) : '');
    $(selector).html($('<iframe class="formulario-dynamics"></iframe>').attr('src', src));
}

function AnimacionCarruselInsights() {
    new Swiper('#pnlCarruselInsights-inside .swiper-container', {
        slidesPerView: 'auto',
        spaceBetween: 20,
        navigation: { nextEl: '.swiper-button-next', prevEl: '.swiper-button-prev' }
    });
}

// Runs the search of the insights form: loads the results panel, shows the total and the
// filters chosen, and hides the form and the initial panels until VolverAlBuscador.
function BuscarInsights() {
    var $form = $('#frmBusquedaInsights'), $panel = $('#pnlResultadosInsights');
    $form.find('#NroPag').val(1);
    var filtros = [$form.find('[name=Palabras]').val(), NombreFiltro('Areas', 'Insights'), NombreFiltro('Tipo', 'Insights'),
        NombreFiltro('Profesional', 'Insights'), $('#FechaDesde').val(), $('#FechaHasta').val()];
    $('#datosBusqueda').text(filtros.filter(Boolean).join(' | '));
    CargarSeccion($panel, '/Insights/ObtenerInsightsPorParams', $form.serialize()).done(function () {
        $('#nroResultados').text($panel.find('[data-total]').data('total') || 0);
        $form.addClass('d-none'); // hide() loses to Bootstrap's d-flex
        $('#pnlContenidoInicialInsights').hide();
        $('.modulo-result-content').show();
    });
}

// The name of the value of the hidden field h{cosa}{identif}: the combo's text, else the name
// found by ObtenerSearchParams.
function NombreFiltro(cosa, identif) {
    var $h = $('#h' + cosa + identif), valor = $h.val();
    var $opcion = $('#pnl' + cosa + identif + ' option').filter(function () { return valor && this.value === valor; });
    return valor ? ($opcion.text() || $h.data('nombre') || '') : '';
}

function VolverAlBuscador() {
    $('#frmBusquedaInsights').removeClass('d-none');
    $('.modulo-result-content').hide();
    $('#pnlResultadosInsights').hide().empty();
    $('#pnlContenidoInicialInsights').show();
}

// hTipo, hAreas and hProfesional in the address (the "see all" links) preset the filters of the
// form identif and run its search (buscar, by default the insights'), once the names of the
// type, the area and the professional are known. Says whether a filter was preset.
function ObtenerSearchParams(identif, buscar) {
    var q = new URLSearchParams(location.search), preset = false;
    $('.modulo-result-content').hide();
    ['Tipo', 'Areas', 'Profesional'].forEach(function (cosa) {
        var $h = $('#h' + cosa + identif);
        if (q.get('h' + cosa) && $h.length) { $h.val(q.get('h' + cosa)); preset = true; }
    });
    if (!preset) return false;
    var nombre = function (cosa, url, datos, leer) {
        var $h = $('#h' + cosa + identif);
        return $h.val() && $.get(url, datos).done(function (r) { $h.data('nombre', leer ? leer(r) : r); });
    };
    $.when(nombre('Areas', '/AreasPracticas/ObtenerNombreAreaPractica', { idArea: q.get('hAreas') }),
        nombre('Profesional', '/Profesionales/ObtenerProfesional', { idProfesional: (q.get('hProfesional') || '').split(',')[0] }),
        nombre('Tipo', '/Insights/ObtenerComboTipo', { identif: 'cboTipo' }, function (combo) {
            return $('<div>').html(combo).find('option[value="' + q.get('hTipo') + '"]').text();
        }))
        .always(function () { (buscar || BuscarInsights)(identif); });
    return true;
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

// Date pickers (dd/mm/yyyy, in the page's language) on the inputs selected, by default the
// insights form's dates.
function InicializarDatePickers(selector) {
    $(selector || '#FechaDesde, #FechaHasta').datepicker({ format: 'dd/mm/yyyy', language: $('html').attr('lang'), autoclose: true, clearBtn: true });
}

// Search forms of /events, /novedades-y-eventos and /podcast (Shared/_BuscadorEventosNovedades,
// identif Eventos, Novedades or Podcast): area combo, date pickers, and the filters a "see all"
// link passes, which search at once (ObtenerSearchParams); otherwise the initial content is shown.
function InicializarBuscadorContenido(identif) {
    InicializarDatePickers('#frmBusqueda' + identif + ' .date input');
    $.get('/AreasPracticas/ObtenerComboAreas', { identif: 'ddlAreas' + identif }).done(function (html) {
        $('#pnlAreas' + identif).html(html).find('select').val($('#hAreas' + identif).val())
            .on('change', function () { $('#hAreas' + identif).val(this.value); });
    });
    if (!ObtenerSearchParams(identif, BuscarContenido)) NuevaBusquedaContenido(identif);
}

// Loads the first page of results into #pnlResultados{identif}, with their count and the filters used.
function BuscarContenido(identif) {
    var $form = $('#frmBusqueda' + identif);
    var $panel = $('#pnlResultados' + identif);
    var filtros = [$form.find('[name=Palabras]').val(), NombreFiltro('Areas', identif), NombreFiltro('Profesional', identif),
        $.grep([$form.find('[name=FechaDesde]').val(), $form.find('[name=FechaHasta]').val()], Boolean).join(' - ')];
    CargarSeccion($panel, $form.data('buscar'), $form.serialize()).done(function () {
        $('#nroResultados').text($panel.find('[data-total]').data('total') || 0);
        $('#datosBusqueda').text($.grep(filtros, Boolean).join(' | '));
        $('#resultado' + identif).show();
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

// Professionals' search (form frmBusqueda{identif}): loads the results of its filters into
// pnlResultados{identif}; with mostrar, the form gives way to the count and the filters chosen.
function BuscarProfesionales(identif, mostrar) {
    var $form = $('#frmBusqueda' + identif);
    $form.find('[name=NroPag]').val(1);
    CargarSeccion($('#pnlResultados' + identif), '/Profesionales/GetProfesionalesByParams', $form.serialize()).done(function () {
        if (!mostrar) return;
        var filtros = $form.find('select').filter(function () { return this.value; }).map(function () { return $(this).find(':selected').text(); }).get();
        $('#nroResultados').text($('#pnlResultados' + identif + ' [data-total]').data('total'));
        $('#datosBusqueda').text([$form.find('[name=Palabras]').val()].concat(filtros).filter(Boolean).join(' | '));
        NuevaBusquedaProfesionales(identif);
    });
}

// Switches between the form and the result's count.
function NuevaBusquedaProfesionales(identif) {
    $('#frmBusqueda' + identif + ', #pnlBuscador' + identif + ' .modulo-result-content').toggle();
}


// Awards' filters: a combo of a form with data-destino reloads that panel from the form's
// data-accion with the form's values (area on the awards page, year in an area's panel).
$(document).on('change', 'form[data-destino] select', function () {
    var $form = $(this.form);
    CargarSeccion($form.data('destino'), $form.data('accion'), $form.serialize());
});

var itemCompartido, audioLeido;

// Opens the share form in the page's modal for the item (tipo: Articulo, Dossier, CasoEstudio,
// Novedad or Evento); the content sent is the current page's title and address, as plain text.
function AbrirCompartirPorEmail(idItem, tipo) {
    itemCompartido = { IdItem: idItem, Tipo: tipo, Contenido: document.title + ' ' + location.href };
    AbrirModalPersonalizado('/Home/ModalCompartirPorEmail');
}

// Called by the loaded modal: fills in the item, then posts the form with the captcha's response
// to CompartirPorEmail and shows its answer.
function PrepararCompartirPorEmail(selector) {
    var $form = $(selector);
    $.each(itemCompartido || {}, function (campo, valor) { $form.find('[name=' + campo + ']').val(valor); });
    $.validator.unobtrusive.parse($form);
    $form.on('submit', function (e) {
        e.preventDefault();
        if (!$form.valid()) return;
        var mostrar = function (r) {
            $('#respuestaCompartir').text(r.success ? $form.data('enviado') : r.message || $form.data('error')).toggleClass('text-danger', !r.success);
            if (r.success) $form.find(':input').prop('disabled', true); else if (window.grecaptcha) grecaptcha.reset();
        };
        $.post('/Home/CompartirPorEmail', $form.serialize() + '&captcha=' + encodeURIComponent(window.grecaptcha ? grecaptcha.getResponse() : ''))
            .done(mostrar).fail(function () { mostrar({ success: false }); });
    });
}

// Reads the element's text aloud in the page's language; called again while it plays, stops it.
function LeerEnVozAlta(selector) {
    if (audioLeido && !audioLeido.paused) return audioLeido.pause();
    fetch('/Home/ObtenerAudio', { method: 'POST', body: new URLSearchParams({ text: $(selector).text().replace(/\s+/g, ' ').trim() }) })
        .then(function (r) { return r.blob(); })
        .then(function (audio) { if (audio.size) (audioLeido = new Audio(URL.createObjectURL(audio))).play(); });
}
