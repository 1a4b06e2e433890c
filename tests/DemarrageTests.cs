using Xunit;

public class DemarrageTests
{
    [Fact]
    public void UnePartieDifficileCommenceAvec500OrLaVague1Et100PV()
    {
        Partie.Demarrer("difficile");
        Partie.Jouer("wait 0");
        Assert.Equal("Gold: 500 | Wave: 1/3 | PV: 100", Partie.Hud);
    }
}
