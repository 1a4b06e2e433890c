/*
 * Plays the shop through typed commands and checks sprites, positions, gold, the HUD string and
 * the static selection on Case and Main. Partie.Demarrer resets those statics before each test,
 * and Partie.Placer plays a key, a hover, a click and a short wait, then returns the placed clone
 * or null. The gold figures trace the prices: a pion costs 100, a king 2000, upgrades 200 then
 * 400, and a sale refunds half.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 4, 5, 6, 8 and 9: select, the grey overlay, place, upgrade and sell.</summary>
public class BoutiqueTests
{
    static SpriteRenderer Sprite(string nom)
    {
        return GameObject.Find(nom).GetComponent<SpriteRenderer>();
    }

    [Fact]
    public void LIconeVerteSelectionneEtLaPieceSuitLaCaseSousLePointeur()
    {
        Partie.Demarrer();
        // Hovering the icon at (10, 7) dims its red to 240/255, and selecting it restores red to
        // 1.
        Partie.Jouer("mouse 10 7");
        Assert.Equal(240f / 255f, Sprite("IconeVerte pion").color.r);
        // Once a piece is selected, it and its range follow the hovered square at depth -2.
        Partie.Jouer("click 10 7", "mouse 2 3");
        Assert.Equal(1f, Sprite("IconeVerte pion").color.r);
        Assert.Equal(new Vector3(2, 3, -2), GameObject.Find("pion").transform.position);
        Assert.Equal(new Vector3(2, 3, -2), GameObject.Find("Rangepion").transform.position);
        // Pressing the same key again cancels the selection and sends the piece back to (100, 100,
        // -11).
        Partie.Jouer("key A");
        Assert.Equal(new Vector3(100, 100, -11), GameObject.Find("pion").transform.position);
    }

    [Fact]
    public void LIconeVerteRefuseQuandLOrManqueOuLeRoiEstPose()
    {
        Partie.Demarrer();
        // With the 600 starting gold, a click on the icon at (10, 2) selects nothing.
        Partie.Jouer("click 10 2");
        Assert.Null(Case.pieceCurseur);
        Partie.Main.Gold = 10000;
        Partie.Placer<Roi>("T", 1, 1);
        Partie.Jouer("click 10 3");
        Assert.Null(Case.pieceCurseur);
    }

    [Fact]
    public void LeCadreGrisSeMontreQuandLOrManqueOuQuandLeRoiEstPose()
    {
        Partie.Demarrer();
        // The overlays refresh on a frame, which is why the test waits before each check.
        Partie.Jouer("wait 0.1");
        Assert.False(Sprite("IconeGrise pion").enabled);
        Assert.True(Sprite("IconeGrise tour").enabled);
        Partie.Main.Gold = 10000;
        Partie.Jouer("wait 0.1");
        Assert.False(Sprite("IconeGrise roi").enabled);
        Partie.Placer<Roi>("T", 1, 1);
        Assert.True(Sprite("IconeGrise roi").enabled);
        Assert.False(Sprite("IconeGrise dame").enabled);
    }

    [Fact]
    public void PoserUnePiecePrendSonPrixEtOccupeLaCase()
    {
        Partie.Demarrer();
        Pion pion = Partie.Placer<Pion>("A", 4, 5);
        Assert.NotNull(pion);
        Assert.Equal("pion(Clone)", pion.name);
        Assert.Equal("Gold: 500 | Wave: 1/3 | PV: 100", Partie.Hud);
        Assert.False(GameObject.Find("case 4 5").GetComponent<Case>().CaseVide);
        Assert.Null(Case.pieceCurseur);
    }

    [Fact]
    public void LaPoseEstRefuseeSurLeCheminUneCasePriseFauteDOrEtPourUnSecondRoi()
    {
        Partie.Demarrer();
        // (4, 6) is refused as path, but the selection stays, so the next key press cancels it.
        Assert.Null(Partie.Placer<Pion>("A", 4, 6));
        Partie.Jouer("key A");
        Partie.Placer<Pion>("A", 4, 5);
        Assert.Null(Partie.Placer<Cavalier>("Z", 4, 5));
        Partie.Jouer("key Z");
        // The dame is refused with only 500 gold left, and none of the refusals cost anything.
        Assert.Null(Partie.Placer<Dame>("Y", 2, 2));
        Partie.Jouer("key Y");
        Assert.Equal(500, Partie.Main.Gold);
        Partie.Main.Gold = 10000;
        Partie.Placer<Roi>("T", 1, 1);
        Assert.Null(Partie.Placer<Roi>("T", 2, 2));
        // Only the first king's 2000 came out of the 10000.
        Assert.Equal(8000, Partie.Main.Gold);
    }

    [Fact]
    public void UnClicDroitAmelioreLaTourQuandLOrSuffit()
    {
        Partie.Demarrer();
        Pion pion = Partie.Placer<Pion>("A", 4, 5);
        Assert.True(pion.FlecheUpgrade.GetComponent<SpriteRenderer>().enabled);
        Partie.Jouer("rclick 4 5");
        Assert.Equal(2, pion.Lvl);
        Assert.Equal(20, pion.Atq);
        Assert.Equal(300, Partie.Main.Gold);
        Assert.Single(Partie.Objets("upgradeAura1(Clone)"));
        // The 300 left is below the 400 that level 3 costs, so the arrow hides.
        Assert.False(pion.FlecheUpgrade.GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void LAmeliorationEstRefuseeFauteDOrEtAuNiveau3()
    {
        Partie.Demarrer();
        Pion pion = Partie.Placer<Pion>("A", 4, 5);
        Partie.Main.Gold = 100;
        Partie.Jouer("rclick 4 5");
        Assert.Equal(1, pion.Lvl);
        Partie.Main.Gold = 10000;
        // Upgrades of 200 and 400 leave 9400, and at level 3 the second aura replaces the first.
        Partie.Jouer("rclick 4 5", "rclick 4 5", "wait 0.1");
        Assert.Equal(3, pion.Lvl);
        Assert.Equal(40, pion.Atq);
        Assert.Empty(Partie.Objets("upgradeAura1(Clone)"));
        Assert.Single(Partie.Objets("upgradeAura2(Clone)"));
        // At level 3 a right click changes nothing, whatever the gold.
        Partie.Jouer("rclick 4 5");
        Assert.Equal(3, pion.Lvl);
        Assert.Equal(9400, Partie.Main.Gold);
        Assert.False(pion.FlecheUpgrade.GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void EnModeVenteUnClicVendLaTourEtLibereLaCase()
    {
        Partie.Demarrer();
        Partie.Placer<Pion>("A", 4, 5);
        // Counting before the sale makes the later checks measure only what the sale removes.
        int fleches = Partie.Objets("upgrade(Clone)").Length, portees = Partie.Objets("Range(Clone)").Length;
        Partie.Jouer("key S", "mouse 3 3");
        Assert.True(Main.modeVente);
        Assert.Equal(210f / 255f, Sprite("IconeVente").color.r);
        // In sale mode the cursor icon sits at (2.8, 2.8) over the square (3, 3).
        Assert.Equal(new Vector3(2.8f, 2.8f, -5), GameObject.Find("iconeSouris(Clone)").transform.position);
        Partie.Jouer("click 4 5", "wait 0.1");
        // The sale refunds 50, half the pion's 100, and ends sale mode.
        Assert.Equal("Gold: 550 | Wave: 1/3 | PV: 100", Partie.Hud);
        Assert.False(Main.modeVente);
        Assert.True(GameObject.Find("case 4 5").GetComponent<Case>().CaseVide);
        Assert.Empty(Partie.Objets("pion(Clone)"));
        Assert.Equal(fleches - 1, Partie.Objets("upgrade(Clone)").Length);
        Assert.Equal(portees - 1, Partie.Objets("Range(Clone)").Length);
    }

    [Fact]
    public void LIconeDeVenteBasculeLeModeEtLeRoiVenduPeutRevenir()
    {
        Partie.Demarrer();
        Partie.Main.Gold = 2000;
        Partie.Placer<Roi>("T", 1, 1);
        // The icon at (10, 0) toggles sale mode, so two clicks leave it off.
        Partie.Jouer("click 10 0", "click 10 0");
        Assert.False(Main.modeVente);
        Partie.Jouer("click 10 0", "click 1 1", "wait 0.1");
        Assert.False(Main.roiPresent);
        // Half of the king's 2000 comes back, and roiPresent is cleared so a new king is accepted.
        Assert.Equal(1000, Partie.Main.Gold);
        Partie.Main.Gold = 2000;
        Assert.NotNull(Partie.Placer<Roi>("T", 1, 1));
    }
}
