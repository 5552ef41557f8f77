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
DROP VIEW IF EXISTS v_insights, v_novedades, v_eventos, v_profesionales CASCADE;

-- Title and meta description of the home page.
CREATE TABLE IF NOT EXISTS textos_meta (
    culture text PRIMARY KEY,
    title text NOT NULL,
    description text
);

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

-- Insights (issue 4)

-- Events and news (issue 5)

-- Practice areas and professionals (issue 6)

-- Podcasts and awards (issue 7)

-- Share by e-mail (issue 9)

-- Firm pages and careers (issue 10)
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
