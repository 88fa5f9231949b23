/*
 * Wraps a mutable list of path strings in one property.
 */
using System.Collections.Generic;

namespace Web.WebDownloader.Model;

public class FilesModel
{
    public List<string> Paths { get; set; }
}
