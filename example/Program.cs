// The start program: does the platform's part. Sets up the stand-in, starts the app,
// prints the page on top, then taps the buttons named in the arguments in order.
using Xamarin.Forms;
using Weinrechnerlel;
using static Weinrechnerlel.Stubs.PlatformStub;

Init("Properties.txt");
var app = new App();

void Print()
{
    foreach (var e in Walk(Top(app)))
        if (e is Page || e is Label || e is Button)
            Console.WriteLine(e switch { Page p => $"== {p.GetType().Name} {p.Title}", Label l => l.Text, _ => "[" + ((Button)e).Text + "]" });
}

Print();
foreach (var name in args)
{
    var button = Walk(Top(app)).OfType<Button>().FirstOrDefault(b => b.Text == name);
    Console.WriteLine(button == null ? $"-- no button [{name}] here" : $"-- tap [{name}]");
    if (button == null) continue;
    Tap(button);
    Print();
}
