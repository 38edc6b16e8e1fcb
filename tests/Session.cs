using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Opens the program through the example's host, with the preferences kept in memory, and keeps
/// what the engine prints.
/// </summary>
public abstract class Session
{
    protected Host host;
    protected string opened;
    readonly StringWriter output = new StringWriter();

    protected Session()
    {
        Console.SetOut(output);
        host = new Host(null);
        opened = output.ToString();
    }

    /// <summary>
    /// Runs the commands and returns what they printed.
    /// </summary>
    protected string Run(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string command in commands)
        {
            host.Run(command);
        }
        return output.ToString();
    }

    protected bool Shown(string name)
    {
        return host.Object(name).activeInHierarchy;
    }

    /// <summary>
    /// The names of those objects that are shown, in the order given.
    /// </summary>
    protected string Shown(params string[] names)
    {
        List<string> shown = new List<string>();
        foreach (string name in names)
        {
            if (host.Object(name).activeInHierarchy)
            {
                shown.Add(name);
            }
        }
        return string.Join(" ", shown);
    }
}
