/*
 * Plays the first wave to its end, and checks enemy speed, PV and the start of the path across
 * difficulties.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 2 and 3: the waves, and the enemies that walk the path.</summary>
public class VaguesTests
{
    [Fact]
    public void UneVagueFinieFaitMonterLaVagueEtPaie100FoisSonNumero()
    {
        Partie.Demarrer();
        Partie.Jouer("wait 12.5");
        Assert.Equal(2, Partie.Objets("Devil_pion(Clone)").Length);
        Partie.Jouer("wait 15");
        // Two enemies have reached the end by now: 600 gold plus 20 each, and 100 PV minus 1 each.
        Assert.Equal("Gold: 640 | Wave: 1/3 | PV: 98", Partie.Hud);
        Partie.Jouer("wait 2");
        // Le dernier ennemi arrivé : -1 PV, +20 d'or, puis la vague 2 paie 100.
        Assert.Equal("Gold: 760 | Wave: 2/3 | PV: 97", Partie.Hud);
    }

    [Fact]
    public void LesEnnemisSuiventLeCheminALaVitesseEtAuxPVDeLaDifficulte()
    {
        foreach (var (difficulte, pv, vitesse) in new[] { ("normal", 100, 1f), ("DTHR", 140, 2f), ("facile", 70, 1f), ("double", 100, 2f) })
        {
            Partie.Demarrer(difficulte);
            // The first enemy is one step past x -1, and 2 s later it is 2 × speed further along,
            // still at y 6.
            Partie.Jouer("wait 10.04");
            Enemy ennemi = Partie.Objets("Devil_pion(Clone)")[0].GetComponent<Enemy>();
            Assert.Equal(-1 + Moteur.Pas * vitesse, ennemi.transform.position.x, 3);
            Assert.Equal(pv, ennemi.PvActuel);
            Assert.Equal(vitesse, ennemi.vitesseActuel);
            Partie.Jouer("wait 2");
            Assert.Equal(-1 + 2 * vitesse, ennemi.transform.position.x, 1);
            Assert.Equal(6f, ennemi.transform.position.y);
        }
    }
}
