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

    public static GameObject[] Objets(string nom)
    {
        return Moteur.Objets.Where(o => o.name == nom).ToArray();
    }
}
