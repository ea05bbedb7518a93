using AntidoteOutilsDotNet;
using WLM;
using Xunit;

public class TestsOutilsWLM
{
    readonly IOutilsWLM outils = new OutilsWLM();

    /// <summary>
    /// Known labels are found with 7 fields. "Betreff:" is expected to be found only with 5 or 9
    /// fields, since with 7 SansChampSujetTrouve expects no subject.
    /// </summary>
    [Theory]
    [InlineData("Subject:", 7)]
    [InlineData("Objet :", 7)]
    [InlineData("Asunto:", 7)]
    [InlineData("Betreff:", 5)]
    [InlineData("Betreff:", 9)]
    public void DonneLeSujetParEtiquetteOuPosition(string etiquette, int nombreChamps)
    {
        Assert.Equal("Bonjour", outils.DonneSujetCourriel(new FenetreWLM(etiquette, "Bonjour", nombreChamps).HandleFenetre));
    }

    [Fact]
    public void RemplaceLeSujet()
    {
        FenetreWLM fenetre = new FenetreWLM("Subject:", "Bonjour", 7);
        outils.RemplaceSujetCourriel(fenetre.HandleFenetre, "Salut");
        Assert.Equal("Salut", fenetre.Sujet);
    }

    [Fact]
    public void SujetEnFocusSeulementDansLaFenetreActive()
    {
        FenetreWLM fenetre = new FenetreWLM("Subject:", "Bonjour", 7);
        Assert.True(outils.DonneSujetEstEnFocus(fenetre.HandleFenetre));
        // Building another window moves the one static focus to its subject field, so the first
        // window's subject no longer has focus.
        new FenetreWLM("Subject:", "Salut", 7);
        Assert.False(outils.DonneSujetEstEnFocus(fenetre.HandleFenetre));
    }

    [Fact]
    public void SansChampSujetTrouve()
    {
        FenetreWLM fenetre = new FenetreWLM("Betreff:", "Bonjour", 7);
        Assert.Equal("", outils.DonneSujetCourriel(fenetre.HandleFenetre));
        outils.RemplaceSujetCourriel(fenetre.HandleFenetre, "Salut");
        Assert.Equal("Bonjour", fenetre.Sujet);
        Assert.False(outils.DonneSujetEstEnFocus(fenetre.HandleFenetre));
    }
}
