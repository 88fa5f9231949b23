/*
 * Tests the documents browser service on a temporary tree built for each test. It covers listing
 * and navigation, where moving down or up reports which entry to mark, and file operations, which
 * ask a confirm callback before overwriting and pass failures to an error callback. Dispose
 * deletes the tree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.FormServices;
using Xunit;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>
    /// The project documents browser over a temporary documents folder: root holds folder A (with
    /// x.txt) and b.txt.
    /// </summary>
    public class DocumentsBrowserTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "vxdocs-" + Guid.NewGuid().ToString("N"));
        private readonly ProjectDocumentsBrowserService _service;

        public DocumentsBrowserTests()
        {
            Directory.CreateDirectory(Path.Combine(_root, "A"));
            File.WriteAllText(Path.Combine(_root, "A", "x.txt"), "x");
            File.WriteAllText(Path.Combine(_root, "b.txt"), "b");
            _service = new ProjectDocumentsBrowserService(_root, _root);
        }

        /// <summary>
        /// Only the entry names, in the order the service lists them.
        /// </summary>
        private string[] Items() => _service.GetCurrentDirectoryItems().Select(i => i.Name).ToArray();

        [Fact]
        public void Navigating_lists_the_folder_and_marks_the_entry_to_select()
        {
            // The root lists folder A before file b.txt and has no ".." entry.
            Assert.Equal(new[] { "A", "b.txt" }, Items());
            NavigationResult down = _service.NavigateToItem("A");
            Assert.True(down.IsDirectory);
            Assert.Equal("..", down.ItemToMark);
            Assert.Equal(new[] { "..", "x.txt" }, Items());
            // Going back up marks A, the folder just left.
            NavigationResult up = _service.NavigateToItem("..");
            Assert.Equal("A", up.ItemToMark);
            // Navigating to a file reports that it is not a directory and leaves the listing at
            // the root.
            Assert.False(_service.NavigateToItem("b.txt").IsDirectory);
            Assert.Equal(new[] { "A", "b.txt" }, Items());
        }

        [Fact]
        public void Overwrites_need_confirmation_and_failures_are_reported()
        {
            var errors = new List<string>();
            // Renaming b.txt onto the existing name A with a confirm that declines leaves b.txt in
            // place. The later empty-errors assertion shows a declined overwrite is not reported
            // as a failure.
            _service.RenameItem("b.txt", "A", _ => false, errors.Add);
            Assert.True(File.Exists(Path.Combine(_root, "b.txt")));

            string source = Path.Combine(Path.GetTempPath(), "vxdocs-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(source, "new");
            try
            {
                // The copy goes into A, where a file with the source's name already holds "old".
                _service.SwitchCurrentDirectory("A");
                string copied = Path.Combine(_root, "A", Path.GetFileName(source));
                File.WriteAllText(copied, "old");
                // Declining the overwrite keeps "old"; accepting it replaces the contents with
                // "new".
                _service.CopyFiles(new[] { source }, _ => false, errors.Add);
                Assert.Equal("old", File.ReadAllText(copied));
                _service.CopyFiles(new[] { source }, _ => true, errors.Add);
                Assert.Equal("new", File.ReadAllText(copied));
            }
            finally
            {
                File.Delete(source);
            }

            Assert.Empty(errors);
            // Moving into a folder that does not exist reports exactly one error and leaves x.txt
            // where it was.
            _service.MoveItems(new[] { "x.txt" }, "missing", _ => true, errors.Add);
            Assert.Single(errors);
            Assert.True(File.Exists(Path.Combine(_root, "A", "x.txt")));
        }

        public void Dispose()
        {
            Directory.Delete(_root, true);
        }
    }
}
