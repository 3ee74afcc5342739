using System;
using System.IO;
using Xunit;

// The data classes keep static tables and read from the current folder.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs each test in a new empty folder of its own, made the current folder.
/// </summary>
public abstract class InFolder : IDisposable
{
    private readonly string home = Environment.CurrentDirectory;
    private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    protected InFolder()
    {
        Directory.CreateDirectory(folder);
        Environment.CurrentDirectory = folder;
    }

    public virtual void Dispose()
    {
        Environment.CurrentDirectory = home;
        Directory.Delete(folder, true);
    }
}
