/*
 * Instantiable form of WorkGroup that inherits every member and adds none of its own.
 */
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Global
{
    public class GlobalWorkGroup : WorkGroup
    {
    }
}
