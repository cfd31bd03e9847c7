using Xunit;

// The program keeps its state in static members (cls_statics.p_eigenschaften): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
