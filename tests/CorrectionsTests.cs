/*
 * Plays four scenarios through typed commands: repeated shop keys, the timing of the first enemy,
 * the end of the dame's power, and which enemy a tower shoots first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The four slips of the slips issue, each seen through play.</summary>
public class CorrectionsTests
{
    [Fact]
    public void UneToucheSelectionneUneFoisEtLaMemeToucheAnnule()
    {
        Partie.Demarrer();
        Partie.Jouer("key A");
        // The selection holds the shop's own pion object, and pressing the same key clears it.
        Assert.Same(GameObject.Find("pion"), Case.pieceCurseur);
        Partie.Jouer("key A");
        Assert.Null(Case.pieceCurseur);
    }

    [Fact]
    public void LePremierEnnemiAttendTempsEntreWaves()
    {
        Partie.Demarrer();
        // No enemy at 9.5 s and one by 10.5 s brackets the first spawn.
        Partie.Jouer("wait 9.5");
        Assert.Empty(Partie.Objets("Devil_pion(Clone)"));
        Partie.Jouer("wait 1");
        Assert.Single(Partie.Objets("Devil_pion(Clone)"));
    }

    [Fact]
    public void LePouvoirDeLaDameRendSaVitesseDAttaqueQuandIlFinit()
    {
        Partie.Demarrer();
        Partie.Main.Gold = 5000;
        Dame dame = Partie.Placer<Dame>("Y", 1, 1);
        Partie.Jouer("click 1 1");
        // The power raises AS from 2 to 8, and six seconds later it is back to 2.
        Assert.Equal(8f, dame.AS);
        Partie.Jouer("wait 6");
        Assert.Equal(2f, dame.AS);
    }

    [Fact]
    public void UneTourTireSurLEnnemiLePlusProcheDeLaFin()
    {
        Partie.Demarrer();
        Partie.Placer<Pion>("A", 4, 5);
        Partie.Jouer("wait 16.2");
        GameObject premier = Partie.Objets("Devil_pion(Clone)")[0];
        var deja = Partie.Objets("Projectile(Clone)").ToList();
        GameObject tir = null;
        // Polls in 0.02 s steps, for up to 1.2 s, for a projectile fired after the snapshot, then
        // checks that it targets the first listed enemy.
        for (int i = 0; tir == null && i < 60; i++)
        {
            Partie.Jouer("wait 0.02");
            tir = Partie.Objets("Projectile(Clone)").FirstOrDefault(p => !deja.Contains(p));
        }
        Assert.NotNull(tir);
        Assert.Same(premier, tir.GetComponent<Projectile>().Cible);
    }
}
