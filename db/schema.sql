-- The dictionaries' database for PostgreSQL: tables, and one function for each stored procedure
-- that the library calls. stubs/SqlServer calls a function by the procedure's name with the
-- input parameters by name; out columns come back as the output parameters, and the rows of a
-- set-returning function as a result set. Flags of @edit: true (or 1) updates, false inserts.

CREATE TABLE tb_dic_Dictionary (
    xd_id         serial PRIMARY KEY,
    xd_symbol     varchar(30)  NOT NULL,
    xd_name       varchar(100) NOT NULL,
    xd_desc       varchar(255),
    xd_type       integer      NOT NULL,
    xd_translated boolean      NOT NULL DEFAULT false,
    xd_simplerel  boolean      NOT NULL DEFAULT true,
    xd_active     boolean      NOT NULL DEFAULT true,
    xd_prid       integer      NOT NULL,
    xd_us_id      integer,
    xd_usname     varchar(100)
);

CREATE TABLE tb_dic_Value (
    xv_id      serial PRIMARY KEY,
    xv_symbol  varchar(30)  NOT NULL,
    xv_name    varchar(100) NOT NULL,
    xv_desc    varchar(255),
    xv_xd_id   integer      NOT NULL REFERENCES tb_dic_Dictionary,
    xv_obid    integer,
    xv_obtype  smallint,
    xv_active  boolean      NOT NULL DEFAULT true,
    xv_txt1    varchar(100),
    xv_txt2    varchar(100),
    xv_txt3    varchar(100),
    xv_int1    integer,
    xv_int2    integer,
    xv_int3    integer,
    xv_int4    integer,
    xv_int5    integer,
    xv_int6    integer,
    xv_us_id   integer,
    xv_usname  varchar(100)
);

-- Values assigned to a dictionary (besides the one that holds them).
CREATE TABLE tb_dic_DictionaryValue (
    xdv_id     serial PRIMARY KEY,
    xdv_xd_id  integer NOT NULL REFERENCES tb_dic_Dictionary,
    xdv_xv_id  integer NOT NULL REFERENCES tb_dic_Value,
    xdv_us_id  integer,
    xdv_usname varchar(100),
    UNIQUE (xdv_xd_id, xdv_xv_id)
);

CREATE TABLE tb_dic_Relation (
    xr_id          serial PRIMARY KEY,
    xr_xd_idmaster integer NOT NULL REFERENCES tb_dic_Dictionary,
    xr_xd_idchild  integer NOT NULL REFERENCES tb_dic_Dictionary,
    xr_number      smallint,
    xr_us_id       integer
);

CREATE TABLE tb_dic_ValueRelation (
    xvr_id          serial PRIMARY KEY,
    xvr_xv_idmaster integer NOT NULL REFERENCES tb_dic_Value,
    xvr_xv_idchild  integer NOT NULL REFERENCES tb_dic_Value,
    xvr_us_id       integer
);

CREATE TABLE tb_obj_ObjectDictionary (
    od_id       serial PRIMARY KEY,
    od_xd_id    integer  NOT NULL REFERENCES tb_dic_Dictionary,
    od_obid     integer  NOT NULL,
    od_obtype   smallint NOT NULL,
    od_number   smallint,
    od_required boolean  NOT NULL DEFAULT false,
    od_us_id    integer
);

CREATE TABLE tb_obj_ObjectDictionaryValue (
    odv_id     serial PRIMARY KEY,
    odv_xd_id1 integer REFERENCES tb_dic_Dictionary,
    odv_xv_id1 integer REFERENCES tb_dic_Value,
    odv_xd_id2 integer REFERENCES tb_dic_Dictionary,
    odv_xv_id2 integer REFERENCES tb_dic_Value,
    odv_obid   integer  NOT NULL,
    odv_obtype smallint NOT NULL,
    odv_value  varchar(8000),
    odv_us_id  integer
);

-- A value's name in a language; the languages are the values of dictionaries of type 1
-- (Language).
CREATE TABLE tb_dic_ValueTranslation (
    xt_id       serial PRIMARY KEY,
    xt_objectid integer NOT NULL REFERENCES tb_dic_Value ON DELETE CASCADE,
    xt_langid   integer NOT NULL REFERENCES tb_dic_Value,
    xt_symbol   varchar(30),
    xt_name     varchar(100),
    xt_us_id    integer,
    xt_usname   varchar(100),
    UNIQUE (xt_objectid, xt_langid)
);

-- Extended own fields: their definitions, and their values stored for objects.
CREATE TABLE pwp_OwnField (
    pwp_Id          serial PRIMARY KEY,
    pwp_Pole        varchar(50)  NOT NULL,
    pwp_Nazwa       varchar(100) NOT NULL,
    pwp_Wymagane    boolean      NOT NULL DEFAULT false,
    pwp_TypObiektu  integer      NOT NULL,
    pwp_Typ         integer      NOT NULL,
    UNIQUE (pwp_TypObiektu, pwp_Pole)
);

CREATE TABLE pwd_OwnFieldData (
    pwd_Id           serial PRIMARY KEY,
    pwd_pwp_Id       integer NOT NULL REFERENCES pwp_OwnField,
    pwd_IdObiektu    integer NOT NULL,
    pwd_OwnFieldData varchar(8000),
    UNIQUE (pwd_pwp_Id, pwd_IdObiektu)
);

-- Flags of a group, and the objects of a group with the flag set on each.
CREATE TABLE tb_flg_Flag (
    flg_Id                serial PRIMARY KEY,
    flg_Numer             integer     NOT NULL,
    flg_Text              varchar(50) NOT NULL,
    flg_IdGrupy           integer     NOT NULL,
    flg_Domyslna          boolean     NOT NULL DEFAULT false,
    flg_DomyslnyKomentarz varchar(1000)
);

CREATE TABLE tb_flg_Object (
    obj_Id       integer NOT NULL,
    obj_IdGrupy  integer NOT NULL,
    obj_flg_Id   integer REFERENCES tb_flg_Flag,
    obj_uz_Id    integer,
    obj_Komentarz varchar(1000),
    PRIMARY KEY (obj_Id, obj_IdGrupy)
);

-- Dictionaries. A type of -1 (Any) or 0 (None) matches every type.

CREATE FUNCTION sp_dic_DictionaryGet(xd_id integer, xd_type integer, pr_id integer)
RETURNS SETOF tb_dic_Dictionary LANGUAGE sql AS $$
    SELECT * FROM tb_dic_Dictionary d
    WHERE CASE WHEN $1 = 0 THEN d.xd_type = $2 AND d.xd_prid = $3 ELSE d.xd_id = $1 END
    ORDER BY d.xd_id
    LIMIT 1
$$;

CREATE FUNCTION sp_dic_DictionaryList(xd_id integer, xd_type integer, pr_id integer)
RETURNS SETOF tb_dic_Dictionary LANGUAGE sql AS $$
    SELECT * FROM tb_dic_Dictionary d
    WHERE ($1 = 0 OR d.xd_id = $1) AND ($2 IN (-1, 0) OR d.xd_type = $2) AND d.xd_prid = $3
    ORDER BY d.xd_type, d.xd_symbol
$$;

CREATE FUNCTION sp_dic_DictionarySave(INOUT xd_id integer, xd_symbol varchar, xd_name varchar,
    xd_desc varchar, xd_type integer, xd_translated boolean, xd_simplerel boolean, xd_active boolean,
    xd_prid integer, edit boolean, us_id integer, usname varchar)
LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    IF edit THEN
        UPDATE tb_dic_Dictionary SET xd_symbol = $2, xd_name = $3, xd_desc = $4, xd_type = $5,
            xd_translated = $6, xd_simplerel = $7, xd_active = $8, xd_prid = $9, xd_us_id = $11,
            xd_usname = $12
        WHERE xd_id = $1;
    ELSE
        INSERT INTO tb_dic_Dictionary (xd_symbol, xd_name, xd_desc, xd_type, xd_translated,
            xd_simplerel, xd_active, xd_prid, xd_us_id, xd_usname)
        VALUES ($2, $3, $4, $5, $6, $7, $8, $9, $11, $12)
        RETURNING xd_id INTO xd_id;
    END IF;
END $$;

CREATE FUNCTION sp_dic_DictionaryDelete(xd_id integer, us_id integer)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM tb_dic_Dictionary WHERE xd_id = $1
$$;

-- "exists" is true when no other dictionary of the type has the symbol: the symbol may be used.
CREATE FUNCTION sp_dic_DictionarySymbolCheck(xd_id integer, xd_type integer, symbol varchar,
    OUT "exists" boolean)
LANGUAGE sql AS $$
    SELECT NOT EXISTS (SELECT 1 FROM tb_dic_Dictionary d
                       WHERE d.xd_type = $2 AND d.xd_symbol = $3 AND d.xd_id <> $1)
$$;

-- Values.

CREATE FUNCTION sp_dic_ValueGet(xv_id integer)
RETURNS SETOF tb_dic_Value LANGUAGE sql AS $$
    SELECT * FROM tb_dic_Value WHERE xv_id = $1
$$;

CREATE FUNCTION sp_dic_ValueList(xd_id integer)
RETURNS SETOF tb_dic_Value LANGUAGE sql AS $$
    SELECT * FROM tb_dic_Value WHERE xv_xd_id = $1 ORDER BY xv_id
$$;

-- Values of the dictionaries of a type that are (assigned) or are not linked to dictionary xd_id.
CREATE FUNCTION sp_dic_DictionaryValueList(xd_id integer, xd_type integer, assigned boolean)
RETURNS SETOF tb_dic_Value LANGUAGE sql AS $$
    SELECT v.* FROM tb_dic_Value v JOIN tb_dic_Dictionary d ON d.xd_id = v.xv_xd_id
    WHERE ($2 IN (-1, 0) OR d.xd_type = $2)
      AND EXISTS (SELECT 1 FROM tb_dic_DictionaryValue l
                  WHERE l.xdv_xd_id = $1 AND l.xdv_xv_id = v.xv_id) = $3
    ORDER BY v.xv_id
$$;

CREATE FUNCTION sp_dic_ValueSave(INOUT xv_id integer, xv_symbol varchar, xv_name varchar,
    xv_desc varchar, xv_xd_id integer, xv_obid integer, xv_obtype integer, xv_active boolean,
    xv_txt1 varchar, xv_txt2 varchar, xv_txt3 varchar, xv_int1 integer, edit boolean,
    us_id integer, usname varchar)
LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    IF edit THEN
        UPDATE tb_dic_Value SET xv_symbol = $2, xv_name = $3, xv_desc = $4, xv_xd_id = $5,
            xv_obid = $6, xv_obtype = $7, xv_active = $8, xv_txt1 = $9, xv_txt2 = $10,
            xv_txt3 = $11, xv_int1 = $12, xv_us_id = $14, xv_usname = $15
        WHERE xv_id = $1;
    ELSE
        INSERT INTO tb_dic_Value (xv_symbol, xv_name, xv_desc, xv_xd_id, xv_obid, xv_obtype,
            xv_active, xv_txt1, xv_txt2, xv_txt3, xv_int1, xv_us_id, xv_usname)
        VALUES ($2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $14, $15)
        RETURNING xv_id INTO xv_id;
    END IF;
END $$;

CREATE FUNCTION sp_dic_DictionaryValueSave(INOUT xdv_id integer, xdv_xd_id integer,
    xdv_xv_id integer, edit boolean, us_id integer, usname varchar)
LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    IF edit THEN
        UPDATE tb_dic_DictionaryValue SET xdv_xd_id = $2, xdv_xv_id = $3, xdv_us_id = $5,
            xdv_usname = $6
        WHERE xdv_id = $1;
    ELSE
        INSERT INTO tb_dic_DictionaryValue (xdv_xd_id, xdv_xv_id, xdv_us_id, xdv_usname)
        VALUES ($2, $3, $5, $6)
        RETURNING xdv_id INTO xdv_id;
    END IF;
END $$;

-- Fails on a foreign key while the value is linked or used.
CREATE FUNCTION sp_dic_ValueDelete(xv_id integer, us_id integer)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM tb_dic_Value WHERE xv_id = $1
$$;

CREATE FUNCTION sp_dic_DictionaryValueDelete(xdv_xd_id integer, xdv_xv_id integer, us_id integer)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM tb_dic_DictionaryValue WHERE xdv_xd_id = $1 AND xdv_xv_id = $2
$$;

-- "exists" is true when no other value of the dictionary has the symbol: the symbol may be used.
CREATE FUNCTION sp_dic_ValueSymbolCheck(xd_id integer, xv_id integer, symbol varchar,
    OUT "exists" boolean)
LANGUAGE sql AS $$
    SELECT NOT EXISTS (SELECT 1 FROM tb_dic_Value v
                       WHERE v.xv_xd_id = $1 AND v.xv_symbol = $3 AND v.xv_id <> $2)
$$;

-- Relations between dictionaries and between values.

CREATE FUNCTION sp_dic_RelationList(xd_id integer)
RETURNS SETOF tb_dic_Relation LANGUAGE sql AS $$
    SELECT * FROM tb_dic_Relation WHERE xr_xd_idmaster = $1 ORDER BY xr_number, xr_id
$$;

CREATE FUNCTION sp_dic_RelationSave(INOUT xr_id integer, xr_xd_idmaster integer,
    xr_xd_idchild integer, xr_number integer, edit integer, us_id integer)
LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    IF edit <> 0 THEN
        UPDATE tb_dic_Relation SET xr_xd_idmaster = $2, xr_xd_idchild = $3, xr_number = $4,
            xr_us_id = $6
        WHERE xr_id = $1;
    ELSE
        INSERT INTO tb_dic_Relation (xr_xd_idmaster, xr_xd_idchild, xr_number, xr_us_id)
        VALUES ($2, $3, $4, $6)
        RETURNING xr_id INTO xr_id;
    END IF;
END $$;

CREATE FUNCTION sp_dic_RelationDelete(xr_id integer, us_id integer)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM tb_dic_Relation WHERE xr_id = $1
$$;

CREATE FUNCTION sp_dic_ValueRelationList(xv_id integer)
RETURNS SETOF tb_dic_ValueRelation LANGUAGE sql AS $$
    SELECT * FROM tb_dic_ValueRelation WHERE xvr_xv_idmaster = $1 ORDER BY xvr_id
$$;

CREATE FUNCTION sp_dic_ValueRelationSave(INOUT xvr_id integer, xvr_xv_idmaster integer,
    xvr_xv_idchild integer, edit integer, us_id integer)
LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    IF edit <> 0 THEN
        UPDATE tb_dic_ValueRelation SET xvr_xv_idmaster = $2, xvr_xv_idchild = $3, xvr_us_id = $5
        WHERE xvr_id = $1;
    ELSE
        INSERT INTO tb_dic_ValueRelation (xvr_xv_idmaster, xvr_xv_idchild, xvr_us_id)
        VALUES ($2, $3, $5)
        RETURNING xvr_id INTO xvr_id;
    END IF;
END $$;

CREATE FUNCTION sp_dic_ValueRelationDelete(xvr_id integer, us_id integer)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM tb_dic_ValueRelation WHERE xvr_id = $1
$$;

-- Dictionaries of objects, and their values.

CREATE FUNCTION sp_obj_ObjectDictionaryList(od_obid integer, od_obtype integer)
RETURNS SETOF tb_obj_ObjectDictionary LANGUAGE sql AS $$
    SELECT * FROM tb_obj_ObjectDictionary WHERE od_obid = $1 AND od_obtype = $2
    ORDER BY od_number, od_id
$$;

CREATE FUNCTION sp_obj_ObjectDictionarySave(INOUT od_id integer, od_xd_id integer,
    od_obid integer, od_obtype integer, od_number integer, od_required integer, edit boolean,
    us_id integer)
LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    IF edit THEN
        UPDATE tb_obj_ObjectDictionary SET od_xd_id = $2, od_obid = $3, od_obtype = $4,
            od_number = $5, od_required = $6 <> 0, od_us_id = $8
        WHERE od_id = $1;
    ELSE
        INSERT INTO tb_obj_ObjectDictionary (od_xd_id, od_obid, od_obtype, od_number, od_required,
            od_us_id)
        VALUES ($2, $3, $4, $5, $6 <> 0, $8)
        RETURNING od_id INTO od_id;
    END IF;
END $$;

CREATE FUNCTION sp_obj_ObjectDictionaryDelete(od_id integer, us_id integer)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM tb_obj_ObjectDictionary WHERE od_id = $1
$$;

-- "exists" is true when an object uses the dictionary.
CREATE FUNCTION sp_obj_ObjectDictionaryCheck(xd_id integer, OUT "exists" boolean)
LANGUAGE sql AS $$
    SELECT EXISTS (SELECT 1 FROM tb_obj_ObjectDictionary WHERE od_xd_id = $1)
$$;

-- xd_type filters on the type of the first dictionary.
CREATE FUNCTION sp_obj_ObjectDictionaryValueList(odv_obid integer, odv_obtype integer,
    xd_type integer)
RETURNS SETOF tb_obj_ObjectDictionaryValue LANGUAGE sql AS $$
    SELECT v.* FROM tb_obj_ObjectDictionaryValue v
    WHERE v.odv_obid = $1 AND v.odv_obtype = $2
      AND ($3 IN (-1, 0) OR EXISTS (SELECT 1 FROM tb_dic_Dictionary d
                                    WHERE d.xd_id = v.odv_xd_id1 AND d.xd_type = $3))
    ORDER BY v.odv_id
$$;

-- A value that the caller leaves unset (sent as default) is stored as NULL.
CREATE FUNCTION sp_obj_ObjectDictionaryValueSave(INOUT odv_id integer, odv_xd_id1 integer,
    odv_xv_id1 integer, odv_xd_id2 integer, odv_xv_id2 integer, odv_obid integer,
    odv_obtype integer, edit boolean, us_id integer, odv_value varchar DEFAULT NULL)
LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    IF edit THEN
        UPDATE tb_obj_ObjectDictionaryValue SET odv_xd_id1 = $2, odv_xv_id1 = $3, odv_xd_id2 = $4,
            odv_xv_id2 = $5, odv_obid = $6, odv_obtype = $7, odv_value = $10, odv_us_id = $9
        WHERE odv_id = $1;
    ELSE
        INSERT INTO tb_obj_ObjectDictionaryValue (odv_xd_id1, odv_xv_id1, odv_xd_id2, odv_xv_id2,
            odv_obid, odv_obtype, odv_value, odv_us_id)
        VALUES ($2, $3, $4, $5, $6, $7, $10, $9)
        RETURNING odv_id INTO odv_id;
    END IF;
END $$;

CREATE FUNCTION sp_obj_ObjectDictionaryValueDelete(odv_id integer, us_id integer)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM tb_obj_ObjectDictionaryValue WHERE odv_id = $1
$$;

-- Translations of values: one row for each language.

CREATE FUNCTION sp_dic_ValueTranslationList(xv_id integer)
RETURNS TABLE (xt_id integer, xt_objectid integer, xt_symbol varchar, xt_langid integer,
    xt_lang varchar, xt_name varchar)
LANGUAGE sql AS $$
    SELECT t.xt_id, $1, t.xt_symbol, l.xv_id, l.xv_name, t.xt_name
    FROM tb_dic_Value l
    JOIN tb_dic_Dictionary d ON d.xd_id = l.xv_xd_id AND d.xd_type = 1
    LEFT JOIN tb_dic_ValueTranslation t ON t.xt_langid = l.xv_id AND t.xt_objectid = $1
    WHERE l.xv_active
    ORDER BY l.xv_id
$$;

CREATE FUNCTION sp_dic_ValueTranslationSave(INOUT xt_id integer, xt_objectid integer,
    xt_langid integer, xt_symbol varchar, xt_name varchar, edit boolean, us_id integer,
    usname varchar)
LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    IF edit THEN
        UPDATE tb_dic_ValueTranslation SET xt_objectid = $2, xt_langid = $3, xt_symbol = $4,
            xt_name = $5, xt_us_id = $7, xt_usname = $8
        WHERE xt_id = $1;
    ELSE
        INSERT INTO tb_dic_ValueTranslation (xt_objectid, xt_langid, xt_symbol, xt_name, xt_us_id,
            xt_usname)
        VALUES ($2, $3, $4, $5, $7, $8)
        RETURNING xt_id INTO xt_id;
    END IF;
END $$;

-- Extended own fields. An id of 0 takes every field; a field type of 0 (Any) every type.

CREATE FUNCTION sp_dic_ExtendedFieldLoad(pwp_Id integer, pwp_TypObiektu integer, pwp_Typ integer)
RETURNS SETOF pwp_OwnField LANGUAGE sql AS $$
    SELECT * FROM pwp_OwnField f
    WHERE ($1 = 0 OR f.pwp_Id = $1) AND f.pwp_TypObiektu = $2 AND ($3 = 0 OR f.pwp_Typ = $3)
    ORDER BY f.pwp_Id
$$;

CREATE FUNCTION sp_dic_ExtendedFieldValueLoad(pwd_IdObiektu integer, pwp_TypObiektu integer,
    pwp_Pole varchar)
RETURNS SETOF varchar LANGUAGE sql AS $$
    SELECT d.pwd_OwnFieldData FROM pwd_OwnFieldData d JOIN pwp_OwnField f ON f.pwp_Id = d.pwd_pwp_Id
    WHERE d.pwd_IdObiektu = $1 AND f.pwp_TypObiektu = $2 AND f.pwp_Pole = $3
$$;

-- Flags.

CREATE FUNCTION sp_dic_FlagList(groupid integer)
RETURNS SETOF tb_flg_Flag LANGUAGE sql AS $$
    SELECT * FROM tb_flg_Flag WHERE flg_IdGrupy = $1 ORDER BY flg_Numer
$$;

CREATE FUNCTION sp_dic_ObjectFlagList(objectid integer, groupid integer)
RETURNS SETOF tb_flg_Flag LANGUAGE sql AS $$
    SELECT f.* FROM tb_flg_Object o JOIN tb_flg_Flag f ON f.flg_Id = o.obj_flg_Id
    WHERE o.obj_Id = $1 AND o.obj_IdGrupy = $2
$$;

-- Sets the flag on the object of the flag's group. "return": 0 set, 1 no such object in the
-- flag's group, 2 no such flag, 3 the object has the flag already.
CREATE FUNCTION sp_dic_ChangeFlag(obid integer, flagid integer, uz_id integer, comment varchar,
    OUT "return" smallint)
LANGUAGE plpgsql AS $$
DECLARE
    flag_group integer;
    current_flag integer;
BEGIN
    SELECT f.flg_IdGrupy INTO flag_group FROM tb_flg_Flag f WHERE f.flg_Id = $2;
    IF NOT FOUND THEN
        "return" := 2;
        RETURN;
    END IF;
    SELECT o.obj_flg_Id INTO current_flag FROM tb_flg_Object o
    WHERE o.obj_Id = $1 AND o.obj_IdGrupy = flag_group;
    IF NOT FOUND THEN
        "return" := 1;
    ELSIF current_flag IS NOT DISTINCT FROM $2 THEN
        "return" := 3;
    ELSE
        UPDATE tb_flg_Object SET obj_flg_Id = $2, obj_uz_Id = $3, obj_Komentarz = $4
        WHERE obj_Id = $1 AND obj_IdGrupy = flag_group;
        "return" := 0;
    END IF;
END $$;
