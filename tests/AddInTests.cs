/*
 * Runs the add-in against the in-memory host model and checks the scenarios it writes and the
 * windows it shows. Run writes the CSV to a temporary file and starts a Windows Forms timer whose
 * ticks record the title of every open form. The ticks also either feed the file path to the
 * import dialog or close the window.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ImportExperiment;
using SimioAPI;
using SimioAPI.Extensions;
using Xunit;

public class AddInTests
{
    // Runs the add-in, opening csv in its file dialog (null cancels it) and closing other boxes.
    static string Run(IDesignContext context, string csv)
    {
        var shown = "";
        // A new GUID per call keeps the files of separate runs apart.
        var path = Path.GetTempPath() + Guid.NewGuid() + ".csv";
        File.WriteAllText(path, csv);
        // This timer ticks on the UI thread only while a message loop runs, so it acts while
        // Execute waits on a modal window.
        var timer = new Timer { Interval = 100, Enabled = true };
        timer.Tick += (sender, e) =>
        {
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
            {
                shown += form.Text;
                // A null csv, or any other title, closes the window, which cancels it.
                if (csv == null || form.Text != "Select File to Import") form.Close();
                else
                {
                    // Types the path into the focused control and presses the form's accept
                    // button.
                    form.ActiveControl.Text = path;
                    form.AcceptButton.PerformClick();
                }
            }
        };
        new ImportExperimentAddIn().Execute(context);
        timer.Stop();
        File.Delete(path);
        return shown;
    }

    static Model Model() => new Model { Controls = { "A", "B" } };

    [Fact]
    public void IconLoadsFromResources() => Assert.NotNull(new ImportExperimentAddIn().Icon);

    [Fact]
    public void AppendsLinesToActiveExperiment()
    {
        var model = Model();
        var experiment = model.Experiments.Create();
        Run(new DesignContext { ActiveModel = model, ActiveExperiment = experiment }, "1,2\n3,4\n");
        // The experiment's default empty scenario stays first as "", and each line follows with
        // columns matched to controls A and B in order.
        Assert.Equal(new[] { "", "[A, 1],[B, 2]", "[A, 3],[B, 4]" }, experiment.Scenarios.Select(s => string.Join(",", s)));
    }

    [Fact]
    public void ImportsIntoNewExperimentOfActiveModel()
    {
        var model = Model();
        Run(new DesignContext { ActiveModel = model }, "1,2\n");
        // A new experiment is expected to hold only the imported rows, without an empty default.
        Assert.Equal(new[] { "[A, 1],[B, 2]" }, model.Experiments.Single().Scenarios.Select(s => string.Join(",", s)));
    }

    [Fact]
    public void ErrorPaths()
    {
        // Without an active model, the only window expected is the one titled "Error".
        Assert.Equal("Error", Run(new DesignContext(), "1,2\n"));

        var model = Model();
        Run(new DesignContext { ActiveModel = model }, null);
        Assert.Empty(model.Experiments.Single().Scenarios);

        model = Model();
        // The second line has one value for two controls, so an "Error" window follows the file
        // dialog.
        Assert.EndsWith("Error", Run(new DesignContext { ActiveModel = model }, "1,2\n3\n"));
        // The valid first line is still kept.
        Assert.Equal(new[] { "[A, 1],[B, 2]" }, model.Experiments.Single().Scenarios.Select(s => string.Join(",", s)));
    }
}
