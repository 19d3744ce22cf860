using Xunit;

// The view model and the Revit stand-in keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
