-- Data for the example program (program 1): dictionaries with values, languages for the
-- translations, a value in use, and extended-field definitions of goods (Towar, -14).
INSERT INTO tb_dic_Dictionary (xd_symbol, xd_name, xd_desc, xd_type, xd_translated, xd_prid) VALUES
    ('JEZ', 'Języki', 'Języki tłumaczeń', 1, false, 1),
    ('KOL', 'Kolory', 'Kolory wyrobów', 2, true, 1),
    ('MAR', 'Marki', 'Marki wyrobów', 3, false, 1),
    ('MARKOL', 'Kolory marek', 'Kolory przypisane markom', 11, false, 1);

INSERT INTO tb_dic_Value (xv_symbol, xv_name, xv_xd_id, xv_obtype, xv_active)
SELECT v.symbol, v.name, d.xd_id, 0, v.active
FROM (VALUES ('JEZ', 'EN', 'angielski', true), ('JEZ', 'DE', 'niemiecki', true),
             ('KOL', 'CZ', 'czerwony', true), ('KOL', 'ZI', 'zielony', true),
             ('KOL', 'NI', 'niebieski', true), ('KOL', 'SZ', 'szary (wycofany)', false),
             ('MAR', 'A', 'Alfa', true), ('MAR', 'B', 'Beta', true))
     AS v (dictionary, symbol, name, active)
JOIN tb_dic_Dictionary d ON d.xd_symbol = v.dictionary;

-- Red is assigned to the brand colours, so it is in use and cannot be deleted.
INSERT INTO tb_dic_DictionaryValue (xdv_xd_id, xdv_xv_id)
SELECT d.xd_id, v.xv_id FROM tb_dic_Dictionary d, tb_dic_Value v
WHERE d.xd_symbol = 'MARKOL' AND v.xv_symbol = 'CZ';

INSERT INTO pwp_OwnField (pwp_Pole, pwp_Nazwa, pwp_TypObiektu, pwp_Typ) VALUES
    ('KOLOR', 'Kolor opakowania', -14, 3),
    ('DOSTAWA', 'Data dostawy', -14, 1),
    ('NIP', 'NIP', -12, 3);
