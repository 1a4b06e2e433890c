/*
 * Places a piece, runs frames until something happens, then checks the damage, the health bar, the
 * reward, a lost target and the slow.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 7 and 10 to 15: the towers shoot, and their powers.</summary>
public class ToursTests
{
    [Fact]
    public void UnePieceTireSurLEnnemiDansSaPorteeEtLeTirBlesseALArrivee()
    {
        Partie.Demarrer();
        Pion pion = Partie.Placer<Pion>("A", 4, 5);
        // The pion's shot takes 10 of the enemy's 100 PV, and a frame later the enemy's health bar
        // scale reads 0.9.
        Assert.True(Partie.AttendreQue(() => pion.TotalDgt > 0, 20));
        Enemy ennemi = pion.enemiesInRange[0].GetComponent<Enemy>();
        Assert.Equal(90, ennemi.PvActuel);
        Partie.Jouer("wait 0.02");
        Assert.Equal(0.9f, ennemi.transform.GetChild(1).localScale.y, 4);
    }

    [Fact]
    public void UnEnnemiTuePaieSonOr()
    {
        Partie.Demarrer();
        Partie.Main.Gold = 1000;
        Partie.Placer<Tour>("R", 4, 5);
        // The wait ends on the first gold gained, which is 40 for this kill.
        Assert.True(Partie.AttendreQue(() => Partie.Main.Gold > 0, 20));
        Partie.Jouer("wait 0");
        Assert.Equal("Gold: 40 | Wave: 1/3 | PV: 100", Partie.Hud);
    }

    [Fact]
    public void UnTirDontLaCibleEstMorteDisparaitSansBlesser()
    {
        Partie.Demarrer();
        Pion pion = Partie.Placer<Pion>("A", 4, 5);
        Assert.True(Partie.AttendreQue(() => Partie.Objets("Projectile(Clone)").Any(), 20));
        // Zeroing the target's PV while the shot is in flight removes the shot within 0.04 s and
        // credits no damage.
        pion.enemiesInRange[0].GetComponent<Enemy>().PvActuel = 0;
        Partie.Jouer("wait 0.04");
        Assert.Empty(Partie.Objets("Projectile(Clone)"));
        Assert.Equal(0, pion.TotalDgt);
    }

    [Fact]
    public void LeTirDeLaTourRalentitLEnnemiPendantTempsSlow()
    {
        Partie.Demarrer();
        Partie.Main.Gold = 1000;
        Partie.Placer<Tour>("R", 4, 5);
        Assert.True(Partie.AttendreQue(() => Partie.Objets("Devil_fou(Clone)").Any(f => f.GetComponent<Enemy>().EstSlow), 60));
        Enemy fou = Partie.Objets("Devil_fou(Clone)")[0].GetComponent<Enemy>();
        // The slow halves the Devil_fou's speed from 1.5 to 0.75 until it ends within 3 s.
        Assert.Equal(0.75f, fou.vitesseActuel);
        Assert.True(Partie.AttendreQue(() => !fou.EstSlow, 3));
        Assert.Equal(1.5f, fou.vitesseActuel);
    }
}
