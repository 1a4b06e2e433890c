using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps one scene and static state for a run: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a fresh game through the example's scene and plays typed commands.</summary>
public static class Partie
{
    public static string Hud;

    public static void Demarrer(string difficulte = "normal")
    {
        Console.SetError(TextWriter.Null);
        Main.roiPresent = false;
        Main.damePresente = false;
        Main.modeVente = false;
        Case.pieceCurseur = null;
        Case.rangePieceCurseur = null;
        Commandes.Demarrer(difficulte);
    }

    public static void Jouer(params string[] commandes)
    {
        foreach (string commande in commandes) Hud = Commandes.Executer(commande);
    }

    public static Main Main
    {
        get { return GameObject.Find("Main Camera").GetComponent<Main>(); }
    }

    /// <summary>Selects a piece with its key and places it on the square (x, y).</summary>
    public static T Placer<T>(string touche, int x, int y) where T : Tower
    {
        Jouer("key " + touche, "mouse " + x + " " + y, "click " + x + " " + y, "wait 0.1");
        return Moteur.Objets.Select(o => o.GetComponent<T>()).LastOrDefault(t => t != null && !t.original && t.transform.position.x == x && t.transform.position.y == y);
    }

    /// <summary>Runs frames until the condition holds, for at most the given seconds of play.</summary>
    public static bool AttendreQue(Func<bool> condition, float secondes)
    {
        for (float t = 0; t < secondes && !condition(); t += Moteur.Pas) Moteur.Frame();
        return condition();
    }

    public static GameObject[] Objets(string nom)
    {
        return Moteur.Objets.Where(o => o.name == nom).ToArray();
    }
}
