/*
 * Adds a Simio design add-in that turns each line of a chosen CSV file into a new scenario.
 * Execute uses the active experiment, or otherwise creates an empty one on the active model, and
 * shows an error when neither exists. It then asks for a file and gives each comma-separated field
 * to the experiment's controls, in the order the controls are enumerated.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SimioAPI;
using SimioAPI.Extensions;

namespace ImportExperiment
{
    public class ImportExperimentAddIn : IDesignAddIn
    {
        #region IAddIn Members
        public string Name => "Import Experiment";

        public string Description => "Import experiment from csv file.";

        public Image Icon => Properties.Resources.Icon;


		/// <summary>
        /// Performs the desired function of this Add-In.  When this method is called to perform the function, the add-in has access to the entire project/design through the given context object.
        /// </summary>
        /// <param name="context">The context given to the add-in that provides complete access to the Simio project/design.</param>
        public void Execute(IDesignContext context)
        {
            IExperiment experiment;
            if (context.ActiveExperiment != null)
            {
                experiment = context.ActiveExperiment;
            }
            else if (context.ActiveModel != null)
            {
                experiment = context.ActiveModel.Experiments.Create();
                // Clearing the new experiment's scenarios means it ends up holding only the
                // scenarios read from the file.
                experiment.Scenarios.Clear();
            }
            else
            {
                MessageBox.Show("You must have an active model to run this add-in.",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            using OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = @"Comma Separated Value Files (*.csv)|*.csv";
            ofd.Title = "Select File to Import";

            string filename;
            // Cancelling the dialog returns without importing, but a new experiment created above
            // is kept.
            if (ofd.ShowDialog() == DialogResult.OK) filename = ofd.FileName;
            else return;
            
            var scenarios = experiment.Scenarios;
            var controls = experiment.Controls;
            using (TextReader tr = File.OpenText(filename))
            {
                string line;
                // Every line is treated as data, so a header line would also become a scenario.
                while ((line = tr.ReadLine()) != null)
                {
                    var index = 0;
                    var toks = line.Split(',');
                    // Each line needs exactly one field per control. At the first mismatch the
                    // import stops, and scenarios made from earlier lines stay in the experiment.
                    if (toks.Length != controls.Count)
                    {
                        MessageBox.Show("The number of controls in the input file does not match that of your experiment.",
                            "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    var s = scenarios.Create();
                    // Fields go to controls by position: with controls A and B, the line "5,10"
                    // sets A to "5" and B to "10".
                    foreach (var c in controls) s.SetControlValue(c, toks[index++]);
                }
            }
        }

		public string CategoryName => null;

		public string GroupName => null;

		public string TabName => null;
		#endregion
    }
}
