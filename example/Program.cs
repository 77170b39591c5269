// Example host: does the host's part for the add-in, with the stand-in API (see README).
using System;
using System.Linq;
using ImportExperiment;
using SimioAPI;
using SimioAPI.Extensions;

/// <summary>
/// Builds a host model from the command-line arguments, runs the add-in once and prints every
/// scenario of every experiment.
/// </summary>
static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        var addIn = new ImportExperimentAddIn();
        Console.WriteLine($"{addIn.Name}: {addIn.Description} (icon {addIn.Icon.Size})");
        var model = new Model();
        // Each argument except the flag becomes a control of the model, so "--experiment A B"
        // gives controls A and B.
        model.Controls.AddRange(args.Where(a => a != "--experiment"));
        // No arguments at all means no active model; the flag alone still gives a model, with no
        // controls.
        var context = new DesignContext { ActiveModel = args.Length > 0 ? model : null };
        // The flag only counts as the first argument.
        if (args.FirstOrDefault() == "--experiment") context.ActiveExperiment = model.Experiments.Create();
        addIn.Execute(context);
        foreach (var experiment in model.Experiments)
            Console.WriteLine("Experiment\n  " + string.Join("\n  ", experiment.Scenarios.Select(s => string.Join(", ", s))));
    }
}
