/*
 * Checks each piece's power through play: the cooldown bar and its full-bar markers, the fou's
 * shots, the pion's promotion, the cavalier's moves and swaps, the tour's freeze, and the king's
 * haste and breath. The fou's bar fills with time, while the pion's and king's fill with TotalDgt,
 * which the tests set directly. A click on a piece with a full bar uses its power.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 10 to 15: the power bar and each piece's power.</summary>
public class PouvoirsTests
{
    static GameObject[] Marqueurs()
    {
        // Counts only markers below x 50 and ignores those at larger x.
        return Partie.Objets("barreCdPouvoirPleine(Clone)").Where(m => m.transform.position.x < 50).ToArray();
    }

    [Fact]
    public void LaBarreDuFouSeRemplitEnVingtSecondesPuisLeClicUtiliseLePouvoir()
    {
        Partie.Demarrer();
        Fou fou = Partie.Placer<Fou>("E", 1, 2);
        // A newly placed fou starts with a full bar.
        Assert.Single(Marqueurs());
        Partie.Jouer("click 1 2");
        Assert.Equal(4, Partie.Objets("ProjectileFouPouvoir(Clone)").Length);
        Partie.Jouer("wait 10");
        // Chaque tir s'arrête à (8, 8) de son départ et disparaît.
        Assert.Empty(Partie.Objets("ProjectileFouPouvoir(Clone)"));
        Assert.Empty(Marqueurs());
        // Using the power empties the bar: after 10 of the 20 seconds it is half full, and a click
        // before it refills does nothing.
        Assert.Equal(0.5f, fou.BarreCdPouvoir.transform.localScale.x, 2);
        Partie.Jouer("click 1 2");
        Assert.Empty(Partie.Objets("ProjectileFouPouvoir(Clone)"));
        Partie.Jouer("wait 10.1");
        Assert.Single(Marqueurs());
    }

    [Fact]
    public void LaBarreDuPionEtDuRoiSeRemplitParLesDegats()
    {
        Partie.Demarrer();
        Partie.Main.Gold = 10000;
        Pion pion = Partie.Placer<Pion>("A", 4, 5);
        Roi roi = Partie.Placer<Roi>("T", 1, 1);
        // The pion's bar fills at 3000 damage and the king's at 10000, so 1500 shows half a bar
        // and 9990 shows no marker.
        pion.TotalDgt = 1500;
        roi.TotalDgt = 9990;
        Partie.Jouer("wait 0.1");
        Assert.Empty(Marqueurs());
        Assert.Equal(0.5f, pion.BarreCdPouvoir.transform.localScale.x, 3);
        pion.TotalDgt = 3000;
        roi.TotalDgt = 10000;
        Partie.Jouer("wait 0.1");
        Assert.Equal(2, Marqueurs().Length);
    }

    [Fact]
    public void LePionDevientUneDameSurSaCase()
    {
        Partie.Demarrer();
        Pion pion = Partie.Placer<Pion>("A", 4, 5);
        pion.TotalDgt = 3000;
        // Clicking a pion with a full bar puts a dame in its place at the same square and depth,
        // registered on that square.
        Partie.Jouer("wait 0.1", "click 4 5", "wait 0.1");
        Assert.Empty(Partie.Objets("pion(Clone)"));
        GameObject dame = Partie.Objets("dame(Clone)").Single();
        Assert.Equal(new Vector3(4, 5, -0.04f), dame.transform.position);
        Assert.Same(dame, GameObject.Find("case 4 5").GetComponent<Case>().Tower);
    }

    [Fact]
    public void LeCavalierSeDeplaceSurUneCaseLibreDeSaZone()
    {
        Partie.Demarrer();
        Partie.Placer<Pion>("A", 4, 4);
        Cavalier cavalier = Partie.Placer<Cavalier>("Z", 2, 3);
        // The cavalier's zone has 7 squares because the occupied (4, 4) is left out.
        Partie.Jouer("click 2 3", "wait 0.1");
        GameObject[] zone = Partie.Objets("caseBlanche");
        Assert.Equal(7, zone.Length);
        Assert.All(zone, c => Assert.True(c.GetComponent<SpriteRenderer>().enabled));
        Assert.DoesNotContain(zone, c => c.transform.position.x == 4 && c.transform.position.y == 4);
        // The move carries the range along, swaps which square is occupied and closes the zone.
        Partie.Jouer("click 1 1", "wait 0.1");
        Assert.Equal(new Vector3(1, 1, -0.04f), cavalier.transform.position);
        Assert.Equal(new Vector3(1, 1, -0.05f), cavalier.Range.transform.position);
        Assert.True(GameObject.Find("case 2 3").GetComponent<Case>().CaseVide);
        Assert.False(GameObject.Find("case 1 1").GetComponent<Case>().CaseVide);
        Assert.Empty(Partie.Objets("caseBlanche"));
        Assert.False(cavalier.ZoneDeplacementActive);
    }

    [Fact]
    public void AuNiveau3LeCavalierEchangeSaPlaceEtUnSecondUsageFermeLaZone()
    {
        Partie.Demarrer();
        Partie.Main.Gold = 10000;
        Pion pion = Partie.Placer<Pion>("A", 4, 4);
        Cavalier cavalier = Partie.Placer<Cavalier>("Z", 2, 3);
        // Two right clicks reach level 3, and two clicks on the cavalier open and then close the
        // zone.
        Partie.Jouer("rclick 2 3", "rclick 2 3", "click 2 3", "click 2 3", "wait 0.1");
        Assert.Empty(Partie.Objets("caseBlanche"));
        Partie.Jouer("click 2 3", "wait 0.1");
        // At level 3 the zone keeps the occupied (4, 4), making 8 squares, and choosing that
        // square swaps the two pieces and their squares.
        Assert.Equal(8, Partie.Objets("caseBlanche").Length);
        Partie.Jouer("click 4 4", "wait 0.1");
        Assert.Equal(new Vector3(4, 4, -0.04f), cavalier.transform.position);
        Assert.Equal(new Vector3(2, 3, -0.04f), pion.transform.position);
        Assert.Same(pion.gameObject, GameObject.Find("case 2 3").GetComponent<Case>().Tower);
        Assert.Same(cavalier.gameObject, GameObject.Find("case 4 4").GetComponent<Case>().Tower);
    }

    [Fact]
    public void LesTirsDuFouPrennentCinquanteFoisSonAttaqueAChaqueEnnemiTraverse()
    {
        Partie.Demarrer();
        Partie.Placer<Fou>("E", 1, 2);
        // The power fires at 14.9 s, and the first gold gained within 2 s is 40.
        Partie.Jouer("wait 14.9", "click 1 2");
        Assert.True(Partie.AttendreQue(() => Partie.Main.Gold > 0, 2));
        Partie.Jouer("wait 0");
        Assert.Equal("Gold: 40 | Wave: 1/3 | PV: 100", Partie.Hud);
    }

    [Fact]
    public void LaTourGeleLesEnnemisDeSaPorteeSelonSonNiveau()
    {
        Partie.Demarrer();
        Partie.Main.Gold = 1000;
        Tour tour = Partie.Placer<Tour>("R", 4, 5);
        Assert.True(Partie.AttendreQue(() => tour.enemiesInRange.Any(e => e.name == "Devil_fou(Clone)"), 60));
        Enemy fou = tour.enemiesInRange.First(e => e.name == "Devil_fou(Clone)").GetComponent<Enemy>();
        // The power freezes a Devil_fou found in range to speed 0 and adds one ice effect.
        Partie.Jouer("click 4 5", "wait 0");
        Assert.Equal(0f, fou.vitesseActuel);
        Assert.Single(Partie.Objets("glace(Clone)"));
        Partie.Jouer("wait 1.1");
        Assert.False(fou.EstFreeze);
        Assert.Empty(Partie.Objets("glace(Clone)"));
        // After 1.1 s the freeze and the ice are gone, and the speed is 0.75 if the slow still
        // holds, else 1.5.
        Assert.Equal(fou.EstSlow ? 0.75f : 1.5f, fou.vitesseActuel);
    }

    [Fact]
    public void LeRoiAccelereLesToursDeSaPorteeEtSonPouvoirFaitVingtFoisSonAttaque()
    {
        Partie.Demarrer();
        Partie.Main.Gold = 10000;
        Roi roi = Partie.Placer<Roi>("T", 2, 2);
        Pion pion = Partie.Placer<Pion>("A", 1, 2);
        // The pion reads 1.5 beside the level 1 king and 1.75 once the king is level 2; the
        // cavalier reads 3.5 in range and 2 after moving out to (4, 4).
        Assert.Equal(1.5f, pion.AS);
        Partie.Jouer("rclick 2 2", "wait 0.1");
        Assert.Equal(1.75f, pion.AS, 4);
        Cavalier cavalier = Partie.Placer<Cavalier>("Z", 3, 2);
        Partie.Jouer("wait 0.1");
        Assert.Equal(3.5f, cavalier.AS, 4);
        Partie.Jouer("click 3 2", "wait 0.1", "click 4 4", "wait 0.1");
        Assert.Equal(2f, cavalier.AS, 4);
        roi.TotalDgt = 10000;
        // The click spends the full king bar on one breath that deals 20 times the king's Atq and
        // is scaled below -6 in x.
        Partie.Jouer("wait 0.1", "click 2 2", "wait 0.3");
        Assert.Equal(0, roi.TotalDgt);
        ProjectileRoi souffle = Partie.Objets("ProjectileRoi(Clone)").Single().GetComponent<ProjectileRoi>();
        Assert.Equal(20 * roi.Atq, souffle.Atq);
        Assert.True(souffle.transform.localScale.x < -6);
    }
}
