using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host: builds the scene, runs its first frame, then plays the commands read from standard
/// input, one a line, and prints the HUD after each.
/// </summary>
public static class Commandes
{
    public static void Main(string[] args)
    {
        Demarrer(args.Length > 0 ? args[0] : "normal");
        Console.WriteLine(Hud());
        string ligne;
        while ((ligne = Console.ReadLine()) != null)
        {
            Console.WriteLine(Executer(ligne));
        }
    }

    public static void Demarrer(string difficulte)
    {
        ScenePartie.Construire(difficulte);
        Moteur.Frame();
    }

    /// <summary>Plays one command: key K, mouse X Y, click X Y, rclick X Y, wait S, show.</summary>
    public static string Executer(string ligne)
    {
        string[] mots = ligne.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float[] nombres = mots.Skip(1).Select(m => float.TryParse(m, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
        bool xy = nombres.Length == 2 && !nombres.Any(float.IsNaN);
        string commande = mots.Length > 0 ? mots[0] : "";
        if (commande == "key" && mots.Length == 2 && Enum.TryParse(mots[1].ToUpperInvariant(), out KeyCode touche) && Enum.IsDefined(touche))
            Moteur.AppuyerTouche(touche);
        else if ((commande == "mouse" || commande == "click" || commande == "rclick") && xy)
        {
            Moteur.DeplacerSouris(nombres[0], nombres[1]);
            if (commande != "mouse") Moteur.AppuyerBouton(commande == "click" ? 0 : 1);
        }
        else if (commande == "wait" && nombres.Length == 1 && nombres[0] >= 0)
        {
            Moteur.Attendre(nombres[0]);
            return Hud();
        }
        else if (commande == "show" && mots.Length == 1)
            return string.Join(Environment.NewLine, Moteur.Objets.Select(Decrire)) + Environment.NewLine + Hud();
        else
            return "? " + ligne + " (commands: key K, mouse X Y, click X Y, rclick X Y, wait S, show)";
        Moteur.Frame();
        return Hud();
    }

    static string Hud()
    {
        return string.Join(" | ", new[] { "goldAffichage", "WaveAffichage", "pointDeVieAffichage" }
            .Select(nom => GameObject.Find(nom).GetComponent<Text>().text));
    }

    static string Decrire(GameObject go)
    {
        Vector3 p = go.transform.position;
        SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
        return string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.##}, {2:0.##}, {3:0.##}){4}", go.name, p.x + 0f, p.y + 0f, p.z + 0f,
            sprite == null ? "" : sprite.enabled ? " shown" : " hidden");
    }
}
