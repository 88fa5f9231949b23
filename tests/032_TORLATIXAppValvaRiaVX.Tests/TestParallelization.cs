using Xunit;

// The tests open projects through WCProject.Create/Open, which set the one static
// WCProject.CurrentProject the program's code reads; test classes must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
