-- The portal's database on PostgreSQL. Each stored procedure the DALs call is a function of the
-- same name whose parameters are named as in AddParam; row sets return the [Column] names.
-- Language-dependent rows carry culture ('es' or 'en').
SET client_min_messages = warning;

-- Tables keep their rows between loads; views and functions are made anew each time.
DO $$
DECLARE f regprocedure;
BEGIN
    FOR f IN SELECT p.oid::regprocedure FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace WHERE n.nspname = 'public' LOOP
        EXECUTE 'DROP FUNCTION ' || f || ' CASCADE';
    END LOOP;
END $$;
DROP VIEW IF EXISTS v_insights, v_novedades, v_eventos, v_profesionales, v_podcasts, v_podcast_episodios, v_premios CASCADE;

-- Title and meta description of the home page.
CREATE TABLE IF NOT EXISTS textos_meta (
    culture text PRIMARY KEY,
    title text NOT NULL,
    description text
);
-- The home page's texts until they are edited: the firm's name as title.
INSERT INTO textos_meta (culture, title) VALUES ('es', 'Tordevik O''Cyvilio & Prireren'), ('en', 'Tordevik O''Cyvilio & Prireren') ON CONFLICT (culture) DO NOTHING;

-- Visitors known to the marketing forms (they registered on a landing page).
CREATE TABLE IF NOT EXISTS visitantes (
    id int PRIMARY KEY,
    email text
);

-- Slides of the home page, by section ('Destacados', 'Institucional'...).
CREATE TABLE IF NOT EXISTS slides (
    id serial PRIMARY KEY,
    seccion text NOT NULL,
    culture text NOT NULL,
    orden int NOT NULL DEFAULT 0,
    image text,
    title text,
    header text,
    link text
);

-- Practice areas: one row per area and culture; father is the parent area's id.
CREATE TABLE IF NOT EXISTS areas_practicas (
    id int NOT NULL,
    culture text NOT NULL,
    name text NOT NULL,
    slug text,
    father int,
    header text,
    description text,
    premio text,
    PRIMARY KEY (id, culture)
);

CREATE TABLE IF NOT EXISTS areas_practicas_items (
    id serial PRIMARY KEY,
    area_id int NOT NULL,
    culture text NOT NULL,
    item text NOT NULL,
    orden int NOT NULL DEFAULT 0
);

-- Professionals: posicion is one of partner, associated, associatedsenior, consultant,
-- counselsenior, writingcenter.
CREATE TABLE IF NOT EXISTS profesionales (
    id int NOT NULL,
    culture text NOT NULL,
    name text NOT NULL,
    slug text NOT NULL,
    kind text,
    posicion text,
    cargo text,
    email text,
    phone text,
    picture text,
    cv text,
    vcard text,
    linkedin text,
    empresa text,
    link_personal text,
    PRIMARY KEY (id, culture)
);

CREATE TABLE IF NOT EXISTS idiomas (
    id int NOT NULL,
    culture text NOT NULL,
    nombre text NOT NULL,
    PRIMARY KEY (id, culture)
);

CREATE TABLE IF NOT EXISTS profesionales_idiomas (
    profesional_id int NOT NULL,
    idioma_id int NOT NULL,
    PRIMARY KEY (profesional_id, idioma_id)
);

CREATE TABLE IF NOT EXISTS profesionales_areas (
    profesional_id int NOT NULL,
    area_id int NOT NULL,
    PRIMARY KEY (profesional_id, area_id)
);

-- Insights: tipo 1 article, 2 dossier (landing page), 3 case study. A dossier or case study may
-- carry a marketing form (form_id) and an attachment stored as nombre_archivo, downloaded as
-- nombre_archivo_original.
CREATE TABLE IF NOT EXISTS insights (
    id int NOT NULL,
    culture text NOT NULL,
    tipo int NOT NULL,
    titulo text NOT NULL,
    slug text NOT NULL,
    copete text,
    descripcion text,
    picture text,
    picture_description text,
    fecha_publicacion date NOT NULL DEFAULT current_date,
    meta_title text,
    meta_description text,
    introduction text,
    challenge_title text,
    challenge_content text,
    solution_title text,
    solution_content text,
    result_title text,
    result_content text,
    form_id text,
    nombre_archivo text,
    nombre_archivo_original text,
    PRIMARY KEY (id, culture)
);

CREATE TABLE IF NOT EXISTS insights_areas (
    insight_id int NOT NULL,
    area_id int NOT NULL,
    PRIMARY KEY (insight_id, area_id)
);

-- Authors, who are also the contacts shown beside the insight.
CREATE TABLE IF NOT EXISTS insights_profesionales (
    insight_id int NOT NULL,
    profesional_id int NOT NULL,
    PRIMARY KEY (insight_id, profesional_id)
);

CREATE TABLE IF NOT EXISTS novedades (
    id int NOT NULL,
    culture text NOT NULL,
    titulo text NOT NULL,
    slug text NOT NULL,
    copete text,
    descripcion text,
    picture text,
    picture_description text,
    fecha_publicacion date NOT NULL DEFAULT current_date,
    meta_title text,
    meta_description text,
    PRIMARY KEY (id, culture)
);

CREATE TABLE IF NOT EXISTS novedades_areas (
    novedad_id int NOT NULL,
    area_id int NOT NULL,
    PRIMARY KEY (novedad_id, area_id)
);

CREATE TABLE IF NOT EXISTS novedades_profesionales (
    novedad_id int NOT NULL,
    profesional_id int NOT NULL,
    PRIMARY KEY (novedad_id, profesional_id)
);

-- Events: each row is one edition of an event.
CREATE TABLE IF NOT EXISTS eventos (
    id int NOT NULL,
    culture text NOT NULL,
    titulo text NOT NULL,
    slug text NOT NULL,
    copete text,
    descripcion text,
    picture text,
    picture_description text,
    fecha_desde timestamp NOT NULL,
    fecha_hasta timestamp,
    hora text,
    formato text,
    header text,
    lugar text,
    contenido text,
    cita text,
    cita_extra text,
    imagen_principal text,
    imagen_principal_descripcion text,
    imagen_footer text,
    imagen_footer_descripcion text,
    archivo_video text,
    url_teaser text,
    archivo_agenda text,
    form_id_es text,
    form_evento_id text,
    meta_title text,
    meta_description text,
    PRIMARY KEY (id, culture)
);

CREATE TABLE IF NOT EXISTS eventos_areas (
    evento_id int NOT NULL,
    area_id int NOT NULL,
    PRIMARY KEY (evento_id, area_id)
);

-- Speakers of an edition.
CREATE TABLE IF NOT EXISTS eventos_profesionales (
    evento_id int NOT NULL,
    profesional_id int NOT NULL,
    PRIMARY KEY (evento_id, profesional_id)
);

-- insights with the columns of Contenido: areas and authors are joined in the row's culture
-- (names and slugs split by ';', area ids by ','), Route is slug-id. The last, lower-case
-- columns are for filtering only.
CREATE VIEW v_insights AS
SELECT t.id AS "Id", t.picture AS "Picture", t.picture_description AS "Picture_Description", t.titulo AS "Titulo",
       t.copete AS "Copete", t.descripcion AS "Descripcion", to_char(t.fecha_publicacion, 'DD/MM/YYYY') AS "FechaPublicacion",
       t.slug || '-' || t.id AS "Route", (ARRAY['Article', 'Dossier', 'CaseStudy'])[t.tipo] AS "TipoPublicacion",
       a.nombres AS "AreasPracticas", a.slugs AS "SlugsAreas", a.ids AS "AreasPracticasId",
       p.nombres AS "Autores", p.slugs AS "SlugsAutores",
       t.meta_title AS "MetaTitle", t.meta_description AS "MetaDescription",
       t.introduction AS "Introduction", t.challenge_title AS "Challenge_Title", t.challenge_content AS "Challenge_Content",
       t.solution_title AS "Solution_Title", t.solution_content AS "Solution_Content", t.result_title AS "Result_Title",
       t.result_content AS "Result_Content", t.form_id AS "FormId",
       t.culture, t.fecha_publicacion, a.ids_array AS area_ids, p.ids_array AS profesional_ids, t.tipo
FROM insights t
LEFT JOIN LATERAL (
    SELECT string_agg(x.name, ';' ORDER BY x.name) AS nombres, string_agg(x.slug || '-' || x.id, ';' ORDER BY x.name) AS slugs,
           string_agg(x.id::text, ',' ORDER BY x.name) AS ids, array_agg(x.id) AS ids_array
    FROM insights_areas r JOIN areas_practicas x ON x.id = r.area_id AND x.culture = t.culture WHERE r.insight_id = t.id) a ON true
LEFT JOIN LATERAL (
    SELECT string_agg(x.name, ';' ORDER BY x.name) AS nombres, string_agg(x.slug || '-' || x.id, ';' ORDER BY x.name) AS slugs,
           array_agg(x.id) AS ids_array
    FROM insights_profesionales r JOIN profesionales x ON x.id = r.profesional_id AND x.culture = t.culture WHERE r.insight_id = t.id) p ON true;

-- The same rows with the TotalCount column of the paged searches.
CREATE VIEW v_insights_pagina AS SELECT v.*, 0::bigint AS "TotalCount" FROM v_insights v WHERE false;

-- novedades with the columns of Contenido: areas and authors are joined in the row's culture
-- (names and slugs split by ';', area ids by ','), Route is slug-id. The last, lower-case
-- columns are for filtering only.
CREATE VIEW v_novedades AS
SELECT t.id AS "Id", t.picture AS "Picture", t.picture_description AS "Picture_Description", t.titulo AS "Titulo",
       t.copete AS "Copete", t.descripcion AS "Descripcion", to_char(t.fecha_publicacion, 'DD/MM/YYYY') AS "FechaPublicacion",
       t.slug || '-' || t.id AS "Route", 'Novedad' AS "TipoPublicacion",
       a.nombres AS "AreasPracticas", a.slugs AS "SlugsAreas", a.ids AS "AreasPracticasId",
       p.nombres AS "Autores", p.slugs AS "SlugsAutores",
       t.meta_title AS "MetaTitle", t.meta_description AS "MetaDescription",
       t.culture, t.fecha_publicacion, a.ids_array AS area_ids, p.ids_array AS profesional_ids
FROM novedades t
LEFT JOIN LATERAL (
    SELECT string_agg(x.name, ';' ORDER BY x.name) AS nombres, string_agg(x.slug || '-' || x.id, ';' ORDER BY x.name) AS slugs,
           string_agg(x.id::text, ',' ORDER BY x.name) AS ids, array_agg(x.id) AS ids_array
    FROM novedades_areas r JOIN areas_practicas x ON x.id = r.area_id AND x.culture = t.culture WHERE r.novedad_id = t.id) a ON true
LEFT JOIN LATERAL (
    SELECT string_agg(x.name, ';' ORDER BY x.name) AS nombres, string_agg(x.slug || '-' || x.id, ';' ORDER BY x.name) AS slugs,
           array_agg(x.id) AS ids_array
    FROM novedades_profesionales r JOIN profesionales x ON x.id = r.profesional_id AND x.culture = t.culture WHERE r.novedad_id = t.id) p ON true;

-- The same rows with the TotalCount column of the paged searches.
CREATE VIEW v_novedades_pagina AS SELECT v.*, 0::bigint AS "TotalCount" FROM v_novedades v WHERE false;

-- eventos with the columns of Contenido: areas and authors are joined in the row's culture
-- (names and slugs split by ';', area ids by ','), Route is slug-id. The last, lower-case
-- columns are for filtering only.
CREATE VIEW v_eventos AS
SELECT t.id AS "Id", t.picture AS "Picture", t.picture_description AS "Picture_Description", t.titulo AS "Titulo",
       t.copete AS "Copete", t.descripcion AS "Descripcion", to_char(t.fecha_desde, 'DD/MM/YYYY') AS "FechaPublicacion",
       t.slug || '-' || t.id AS "Route", 'Evento' AS "TipoPublicacion",
       a.nombres AS "AreasPracticas", a.slugs AS "SlugsAreas", a.ids AS "AreasPracticasId",
       p.nombres AS "Autores", p.slugs AS "SlugsAutores",
       t.meta_title AS "MetaTitle", t.meta_description AS "MetaDescription",
       t.fecha_desde AS "FechaDesde", t.fecha_hasta AS "FechaHasta", t.formato AS "Formato", t.hora AS "Hora", t.header AS "Header",
       to_char(t.fecha_desde, 'DD/MM/YYYY') || coalesce(' - ' || to_char(t.fecha_hasta, 'DD/MM/YYYY'), '') AS "FechaString",
       t.hora AS "HoraString", t.lugar AS "Lugar", t.contenido AS "Contenido", t.cita AS "Cita", t.cita_extra AS "CitaExtra",
       t.slug AS "Slug", t.imagen_principal AS "ImagenPrincipal", t.imagen_footer AS "ImagenFooter", t.archivo_video AS "ArchivoVideo",
       t.imagen_principal_descripcion AS "ImagenPrincipalDescripcion", t.imagen_footer_descripcion AS "ImagenFooterDescripcion",
       t.url_teaser AS "UrlTeaser", t.archivo_agenda AS "ArchivoAgenda", t.form_id_es AS "FormID_es", t.form_evento_id AS "FormEventoID",
       t.culture, t.fecha_desde AS fecha_publicacion, a.ids_array AS area_ids, p.ids_array AS profesional_ids, t.fecha_hasta
FROM eventos t
LEFT JOIN LATERAL (
    SELECT string_agg(x.name, ';' ORDER BY x.name) AS nombres, string_agg(x.slug || '-' || x.id, ';' ORDER BY x.name) AS slugs,
           string_agg(x.id::text, ',' ORDER BY x.name) AS ids, array_agg(x.id) AS ids_array
    FROM eventos_areas r JOIN areas_practicas x ON x.id = r.area_id AND x.culture = t.culture WHERE r.evento_id = t.id) a ON true
LEFT JOIN LATERAL (
    SELECT string_agg(x.name, ';' ORDER BY x.name) AS nombres, string_agg(x.slug || '-' || x.id, ';' ORDER BY x.name) AS slugs,
           array_agg(x.id) AS ids_array
    FROM eventos_profesionales r JOIN profesionales x ON x.id = r.profesional_id AND x.culture = t.culture WHERE r.evento_id = t.id) p ON true;

-- The same rows with the TotalCount column of the paged searches.
CREATE VIEW v_eventos_pagina AS SELECT v.*, 0::bigint AS "TotalCount" FROM v_eventos v WHERE false;

CREATE FUNCTION SP_PortalWeb2023_AreasPracticas_GetById(Id int, culture text)
RETURNS TABLE ("Id" int, "Name" text, "Slug" text, "Father" int, "Header" text, "Description" text, "Premio" text)
LANGUAGE sql STABLE AS $$
    SELECT a.id, a.name, a.slug, coalesce(a.father, 0), a.header, a.description, a.premio
    FROM areas_practicas a WHERE a.id = $1 AND a.culture = $2
$$;

CREATE FUNCTION SP_PortalWeb2023_AreasPracticas_GetItemsByArea(IdArea int, Culture text)
RETURNS TABLE ("Item" text)
LANGUAGE sql STABLE AS $$
    SELECT i.item FROM areas_practicas_items i WHERE i.area_id = $1 AND i.culture = $2 ORDER BY i.orden, i.id
$$;

CREATE FUNCTION SP_PortalWeb2023_AreasPracticas_GetNameById(Id int, culture text)
RETURNS text
LANGUAGE sql STABLE AS $$
    SELECT a.name FROM areas_practicas a WHERE a.id = $1 AND a.culture = $2
$$;

CREATE FUNCTION SP_PortalWeb2023_AreasPracticas_Get(culture text)
RETURNS TABLE ("Id" int, "Name" text, "Slug" text, "Father" int)
LANGUAGE sql STABLE AS $$
    SELECT a.id, a.name, a.slug, coalesce(a.father, 0) FROM areas_practicas a WHERE a.culture = $1 ORDER BY a.name
$$;

-- Home page.
CREATE FUNCTION SP_PortalWeb2023_GetTextosMetaHome(culture text)
RETURNS TABLE ("Title" text, "Description" text)
LANGUAGE sql STABLE AS $$
    SELECT t.title, t.description FROM textos_meta t WHERE t.culture = $1
$$;

-- The visitor's id when it is known, else 0.
CREATE FUNCTION SP_PortalWeb2023_CheckVisitanteId(VisitanteId int)
RETURNS int
LANGUAGE sql STABLE AS $$
    SELECT coalesce((SELECT v.id FROM visitantes v WHERE v.id = $1), 0)
$$;

CREATE FUNCTION SP_PortalWeb2023_Slide_GetBySectionName(SectionName text, culture text)
RETURNS TABLE ("Orden" int, "image" text, "title" text, "header" text, "link" text)
LANGUAGE sql STABLE AS $$
    SELECT s.orden, s.image, s.title, s.header, s.link FROM slides s WHERE s.seccion = $1 AND s.culture = $2 ORDER BY s.orden, s.id
$$;

-- The latest three news items and events, and the latest eight insights of the carousel.
CREATE FUNCTION SP_PortalWeb2023_Novedad_GetPanelGeneral(culture text)
RETURNS SETOF v_novedades
LANGUAGE sql STABLE AS $$
    SELECT * FROM v_novedades v WHERE v.culture = $1 ORDER BY v.fecha_publicacion DESC, v."Id" DESC LIMIT 3
$$;

CREATE FUNCTION SP_PortalWeb2023_Evento_GetPanelGeneral(culture text)
RETURNS SETOF v_eventos
LANGUAGE sql STABLE AS $$
    SELECT * FROM v_eventos v WHERE v.culture = $1 ORDER BY v."FechaDesde" DESC, v."Id" DESC LIMIT 3
$$;

CREATE FUNCTION SP_PortalWeb2023_Insights_GetCarrusel(culture text)
RETURNS SETOF v_insights
LANGUAGE sql STABLE AS $$
    SELECT * FROM v_insights v WHERE v.culture = $1 ORDER BY v.fecha_publicacion DESC, v."Id" DESC LIMIT 8
$$;

-- Shared by the searches: a date typed as dd/mm/yyyy (the date pickers' format), or null.
CREATE FUNCTION portal_fecha(fecha text)
RETURNS date
LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE WHEN coalesce($1, '') = '' THEN NULL ELSE to_date($1, 'DD/MM/YYYY') END
$$;

CREATE FUNCTION SP_PortalWeb2023_AreasPracticas_GetCombo(culture text)
RETURNS TABLE ("Id" int, "Descripcion" text)
LANGUAGE sql STABLE AS $$
    SELECT a.id, a.name FROM areas_practicas a WHERE a.culture = $1 ORDER BY a.name
$$;

-- Professionals with the columns of Profesional; the last, lower-case columns are for filtering.
CREATE VIEW v_profesionales AS
SELECT p.id AS "Id", p.kind AS "Kind", p.name AS "Name", p.email AS "Email", p.picture AS "Picture", p.phone AS "Phone",
       p.slug AS "Slug", p.cv AS "Cv", p.vcard AS "VCard", p.linkedin AS "Linkedin", p.cargo AS "Cargo", p.empresa AS "Empresa",
       p.link_personal AS "LinkPersonal", p.culture, p.posicion
FROM profesionales p;

CREATE FUNCTION SP_PortalWeb2023_Profesionales_GetById(Id int, culture text)
RETURNS SETOF v_profesionales
LANGUAGE sql STABLE AS $$
    SELECT * FROM v_profesionales p WHERE p."Id" = $1 AND p.culture = $2
$$;

-- Paged search of the list page: a filter that is null, empty or 0 (tipo) filters nothing;
-- profesionales is a list of ids split by ','; the dates are dd/mm/yyyy.
CREATE FUNCTION SP_PortalWeb2023_Insights_GetByParams(key text, profesionales text, areaspracticas int, fechadesde text,
    fechahasta text, tipo int, culture text, pageNumber int, PageSize int)
RETURNS SETOF v_insights_pagina
LANGUAGE sql STABLE AS $$
    SELECT v.*, count(*) OVER () FROM v_insights v
    WHERE v.culture = $7
      AND (coalesce($1, '') = '' OR concat_ws(' ', v."Titulo", v."Copete", v."Descripcion", v."Introduction",
           v."Challenge_Content", v."Solution_Content", v."Result_Content") ILIKE '%' || $1 || '%')
      AND (coalesce($2, '') = '' OR v.profesional_ids && string_to_array($2, ',')::int[])
      AND ($3 IS NULL OR $3 = ANY (v.area_ids))
      AND v.fecha_publicacion >= coalesce(portal_fecha($4), '-infinity')
      AND v.fecha_publicacion <= coalesce(portal_fecha($5), 'infinity')
      AND coalesce($6, 0) IN (0, v.tipo)
    ORDER BY v.fecha_publicacion DESC, v."Id" DESC
    LIMIT $9 OFFSET (greatest($8, 1) - 1) * $9
$$;

-- One item of its own kind (1 article, 2 dossier, 3 case study).
CREATE FUNCTION SP_PortalWeb2023_Insights_GetByArticleId(id int, culture text)
RETURNS SETOF v_insights
LANGUAGE sql STABLE AS $$
    SELECT * FROM v_insights v WHERE v."Id" = $1 AND v.culture = $2 AND v.tipo = 1
$$;

CREATE FUNCTION SP_PortalWeb2023_Insights_GetByDossierId(id int, culture text)
RETURNS SETOF v_insights
LANGUAGE sql STABLE AS $$
    SELECT * FROM v_insights v WHERE v."Id" = $1 AND v.culture = $2 AND v.tipo = 2
$$;

CREATE FUNCTION SP_PortalWeb2023_Insights_GetByCaseStudyId(id int, culture text)
RETURNS SETOF v_insights
LANGUAGE sql STABLE AS $$
    SELECT * FROM v_insights v WHERE v."Id" = $1 AND v.culture = $2 AND v.tipo = 3
$$;

-- The attachment of a dossier or case study, when it has one.
CREATE FUNCTION SP_PortalWeb2023_LandingPage_GetNombreArchivo(IdLanding int, culture text)
RETURNS TABLE ("NombreArchivo" text, "NombreArchivoOriginal" text, "Id" int)
LANGUAGE sql STABLE AS $$
    SELECT i.nombre_archivo, i.nombre_archivo_original, i.id FROM insights i
    WHERE i.id = $1 AND i.culture = $2 AND i.tipo = 2 AND i.nombre_archivo IS NOT NULL
$$;

CREATE FUNCTION SP_PortalWeb2023_CasosDeEstudio_GetNombreArchivo(IdCaso int, culture text)
RETURNS TABLE ("NombreArchivo" text, "NombreArchivoOriginal" text, "Id" int)
LANGUAGE sql STABLE AS $$
    SELECT i.nombre_archivo, i.nombre_archivo_original, i.id FROM insights i
    WHERE i.id = $1 AND i.culture = $2 AND i.tipo = 3 AND i.nombre_archivo IS NOT NULL
$$;

-- The contacts (authors) of an article, dossier or case study.
CREATE FUNCTION SP_PortalWeb2023_Profesionales_GetByArticulo(IdArticulo int, culture text)
RETURNS SETOF v_profesionales
LANGUAGE sql STABLE AS $$
    SELECT p.* FROM v_profesionales p JOIN insights_profesionales r ON r.profesional_id = p."Id"
    WHERE r.insight_id = $1 AND p.culture = $2 ORDER BY p."Name"
$$;

CREATE FUNCTION SP_PortalWeb2023_Profesionales_GetByDossier(IdDossier int, culture text)
RETURNS SETOF v_profesionales
LANGUAGE sql STABLE AS $$
    SELECT * FROM SP_PortalWeb2023_Profesionales_GetByArticulo($1, $2)
$$;

CREATE FUNCTION SP_PortalWeb2023_Profesionales_GetByCasoEstudio(IdCasoEstudio int, culture text)
RETURNS SETOF v_profesionales
LANGUAGE sql STABLE AS $$
    SELECT * FROM SP_PortalWeb2023_Profesionales_GetByArticulo($1, $2)
$$;

-- Agenda of an event edition: its days, and each day's entries in both languages.
CREATE TABLE IF NOT EXISTS eventos_agenda (
    id int PRIMARY KEY,
    evento_id int NOT NULL,
    fecha date NOT NULL
);

CREATE TABLE IF NOT EXISTS eventos_agenda_items (
    id serial PRIMARY KEY,
    agenda_id int NOT NULL,
    culture text NOT NULL,
    hora text,
    titulo text,
    contenido text,
    orden int NOT NULL DEFAULT 0
);

-- What an edition left once it ended: its recordings or material (parte orders them), and the
-- extra videos (url_video) and images (archivo_imagen) by tipo_contenido 'Video' or 'Imagen'.
CREATE TABLE IF NOT EXISTS eventos_contenido (
    id serial PRIMARY KEY,
    evento_id int NOT NULL,
    parte int NOT NULL DEFAULT 1,
    url text NOT NULL,
    origen text
);

CREATE TABLE IF NOT EXISTS eventos_contenido_extra (
    id serial PRIMARY KEY,
    evento_id int NOT NULL,
    tipo_contenido text NOT NULL,
    url_video text,
    archivo_imagen text,
    nombre_archivo_imagen text,
    orden int NOT NULL DEFAULT 0
);

-- Searches: words in the title, summary or text; professional ids split by ','; an area; the
-- event's days (or the news item's date) meeting the dd/mm/yyyy range; newest first.
CREATE FUNCTION SP_PortalWeb2023_Evento_GetByParams(key text, profesionales text, areaspracticas int, fechadesde text,
    fechahasta text, culture text, pageNumber int, PageSize int)
RETURNS SETOF v_eventos_pagina
LANGUAGE sql STABLE AS $$
    SELECT v.*, count(*) OVER () FROM v_eventos v
    WHERE v.culture = $6
      AND (coalesce($1, '') = '' OR concat_ws(' ', v."Titulo", v."Copete", v."Descripcion", v."Contenido") ILIKE '%' || $1 || '%')
      AND (coalesce($2, '') = '' OR v.profesional_ids && string_to_array($2, ',')::int[])
      AND ($3 IS NULL OR $3 = ANY (v.area_ids))
      AND (portal_fecha($4) IS NULL OR coalesce(v.fecha_hasta, v."FechaDesde")::date >= portal_fecha($4))
      AND (portal_fecha($5) IS NULL OR v."FechaDesde"::date <= portal_fecha($5))
    ORDER BY v."FechaDesde" DESC, v."Id" DESC
    LIMIT $8 OFFSET (greatest($7, 1) - 1) * $8
$$;

CREATE FUNCTION SP_PortalWeb2023_Evento_GetById(culture text, id int)
RETURNS SETOF v_eventos
LANGUAGE sql STABLE AS $$
    SELECT * FROM v_eventos v WHERE v."Id" = $2 AND v.culture = $1
$$;

CREATE FUNCTION SP_PortalWeb2023_Evento_GetContenidoByEventoEdicion(IdEventoEdicion int)
RETURNS TABLE ("Id" int, "Parte" int, "Url" text, "Origen" text)
LANGUAGE sql STABLE AS $$
    SELECT c.id, c.parte, c.url, c.origen FROM eventos_contenido c WHERE c.evento_id = $1 ORDER BY c.parte, c.id
$$;

-- The days that have entries in the language, in date order.
CREATE FUNCTION SP_PortalWeb2023_Evento_GetPanelAgenda(IdEdicionEvento int, culture text)
RETURNS TABLE ("Id" int, "FechaString" text)
LANGUAGE sql STABLE AS $$
    SELECT a.id, to_char(a.fecha, 'DD/MM/YYYY') FROM eventos_agenda a
    WHERE a.evento_id = $1 AND EXISTS (SELECT 1 FROM eventos_agenda_items i WHERE i.agenda_id = a.id AND i.culture = $2)
    ORDER BY a.fecha, a.id
$$;

CREATE FUNCTION SP_PortalWeb2023_Evento_GetDetalleAgenda(Id int, culture text)
RETURNS TABLE ("Id" int, "HoraString" text, "Titulo" text, "Contenido" text, "Idioma" text, "FechaString" text)
LANGUAGE sql STABLE AS $$
    SELECT i.id, i.hora, i.titulo, i.contenido, i.culture, to_char(a.fecha, 'DD/MM/YYYY')
    FROM eventos_agenda_items i JOIN eventos_agenda a ON a.id = i.agenda_id
    WHERE i.agenda_id = $1 AND i.culture = $2 ORDER BY i.orden, i.id
$$;

CREATE FUNCTION SP_PortalWeb2023_Evento_GetContenidoExtra(IdEdicionEvento int)
RETURNS TABLE ("UrlVideo" text, "ArchivoImagen" text, "NombreArchivoImagen" text, "TipoContenido" text)
LANGUAGE sql STABLE AS $$
    SELECT c.url_video, c.archivo_imagen, c.nombre_archivo_imagen, c.tipo_contenido FROM eventos_contenido_extra c
    WHERE c.evento_id = $1 ORDER BY c.orden, c.id
$$;

CREATE FUNCTION SP_PortalWeb2023_Novedad_GetByParams(key text, profesionales text, areaspracticas int, fechadesde text,
    fechahasta text, culture text, pageNumber int, PageSize int)
RETURNS SETOF v_novedades_pagina
LANGUAGE sql STABLE AS $$
    SELECT v.*, count(*) OVER () FROM v_novedades v
    WHERE v.culture = $6
      AND (coalesce($1, '') = '' OR concat_ws(' ', v."Titulo", v."Copete", v."Descripcion") ILIKE '%' || $1 || '%')
      AND (coalesce($2, '') = '' OR v.profesional_ids && string_to_array($2, ',')::int[])
      AND ($3 IS NULL OR $3 = ANY (v.area_ids))
      AND (portal_fecha($4) IS NULL OR v.fecha_publicacion >= portal_fecha($4))
      AND (portal_fecha($5) IS NULL OR v.fecha_publicacion <= portal_fecha($5))
    ORDER BY v.fecha_publicacion DESC, v."Id" DESC
    LIMIT $8 OFFSET (greatest($7, 1) - 1) * $8
$$;

CREATE FUNCTION SP_PortalWeb2023_Novedad_GetById(Id int, culture text)
RETURNS SETOF v_novedades
LANGUAGE sql STABLE AS $$
    SELECT * FROM v_novedades v WHERE v."Id" = $1 AND v.culture = $2
$$;

-- Contacts of a news item and speakers of an event edition.
CREATE FUNCTION SP_PortalWeb2023_Profesionales_GetByNovedad(IdNovedad int, culture text)
RETURNS SETOF v_profesionales
LANGUAGE sql STABLE AS $$
    SELECT p.* FROM v_profesionales p JOIN novedades_profesionales r ON r.profesional_id = p."Id"
    WHERE r.novedad_id = $1 AND p.culture = $2 ORDER BY p."Name"
$$;

CREATE FUNCTION SP_PortalWeb2023_Profesionales_GetByEdicionEvento(IdEdicionEvento int, culture text)
RETURNS SETOF v_profesionales
LANGUAGE sql STABLE AS $$
    SELECT p.* FROM v_profesionales p JOIN eventos_profesionales r ON r.profesional_id = p."Id"
    WHERE r.evento_id = $1 AND p.culture = $2 ORDER BY p."Name"
$$;

-- International desks (Varios rows) and the professionals who are their contacts.
CREATE TABLE IF NOT EXISTS international_desks (
    id int NOT NULL,
    culture text NOT NULL,
    titulo text NOT NULL,
    descripcion text,
    PRIMARY KEY (id, culture)
);

CREATE TABLE IF NOT EXISTS international_desks_profesionales (
    desk_id int NOT NULL,
    profesional_id int NOT NULL,
    PRIMARY KEY (desk_id, profesional_id)
);

CREATE FUNCTION SP_PortalWeb2023_AreasPracticas_GetByProfesionalId(Id int, Culture text)
RETURNS TABLE ("Id" int, "Name" text, "Slug" text, "Father" int)
LANGUAGE sql STABLE AS $$
    SELECT a.id, a.name, a.slug, coalesce(a.father, 0) FROM areas_practicas a
    JOIN profesionales_areas r ON r.area_id = a.id WHERE r.profesional_id = $1 AND a.culture = $2 ORDER BY a.name
$$;

-- Site search: words in the name, header or description.
CREATE FUNCTION SP_PortalWeb2023_AreasPracticas_GetByBusqueda(Palabras text, culture text, pageNumber int, pageSize int)
RETURNS TABLE ("Id" int, "Name" text, "Slug" text, "Father" int, "Header" text, "Description" text, "TotalCount" bigint)
LANGUAGE sql STABLE AS $$
    SELECT a.id, a.name, a.slug, coalesce(a.father, 0), a.header, a.description, count(*) OVER ()
    FROM areas_practicas a
    WHERE a.culture = $2 AND (coalesce($1, '') = '' OR a.name ILIKE '%' || $1 || '%' OR a.header ILIKE '%' || $1 || '%' OR a.description ILIKE '%' || $1 || '%')
    ORDER BY a.name LIMIT $4 OFFSET (greatest($3, 1) - 1) * $4
$$;

CREATE FUNCTION SP_PortalWeb2023_Varios_GetInternationalDesks(culture text)
RETURNS TABLE ("Id" int, "Titulo" text, "Descripcion" text)
LANGUAGE sql STABLE AS $$
    SELECT d.id, d.titulo, d.descripcion FROM international_desks d WHERE d.culture = $1 ORDER BY d.titulo
$$;

CREATE FUNCTION SP_PortalWeb2023_Profesionales_GetByAreaPractica(IdAreaPractica int, culture text)
RETURNS SETOF v_profesionales
LANGUAGE sql STABLE AS $$
    SELECT p.* FROM v_profesionales p JOIN profesionales_areas r ON r.profesional_id = p."Id"
    WHERE r.area_id = $1 AND p.culture = $2 ORDER BY p."Name"
$$;

CREATE FUNCTION SP_PortalWeb2023_Profesionales_GetByInternationalDesk(IdInternationalDesk int, culture text)
RETURNS SETOF v_profesionales
LANGUAGE sql STABLE AS $$
    SELECT p.* FROM v_profesionales p JOIN international_desks_profesionales r ON r.profesional_id = p."Id"
    WHERE r.desk_id = $1 AND p.culture = $2 ORDER BY p."Name"
$$;

-- The same rows with the TotalCount column of the paged search.
CREATE VIEW v_profesionales_pagina AS SELECT v.*, 0::bigint AS "TotalCount" FROM v_profesionales v WHERE false;

-- Words in the name, position or CV; Idioma and AreaPractica are ids; Posicion a position key.
CREATE FUNCTION SP_PortalWeb2023_Profesionales_GetByParams(Palabras text, Idioma int, AreaPractica int, Posicion text, culture text, pageNumber int, PageSize int)
RETURNS SETOF v_profesionales_pagina
LANGUAGE sql STABLE AS $$
    SELECT p.*, count(*) OVER () FROM v_profesionales p
    WHERE p.culture = $5
      AND (coalesce($1, '') = '' OR p."Name" ILIKE '%' || $1 || '%' OR p."Cargo" ILIKE '%' || $1 || '%' OR p."Cv" ILIKE '%' || $1 || '%')
      AND ($2 IS NULL OR EXISTS (SELECT 1 FROM profesionales_idiomas i WHERE i.profesional_id = p."Id" AND i.idioma_id = $2))
      AND ($3 IS NULL OR EXISTS (SELECT 1 FROM profesionales_areas a WHERE a.profesional_id = p."Id" AND a.area_id = $3))
      AND (coalesce($4, '') = '' OR p.posicion = $4)
    ORDER BY p."Name", p."Id" LIMIT $7 OFFSET (greatest($6, 1) - 1) * $7
$$;

CREATE FUNCTION SP_PortalWeb2023_Idiomas_GetByProfesionalId(Id int, culture text)
RETURNS TABLE ("Id" int, "Descripcion" text)
LANGUAGE sql STABLE AS $$
    SELECT i.id, i.nombre FROM idiomas i JOIN profesionales_idiomas r ON r.idioma_id = i.id
    WHERE r.profesional_id = $1 AND i.culture = $2 ORDER BY i.nombre
$$;

CREATE FUNCTION SP_PortalWeb2023_Idiomas_GetCombo(culture text)
RETURNS TABLE ("Id" int, "Descripcion" text)
LANGUAGE sql STABLE AS $$
    SELECT i.id, i.nombre FROM idiomas i WHERE i.culture = $1 ORDER BY i.nombre
$$;


-- Podcasts and their episodes; an episode relates to professionals and practice areas.
CREATE TABLE IF NOT EXISTS podcasts (
    id int NOT NULL,
    culture text NOT NULL,
    titulo text NOT NULL,
    slug text NOT NULL,
    copete text,
    descripcion text,
    picture text,
    picture_description text,
    meta_title text,
    meta_description text,
    fecha_edicion timestamp NOT NULL DEFAULT now(),
    PRIMARY KEY (id, culture)
);

-- duracion in minutes; speakers as the page shows them.
CREATE TABLE IF NOT EXISTS podcast_episodios (
    id int NOT NULL,
    culture text NOT NULL,
    podcast_id int NOT NULL,
    numero int NOT NULL,
    titulo text NOT NULL,
    slug text NOT NULL,
    copete text,
    descripcion text,
    picture text,
    picture_description text,
    duracion int NOT NULL DEFAULT 0,
    speakers text,
    link_spotify text,
    link_itunes text,
    fecha_publicacion date NOT NULL DEFAULT current_date,
    fecha_edicion timestamp NOT NULL DEFAULT now(),
    PRIMARY KEY (id, culture)
);

CREATE TABLE IF NOT EXISTS podcast_episodios_areas (
    episodio_id int NOT NULL,
    area_id int NOT NULL,
    PRIMARY KEY (episodio_id, area_id)
);

CREATE TABLE IF NOT EXISTS podcast_episodios_profesionales (
    episodio_id int NOT NULL,
    profesional_id int NOT NULL,
    PRIMARY KEY (episodio_id, profesional_id)
);

-- Awards: type is the {type} segment of institucional/{type}/{slug}-{id}; diversidad marks the
-- diversity awards.
CREATE TABLE IF NOT EXISTS premios (
    id int NOT NULL,
    culture text NOT NULL,
    type text NOT NULL,
    year int NOT NULL,
    titulo text NOT NULL,
    slug text NOT NULL,
    copete text,
    descripcion text,
    picture text,
    picture_description text,
    meta_title text,
    meta_description text,
    diversidad boolean NOT NULL DEFAULT false,
    fecha_edicion timestamp NOT NULL DEFAULT now(),
    PRIMARY KEY (id, culture)
);

CREATE TABLE IF NOT EXISTS premios_areas (
    premio_id int NOT NULL,
    area_id int NOT NULL,
    PRIMARY KEY (premio_id, area_id)
);

-- Podcasts with the columns of Podcast and their number of episodes in the same culture.
CREATE VIEW v_podcasts AS
SELECT c.id AS "Id", c.picture AS "Picture", c.picture_description AS "Picture_Description", c.titulo AS "Titulo",
       c.copete AS "Copete", c.descripcion AS "Descripcion", c.slug || '-' || c.id AS "Route",
       c.meta_title AS "MetaTitle", c.meta_description AS "MetaDescription", c.slug AS "Slug",
       (SELECT count(*) FROM podcast_episodios e WHERE e.podcast_id = c.id AND e.culture = c.culture)::text AS "TotalEpisodios",
       c.fecha_edicion AS "FechaEdicion", c.culture
FROM podcasts c;

-- Episodes with the columns of PodcastEpisodio (areas and professionals as in v_novedades).
CREATE VIEW v_podcast_episodios AS
SELECT t.id AS "Id", t.picture AS "Picture", t.picture_description AS "Picture_Description", t.titulo AS "Titulo",
       t.copete AS "Copete", t.descripcion AS "Descripcion", to_char(t.fecha_publicacion, 'DD/MM/YYYY') AS "FechaPublicacion",
       t.slug || '-' || t.id AS "Route", 'Podcast' AS "TipoPublicacion",
       a.nombres AS "AreasPracticas", a.slugs AS "SlugsAreas", a.ids AS "AreasPracticasId",
       p.nombres AS "Autores", p.slugs AS "SlugsAutores", NULL::text AS "MetaTitle", NULL::text AS "MetaDescription",
       c.titulo AS "Titulo_Podcast", t.numero AS "Numero", t.duracion AS "Duracion", t.link_spotify AS "Link_Spotify",
       t.link_itunes AS "Link_ITunes", t.podcast_id AS "IdPodcastPadre", c.slug AS "SlugPodcastPadre",
       t.speakers AS "Speakers", t.fecha_edicion AS "FechaEdicion",
       t.culture, t.fecha_publicacion, a.ids_array AS area_ids, p.ids_array AS profesional_ids
FROM podcast_episodios t
JOIN podcasts c ON c.id = t.podcast_id AND c.culture = t.culture
LEFT JOIN LATERAL (
    SELECT string_agg(x.name, ';' ORDER BY x.name) AS nombres, string_agg(x.slug || '-' || x.id, ';' ORDER BY x.name) AS slugs,
           string_agg(x.id::text, ',' ORDER BY x.name) AS ids, array_agg(x.id) AS ids_array
    FROM podcast_episodios_areas r JOIN areas_practicas x ON x.id = r.area_id AND x.culture = t.culture WHERE r.episodio_id = t.id) a ON true
LEFT JOIN LATERAL (
    SELECT string_agg(x.name, ';' ORDER BY x.name) AS nombres, string_agg(x.slug || '-' || x.id, ';' ORDER BY x.name) AS slugs,
           array_agg(x.id) AS ids_array
    FROM podcast_episodios_profesionales r JOIN profesionales x ON x.id = r.profesional_id AND x.culture = t.culture WHERE r.episodio_id = t.id) p ON true;

CREATE VIEW v_podcast_episodios_pagina AS SELECT v.*, 0::bigint AS "TotalCount" FROM v_podcast_episodios v WHERE false;

-- Awards with the columns of Premios; Ruta is the detail's address.
CREATE VIEW v_premios AS
SELECT t.id AS "Id", t.picture AS "Picture", t.picture_description AS "Picture_Description", t.titulo AS "Titulo",
       t.copete AS "Copete", t.descripcion AS "Descripcion", t.year::text AS "FechaPublicacion",
       t.slug || '-' || t.id AS "Route", 'Premio' AS "TipoPublicacion",
       a.nombres AS "AreasPracticas", a.slugs AS "SlugsAreas", a.ids AS "AreasPracticasId",
       t.meta_title AS "MetaTitle", t.meta_description AS "MetaDescription",
       t.year AS "Year", t.type AS "Type", '/institucional/' || t.type || '/' || t.slug || '-' || t.id AS "Ruta",
       t.fecha_edicion AS "FechaEdicion", t.culture, a.ids_array AS area_ids, t.diversidad
FROM premios t
LEFT JOIN LATERAL (
    SELECT string_agg(x.name, ';' ORDER BY x.name) AS nombres, string_agg(x.slug || '-' || x.id, ';' ORDER BY x.name) AS slugs,
           string_agg(x.id::text, ',' ORDER BY x.name) AS ids, array_agg(x.id) AS ids_array
    FROM premios_areas r JOIN areas_practicas x ON x.id = r.area_id AND x.culture = t.culture WHERE r.premio_id = t.id) a ON true;

CREATE VIEW v_premios_pagina AS SELECT v.*, 0::bigint AS "TotalCount" FROM v_premios v WHERE false;

CREATE FUNCTION SP_PortalWeb2023_Podcast_Get(culture text)
RETURNS SETOF v_podcasts
LANGUAGE sql STABLE AS $$
    SELECT * FROM v_podcasts v WHERE v.culture = $1 ORDER BY v."Titulo", v."Id"
$$;

CREATE FUNCTION SP_PortalWeb2023_Podcast_GetById(IdPodcast int, culture text)
RETURNS SETOF v_podcasts
LANGUAGE sql STABLE AS $$
    SELECT * FROM v_podcasts v WHERE v."Id" = $1 AND v.culture = $2
$$;

-- Episodes by words, professional, area, podcast and publication dates (dd/mm/yyyy), newest first.
CREATE FUNCTION SP_PortalWeb2023_PodcastEpisodio_GetByParams(key text, profesionales int, areaspracticas int, IdPodcast int,
    fechadesde text, fechahasta text, culture text, pageNumber int, PageSize int)
RETURNS SETOF v_podcast_episodios_pagina
LANGUAGE sql STABLE AS $$
    SELECT v.*, count(*) OVER () FROM v_podcast_episodios v
    WHERE v.culture = $7
      AND (coalesce($1, '') = '' OR concat_ws(' ', v."Titulo", v."Copete", v."Descripcion", v."Speakers", v."Titulo_Podcast") ILIKE '%' || $1 || '%')
      AND ($2 IS NULL OR $2 = ANY (v.profesional_ids))
      AND ($3 IS NULL OR $3 = ANY (v.area_ids))
      AND ($4 IS NULL OR v."IdPodcastPadre" = $4)
      AND (portal_fecha($5) IS NULL OR v.fecha_publicacion >= portal_fecha($5))
      AND (portal_fecha($6) IS NULL OR v.fecha_publicacion <= portal_fecha($6))
    ORDER BY v.fecha_publicacion DESC, v."Numero" DESC, v."Id" DESC
    LIMIT $9 OFFSET (greatest($8, 1) - 1) * $9
$$;

-- Awards by area and year, newest first.
CREATE FUNCTION SP_PortalWeb2023_Premios_GetByParams(Areas int, Year int, culture text)
RETURNS SETOF v_premios
LANGUAGE sql STABLE AS $$
    SELECT * FROM v_premios v
    WHERE v.culture = $3 AND ($1 IS NULL OR $1 = ANY (v.area_ids)) AND ($2 IS NULL OR v."Year" = $2)
    ORDER BY v."Year" DESC, v."Id" DESC
$$;

CREATE FUNCTION SP_PortalWeb2023_Premios_GetByParamsPaginado(Areas int, Year int, culture text, pageNumber int, PageSize int)
RETURNS SETOF v_premios_pagina
LANGUAGE sql STABLE AS $$
    SELECT v.*, count(*) OVER () FROM SP_PortalWeb2023_Premios_GetByParams($1, $2, $3) v
    ORDER BY v."Year" DESC, v."Id" DESC LIMIT $5 OFFSET (greatest($4, 1) - 1) * $5
$$;

CREATE FUNCTION SP_PortalWeb2023_Premios_GetByBusqueda(Palabras text, culture text, pageNumber int, PageSize int)
RETURNS SETOF v_premios_pagina
LANGUAGE sql STABLE AS $$
    SELECT v.*, count(*) OVER () FROM v_premios v
    WHERE v.culture = $2 AND (coalesce($1, '') = '' OR concat_ws(' ', v."Titulo", v."Copete", v."Descripcion") ILIKE '%' || $1 || '%')
    ORDER BY v."Year" DESC, v."Id" DESC
    LIMIT $4 OFFSET (greatest($3, 1) - 1) * $4
$$;

CREATE FUNCTION SP_PortalWeb2023_Premios_GetById(Id int, Type text, culture text)
RETURNS SETOF v_premios
LANGUAGE sql STABLE AS $$
    SELECT * FROM v_premios v WHERE v."Id" = $1 AND lower(v."Type") = lower($2) AND v.culture = $3
$$;

-- The years with awards of an area, newest first, for its year combo.
CREATE FUNCTION SP_PortalWeb2023_Premios_GetYearsByArea(IdArea int)
RETURNS TABLE ("Id" int, "Descripcion" text)
LANGUAGE sql STABLE AS $$
    SELECT DISTINCT v."Year", v."Year"::text FROM v_premios v WHERE $1 IS NULL OR $1 = ANY (v.area_ids) ORDER BY 1 DESC
$$;

CREATE FUNCTION SP_PortalWeb2023_Premios_GetByDiversidad(culture text)
RETURNS SETOF v_premios
LANGUAGE sql STABLE AS $$
    SELECT * FROM v_premios v WHERE v.culture = $1 AND v.diversidad ORDER BY v."Year" DESC, v."Id" DESC
$$;

-- The areas that have awards, for the awards page's area combo.
CREATE FUNCTION SP_PortalWeb2023_AreasPracticas_GetComboByPremios(culture text)
RETURNS TABLE ("Id" int, "Descripcion" text)
LANGUAGE sql STABLE AS $$
    SELECT a.id, a.name FROM areas_practicas a
    WHERE a.culture = $1 AND EXISTS (SELECT 1 FROM premios_areas r JOIN premios p ON p.id = r.premio_id AND p.culture = a.culture WHERE r.area_id = a.id)
    ORDER BY a.name
$$;


-- Who shared which item with whom; tipo is TypoItemCompartido's number (1 Articulo ... 5 Evento).
CREATE TABLE IF NOT EXISTS auditoria_compartidos (
    id serial PRIMARY KEY,
    fecha timestamp NOT NULL DEFAULT now(),
    destinatarios text NOT NULL,
    remitente text NOT NULL,
    comentario text,
    item_id int NOT NULL,
    tipo int NOT NULL
);

CREATE FUNCTION SP_PortalWeb2023_Auditoria_InsertShare(Destinatarios text, Remitente text, Comentario text, Item_Id int, Tipo int)
RETURNS boolean
LANGUAGE sql AS $$
    INSERT INTO auditoria_compartidos (destinatarios, remitente, comentario, item_id, tipo) VALUES ($1, $2, $3, $4, $5) RETURNING true
$$;

-- The firm's history and profile, one row per culture.
CREATE TABLE IF NOT EXISTS perfil_firma (
    culture text PRIMARY KEY,
    historia text,
    perfil_estudio text
);

-- Titled texts of the firm pages, by seccion ('internacional', 'cultura').
CREATE TABLE IF NOT EXISTS varios_firma (
    id int NOT NULL,
    culture text NOT NULL,
    seccion text NOT NULL,
    orden int NOT NULL DEFAULT 0,
    titulo text,
    descripcion text,
    PRIMARY KEY (id, culture)
);

-- The HiringRoom API's access and refresh tokens (one row once the first pair is stored).
CREATE TABLE IF NOT EXISTS hiringroom_tokens (
    access_token text NOT NULL,
    refresh_token text NOT NULL
);

CREATE FUNCTION SP_PortalWeb2023_Varios_GetPerfilFirma(culture text)
RETURNS TABLE ("Historia" text, "PerfilEstudio" text)
LANGUAGE sql STABLE AS $$
    SELECT p.historia, p.perfil_estudio FROM perfil_firma p WHERE p.culture = $1
$$;

CREATE FUNCTION SP_PortalWeb2023_Varios_GetBySeccion(Seccion text, culture text)
RETURNS TABLE ("Id" int, "Titulo" text, "Descripcion" text)
LANGUAGE sql STABLE AS $$
    SELECT v.id, v.titulo, v.descripcion FROM varios_firma v WHERE v.seccion = $1 AND v.culture = $2 ORDER BY v.orden, v.id
$$;

CREATE FUNCTION SP_PortalWeb2023_HiringRoom_Get()
RETURNS TABLE ("AccessToken" text, "refreshToken" text)
LANGUAGE sql STABLE AS $$
    SELECT h.access_token, h.refresh_token FROM hiringroom_tokens h LIMIT 1
$$;

CREATE FUNCTION SP_PortalWeb2023_HiringRoom_Insert(AccessToken text, RefreshToken text)
RETURNS boolean
LANGUAGE sql AS $$
    INSERT INTO hiringroom_tokens VALUES ($1, $2) RETURNING true
$$;

CREATE FUNCTION SP_PortalWeb2023_HiringRoom_Update(AccessToken text, RefreshToken text)
RETURNS int
LANGUAGE sql AS $$
    WITH u AS (UPDATE hiringroom_tokens SET access_token = $1, refresh_token = $2 RETURNING 1) SELECT count(*)::int FROM u
$$;

-- Site search: how many rows each section's own search returns for the words (contents are
-- insights, news, events and podcast episodes).
CREATE FUNCTION SP_PortalWeb2023_Busqueda_CantidadTotalDeResultados(Palabras text, culture text)
RETURNS TABLE ("ProfesionalesTotal" int, "AreasPracticasTotal" int, "PremiosReconocimientosTotal" int, "ContenidosTotal" int)
LANGUAGE sql STABLE AS $$
    SELECT coalesce((SELECT max("TotalCount") FROM SP_PortalWeb2023_Profesionales_GetByParams($1, NULL, NULL, NULL, $2, 1, 1)), 0)::int,
           coalesce((SELECT max("TotalCount") FROM SP_PortalWeb2023_AreasPracticas_GetByBusqueda($1, $2, 1, 1)), 0)::int,
           coalesce((SELECT max("TotalCount") FROM SP_PortalWeb2023_Premios_GetByBusqueda($1, $2, 1, 1)), 0)::int,
           (coalesce((SELECT max("TotalCount") FROM SP_PortalWeb2023_Insights_GetByParams($1, NULL, NULL, NULL, NULL, NULL, $2, 1, 1)), 0)
            + coalesce((SELECT max("TotalCount") FROM SP_PortalWeb2023_Novedad_GetByParams($1, NULL, NULL, NULL, NULL, $2, 1, 1)), 0)
            + coalesce((SELECT max("TotalCount") FROM SP_PortalWeb2023_Evento_GetByParams($1, NULL, NULL, NULL, NULL, $2, 1, 1)), 0)
            + coalesce((SELECT max("TotalCount") FROM SP_PortalWeb2023_PodcastEpisodio_GetByParams($1, NULL, NULL, NULL, NULL, NULL, $2, 1, 1)), 0))::int
$$;
