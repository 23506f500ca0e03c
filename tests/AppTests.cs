using Xamarin.Forms;
using Xunit;
using Weinrechnerlel;
using static Weinrechnerlel.Stubs.PlatformStub;

// One class: the app and the stand-in are static, so these run one after another.
public class AppTests
{
    /// <summary>
    /// A fresh file per test, since xUnit makes a new instance for each test.
    /// </summary>
    readonly string file = Path.GetTempFileName();

    App Start(string stored = null)
    {
        // Without a value, the temp file stays empty, so no properties are loaded and no answer
        // counts as given.
        if (stored != null) File.WriteAllText(file, "Zst=" + stored);
        Init(file);
        return new App();
    }

    /// <summary>
    /// Single throws when a button with that text is missing or repeated, so a bare call works as
    /// an existence check.
    /// </summary>
    static Button Button(Element e, string text) => Walk(e).OfType<Button>().Single(b => b.Text == text);
    static string[] Labels(Element e) => Walk(e).OfType<Label>().Select(l => l.Text).ToArray();

    [Fact]
    public void StartShowsStartpage()
    {
        var app = Start();
        Assert.IsType<Startpage>(app.MainPage);
        Assert.Equal(new[] { "WeinrechnerAPP 2.01", "Berechnungen rund um den Wein" }, Labels(app.MainPage));
        Button(app.MainPage, "Los");
    }

    [Theory]
    [InlineData(null, typeof(Nutzungsbedingungen))]
    [InlineData("true", typeof(MasterDetailPage1))]
    [InlineData("ja", typeof(Nutzungsbedingungen))]
    public void LosShowsTermsUnlessAccepted(string stored, Type shown)
    {
        var app = Start(stored);
        Tap(Button(app.MainPage, "Los"));
        Assert.IsType(shown, Top(app));
    }

    [Fact]
    public void SecondTapOnLosWhileCheckingIsIgnored()
    {
        var app = Start();
        var los = Button(app.MainPage, "Los");
        // Both clicks are sent before either handler finishes. Only one modal page may result.
        Tap(los, los);
        Assert.Single(app.MainPage.Navigation.ModalStack);
    }

    [Fact]
    public void AkzeptierenStoresTrueAndOpensMainPageWithImpressum()
    {
        var app = Start();
        Tap(Button(app.MainPage, "Los"));
        Tap(Button(Top(app), "Akzeptieren"));
        Assert.Equal("Zst=true", File.ReadAllText(file).Trim());
        var main = Assert.IsType<MasterDetailPage1>(Top(app));

        var detail = main.Detail;
        // Opens the menu first, so the handler's closing of it can be seen.
        main.IsPresented = true;
        Tap(Button(main.Master, "Impressum"));
        Assert.False(main.IsPresented);
        Assert.NotSame(detail, main.Detail);
        var imprint = Assert.IsType<Impressum>(((NavigationPage)main.Detail).CurrentPage);
        Assert.Equal("(C) Beispielamt Nord", Labels(imprint)[0]);
        Assert.Equal("Version 2.01", Labels(imprint)[8]);

        // Restarts on the same file, which now holds Zst=true, so Los goes straight to the main
        // page.
        app = Start();
        Tap(Button(app.MainPage, "Los"));
        Assert.IsType<MasterDetailPage1>(Top(app));
    }

    [Fact]
    public void AblehnenStoresFalseAndReturnsToStart()
    {
        var app = Start();
        Tap(Button(app.MainPage, "Los"));
        Tap(Button(Top(app), "Ablehnen"));
        Assert.Equal("Zst=false", File.ReadAllText(file).Trim());
        Assert.IsType<Startpage>(Top(app));
    }
}
