// Stand-in for the host program's API (not the host): plain, in memory, with only what the
// add-in and the example host call. A new experiment holds one default scenario.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SimioAPI
{
    public interface IExperiment
    {
        List<string> Controls { get; }
        Items<Scenario> Scenarios { get; }
    }

    public class Experiment : IExperiment
    {
        public Experiment(List<string> controls) { Controls = controls; Scenarios.Create(); }
        public List<string> Controls { get; }
        public Items<Scenario> Scenarios { get; } = new Items<Scenario>(() => new Scenario());
    }

    public class Scenario : Dictionary<string, string>
    {
        public void SetControlValue(string control, string value) => this[control] = value;
    }

    public class Model
    {
        public Model() { Experiments = new Items<IExperiment>(() => new Experiment(Controls)); }
        public List<string> Controls { get; } = new List<string>();
        public Items<IExperiment> Experiments { get; }
    }

    public class Items<T> : List<T>
    {
        readonly Func<T> make;
        public Items(Func<T> make) { this.make = make; }
        public T Create() { var item = make(); Add(item); return item; }
    }
}

namespace SimioAPI.Extensions
{
    public interface IDesignAddIn
    {
        string Name { get; }
        string Description { get; }
        Image Icon { get; }
        void Execute(IDesignContext context);
        string CategoryName { get; }
        string GroupName { get; }
        string TabName { get; }
    }

    public interface IDesignContext
    {
        IExperiment ActiveExperiment { get; }
        Model ActiveModel { get; }
    }

    public class DesignContext : IDesignContext
    {
        public IExperiment ActiveExperiment { get; set; }
        public Model ActiveModel { get; set; }
    }
}
