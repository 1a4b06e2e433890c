using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code what the Unity scene and its prefabs would hold. Art is blank: sprites without
/// images, clips with only a name. Board: 8 x 8 squares at (0..7, 0..7); the path runs through the
/// waypoints below; the shop stands at x = 10.
/// </summary>
public static class ScenePartie
{
    static readonly Vector3[] Chemin = { new Vector3(-1, 6, 0), new Vector3(5, 6, 0), new Vector3(5, 1, 0), new Vector3(8, 1, 0) };
    static readonly string[] Pieces = { "pion", "cavalier", "fou", "tour", "roi", "dame" };

    public static void Construire(string difficulte)
    {
        Moteur.Vider();
        foreach (string nom in new[] { "upgrade", "upgradeAura1", "upgradeAura2", "barreCdPouvoir", "barreCdPouvoirPleine" })
            Moteur.Enregistrer(nom, Prefab(nom));
        foreach (string nom in new[] { "pieceVenteSon", "sonProjectile", "sonProjectileFou" })
            Moteur.Enregistrer(nom, new AudioClip(nom));

        GameObject camera = Objet("Main Camera", 0, 0, -10, "MainCamera");
        camera.AddComponent<Camera>();
        Main main = camera.AddComponent<Main>();
        main.difficulte = difficulte;
        main.WaveAffichage = Objet("WaveAffichage", 0, 0, 0).AddComponent<Text>();
        main.goldAffichage = Objet("goldAffichage", 0, 0, 0).AddComponent<Text>();
        main.pointDeVieAffichage = Objet("pointDeVieAffichage", 0, 0, 0).AddComponent<Text>();

        // Prefabs des tours
        var tours = new Dictionary<string, GameObject>();
        GameObject dame = Moteur.FairePrefab(Piece("dame", true, null));
        foreach (string nom in Pieces) tours[nom] = nom == "dame" ? dame : Moteur.FairePrefab(Piece(nom, true, dame));

        // Plateau
        var cases = new HashSet<(int, int)>();
        for (int i = 1; i < Chemin.Length; i++)
        {
            Vector3 a = Chemin[i - 1], b = Chemin[i];
            int n = (int)Vector3.Distance(a, b);
            for (int k = 0; k <= n; k++) cases.Add(((int)(a.x + (b.x - a.x) * k / n), (int)(a.y + (b.y - a.y) * k / n)));
        }
        for (int x = 0; x < 8; x++)
        {
            for (int y = 0; y < 8; y++)
            {
                GameObject go = Sprite("case " + x + " " + y, x, y, 0, "case");
                go.AddComponent<BoxCollider2D>();
                Case c = go.AddComponent<Case>();
                c.pion = tours["pion"]; c.cavalier = tours["cavalier"]; c.fou = tours["fou"];
                c.tour = tours["tour"]; c.roi = tours["roi"]; c.dame = tours["dame"];
                c.estConstructible = !cases.Contains((x, y));
            }
        }

        // Vagues
        SpawnEnemy spawn = Objet("SpawnEnemy", 0, 0, 0).AddComponent<SpawnEnemy>();
        spawn.waypoints = Chemin.Select((p, i) => Objet("waypoint" + i, p.x, p.y, p.z)).ToArray();
        GameObject pion = Ennemi<Devil_pion>(), cavalier = Ennemi<Devil_cavalier>(), fou = Ennemi<Devil_fou>();
        GameObject tour = Ennemi<Devil_tour>(), roi = Ennemi<Devil_roi>(), reine = Ennemi<Devil_dame>();
        spawn.waves = new[] { Vague(1, pion, pion, pion), Vague(2, pion, cavalier, fou), Vague(3, tour, reine, roi) };

        // Boutique
        for (int i = 0; i < Pieces.Length; i++)
        {
            GameObject piece = Piece(Pieces[i], false, dame);
            piece.name = Pieces[i];
            piece.transform.position = new Vector3(100, 100, -11);
            piece.GetComponent<Tower>().original = true;
            Sprite("Range" + Pieces[i], 100, 100, -11);
            GameObject verte = Sprite("IconeVerte " + Pieces[i], 10, 7 - i, 0);
            verte.AddComponent<BoxCollider2D>();
            verte.AddComponent<IconeCarreVerte>().tower = piece;
            Sprite("IconeGrise " + Pieces[i], 10, 7 - i, -0.1f).AddComponent<IconeCarreGrise>().tower = piece.GetComponent<Tower>();
        }
        GameObject vente = Sprite("IconeVente", 10, 0, 0);
        vente.AddComponent<BoxCollider2D>();
        vente.AddComponent<IconeVente>().iconeSouris = Prefab("iconeSouris");
    }

    static GameObject Objet(string nom, float x, float y, float z, string tag = "Untagged")
    {
        GameObject go = new GameObject(nom) { tag = tag };
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    static GameObject Sprite(string nom, float x, float y, float z, string tag = "Untagged")
    {
        GameObject go = Objet(nom, x, y, z, tag);
        go.AddComponent<SpriteRenderer>();
        return go;
    }

    static GameObject Prefab(string nom) { return Moteur.FairePrefab(Sprite(nom, 0, 0, 0)); }

    static GameObject Portee(float rayon, bool pion = false)
    {
        GameObject go = Sprite("Range", 0, 0, 0);
        CircleCollider2D cercle = go.AddComponent<CircleCollider2D>();
        cercle.isTrigger = true;
        cercle.radius = rayon;
        go.AddComponent<Range>();
        if (pion) go.AddComponent<RangePion>();
        return Moteur.FairePrefab(go);
    }

    static GameObject Projectile<T>(bool declencheur) where T : Projectile
    {
        GameObject go = Sprite(typeof(T).Name, 0, 0, 0);
        go.AddComponent<T>();
        if (declencheur) go.AddComponent<CircleCollider2D>().isTrigger = true;
        return Moteur.FairePrefab(go);
    }

    static GameObject Tour<T>(string nom, bool collider) where T : Tower
    {
        GameObject go = Sprite(nom, 0, 0, 0, "noir");
        if (collider) go.AddComponent<BoxCollider2D>();
        go.AddComponent<T>().projectile = Projectile<Projectile>(false);
        return go;
    }

    // Une tour de la boutique (collider false) ou un prefab de tour, avec sa portée et ses projectiles.
    static GameObject Piece(string nom, bool collider, GameObject dame)
    {
        switch (nom)
        {
            case "pion":
                GameObject pion = Tour<Pion>(nom, collider);
                pion.GetComponent<Pion>().rangePion = Portee(1.5f, true);
                pion.GetComponent<Pion>().dame = dame;
                return pion;
            case "cavalier":
                GameObject cavalier = Tour<Cavalier>(nom, collider);
                cavalier.GetComponent<Cavalier>().rangeCavalier = Portee(1.5f);
                cavalier.AddComponent<AudioSource>().clip = new AudioClip("sonCavalier");
                GameObject zone = Objet("zonePouvoirCavalier", 0, 0, 0);
                foreach (var (x, y) in new[] { (1, 2), (2, 1), (2, -1), (1, -2), (-1, -2), (-2, -1), (-2, 1), (-1, 2) })
                {
                    GameObject caseBlanche = Sprite("caseBlanche", x, y, 0);
                    caseBlanche.GetComponent<SpriteRenderer>().enabled = false;
                    caseBlanche.AddComponent<BoxCollider2D>();
                    caseBlanche.AddComponent<ZoneDeplacement>();
                    caseBlanche.transform.parent = zone.transform;
                }
                cavalier.GetComponent<Cavalier>().zonePouvoirCavalier = Moteur.FairePrefab(zone);
                return cavalier;
            case "fou":
                GameObject fou = Tour<Fou>(nom, collider);
                fou.GetComponent<Fou>().rangeFou = Portee(2.5f);
                fou.GetComponent<Fou>().projectilePouvoir = Sprite("ProjectileFouPouvoir", 0, 0, 0);
                fou.GetComponent<Fou>().projectilePouvoir.AddComponent<ProjectileFouPouvoir>();
                fou.GetComponent<Fou>().projectilePouvoir.AddComponent<CircleCollider2D>().isTrigger = true;
                Moteur.FairePrefab(fou.GetComponent<Fou>().projectilePouvoir);
                return fou;
            case "tour":
                GameObject tour = Tour<Tour>(nom, collider);
                tour.GetComponent<Tour>().rangeTour = Portee(2.5f);
                tour.GetComponent<Tour>().glace = Prefab("glace");
                tour.GetComponent<Tour>().sonGlace = new AudioClip("sonGlace");
                tour.GetComponent<Tour>().projectile = Projectile<ProjectileTour>(false);
                tour.GetComponent<Tour>().projectile.GetComponent<ProjectileTour>().tempsSlow = 2f;
                return tour;
            case "roi":
                GameObject roi = Tour<Roi>(nom, collider);
                roi.GetComponent<Roi>().rangeRoi = Portee(1.5f);
                roi.GetComponent<Roi>().projectile = Projectile<ProjectileRoi>(true);
                return roi;
            default:
                GameObject reine = Tour<Dame>(nom, collider);
                reine.GetComponent<Dame>().rangeDame = Portee(3f);
                return reine;
        }
    }

    static GameObject Ennemi<T>() where T : Enemy
    {
        GameObject go = Sprite(typeof(T).Name, 0, 0, 0, "Enemy");
        go.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        go.AddComponent<T>();
        Sprite("corps", 0, 0, 0).transform.parent = go.transform;
        Sprite("barreDeVie", 0, 0.4f, 0).transform.parent = go.transform;
        return Moteur.FairePrefab(go);
    }

    static Wave Vague(int numero, params GameObject[] ennemis)
    {
        Wave vague = Objet("wave" + numero, 0, 0, 0).AddComponent<Wave>();
        vague.enemyDeLaWave = ennemis;
        return vague;
    }
}
