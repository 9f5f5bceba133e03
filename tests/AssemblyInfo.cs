using Xunit;

// The tests share the working directory, the "temp" variable, the settings and the databases.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
