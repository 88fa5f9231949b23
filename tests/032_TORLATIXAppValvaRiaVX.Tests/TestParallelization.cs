using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

// The tests open projects through WCProject.Create/Open, which set the one static
// WCProject.CurrentProject the program's code reads; test classes must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
// The classes share that static state, so they run in one order on every machine (by name), not in
// the order of ids that depend on the build.
[assembly: TestCollectionOrderer("TORLATIX.App.ValvaRia.VX.Tests.ByNameOrderer", "032_TORLATIXAppValvaRiaVX.Tests")]
[assembly: TestCaseOrderer("TORLATIX.App.ValvaRia.VX.Tests.ByNameOrderer", "032_TORLATIXAppValvaRiaVX.Tests")]

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    public sealed class ByNameOrderer : ITestCollectionOrderer, ITestCaseOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections) =>
            testCollections.OrderBy(c => c.DisplayName, StringComparer.Ordinal);

        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase =>
            testCases.OrderBy(c => c.DisplayName, StringComparer.Ordinal);
    }
}
