-- Table du stock lue par la recherche de stock (recherche_personne_click) et la suppression par
-- telephone. Chargement : sqlite3 Base_de_donnee/Mybase.mdb < Base_de_donnee/STOCK7.sql
CREATE TABLE STOCK7 (PRODUIT VARCHAR(100), RANGEMENT VARCHAR(100), ETAT_PRODUIT VARCHAR(100), CODE_BARRE VARCHAR(50), PRIX_UNITAIRE FLOAT, QUANTITE INT, PRIX_TOTAL FLOAT, DATE_ENTREE VARCHAR(50), DATE_SORTIE VARCHAR(50), REMARQUES VARCHAR(255), TELEPHONE VARCHAR(20));
