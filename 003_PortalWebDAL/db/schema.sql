-- The portal's database on PostgreSQL. Each stored procedure the DALs call is a function of the
-- same name whose parameters are named as in AddParam; row sets return the [Column] names.
-- Language-dependent rows carry culture ('es' or 'en').
SET client_min_messages = warning;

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

CREATE OR REPLACE FUNCTION SP_PortalWeb2023_AreasPracticas_GetById(Id int, culture text)
RETURNS TABLE ("Id" int, "Name" text, "Slug" text, "Father" int, "Header" text, "Description" text, "Premio" text)
LANGUAGE sql STABLE AS $$
    SELECT a.id, a.name, a.slug, coalesce(a.father, 0), a.header, a.description, a.premio
    FROM areas_practicas a WHERE a.id = $1 AND a.culture = $2
$$;

CREATE OR REPLACE FUNCTION SP_PortalWeb2023_AreasPracticas_GetItemsByArea(IdArea int, Culture text)
RETURNS TABLE ("Item" text)
LANGUAGE sql STABLE AS $$
    SELECT i.item FROM areas_practicas_items i WHERE i.area_id = $1 AND i.culture = $2 ORDER BY i.orden, i.id
$$;

CREATE OR REPLACE FUNCTION SP_PortalWeb2023_AreasPracticas_GetNameById(Id int, culture text)
RETURNS text
LANGUAGE sql STABLE AS $$
    SELECT a.name FROM areas_practicas a WHERE a.id = $1 AND a.culture = $2
$$;
