// The start program: does the platform's part. Sets up the stand-in, starts the app,
// prints the page on top, then taps the buttons named in the arguments in order.
using Xamarin.Forms;
using Weinrechnerlel;
using Weinrechnerlel.Stubs;

PlatformStub.Init("Properties.txt");
var app = new App();
Page Top() => app.MainPage.Navigation.ModalStack.LastOrDefault() ?? app.MainPage;
IEnumerable<Element> Walk(Element e) => e.LogicalChildren.SelectMany(Walk).Prepend(e);

void Print()
{
    foreach (var e in Walk(Top()))
        if (e is Page || e is Label || e is Button)
            Console.WriteLine(e switch { Page p => $"== {p.GetType().Name} {p.Title}", Label l => l.Text, _ => "[" + ((Button)e).Text + "]" });
}

Print();
foreach (var name in args)
{
    var button = Walk(Top()).OfType<Button>().FirstOrDefault(b => b.Text == name);
    Console.WriteLine(button == null ? $"-- no button [{name}] here" : $"-- tap [{name}]");
    if (button == null) continue;
    PlatformStub.Tap(button);
    Print();
}
