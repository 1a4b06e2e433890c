/*
 * Checks the starting HUD and how the starting gold depends on the difficulty string.
 */
using Xunit;

public class DemarrageTests
{
    [Fact]
    public void UnePartieDifficileCommenceAvec500OrLaVague1Et100PV()
    {
        Partie.Demarrer("difficile");
        // One frame refreshes the HUD string.
        Partie.Jouer("wait 0");
        Assert.Equal("Gold: 500 | Wave: 1/3 | PV: 100", Partie.Hud);
    }

    [Fact]
    public void LOrDeDepartSuitLaDifficulte()
    {
        foreach (var (difficulte, or) in new[] { ("HR", 500), ("facile", 700), ("EZ", 700), ("DT", 600), ("normal", 600) })
        {
            Partie.Demarrer(difficulte);
            Assert.Equal(or, Partie.Main.Gold);
        }
    }
}
