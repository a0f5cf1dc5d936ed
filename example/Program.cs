using System.Reflection;
using BRITETO.Printer;

// A caller of the library: with no argument, list every known model; else, for each model
// named, list the GlobalConst lists that hold that exact name.
if (args.Length == 0)
{
    foreach (var model in GlobalConst.AllPrinter.Split(',', StringSplitOptions.RemoveEmptyEntries))
        Console.WriteLine(model);
    return;
}

var lists = typeof(GlobalConst).GetFields(BindingFlags.Public | BindingFlags.Static);
foreach (var model in args)
{
    var holders = lists
        .Where(f => ((string)f.GetValue(null)!).Split(',', StringSplitOptions.RemoveEmptyEntries).Contains(model))
        .Select(f => f.Name)
        .ToList();
    Console.WriteLine(holders.Count == 0
        ? $"{model}: no list holds this model"
        : $"{model}: {string.Join(", ", holders)}");
}
